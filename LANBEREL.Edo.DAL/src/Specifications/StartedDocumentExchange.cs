/*
 * Matches document exchanges whose own Status is Started, without looking at transactions.
 * DirtyDocumentExchange instead judges the first transaction's status.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class StartedDocumentExchange : CompositeSpecification<IDocumentExchange>
    {


        #region ISpecification<IDocumentExchange> Members

        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            return candidate.Status == DocumentExchangeStatus.Started;
        }

        #endregion
    }
}
