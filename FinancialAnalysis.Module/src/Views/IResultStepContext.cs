using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Context of the result step: builds the analysis from what the earlier steps gathered.
    /// </summary>
    public interface IResultStepContext : ITaxAnalysisContext, ITaxAnalysisBuilderResult
    {
    }
}
