/*
 * Holds the document info and connection for one import, along with an attachment list that starts
 * empty and is filled by callers through the collection.
 */
namespace LANBEREL.Pfr.Module {
    using LANBEREL.Pfr.Module.Views;
    using LANBEREL.Pfr.DAL.Entities;
    using System.Collections.Generic;
    using LANBEREL.Pfr.LogicLayer.Entities;
    class DocumentImportAdapter : IDocumentImportAdapter {

        public DocumentImportAdapter(IDocumentInfo document, IConnection connection) {
            Document = document;
            Connection = connection;
            Attachments = new List<IDocument>();
        }

        public IDocumentInfo Document { get; }

        public ICollection<IDocument> Attachments { get; }

        public IConnection Connection { get; }
    }
}
