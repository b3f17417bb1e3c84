/*
 * Defines the value and operator types of the Cameral engine as tagged cases with structural
 * equality, hashing and, for RelationOp, ordering. Value has two cases: SingleValue pairs a
 * SingleCameralType with an untyped payload, and CollectionValue holds an F# list of such pairs.
 * Every Value equality and hash method tests the case first and casts only after the test. ListOp
 * has a single case carrying two Operands. RelationOp has six cases, kept as shared instances that
 * differ only in an integer tag; that tag alone drives its equality, hashing and comparison.
 * Debugger attributes hide the raw fields and route display through proxy classes and an F# %A
 * formatter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
    public abstract partial class Value : IEquatable<Value>, IStructuralEquatable
    {
        /// <summary>
        /// True only for the collection case. The rest of this class treats any Value that is not a
        /// CollectionValue as a SingleValue and casts it on that basis.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsCollectionValue
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Value.CollectionValue;
            }
        }

        /// <summary>
        /// Case number: 0 for SingleValue and 1 for CollectionValue. This matches the case index in
        /// the CompilationMapping attributes on the Item properties, and the equality methods use
        /// the same test when they compare tags.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return (this is Value.CollectionValue) ? 1 : 0;
            }
        }

        /// <summary>
        /// Structural hash that passes the caller's comparer down into the type hash, the payload
        /// hash and the list hash. These are the same parts, with the same comparer, that
        /// Equals(object, IEqualityComparer) compares.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            if (this is Value.SingleValue)
            {
                int hash = 0;
                Value.SingleValue singleValue = (Value.SingleValue)this;
                hash = 0;
                // Each step mixes the running hash as h = -1640531527 + (x + (h << 6) + (h >> 2)).
                // The constant is the signed form of 0x9E3779B9. With hash = 0 the shift terms add
                // nothing, so this first step is just the payload hash plus the constant.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, singleValue.item2) + ((hash << 6) + (hash >> 2)));
                // Second mixing step, which folds in the type hash. Example: if the payload hashes
                // to 5, the running hash is -1640531522, and the result is -1640531527 + typeHash
                // + (-1640531522 << 6) + (-1640531522 >> 2). The sums wrap in the default
                // unchecked context, and >> keeps the sign.
                return (-1640531527 + (singleValue.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
            }
            Value.CollectionValue collectionValue = (Value.CollectionValue)this;
            // The seed is the collection case's tag. (1 << 6) + (1 >> 2) = 64 + 0, so the result
            // is -1640531527 + listHash + 64.
            int seed = 1;
            return (-1640531527 + (collectionValue.item.GetHashCode(comp) + ((seed << 6) + (seed >> 2))));
        }

        /// <summary>
        /// The parameterless hash uses F# generic equality hashing through GenericEqualityComparer.
        /// Because it is sealed, the two cases share this one definition.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The debugger shows a SingleValue through SingleValueProxy, and its summary line comes
        /// from __DebugDisplay; nq drops the surrounding quotes.
        /// </summary>
        [DebuggerTypeProxy(typeof(Value.SingleValueProxy)),
        DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        public class SingleValue : Value
        {
            /// <summary>
            /// Type half of the pair. It is compared and hashed through its own Equals and
            /// GetHashCode overloads, with the comparer passed through where one is given.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SingleCameralType item1;
            /// <summary>
            /// Untyped payload. Equality and hashing go through F# generic equality and hashing, so
            /// the payload's runtime type decides how two payloads compare.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly object item2;

            /// <summary>
            /// Only code in this assembly can build a case. Both fields are readonly, so neither
            /// can be reassigned after construction.
            /// </summary>
            [DebuggerNonUserCode]
            internal SingleValue(SingleCameralType item1, object item2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
            public SingleCameralType Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1), DebuggerNonUserCode]
            public object Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item2;
                }
            }
        }

        /// <summary>
        /// The debugger shows a CollectionValue through CollectionValueProxy, with the same
        /// formatted summary line as SingleValue.
        /// </summary>
        [DebuggerTypeProxy(typeof(Value.CollectionValueProxy)),
        DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        public class CollectionValue : Value
        {
            /// <summary>
            /// Each element has the same type-and-payload shape as a SingleValue. Equality and
            /// hashing walk this list structurally, element by element.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<SingleCameralType, object>> item;

            [DebuggerNonUserCode]
            internal CollectionValue(FSharpList<Tuple<SingleCameralType, object>> item)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the held list itself, not a copy. F# lists are immutable, so callers cannot
            /// change the case through it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
            public FSharpList<Tuple<SingleCameralType, object>> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for SingleValue. It exposes the two fields that are hidden on the case
        /// itself by reading them straight from the wrapped instance.
        /// </summary>
        internal class SingleValueProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Value.SingleValue _obj;

            [DebuggerNonUserCode]
            public SingleValueProxy(Value.SingleValue obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
            public SingleCameralType Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1), DebuggerNonUserCode]
            public object Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item2;
                }
            }
        }

        /// <summary>
        /// Debugger view for CollectionValue. It exposes the hidden list field of the wrapped
        /// instance.
        /// </summary>
        internal class CollectionValueProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Value.CollectionValue _obj;

            [DebuggerNonUserCode]
            public CollectionValueProxy(Value.CollectionValue obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
            public FSharpList<Tuple<SingleCameralType, object>> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Equality under a caller-supplied comparer. It returns false for an argument that is not
        /// a Value, including null, and for values of different cases.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                Value value = obj as Value;
                if (value != null)
                {
                    // The tags are compared before any cast. The casts below are
                    // valid only because both sides are then known to be the same case.
                    int tag = (this is Value.CollectionValue) ? 1 : 0;
                    int otherTag = (value is Value.CollectionValue) ? 1 : 0;
                    if (tag == otherTag)
                    {
                        if (this is Value.SingleValue)
                        {
                            Value.SingleValue singleValue = (Value.SingleValue)this;
                            Value.SingleValue singleValue2 = (Value.SingleValue)value;
                            // The type parts are compared first, and the payloads are compared
                            // only when the types match.
                            if (singleValue.item1.Equals(singleValue2.item1, comp))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, singleValue.item2, singleValue2.item2);
                            }
                            return false;
                        }
                        Value.CollectionValue collectionValue = (Value.CollectionValue)this;
                        Value.CollectionValue collectionValue2 = (Value.CollectionValue)value;
                        // The lists are compared through FSharpList's structural Equals with the
                        // same comparer. Lists of different lengths, or lists with any differing
                        // pair, compare unequal.
                        return collectionValue.item.Equals(collectionValue2.item, comp);
                    }
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Typed equality, used by IEquatable&lt;Value&gt; and by Equals(object). It makes the same
        /// case test as the comparer overload but passes no comparer.
        /// </summary>
        public bool Equals(Value obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = (this is Value.CollectionValue) ? 1 : 0;
                    int otherTag = (obj is Value.CollectionValue) ? 1 : 0;
                    if (tag == otherTag)
                    {
                        if (this is Value.SingleValue)
                        {
                            Value.SingleValue singleValue = (Value.SingleValue)this;
                            Value.SingleValue singleValue2 = (Value.SingleValue)obj;
                            // This call uses SingleCameralType's typed Equals, not the comparer
                            // overload.
                            if (singleValue.item1.Equals(singleValue2.item1))
                            {
                                // The ER form treats NaN as equal to NaN, unlike the
                                // comparer-based overload above. The typed and untyped Equals
                                // paths can therefore disagree on floating payloads.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(singleValue.item2, singleValue2.item2);
                            }
                            return false;
                        }
                        Value.CollectionValue collectionValue = (Value.CollectionValue)this;
                        Value.CollectionValue collectionValue2 = (Value.CollectionValue)obj;
                        // Compares the whole list, tuples and payloads included, with the same ER
                        // generic equality that is used for single payloads.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<SingleCameralType, object>>>(collectionValue.item, collectionValue2.item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// An argument that is not a Value, including null, gives false without reaching typed
        /// Equals. Any other argument goes to Equals(Value), so this override follows the ER
        /// semantics, not a comparer.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Value value = obj as Value;
            return (value != null) && this.Equals(value);
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Renders the value with F# %A structured printing. The DebuggerDisplay attributes on
            // both cases call this method.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Value, string>>(new PrintfFormat<FSharpFunc<Value, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType), Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public partial class ListOp : IEquatable<ListOp>, IStructuralEquatable
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Operand item1;
        /// <summary>
        /// Second operand of the single case. It is stored alongside item1 and exposed read-only as
        /// Item2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Operand item2;

        // Methods
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ListOp NewAddElementInHead(Operand item1, Operand item2)
        {
            // Public factory for the single case. The constructor is internal, so code outside
            // this assembly builds a ListOp only through this factory.
            return new ListOp(item1, item2);
        }

        [DebuggerNonUserCode]
        internal ListOp(Operand item1, Operand item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        // Properties
        [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
        public Operand Item1
        {
            [DebuggerNonUserCode]
            get
            {
                return this.item1;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 1), DebuggerNonUserCode]
        public Operand Item2
        {
            [DebuggerNonUserCode]
            get
            {
                return this.item2;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // ListOp has one case, so its tag is always 0.
                return 0;
            }
        }
    }

    /// <summary>
    /// A relational operator with six cases. Each case is one shared instance, identified by the
    /// tag stored in _tag.
    /// </summary>
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable, CompilationMapping(SourceConstructFlags.SumType), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class RelationOp : IEquatable<RelationOp>, IStructuralEquatable, IComparable<RelationOp>, IComparable, IStructuralComparable
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// The cases are created once, when the type is initialised, with tags 0 to 5, and the
        /// public static properties return these instances. Equality compares tags, not references,
        /// so an instance built separately with the same tag still counts as equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RelationOp _unique_Eq = new RelationOp(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RelationOp _unique_Neq = new RelationOp(1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RelationOp _unique_Lt = new RelationOp(2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RelationOp _unique_Le = new RelationOp(3);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RelationOp _unique_Gt = new RelationOp(4);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RelationOp _unique_Ge = new RelationOp(5);

        // Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static RelationOp Eq
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_Eq;
            }
        }

        /// <summary>
        /// Each IsX property compares Tag with its case number. For example, IsEq is true only for
        /// tag 0 and IsGe only for tag 5.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsEq
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static RelationOp Neq
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_Neq;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsNeq
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 1);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static RelationOp Lt
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_Lt;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsLt
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 2);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static RelationOp Le
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                return _unique_Le;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsLe
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 3);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static RelationOp Gt
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_Gt;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsGt
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 4);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static RelationOp Ge
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get
            {
                return _unique_Ge;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsGe
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 5);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RelationOp, string>>(new PrintfFormat<FSharpFunc<RelationOp, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// The constructor is internal. The six shared instances above are the values handed out
        /// through the public properties.
        /// </summary>
        [DebuggerNonUserCode]
        internal RelationOp(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Orders by tag, which gives the declaration order Eq &lt; Neq &lt; Lt &lt; Le &lt; Gt
        /// &lt; Ge. Example: Lt (2) against Ge (5) returns 2 - 5 = -3. A null argument sorts below
        /// any instance, so comparing against it returns 1.
        /// </summary>
        public int CompareTo(RelationOp obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int otherTag = obj._tag;
                    if (tag != otherTag)
                    {
                        // For the six cases, the tags lie in 0..5, so the difference stays within
                        // -5..5.
                        return (tag - otherTag);
                    }
                    return 0;
                }
                return 1;
            }
            else if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // Casts directly, so an argument that is not a RelationOp throws InvalidCastException.
            // A null argument passes the cast and then sorts below this instance.
            return this.CompareTo((RelationOp)obj);
        }

        /// <summary>
        /// The comparer is never used; the ordering is the same tag difference as
        /// CompareTo(RelationOp). A non-RelationOp argument throws at the cast, as in the overload
        /// above.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            RelationOp obj2 = (RelationOp)obj;
            if (this != null)
            {
                if ((RelationOp)obj != null)
                {
                    int tag = this._tag;
                    int otherTag = obj2._tag;
                    if (tag != otherTag)
                    {
                        return (tag - otherTag);
                    }
                    return 0;
                }
                return 1;
            }
            else if ((RelationOp)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Each case hashes to its own tag, from Eq giving 0 to Ge giving 5. The comparer is never
        /// used, so equal tags always give equal hashes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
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

                case 5:
                    return 5;

                // Eq (tag 0) reaches this branch, as would any tag outside 1..5.
                default:
                    return 0;
            }
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal exactly when obj is a RelationOp with the same tag. The comparer is ignored, and
        /// null or a non-RelationOp argument gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                RelationOp relationOp = obj as RelationOp;
                if (relationOp != null)
                {
                    int tag = this._tag;
                    int otherTag = relationOp._tag;
                    return (tag == otherTag);
                }
                return false;
            }
            return (obj == null);
        }

        /// <summary>
        /// Typed tag comparison, used by IEquatable&lt;RelationOp&gt; and by Equals(object).
        /// </summary>
        public bool Equals(RelationOp obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int otherTag =  obj._tag;
                    return (tag == otherTag);
                }
                return false;
            }
            return (obj == null);
        }

        /// <summary>
        /// An argument that is not a RelationOp, including null, gives false. Any other argument
        /// goes to the typed tag comparison.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            RelationOp relationOp = obj as RelationOp;
            return ((relationOp != null) && this.Equals(relationOp));
        }
    }
}
}
