using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие на просмотр направлений обмена
    /// ShowDocumentAttachmentsEventArg - информация о событии
    /// </summary>
    internal class ShowDocumentAttachmentsEvent : CompositePresentationEvent<ShowDocumentAttachmentsEventArg>
    {
       
    }
}
