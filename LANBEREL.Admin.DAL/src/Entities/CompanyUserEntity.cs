/*
 * Holds one company membership: the user, a read-only flag and a per-module availability map.
 */
using LANBEREL.Repository.Enums;
using System.Collections.Generic;


namespace LANBEREL.Admin.DAL.Entities {
    public class CompanyUserEntity : ICompanyUser {
        public CompanyUserEntity(IUser user) {
            User = user;
        }

        public IUser User { get; }

        /// <summary>
        /// Starts empty and has no setter, so callers fill it through the dictionary itself.
        /// </summary>
        public IDictionary<ModuleType, bool> DepartmentsAvailability { get; } = new Dictionary<ModuleType, bool>();

        public bool IsReadOnly { get; set; }
    }
}
