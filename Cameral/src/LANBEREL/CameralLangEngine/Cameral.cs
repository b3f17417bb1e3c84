/*
 * Defines part of the script syntax tree as closed class hierarchies: Operator cases numbered 3 to
 * 7 (a conditional, a case of a type-name pair with an expression and statements, an expression
 * return, a case with two expressions around a string, and a function call) plus ParsingResult,
 * the outcome of parsing. Each case stores its parts in readonly fields set once by an internal
 * constructor that passes the case number to the base class. It exposes them through Item
 * properties whose CompilationMapping numbers give the case and field position. Per-case debugger
 * views repeat those properties for the watch window. ParsingResult holds either the function list
 * or an error message, and its Tag, Is checks and structural hash tell the two cases apart by type
 * test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Diagnostics;

namespace LANBEREL.CameralLangEngine
{
    public static partial class Cameral
    {
        public abstract partial class Operator : IEquatable<Operator>, IStructuralEquatable
        {
            public partial class ConditionalOperator : Operator
            {
                /// <summary>
                /// Case number 3 is the conditional statement: the condition, the then-branch
                /// statements, and an optional else-branch. Item3 is None when there is no
                /// else-branch, which differs from Some of an empty list.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public BooleanExpression Item1 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item1;
                    }
                }

                /// <summary>
                /// Field 1 of case 3. The property returns the stored list itself; FSharpList is
                /// immutable, so a caller holding it cannot change the statement sequence that
                /// other readers see.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Operator> Item2 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item2;
                    }
                }

                /// <summary>
                /// FSharpOption represents None as null in .NET, so Item3 itself is null when there
                /// is no else-branch; test it with FSharpOption.get_IsNone or a null check before
                /// reading Value, because reading Value on a null reference throws
                /// NullReferenceException.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
                [DebuggerNonUserCode]
                public FSharpOption<FSharpList<Operator>> Item3 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item3;
                    }
                }
            }

            /// <summary>
            /// Case 4 carries a type paired with a name (the same shape as a parameter in the Ast
            /// payload), an expression and a list of statements. Its debugger proxy is named by
            /// typeof here, so renaming ForeachLoopOperatorView means changing this attribute with
            /// it.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ForeachLoopOperatorView))]
            public class ForeachLoopOperator : Operator
            {
                /// <summary>
                /// The backing fields are hidden from the debugger so that only the proxy view's
                /// Item properties appear, avoiding each value being shown twice.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Tuple<CameralType, string> item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Expression item2;
                /// <summary>
                /// Field 2 of case 4, the statement list; like the other fields it is readonly, so
                /// the case never changes after construction and one instance can be shared between
                /// trees.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Operator> item3;
                /// <summary>
                /// The constructor is internal, so code outside this assembly cannot build this
                /// case directly; the 4 passed to the base constructor is the same case number that
                /// the CompilationMapping attributes below carry, and the two must agree.
                /// </summary>
                [DebuggerNonUserCode]
                internal ForeachLoopOperator(Tuple<CameralType, string> item1, Expression item2, FSharpList<Operator> item3) : base(4)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public Tuple<CameralType, string> Item1 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
                [DebuggerNonUserCode]
                public Expression Item2 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
                [DebuggerNonUserCode]
                public FSharpList<Operator> Item3 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item3;
                    }
                }
            }

            /// <summary>
            /// Case 5 holds one Expression and nothing else; the base(5) call, the
            /// CompilationMapping number 5 on Item and the one in ReturnOperatorView must all stay
            /// equal.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ReturnOperatorView))]
            public class ReturnOperator : Operator
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Expression item;
                [DebuggerNonUserCode]
                internal ReturnOperator(Expression item) : base(5)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public Expression Item {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case 6 has two Expression fields with a string between them. Field order 0, 1, 2 is
            /// fixed by the constructor parameters and the CompilationMapping numbers, and both
            /// expressions have the same type, so swapping them would compile but silently swap
            /// their meaning for every reader.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(CheckResultReturnOperatorView))]
            public class CheckResultReturnOperator : Operator
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Expression item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Expression item3;
                /// <summary>
                /// No argument is checked; a null string or expression is stored as given and
                /// surfaces only when a reader uses it.
                /// </summary>
                [DebuggerNonUserCode]
                internal CheckResultReturnOperator(Expression item1, string item2, Expression item3) : base(6)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public Expression Item1 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
                [DebuggerNonUserCode]
                public string Item2 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
                [DebuggerNonUserCode]
                public Expression Item3 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item3;
                    }
                }
            }

            /// <summary>
            /// Case 7 keeps the called name and the argument expressions as one tuple field, not
            /// two fields, so readers take Item.Item1 for the name and Item.Item2 for the argument
            /// list.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(FunctionCallOperatorView))]
            public class FunctionCallOperator : Operator
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Tuple<string, FSharpList<Expression>> item;
                /// <summary>
                /// base(7) sets the case number that FunctionCallOperatorView's CompilationMapping
                /// also uses.
                /// </summary>
                [DebuggerNonUserCode]
                internal FunctionCallOperator(Tuple<string, FSharpList<Expression>> item) : base(7)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCode]
                public Tuple<string, FSharpList<Expression>> Item {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Each debug view mirrors one case's fields with the same case and field numbers as
            /// the case class, so when a field is added or reordered in a case, its view has to
            /// change with it.
            /// </summary>
            internal class VarOperatorDebugView
            {
                /// <summary>
                /// The wrapped case value; hidden from the debugger so that only the Item
                /// properties below are listed.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal VarOperator _obj;
                [DebuggerNonUserCode]
                public VarOperatorDebugView(VarOperator obj)
                {
                    _obj = obj;
                }

                /// <summary>
                /// Case 0 fields in order are a string, a CameralType and a Value; the numbers 0,0
                /// to 0,2 here must match those on VarOperator's own properties.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public string Item1 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public CameralType Item2 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
                [DebuggerNonUserCode]
                public Value Item3 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item3;
                    }
                }
            }

            /// <summary>
            /// Case 1 mirrors a string, a CameralType and a DeclarationExpression; it differs from
            /// case 0 only in the type of its third field.
            /// </summary>
            internal class DeclVarOperatorDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DeclVarOperator _obj;
                [DebuggerNonUserCode]
                public DeclVarOperatorDebugView(DeclVarOperator obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string Item1 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public CameralType Item2 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                [DebuggerNonUserCode]
                public DeclarationExpression Item3 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item3;
                    }
                }
            }

            /// <summary>
            /// Case 2 has just two fields, a string and an Expression, so its view has Item1 and
            /// Item2 only.
            /// </summary>
            internal class AssignOperatorDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal AssignOperator _obj;
                [DebuggerNonUserCode]
                public AssignOperatorDebugView(AssignOperator obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public string Item1 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public Expression Item2 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }
            }

            /// <summary>
            /// Views for cases 0 to 3 end in DebugView, while those for 4 to 7 end in View. The
            /// DebuggerTypeProxy attributes on cases 4 to 7 name their views by exact type, so any
            /// rename has to change both sides.
            /// </summary>
            internal class ConditionalOperatorDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ConditionalOperator _obj;
                [DebuggerNonUserCode]
                public ConditionalOperatorDebugView(ConditionalOperator obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public BooleanExpression Item1 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Operator> Item2 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
                [DebuggerNonUserCode]
                public FSharpOption<FSharpList<Operator>> Item3 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item3;
                    }
                }
            }

            /// <summary>
            /// This view reads the internal fields directly, so it must stay in the same assembly
            /// as ForeachLoopOperator.
            /// </summary>
            internal class ForeachLoopOperatorView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ForeachLoopOperator _obj;
                [DebuggerNonUserCode]
                public ForeachLoopOperatorView(ForeachLoopOperator obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public Tuple<CameralType, string> Item1 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
                [DebuggerNonUserCode]
                public Expression Item2 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
                [DebuggerNonUserCode]
                public FSharpList<Operator> Item3 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item3;
                    }
                }
            }

            internal class ReturnOperatorView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ReturnOperator _obj;
                [DebuggerNonUserCode]
                public ReturnOperatorView(ReturnOperator obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public Expression Item {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            internal class CheckResultReturnOperatorView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CheckResultReturnOperator _obj;
                [DebuggerNonUserCode]
                public CheckResultReturnOperatorView(CheckResultReturnOperator obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public Expression Item1 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }

                /// <summary>
                /// Field 1 of case 6, the string between the two expressions; the view adds no
                /// formatting, so a null string shows as null.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
                [DebuggerNonUserCode]
                public string Item2 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
                [DebuggerNonUserCode]
                public Expression Item3 {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item3;
                    }
                }
            }

            /// <summary>
            /// The single tuple field is shown as one Item, so the watch window lists the name and
            /// the argument list nested under it.
            /// </summary>
            internal class FunctionCallOperatorView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FunctionCallOperator _obj;
                [DebuggerNonUserCode]
                public FunctionCallOperatorView(FunctionCallOperator obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCode]
                public Tuple<string, FSharpList<Expression>> Item {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }


        [CompilationMapping(SourceConstructFlags.SumType)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        public abstract partial class ParsingResult : IEquatable<ParsingResult>, IStructuralEquatable
        {
            /// <summary>
            /// The internal constructor keeps the case set closed, so outside code builds values
            /// only through NewAst and NewErrorMessage.
            /// </summary>
            [DebuggerNonUserCode]
            internal ParsingResult()
            {
            }

            /// <summary>
            /// The Ast payload is a list of functions. Each function pairs a header (return type,
            /// name, parameter list of type and name) with its body as a list of statements.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static ParsingResult NewAst(FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> item)
            {
                // Builds the Ast case; the list is stored as passed, with no copy and no check,
                // and an empty list is accepted as well.
                return new Ast(item);
            }

            /// <summary>
            /// Answers by type test, so it agrees with Tag being 0 only while Ast and ErrorMessage
            /// remain the only cases.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            public bool IsAst {
                [DebuggerNonUserCode]
                get
                {
                    return this is Ast;
                }
            }

            /// <summary>
            /// The error case carries only the message text; a null message is accepted here and
            /// hashed as 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static ParsingResult NewErrorMessage(string item)
            {
                // Builds the error case. Engine looks for this case with an "as ErrorMessage" cast
                // before interpreting and turns its text into a single ParsingError result.
                return new ErrorMessage(item);
            }

            /// <summary>
            /// True for exactly the values that Tag reports as 1, since both use the same type
            /// test.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            public bool IsErrorMessage {
                [DebuggerNonUserCode]
                get
                {
                    return this is ErrorMessage;
                }
            }

            /// <summary>
            /// Tag is computed on each read by a type test rather than stored, so each access costs
            /// one type check.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            public int Tag {
                [DebuggerNonUserCode]
                get
                {
                    int result;
                    // The tag is 1 only for ErrorMessage and 0 for everything else, so it must
                    // match the UnionCase numbers on NewAst (0) and NewErrorMessage (1); a new
                    // case would be reported as 0 until this test is extended.
                    if (this is ErrorMessage) {
                        result = 1;
                    } else {
                        result = 0;
                    }
                    return result;
                }
            }

            /// <summary>
            /// The class's DebuggerDisplay string calls this method by name, and the nq specifier
            /// drops the quotes around the returned text; renaming the method breaks the
            /// watch-window display without any build error.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // The debugger display formats the whole value with the F# %+0.8A structured
                // printer, so large syntax trees are printed deeply and can be slow to show in a
                // watch window.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParsingResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Implements IStructuralEquatable. Values that compare structurally equal must give
            /// the same hash, so a field added to a case has to be folded in here as well as in the
            /// equality code. comp is passed on to the function list so that nested tuples and
            /// Operator values hash structurally.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                // this can never be null inside an instance method called normally, so the
                // fallback 0 is reached only by a call that bypasses the null check, such as
                // through reflection or IL.
                if (!(this is null))
                {
                    int result = 0;
                    // Cases are told apart by type test, as in IsAst and Tag, not by reading Tag.
                    Ast astCase = this as Ast;
                    if (astCase != null)
                    {
                        result = 0;
                        // The Ast case seeds the hash with its tag 0 and folds in the structural
                        // hash of the function list; -1640531527 is added as a fixed constant to
                        // spread the bits. With result 0 the shift terms are both 0, so the hash
                        // is -1640531527 plus the list hash.
                        result = -1640531527 + (astCase.item.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                    }
                    else
                    {
                        // The cast cannot fail while Ast and ErrorMessage are the only cases;
                        // adding a third case without extending this branch would throw
                        // InvalidCastException here.
                        ErrorMessage error = (ErrorMessage)this;
                        result = 1;
                        // The ErrorMessage case seeds with its tag 1, so (1 << 6) + (1 >> 2) = 64
                        // + 0 adds 64 before the message hash. A null message hashes as 0, giving
                        // -1640531527 + 64 for a null message. The message uses its own
                        // GetHashCode rather than comp, so the comparer does not affect string
                        // hashing.
                        result = -1640531527 + ((error.item != null ? error.item.GetHashCode() : 0) + ((result << 6) + (result >> 2)));
                    }
                    // In the default unchecked context, the additions above wrap around on
                    // overflow instead of throwing, so any int is a possible result.
                    return result;
                }
                return 0;
            }
        }
    }
}
