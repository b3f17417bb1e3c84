/*
 * Byte-backed steps; Result is 6, so values 4 and 5 have no name.
 */
namespace FinancialAnalysis.Module.Enums
{
    public enum PribevioPfrRiskAnalysisStep : byte
    {
        Unknown = 0,
        ReportingYear = 1,
        ReportingsDocuments=2,
        TransitionParametrs = 3,
        Result = 6
    }
}
