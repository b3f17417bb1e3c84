using System;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Reads attributes of a domain account from its directory entry.
    /// </summary>
    public static class PrincipalExtension
    {
        /// <summary>
        /// The text of the directory attribute <paramref name="propertyName"/> (e.g. "Name", "Title")
        /// of the principal's entry; empty when the entry holds no value for it.
        /// </summary>
        public static string GetProperty(this Principal principal, string propertyName)
        {
            var entry = (DirectoryEntry)principal.GetUnderlyingObject();
            return Convert.ToString(entry.Properties[propertyName].Value);
        }
    }
}
