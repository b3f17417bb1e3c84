/*
 * Specification that matches only document exchanges whose Status is Finished; every other status
 * fails.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class AllCompleteExchanges : CompositeSpecification<IDocumentExchange>
    {
        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            return candidate.Status == DocumentExchangeStatus.Finished;
        }
    }
}
