/*
 * Byte-backed steps 1 to 4, with Unknown as the zero default.
 */
namespace FinancialAnalysis.Module.Enums
{
    public enum TransitionToUSNStep : byte
    {
        Unknown = 0,
        ReportingYear = 1,
        TransitionParametrs = 2,
        Analysis = 3,
        Result = 4
    }
}
