/*
 * Reads Windows identities: the current user's login, a login's security identifier, and whether
 * the computer's domain can be found.
 */
using System;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Principal;

namespace LANBEREL.Utility.Services
{
    public class WindowsIdentifyService : IWindowsIdentifyService
    {
        public string GetCurrentUserLogin()
        {
            using (var identity = WindowsIdentity.GetCurrent())
                return identity.Name;
        }

        public WindowsUserInfo GetUserInfoByLogin(string login)
        {
            if (string.IsNullOrEmpty(login))
                return null;
            try
            {
                // Translating the account to a SecurityIdentifier resolves the login to its SID
                // string. A login that maps to no account returns null instead of throwing.
                var sid = (SecurityIdentifier)new NTAccount(login).Translate(typeof(SecurityIdentifier));
                return new WindowsUserInfo(login, sid.Value);
            }
            catch (IdentityNotMappedException)
            {
                return null;
            }
        }

        public bool IsActiveDirectoryAvailable()
        {
            try
            {
                // Finding the computer's domain counts as availability. The two caught exceptions
                // become false, and any other exception propagates.
                using (Domain.GetComputerDomain())
                    return true;
            }
            catch (ActiveDirectoryObjectNotFoundException)
            {
                return false;
            }
            catch (ActiveDirectoryOperationException)
            {
                return false;
            }
        }
    }
}
