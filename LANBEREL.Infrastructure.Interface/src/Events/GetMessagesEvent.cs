using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие команды на получение сообщений 
    /// </summary>
    public class GetMessagesEvent : CompositePresentationEvent<GetMessagesEventArg>
    {

    }
}
