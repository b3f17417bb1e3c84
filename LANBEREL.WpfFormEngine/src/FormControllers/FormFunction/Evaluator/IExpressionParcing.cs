/*
 * Parses an expression string into an IEvaluatedNode tree.
 */
namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    internal interface IExpressionParcing
    {
        IEvaluatedNode ParcingExpression(string expression);
    }
}
