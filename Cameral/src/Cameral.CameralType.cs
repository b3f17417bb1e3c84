/*
 * Describes types for a language engine as closed tagged unions. SingleCameralType names one of
 * five scalar kinds by an integer tag from 0 to 4. CameralType wraps one such kind as either a
 * Single or a Collection case, and Value pairs kinds with runtime objects. Ordering, equality and
 * hashing in CameralType look at the case tag first and then defer to SingleCameralType, which
 * looks only at its own tag. Cases are built through the NewX factories and static properties,
 * because the constructors are internal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace LANBEREL.CameralLangEngine
{
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Cameral
{
  /// <summary>
  /// Abstract base whose cases are Single and Collection. The internal constructor limits
  /// derivation to this assembly, so other assemblies cannot add cases.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class CameralType : IEquatable<CameralType>, System.Collections.IStructuralEquatable, IComparable<CameralType>, IComparable, System.Collections.IStructuralComparable
  {
    [DebuggerNonUserCode]
    internal CameralType() { }
    /// <summary>
    /// Factory for case 0. It stores the given kind as is and does no validation.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CameralType NewSingle(SingleCameralType item)
    {
      return new CameralType.Single(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsSingle
    {
      [DebuggerNonUserCode]
      get
      {
        return this is CameralType.Single;
      }
    }

    /// <summary>
    /// Factory for case 1. The payload has the same shape as Single's, so Single(STR) and
    /// Collection(STR) differ only in their case tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CameralType NewCollection(SingleCameralType item)
    {
      return new CameralType.Collection(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsCollection
    {
      [DebuggerNonUserCode]
      get
      {
        return this is CameralType.Collection;
      }
    }

    /// <summary>
    /// Tag comes from the runtime subclass: Collection gives 1 and any other instance gives 0.
    /// Comparison and equality check this before they look at the items.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        return this is CameralType.Collection ? 1 : 0;
      }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      // Formats the value with the F# %A structured printf format, and the DebuggerDisplay
      // attribute above calls this. It runs only for display.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CameralType, string>>(new PrintfFormat<FSharpFunc<CameralType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Orders by case tag first and by item second. For Single(OBJECT) against Collection(IntKind)
    /// the tags are 0 and 1, so the result is -1, and every Single sorts before every Collection.
    /// For Single(IntKind) against Single(STR) the item comparison gives 0 - 2 = -2.
    /// </summary>
    public int CompareTo(CameralType obj)
    {
      if (this == null)
        return obj == null ? 0 : -1;
      // A non-null value ranks above null.
      if (obj == null)
        return 1;
      int tag1 = this.Tag;
      int tag2 = obj.Tag;
      if (tag1 == tag2)
      {
        if (this is CameralType.Single)
        {
          CameralType.Single single1 = (CameralType.Single)this;
          // Both casts hold because equal tags mean both operands are the same subclass.
          CameralType.Single single2 = (CameralType.Single)obj;
          return single1.item.CompareTo(single2.item, LanguagePrimitives.GenericComparer);
        }
        CameralType.Collection collection1 = (CameralType.Collection)this;
        CameralType.Collection collection2 = (CameralType.Collection)obj;
        return collection1.item.CompareTo(collection2.item, LanguagePrimitives.GenericComparer);
      }
      else
        return tag1 - tag2;
    }

    /// <summary>
    /// Non-generic entry point. An argument that is not a CameralType throws InvalidCastException,
    /// and null casts through and compares as 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((CameralType) obj);
    }

    /// <summary>
    /// Structural variant that passes comp down to the item. The item comparison ignores comp,
    /// because SingleCameralType compares tags only.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      // The cast runs before the null checks, so a foreign type throws here rather than returning
      // a result.
      CameralType cameralType = (CameralType) obj;
      if (this == null)
        return obj == null ? 0 : -1;
      if ((CameralType) obj == null)
        return 1;
      int tag1 = this.Tag;
      int tag2 = cameralType.Tag;
      if (tag1 == tag2)
      {
        if (this is CameralType.Single)
        {
          CameralType.Single single1 = (CameralType.Single)this;
          CameralType.Single single2 = (CameralType.Single)cameralType;
          return single1.item.CompareTo(single2.item, comp);
        }
        CameralType.Collection collection1 = (CameralType.Collection)this;
        CameralType.Collection collection2 = (CameralType.Collection)cameralType;
        return collection1.item.CompareTo(collection2.item, comp);
      }
      else
        return tag1 - tag2;
    }

    /// <summary>
    /// The item hash is its tag, so Single(IntKind) hashes to -1640531527 and Collection(STR)
    /// hashes to -1640531527 + 2 + 64 = -1640531461.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int hash = 0;
      if (this is CameralType.Single)
      {
        CameralType.Single single = (CameralType.Single)this;
        hash = 0;
        // Mixes the case index into the element's hash: 0 for Single, 1 for Collection. With hash =
        // 0 the shift term is 0, so a Single hashes to -1640531527 plus the element hash. With hash
        // = 1 it is (1 << 6) + (1 >> 2) = 64, so a Collection of the same element hashes 64
        // higher. Equal values must keep equal hashes, so any change here must match Equals.
        return -1640531527 + (single.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      }
      CameralType.Collection collection = (CameralType.Collection)this;
      hash = 1;
      return -1640531527 + (collection.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    }

    /// <summary>
    /// Delegates to the structural overload with the F# generic equality comparer, so plain and
    /// structural hashing agree.
    /// </summary>
    public override sealed int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Structural equality. Null, a foreign type or a different case tag gives false, and the same
    /// tag compares the items with comp.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return !(obj != null);
      CameralType cameralType = obj as CameralType;
      if (cameralType != null)
      {
        int tag1 = this.Tag;
        int tag2 = cameralType.Tag;
        if (tag1 == tag2)
        {
          if (this is CameralType.Single)
          {
            CameralType.Single single1 = (CameralType.Single)this;
            CameralType.Single single2 = (CameralType.Single)cameralType;
            return single1.item.Equals(single2.item, comp);
          }
          CameralType.Collection collection1 = (CameralType.Collection)this;
          CameralType.Collection collection2 = (CameralType.Collection)cameralType;
          return collection1.item.Equals(collection2.item, comp);
        }
        // The two cases are never equal, even when they wrap the same kind.
        return false;
      }
      else
        return false;
    }

    /// <summary>
    /// Typed equality with the same case-then-item rule. Items are compared with their own Equals
    /// rather than a supplied comparer.
    /// </summary>
    public bool Equals(CameralType obj)
    {
      if (this == null)
        return !(obj != null);
      if (obj == null)
        return false;
      int tag1 = this.Tag;
      int tag2 = obj.Tag;
      if (tag1 == tag2)
      {
        if (this is CameralType.Single)
        {
          CameralType.Single single1 = (CameralType.Single)this;
          CameralType.Single single2 = (CameralType.Single)obj;
          return single1.item.Equals(single2.item);
        }
        CameralType.Collection collection1 = (CameralType.Collection)this;
        CameralType.Collection collection2 = (CameralType.Collection)obj;
        return collection1.item.Equals(collection2.item);
      }
      else
        return false;
    }

    /// <summary>
    /// Any argument that is not a CameralType, including null, is unequal. Otherwise the typed
    /// overload decides.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      CameralType cameralType = obj as CameralType;
      if (cameralType != null)
        return this.Equals(cameralType);
      else
        return false;
    }

    /// <summary>
    /// Case 0, which holds one kind in the readonly item field.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(CameralType.SingleDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Single : CameralType
    {
      /// <summary>
      /// Written only by the constructor. Because it never changes, the hash and ordering of the
      /// value stay stable.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly SingleCameralType item;
      [DebuggerNonUserCode]
      internal Single(SingleCameralType item)
        : base()
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public SingleCameralType Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 1. It has the same layout as Single and differs only in its subclass, which sets Tag to
    /// 1.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(CameralType.CollectionDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Collection : CameralType
    {
      /// <summary>
      /// Readonly like Single.item, and Equals, CompareTo and GetHashCode read it the same way.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly SingleCameralType item;
      [DebuggerNonUserCode]
      internal Collection(SingleCameralType item)
        : base()
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public SingleCameralType Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Debugger proxy that shows Item while the underlying field stays hidden.
    /// </summary>
    [SpecialName]
    internal class SingleDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CameralType.Single _obj;
      [DebuggerNonUserCode]
      public SingleDebugView(CameralType.Single obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public SingleCameralType Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger proxy for Collection, built the same way as SingleDebugView.
    /// </summary>
    [SpecialName]
    internal class CollectionDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CameralType.Collection _obj;
      [DebuggerNonUserCode]
      public CollectionDebugView(CameralType.Collection obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public SingleCameralType Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }
  }

  /// <summary>
  /// Kind descriptor whose only state is _tag. The class is not abstract, so its cases are told
  /// apart by tag value rather than by subclass.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public class SingleCameralType : IEquatable<SingleCameralType>, System.Collections.IStructuralEquatable, IComparable<SingleCameralType>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Holds 0 to 4, which match the UnionCase indices on the static properties below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Shared instances returned by the case properties, so every read of a kind yields the same
    /// object. Equality still compares tags, not references.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SingleCameralType _unique_INT = new SingleCameralType(0);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SingleCameralType _unique_DOUBL = new SingleCameralType(1);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SingleCameralType _unique_STR = new SingleCameralType(2);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SingleCameralType _unique_BOL = new SingleCameralType(3);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SingleCameralType _unique_OBJECT = new SingleCameralType(4);

    /// <summary>
    /// Internal, so code outside this assembly gets kinds only from the shared instances. A tag
    /// outside 0–4 would still compare by subtraction and would hash as 0.
    /// </summary>
    [DebuggerNonUserCode]
    internal SingleCameralType(int _tag)
      : base()
    {
      this._tag = _tag;
    }

    /// <summary>
    /// Case 0. It returns the shared instance and never allocates.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static SingleCameralType IntKind
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get
      {
        return SingleCameralType._unique_INT;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsIntKind
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == 0;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static SingleCameralType DOUBL
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get
      {
        return SingleCameralType._unique_DOUBL;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsDOUBL
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == 1;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static SingleCameralType STR
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      get
      {
        return SingleCameralType._unique_STR;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsSTR
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == 2;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static SingleCameralType BoolKind
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      get
      {
        return SingleCameralType._unique_BOL;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsBoolKind
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == 3;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static SingleCameralType OBJECT
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      get
      {
        return SingleCameralType._unique_OBJECT;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsOBJECT
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == 4;
      }
    }

    /// <summary>
    /// Exposes _tag unchanged. The Is properties and GetHashCode both read it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        return this._tag;
      }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SingleCameralType, string>>(new PrintfFormat<FSharpFunc<SingleCameralType, string>, Unit, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Orders kinds by tag: IntKind &lt; DOUBL &lt; STR &lt; BoolKind &lt; OBJECT. For DOUBL
    /// against OBJECT the result is 1 - 4 = -3. Equal tags give 0.
    /// </summary>
    public int CompareTo(SingleCameralType obj)
    {
      if (this == null)
        return obj == null ? 0 : -1;
      if (obj == null)
        return 1;
      int tag1 = this._tag;
      int tag2 = obj._tag;
      if (tag1 == tag2)
        return 0;
      else
        return tag1 - tag2;
    }

    /// <summary>
    /// A foreign argument type throws InvalidCastException from the cast. Null gives 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((SingleCameralType) obj);
    }

    /// <summary>
    /// The comp argument is not used, since ordering depends only on the tags.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      SingleCameralType singleCameralType = (SingleCameralType) obj;
      if (this == null)
        return obj == null ? 0 : -1;
      if ((SingleCameralType) obj == null)
        return 1;
      int tag1 = this._tag;
      int tag2 = singleCameralType._tag;
      if (tag1 == tag2)
        return 0;
      else
        return tag1 - tag2;
    }

    /// <summary>
    /// The hash equals the tag for tags 1–4, and the default branch returns 0 for tag 0 and for any
    /// other value. Equal kinds share a tag, so they always hash alike.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      switch (this.Tag)
      {
        case 1:
          return 1;
        case 2:
          return 2;
        case 3:
          return 3;
        case 4:
          return 4;
        default:
          return 0;
      }
    }

    public override sealed int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal exactly when both are SingleCameralType with the same tag. The comp argument plays no
    /// part.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return !(obj != null);
      SingleCameralType singleCameralType = obj as SingleCameralType;
      if (singleCameralType != null)
      {
        int tag1 = this._tag;
        int tag2 = singleCameralType._tag;
        return tag1 == tag2;
      }
      else
        return false;
    }

    /// <summary>
    /// Typed tag comparison. Null is unequal to a non-null kind.
    /// </summary>
    public bool Equals(SingleCameralType obj)
    {
      if (this == null)
        return !(obj != null);
      if (obj == null)
        return false;
      int tag1 = this._tag;
      int tag2 = obj._tag;
      return tag1 == tag2;
    }

    /// <summary>
    /// Null or a foreign type gives false. Otherwise the typed overload decides.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      SingleCameralType singleCameralType = obj as SingleCameralType;
      if (singleCameralType != null)
        return this.Equals(singleCameralType);
      else
        return false;
    }
  }

  [Serializable]
  [System.Runtime.InteropServices.StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract partial class Value : IEquatable<Value>, System.Collections.IStructuralEquatable
  {
    /// <summary>
    /// Internal constructor, so Value cases are created only through the factories in this
    /// assembly.
    /// </summary>
    [DebuggerNonUserCode]
    internal Value() { }
    /// <summary>
    /// Pairs a kind with an untyped object. Nothing here checks that the object actually matches
    /// the kind.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Value NewSingleValue(SingleCameralType item1, object item2)
    {
      return new Cameral.Value.SingleValue(item1, item2);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsSingleValue
    {
      [DebuggerNonUserCode]
      get
      {
        return this is Cameral.Value.SingleValue;
      }
    }

    /// <summary>
    /// Holds an F# immutable list of (kind, object) tuples. Each element carries its own kind, so
    /// one list may mix kinds.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Value NewCollectionValue(FSharpList<Tuple<SingleCameralType, object>> item)
    {
      return new Cameral.Value.CollectionValue(item);
    }
  }
}
}
