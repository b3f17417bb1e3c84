using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос сообщения об организация с не полученными квитанциями
    /// </summary>
    public class CompaniesWithNotReceivedMessagesRequestEvent : CompositePresentationEvent<CompaniesWithNotReceivedMessagesRequestEventArg>
    {
    }
}
