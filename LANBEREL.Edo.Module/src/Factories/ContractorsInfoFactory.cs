/*
 * Flattens a contracting party into a ContractorsInfo record. Legal identifiers, contact data,
 * bank requisites and the legal address are copied into flat properties, and licenses are mapped
 * only when the caller asks for them.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using System.Linq;

namespace LANBEREL.Edo.Module.Factories
{
    /// <summary>
    /// Stateless: each call builds a new ContractorsInfo from the given party and keeps no
    /// reference to earlier results.
    /// </summary>
    internal class ContractorsInfoFactory : IContractorsInfoFactory
    {
        #region Implementation of IContractorsInfoFactory

        /// <summary>
        /// contractor and its LegalInfo are read without null checks. Requisites and
        /// JuridicalAddress are optional: when either is null, every property drawn from it is
        /// null.
        /// </summary>
        public IContractorInfo GetInfo(IContractingParty contractor, bool needLicenses)
        {
            // PhoneNumbers is a deferred LINQ projection over contractor.PhoneNumbers, so it is
            // re-evaluated each time it is enumerated, while Licenses is copied into a list at
            // once. With needLicenses false, Licenses is null rather than an empty list.
            // IsJuridical is true only for LawType.Legal, and Code takes AbonentIdentifier.
            return new ContractorsInfo
            {
                Identifier = contractor.Identifier,
                INN = contractor.LegalInfo.Inn,
                IsJuridical = contractor.LegalInfo.PartyLawType == LawType.Legal,
                KPP = contractor.LegalInfo.Kpp,
                Email = contractor.Email,
                PhoneNumbers = contractor.PhoneNumbers.Select(t => t.PhoneNumber),
                OrganizationName = contractor.LegalInfo.Title,
                IsImporter = contractor.IsImporter,
                IsProvider = contractor.IsProvider,
                Licenses = needLicenses ? contractor.Licenses.Select(
                    l => new ContractorLicenseInfo
                    {
                           ExpireDate = l.ExpireDate,
                           IssueDate = l.IssueDate,
                           IssueDepartment = l.IssuingDepartment,
                           SerialNumber = l.SerialNumber
                    }).ToList() : null,
                BankName = contractor.LegalInfo.Requisites?.BankName,
                Account = contractor.LegalInfo.Requisites?.Account,
                KorrAccount = contractor.LegalInfo.Requisites?.KorrAccount,
                BIK = contractor.LegalInfo.Requisites?.BIK,
                OKPO = contractor.LegalInfo.Requisites?.OKPO,
                OKTMO = contractor.LegalInfo.Requisites?.OKTMO,
                Code = contractor.AbonentIdentifier,
                Index = contractor.JuridicalAddress?.Index,
                Region = contractor.JuridicalAddress?.Region,
                Area = contractor.JuridicalAddress?.Area,
                City = contractor.JuridicalAddress?.City,
                InhabitedLocality = contractor.JuridicalAddress?.InhabitedLocality,
                Street = contractor.JuridicalAddress?.Street,
                Home = contractor.JuridicalAddress?.Home,
                Housing = contractor.JuridicalAddress?.Housing,
                Apartment = contractor.JuridicalAddress?.Apartment
            };
        }

        #endregion
    }
}
