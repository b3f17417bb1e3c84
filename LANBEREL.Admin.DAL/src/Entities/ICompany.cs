/*
 * Extends the infrastructure company contract with membership operations. Entries are added per
 * user and removed by the user's SID.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using System.Collections.Generic;

namespace LANBEREL.Admin.DAL.Entities
{
    public interface ICompany : LANBEREL.Infrastructure.DAL.Entities.ICompany
    {
        IEnumerable<ICompanyUser> Users { get; }

        ICompanyUser AddUser(IUser user, bool isReadOnly);

        void RemoveUser(string securityIdentifier);
    }
}
