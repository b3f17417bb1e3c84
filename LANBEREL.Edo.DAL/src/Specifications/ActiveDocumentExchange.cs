/*
 * Specification that matches document exchanges whose Status is anything other than Finished, the
 * exact complement of AllCompleteExchanges.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class ActiveDocumentExchange : CompositeSpecification<IDocumentExchange>
    {
        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            return candidate.Status != DocumentExchangeStatus.Finished;
        }
    }
}
