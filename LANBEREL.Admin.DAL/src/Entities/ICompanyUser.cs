/*
 * Contract for one user's membership in a company: the read-only flag and per-module availability
 * flags.
 */
using LANBEREL.Repository.Enums;
using System.Collections.Generic;

namespace LANBEREL.Admin.DAL.Entities
{
    public interface ICompanyUser
    {
        IUser User { get; }

        bool IsReadOnly { get; set; }

        IDictionary<ModuleType, bool> DepartmentsAvailability { get; }
    }
}
