using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, сигнализирующее, что основная форма приложения загрузилась
    /// </summary>
    public class ShellLoadedEvent : CompositePresentationEvent<ShellLoadedEvent>
    {
    }
}
