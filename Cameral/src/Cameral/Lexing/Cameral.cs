/*
 * Represents the outcome of a parse as one of two cases: an Ast holding a list of entries, each
 * pairing a (CameralType, name, list of (CameralType, name)) triple with a list of Operator
 * values, or an ErrorMessage holding a string. Equality first compares which case each side is,
 * then compares the payloads. A helper turns key/value pairs into tuples as a sequence. Two static
 * holders expose lexer data (keyword tokens, transition and state tables, Unicode data) and
 * mutable Cursor and StartState integers, which any code touching them shares.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Text.Lexing;


[assembly: AssemblyVersion("1.0.13.0")]
namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
  public abstract partial class ParsingResult : IEquatable<ParsingResult>, IStructuralEquatable
  {
    /// <summary>
    /// The debugger shows this case through AstDebugView, while the raw field itself is hidden from
    /// the debugger.
    /// </summary>
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(AstDebugView))]
    [SpecialName]
    [Serializable]
    public class Ast : ParsingResult
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> item;
      [DebuggerNonUserCode]
      internal Ast(FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> item)
        : base()
      {
        this.item = item;
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ErrorMessageDebugView))]
    [SpecialName]
    [Serializable]
    public class ErrorMessage : ParsingResult
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;
      [DebuggerNonUserCode]
      internal ErrorMessage(string item)
        : base()
      {
        this.item = item;
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }
    [SpecialName]
    internal class AstDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Ast _obj;
      [DebuggerNonUserCode]
      public AstDebugView(Ast obj)
      {
        _obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }
    [SpecialName]
    internal class ErrorMessageDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ErrorMessage _obj;
      [DebuggerNonUserCode]
      public ErrorMessageDebugView(ErrorMessage obj)
      {
        _obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }
    public sealed override int GetHashCode()
    {
      // Hashes through the comparer-taking overload using F# generic equality, keeping hashing
      // consistent with Equals(object).
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Structural equality with a caller-supplied comparer. Case and payload must both match;
    /// anything that is not a ParsingResult, including null, gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (obj is ParsingResult)
      {
        ParsingResult other = (ParsingResult)obj;
        // i and j act as case tags, 1 for ErrorMessage and 0 otherwise. For example, an Ast
        // compared with an ErrorMessage gives i = 0 and j = 1, so the result is false before any
        // payload is read.
        int i;
        int j;
        if (this is ErrorMessage)
        {
          i = 1;
        }
        else
        {
          i = 0;
        }
        if (other is ErrorMessage)
        {
          j = 1;
        }
        else
        {
          j = 0;
        }
        if (i == j)
        {
          if (this is Ast)
          {
            {
              Ast x = (Ast)this;
              // Once the tags are equal and this is an Ast, the other side is also an Ast, so this
              // cast does not fail.
              Ast y = (Ast)other;
              IEqualityComparer comparer;
              comparer = comp;
              FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> left;
              FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> right;
              left = x.item;
              right = y.item;
              {
                // The list comparison passes comp down, so nested elements are compared with the
                // caller's comparer.
                return left.Equals(right, comparer);
              }
            }
          }
          else
          {
            {
              ErrorMessage x = (ErrorMessage)this;
              ErrorMessage y = (ErrorMessage)other;
              string left;
              string right;
              left = x.item;
              right = y.item;
              {
                // Message text is compared ordinally, and comp is not used for this case.
                return string.Equals(left, right);
              }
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
    /// <summary>
    /// Typed equality, used by Equals(object). It also checks case tags first, and a null argument
    /// gives false.
    /// </summary>
    public bool Equals(ParsingResult obj)
    {
      if (obj != null)
      {
        int i;
        int j;
        if (this is ErrorMessage)
        {
          i = 1;
        }
        else
        {
          i = 0;
        }
        if (obj is ErrorMessage)
        {
          j = 1;
        }
        else
        {
          j = 0;
        }
        if (i == j)
        {
          if (this is Ast)
          {
            {
              Ast x = (Ast)this;
              Ast y = (Ast)obj;
              {
                // Compares the two lists with the equivalence-relation form of F# generic
                // equality, walking every tuple and Operator.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>>>(x.item, y.item);
              }
            }
          }
          else
          {
            {
              ErrorMessage x = (ErrorMessage)this;
              ErrorMessage y = (ErrorMessage)obj;
              {
                return string.Equals(x.item, y.item);
              }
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
    public sealed override bool Equals(object obj)
    {
      if (obj is ParsingResult)
      {
        ParsingResult other = (ParsingResult)obj;
        // Any ParsingResult, whatever its case, goes on to the typed overload.
        return Equals(other);
      }
      else
      {
        return false;
      }
    }
  }
}

[CompilationMapping(SourceConstructFlags.Module)]
public static class DictionaryExtensions
{
  /// <summary>
  /// Lazily maps each KeyValuePair to a Tuple of key and value, so the source is enumerated only
  /// when the result is enumerated. For example, a dictionary holding "x" mapped to 3 yields the
  /// single tuple ("x", 3).
  /// </summary>
  public static IEnumerable<Tuple<a, b>> toSeq<a, b>(IEnumerable<KeyValuePair<a, b>> d)
  {
    return SeqModule.Map<KeyValuePair<a, b>, Tuple<a, b>>(new KeyValuePairToTuple<a, b>(), d);
  }
  [Serializable]
  internal class KeyValuePairToTuple<a, b> : FSharpFunc<KeyValuePair<a, b>, Tuple<a, b>>
  {
    internal KeyValuePairToTuple()
      : base()
    {
    }
    public override Tuple<a, b> Invoke(KeyValuePair<a, b> _arg1)
    {
      KeyValuePair<a, b> pair;
      Tuple<a, b> patternInput;
      a label;
      b expr;
      pair = _arg1;
      // Splits the pair with the KeyValue pattern, and the key and value are then rebuilt in the
      // same order.
      patternInput = Operators.KeyValuePattern<a, b>(pair);
      expr = patternInput.Item2;
      label = patternInput.Item1;
      return new Tuple<a, b>(label, expr);
    }
  }
}
}

namespace Cameral.Lexing
{
  internal static partial class LexingData
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FSharpMap<string, Parser.token> KeywordTokens;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[][] TransitionTable;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] AcceptStates;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly UnicodeTables UnicodeData;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Cursor;
  }
  internal static class AutomatonTables
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] StartStates;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] EndStates;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] CharRanges;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] StateTransitions;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] NextStates;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] AcceptActions;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] RuleLengths;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] DefaultActions;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ushort[] LookaheadSets;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int StartState;
  }
}
