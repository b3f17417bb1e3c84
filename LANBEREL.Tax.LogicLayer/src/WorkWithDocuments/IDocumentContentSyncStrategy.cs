/*
 * Synchronises content between a main document and the documents included in it;
 * IDocumentContentSyncFactory picks the strategy by KND and version.
 */
using LANBEREL.Tax.DAL.Entities;
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Синхронизация содержимого документов.
    /// </summary>
    public interface IDocumentContentSyncStrategy
    {
        void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments);
    }
}
