using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие отмены изменений в настройках модуля
    /// </summary>
    public class DiscardSettingsChangesEvent : CompositePresentationEvent<DiscardSettingsChangesEvent>
    {
		
    }
}
