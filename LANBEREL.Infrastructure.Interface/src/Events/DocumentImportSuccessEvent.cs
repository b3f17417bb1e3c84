using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.DocumentImport;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие успешного импорта отмеченных декларации/неотправленного письма в хранилище декларации и писем
    /// </summary>
    public class DocumentImportSuccessEvent : CompositePresentationEvent<DocumentImportSuccessEvent>
    {
        /// <summary>
        /// Если ImportedDocInfo не null, то использует параметры события
        /// </summary>
        public IDocumentImportInfo ImportedDocInfo { get; set; }

        /// <summary>
        /// Если IsDocumentValid не null, то использует параметры события
        /// </summary>
        public bool? IsDocumentValid { get; set; }
    }
}
