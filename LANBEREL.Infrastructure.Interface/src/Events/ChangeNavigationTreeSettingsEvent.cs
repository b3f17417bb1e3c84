using System;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события на изменение фильтра навигации
    /// </summary>
    public class ChangeNavigationTreeSettingsEvent : CompositePresentationEvent<EventArgs>
    {
    }
}
