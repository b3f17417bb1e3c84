/*
 * Plain property holder for ILicense. The validation attributes sit on the interface, and
 * ConnectionEntity.AddLicense creates instances with a new identifier.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Fsrar.DAL.Entities
{
    class LicenseEntity : BaseEntity, ILicense
    {

        #region Свойства

        public String Series { get;  set; }

        public String SerialNumber { get;  set; }

        public DateTime? IssueDate { get;  set; }

        public DateTime? ExpireDate { get;  set; }

        public string TypeCode { get; set; }

        public String IssuingDepartment { get;  set; }

        #endregion
    }
}
