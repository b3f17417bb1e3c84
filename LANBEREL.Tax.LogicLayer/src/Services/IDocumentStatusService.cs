/*
 * Sets a document's viewed flag over a connection and tells whether it was exchanged.
 */
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IDocumentStatusService
    {
        void SetViewStatus(IDocument document, bool viewed, IConnection connection);
        bool IsExchangedDocument(IDocument document);
    }
}
