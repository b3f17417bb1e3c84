/*
 * Named group of companies.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class CompanyGroupEntity : BaseEntity, ICompanyGroup
    {
        public CompanyGroupEntity(string groupName)
        {
            // Rejects null, empty or whitespace names and gives each new group a fresh Guid; the
            // GroupName setter does no such check.
            if (groupName.IsNullEmptyOrWhiteSpace())
                throw new ArgumentNullException("groupName can't be null, empty or WhiteSpace");

            GroupName = groupName;
            Identifier = Guid.NewGuid();
        }

        public string GroupName { get; set; }
    }
}
