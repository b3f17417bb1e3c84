/*
 * Calculates an untyped result for a given expression node.
 */
namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    internal interface INodeCalculation
    {
        object Calculate(IEvaluatedNode node);
    }
}
