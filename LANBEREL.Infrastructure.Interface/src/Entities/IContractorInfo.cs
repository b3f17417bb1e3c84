/*
 * Read-write contract for a contractor record: tax and registration codes, person name parts, bank
 * details, address, contacts, importer and provider flags, licenses and a Guid identifier.
 */
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    public interface IContractorInfo
    {
        #region Public properties

        bool Archived { get; set; }
        string INN { get; set; }
        string KPP { get; set; }
        string OrganizationName { get; set; }
        string Ogrn { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string MiddleName { get; set; }
        string BIK { get; set; }
        string BankName { get; set; }
        string Account { get; set; }
        string KorrAccount { get; set; }

        /// <summary>
        /// IsJuridical sits beside both OrganizationName and the person name parts, so every record
        /// has both sets of fields.
        /// </summary>
        bool IsJuridical { get; set; }
        /// <summary>
        /// The address block has structured parts plus a single ForeignAddress string, and
        /// AddressType is either Russian or Foreign.
        /// </summary>
        AddressType AddressType { get; set; }

        string Index { get; set; }
        string Region { get; set; }
        string Area { get; set; }
        string City { get; set; }
        string InhabitedLocality { get; set; }
        string Street { get; set; }
        string Home { get; set; }
        string Housing { get; set; }
        string Apartment { get; set; }
        string Country { get; set; }
        string ForeignAddress { get; set; }

        /// <summary>
        /// A record can hold several phone numbers but only one Email.
        /// </summary>
        IEnumerable<string> PhoneNumbers { get; set; }
        string Email { get; set; }
        string OKPO { get; set; }

        bool IsImporter { get; set; }
        bool IsProvider { get; set; }

        IEnumerable<ContractorLicenseInfo> Licenses { get; set; }
        
        string OKTMO { get; set; }

        string Code { get; set; }

        System.Guid Identifier { get; set; }

        #endregion
    }
}
