using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос на переход к конкретному учету отчету\аналитической записки
    /// </summary>
    public class NavigateToReportingRequestedEvent : CompositePresentationEvent<NavigateToReportingRequestedArgs>
    {
    }
}
