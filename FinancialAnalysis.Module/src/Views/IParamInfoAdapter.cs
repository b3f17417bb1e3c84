/*
 * Read-only description of one parameter for one year: value, points, its КлассФС class and header
 * texts.
 */
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.Module.Views
{
    public interface IParamInfoAdapter
    {
        string Param { get; }
        string ParamHeader { get; }
        int Year { get; }
        double Value { get; }
        double Points { get; }
        КлассФС Class { get; }
        string ClassHeader { get; }
    }
}
