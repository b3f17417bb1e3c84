/*
 * Describes a document change in one of two shapes: an updated document with an optional send
 * flag, or the identifier of a removed document.
 */
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class DocumentChangedEventArg
    {            
        public IDocumentInfo DocumentInfo;        
        public string RemovedDocumentIdentifier;        
        public bool? IsSended;

        /// <summary>
        /// Leaves RemovedDocumentIdentifier null; IsSended stays null unless the caller passes a
        /// value.
        /// </summary>
        public DocumentChangedEventArg(IDocumentInfo documentInfo, bool? isSended = null): base()
        {
            DocumentInfo = documentInfo;
            IsSended = isSended;
        }

        /// <summary>
        /// Removal form: DocumentInfo and IsSended stay null.
        /// </summary>
        public DocumentChangedEventArg(string removedDocumentIdentifier):base()
        {
            RemovedDocumentIdentifier = removedDocumentIdentifier;
        }        
   }
}
