using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
using LANBEREL.WpfFormEngine.Services.Fuction;
using System.Windows;
using LANBEREL.WpfFormEngine.SyntaxTree;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Выражение в виде дерева. Вычисляет результат с помощью GetResult и уведомляет о его изменении
    /// </summary>
    public class ExpressionValueChangeGetResult : ExpressionValueChangeEvaluate
    {
        public ExpressionValueChangeGetResult(string expression, DependencyObject parent)
            : base(expression, parent)
        {
        }
        /// <summary>
        /// Dependency tracking is the same as in the base class; only the final evaluation differs.
        /// This also runs during base construction.
        /// </summary>
        protected override void Calculate()
        {
            _value = ExpressionEvaluate.GetResult(_node);
        }
    }
}
