using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие запроса списка документов
    /// </summary>
    public class DisplayDocumentsEvent : CompositePresentationEvent<System.Collections.Generic.IEnumerable<IDocumentInfo>>
    {
    }
}
