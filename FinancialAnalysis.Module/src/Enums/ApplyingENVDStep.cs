/*
 * Steps numbered 1 to 5 in a byte; the default value is Unknown.
 */
namespace FinancialAnalysis.Module.Enums
{
    public enum ApplyingENVDStep : byte
    {
        Unknown = 0,
        ReportingYear = 1,
        TransitionParametrs = 2,
        Analysis = 3,
        Calculation = 4,
        Result = 5
    }
}
