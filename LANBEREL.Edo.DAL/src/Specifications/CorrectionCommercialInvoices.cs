/*
 * Specification that matches exchanges holding at least one document of type
 * CorrectionCommercialInvoice in any related transaction.
 */
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    /// <summary>
    /// Обмен, содержащий корректировочные счета-фактуры
    /// </summary>
    public class CorrectionCommercialInvoices : CompositeSpecification<IDocumentExchange>
    {
        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            // The exchange's own Type is not checked, only the documents inside it.
            return candidate.RelatedTransactions.Any(t => t.RelatedDocuments.Any(d=>d.Type==DocumentType.CorrectionCommercialInvoice)); 
        }
    }
}
