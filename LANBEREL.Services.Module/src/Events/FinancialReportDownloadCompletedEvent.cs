using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Services.Module.Events
{
	/// <summary>
	/// Событие загрузки документа
	/// </summary>
	internal class FinancialReportDownloadCompletedEvent : CompositePresentationEvent<FinancialReportDownloadCompletedEvent>
	{ }
}
