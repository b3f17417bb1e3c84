using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Признак разрешения редактирования генерируемых полей
    /// </summary>
    public class IsAllowEditGeneratedDataChangedEvent : CompositePresentationEvent<bool>
    {
    }
}
