/*
 * Three result states; TinyReport is zero, so it is the default.
 */
namespace FinancialAnalysis.Module.Enums
{
    public enum ResultPartState
    {
        TinyReport,
        Creditworthiness,
        ExtendedReport,
    }
}
