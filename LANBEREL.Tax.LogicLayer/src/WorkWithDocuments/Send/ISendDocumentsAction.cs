/*
 * Single-method contract: Execute takes signed documents and a progress reporter and returns an
 * OperationStatus.
 */
using System.Collections.Generic;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.LogicLayer.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    public interface ISendDocumentsAction
    {
        OperationStatus Execute(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend);
    }
}
