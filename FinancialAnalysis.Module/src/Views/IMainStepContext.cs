/*
 * Adds a settable year and PeriodType to the tax analysis context.
 */
using FinancialAnalysis.Module.Enums;

namespace FinancialAnalysis.Module.Views
{
    public interface IMainStepContext : ITaxAnalysisContext
    {
        int Year { get; set; }

        PeriodType Period { get; set; }
    }
}
