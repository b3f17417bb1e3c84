/*
 * Four tax analysis parts; AccruedTaxes, being zero, is the default.
 */
namespace FinancialAnalysis.Module.Enums
{
    public enum TaxAnalysisPart
    {
        AccruedTaxes,
        TransitionToUSN,
        ApplyingENVD,
        RiskAnalysis,
    }
}
