/*
 * Specification that matches contracting parties whose AbonentIdentifier equals the string given
 * at construction.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    internal class ContractingPartyByAbonentIdentifireSpecification : CompositeSpecification<IContractingParty>
    {
        private string _abonentIdentifire;

        public ContractingPartyByAbonentIdentifireSpecification(string abonentIdentifire)
        {
            _abonentIdentifire = abonentIdentifire;
        }

        public override bool IsSatisfiedBy(IContractingParty candidate)
        {
            // string.Equals here is ordinal and case-sensitive; a null AbonentIdentifier on the
            // candidate throws, and a null filter matches nothing.
            return (candidate.AbonentIdentifier.Equals(_abonentIdentifire));
        }
    }
}
