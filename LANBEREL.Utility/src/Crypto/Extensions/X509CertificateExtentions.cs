/*
 * Finds certificates by thumbprint in the Windows certificate stores, installs certificates into
 * stores, and reads single fields from a certificate's subject name. The public lookups return
 * null for an empty thumbprint and otherwise go through Find, which cleans the thumbprint, opens
 * the store read-only without creating it, and turns a failed open into null. FindAnyCertificate
 * walks the AllStores list for the current user, then for the local machine, and returns the first
 * match. The subject readers decode the subject with one attribute per line and match each line by
 * short name or OID in GetSubjectPart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Utility.Crypto.Extensions
{
    /// <summary>
    /// Поиск и установка сертификатов, разбор имени владельца сертификата
    /// </summary>
    public static class X509CertificateExtentions
    {
        /// <summary>
        /// Search order for FindAnyCertificate: within each location, "My" is checked before the
        /// other stores.
        /// </summary>
        private static readonly string[] AllStores = { "My", "AddressBook", "Root", "CA" };

        /// <summary>
        /// Location for the overloads that take no StoreLocation. The setting is read on every
        /// call, so a changed value applies to the next lookup.
        /// </summary>
        private static StoreLocation DefaultLocation
        {
            get { return TORDALOR.Crypto.Properties.Settings.Default.StoreLocation; }
        }

        /// <summary>
        /// Сертификат с отпечатком из хранилища <paramref name="storeName"/> (размещение из настроек);
        /// null, если его нет.
        /// </summary>
        public static X509Certificate2 FindCertificate(this string thumbprint, string storeName)
        {
            return FindCertificate(thumbprint, storeName, DefaultLocation);
        }

        public static X509Certificate2 FindCertificate(this string thumbprint, StoreName storeName)
        {
            return FindCertificate(thumbprint, storeName.ToString(), DefaultLocation);
        }

        public static X509Certificate2 FindCertificate(this string thumbprint, string storeName, StoreLocation location)
        {
            // Returns null before any store is opened, because Find would throw on a null
            // thumbprint.
            if (string.IsNullOrEmpty(thumbprint))
                return null;
            return Find(thumbprint, storeName, location);
        }

        /// <summary>
        /// Сертификат с отпечатком из любого хранилища ("Личные", "Другие пользователи", корневые и
        /// промежуточные центры) пользователя, затем компьютера; null, если его нет нигде.
        /// </summary>
        public static X509Certificate2 FindAnyCertificate(this string thumbprint)
        {
            if (string.IsNullOrEmpty(thumbprint))
                return null;
            // Current-user stores come first, so a certificate present in both locations is
            // returned from the user's store.
            foreach (var location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                foreach (var storeName in AllStores)
                {
                    var certificate = Find(thumbprint, storeName, location);
                    if (certificate != null)
                        return certificate;
                }
            }
            return null;
        }

        /// <summary>
        /// Помещает сертификат в хранилище <paramref name="storeName"/> пользователя и компьютера,
        /// где его ещё нет.
        /// </summary>
        public static void InstallToAll(this X509Certificate2 certificate, string storeName)
        {
            // Each location's store is opened and closed on its own. If opening the current-user
            // store throws, the finally block still closes it, the exception propagates, and the
            // machine store is not tried.
            foreach (var location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                var store = new X509Store(storeName, location);
                try
                {
                    store.Open(OpenFlags.ReadWrite);
                    // Adds the certificate only when no certificate with its thumbprint is there,
                    // so the store gets no duplicate. Passing false counts matches whether or not
                    // they are valid.
                    if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0)
                        store.Add(certificate);
                }
                finally
                {
                    store.Close();
                }
            }
        }

        /// <summary>
        /// Помещает сертификат в хранилище <paramref name="storeName"/> текущего пользователя, если его там ещё нет.
        /// </summary>
        public static void Install(this X509Certificate2 certificate, string storeName)
        {
            var store = new X509Store(storeName, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0)
                    store.Add(certificate);
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// The certificate with the thumbprint (spaces and case ignored) in an existing store; null otherwise.
        /// </summary>
        private static X509Certificate2 Find(string thumbprint, string storeName, StoreLocation location)
        {
            var normalized = new string(thumbprint.Where(c => !char.IsWhiteSpace(c) && c != '\u200e').ToArray());
            var store = new X509Store(storeName, location);
            try
            {
                // OpenExistingOnly stops a lookup from creating a store. Opening a missing store
                // throws CryptographicException, which the catch below turns into null.
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                var found = store.Certificates.Find(X509FindType.FindByThumbprint, normalized, false);
                // When several certificates match, the first in store order is returned.
                return found.Count > 0 ? found[0] : null;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                // A store that does not exist holds no certificates.
                return null;
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Общее имя (CN) владельца; пустая строка, если его нет.
        /// </summary>
        public static string GetCNFromSubject(this X509Certificate2 certificate)
        {
            // A missing CN or a null certificate gives null here, which becomes an empty string,
            // so callers never get null.
            return GetSubjectPart(certificate, "CN", "2.5.4.3") ?? string.Empty;
        }

        /// <summary>
        /// Должность владельца (T).
        /// </summary>
        public static bool TryGetPositionFromSubject(this X509Certificate2 certificate, out string position)
        {
            position = GetSubjectPart(certificate, "T", "2.5.4.12");
            return !string.IsNullOrEmpty(position);
        }

        /// <summary>
        /// Фамилия (SN), имя и отчество (G = "Имя Отчество") владельца.
        /// </summary>
        public static bool TryGetNamesFromSubject(this X509Certificate2 certificate, out string lastName, out string firstName, out string middleName)
        {
            lastName = GetSubjectPart(certificate, "SN", "2.5.4.4");
            // G is split once at the first space. For example, "Anna Maria Lee" gives firstName
            // "Anna" and middleName "Maria Lee", and "Anna" alone leaves middleName null.
            var given = (GetSubjectPart(certificate, "G", "2.5.4.42") ?? string.Empty)
                .Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            firstName = given.Length > 0 ? given[0] : null;
            middleName = given.Length > 1 ? given[1].Trim() : null;
            // Success needs both a last name and a first name. A missing middle name still returns
            // true.
            return !string.IsNullOrEmpty(lastName) && !string.IsNullOrEmpty(firstName);
        }

        private static string GetSubjectPart(X509Certificate2 certificate, string name, string oid)
        {
            if (certificate == null)
                return null;
            // With UseNewLines each attribute is on its own line, so a comma inside a value does
            // not split it.
            foreach (var part in SplitName(certificate.SubjectName.Decode(X500DistinguishedNameFlags.UseNewLines)))
            {
                var separator = part.IndexOf('=');
                // Skips lines that have no '=' or start with one, since they have no key.
                if (separator <= 0)
                    continue;
                var key = part.Substring(0, separator).Trim();
                // Accepts the short name, the bare OID or the "OID."-prefixed OID, so the field is
                // found whichever form the decoder prints.
                if (key == name || key == oid || key == "OID." + oid)
                    return Unquote(part.Substring(separator + 1).Trim());
            }
            return null;
        }

        private static IEnumerable<string> SplitName(string decoded)
        {
            return decoded.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string Unquote(string value)
        {
            // Strips the outer quotes and turns doubled quotes into single ones. For example,
            // "Smith, J" in quotes becomes Smith, J.
            if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                value = value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
            return value;
        }
    }
}
