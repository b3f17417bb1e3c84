using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Context of the tax declarations step: the chosen year and period, and the builder that takes the declarations.
    /// </summary>
    public interface IZendatraStepContext : IYearPeriodContext, ITaxAnalysisBuilderZENDATRA
    {
    }
}
