using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос на переход к отчету "Документы, требующие корректировки"
    /// </summary>
    public class NavigateToDirtyDocumentsRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
