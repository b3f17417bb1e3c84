/*
 * Gives the Operator syntax-tree node of the Cameral language structural equality and hashing, and
 * defines four of its cases as subclasses. Each case is a subclass whose constructor passes a
 * fixed integer tag to the base. The hash and both Equals methods switch on that tag, cast this
 * and the other operand to the matching subclass, and compare or combine that case's fields. Two
 * operators are equal only when they have the same tag and every field matches, and nested
 * operator lists are compared element by element, so equality and hashing reach through whole
 * statement blocks. Parameterless GetHashCode uses the F# generic equality comparer, and
 * Equals(object) routes to the typed Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
  public abstract partial class Operator : IEquatable<Operator>, IStructuralEquatable
  {
    /// <summary>
    /// Combines the case tag and the case's fields into one hash, passing comp down so nested
    /// values, types, expressions and operator lists hash under the same comparer. Fields are
    /// folded from last to first, each step computing the constant + (hash&lt;&lt;6) +
    /// (hash&gt;&gt;2) + fieldHash. For a ReturnOperator whose expression hashes to h, the seed 5
    /// gives (5&lt;&lt;6)+(5&gt;&gt;2) = 320+1 = 321, so the result is the constant + 321 + h.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      {
        int hash = 0;
        switch (Tag)
        {
          case 0:
            {
              VarOperator varOperator = (VarOperator)this;
              // Each case seeds the hash with its own tag, so two cases whose fields hash alike
              // still start from different values.
              hash = 0;
              // The string in item1 is folded in last and hashed without comp, matching both
              // Equals overloads, which compare it with the static string.Equals (ordinal) rather
              // than through the comparer.
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Value>(comp, varOperator.item3));
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CameralType>(comp, varOperator.item2));
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashIntrinsic(varOperator.item1));
              return hash;
            }
          case 1:
            {
              DeclVarOperator declVarOperator = (DeclVarOperator)this;
              hash = 1;
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DeclarationExpression>(comp, declVarOperator.item3));
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CameralType>(comp, declVarOperator.item2));
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashIntrinsic(declVarOperator.item1));
              return hash;
            }
          case 2:
            {
              AssignOperator assignOperator = (AssignOperator)this;
              hash = 2;
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Expression>(comp, assignOperator.item2));
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashIntrinsic(assignOperator.item1));
              return hash;
            }
          case 3:
            {
              ConditionalOperator conditionalOperator = (ConditionalOperator)this;
              hash = 3;
              // Hashing the operator list and the optional operator list hashes the nested
              // Operator values under the same comparer, so a change anywhere inside a nested
              // block changes this hash too.
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FSharpList<Operator>>>(comp, conditionalOperator.item3));
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpList<Operator>>(comp, conditionalOperator.item2));
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<BooleanExpression>(comp, conditionalOperator.item1));
              return hash;
            }
          case 4:
            {
              ForeachLoopOperator foreachLoopOperator = (ForeachLoopOperator)this;
              hash = 4;
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpList<Operator>>(comp, foreachLoopOperator.item3));
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Expression>(comp, foreachLoopOperator.item2));
              // item1 is a Tuple<CameralType, string>, as the typed Equals shows. Tuple implements
              // IStructuralEquatable, so it is hashed through its own comparer-aware method
              // instead of the generic helper.
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + ((IStructuralEquatable)foreachLoopOperator.item1).GetHashCode(comp));
              return hash;
            }
          case 5:
            {
              ReturnOperator returnOperator = (ReturnOperator)this;
              hash = 5;
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Expression>(comp, returnOperator.item));
              return hash;
            }
          case 6:
            {
              CheckResultReturnOperator checkResultReturnOperator = (CheckResultReturnOperator)this;
              hash = 6;
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Expression>(comp, checkResultReturnOperator.item3));
              // item2 is a string and is hashed without comp, like every other string field here;
              // item1 and item3 are expressions.
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashIntrinsic(checkResultReturnOperator.item2));
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Expression>(comp, checkResultReturnOperator.item1));
              return hash;
            }
          case 7:
            {
              FunctionCallOperator functionCallOperator = (FunctionCallOperator)this;
              hash = 7;
              // The single field is a tuple of a string and an expression list, hashed as one
              // structural value.
              hash = -1640531527 + (((hash << 6) + (hash >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Tuple<string, FSharpList<Expression>>>(comp, functionCallOperator.item));
              return hash;
            }
          // Only reached for a tag outside 0 to 7, which none of the constructors shown passes;
          // such an instance hashes to 0.
          default: return 0;
        }
      }
    }
    /// <summary>
    /// The default hash uses the F# generic equality comparer so it agrees with Equals. Any change
    /// to a case's fields must be made here, in Equals(object, IEqualityComparer) and in
    /// Equals(Operator) together, or operators that compare equal could hash differently.
    /// </summary>
    public override sealed int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Equality under a caller-supplied comparer. It returns false for null, for a non-Operator
    /// object or for a different tag. Otherwise it casts both sides to the case's subclass and
    /// compares fields in declaration order, stopping at the first mismatch.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      Operator op;
      if ((op = obj as Operator) != null)
      {
        // Equal tags mean both objects are the same case, which is what makes the paired casts in
        // each branch valid.
        int tag = _tag;
        int tag2 = op._tag;
        if (tag == tag2)
        {
          switch (Tag)
          {
            case 0:
              {
                VarOperator varOperator = (VarOperator)this;
                VarOperator varOperator2 = (VarOperator)op;
                // The leading true has no effect on the result; it gives every case the same
                // shape, a chain of && tests.
                return
                  true &&
                  string.Equals(varOperator.item1, varOperator2.item1) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CameralType>(comp, varOperator.item2, varOperator2.item2) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Value>(comp, varOperator.item3, varOperator2.item3);
              }
            case 1:
              {
                DeclVarOperator declVarOperator = (DeclVarOperator)this;
                DeclVarOperator declVarOperator2 = (DeclVarOperator)op;
                return
                  true &&
                  string.Equals(declVarOperator.item1, declVarOperator2.item1) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CameralType>(comp, declVarOperator.item2, declVarOperator2.item2) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DeclarationExpression>(comp, declVarOperator.item3, declVarOperator2.item3);
              }
            case 2:
              {
                AssignOperator assignOperator = (AssignOperator)this;
                AssignOperator assignOperator2 = (AssignOperator)op;
                return
                  true &&
                  string.Equals(assignOperator.item1, assignOperator2.item1) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Expression>(comp, assignOperator.item2, assignOperator2.item2);
              }
            case 3:
              {
                ConditionalOperator conditionalOperator = (ConditionalOperator)this;
                ConditionalOperator conditionalOperator2 = (ConditionalOperator)op;
                return
                  true &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<BooleanExpression>(comp, conditionalOperator.item1, conditionalOperator2.item1) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Operator>>(comp, conditionalOperator.item2, conditionalOperator2.item2) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<FSharpList<Operator>>>(comp, conditionalOperator.item3, conditionalOperator2.item3);
              }
            case 4:
              {
                ForeachLoopOperator foreachLoopOperator = (ForeachLoopOperator)this;
                ForeachLoopOperator foreachLoopOperator2 = (ForeachLoopOperator)op;
                return
                  true &&
                  ((IStructuralEquatable)foreachLoopOperator.item1).Equals(foreachLoopOperator2.item1, comp) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Expression>(comp, foreachLoopOperator.item2, foreachLoopOperator2.item2) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Operator>>(comp, foreachLoopOperator.item3, foreachLoopOperator2.item3);
              }
            case 5:
              {
                ReturnOperator returnOperator = (ReturnOperator)this;
                ReturnOperator returnOperator2 = (ReturnOperator)op;
                return
                  true &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Expression>(comp, returnOperator.item, returnOperator2.item);
              }
            case 6:
              {
                CheckResultReturnOperator checkResultReturnOperator = (CheckResultReturnOperator)this;
                CheckResultReturnOperator checkResultReturnOperator2 = (CheckResultReturnOperator)op;
                return
                  true &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Expression>(comp, checkResultReturnOperator.item1, checkResultReturnOperator2.item1) &&
                  string.Equals(checkResultReturnOperator.item2, checkResultReturnOperator2.item2) &&
                  LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Expression>(comp, checkResultReturnOperator.item3, checkResultReturnOperator2.item3);
              }
            case 7:
              {
                FunctionCallOperator functionCallOperator = (FunctionCallOperator)this;
                FunctionCallOperator functionCallOperator2 = (FunctionCallOperator)op;
                return
                  true &&
                  ((IStructuralEquatable)functionCallOperator.item).Equals(functionCallOperator2.item, comp);
              }
            // Only reached for a tag outside 0 to 7; such operators never compare equal, even to
            // themselves.
            default: return false;
          }
        }
        else return false;
      }
      else return false;
    }
    /// <summary>
    /// Typed equality without a comparer. Plain fields use their own Equals or string.Equals.
    /// Operator lists, options and tuples go through F#'s ER generic equality, which treats NaN as
    /// equal to itself so that equality stays reflexive.
    /// </summary>
    public bool Equals(Operator obj)
    {
      // A null argument gives false instead of an exception.
      if (!(obj == null))
      {
        int tag = _tag;
        int tag2 = obj._tag;
        if (tag == tag2)
        {
          switch (Tag)
          {
            case 0:
              {
                VarOperator varOperator = (VarOperator)this;
                VarOperator varOperator2 = (VarOperator)obj;
                return
                  true &&
                  string.Equals(varOperator.item1, varOperator2.item1) &&
                  varOperator.item2.Equals(varOperator2.item2) &&
                  varOperator.item3.Equals(varOperator2.item3);
              }
            case 1:
              {
                DeclVarOperator declVarOperator = (DeclVarOperator)this;
                DeclVarOperator declVarOperator2 = (DeclVarOperator)obj;
                return
                  true &&
                  string.Equals(declVarOperator.item1, declVarOperator2.item1) &&
                  declVarOperator.item2.Equals(declVarOperator2.item2) &&
                  declVarOperator.item3.Equals(declVarOperator2.item3);
              }
            case 2:
              {
                AssignOperator assignOperator = (AssignOperator)this;
                AssignOperator assignOperator2 = (AssignOperator)obj;
                return
                  true &&
                  string.Equals(assignOperator.item1, assignOperator2.item1) &&
                  assignOperator.item2.Equals(assignOperator2.item2);
              }
            case 3:
              {
                ConditionalOperator conditionalOperator = (ConditionalOperator)this;
                ConditionalOperator conditionalOperator2 = (ConditionalOperator)obj;
                return
                  true &&
                  conditionalOperator.item1.Equals(conditionalOperator2.item1) &&
                  LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Operator>>(conditionalOperator.item2, conditionalOperator2.item2) &&
                  LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FSharpList<Operator>>>(conditionalOperator.item3, conditionalOperator2.item3);
              }
            case 4:
              {
                ForeachLoopOperator foreachLoopOperator = (ForeachLoopOperator)this;
                ForeachLoopOperator foreachLoopOperator2 = (ForeachLoopOperator)obj;
                return
                  true &&
                  LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<CameralType, string>>(foreachLoopOperator.item1, foreachLoopOperator2.item1) &&
                  foreachLoopOperator.item2.Equals(foreachLoopOperator2.item2) &&
                  LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Operator>>(foreachLoopOperator.item3, foreachLoopOperator2.item3);
              }
            case 5:
              {
                ReturnOperator returnOperator = (ReturnOperator)this;
                ReturnOperator returnOperator2 = (ReturnOperator)obj;
                return
                  true &&
                  returnOperator.item.Equals(returnOperator2.item);
              }
            case 6:
              {
                CheckResultReturnOperator checkResultReturnOperator = (CheckResultReturnOperator)this;
                CheckResultReturnOperator checkResultReturnOperator2 = (CheckResultReturnOperator)obj;
                return
                  true &&
                  checkResultReturnOperator.item1.Equals(checkResultReturnOperator2.item1) &&
                  string.Equals(checkResultReturnOperator.item2, checkResultReturnOperator2.item2) &&
                  checkResultReturnOperator.item3.Equals(checkResultReturnOperator2.item3);
              }
            case 7:
              {
                FunctionCallOperator functionCallOperator = (FunctionCallOperator)this;
                FunctionCallOperator functionCallOperator2 = (FunctionCallOperator)obj;
                return
                  true &&
                  LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<string, FSharpList<Expression>>>(functionCallOperator.item, functionCallOperator2.item);
              }
            default: return false;
          }
        }
        else return false;
      }
      else return false;
    }
    /// <summary>
    /// Anything that is not an Operator, including null, gives false. Otherwise it defers to the
    /// typed Equals rather than the comparer overload, so both public Equals methods agree.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      Operator op;
      if ((op = obj as Operator) != null) return Equals(op);
      return false;
    }
    /// <summary>
    /// Case 0 holds a string, a CameralType and a Value. Its fields are readonly and set only in
    /// the internal constructor, so they cannot be reassigned after construction.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(VarOperatorDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class VarOperator : Operator
    {
      /// <summary>
      /// The raw fields are hidden from the debugger, which shows the case through the type proxy
      /// and DebuggerDisplay instead.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CameralType item2;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Value item3;
      /// <summary>
      /// Passes tag 0 to the base. This number must match case 0 in the hash and Equals switches,
      /// or the casts there would target the wrong subclass.
      /// </summary>
      [DebuggerNonUserCode]
      internal VarOperator(string item1, CameralType item2, Value item3)
        : base(0)
      {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
      }
      /// <summary>
      /// CompilationMapping marks this property as field 0 of union case 0, which F# reflection
      /// uses to read a case's fields in order. The first index must equal the constructor's tag
      /// and the second the field's position.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public string Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return item1;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
      [DebuggerNonUserCode]
      public CameralType Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return item2;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
      [DebuggerNonUserCode]
      public Value Item3
      {
        [DebuggerNonUserCode]
        get
        {
          return item3;
        }
      }
    }
    /// <summary>
    /// Case 1 has the same shape as VarOperator, except that its third field is a
    /// DeclarationExpression instead of a Value.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(DeclVarOperatorDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DeclVarOperator : Operator
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CameralType item2;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DeclarationExpression item3;
      /// <summary>
      /// Tag 1 lines up with case 1 in each switch above.
      /// </summary>
      [DebuggerNonUserCode]
      internal DeclVarOperator(string item1, CameralType item2, DeclarationExpression item3)
        : base(1)
      {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public string Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return item1;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      [DebuggerNonUserCode]
      public CameralType Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return item2;
        }
      }
      /// <summary>
      /// Field index 2 of case 1. The indices 0, 1 and 2 follow the constructor's parameter order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
      [DebuggerNonUserCode]
      public DeclarationExpression Item3
      {
        [DebuggerNonUserCode]
        get
        {
          return item3;
        }
      }
    }
    /// <summary>
    /// Case 2 has only two fields, a string and an Expression, so its hash folds two values after
    /// the seed instead of three.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(AssignOperatorDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AssignOperator : Operator
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Expression item2;
      /// <summary>
      /// Tag 2 must match case 2 in the switches, where the string is compared ordinally and the
      /// expression structurally.
      /// </summary>
      [DebuggerNonUserCode]
      internal AssignOperator(string item1, Expression item2)
        : base(2)
      {
        this.item1 = item1;
        this.item2 = item2;
      }
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public string Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return item1;
        }
      }
      /// <summary>
      /// Second and last field of case 2; no field index 2 exists for this case.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      [DebuggerNonUserCode]
      public Expression Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return item2;
        }
      }
    }
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ConditionalOperatorDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public partial class ConditionalOperator : Operator
    {
      /// <summary>
      /// The condition is a BooleanExpression. The typed Equals compares it with its own Equals,
      /// and the comparer overload compares it through comp.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly BooleanExpression item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<Operator> item2;
      /// <summary>
      /// In F# an absent option is represented as null. This field is compared and hashed only
      /// through the F# generic helpers, which handle that null value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<FSharpList<Operator>> item3;
      /// <summary>
      /// Passes tag 3 to the base, matching case 3 in the switches, where the fields are compared
      /// in the order condition, list, optional list and hashed in reverse.
      /// </summary>
      [DebuggerNonUserCode]
      internal ConditionalOperator(BooleanExpression item1, FSharpList<Operator> item2, FSharpOption<FSharpList<Operator>> item3)
        : base(3)
      {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
      }
    }
  }
}
}
