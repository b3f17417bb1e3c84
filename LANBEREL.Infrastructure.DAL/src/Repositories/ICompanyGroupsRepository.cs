/*
 * Declares storage for company groups that only adds, removes and enumerates all groups, with no
 * lookup by key.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    public interface ICompanyGroupsRepository
    {
        void Add(ICompanyGroup companyGroup);
        void Remove(ICompanyGroup companyGroup);
        IEnumerable<ICompanyGroup> GetAll();
    }
}
