/*
 * Two risk parts; Tax is zero and therefore the default value.
 */
namespace FinancialAnalysis.Module.Enums
{
    public enum RiskAnalysisPart
    {
        Tax,
        PfrAndPribevio,
    }
}
