/*
 * Represents operand cases as C# classes laid out like F# discriminated unions. An abstract base
 * holds an integer tag, each case is a nested subclass carrying its payload, and static New*
 * factories choose the subclass. Equality and hashing look at the tag first, then cast both sides
 * to that case's subclass and compare the stored items. The comparer-taking overloads serve
 * structural equality, while the parameterless overrides route through F#'s generic equality
 * comparer so both paths agree. ListOp gets the same equality over its two items, and BoolOperand
 * repeats the tag-and-factory pattern for boolean cases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Operators = Microsoft.FSharp.Core.Operators;
using LANBEREL.CameralCheckModel;


namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
    public partial class ListOp : IEquatable<Cameral.ListOp>, IStructuralEquatable
    {
        /// <summary>
        /// Renders this value to a string with F#'s structured %A printf formatting, using the
        /// flags in the format string, by building the format and invoking the resulting function
        /// on this instance.
        /// </summary>
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Cameral.ListOp, string>>(
                new PrintfFormat<FSharpFunc<Cameral.ListOp, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Starts from zero and folds in item2 first, then item1. Each step adds the item hash
            // to the previous hash mixed by shifts plus a fixed constant, so the two items are not
            // interchangeable in the result.
            int hash = 0;
            // With hash still 0, the shift terms are 0 and this step yields the constant plus
            // item2's hash.
            hash = -1640531527 + (item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode()
        {
            // Delegates to the comparer overload with F#'s generic equality comparer so this hash
            // stays consistent with structural hashing.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The as-cast yields null both for a null argument and for any object that is not a
            // ListOp, and either case returns false.
            Cameral.ListOp other = obj as Cameral.ListOp;
            if (other == null)
            {
                return false;
            }
            // Both items must match under the supplied comparer; item2 is only checked when item1
            // matches, and a null item1 would throw here.
            return item1.Equals(other.item1, comp) && item2.Equals(other.item2, comp);
        }

        public bool Equals(Cameral.ListOp obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Unlike the comparer overload, this compares the items with their own Equals methods.
            return item1.Equals(obj.item1) && item2.Equals(obj.item2);
        }

        public sealed override bool Equals(object obj)
        {
            Cameral.ListOp other = obj as Cameral.ListOp;
            if (other == null)
            {
                return false;
            }
            // Forwards to the typed overload so object equality and IEquatable equality give the
            // same answer.
            return Equals(other);
        }
    }

    /// <summary>
    /// Union of four operand cases: tag 0 holds a sub-expression, 1 a call, 2 a value and 3 a list.
    /// The tag, not a runtime type test, drives every switch below.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class Operand : IEquatable<Cameral.Operand>, IStructuralEquatable
    {
        /// <summary>
        /// Written once by the case subclass constructor; equality relies on it matching the actual
        /// subclass.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so instances come only from the case subclasses, each passing its fixed tag.
        /// </summary>
        internal Operand(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Factories return the base type, so callers branch on Tag or the Is* properties to
        /// recover the case.
        /// </summary>
        public static Cameral.Operand NewSUBEXPROP(Cameral.ArithmeticExpression item)
        {
            return new Cameral.Operand.SUBEXPROP(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSUBEXPROP
        {
            // Tag 0 is set only by the SUBEXPROP constructor, so this is equivalent to a type
            // test.
            get { return Tag == 0; }
        }

        public static Cameral.Operand NewCALLOP(Cameral.CallingExpression item)
        {
            return new Cameral.Operand.CALLOP(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCALLOP
        {
            get { return Tag == 1; }
        }

        public static Cameral.Operand NewVALUEOP(Cameral.Value item)
        {
            return new Cameral.Operand.VALUEOP(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsVALUEOP
        {
            get { return Tag == 2; }
        }

        public static Cameral.Operand NewLISTOP(Cameral.ListOp item)
        {
            return new Cameral.Operand.LISTOP(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLISTOP
        {
            get { return Tag == 3; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            get { return _tag; }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Cameral.Operand, string>>(
                new PrintfFormat<FSharpFunc<Cameral.Operand, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int itemHash;
            // The cast in each branch is valid because the tag was fixed by the subclass
            // constructor; tag 0 falls to the default branch.
            switch (Tag)
            {
                case 1:
                    itemHash = ((Cameral.Operand.CALLOP)this).item.GetHashCode(comp);
                    break;
                case 2:
                    itemHash = ((Cameral.Operand.VALUEOP)this).item.GetHashCode(comp);
                    break;
                case 3:
                    itemHash = ((Cameral.Operand.LISTOP)this).item.GetHashCode(comp);
                    break;
                default:
                    itemHash = ((Cameral.Operand.SUBEXPROP)this).item.GetHashCode(comp);
                    break;
            }
            // Seeds the mix with the tag, so equal payload hashes in different cases still hash
            // apart. For Tag 3, (3<<6)+(3>>2) = 192+0 = 192, giving constant + itemHash + 192; Tag
            // 1 adds 64 and Tag 0 adds 0.
            int hash = Tag;
            return -1640531527 + (itemHash + ((hash << 6) + (hash >> 2)));
        }

        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer so the hash matches the one used for structural
            // comparison.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            Cameral.Operand other = obj as Cameral.Operand;
            if (other == null)
            {
                return false;
            }
            // Checking tags first guarantees that casting other to this instance's subclass below
            // cannot fail.
            if (_tag != other._tag)
            {
                return false;
            }
            // Each branch compares only the payloads, using the supplied comparer; tag 0 is
            // handled by the default branch.
            switch (Tag)
            {
                case 1:
                    return ((Cameral.Operand.CALLOP)this).item.Equals(((Cameral.Operand.CALLOP)other).item, comp);
                case 2:
                    return ((Cameral.Operand.VALUEOP)this).item.Equals(((Cameral.Operand.VALUEOP)other).item, comp);
                case 3:
                    return ((Cameral.Operand.LISTOP)this).item.Equals(((Cameral.Operand.LISTOP)other).item, comp);
                default:
                    return ((Cameral.Operand.SUBEXPROP)this).item.Equals(((Cameral.Operand.SUBEXPROP)other).item, comp);
            }
        }

        public bool Equals(Cameral.Operand obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Differing tags mean different cases, which are never equal regardless of payload.
            if (_tag != obj._tag)
            {
                return false;
            }
            // Same case dispatch as the comparer overload, but payloads use their own Equals.
            switch (Tag)
            {
                case 1:
                    return ((Cameral.Operand.CALLOP)this).item.Equals(((Cameral.Operand.CALLOP)obj).item);
                case 2:
                    return ((Cameral.Operand.VALUEOP)this).item.Equals(((Cameral.Operand.VALUEOP)obj).item);
                case 3:
                    return ((Cameral.Operand.LISTOP)this).item.Equals(((Cameral.Operand.LISTOP)obj).item);
                default:
                    return ((Cameral.Operand.SUBEXPROP)this).item.Equals(((Cameral.Operand.SUBEXPROP)obj).item);
            }
        }

        public sealed override bool Equals(object obj)
        {
            Cameral.Operand other = obj as Cameral.Operand;
            if (other == null)
            {
                return false;
            }
            // Forwards to the typed overload so both Equals entry points agree.
            return Equals(other);
        }

        /// <summary>
        /// Case with tag 0, carrying an arithmetic expression. The debugger shows it through
        /// SubExpressionProxy and the shared display string.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(Cameral.Operand.SubExpressionProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SUBEXPROP : Cameral.Operand
        {
            /// <summary>
            /// Hidden from the debugger because the Item property or the proxy already exposes it;
            /// read-only after construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Cameral.ArithmeticExpression item;

            internal SUBEXPROP(Cameral.ArithmeticExpression item) : base(0)
            {
                this.item = item;
            }

            public Cameral.ArithmeticExpression Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 1, carrying a calling expression.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(Cameral.Operand.CallOpProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CALLOP : Cameral.Operand
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Cameral.CallingExpression item;

            internal CALLOP(Cameral.CallingExpression item) : base(1)
            {
                this.item = item;
            }

            public Cameral.CallingExpression Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 2, carrying a value.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(Cameral.Operand.ValueOpProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class VALUEOP : Cameral.Operand
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Cameral.Value item;

            internal VALUEOP(Cameral.Value item) : base(2)
            {
                this.item = item;
            }

            public Cameral.Value Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 3, carrying a ListOp, whose equality and hashing are defined above.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(Cameral.Operand.ListOpProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class LISTOP : Cameral.Operand
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Cameral.ListOp item;

            internal LISTOP(Cameral.ListOp item) : base(3)
            {
                this.item = item;
            }

            public Cameral.ListOp Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Debugger view for SUBEXPROP that exposes only the payload as Item and hides the wrapped
        /// case object.
        /// </summary>
        internal class SubExpressionProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Cameral.Operand.SUBEXPROP _obj;

            public SubExpressionProxy(Cameral.Operand.SUBEXPROP obj)
            {
                _obj = obj;
            }

            public Cameral.ArithmeticExpression Item
            {
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger view for CALLOP that exposes only its calling expression.
        /// </summary>
        internal class CallOpProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Cameral.Operand.CALLOP _obj;

            public CallOpProxy(Cameral.Operand.CALLOP obj)
            {
                _obj = obj;
            }

            public Cameral.CallingExpression Item
            {
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger view for VALUEOP that exposes only its value.
        /// </summary>
        internal class ValueOpProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Cameral.Operand.VALUEOP _obj;

            public ValueOpProxy(Cameral.Operand.VALUEOP obj)
            {
                _obj = obj;
            }

            public Cameral.Value Item
            {
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger view for LISTOP that exposes only its list operand.
        /// </summary>
        internal class ListOpProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Cameral.Operand.LISTOP _obj;

            public ListOpProxy(Cameral.Operand.LISTOP obj)
            {
                _obj = obj;
            }

            public Cameral.ListOp Item
            {
                get { return _obj.item; }
            }
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract partial class BoolOperand : IEquatable<Cameral.BoolOperand>, IStructuralEquatable
    {
        /// <summary>
        /// Fixed by the case constructor: 0 for a boolean sub-expression, 1 for a value, 2 for a
        /// relation and 3 for an existence check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        internal BoolOperand(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Like the Operand factories, these return the base type and choose the case subclass.
        /// </summary>
        public static Cameral.BoolOperand NewBoolSUBEXPROP(Cameral.BooleanExpression item)
        {
            return new Cameral.BoolOperand.BoolSUBEXPROP(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBoolSUBEXPROP
        {
            get { return Tag == 0; }
        }

        public static Cameral.BoolOperand NewBoolVALUEOP(Cameral.Value item)
        {
            return new Cameral.BoolOperand.BoolVALUEOP(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBoolVALUEOP
        {
            get { return Tag == 1; }
        }

        /// <summary>
        /// The only case here with three payloads: two expressions and the relation operator
        /// between them.
        /// </summary>
        public static Cameral.BoolOperand NewBoolRelation(Cameral.Expression item1, Cameral.RelationOp item2, Cameral.Expression item3)
        {
            return new Cameral.BoolOperand.BoolRelation(item1, item2, item3);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBoolRelation
        {
            get { return Tag == 2; }
        }

        /// <summary>
        /// Wraps a single expression as tag 3; the shown code does not evaluate it.
        /// </summary>
        public static Cameral.BoolOperand NewBoolExistOp(Cameral.Expression item)
        {
            return new Cameral.BoolOperand.BoolExistOp(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBoolExistOp
        {
            get { return Tag == 3; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            get { return _tag; }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Same %A-based rendering as the other debugger displays, applied to this BoolOperand.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Cameral.BoolOperand, string>>(
                new PrintfFormat<FSharpFunc<Cameral.BoolOperand, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
    }
}
}
