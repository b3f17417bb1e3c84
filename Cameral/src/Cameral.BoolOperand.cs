/*
 * Implements structural equality and hashing for two union-like class hierarchies: BoolOperand,
 * with four cases (sub-expression, value, relation and existence test), and HighExpression, with
 * three cases (multiply, divide and plain operand). Each case is a nested subclass that holds
 * readonly fields set once by an internal constructor, and a tag number chooses which branch each
 * switch takes. Hashing starts from the tag and folds in every field with a shift-and-add mix.
 * Equality checks type and tag first, then compares fields in declaration order and stops at the
 * first mismatch. Small view classes let the debugger show a case's fields without exposing the
 * raw backing fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
    public abstract partial class BoolOperand : IEquatable<BoolOperand>, IStructuralEquatable
    {
        /// <summary>
        /// Seeds the hash with the case's tag and folds in each field as constant + (fieldHash +
        /// (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). Because the tag is the seed, two cases holding
        /// equal payloads still hash differently. Arithmetic wraps on overflow in C#'s default
        /// unchecked context, so large field hashes never throw.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash;
            switch (Tag)
            {
                case 1:
                {
                    BoolVALUEOP valueOp = (BoolVALUEOP)this;
                    hash = 1;
                    // Worked case: with hash = 1 the mix term is (1 << 6) + (1 >> 2) = 64 + 0 =
                    // 64, so the result is the constant plus the value's hash plus 64.
                    hash = -1640531527 + (valueOp.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                case 2:
                {
                    BoolRelation relation = (BoolRelation)this;
                    hash = 2;
                    // Fields are folded last to first (item3, item2, item1), and the shift makes
                    // the mix depend on order, so a relation with its two expressions swapped
                    // usually hashes differently. Equals compares item1 to item3 in the opposite
                    // order; hash and equality only need to agree on which objects are equal, not
                    // on order.
                    hash = -1640531527 + (relation.item3.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (relation.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (relation.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                case 3:
                {
                    BoolExistOp existOp = (BoolExistOp)this;
                    hash = 3;
                    hash = -1640531527 + (existOp.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                // The sub-expression case has tag 0, which the default branch handles. Here the
                // mix term is (0 << 6) + (0 >> 2) = 0, so the hash is just the constant plus the
                // inner expression's hash.
                default:
                {
                    BoolSUBEXPROP subExpr = (BoolSUBEXPROP)this;
                    hash = 0;
                    hash = -1640531527 + (subExpr.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
            }
        }

        /// <summary>
        /// Routes the standard override through the comparer overload with F#'s generic equality
        /// comparer, so both entry points give the same hash for the same value.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Anything that is null or not a BoolOperand is unequal. Fields are compared through the
        /// given comparer, so nested values follow that comparer's rules rather than their own
        /// default Equals.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            BoolOperand other = obj as BoolOperand;
            if (other == null)
            {
                return false;
            }
            // The tag check has to come before the casts below: without it, an instance of one
            // case could be cast to another case's type and fail.
            if (_tag != other._tag)
            {
                return false;
            }
            switch (Tag)
            {
                case 1:
                {
                    BoolVALUEOP self = (BoolVALUEOP)this;
                    BoolVALUEOP that = (BoolVALUEOP)other;
                    return self.item.Equals(that.item, comp);
                }
                // The operator field is compared between the two expressions, and the method
                // returns as soon as any field differs, so later fields are not examined.
                case 2:
                {
                    BoolRelation self = (BoolRelation)this;
                    BoolRelation that = (BoolRelation)other;
                    if (!self.item1.Equals(that.item1, comp))
                    {
                        return false;
                    }
                    if (!self.item2.Equals(that.item2, comp))
                    {
                        return false;
                    }
                    return self.item3.Equals(that.item3, comp);
                }
                case 3:
                {
                    BoolExistOp self = (BoolExistOp)this;
                    BoolExistOp that = (BoolExistOp)other;
                    return self.item.Equals(that.item, comp);
                }
                default:
                {
                    BoolSUBEXPROP self = (BoolSUBEXPROP)this;
                    BoolSUBEXPROP that = (BoolSUBEXPROP)other;
                    return self.item.Equals(that.item, comp);
                }
            }
        }

        /// <summary>
        /// Typed equality follows the same order as the comparer overload, but it calls each
        /// field's own Equals with no comparer.
        /// </summary>
        public bool Equals(BoolOperand obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Once the tags match, both objects belong to the same case, so the paired casts in
            // every branch below are valid.
            if (_tag != obj._tag)
            {
                return false;
            }
            switch (Tag)
            {
                case 1:
                {
                    BoolVALUEOP self = (BoolVALUEOP)this;
                    BoolVALUEOP that = (BoolVALUEOP)obj;
                    return self.item.Equals(that.item);
                }
                case 2:
                {
                    BoolRelation self = (BoolRelation)this;
                    BoolRelation that = (BoolRelation)obj;
                    if (!self.item1.Equals(that.item1))
                    {
                        return false;
                    }
                    if (!self.item2.Equals(that.item2))
                    {
                        return false;
                    }
                    return self.item3.Equals(that.item3);
                }
                case 3:
                {
                    BoolExistOp self = (BoolExistOp)this;
                    BoolExistOp that = (BoolExistOp)obj;
                    return self.item.Equals(that.item);
                }
                default:
                {
                    BoolSUBEXPROP self = (BoolSUBEXPROP)this;
                    BoolSUBEXPROP that = (BoolSUBEXPROP)obj;
                    return self.item.Equals(that.item);
                }
            }
        }

        /// <summary>
        /// Filters out non-BoolOperand arguments and hands the rest to the typed overload, so there
        /// is one field-by-field comparison for the object and typed forms.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            BoolOperand other = obj as BoolOperand;
            if (other == null)
            {
                return false;
            }
            return Equals(other);
        }

        /// <summary>
        /// Case with tag 0: wraps a nested BooleanExpression, so boolean expressions can be used as
        /// operands inside one another.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(SubExpressionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class BoolSUBEXPROP : BoolOperand
        {
            /// <summary>
            /// The backing field is hidden in the debugger; the type proxy shows its value through
            /// SubExpressionView.Item instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BooleanExpression item;

            /// <summary>
            /// The constructor is internal and passes tag 0 to the base, so code outside the
            /// assembly cannot create a case with a mismatched tag.
            /// </summary>
            [DebuggerNonUserCode]
            internal BoolSUBEXPROP(BooleanExpression item) : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// In FSharp.Core's mapping attribute, the two numbers are the case number (0) and the
            /// field's position within that case (0); F# reflection uses them to rebuild the union
            /// shape.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public BooleanExpression Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 1: wraps a single Value. Hashing and equality treat it through its one
        /// field.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(ValueView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class BoolVALUEOP : BoolOperand
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Value item;

            [DebuggerNonUserCode]
            internal BoolVALUEOP(Value item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Value Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 2: a comparison made of a left Expression, a RelationOp and a right
        /// Expression, stored as item1, item2 and item3.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(RelationView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class BoolRelation : BoolOperand
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly RelationOp item2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item3;

            /// <summary>
            /// All three parts are fixed at construction and cannot change later, so a cached hash
            /// of this object stays valid.
            /// </summary>
            [DebuggerNonUserCode]
            internal BoolRelation(Expression item1, RelationOp item2, Expression item3) : base(2)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Expression Item1
            {
                [DebuggerNonUserCode]
                get { return item1; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public RelationOp Item2
            {
                [DebuggerNonUserCode]
                get { return item2; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            [DebuggerNonUserCode]
            public Expression Item3
            {
                [DebuggerNonUserCode]
                get { return item3; }
            }
        }

        /// <summary>
        /// Case with tag 3: holds one Expression, which the existence test applies to.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(OperandView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class BoolExistOp : BoolOperand
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item;

            [DebuggerNonUserCode]
            internal BoolExistOp(Expression item) : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public Expression Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the sub-expression case: it reads the hidden field of the wrapped
        /// instance and shows it as Item.
        /// </summary>
        internal class SubExpressionView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BoolSUBEXPROP _obj;

            [DebuggerNonUserCode]
            public SubExpressionView(BoolSUBEXPROP obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public BooleanExpression Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the value case; it has the same shape as the other views, but its
        /// mapping attribute carries case number 1.
        /// </summary>
        internal class ValueView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BoolVALUEOP _obj;

            [DebuggerNonUserCode]
            public ValueView(BoolVALUEOP obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Value Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the relation case, which shows all three fields in declaration order
        /// under the names Item1 to Item3.
        /// </summary>
        internal class RelationView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BoolRelation _obj;

            [DebuggerNonUserCode]
            public RelationView(BoolRelation obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Expression Item1
            {
                [DebuggerNonUserCode]
                get { return _obj.item1; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public RelationOp Item2
            {
                [DebuggerNonUserCode]
                get { return _obj.item2; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            [DebuggerNonUserCode]
            public Expression Item3
            {
                [DebuggerNonUserCode]
                get { return _obj.item3; }
            }
        }

        /// <summary>
        /// Debugger proxy for the existence case, which shows its single Expression.
        /// </summary>
        internal class OperandView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BoolExistOp _obj;

            [DebuggerNonUserCode]
            public OperandView(BoolExistOp obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public Expression Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }
    }

    public abstract partial class HighExpression : IEquatable<HighExpression>, IStructuralEquatable
    {
        /// <summary>
        /// The internal parameterless constructor keeps new cases from being derived outside the
        /// assembly.
        /// </summary>
        [DebuggerNonUserCode]
        internal HighExpression()
        {
        }

        /// <summary>
        /// Factory for case 0: the product of an existing HighExpression (left) and an Operand
        /// (right), so chains of products nest down the left side.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static HighExpression NewMULTIPLY(HighExpression item1, Operand item2)
        {
            return new MULTIPLY(item1, item2);
        }

        /// <summary>
        /// Case test by runtime type, not by tag, so it stays correct even though Tag is computed
        /// rather than stored for this hierarchy.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMULTIPLY
        {
            [DebuggerNonUserCode]
            get { return this is MULTIPLY; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static HighExpression NewDIVIDEOP(HighExpression item1, Operand item2)
        {
            return new DIVIDEOP(item1, item2);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDIVIDEOP
        {
            [DebuggerNonUserCode]
            get { return this is DIVIDEOP; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static HighExpression NewOPERANDOP(Operand item)
        {
            return new OPERANDOP(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOPERANDOP
        {
            [DebuggerNonUserCode]
            get { return this is OPERANDOP; }
        }

        /// <summary>
        /// HighExpression stores no tag field. The tag is derived from the runtime type each time
        /// it is read.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // OPERANDOP gives 2 and DIVIDEOP gives 1. Any other instance falls through to 0,
                // which the switches below treat as MULTIPLY.
                if (this is OPERANDOP)
                {
                    return 2;
                }
                if (this is DIVIDEOP)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Formats the value with F#'s structured "%A" printing for the debugger display. The "+"
        /// flag includes non-public fields.
        /// </summary>
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<HighExpression, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Same scheme as BoolOperand: seed with the tag, then fold in item2 before item1. For
        /// example, a divide starts at hash = 1, so its first mix term is 64.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash;
            switch (Tag)
            {
                case 1:
                {
                    DIVIDEOP divide = (DIVIDEOP)this;
                    hash = 1;
                    hash = -1640531527 + (divide.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (divide.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                case 2:
                {
                    OPERANDOP operand = (OPERANDOP)this;
                    hash = 2;
                    hash = -1640531527 + (operand.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                // MULTIPLY is tag 0, so its seed mixes to 0 and its first step is just the
                // constant plus item2's hash. That is how it differs from a DIVIDEOP with the same
                // operands.
                default:
                {
                    MULTIPLY multiply = (MULTIPLY)this;
                    hash = 0;
                    hash = -1640531527 + (multiply.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (multiply.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
            }
        }

        /// <summary>
        /// Same delegation as in BoolOperand, so dictionary lookups and F# structural hashing
        /// agree.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// This overload reads the computed Tag property for both objects, so each comparison does
        /// up to two type tests per side before choosing a branch.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            HighExpression other = obj as HighExpression;
            if (other == null)
            {
                return false;
            }
            // Different tags mean different cases, so a multiply and a divide over the same
            // operands are never equal.
            if (Tag != other.Tag)
            {
                return false;
            }
            switch (Tag)
            {
                // The left HighExpression is compared first; the nested comparison recurses down
                // the chain of products or quotients and returns false as soon as any level
                // differs.
                case 1:
                {
                    DIVIDEOP self = (DIVIDEOP)this;
                    DIVIDEOP that = (DIVIDEOP)other;
                    if (!self.item1.Equals(that.item1, comp))
                    {
                        return false;
                    }
                    return self.item2.Equals(that.item2, comp);
                }
                case 2:
                {
                    OPERANDOP self = (OPERANDOP)this;
                    OPERANDOP that = (OPERANDOP)other;
                    return self.item.Equals(that.item, comp);
                }
                default:
                {
                    MULTIPLY self = (MULTIPLY)this;
                    MULTIPLY that = (MULTIPLY)other;
                    if (!self.item1.Equals(that.item1, comp))
                    {
                        return false;
                    }
                    return self.item2.Equals(that.item2, comp);
                }
            }
        }
    }
}
}
