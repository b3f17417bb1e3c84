using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие селектирования запроса из дерева запросов
    /// </summary>
    public class ModuleForVerifyRequestSelectedEvent : CompositePresentationEvent<ModuleForVerifyRequestSelectedEventArg>
    {
    }
}
