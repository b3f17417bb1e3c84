using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос на получение списка активных пакетов
    /// </summary>
    public class RequestSendedPackagesEvent : CompositePresentationEvent<RequestSendedPackagesEventArg>
    {
    }
}
