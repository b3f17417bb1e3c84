using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие для просмотра обмена
    /// </summary>
    internal class ViewLetterEvent : CompositePresentationEvent<ViewLetterEventArgs>
    {
    }
}
