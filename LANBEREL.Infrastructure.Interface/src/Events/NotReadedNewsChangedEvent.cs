using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Изменилось количество непрочитанных новостей
    /// </summary>
    public class NotReadedNewsChangedEvent : CompositePresentationEvent<int>
    {
    }
}
