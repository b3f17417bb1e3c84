using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие изменения готовности к отправке
    /// </summary>
    public class ReadyToSendChangedEvent : CompositePresentationEvent<ReadyToSendChangedEvent>
    {
    }
}
