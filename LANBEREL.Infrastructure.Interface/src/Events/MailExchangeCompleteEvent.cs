using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие о завершении обмена
    /// </summary>
    public class MailExchangeCompleteEvent : CompositePresentationEvent<MailExchangeCompleteEvent>
    {
    }
}
