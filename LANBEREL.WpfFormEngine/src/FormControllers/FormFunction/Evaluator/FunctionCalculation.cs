using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.WpfFormEngine.Resources;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    /// <summary>
    /// Функции формул. Функция получает свой узел, аргумент - правая ветвь узла; значение
    /// аргумента может быть одним значением или списком значений группы элементов формы.
    /// Ошибки возвращаются значением (EvaluatorException), как и у операторов.
    /// </summary>
    internal static class FunctionCalculation
    {
        /// <summary>
        /// Сумма значений аргумента. Пустые значения пропускаются; если значений нет, результат
        /// пустой; значение, не являющееся числом, - ошибка.
        /// </summary>
        public static object Sum(IEvaluatedNode node)
        {
            object error;
            var values = GetValues(node, out error);
            if (error != null)
                return error;

            var wrong = values.FirstOrDefault(v => !EvaluatorHelper.IsDouble(v));
            if (wrong != null)
                return new EvaluatorException(string.Format(FormEnvironment.GetString("CalculationFunctionError"), node.Symbol, "значение '" + wrong + "' не является числом"), node);

            return values.Count == 0 ? null : (object)values.Sum(v => EvaluatorHelper.ObjectToDouble(v).Value);
        }

        /// <summary>
        /// Количество непустых значений аргумента.
        /// </summary>
        public static object Count(IEvaluatedNode node)
        {
            object error;
            var values = GetValues(node, out error);
            return error ?? (double)values.Count;
        }

        /// <summary>
        /// The non-empty values of the argument: a group's list is taken item by item, a formula
        /// element gives its result. A missing argument or an argument that failed gives the error.
        /// </summary>
        private static List<object> GetValues(IEvaluatedNode node, out object error)
        {
            error = null;
            if (node.RightBrunch == null)
            {
                error = new EvaluatorException(string.Format(FormEnvironment.GetString("FunctionError"), node.Symbol, "не задан аргумент"), node);
                return null;
            }

            var argument = ExpressionEvaluate.GetResult(node.RightBrunch);
            if (argument is Exception)
            {
                error = argument;
                return null;
            }

            return (argument as List<object> ?? new List<object> { argument })
                .Select(FormFunctionHelper.ExtractValue)
                .Where(v => v != null && !(v is string && ((string)v).Trim() == string.Empty))
                .ToList();
        }
    }
}
