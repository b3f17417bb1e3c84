using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Смена основной открытой страницы
    /// </summary>
    public class MainPageChangedEvent : CompositePresentationEvent<MainPageChangedEventArg>
    {
    }
}
