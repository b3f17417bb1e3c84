/*
 * Filter values for a connection query; the members are nullable or reference types, and since
 * this is a struct a default instance has every member null, so an unset filter stays distinct
 * from false or an empty value.
 */
using System;
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.DAL
{
    public struct FsgsConnectionQueryParam
    {
        public String Identifier { get; set; }

        public Guid[] ConnectionIdentifiers { get; set; }

        public Guid[] CompanyIdentifiers { get; set; }

        public Guid? DepartmentIdentifier { get; set; }

        public Boolean? ForArchiveCompany { get; set; }

        public Boolean? CanExchangeMail { get; set; }

        public Boolean? IsAvailable { get; set; }

        public String Okpo { get; set; }

        public String Inn { get; set; }

        public Boolean? AllowSync { get;  set; }

        public String Email { get; set; }

        public Guid? RepresentedForCompanyIdentifier { get; set; }
    }
}
