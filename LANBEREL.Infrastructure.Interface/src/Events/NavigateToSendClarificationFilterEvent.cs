using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие перехода к фильтру уточнений в отправленных уточнениях
    /// </summary>
    public class NavigateToSendClarificationFilterEvent : CompositePresentationEvent<ModuleType>
    {
    }
}
