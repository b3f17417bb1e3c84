/*
 * Contract for one check on a document against its related documents, yielding control check
 * results.
 */
using System.Collections.Generic;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.ControlChecks.CheckResult;

namespace LANBEREL.Pfr.LogicLayer.ControlChecks.Check
{
    public interface IDocumentCheck
    {
        IEnumerable<IControlCheckResult> Execute(IDocument document, IEnumerable<IDocument> relatedDocuments);
    }
}
