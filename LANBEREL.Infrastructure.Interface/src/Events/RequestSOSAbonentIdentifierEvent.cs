using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос идентификатора абонента спецоператора для организации
    /// </summary>
    public class RequestSOSAbonentIdentifierEvent : CompositePresentationEvent<RequestSOSAbonentIdentifierEventArg>
    {
    }
}
