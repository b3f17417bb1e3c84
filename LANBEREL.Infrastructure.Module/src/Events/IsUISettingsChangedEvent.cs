using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Infrastructure.Module.Events
{
    /// <summary>
    /// Событие об изменении настроек
    /// </summary>
    internal class IsUISettingsChangedEvent : CompositePresentationEvent<IsModuleSettingsChangedEventArg>
    {
    }
}
