using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие на просмотр у обмена направления
    ///  ShowAttachmentEventArg -- информация о событии
    /// </summary>
    internal class ShowAttachmentEvent : CompositePresentationEvent<ShowAttachmentEventArg>
    {
        
    }
}
