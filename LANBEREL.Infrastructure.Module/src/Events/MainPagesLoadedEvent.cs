using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Module.Events
{
    /// <summary>
    /// Событие об окончании загрузки(инициализации) страниц модулей учёта
    /// </summary>
    public class MainPagesLoadedEvent: CompositePresentationEvent<object>
    {

    }
}
