using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, сообщающее о том, что фильтр документов изменился.
    /// </summary>
    public class ChangedDocumentsFilterEvent : CompositePresentationEvent<IReportingFilter>
    {
        
    }
}
