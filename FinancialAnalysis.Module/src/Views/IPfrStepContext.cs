using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Context of the pension fund step: the chosen year and period, and the builder that takes the pension fund documents.
    /// </summary>
    public interface IPfrStepContext : IYearPeriodContext, ITaxAnalysisBuilderPFR
    {
    }
}
