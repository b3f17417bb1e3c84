/*
 * Interprets a parsed script by walking its operator and expression trees. CallFunction is the
 * entry point. It opens a working-memory table for the function, binds the coerced arguments, runs
 * the body through Execute and coerces the result to the declared return type. Execute handles
 * each operator and evaluates expressions with Eval and its arithmetic, boolean and document
 * helpers. A Completion passed up out of nested blocks ends the function early. Document
 * expressions read the environment's declarations, walk their properties by reflection and turn
 * what they find into language values with ToValue, while check operators add results to the
 * working memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Enums;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static LANBEREL.CameralLangEngine.Cameral;
using static LANBEREL.CameralLangEngine.InterpretatorUtility;

namespace LANBEREL.CameralLangEngine
{
    /// <summary>
    /// Runs the functions of a parsed script. Each running function has its variables in the
    /// working memory under its name, so a function cannot call itself, directly or through
    /// others.
    /// </summary>
    internal class Interpreter
    {
        /// <summary>
        /// Keyed by function name; each entry holds the header (return type, name, typed parameter
        /// list) and the body's operators.
        /// </summary>
        private readonly Dictionary<string, Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> _functions;
        private readonly IWorkingMemory _memory;
        /// <summary>
        /// CallFunction adds a name on entry and removes it on exit, so a name still in the set
        /// cannot be entered again.
        /// </summary>
        private readonly HashSet<string> _running = new HashSet<string>();

        /// <summary>
        /// How a statement list ended: by Возврат (with a value) or by Результат (without one).
        /// </summary>
        private class Completion
        {
            /// <summary>
            /// A null value marks an end by Результат or a check result; CallFunction then returns
            /// the default of the return type.
            /// </summary>
            public Completion(Value value)
            {
                Value = value;
            }

            public Value Value { get; private set; }
        }

        public Interpreter(FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> functions, IWorkingMemory memory)
        {
            // ToDictionary throws ArgumentException when two functions share a name, so names must
            // be unique.
            _functions = functions.ToDictionary(f => f.Item1.Item2);
            _memory = memory;
        }

        private static InterpretationException Error(string format, params object[] args)
        {
            return new InterpretationException(string.Format(format, args));
        }

        /// <summary>
        /// The function must exist, the argument count must match and the name must not be running.
        /// All three checks come before any memory is touched, so a refused call leaves no table
        /// and no running mark behind.
        /// </summary>
        public Value CallFunction(string name, FSharpList<Value> arguments)
        {
            Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>> function;
            if (!_functions.TryGetValue(name, out function))
                throw Error("Функция '{0}' не объявлена", name);

            var header = function.Item1;
            if (header.Item3.Length != arguments.Length)
                throw Error("Функция '{0}' принимает аргументов: {1}, передано: {2}", name, header.Item3.Length, arguments.Length);
            if (!_running.Add(name))
                throw Error("Функция '{0}' вызвана из самой себя: рекурсия не поддерживается", name);

            // The caller's name is saved so that, after this call, variable lookups and removals
            // act on the caller's table again.
            var caller = _memory.GetCurrentFunction;
            _memory.AddWorkingMemoryFor(name);
            _memory.SetCurrentFunction(name);
            try
            {
                // Zip pairs parameters with arguments in order, and the count check above keeps
                // any from being dropped. Each argument is coerced to its parameter's type before
                // it is bound.
                foreach (var pair in header.Item3.Zip(arguments, Tuple.Create))
                {
                    var type = pair.Item1.Item1;
                    var parameter = pair.Item1.Item2;
                    _memory.SetVarInMemory(parameter, type, Coerce(type, pair.Item2, string.Format("Аргумент '{0}' функции '{1}'", parameter, name)));
                }

                // Ending at the end of the body (null) and ending by Результат (null value) both
                // give the return type's default; only a Возврат value is coerced.
                var completion = Execute(function.Item2);
                if (completion == null || completion.Value == null)
                    return GetDefaultValue(header.Item1);
                return Coerce(header.Item1, completion.Value, string.Format("Значение функции '{0}'", name));
            }
            finally
            {
                // This runs on success and on any exception, so the table, the current function
                // and the running mark are restored even when the body throws.
                _memory.RemoveWorkingMemoryFor(name);
                _memory.SetCurrentFunction(caller);
                _running.Remove(name);
            }
        }

        /// <summary>
        /// A value of another type than the declared one is cast to it; a value that can't be cast
        /// stops the run.
        /// </summary>
        private static Value Coerce(CameralType type, Value value, string what)
        {
            // A value that already matches the type is returned as is; otherwise the check's
            // message is kept for the error text.
            var check = CheckValueType(type, value);
            if (check.IsCorrect)
                return value;
            var incorrect = ((ValueTypeCheckResult.Incorrect)check).Item;

            var single = value as Value.SingleValue;
            // A single value with nothing set is refused without an attempt to cast.
            if (single != null && single.item2 == null)
                throw Error("{0}: {1} Значение не задано.", what, incorrect);

            // When the cast fails, the error combines the type-check message with the cast's own
            // message.
            var cast = CastValue(value, type);
            if (cast.IsSuccess)
                return ((TypeCastResult.Success)cast).Item;
            throw Error("{0}: {1} {2}", what, incorrect, ((TypeCastResult.Error)cast).Item);
        }

        private Completion ExecuteBlock(FSharpList<Operator> operators)
        {
            // Used for branch and loop bodies. RemoveDeclVarsFromMemory runs over the block's
            // operators even when the block ended with a Completion, so an early return still gets
            // this step.
            var completion = Execute(operators);
            RemoveDeclVarsFromMemory(operators, _memory);
            return completion;
        }

        private Completion Execute(FSharpList<Operator> operators)
        {
            // Runs the operators in order and returns the first Completion met, including one from
            // a nested block; null means the list ran to its end.
            foreach (var op in operators)
            {
                if (op is Operator.VarOperator)
                {
                    var var = (Operator.VarOperator)op;
                    // A value given with the declaration is coerced to the declared type before it
                    // is stored.
                    _memory.SetVarInMemory(var.item1, var.item2, Coerce(var.item2, var.item3, string.Format("Переменная '{0}'", var.item1)));
                }
                else if (op is Operator.DeclVarOperator)
                {
                    var decl = (Operator.DeclVarOperator)op;
                    var value = EvalDeclaration(decl.item3);
                    // Here a missing document or element stops the run, unlike in Exists, where it
                    // yields false.
                    if (value == null)
                        throw Error("Переменная '{0}': в документах нет значения {1}", decl.item1, Describe(decl.item3));
                    _memory.SetVarInMemory(decl.item1, decl.item2, Coerce(decl.item2, value, string.Format("Переменная '{0}'", decl.item1)));
                }
                else if (op is Operator.AssignOperator)
                {
                    var assign = (Operator.AssignOperator)op;
                    var current = _memory.GetVarByName(assign.item1);
                    if (current == null)
                        throw Error("Переменная '{0}' не объявлена", assign.item1);
                    // Assignment keeps the type the variable was declared with and coerces the new
                    // value to it.
                    var type = current.Value.Item1;
                    _memory.SetVarInMemory(assign.item1, type, Coerce(type, Eval(assign.item2), string.Format("Переменная '{0}'", assign.item1)));
                }
                else if (op is Operator.ConditionalOperator)
                {
                    var conditional = (Operator.ConditionalOperator)op;
                    // F# represents an absent else branch (None) as null, so with no else branch a
                    // false condition runs nothing.
                    var branch = EvalBool(conditional.item1)
                        ? conditional.item2
                        : (conditional.item3 == null ? null : conditional.item3.Value);
                    if (branch != null)
                    {
                        var completion = ExecuteBlock(branch);
                        // A Completion from the branch ends this list too, carrying the return up
                        // to CallFunction.
                        if (completion != null)
                            return completion;
                    }
                }
                else if (op is Operator.ForeachLoopOperator)
                {
                    var loop = (Operator.ForeachLoopOperator)op;
                    var collection = Eval(loop.item2) as Value.CollectionValue;
                    // Only a collection can be looped over; a single value stops the run.
                    if (collection == null)
                        throw Error("'Для Каждого': значение после 'Из' должно быть коллекцией");
                    var type = loop.item1.Item1;
                    var name = loop.item1.Item2;
                    try
                    {
                        foreach (var element in collection.item)
                        {
                            // Each element becomes a single value of its own element type and is
                            // then coerced to the loop variable's declared type.
                            var value = Value.NewSingleValue(element.Item1, element.Item2);
                            _memory.SetVarInMemory(name, type, Coerce(type, value, string.Format("Переменная '{0}'", name)));
                            var completion = ExecuteBlock(loop.item3);
                            if (completion != null)
                                return completion;
                        }
                    }
                    finally
                    {
                        // Removes the loop variable from the current function's table whether the
                        // loop finished, returned early or threw.
                        _memory.RemoveVarFromMemory(name);
                    }
                }
                else if (op is Operator.ReturnOperator)
                {
                    // Возврат carries the expression's value up unchanged; CallFunction coerces it
                    // to the return type.
                    return new Completion(Eval(((Operator.ReturnOperator)op).item));
                }
                else if (op is Operator.CheckResultReturnOperator)
                {
                    var result = (Operator.CheckResultReturnOperator)op;
                    // The condition must be a boolean with a value set: true records Success and
                    // false records Error, with the evaluated text as the message.
                    var holds = AsBool(Eval(result.item1), string.Format("Условие контроля {0}", result.item2));
                    var message = Eval(result.item3) as Value.SingleValue;
                    if (message == null || !message.item1.IsSTR)
                        throw Error("Текст результата контроля {0} должен быть строкой", result.item2);
                    _memory.AddCheckResult(new CameralCheckResult(result.item2, holds ? ControlCheckStatus.Success : ControlCheckStatus.Error, (string)message.item2));
                    // A check result ends the function the way Результат does, so the null value
                    // makes CallFunction return the default.
                    return new Completion(null);
                }
                else if (op is Operator.FunctionCallOperator)
                {
                    var call = ((Operator.FunctionCallOperator)op).item;
                    // A call used as a statement runs for its effects, and its value is discarded.
                    Call(call.Item1, call.Item2);
                }
            }
            return null;
        }

        private Value Call(string name, FSharpList<Expression> argumentExpressions)
        {
            // All arguments are evaluated left to right before the name is resolved, so errors in
            // them come first.
            var arguments = ListModule.OfSeq(argumentExpressions.Select(Eval).ToList());
            // A built-in name takes precedence over a script function of the same name; built-ins
            // receive the environment and the evaluated arguments.
            if (InnerFunctions.IsInnerFunction.Invoke(name))
                return FSharpFunc<IEnviroment, FSharpList<Value>>.InvokeFast(InnerFunctions.InnerFunctionsMap[name], _memory.Environment, arguments);
            return CallFunction(name, arguments);
        }

        private Value Eval(Expression expression)
        {
            if (expression is Expression.ArithmExpression)
                return EvalArithmetic(((Expression.ArithmExpression)expression).item);
            if (expression is Expression.BoolExpression)
                return Value.NewSingleValue(SingleCameralType.BoolKind, EvalBool(((Expression.BoolExpression)expression).item));
            if (expression is Expression.CastExpression)
            {
                var cast = (Expression.CastExpression)expression;
                var result = CastValue(Eval(cast.item1), cast.item2);
                // An explicit cast reports only the cast's own message, unlike Coerce.
                if (result.IsError)
                    throw Error(((TypeCastResult.Error)result).Item);
                return ((TypeCastResult.Success)result).Item;
            }
            if (expression is Expression.DeclExpression)
            {
                var declaration = ((Expression.DeclExpression)expression).item;
                var value = EvalDeclaration(declaration);
                // In an ordinary expression an absent document or element stops the run; only an
                // existence test turns it into false.
                if (value == null)
                    throw Error("В документах нет значения {0}", Describe(declaration));
                return value;
            }
            if (expression is Expression.CallExpression)
                return EvalCalling(((Expression.CallExpression)expression).item);

            // The only remaining case is a parameter, which is read from the environment and
            // converted with ToValue.
            var name = ((Expression.ParamExpression)expression).item.item;
            var parameter = _memory.Environment.GetParameter(name);
            if (parameter == null)
                throw Error("Параметр '{0}' не задан", name);
            return ToValue(parameter);
        }

        private Value EvalCalling(CallingExpression calling)
        {
            // A variable name yields the stored value as it is; anything else is a function call,
            // either built-in or from the script.
            var variable = calling as CallingExpression.VarNameExpression;
            if (variable != null)
            {
                var found = _memory.GetVarByName(variable.item);
                if (found == null)
                    throw Error("Переменная '{0}' не объявлена", variable.item);
                return found.Value.Item2;
            }
            var call = ((CallingExpression.FuncCallExpression)calling).item;
            return Call(call.Item1, call.Item2);
        }

        private Value EvalArithmetic(ArithmeticExpression expression)
        {
            // The left side is itself a sum or difference and the right side a product term. So 10
            // - 3 - 2 is (10 - 3) - 2 = 5, and multiplication binds tighter than addition.
            if (expression is ArithmeticExpression.SUMM)
            {
                var sum = (ArithmeticExpression.SUMM)expression;
                return Numeric(EvalArithmetic(sum.item1), EvalHigh(sum.item2), '+');
            }
            if (expression is ArithmeticExpression.SUB)
            {
                var sub = (ArithmeticExpression.SUB)expression;
                return Numeric(EvalArithmetic(sub.item1), EvalHigh(sub.item2), '-');
            }
            return EvalHigh(((ArithmeticExpression.HighExpression)expression).item);
        }

        private Value EvalHigh(HighExpression expression)
        {
            // Products and quotients associate to the left in the same way: 12 / 3 * 2 is (12 / 3)
            // * 2 = 8.
            if (expression is HighExpression.MULTIPLY)
            {
                var multiply = (HighExpression.MULTIPLY)expression;
                return Numeric(EvalHigh(multiply.item1), EvalOperand(multiply.item2), '*');
            }
            if (expression is HighExpression.DIVIDEOP)
            {
                var divide = (HighExpression.DIVIDEOP)expression;
                return Numeric(EvalHigh(divide.item1), EvalOperand(divide.item2), '/');
            }
            return EvalOperand(((HighExpression.OPERANDOP)expression).item);
        }

        private Value EvalOperand(Operand operand)
        {
            if (operand is Operand.SUBEXPROP)
                return EvalArithmetic(((Operand.SUBEXPROP)operand).item);
            if (operand is Operand.CALLOP)
                return EvalCalling(((Operand.CALLOP)operand).item);
            if (operand is Operand.VALUEOP)
                return ((Operand.VALUEOP)operand).item;

            // '::' puts a single value, with its own type, in front of a collection: 1 :: [2; 3]
            // gives [1; 2; 3].
            var list = ((Operand.LISTOP)operand).item;
            var head = EvalOperand(list.item1) as Value.SingleValue;
            if (head == null)
                throw Error("Слева от '::' должно быть единичное значение");
            var tail = EvalOperand(list.item2) as Value.CollectionValue;
            if (tail == null)
                throw Error("Справа от '::' должна быть коллекция");
            return Value.NewCollectionValue(FSharpList<Tuple<SingleCameralType, object>>.Cons(new Tuple<SingleCameralType, object>(head.item1, head.item2), tail.item));
        }

        private static object Number(Value value, char operation)
        {
            var single = value as Value.SingleValue;
            // Only IntKind and DOUBL values take part in arithmetic; a collection is named as such
            // in the message.
            if (single == null || !(single.item1.IsIntKind || single.item1.IsDOUBL))
                throw Error("Операция '{0}' применима только к числам, а не к значению типа {1}", operation,
                    single == null ? "<Коллекция>" : SingleCameralTypeToString(single.item1));
            return single.item2;
        }

        /// <summary>
        /// Integers give an integer except by division; anything with a fraction is counted in
        /// decimal, so that sums such as 0.1 + 0.2 compare equal to 0.3.
        /// </summary>
        private static Value Numeric(Value left, Value right, char operation)
        {
            var l = Number(left, operation);
            var r = Number(right, operation);
            // Adding, subtracting or multiplying two ints is done in long, so it cannot overflow.
            // A result outside the int range becomes DOUBL, e.g. 2147483647 + 1 gives
            // 2147483648.0.
            if (l is int && r is int && operation != '/')
            {
                long a = (int)l, b = (int)r;
                var result = operation == '+' ? a + b : operation == '-' ? a - b : a * b;
                if (result >= int.MinValue && result <= int.MaxValue)
                    return Value.NewSingleValue(SingleCameralType.IntKind, (int)result);
                return Value.NewSingleValue(SingleCameralType.DOUBL, (double)result);
            }

            // The zero divisor is checked first for int and fractional divisors alike. Dividing
            // ints goes on through decimal, so 7 / 2 gives DOUBL 3.5.
            if (operation == '/' && Convert.ToDouble(r) == 0)
                throw Error("Деление на ноль");
            // Converting to decimal, or the decimal operation itself, throws OverflowException
            // beyond decimal's range (about 7.9e28), e.g. for 1e30; such operations are then done
            // in double.
            try
            {
                decimal a = ToDecimal(l), b = ToDecimal(r);
                var result = operation == '+' ? a + b : operation == '-' ? a - b : operation == '*' ? a * b : a / b;
                return Value.NewSingleValue(SingleCameralType.DOUBL, (double)result);
            }
            catch (OverflowException)
            {
                double a = Convert.ToDouble(l), b = Convert.ToDouble(r);
                var result = operation == '+' ? a + b : operation == '-' ? a - b : operation == '*' ? a * b : a / b;
                return Value.NewSingleValue(SingleCameralType.DOUBL, result);
            }
        }

        private static decimal ToDecimal(object number)
        {
            // An int converts exactly, while a double goes through the explicit decimal
            // conversion, which throws OverflowException when out of range or not a number.
            return number is int ? (int)number : (decimal)(double)number;
        }

        private static bool AsBool(Value value, string what)
        {
            var single = value as Value.SingleValue;
            // Refuses a collection, any non-boolean type, and a BoolKind value that has nothing
            // set.
            if (single == null || !single.item1.IsBoolKind || single.item2 == null)
                throw Error("{0}: ожидалось логическое значение", what);
            return (bool)single.item2;
        }

        private bool EvalBool(BooleanExpression expression)
        {
            if (expression is BooleanExpression.OrExpression)
            {
                var or = (BooleanExpression.OrExpression)expression;
                // || stops early: when the left side is true the right side is not evaluated, so
                // its errors never surface.
                return EvalHighBool(or.item1) || EvalHighBool(or.item2);
            }
            return EvalHighBool(((BooleanExpression.HighBoolExpression)expression).item);
        }

        private bool EvalHighBool(HighBooleanExpression expression)
        {
            if (expression is HighBooleanExpression.AndExpression)
            {
                var and = (HighBooleanExpression.AndExpression)expression;
                // && stops early in the same way when the left side is false.
                return EvalBoolOperand(and.item1) && EvalBoolOperand(and.item2);
            }
            return EvalBoolOperand(((HighBooleanExpression.BOOLOPERANDOP)expression).item);
        }

        private bool EvalBoolOperand(BoolOperand operand)
        {
            if (operand is BoolOperand.BoolSUBEXPROP)
                return EvalBool(((BoolOperand.BoolSUBEXPROP)operand).item);
            if (operand is BoolOperand.BoolVALUEOP)
                return AsBool(((BoolOperand.BoolVALUEOP)operand).item, "Условие");
            if (operand is BoolOperand.BoolRelation)
            {
                var relation = (BoolOperand.BoolRelation)operand;
                return Compare(Eval(relation.item1), relation.item2, Eval(relation.item3));
            }
            // The only remaining operand kind is an existence test.
            return Exists(((BoolOperand.BoolExistOp)operand).item);
        }

        private static bool Compare(Value left, RelationOp op, Value right)
        {
            var l = left as Value.SingleValue;
            var r = right as Value.SingleValue;
            if (l == null || r == null)
                throw Error("Коллекции нельзя сравнивать");

            // order is negative, zero or positive, as with CompareTo. Strings compare ordinally,
            // by character code. Other values of the same type allow only equality tests, where
            // Equals gives 0 or 1. Values of different non-numeric types cannot be compared.
            int order;
            // Int and DOUBL values compare by numeric value across kinds, so 1 and 1.0 are equal;
            // the decimal comparison falls back to double when a value is outside decimal's range.
            var numeric = (l.item1.IsIntKind || l.item1.IsDOUBL) && (r.item1.IsIntKind || r.item1.IsDOUBL);
            if (numeric)
            {
                try
                {
                    order = ToDecimal(l.item2).CompareTo(ToDecimal(r.item2));
                }
                catch (OverflowException)
                {
                    order = Convert.ToDouble(l.item2).CompareTo(Convert.ToDouble(r.item2));
                }
            }
            else if (!l.item1.Equals(r.item1))
                throw Error("Нельзя сравнивать значения типов {0} и {1}", SingleCameralTypeToString(l.item1), SingleCameralTypeToString(r.item1));
            else if (l.item1.IsSTR)
                order = string.CompareOrdinal((string)l.item2, (string)r.item2);
            else if (op.IsEq || op.IsNeq)
                order = Equals(l.item2, r.item2) ? 0 : 1;
            else
                throw Error("Значения типа {0} можно сравнивать только на равенство", SingleCameralTypeToString(l.item1));

            // The relation is chosen by its tag: 0 tests equal, 1 not equal, 2 less, 3 less or
            // equal, 4 greater, and any other tag greater or equal.
            switch (op.Tag)
            {
                case 0: return order == 0;
                case 1: return order != 0;
                case 2: return order < 0;
                case 3: return order <= 0;
                case 4: return order > 0;
                default: return order >= 0;
            }
        }

        /// <summary>
        /// False for a document or element that is absent, a variable that is not declared or not
        /// set, and an empty collection.
        /// </summary>
        private bool Exists(Expression expression)
        {
            // For a document expression, an absent document or element gives false instead of the
            // error Eval would raise.
            if (expression is Expression.DeclExpression)
                return HasValue(EvalDeclaration(((Expression.DeclExpression)expression).item));

            var call = expression as Expression.CallExpression;
            if (call != null && call.item is CallingExpression.VarNameExpression)
            {
                // A variable that is not declared gives false rather than an error.
                var found = _memory.GetVarByName(((CallingExpression.VarNameExpression)call.item).item);
                return found != null && HasValue(found.Value.Item2);
            }

            var parameter = expression as Expression.ParamExpression;
            if (parameter != null)
            {
                // A missing parameter gives false; every other expression goes through Eval and
                // can still throw.
                var value = _memory.Environment.GetParameter(parameter.item.item);
                return value != null && HasValue(ToValue(value));
            }
            return HasValue(Eval(expression));
        }

        private static bool HasValue(Value value)
        {
            // null comes from EvalDeclaration when a document or element is absent.
            if (value == null)
                return false;
            var single = value as Value.SingleValue;
            if (single != null)
                return single.item2 != null;
            return !((Value.CollectionValue)value).item.IsEmpty;
        }

        /// <summary>
        /// The value of a document expression, or null when the environment has no such document
        /// or the element path meets an absent element.
        /// </summary>
        private Value EvalDeclaration(DeclarationExpression declaration)
        {
            var env = _memory.Environment;
            if (declaration is DeclarationExpression.GetDocsExpression)
            {
                var name = ((DeclarationExpression.GetDocsExpression)declaration).item;
                // Every declaration with the name becomes an OBJECT element; with none, the result
                // is an empty collection, never null.
                return Value.NewCollectionValue(ListModule.OfSeq(env.GetDeclarations(d => d.Name == name)
                    .Select(d => new Tuple<SingleCameralType, object>(SingleCameralType.OBJECT, d.DeserializedRepresentation))
                    .ToList()));
            }
            if (declaration is DeclarationExpression.GetDocExpression)
            {
                var name = ((DeclarationExpression.GetDocExpression)declaration).item;
                return DocumentValue(env.GetDeclaration(d => d.Name == name));
            }
            if (declaration is DeclarationExpression.GetDocByPeriodExpression)
            {
                var byPeriod = (DeclarationExpression.GetDocByPeriodExpression)declaration;
                // The optional correction (F# None arrives as null) enters the filter only when
                // given. Correction, period and year are evaluated and turned into
                // invariant-culture text before they are compared.
                var correction = byPeriod.item2 == null ? null : Text(Eval(byPeriod.item2.Value));
                var period = Text(Eval(byPeriod.item3));
                var year = Text(Eval(byPeriod.item4));
                return DocumentValue(env.GetDeclaration(d => d.Name == byPeriod.item1 && d.Period == period && d.Year == year
                    && (correction == null || d.CorrectionNumber == correction)));
            }

            var element = (DeclarationExpression.GetDocElementExpression)declaration;
            object root;
            // The path starts either from the named document's deserialized object or from a
            // variable: a single value's content, or, for a collection, the list of its raw
            // elements.
            if (element.item1 is GetDocumentExpression.GetDocumentById)
            {
                var name = ((GetDocumentExpression.GetDocumentById)element.item1).item;
                var document = env.GetDeclaration(d => d.Name == name);
                if (document == null)
                    return null;
                root = document.DeserializedRepresentation;
            }
            else
            {
                var name = ((GetDocumentExpression.GetDocumentByName)element.item1).item;
                var found = _memory.GetVarByName(name);
                if (found == null)
                    throw Error("Переменная '{0}' не объявлена", name);
                var single = found.Value.Item2 as Value.SingleValue;
                root = single != null ? single.item2 : ((Value.CollectionValue)found.Value.Item2).item.Select(e => e.Item2).ToList();
            }

            // Each segment steps one property deeper. A null before any step, or after the last
            // one, makes the whole path absent.
            foreach (var segment in element.item2)
            {
                if (root == null)
                    return null;
                root = Step(root, segment);
            }
            return root == null ? null : ToValue(root);
        }

        private static Value DocumentValue(IDeclarationInfo document)
        {
            return document == null ? null : Value.NewSingleValue(SingleCameralType.OBJECT, document.DeserializedRepresentation);
        }

        /// <summary>
        /// The element that the object shows to the checks under the name (InCameralCheckName).
        /// Over a collection it is taken from each item, and nested collections are joined.
        /// </summary>
        private static object Step(object owner, string name)
        {
            // A string is IEnumerable but is treated as a single object here, not as a collection
            // of characters.
            if (owner is IEnumerable && !(owner is string))
            {
                var items = new List<object>();
                foreach (var item in (IEnumerable)owner)
                {
                    // The step is taken on each item, null items are skipped, and list results are
                    // merged into one flat list: two items each holding two values give a list of
                    // four.
                    var value = item == null ? null : Step(item, name);
                    if (value is IEnumerable && !(value is string))
                        items.AddRange(((IEnumerable)value).Cast<object>().Where(v => v != null));
                    else if (value != null)
                        items.Add(value);
                }
                return items;
            }

            // Takes the first public instance property whose InCameralCheckName attribute has
            // exactly this name.
            var property = owner.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => p.GetCustomAttributes(typeof(InCameralCheckNameAttribute), true)
                    .Cast<InCameralCheckNameAttribute>().Any(a => a.Name == name));
            if (property == null)
                throw Error("У элемента '{0}' нет элемента '{1}'", CheckName(owner.GetType()), name);
            return property.GetValue(owner, null);
        }

        private static string CheckName(Type type)
        {
            var attribute = type.GetCustomAttributes(typeof(InCameralCheckNameAttribute), true).Cast<InCameralCheckNameAttribute>().FirstOrDefault();
            // The attribute's name is used when present; otherwise the CLR type name is used.
            return attribute == null ? type.Name : attribute.Name;
        }

        private static string Text(Value value)
        {
            var single = value as Value.SingleValue;
            if (single == null)
                throw Error("Ожидалось единичное значение, а не коллекция");
            // Invariant culture keeps the text independent of the machine's culture: 1.5 gives
            // "1.5", never "1,5".
            return Convert.ToString(single.item2, CultureInfo.InvariantCulture);
        }

        private static string Describe(DeclarationExpression declaration)
        {
            if (declaration is DeclarationExpression.GetDocElementExpression)
            {
                var element = (DeclarationExpression.GetDocElementExpression)declaration;
                // An element path is shown as the name from GetDeclNameByExpression followed by
                // the segments, joined with dots.
                return string.Join(".", new[] { GetDeclNameByExpression(element.item1) }.Concat(element.item2));
            }
            if (declaration is DeclarationExpression.GetDocsExpression)
                return string.Format("Документы(\"{0}\")", ((DeclarationExpression.GetDocsExpression)declaration).item);
            if (declaration is DeclarationExpression.GetDocExpression)
                return string.Format("Документ(\"{0}\")", ((DeclarationExpression.GetDocExpression)declaration).item);
            return string.Format("ДокументЗаПериод(\"{0}\", ...)", ((DeclarationExpression.GetDocByPeriodExpression)declaration).item1);
        }

        /// <summary>
        /// A value of the language for an object read from a document or a parameter.
        /// </summary>
        private static Value ToValue(object value)
        {
            // Any non-string IEnumerable becomes a collection with its null items dropped;
            // everything else becomes a single value.
            if (value is IEnumerable && !(value is string))
                return Value.NewCollectionValue(ListModule.OfSeq(((IEnumerable)value).Cast<object>().Where(v => v != null).Select(ToPair).ToList()));
            var pair = ToPair(value);
            return Value.NewSingleValue(pair.Item1, pair.Item2);
        }

        private static Tuple<SingleCameralType, object> ToPair(object value)
        {
            // Smaller integer types widen to int.
            if (value is int || value is short || value is byte || value is sbyte || value is ushort)
                return new Tuple<SingleCameralType, object>(SingleCameralType.IntKind, Convert.ToInt32(value));
            if (value is long || value is uint || value is ulong)
            {
                // Wider integers stay IntKind when they fit and otherwise become DOUBL: 3000000000
                // gives 3000000000.0. The decimal step holds even ulong values exactly before the
                // range test.
                var number = Convert.ToDecimal(value);
                if (number >= int.MinValue && number <= int.MaxValue)
                    return new Tuple<SingleCameralType, object>(SingleCameralType.IntKind, (int)number);
                return new Tuple<SingleCameralType, object>(SingleCameralType.DOUBL, (double)number);
            }
            if (value is double || value is float || value is decimal)
                return new Tuple<SingleCameralType, object>(SingleCameralType.DOUBL, Convert.ToDouble(value));
            if (value is string)
                return new Tuple<SingleCameralType, object>(SingleCameralType.STR, value);
            if (value is bool)
                return new Tuple<SingleCameralType, object>(SingleCameralType.BoolKind, value);
            // Any other object, null included, becomes OBJECT with the object kept as it is.
            return new Tuple<SingleCameralType, object>(SingleCameralType.OBJECT, value);
        }
    }
}
