using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, вызывающее при возникновении ошибок в утилитах разработчика
    /// </summary>
    public class DocumentErrorEvent : CompositePresentationEvent<DocumentErrorEventArgs>
    {
    }
}
