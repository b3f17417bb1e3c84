using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие оповещения об изменениях в настройках модуля
    /// </summary>
    public class IsNavigatedFromModulesSettingsEvent : CompositePresentationEvent<bool>
    {

    }
}
