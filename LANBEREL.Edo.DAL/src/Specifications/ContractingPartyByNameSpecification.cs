/*
 * Specification that matches contracting parties whose OrganizationName contains the filter,
 * ignoring case.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    internal class ContractingPartyByNameSpecification : CompositeSpecification<IContractingParty>
    {
        private string _name;

        public ContractingPartyByNameSpecification(string name)
        {
            _name = name;
        }

        public override bool IsSatisfiedBy(IContractingParty candidate)
        {
            if (string.IsNullOrEmpty(_name))
            {
                return true;
            }
            // A party with a null OrganizationName passes any filter, so personal names are never
            // looked at here.
            if (candidate.LegalInfo.OrganizationName.IsNull())
            {
                return true;
            }
            
            // Example: the filter "Trade" matches "Best trade Ltd".
            return candidate.LegalInfo.OrganizationName.ToLower().Contains(_name.ToLower());
        }
    }
}
