using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Признак возможности регистрации подключения пользователя к серверу
    /// </summary>
    public class CanRegisterConnectionsChangedEvent : CompositePresentationEvent<bool>
    {
    }
}
