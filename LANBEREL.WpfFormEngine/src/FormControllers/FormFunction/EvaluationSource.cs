namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Источник данных, значение которого - результат вычисления выражения
    /// </summary>
    public class EvaluationSource : EvaluateObject, ISettersSource, ISetParent
    {
        /// <summary>
        /// The result of the expression; a formula element gives its function's value.
        /// </summary>
        public object GetValue()
        {
            return FormFunctionHelper.ExtractValue(GetEvaluate());
        }
    }
}
