/*
 * Document check service contract: HasCheckFor tells whether checks exist for a document, and
 * Check runs them, optionally with related documents.
 */
using System.Collections.Generic;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.ControlChecks.CheckResult;

namespace LANBEREL.Pfr.LogicLayer.ControlChecks
{
    public interface IPfrDocumentCheckService
    {
        bool HasCheckFor(IDocument document);
        IEnumerable<IControlCheckResult> Check(IDocument document);
        IEnumerable<IControlCheckResult> Check(IDocument document, IEnumerable<IDocument> relatedDocuments);
    }
}
