using LANBEREL.Services.DAL.FinancialReporting;

using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Services.Module.Events
{
	/// <summary>
	/// Событие изменения параметров фильтрации финансовой отчетности
	/// </summary>
	public class FinancialReportingFilterChanged : CompositePresentationEvent<FinancialStatementQueryParam>
	{ }
}
