/*
 * Keys for values the module keeps in its environment, such as the reporting company and selected
 * period.
 */
namespace LANBEREL.Pribevio.Module.Constants
{
	public enum ModuleEnvironmentParams
	{
		ReportingCompany,
		SelectedFormInfo,
		SelectedReportingPeriod,
		HistoryRecordToView,
        DetailedExchange,
        RequrementDocument
	}
}
