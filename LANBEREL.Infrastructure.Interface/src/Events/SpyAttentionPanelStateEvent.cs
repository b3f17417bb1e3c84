using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие изменения состояния подглядки в окне
    /// </summary>
    public class SpyAttentionPanelStateEvent : CompositePresentationEvent<bool>
    {
    }
}
