/*
 * Represents Cameral expressions and statements as F#-style tagged unions. Each Expression case is
 * a nested subclass that passes a fixed integer tag to its base constructor and keeps its payload
 * in readonly fields. Operator does the same for statements, and callers build its cases through
 * static New* factories. Expression equality first compares tags, then casts both sides to the
 * case class that the tag selects and compares their payloads, so the tag numbers passed here and
 * the switch in Equals must stay in step. Each Expression case has a debugger proxy view that
 * shows its payload as Item properties while the raw fields stay hidden.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
    public abstract partial class Expression
    {
         // Nested Types
        [Serializable]
        [DebuggerTypeProxy(typeof(ArithmExpressionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ArithmExpression : Expression
        {
            // Fields
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ArithmeticExpression item;

            // Methods
            [DebuggerNonUserCode]
            internal ArithmExpression(ArithmeticExpression item) : base(0)
            {
                // The base(0) tag marks this as the arithmetic case; Equals handles tag 0 in its
                // default branch, so this number and that branch must change together.
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ArithmeticExpression Item { get { return item; } }
        }
        /// <summary>
        /// Boolean case, tag 1, built on the same pattern as the arithmetic case; the debugger
        /// shows its payload through BoolExpressionView.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(BoolExpressionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class BoolExpression : Expression
        {
            // Fields
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BooleanExpression item;

            // Methods
            [DebuggerNonUserCode]
            internal BoolExpression(BooleanExpression item) : base(1)
            {
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public BooleanExpression Item { get { return item; } }
        }
        /// <summary>
        /// Call case, tag 4; it sits out of tag order in the file, and that does no harm because
        /// only the number passed to base decides how Equals dispatches.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CallExpressionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CallExpression : Expression
        {
            // Fields
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly CallingExpression item;

            // Methods
            [DebuggerNonUserCode]
            internal CallExpression(CallingExpression item) : base(4)
            {
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public CallingExpression Item { get { return item; } }
        }
        /// <summary>
        /// Cast case, tag 2, the only Expression case here with two fields: the expression being
        /// cast and the CameralType it is cast to. Because item1 is itself an Expression, casts can
        /// nest, and equality recurses through them.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CastExpressionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CastExpression : Expression
        {
            // Fields
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;
            /// <summary>
            /// Field index 1 in the CompilationMapping attribute on Item2 matches this second
            /// constructor argument; index 0 belongs to item1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly CameralType item2;

            // Methods
            [DebuggerNonUserCode]
            internal CastExpression(Expression item1, CameralType item2) : base(2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Expression Item1 { get { return item1; } }
            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public CameralType Item2 { get { return item2; } }
        }
        /// <summary>
        /// Declaration case, tag 3, wrapping a DeclarationExpression; the same payload type is also
        /// an argument of Operator.NewDeclVarOperator.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DeclExpressionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class DeclExpression : Expression
        {
            // Fields
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DeclarationExpression item;

            // Methods
            [DebuggerNonUserCode]
            internal DeclExpression(DeclarationExpression item) : base(3)
            {
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public DeclarationExpression Item { get { return item; } }
        }
        /// <summary>
        /// Parameter case, tag 5, the highest Expression tag shown; a new case needs its own tag
        /// and its own branch in Equals, because an unlisted tag falls into the default branch,
        /// which casts to ArithmExpression.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(ParamExpressionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ParamExpression : Expression
        {
            // Fields
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ParameterExpression item;

            // Methods
            [DebuggerNonUserCode]
            internal ParamExpression(ParameterExpression item) : base(5)
            {
                this.item = item;
            }

            // Properties
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public ParameterExpression Item { get { return item; } }
        }

        /// <summary>
        /// Debugger proxy for ArithmExpression: when a debugger displays an ArithmExpression it
        /// lists this object's public members instead, so the payload appears as Item.
        /// </summary>
        internal class ArithmExpressionView
        {
            /// <summary>
            /// Hidden from the debugger so that only the Item property is listed, not a second
            /// route to the same payload.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ArithmExpression _obj;

            [DebuggerNonUserCode]
            public ArithmExpressionView(ArithmExpression obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Reads the wrapped case's internal item field directly; the attribute repeats case
            /// tag 0 and field index 0 from ArithmExpression.Item.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ArithmeticExpression Item { get { return _obj.item; } }
        }
        internal class BoolExpressionView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BoolExpression _obj;

            [DebuggerNonUserCode]
            public BoolExpressionView(BoolExpression obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public BooleanExpression Item { get { return _obj.item; } }
        }
        /// <summary>
        /// Proxy for the two-field cast case; it exposes Item1 and Item2 with the same case tag 2
        /// and field indexes 0 and 1 as the CastExpression properties.
        /// </summary>
        internal class CastExpressionView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CastExpression _obj;

            [DebuggerNonUserCode]
            public CastExpressionView(CastExpression obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Expression Item1 { get { return _obj.item1; } }
            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public CameralType Item2 { get { return _obj.item2; } }
        }
        internal class DeclExpressionView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DeclExpression _obj;

            [DebuggerNonUserCode]
            public DeclExpressionView(DeclExpression obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public DeclarationExpression Item { get { return _obj.item; } }
        }
        internal class CallExpressionView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CallExpression _obj;

            [DebuggerNonUserCode]
            public CallExpressionView(CallExpression obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public CallingExpression Item { get { return _obj.item; } }
        }
        internal class ParamExpressionView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ParamExpression _obj;

            [DebuggerNonUserCode]
            public ParamExpressionView(ParamExpression obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public ParameterExpression Item { get { return _obj.item; } }
        }

        // Methods
        public bool Equals(Expression obj)
        {
            // A null argument is never equal, and this check also keeps the tag comparison below
            // from dereferencing null.
            if (obj == null)
            {
                return false;
            }
            // Different tags mean different cases, so the result is false without any payload
            // comparison; this check is what makes the casts in the switch valid.
            if (_tag != obj._tag)
            {
                return false;
            }
            // Both objects now share a tag, and among the cases shown each tag is passed by
            // exactly one nested class, so casting this and obj to that class succeeds. For
            // example, two CallExpression values reach case 4 and are equal when their
            // CallingExpression payloads are equal.
            switch (Tag)
            {
                case 1:
                    return ((BoolExpression)this).item.Equals(((BoolExpression)obj).item);
                case 2:
                    CastExpression self = (CastExpression)this;
                    CastExpression other = (CastExpression)obj;
                    // Short-circuits, so the target types are not compared when the inner
                    // expressions differ. The inner comparison calls back into this method, so a
                    // cast of a cast is compared level by level.
                    return self.item1.Equals(other.item1) && self.item2.Equals(other.item2);
                case 3:
                    return ((DeclExpression)this).item.Equals(((DeclExpression)obj).item);
                case 4:
                    return ((CallExpression)this).item.Equals(((CallExpression)obj).item);
                case 5:
                    return ((ParamExpression)this).item.Equals(((ParamExpression)obj).item);
                // Tag 0, the arithmetic case, is handled here as the default rather than as an
                // explicit case label.
                default:
                    return ((ArithmExpression)this).item.Equals(((ArithmExpression)obj).item);
            }
        }
        /// <summary>
        /// Sealed so no case class can replace this equality; an argument that is not an
        /// Expression, including null, gives false, and any other argument goes to the typed
        /// overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Expression expression = obj as Expression;
            return expression != null && Equals(expression);
        }
    }
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class Operator : IEquatable<Operator>, IStructuralEquatable
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        // Methods
        [DebuggerNonUserCode]
        internal Operator(int _tag)
        {
            // The tag is fixed at construction, and Tag and every Is* property read it.
            this._tag = _tag;
        }
        /// <summary>
        /// Factory for case 0; each New* method wraps its arguments in the matching case class, and
        /// the number in its UnionCase attribute is the tag that the corresponding Is* property
        /// tests.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Operator NewVarOperator(string item1, CameralType item2, Value item3)
        {
            return new VarOperator(item1, item2, item3);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsVarOperator { get { return Tag == 0; } }
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Operator NewDeclVarOperator(string item1, CameralType item2, DeclarationExpression item3)
        {
            return new DeclVarOperator(item1, item2, item3);
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDeclVarOperator { get { return Tag == 1; } }
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static Operator NewAssignOperator(string item1, Expression item2)
        {
            return new AssignOperator(item1, item2);
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAssignOperator { get { return Tag == 2; } }
        /// <summary>
        /// Case 3 takes a BooleanExpression, a list of operators and an optional second list; None
        /// and an empty list are distinct values for that third argument.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static Operator NewConditionalOperator(BooleanExpression item1, FSharpList<Operator> item2, FSharpOption<FSharpList<Operator>> item3)
        {
            return new ConditionalOperator(item1, item2, item3);
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsConditionalOperator { get { return Tag == 3; } }
        /// <summary>
        /// Case 4 takes a pair of a CameralType and a string, an Expression, and a list of
        /// operators, so its body nests further Operator values.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static Operator NewForeachLoopOperator(Tuple<CameralType, string> item1, Expression item2, FSharpList<Operator> item3)
        {
            return new ForeachLoopOperator(item1, item2, item3);
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsForeachLoopOperator { get { return Tag == 4; } }
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static Operator NewReturnOperator(Expression item)
        {
            return new ReturnOperator(item);
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsReturnOperator { get { return Tag == 5; } }
        /// <summary>
        /// Case 6 takes two Expression arguments with a string between them.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static Operator NewCheckResultReturnOperator(Expression item1, string item2, Expression item3)
        {
            return new CheckResultReturnOperator(item1, item2, item3);
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCheckResultReturnOperator { get { return Tag == 6; } }
        /// <summary>
        /// Case 7 takes its string and its expression list packed into one tuple rather than as two
        /// parameters.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static Operator NewFunctionCallOperator(Tuple<string, FSharpList<Expression>> item)
        {
            return new FunctionCallOperator(item);
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFunctionCallOperator { get { return Tag == 7; } }
        /// <summary>
        /// Case checks go through Tag or the Is* properties; the UnionCase attributes shown number
        /// the cases 0 to 7.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag { get { return _tag; } }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // The %A specifier asks F# printf for structured formatting of any value, so the
            // debugger text follows the case and its fields without per-case code. The
            // five-type-argument format object is assigned to the four-argument base type that
            // PrintFormatToString accepts.
            PrintfFormat<FSharpFunc<Operator, string>, Unit, string, string> format =
                new PrintfFormat<FSharpFunc<Operator, string>, Unit, string, string, string>("%+0.8A");
            // PrintFormatToString returns a function from Operator to string, and this call
            // applies it to the current instance; the result is what the class's DebuggerDisplay
            // attribute shows.
            return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
        }
    }
}
}
