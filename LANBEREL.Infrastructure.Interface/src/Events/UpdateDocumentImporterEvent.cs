using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, сигнализирующее, что параметры загрузчика документов обновились.
    /// </summary>
    public class UpdateDocumentImporterEvent : CompositePresentationEvent<object>
    {
    }
}
