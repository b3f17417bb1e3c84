/*
 * Models calling expressions as a two-case union, either a bare variable name or a function name
 * with a list of Expression arguments, next to the six-case Expression union, whose cases carry
 * arithmetic, boolean, cast, declaration, call and parameter payloads. Both follow the layout F#
 * uses for discriminated unions, so F# code can pattern-match on them. Code outside the assembly
 * builds values through the static New* factories, because every constructor is internal. Case
 * tests use type checks in CallingExpression and the stored _tag in Expression. Equality and
 * hashing are structural and recurse into payloads, so separately built trees with equal contents
 * compare equal and hash alike.
 */
using System;
using System.Collections.Generic;

using Microsoft.FSharp.Core;


namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
  public abstract partial class GetDocumentExpression : global::System.IEquatable<GetDocumentExpression>, global::System.Collections.IStructuralEquatable, global::System.IComparable<GetDocumentExpression>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    internal partial class GetDocumentByIdDebugView
    {
      /// <summary>
      /// Keeps the GetDocumentById case so that the debugger can show its string payload through
      /// Item instead of the raw object.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public GetDocumentByIdDebugView(GetDocumentExpression.GetDocumentById obj)
      {
        this._obj = obj;
      }
      
      /// <summary>
      /// The mapping attribute marks this as field 0 of union case 1. The getter reads the case's
      /// internal item field directly, so it returns null when the case was built with null.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Item
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return this._obj.item;
        }
      }
    }
  }
  
  /// <summary>
  /// Marked as an F# sum type so F# reflection and printing treat it as a union. DebuggerDisplay
  /// calls __DebugDisplay, and the nq specifier drops the quotes around the text that comes back.
  /// </summary>
  [global::System.Serializable]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  public abstract class CallingExpression : global::System.IEquatable<CallingExpression>, global::System.Collections.IStructuralEquatable
  {
    /// <summary>
    /// Empty and internal, so code outside the assembly cannot derive further cases. The state
    /// lives entirely in the nested case classes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal CallingExpression()
    {
    }
    
    /// <summary>
    /// Builds case 0. The string is stored as given, null included; both the hash and the equality
    /// methods handle a null name.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static Cameral.CallingExpression NewVarNameExpression(global::System.String item)
    {
      return new Cameral.CallingExpression.VarNameExpression(item);
    }

    /// <summary>
    /// Decided by a runtime type test, since this union keeps no tag field. It is hidden from
    /// debugger browsing so it does not clutter the watch window.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsVarNameExpression
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this is Cameral.CallingExpression.VarNameExpression;
      }
    }
    
    /// <summary>
    /// Builds case 1. The function name and argument list arrive together as one tuple, and that
    /// same tuple object is kept in the case.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static Cameral.CallingExpression NewFuncCallExpression(global::System.Tuple<global::System.String, global::Microsoft.FSharp.Collections.FSharpList<Cameral.Expression>> item)
    {
      return new Cameral.CallingExpression.FuncCallExpression(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsFuncCallExpression
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this is Cameral.CallingExpression.FuncCallExpression;
      }
    }
    
    /// <summary>
    /// Derived from the runtime type rather than a stored field. VarNameExpression gives 0,
    /// FuncCallExpression gives 1, and the final fallback also gives 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        {
        	if (this is Cameral.CallingExpression.VarNameExpression) return 0; else
        	if (this is Cameral.CallingExpression.FuncCallExpression) return 1; else
        
          return 0;
        }
      }
    }

    /// <summary>
    /// Renders the value with F# structured printing using the "%+0.8A" format. This is the text
    /// the debugger shows for any CallingExpression.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Cameral.CallingExpression, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Cameral.CallingExpression, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);
    }
    
    /// <summary>
    /// Computes a structural hash. Each case seeds the hash with its case number and then mixes in
    /// its payload, so values that are equal under Equals hash the same. The comparer is passed
    /// down to the argument list, so nested Expression values hash through their own
    /// GetHashCode(comp).
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        global::System.Int32 hash = 0;
        // The VarName case is handled first. Its payload is the single name string.
        if (this is Cameral.CallingExpression.VarNameExpression) {
          Cameral.CallingExpression.VarNameExpression varNameCase = (Cameral.CallingExpression.VarNameExpression)this;
          hash = 0;
          int nameHash;
          {
            global::System.String name = varNameCase.item;
            {
              // A null name contributes 0 instead of calling GetHashCode, so a null payload never
              // throws here.
              if(name == null)
              {
                nameHash = 0;
              }
              else
              {
                nameHash = name.GetHashCode();
              }
            }
          }
          // Because the seed is 0, both shift terms are 0, and the result is -1640531527 plus the
          // name hash. A null name therefore hashes to exactly -1640531527.
          hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
          return hash;
        } else 
        if (this is Cameral.CallingExpression.FuncCallExpression) {
          Cameral.CallingExpression.FuncCallExpression funcCallCase = (Cameral.CallingExpression.FuncCallExpression)this;
          // Seed 1 separates FuncCall values from VarName values that happen to carry the same
          // name hash.
          hash = 1;
          int callHash;
          {
            global::System.Tuple<global::System.String, global::Microsoft.FSharp.Collections.FSharpList<Expression>> call = funcCallCase.item;
            global::System.String functionName = call.Item1;
            global::Microsoft.FSharp.Collections.FSharpList<Expression> arguments = call.Item2;
            {
              int nameHash;
              {
                global::System.String name = functionName;
                {
                  if(name == null)
                  {
                    nameHash = 0;
                  }
                  else
                  {
                    nameHash = name.GetHashCode();
                  }
                }
              }
              // Multiplies the name hash by 33 by shift-and-add, then XORs in the list hash. For
              // example, a name hash of 2 gives (2<<5)+2 = 66, which is XORed with the hash of the
              // arguments.
              callHash = ((nameHash << 5) + nameHash) ^ arguments.GetHashCode(comp);
            }
          }
          // With seed 1, (1<<6)+(1>>2) is 64 + 0, so the result is -1640531527 + callHash + 64.
          hash = -1640531527 + (callHash + ((hash << 6) + (hash >> 2)));
          return hash;
        } else {
          
          // Reached only by an instance that is neither known case, and it hashes to 0.
          return 0;
        }
      }
      else
      {
        return 0;
      }
    }
    /// <summary>
    /// Uses F# generic equality comparison for the payload. It is sealed, so neither case class can
    /// replace the hashing rule.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Structural equality that uses the supplied comparer for the argument list.
    /// Non-CallingExpression arguments and null both give false.
    /// </summary>
    public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        Cameral.CallingExpression other = obj as Cameral.CallingExpression;
        if (other != null)
        {
          // Compares whether each side is a FuncCall. With only two cases, equal flags mean the
          // same case, which makes the casts below valid.
          if (((this is Cameral.CallingExpression.FuncCallExpression)?1:0) == ((other is Cameral.CallingExpression.FuncCallExpression)?1:0))
          {
            if (this is Cameral.CallingExpression.VarNameExpression) {
              Cameral.CallingExpression.VarNameExpression thisCase = (Cameral.CallingExpression.VarNameExpression)this;
              Cameral.CallingExpression.VarNameExpression otherCase = (Cameral.CallingExpression.VarNameExpression)other;
              // Compares names ordinally. Two null names are equal, and null against any non-null
              // name is not.
              return global::System.String.Equals(thisCase.item, otherCase.item);
            } else 
            if (this is Cameral.CallingExpression.FuncCallExpression) {
              Cameral.CallingExpression.FuncCallExpression thisCase = (Cameral.CallingExpression.FuncCallExpression)this;
              Cameral.CallingExpression.FuncCallExpression otherCase = (Cameral.CallingExpression.FuncCallExpression)other;
              global::System.Tuple<global::System.String, global::Microsoft.FSharp.Collections.FSharpList<Expression>> thisCall = thisCase.item;
              global::System.Tuple<global::System.String, global::Microsoft.FSharp.Collections.FSharpList<Expression>> otherCall = otherCase.item;
              // The names are compared first. The argument lists are walked element by element
              // with comp only when the names match.
              return ((global::System.String.Equals(thisCall.Item1, otherCall.Item1))?thisCall.Item2.Equals(otherCall.Item2, comp):(false));
            } else {
              
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }
    /// <summary>
    /// The typed equality behind IEquatable&lt;CallingExpression&gt;. It follows the same case
    /// check as the comparer version.
    /// </summary>
    public bool Equals(Cameral.CallingExpression obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (((this is Cameral.CallingExpression.FuncCallExpression)?1:0)==((obj is Cameral.CallingExpression.FuncCallExpression)?1:0))
          {
            if (this is Cameral.CallingExpression.VarNameExpression) {
              Cameral.CallingExpression.VarNameExpression thisCase = (Cameral.CallingExpression.VarNameExpression)this;
              Cameral.CallingExpression.VarNameExpression otherCase = (Cameral.CallingExpression.VarNameExpression)obj;
              return global::System.String.Equals(thisCase.item, otherCase.item);
            } else 
            if (this is Cameral.CallingExpression.FuncCallExpression) {
              Cameral.CallingExpression.FuncCallExpression thisCase = (Cameral.CallingExpression.FuncCallExpression)this;
              Cameral.CallingExpression.FuncCallExpression otherCase = (Cameral.CallingExpression.FuncCallExpression)obj;
              // Compares the whole tuple, name and arguments, with F# generic equality in its
              // equivalence-relation form rather than with a caller-supplied comparer.
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<global::System.String, global::Microsoft.FSharp.Collections.FSharpList<Expression>>>(thisCase.item, otherCase.item);
            } else {
              
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }
    /// <summary>
    /// Accepts only CallingExpression values and hands them to the typed Equals. Null and every
    /// other type give false.
    /// </summary>
    public sealed override bool Equals(global::System.Object obj)
    {
      Cameral.CallingExpression obj2 = obj as Cameral.CallingExpression;
      if (obj2 != null)
      {
        return this.Equals(obj2);
      }
      else
      {
        return false;
      }
    }
    /// <summary>
    /// Case 0 carries one string. The debugger shows it through VarNameExpressionDebugView and
    /// formats it with __DebugDisplay.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(Cameral.CallingExpression.VarNameExpressionDebugView))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public class VarNameExpression : CallingExpression
    {
      /// <summary>
      /// Readonly, so the name cannot change after construction. Hashing and equality rely on this
      /// to stay stable for a value used as a key.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::System.String item;
      
      /// <summary>
      /// Internal, so outside code reaches it only through NewVarNameExpression.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal VarNameExpression(global::System.String item)
      {
        this.item = item;
      }

      /// <summary>
      /// The public read of the name, mapped as field 0 of case 0 for F# reflection.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::System.String Item
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 1 carries a function name in Item1 and its argument expressions in Item2, held together
    /// in one tuple.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(Cameral.CallingExpression.FuncCallExpressionDebugView))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public class FuncCallExpression : CallingExpression
    {
      /// <summary>
      /// Readonly reference to the tuple. Item1 is the function name, and Item2 is the immutable F#
      /// list of argument expressions, which may be empty.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::System.Tuple<global::System.String, global::Microsoft.FSharp.Collections.FSharpList<Cameral.Expression>> item;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal FuncCallExpression(global::System.Tuple<global::System.String, global::Microsoft.FSharp.Collections.FSharpList<Cameral.Expression>> item)
      {
        this.item = item;
      }

      /// <summary>
      /// Exposes the tuple itself, mapped as field 0 of case 1, so callers destructure Item1 and
      /// Item2 themselves.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::System.Tuple<global::System.String, global::Microsoft.FSharp.Collections.FSharpList<Expression>> Item
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return this.item;
        }
      }
    }
    /// <summary>
    /// The debugger proxy named on VarNameExpression. It shows only the name, so the watch window
    /// skips the internal field and the case-test flags.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class VarNameExpressionDebugView
    {
      /// <summary>
      /// Hidden from browsing so that the proxy displays Item alone.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal CallingExpression.VarNameExpression _obj;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public VarNameExpressionDebugView(CallingExpression.VarNameExpression obj)
      {
        this._obj = obj;
      }
      
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Item
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return this._obj.item;
        }
      }
    }
    
    /// <summary>
    /// The debugger proxy named on FuncCallExpression. It shows the call's tuple as a single Item
    /// the user can expand.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class FuncCallExpressionDebugView
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal CallingExpression.FuncCallExpression _obj;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public FuncCallExpressionDebugView(CallingExpression.FuncCallExpression obj)
      {
        this._obj = obj;
      }
      
      /// <summary>
      /// Returns the stored tuple so the debugger can expand both the function name and each
      /// argument.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::System.Tuple<string, global::Microsoft.FSharp.Collections.FSharpList<Expression>> Item
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return this._obj.item;
        }
      }
    }
  }
  
  [global::System.Serializable]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  public abstract partial class Expression : global::System.IEquatable<Expression>, global::System.Collections.IStructuralEquatable
  {
    /// <summary>
    /// The case number, fixed at construction and running from 0 to 5 to match the UnionCase
    /// indices on the factories. Tag, every IsX property, hashing and equality all read it instead
    /// of testing types.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.Int32 _tag;
    
    /// <summary>
    /// Each case passes its own tag here. Equals and GetHashCode pick their casts by this value, so
    /// it must match the case's real type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal Expression(global::System.Int32 _tag)
    {
      this._tag = _tag;
    }
    
    /// <summary>
    /// Case 0 wraps an ArithmeticExpression.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static Cameral.Expression NewArithmExpression(Cameral.ArithmeticExpression item)
    {
      return new Cameral.Expression.ArithmExpression(item);
    }

    /// <summary>
    /// A plain integer comparison against the stored tag, which is cheaper than a type test.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsArithmExpression
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.Tag == 0;
      }
    }
    
    /// <summary>
    /// Case 1 wraps a BooleanExpression.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static Cameral.Expression NewBoolExpression(Cameral.BooleanExpression item)
    {
      return new Cameral.Expression.BoolExpression(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsBoolExpression
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.Tag == 1;
      }
    }
    
    /// <summary>
    /// Case 2 holds two fields: the expression being cast and the target CameralType.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static Cameral.Expression NewCastExpression(Cameral.Expression item1, Cameral.CameralType item2)
    {
      return new Cameral.Expression.CastExpression(item1, item2);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsCastExpression
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.Tag == 2;
      }
    }
    
    /// <summary>
    /// Case 3 wraps a DeclarationExpression.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static Cameral.Expression NewDeclExpression(Cameral.DeclarationExpression item)
    {
      return new Cameral.Expression.DeclExpression(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDeclExpression
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.Tag == 3;
      }
    }
    
    /// <summary>
    /// Case 4 links the two unions. A CallingExpression's arguments are Expressions, and an
    /// Expression can hold a CallingExpression, so trees nest to any depth.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    public static Cameral.Expression NewCallExpression(Cameral.CallingExpression item)
    {
      return new Cameral.Expression.CallExpression(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsCallExpression
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.Tag == 4;
      }
    }
    
    /// <summary>
    /// Case 5 wraps a ParameterExpression.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
    public static Cameral.Expression NewParamExpression(Cameral.ParameterExpression item)
    {
      return new Cameral.Expression.ParamExpression(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsParamExpression
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.Tag == 5;
      }
    }
    
    /// <summary>
    /// Returns the stored tag unchanged. Its range is whatever the case constructors supplied.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this._tag;
      }
    }

    /// <summary>
    /// Same structured printing as CallingExpression, used by the DebuggerDisplay attribute on this
    /// class.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Cameral.Expression, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Cameral.Expression, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);
    }
    
    /// <summary>
    /// Switches on the tag, seeds the hash with the case number, and mixes in each payload's
    /// GetHashCode(comp). The recursion follows the tree into nested expressions.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        global::System.Int32 hash = 0;
        switch (Tag)
        {
          case 1:
          {
            Cameral.Expression.BoolExpression boolCase = (Cameral.Expression.BoolExpression)this;
            hash = 1;
            // With seed 1, the shift terms add 64, so the result is -1640531527 + payloadHash +
            // 64.
            hash = -1640531527 + (boolCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 2:
          {
            Cameral.Expression.CastExpression castCase = (Cameral.Expression.CastExpression)this;
            // Seed 2 gives a shift term of (2<<6)+(2>>2) = 128. The type field is mixed in first.
            hash = 2;
            hash = -1640531527 + (castCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // The expression field is mixed in second, on top of the hash from the previous step.
            // Swapping the two steps would change every cast hash.
            hash = -1640531527 + (castCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 3:
          {
            Cameral.Expression.DeclExpression declCase = (Cameral.Expression.DeclExpression)this;
            hash = 3;
            hash = -1640531527 + (declCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 4:
          {
            Cameral.Expression.CallExpression callCase = (Cameral.Expression.CallExpression)this;
            hash = 4;
            hash = -1640531527 + (callCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 5:
          {
            Cameral.Expression.ParamExpression paramCase = (Cameral.Expression.ParamExpression)this;
            hash = 5;
            hash = -1640531527 + (paramCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          // Case 0 shares its branch with default. A tag outside 0 to 5 lands here, and the cast
          // throws InvalidCastException unless the object really is an ArithmExpression.
          case 0:
          default:
          {
            Cameral.Expression.ArithmExpression arithmCase = (Cameral.Expression.ArithmExpression)this;
            hash = 0;
            // With seed 0, both shift terms vanish, so the result is -1640531527 plus the
            // arithmetic payload's hash.
            hash = -1640531527 + (arithmCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        }
      }
      else
      {
        return 0;
      }
    }
    /// <summary>
    /// Delegates to the comparer version with F# generic equality. It is sealed, so the cases
    /// cannot redefine it.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
  
    /// <summary>
    /// Structural equality. The comparer is passed down to every payload comparison.
    /// </summary>
    public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        Cameral.Expression other = obj as Cameral.Expression;
        if (other != null)
        {
          // Tags are compared before any cast, so the switch below only casts both sides to the
          // same, correct case type.
          if (this._tag == other._tag)
          {
            switch (Tag)
            {
              case 1:
              {
                Cameral.Expression.BoolExpression thisCase = (Cameral.Expression.BoolExpression)this;
                Cameral.Expression.BoolExpression otherCase = (Cameral.Expression.BoolExpression)other;
                return thisCase.item.Equals(otherCase.item, comp);
              }
              case 2:
              {
                Cameral.Expression.CastExpression thisCase = (Cameral.Expression.CastExpression)this;
                Cameral.Expression.CastExpression otherCase = (Cameral.Expression.CastExpression)other;
                // The inner expression is compared first. The target types are compared only when
                // the inner expressions match.
                if (thisCase.item1.Equals(otherCase.item1, comp))
                {
                  return thisCase.item2.Equals(otherCase.item2, comp);
                }
                else
                {
                  return false;
                }
              }
              case 3:
              {
                Cameral.Expression.DeclExpression thisCase = (Cameral.Expression.DeclExpression)this;
                Cameral.Expression.DeclExpression otherCase = (Cameral.Expression.DeclExpression)other;
                return thisCase.item.Equals(otherCase.item, comp);
              }
              case 4:
              {
                Cameral.Expression.CallExpression thisCase = (Cameral.Expression.CallExpression)this;
                Cameral.Expression.CallExpression otherCase = (Cameral.Expression.CallExpression)other;
                return thisCase.item.Equals(otherCase.item, comp);
              }
              case 5:
              {
                Cameral.Expression.ParamExpression thisCase = (Cameral.Expression.ParamExpression)this;
                Cameral.Expression.ParamExpression otherCase = (Cameral.Expression.ParamExpression)other;
                return thisCase.item.Equals(otherCase.item, comp);
              }
              case 0:
              default:
              {
                // Case 0 and unknown tags share this branch, mirroring the hash method so that
                // equality and hashing treat tags alike.
                Cameral.Expression.ArithmExpression thisCase = (Cameral.Expression.ArithmExpression)this;
                Cameral.Expression.ArithmExpression otherCase = (Cameral.Expression.ArithmExpression)other;
                return thisCase.item.Equals(otherCase.item, comp);
              }
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }
  }
}
}
