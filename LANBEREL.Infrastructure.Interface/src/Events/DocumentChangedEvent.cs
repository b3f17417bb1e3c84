using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие сообщающее об изменении списка записок/документов/писем.
    /// </summary>
    public class DocumentChangedEvent : CompositePresentationEvent<DocumentChangedEventArg>
    {
    }
}
