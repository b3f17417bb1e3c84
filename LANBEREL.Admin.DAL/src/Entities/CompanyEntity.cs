/*
 * Company entity that keeps its own in-memory list of company users. Entries are added through
 * AddUser and removed by SID through RemoveUser.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using System.Collections.Generic;
using System.Linq;


namespace LANBEREL.Admin.DAL.Entities {
    public class CompanyEntity : ProxyCompanyEntity, ICompany {
        private List<ICompanyUser> _users;


        public CompanyEntity(string ceoCertificateThumbprint) : base(ceoCertificateThumbprint) {
            _users = new List<ICompanyUser>();
        }

        /// <summary>
        /// Exposes the live list, so callers see later additions and removals.
        /// </summary>
        public IEnumerable<ICompanyUser> Users => _users;

        /// <summary>
        /// Wraps the user in a new membership entry and appends it without checking for an existing
        /// one, so the same user can be listed twice.
        /// </summary>
        public ICompanyUser AddUser(IUser user, bool isReadOnly) {
            ICompanyUser result = new CompanyUserEntity(user) {IsReadOnly = isReadOnly};
            _users.Add(result);
            return result;
        }


        /// <summary>
        /// A null or empty SID is ignored. Otherwise only the first entry whose user has that SID
        /// is removed, and an unmatched SID changes nothing.
        /// </summary>
        public void RemoveUser(string securityIdentifier) {
            if (!string.IsNullOrEmpty(securityIdentifier)) {
                var user = _users.FirstOrDefault(x => x.User.SecurityIdentifier == securityIdentifier);

                if (user != null) {
                    _users.Remove(user);
                }
            }
        }
    }
}
