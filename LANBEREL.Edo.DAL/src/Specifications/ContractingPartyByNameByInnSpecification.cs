/*
 * Specification that matches contracting parties passing both an INN substring test and a name
 * substring test, each ignoring case and each skipped when its filter is empty.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    internal class ContractingPartyByNameByInnSpecification : CompositeSpecification<IContractingParty>
    {
        private string _name;
        private string _inn;

        public ContractingPartyByNameByInnSpecification(string name, string inn)
        {
            _name = name;
            _inn = inn;
        }

        public override bool IsSatisfiedBy(IContractingParty candidate)
        {
            // Null name parts concatenate as empty strings; for example, LastName "X", FirstName
            // null and MiddleName "Z" give "X  Z".
            string fio = candidate.LegalInfo.LastName + ' ' + candidate.LegalInfo.FirstName + ' ' + candidate.LegalInfo.MiddleName;
            if (string.IsNullOrEmpty(_inn) || candidate.LegalInfo.Inn.IsNull() || candidate.LegalInfo.Inn.ToLower().Contains(_inn.ToLower()))
            {
                // && binds tighter than ||, so the full personal name is searched only when
                // OrganizationName is null; otherwise OrganizationName alone is searched.
                if (string.IsNullOrEmpty(_name) || candidate.LegalInfo.OrganizationName.IsNull() && fio.ToLower().Contains(_name.ToLower()) || candidate.LegalInfo.OrganizationName.IsNotNull() && candidate.LegalInfo.OrganizationName.ToLower().Contains(_name.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
