/*
 * Translates between Windows account names and SID strings with the System.Security.Principal
 * types. Both directions catch every exception and return an empty string instead, so callers must
 * treat an empty result as "not resolved".
 */
using System;
using System.Security.Principal;


namespace LANBEREL.Admin.DAL.Converters {
    public class UserNameToSecurityIdentifierConverter {
        public static string GetUserName(string SID) {
            try {
                // An unknown SID or malformed SID string throws here and ends in the empty-string
                // return.
                var out1 = new SecurityIdentifier(SID).Translate(typeof (NTAccount));
                return out1.ToString();
            } catch (Exception) {
                return "";
            }
        }

        public static string GetSecurityIdentifier(string Name) {
            SecurityIdentifier U;
            try {
                // A name without a backslash is translated as it stands. A name such as
                // "DOMAIN\\account" is split at its first backslash into domain "DOMAIN" and
                // account "account". A null name throws on IndexOf and also returns empty.
                if (Name.IndexOf('\\') == -1) {
                    U = new NTAccount(Name).Translate(typeof (SecurityIdentifier)) as SecurityIdentifier;
                } else {
                    U = new NTAccount(Name.Substring(0, Name.IndexOf('\\')), Name.Substring(Name.IndexOf('\\') + 1)).
                        Translate(typeof (SecurityIdentifier)) as SecurityIdentifier;
                }
                return U.ToString();
            } catch (Exception) {
                return "";
            }
        }
    }
}
