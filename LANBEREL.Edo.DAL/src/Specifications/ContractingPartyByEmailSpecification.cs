/*
 * Specification that matches contracting parties by exact email, but lets everything through when
 * there is nothing to compare.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    internal class ContractingPartyByEmailSpecification : CompositeSpecification<IContractingParty>
    {
        private string _email;

        public ContractingPartyByEmailSpecification(string email)
        {
            _email = email;
        }

        public override bool IsSatisfiedBy(IContractingParty candidate)
        {
            if (string.IsNullOrEmpty(_email))
            {
                // An empty or null filter turns the check off.
                return true;
            }
            if (candidate.Email.IsNull())
            {
                // A party without an email passes any filter.
                return true;
            }

            // Otherwise == is case-sensitive: "A@x" does not match "a@x".
            return (candidate.Email == _email);
        }
    }
}
