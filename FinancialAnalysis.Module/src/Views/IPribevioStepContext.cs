using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Context of the social insurance step: the chosen year and period, and the builder that takes its documents.
    /// </summary>
    public interface IPribevioStepContext : IYearPeriodContext, ITaxAnalysisBuilderPRIBEVIO
    {
    }
}
