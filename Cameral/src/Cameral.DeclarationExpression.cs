/*
 * Defines a closed set of four declaration-expression cases and two boolean-expression cases, each
 * a nested class that stores its constructor arguments in readonly fields. Each
 * DeclarationExpression case passes a fixed integer tag to the base constructor. Callers create
 * cases through the static New* factories and test them with the Is* properties. Hashing and both
 * Equals overloads read that tag, cast this (and the other value) to the matching case class, and
 * then combine or compare its fields one by one. Equal payloads under different tags never compare
 * equal.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
    public abstract partial class HighBooleanExpression : IEquatable<HighBooleanExpression>, IStructuralEquatable
    {
        /// <summary>
        /// Binary case holding two operands. The constructor is internal, so only code in this
        /// assembly can build it.
        /// </summary>
        [Serializable]
        public class AndExpression : HighBooleanExpression
        {
            internal readonly BoolOperand item1;
            internal readonly BoolOperand item2;

            internal AndExpression(BoolOperand item1, BoolOperand item2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            public BoolOperand Item1
            {
                get { return item1; }
            }

            public BoolOperand Item2
            {
                get { return item2; }
            }
        }

        /// <summary>
        /// Unary case that wraps one operand.
        /// </summary>
        [Serializable]
        public class BOOLOPERANDOP : HighBooleanExpression
        {
            internal readonly BoolOperand item;

            internal BOOLOPERANDOP(BoolOperand item)
            {
                this.item = item;
            }

            public BoolOperand Item
            {
                get { return item; }
            }
        }
    }

    [Serializable]
    public abstract partial class DeclarationExpression : IEquatable<DeclarationExpression>, IStructuralEquatable
    {
        /// <summary>
        /// Case discriminator with values 0 to 3, set only through each case's base(tag) call.
        /// Every switch below casts this by tag, so the tag must match the concrete class.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Internal, so only the nested case classes in this assembly can derive and supply a tag.
        /// </summary>
        internal DeclarationExpression(int tag)
        {
            _tag = tag;
        }

        /// <summary>
        /// Each factory returns the base type, so callers branch on Tag or the Is* properties
        /// rather than on the concrete class.
        /// </summary>
        public static DeclarationExpression NewGetDocsExpression(string item)
        {
            return new GetDocsExpression(item);
        }

        public bool IsGetDocsExpression
        {
            get { return Tag == 0; }
        }

        public static DeclarationExpression NewGetDocExpression(string item)
        {
            return new GetDocExpression(item);
        }

        public bool IsGetDocExpression
        {
            get { return Tag == 1; }
        }

        /// <summary>
        /// item2 is optional and the other two are required Expressions. Argument order matches
        /// Item1..Item4.
        /// </summary>
        public static DeclarationExpression NewGetDocByPeriodExpression(string item1, FSharpOption<Expression> item2, Expression item3, Expression item4)
        {
            return new GetDocByPeriodExpression(item1, item2, item3, item4);
        }

        public bool IsGetDocByPeriodExpression
        {
            get { return Tag == 2; }
        }

        public static DeclarationExpression NewGetDocElementExpression(GetDocumentExpression item1, FSharpList<string> item2)
        {
            return new GetDocElementExpression(item1, item2);
        }

        public bool IsGetDocElementExpression
        {
            get { return Tag == 3; }
        }

        public int Tag
        {
            get { return _tag; }
        }

        /// <summary>
        /// Mixes a field hash into the running hash. For example, hash=1 and value=5 gives
        /// (1&lt;&lt;6)+(1&gt;&gt;2)=64, then 5+64=69, then -1640531527+69=-1640531458. The int
        /// arithmetic wraps on overflow in the default unchecked context.
        /// </summary>
        private static int CombineHash(int hash, int value)
        {
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// A null string contributes 0, so a case with a null item still hashes without throwing.
        /// </summary>
        private static int StringHash(string value)
        {
            return value == null ? 0 : value.GetHashCode();
        }

        /// <summary>
        /// Each branch seeds the hash with its own tag, so cases with identical payloads usually
        /// hash differently. Fields are folded in last-to-first: item4 first and item1 last for tag
        /// 2.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash;
            // Tag 0 falls into default, and so would any unexpected tag, which is then cast to
            // GetDocsExpression.
            switch (Tag)
            {
                case 1:
                {
                    var doc = (GetDocExpression)this;
                    hash = 1;
                    return CombineHash(hash, StringHash(doc.item));
                }
                case 2:
                {
                    var byPeriod = (GetDocByPeriodExpression)this;
                    hash = 2;
                    hash = CombineHash(hash, byPeriod.item4.GetHashCode(comp));
                    hash = CombineHash(hash, byPeriod.item3.GetHashCode(comp));
                    // The optional field goes through the generic hash helper with the comparer,
                    // which accepts the option value including None.
                    hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Expression>>(comp, byPeriod.item2));
                    return CombineHash(hash, StringHash(byPeriod.item1));
                }
                case 3:
                {
                    var element = (GetDocElementExpression)this;
                    hash = 3;
                    // The list is hashed before item1. This order must stay in step with nothing
                    // else, but changing it changes every stored hash.
                    hash = CombineHash(hash, element.item2.GetHashCode(comp));
                    return CombineHash(hash, element.item1.GetHashCode(comp));
                }
                default:
                {
                    var docs = (GetDocsExpression)this;
                    hash = 0;
                    return CombineHash(hash, StringHash(docs.item));
                }
            }
        }

        /// <summary>
        /// Uses the same generic comparer that the comparer-based Equals expects, so default
        /// hashing and structural equality agree.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality. A non-DeclarationExpression or null gives false, and the tag check
        /// comes before the casts, so the casts cannot fail.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as DeclarationExpression;
            if (other == null)
            {
                return false;
            }
            if (_tag != other._tag)
            {
                return false;
            }
            switch (Tag)
            {
                case 1:
                    // Static string.Equals treats two nulls as equal and a null against a non-null
                    // as unequal.
                    return string.Equals(((GetDocExpression)this).item, ((GetDocExpression)other).item);
                case 2:
                {
                    var left = (GetDocByPeriodExpression)this;
                    var right = (GetDocByPeriodExpression)other;
                    // Fields are checked in order item1..item4 and the method returns at the first
                    // mismatch, so later fields are not evaluated.
                    if (!string.Equals(left.item1, right.item1))
                    {
                        return false;
                    }
                    if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Expression>>(comp, left.item2, right.item2))
                    {
                        return false;
                    }
                    // Nested expressions receive the same comparer, so the comparer applies
                    // through the whole tree.
                    if (!left.item3.Equals(right.item3, comp))
                    {
                        return false;
                    }
                    return left.item4.Equals(right.item4, comp);
                }
                case 3:
                {
                    var left = (GetDocElementExpression)this;
                    var right = (GetDocElementExpression)other;
                    if (!left.item1.Equals(right.item1, comp))
                    {
                        return false;
                    }
                    return left.item2.Equals(right.item2, comp);
                }
                default:
                    return string.Equals(((GetDocsExpression)this).item, ((GetDocsExpression)other).item);
            }
        }

        /// <summary>
        /// Typed equality with the same tag-then-fields structure, except that nested values use
        /// their own Equals and generic equality instead of a supplied comparer.
        /// </summary>
        public bool Equals(DeclarationExpression obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (_tag != obj._tag)
            {
                return false;
            }
            switch (Tag)
            {
                case 1:
                    return string.Equals(((GetDocExpression)this).item, ((GetDocExpression)obj).item);
                case 2:
                {
                    var left = (GetDocByPeriodExpression)this;
                    var right = (GetDocByPeriodExpression)obj;
                    if (!string.Equals(left.item1, right.item1))
                    {
                        return false;
                    }
                    if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Expression>>(left.item2, right.item2))
                    {
                        return false;
                    }
                    if (!left.item3.Equals(right.item3))
                    {
                        return false;
                    }
                    return left.item4.Equals(right.item4);
                }
                case 3:
                {
                    var left = (GetDocElementExpression)this;
                    var right = (GetDocElementExpression)obj;
                    if (!left.item1.Equals(right.item1))
                    {
                        return false;
                    }
                    // The list of strings is compared element by element by generic equality, so
                    // same values in the same order means equal.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(left.item2, right.item2);
                }
                default:
                    return string.Equals(((GetDocsExpression)this).item, ((GetDocsExpression)obj).item);
            }
        }

        /// <summary>
        /// Sealed, so no case class can redefine equality. Any DeclarationExpression argument goes
        /// to the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var other = obj as DeclarationExpression;
            if (other == null)
            {
                return false;
            }
            return Equals(other);
        }

        /// <summary>
        /// Tag 0 case with a single string payload.
        /// </summary>
        [Serializable]
        public class GetDocsExpression : DeclarationExpression
        {
            internal readonly string item;

            internal GetDocsExpression(string item) : base(0)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Tag 1 case with a single string payload. It has the same shape as tag 0 but is never
        /// equal to it because the tags differ.
        /// </summary>
        [Serializable]
        public class GetDocExpression : DeclarationExpression
        {
            internal readonly string item;

            internal GetDocExpression(string item) : base(1)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Tag 2 case with a string, an optional expression and two required expressions.
        /// </summary>
        [Serializable]
        public class GetDocByPeriodExpression : DeclarationExpression
        {
            internal readonly string item1;
            internal readonly FSharpOption<Expression> item2;
            internal readonly Expression item3;
            internal readonly Expression item4;

            internal GetDocByPeriodExpression(string item1, FSharpOption<Expression> item2, Expression item3, Expression item4) : base(2)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
            }

            public string Item1
            {
                get { return item1; }
            }

            public FSharpOption<Expression> Item2
            {
                get { return item2; }
            }

            public Expression Item3
            {
                get { return item3; }
            }

            public Expression Item4
            {
                get { return item4; }
            }
        }

        /// <summary>
        /// Tag 3 case that pairs a GetDocumentExpression with a list of strings.
        /// </summary>
        [Serializable]
        public class GetDocElementExpression : DeclarationExpression
        {
            internal readonly GetDocumentExpression item1;
            internal readonly FSharpList<string> item2;

            internal GetDocElementExpression(GetDocumentExpression item1, FSharpList<string> item2) : base(3)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            public GetDocumentExpression Item1
            {
                get { return item1; }
            }

            public FSharpList<string> Item2
            {
                get { return item2; }
            }
        }
    }
}
}
