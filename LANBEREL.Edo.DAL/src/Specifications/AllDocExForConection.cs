/*
 * Specification that matches document exchanges whose associated connection carries the Guid
 * passed to the constructor.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class AllDocExForConection : CompositeSpecification<IDocumentExchange>
    {
        private Guid _connectionId;

        public AllDocExForConection(Guid connId)
        {
            _connectionId = connId;
        }

        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            // Comparison is by Identifier value, and AssociatedConnection must be non-null.
            return candidate.AssociatedConnection.Identifier == _connectionId;
        }
    }
}
