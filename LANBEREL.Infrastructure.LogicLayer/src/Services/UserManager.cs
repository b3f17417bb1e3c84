/*
 * Refreshes a stored user's login, display name, email and phones from the directory, looked up by
 * the user's security identifier, and then saves the user. The Guid overload loads the user in a
 * read-only scope that closes before the directory lookup, and the save runs in a separate
 * read-write scope.
 */
using System;
using System.DirectoryServices;
using System.Linq;
using System.Security.Principal;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    /// Обновляет сведения о пользователе (логин, имя, почта, телефоны) из Active Directory по
    /// его SID и сохраняет пользователя.
    /// </summary>
    public class UserManager : IUserManager
    {
        private readonly IInfrastructureUoWService _uowService;
        private readonly IInfrastructureDalFacade _dalFacade;

        public UserManager(IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public void UpdateInfoFromAD(Guid userIdentifier)
        {
            IUser user;
            using (_uowService.GetReadonlyScope())
            {
                // First throws when no user has this identifier.
                user = _dalFacade.Repositories.UserRepository
                    .Query(new UserQuery { Identifier = userIdentifier.ToString() }).First();
            }
            UpdateInfoFromAD(user);
        }

        public void UpdateInfoFromAD(IUser user)
        {
            var sid = new SecurityIdentifier(user.SecurityIdentifier);
            // The login comes from translating the SID to an NT account name; translation throws
            // when the SID cannot be mapped.
            user.Login = sid.Translate(typeof(NTAccount)).Value;

            // The search uses the default directory root and loads only the four listed
            // attributes.
            using (var searcher = new DirectorySearcher(string.Format("(objectSid={0})", sid.Value),
                       new[] { "displayName", "mail", "mobile", "telephoneNumber" }))
            {
                var result = searcher.FindOne();
                // With no directory match the contact fields keep their old values, but the user
                // is still saved with the new login.
                if (result != null)
                {
                    user.DisplayName = GetProperty(result, "displayName");
                    user.Email = GetProperty(result, "mail");
                    user.MobilePhone = GetProperty(result, "mobile");
                    user.OfficePhone = GetProperty(result, "telephoneNumber");
                }
            }

            using (var scope = _uowService.GetReadWriteScope(false))
            {
                _dalFacade.Repositories.UserRepository.Save(user);
                scope.Commit();
            }
        }

        private static string GetProperty(SearchResult result, string name)
        {
            var values = result.Properties[name];
            // A missing attribute yields null and overwrites the stored value; a multi-valued
            // attribute gives only its first value.
            return values.Count > 0 ? values[0].ToString() : null;
        }
    }
}
