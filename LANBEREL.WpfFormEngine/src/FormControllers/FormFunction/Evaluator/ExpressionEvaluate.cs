/*
 * Evaluates an expression tree node by node. Literal, symbol, variable and string nodes return
 * their stored Value, and constant nodes map a fixed set of names to values. Operators and
 * functions are computed by reflection. An operator's text is mapped through EvaluatorHelper to a
 * method name on OperatorCalculation, while a function's Symbol names a method on
 * FunctionCalculation directly. The chosen method receives the node itself, so it evaluates the
 * branches it needs.
 */
using System;
using System.Linq;
using System.Reflection;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    public static class ExpressionEvaluate
    {
        private static Type _operatorsCalcType;
        private static Type _functionsCalcType;

        static ExpressionEvaluate()
        {
            _operatorsCalcType = typeof(OperatorCalculation);
            _functionsCalcType = typeof(FunctionCalculation);
        }

        /// <summary>
        /// A null node and an InValid node both give null.
        /// </summary>
        public static object Evaluate(IEvaluatedNode node)
        {
            object value = null;
            if (node == null)
                return null;

            switch (node.NodeType)
            {
                case TreeNodeType.Literal:
                    value = node.Value;
                    break;
                case TreeNodeType.Symbol:
                case TreeNodeType.Variable:
                case TreeNodeType.String:
                    value = node.Value;
                    break;
                case TreeNodeType.Operator:
                    value = CalculateOperator(node);
                    break;
                case TreeNodeType.Function:
                    value = CalculateFunction(node);
                    break;
                case TreeNodeType.Const:
                    value = GetConstanValue(node);
                    break;
                case TreeNodeType.InValid:
                default:
                    break;
            }

            return value;
        }

        public static object GetResult(IEvaluatedNode node)
        {
            return FormFunctionHelper.ExtractValue(ExpressionEvaluate.Evaluate(node));
        }


        /// <summary>
        /// For a node whose Value is "+", the method name comes from the operators document, and
        /// that method is invoked with the node. When the operator has no function name or no
        /// matching method is found, an Exception is returned as the result instead of being
        /// thrown.
        /// </summary>
        private static object CalculateOperator(IEvaluatedNode node)
        {
            object res = null;
            string oper = Convert.ToString(node.Value);
            string funcName = EvaluatorHelper.GetOperatorFuncName(oper);
            if (funcName != null)
            {
                // GetMethods lists public methods only. The first one that returns object and
                // takes a single IEvaluatedNode is used, and it must be static because Invoke gets
                // a null target.
                var priorBBMethod = _operatorsCalcType.GetMethods().Where(e => e.Name == funcName
                                                                                && e.ReturnType == typeof(Object)
                                                                                && e.GetParameters().Count() == 1
                                                                                && e.GetParameters().First().ParameterType == typeof(IEvaluatedNode)).FirstOrDefault();

                if (priorBBMethod != null)
                    res = priorBBMethod.Invoke(null, new[] { (node) });
                else
                    res = new Exception("Подходящий Метод " + funcName + " в классе " + _operatorsCalcType.FullName + " не найден");
            }
            else
            {
                res = new Exception("Оператору " + oper + " не заданна функция расчета");
            }

            return res;
        }

        private static object CalculateFunction(IEvaluatedNode node)
        {
            object res = null;
            string func = Convert.ToString(node.Symbol);

            // A null Symbol gives a null result. A name with no matching method throws here,
            // unlike operators.
            if (func != null)
            {
                var priorBBMethod = _functionsCalcType.GetMethods().Where(e => e.Name == func
                                                                             && e.ReturnType == typeof(Object)
                                                                             && e.GetParameters().Count() == 1
                                                                              && e.GetParameters().First().ParameterType == typeof(IEvaluatedNode)).FirstOrDefault();

                if (priorBBMethod != null)
                    res = priorBBMethod.Invoke(null, new[] { (node) });
                else
                    throw new Exception("Не найден подходящий метод " + func + " в классе " + _functionsCalcType.FullName);
            }
            return res;
        }

        private static object GetConstanValue(IEvaluatedNode node)
        {
            object res = null;
            // "this" and "current" return whatever Value was set on the node elsewhere; unknown
            // names give null.
            switch (node.Symbol)
            {
                case "null": return null;
                case "this": return node.Value;
                case "empty": return String.Empty;
                case "true": return true;
                case "false": return false;
                case "current": return node.Value;
                default: return res;
            }
        }

    }
}
