/*
 * Specification that matches contracting parties whose Inn contains the filter string as a
 * substring.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    internal class ContractingPartyByInnSpecification : CompositeSpecification<IContractingParty>
    {
        private string _inn;

        public ContractingPartyByInnSpecification(string inn)
        {
            _inn = inn;
        }

        public override bool IsSatisfiedBy(IContractingParty candidate)
        {
            // An empty or null filter matches every party, and so does a party whose Inn is null.
            if (string.IsNullOrEmpty(_inn))
            {
                return true;
            }
            if (candidate.LegalInfo.Inn.IsNull())
            {
                return true;
            }
            // Only the filter is lowercased; the stored Inn is searched as it is, so "123" matches
            // "4512367".
            return candidate.LegalInfo.Inn.Contains(_inn.ToLower());
        }
    }
}
