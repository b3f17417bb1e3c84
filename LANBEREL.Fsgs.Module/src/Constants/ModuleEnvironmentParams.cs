/*
 * Enumerates environment parameter keys; values run from zero in declaration order.
 */
namespace LANBEREL.Fsgs.Module.Constants
{
    public enum ModuleEnvironmentParams
    {
        ReportingCompany,
        CurrentDocumentWorkMode,
        Document,
        DetailedExchange,
        HistoryRecordToView
    }
}
