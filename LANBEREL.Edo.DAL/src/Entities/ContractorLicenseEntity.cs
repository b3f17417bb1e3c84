/*
 * A contractor license record holding a serial number, an issuing department, and nullable issue
 * and expiry dates; its Identifier comes from BaseEntity and is assigned by
 * ContractingPartyEntity.AddLicense.
 */
using System;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Entities
{
    internal class ContractorLicenseEntity : BaseEntity, IContractorLicense
    {
        public string SerialNumber
        {
            get;
            set;
        }

        public DateTime? IssueDate
        {
            get;
            set;
        }

        public DateTime? ExpireDate
        {
            get;
            set;
        }

        public string IssuingDepartment
        {
            get;
            set;
        }
    }
}
