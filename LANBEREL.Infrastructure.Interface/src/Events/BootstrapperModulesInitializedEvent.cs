using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, сигнализирующее, что модули завершили инициализацию.
    /// </summary>
    public class BootstrapperModulesInitializedEvent : CompositePresentationEvent<object>
    {
    }
}
