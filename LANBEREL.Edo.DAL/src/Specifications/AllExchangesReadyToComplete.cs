/*
 * Specification that matches unfinished exchanges in which every non-Optional transaction is
 * Commited.
 */
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class AllExchangesReadyToComplete : CompositeSpecification<IDocumentExchange>
    {
        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            if (candidate.Status == DocumentExchangeStatus.Finished)
            {
                return false;
            }
            // All is true on an empty sequence, so an unfinished exchange with no transactions, or
            // with only Optional ones, also matches.
            return candidate.RelatedTransactions.Where(t => t.Status != TransactionStatus.Optional).All(t => t.Status == TransactionStatus.Commited);
        }
    }
}
