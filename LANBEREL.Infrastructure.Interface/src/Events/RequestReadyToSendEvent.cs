using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие запроса на изменение готовности к отправке
    /// </summary>
    public class RequestReadyToSendEvent : CompositePresentationEvent<RequestReadyToSendEventArg>
    {
    }
}
