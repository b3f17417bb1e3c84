using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие запроса на закрытие приложения
    /// </summary>
    public class CloseApplicationRequestEvent : CompositePresentationEvent<CloseApplicationRequestEventArgs>
    {

    }

    /// <summary>
    /// Аргументы события запроса на закрытие приложения
    /// </summary>
    public class CloseApplicationRequestEventArgs
    {
    }
}
