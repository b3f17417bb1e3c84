using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Выбрана вкладка реквизиты организации
    /// </summary>
    public class OrgStructTabSelectedEvent : CompositePresentationEvent<OrgStructTabSelectedEventArg>
    {
    }
}
