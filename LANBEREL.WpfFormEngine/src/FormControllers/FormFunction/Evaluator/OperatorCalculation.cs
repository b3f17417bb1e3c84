/*
 * Evaluates the operator nodes of an expression tree. Each public method receives a node,
 * evaluates its branches through ExpressionEvaluate and returns a value, null, or an Exception
 * object that carries the error instead of throwing it. The arithmetic, comparison and logic
 * operators share OperationsTwoArgs. It converts both operands with a static EvaluatorHelper
 * converter chosen by result type, fills a missing operand with the operand type's default and
 * calls the operator delegate through reflection. Operator delegates are created on first use and
 * cached in static fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using LANBEREL.WpfFormEngine.Resources;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    /// <summary>
    /// Методы для расчета правил функции через выражения.
    /// </summary>
    internal static class OperatorCalculation
    {
        /// <summary>
        /// T is the result type and P the operand type; the target methods are static, so the
        /// delegate's Method can be invoked with a null instance.
        /// </summary>
        private delegate T TwoArgsFunction<T, P>(P x, P y);

        private static Type helperType;

        static OperatorCalculation()
        {
            helperType = typeof(EvaluatorHelper);
        }

        /// <summary>
        /// Метод вычисляемый значения по входили дочерного дерева
        /// </summary>
        /// <param name="node">Узел дерева</param>
        /// <param name="func">Метод принимающий 2 аргумента приведенных типов</param>
        /// <returns>Результат вычислений</returns>
        private static object OperationsTwoArgs<T, P>(IEvaluatedNode node, Delegate func)
        {
            object result = null;

            object leftValue = null;
            object rightValue = null;
            object leftValueCasted = null;
            object rightValueCasted = null;

            try
            {
                // An Exception from a branch is returned unchanged, so errors travel up the tree,
                // and the right branch is not evaluated when the left one has already failed.
                leftValue = ExpressionEvaluate.GetResult(node.LeftBrunch);

                if (leftValue is Exception)
                {
                    return leftValue;
                }

                rightValue = ExpressionEvaluate.GetResult(node.RightBrunch);


                if (rightValue is Exception)
                {
                    return rightValue;
                }

                // This takes the first public static EvaluatorHelper method that accepts one
                // object and returns T, for example one returning double? when T is double?; if
                // none matches, the converted values stay null.
                var method = helperType.GetMethods()
                    .Where(m => m.IsStatic && m.ReturnType == typeof(T) && m.GetParameters().Count() == 1)
                    .Where(p => p.GetParameters().First().ParameterType == typeof(object)).FirstOrDefault();

                if (method != null)
                {
                    leftValueCasted = method.Invoke(null, new object[] { leftValue });
                    rightValueCasted = method.Invoke(null, new object[] { rightValue });
                }

                // For T = object no converter is applied and the raw values pass straight through.
                if (typeof(T) == typeof(object))
                {
                    leftValueCasted = leftValue;
                    rightValueCasted = rightValue;
                }

                // When both operands convert to null the result is null, and the comparison and
                // logic wrappers turn that null into false.
                if (leftValueCasted == null && rightValueCasted == null)
                    return null;

                if (typeof(T) != typeof(object))
                {
                    // A single missing operand becomes default(P): 0 for double, so 5 - null gives
                    // 5, but null for double?, so Multy with one missing operand gives null.
                    if (leftValueCasted == null)
                        leftValueCasted = default(P);
                    if (rightValueCasted == null)
                        rightValueCasted = default(P);
                }

                // Because the arguments are passed as object, a value that does not fit the
                // parameter type makes Invoke throw, and that is handled by the catch below.
                result = func.Method.Invoke(null, new object[] { leftValueCasted, rightValueCasted });
            }
            catch (Exception exc)
            {
                // Any failure becomes the helper's error object, built from the node and the
                // unconverted operand values.
                result = EvaluatorHelper.EvaluateException(node, leftValue, rightValue);
            }

            return result;
        }


        private static double doublePlus(double x, double y)
        {
            return x + y;
        }

        private static object objectPlus(object x, object y)
        {
            if (x == null && y == null)
            {
                return null;
            }

            var xx = EvaluatorHelper.ObjectToDouble(x);
            var yy = EvaluatorHelper.ObjectToDouble(y);

            string strX = x == null ? string.Empty : x.ToString();
            string strY = y == null ? string.Empty : y.ToString();

            // Numbers are added when both sides have a numeric value, or when one side does and
            // the other is null, which then counts as 0; in every other case the two strings are
            // joined, with null counting as empty text.
            if ((xx.HasValue && yy.HasValue) || (xx.HasValue && y == null) || (yy.HasValue && x == null))
            {
                if (!xx.HasValue)
                    xx = 0;

                if (!yy.HasValue)
                    yy = 0;

                return xx.Value + yy.Value;
            }
            else
                return strX + strY;
        }

        private static double doubleMinus(double x, double y)
        {
            return x - y;
        }

        private static double? doubleMulty(double? x, double? y)
        {
            double? l = x, r = y;
            return l != null && r != null ? l * r : null;            
        }

        private static double? doubleDivision(double? x, double? y)
        {
            // Division by zero gives null instead of infinity: for example, 6 / 0 gives null and 6
            // / 3 gives 2.
            return y == 0.0 ? null : x != null && y != null ? x / y : null;            
        }

        private static double? doubleMod(double? x, double? y)
        {
            double? l = x, r = y;
            return l != null && r != null ? l % r : null;
        }

        private static bool doubleMore(double x, double y)
        {
            return x > y;
        }

        private static bool doubleLess(double x, double y)
        {
            return x < y;
        }

        private static bool doubleMoreOrEqual(double x, double y)
        {
            return x >= y;
        }

        private static bool doubleLessOrEqual(double x, double y)
        {
            return x <= y;
        }

        private static bool boolOr(bool x, bool y)
        {
            return x || y; ;
        }

        private static bool boolAnd(bool x, bool y)
        {
            return x && y; ;
        }

        private static string сoncat(string x, string y)
        {
            return x + y;
        }

        /// <summary>
        /// Each cached delegate is created the first time its operator is called.
        /// </summary>
        private static TwoArgsFunction<double, double> funcPlus;

        private static TwoArgsFunction<object, object> funcObjPlus;

        private static TwoArgsFunction<double, double> funcMinus;

        private static TwoArgsFunction<double?, double?> funcMulty;

        private static TwoArgsFunction<double?, double?> funсDivision;

        private static TwoArgsFunction<double?, double?> funсMod;

        private static TwoArgsFunction<bool, double> funсMore;

        private static TwoArgsFunction<bool, double> funсLess;

        private static TwoArgsFunction<bool, double> funсMoreOrEqual;

        private static TwoArgsFunction<bool, double> funсLessOrEqual;

        private static TwoArgsFunction<bool, bool> funсOr;

        private static TwoArgsFunction<bool, bool> funсAnd;

        private static TwoArgsFunction<string, string> funcConcat;

        #region Calculation methods

        public static object Plus(IEvaluatedNode node)
        {
            // The order matters: concatenation is checked first, then numeric addition, and only
            // otherwise the mixed object addition.
            if (EvaluatedNodeService.CanConcat(node))
            {
                if (funcConcat == null)
                    funcConcat = new TwoArgsFunction<string, string>(сoncat);
                return OperationsTwoArgs<string, string>(node, funcConcat);
            }
            if (EvaluatedNodeService.CanPlusAsNumbers(node))
            {
                if (funcPlus == null)
                    funcPlus = new TwoArgsFunction<double, double>(doublePlus);
                // Values are converted to double? but passed as double, so a single missing
                // operand counts as 0.
                return OperationsTwoArgs<double?, double>(node, funcPlus);
            }

            if (funcObjPlus == null)
                funcObjPlus = new TwoArgsFunction<object, object>(objectPlus);
            return OperationsTwoArgs<object, object>(node, funcObjPlus);           
        }

        public static object Minus(IEvaluatedNode node)
        {
            if (funcMinus == null)
                funcMinus = new TwoArgsFunction<double, double>(doubleMinus);            
            return OperationsTwoArgs<double?, double>(node, funcMinus);            
        }

        public static object Multy(IEvaluatedNode node)
        {
            if (funcMulty == null)
                funcMulty = new TwoArgsFunction<double?, double?>(doubleMulty);            

            return OperationsTwoArgs<double?, double?>(node, funcMulty);
        }

        public static object Division(IEvaluatedNode node)
        {
            if (funсDivision == null)            
                funсDivision = new TwoArgsFunction<double?, double?>(doubleDivision);
            
            return OperationsTwoArgs<double?, double?>(node, funсDivision);
        }

        public static object Mod(IEvaluatedNode node)
        {
            if (funсMod == null)            
                funсMod = new TwoArgsFunction<double?, double?>(doubleMod);            
            return OperationsTwoArgs<double?, double?>(node, funсMod);
        }

        /// <summary>
        /// The ':' node gives null on its own; Question reads its two branches directly.
        /// </summary>
        public static object TernalDot(IEvaluatedNode node)
        {
            return null;
        }

        public static object Question(IEvaluatedNode node)
        {
            object result = null;

            try
            {
                // The right branch must be the ':' node, whose left and right branches hold the
                // two alternatives.
                if (node.RightBrunch == null || node.RightBrunch.Value.ToString() != ":")
                    return EvaluatorHelper.GetErrorForNode("Тернарный оператор {0}, отсутствует правая часть содержащая :", node);

                object question = ExpressionEvaluate.GetResult(node.LeftBrunch);

                if (question is Exception)
                    return question;

                // Only the chosen branch is evaluated; if the condition has no boolean value,
                // .Value throws and the result becomes an operator error.
                if (EvaluatorHelper.ObjectToBool(question).Value)
                    result = ExpressionEvaluate.GetResult(node.RightBrunch.LeftBrunch);
                else
                    result = ExpressionEvaluate.GetResult(node.RightBrunch.RightBrunch);
            }
            catch (Exception exc)
            {
                result = EvaluatorHelper.GetErrorForNode(FormEnvironment.GetString("OperatorError"), node);
            }

            return result;
        }

        public static object DoubleQuestion(IEvaluatedNode node)
        {
            object res = null;

            if (node.LeftBrunch == null)
            {
                var err = EvaluatorHelper.GetErrorForNode("С лева от {0} не может быть null", node);
                res = err;
                return err;
            }

            // The condition must be an actual bool: a null condition gives null, a false one also
            // gives null, and any other type gives an error.
            object expectThen = ExpressionEvaluate.Evaluate(node.LeftBrunch);

            if (expectThen == null)
                return null;

            if (expectThen is Exception)
                return expectThen;

            if (!(expectThen is bool))
                return EvaluatorHelper.GetErrorForNode(FormEnvironment.GetString("OperatorError"), node);

            if (Convert.ToBoolean(expectThen))
                res = ExpressionEvaluate.GetResult(node.RightBrunch);
            else
                res = null;

            return res;
        }

        public static object More(IEvaluatedNode node)
        {
            object result = null;
            if (funсMore == null)
                funсMore = new TwoArgsFunction<bool, double>(doubleMore);
            result = OperationsTwoArgs<double?, double>(node, funсMore);
            // A null from two missing operands reads as false.
            return result ?? false;
        }

        public static object Less(IEvaluatedNode node)
        {
            object result = null;
            if (funсLess == null)
                funсLess = new TwoArgsFunction<bool, double>(doubleLess);
            result = OperationsTwoArgs<double?, double>(node, funсLess);
            return result ?? false;
        }

        public static object MoreOrEqual(IEvaluatedNode node)
        {
            object result = null;
            if (funсMoreOrEqual == null)
                funсMoreOrEqual = new TwoArgsFunction<bool, double>(doubleMoreOrEqual);            
            result = OperationsTwoArgs<double?, double>(node, funсMoreOrEqual);
            return result ?? false;
        }

        public static object LessOrEqual(IEvaluatedNode node)
        {
            object result = null;
            if (funсLessOrEqual == null)
                funсLessOrEqual = new TwoArgsFunction<bool, double>(doubleLessOrEqual);            
            result = OperationsTwoArgs<double?, double>(node, funсLessOrEqual);
            return result ?? false;
        }

        public static object Equal(IEvaluatedNode node)
        {
            object result = null;

            try
            {
                object ownValue = ExpressionEvaluate.GetResult(node.LeftBrunch);

                if (ownValue is Exception)
                {
                    return ownValue;
                }

                object inputValue = ExpressionEvaluate.GetResult(node.RightBrunch);

                if (inputValue is Exception)
                {
                    return inputValue;
                }

                // Two nulls count as equal, but a single null never equals a value.
                if (ownValue == null && inputValue == null)
                    return true;

                if (ownValue == null || inputValue == null)
                    return false;

                // If either side is numeric, both sides are compared as double?, so 2 and 2.0
                // compare equal.
                if (EvaluatorHelper.IsDouble(ownValue) || EvaluatorHelper.IsDouble(inputValue))
                {
                    var l = EvaluatorHelper.ObjectToDouble(ownValue);
                    var r = EvaluatorHelper.ObjectToDouble(inputValue);
                    result = l == r;
                }
                else
                {
                    result = ownValue.Equals(inputValue);
                }
            }
            catch (Exception exc)
            {
                result = EvaluatorHelper.GetErrorForNode(FormEnvironment.GetString("OperatorError"), node);
            }

            return result;
        }

        public static object NotEqual(IEvaluatedNode node)
        {
            object result = null;

            try
            {
                // This reuses Equal and negates its result, and an Exception from Equal is passed
                // through.
                object ownValue = Equal(node);

                if (ownValue is Exception)
                {
                    return ownValue;
                }

                result = !EvaluatorHelper.ObjectToBool(ownValue).Value;
            }
            catch (Exception exc)
            {
                result = EvaluatorHelper.GetErrorForNode(FormEnvironment.GetString("OperatorError"), node);
            }

            return result;
        }

        public static object Or(IEvaluatedNode node)
        {
            object result = null;
            if (funсOr == null)
                funсOr = new TwoArgsFunction<bool, bool>(boolOr);            
            // There is no short-circuit: OperationsTwoArgs evaluates both branches before boolOr
            // runs.
            result = OperationsTwoArgs<bool, bool>(node, funсOr);
            return result ?? false;
        }

        public static object And(IEvaluatedNode node)
        {
            object result = null;
            if (funсAnd == null)
                funсAnd = new TwoArgsFunction<bool, bool>(boolAnd);            
            result = OperationsTwoArgs<bool, bool>(node, funсAnd);
            return result ?? false;
        }

        public static object Separator(IEvaluatedNode node)
        {
            if (node.LeftBrunch == null)
                return EvaluatorHelper.GetErrorForNode("{0}, отсутствует левая часть выражения!", node);

            // This checks that the left part is an assignment to a symbol and then returns the
            // right part's value; the assignment itself is not evaluated here.
            if (node.LeftBrunch.NodeType != TreeNodeType.Operator || node.LeftBrunch.Value.ToString() != "=")
                return EvaluatorHelper.GetErrorForNode("{0}, левая часть выражения не корректная, должен быть оператор = ", node);

            if (node.LeftBrunch.LeftBrunch == null || node.LeftBrunch.LeftBrunch.NodeType != TreeNodeType.Symbol)
                return EvaluatorHelper.GetErrorForNode("{0} , в левой части выражения отсутствует переменная!", node);

            return ExpressionEvaluate.Evaluate(node.RightBrunch);
        }

        public static object Equate(IEvaluatedNode node)
        {
            if (node.LeftBrunch == null || node.LeftBrunch.NodeType != TreeNodeType.Symbol)
                return EvaluatorHelper.GetErrorForNode("Оператор {0}, левая часть выражения не корректна!", node);

            if (node.RightBrunch == null)
            {
                // A missing right side clears the variable.
                node.LeftBrunch.Value = null;
                return null;
            }

            // The evaluated value is stored in the symbol node's Value and the operator itself
            // returns null; an Exception result would be stored in the same way.
            node.LeftBrunch.Value = ExpressionEvaluate.Evaluate(node.RightBrunch);

            return null;
        }

        #endregion        
    }
}
