/*
 * Matches document exchanges whose first transaction still has status Created. The test looks only
 * at that transaction and ignores the exchange's own status and any later transactions.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class DirtyDocumentExchange : CompositeSpecification<IDocumentExchange>
    {


        #region ISpecification<IDocumentExchange> Members

        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            return candidate.FirstTransaction.Status == TransactionStatus.Created;
        }

        #endregion
    }
}
