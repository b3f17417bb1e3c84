/*
 * Factory that returns internal contracting-party specification classes through the public
 * ISpecification interface. It holds no state: each property read and each method call builds a
 * new object around its arguments, so the results can be combined or kept without affecting later
 * calls.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class ContractingPartySpecificationsSet : IContractingPartySpecificationsSet
    {
        #region IContractingPartySpecificationsSet Members
        /// <summary>
        /// Все контрагенты
        /// </summary>
        public ISpecification<IContractingParty> AllContractingParties
        {
            get
            {
                // Matches every party, and a fresh instance is built on each read.
                return new GetAllSpecification<IContractingParty>();
            }
        }

        /// <summary>
        /// Контрагент по идентификатору
        /// </summary>
        public ISpecification<IContractingParty> ById(System.Guid id)
        {
            return new GetByIDSpecification<IContractingParty>(id);
        }

        /// <summary>
        /// Контрагент по ФИО, наименованию организации
        /// </summary>
        public ISpecification<IContractingParty> ByName(string organizationName)
        {
            // The returned specification tests OrganizationName only, and a party without one
            // passes.
            return new ContractingPartyByNameSpecification(organizationName);
        }

        /// <summary>
        /// Контрагент по ИНН
        /// </summary>
        public ISpecification<IContractingParty> ByInn(string inn)
        {
            // Matching is by substring; an empty filter or a missing Inn lets a party through.
            return new ContractingPartyByInnSpecification(inn);
        }

        /// <summary>
        /// Контрагент по email
        /// </summary>
        public ISpecification<IContractingParty> ByEmail(string email)
        {
            // Comparison is exact and case-sensitive; an empty filter or a missing email passes.
            return new ContractingPartyByEmailSpecification(email);
        }

        /// <summary>
        /// Контрагент по наименованию и инн
        /// </summary>
        public ISpecification<IContractingParty> ByNameByInn(string organizationName, string inn)
        {
            // Both filters must pass, and the name test falls back to the full personal name when
            // OrganizationName is null.
            return new ContractingPartyByNameByInnSpecification(organizationName, inn);
        }

        /// <summary>
        /// Контрагент по идентификатору абонента
        /// </summary>
        public ISpecification<IContractingParty> ByAbonentIdentifire(string identifire)
        {
            return new ContractingPartyByAbonentIdentifireSpecification(identifire);
        }
        #endregion
    }
}
