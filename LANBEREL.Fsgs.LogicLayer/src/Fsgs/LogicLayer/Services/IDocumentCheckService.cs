/*
 * Runs control checks and returns IControlCheckResult entries, either for a stored document or for
 * a statistical report checked against a related connection given by Guid.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Document;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public interface IDocumentCheckService
    {
        IEnumerable<IControlCheckResult> Check(IDocument document);

        IEnumerable<IControlCheckResult> Check(IStatisticalReport report, System.Guid relatedConnectionIdentifier);
    }
}
