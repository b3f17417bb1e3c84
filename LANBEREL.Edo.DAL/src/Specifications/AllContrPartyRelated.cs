/*
 * Specification that matches exchanges whose target contracting party has the identifier given at
 * construction.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class AllContrPartyRelated : CompositeSpecification<IDocumentExchange>
    {
        private Guid _contrPartyId;

        public AllContrPartyRelated(Guid contrPartyID)
        {
            _contrPartyId = contrPartyID;
        }

        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            // The candidate's TargetContractingParty must be non-null, or dereferencing it throws.
            return candidate.TargetContractingParty.Identifier == _contrPartyId;
        }
    }
}
