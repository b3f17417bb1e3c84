using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace TORDALOR.Crypto.Services.CertificateProviders
{
    /// <summary>
    /// Поиск, добавление и удаление сертификатов в хранилищах Windows.
    /// </summary>
    internal static class StoreCertificateProvider
    {
        /// <summary>
        /// Отпечаток без пробелов и прочих знаков, только шестнадцатеричные цифры.
        /// </summary>
        public static string NormalizeThumbprint(string thumbprint)
        {
            return new string((thumbprint ?? string.Empty).Where(System.Uri.IsHexDigit).ToArray()).ToUpperInvariant();
        }

        /// <summary>
        /// Сертификат с отпечатком или null. При <paramref name="openExistingOnly"/> хранилище
        /// не создается, а отсутствующее хранилище не содержит сертификатов.
        /// </summary>
        public static X509Certificate2 Find(string thumbprint, string storeName, StoreLocation location, bool openExistingOnly = false)
        {
            var store = new X509Store(storeName, location);
            try
            {
                try
                {
                    store.Open(OpenFlags.ReadOnly | (openExistingOnly ? OpenFlags.OpenExistingOnly : 0));
                }
                catch (CryptographicException)
                {
                    if (openExistingOnly) return null;
                    throw;
                }
                var found = store.Certificates.Find(X509FindType.FindByThumbprint, NormalizeThumbprint(thumbprint), false);
                return found.Count > 0 ? found[0] : null;
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Сертификат хранилища с тем же открытым ключом, что у <paramref name="certificate"/>, или null.
        /// </summary>
        public static X509Certificate2 FindByPublicKey(X509Certificate2 certificate, string storeName, StoreLocation location)
        {
            var store = new X509Store(storeName, location);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                string publicKey = certificate.GetPublicKeyString();
                return store.Certificates.Cast<X509Certificate2>().FirstOrDefault(c => c.GetPublicKeyString() == publicKey);
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Добавляет сертификат, если его там еще нет.
        /// </summary>
        public static void Add(X509Certificate2 certificate, string storeName, StoreLocation location)
        {
            var store = new X509Store(storeName, location);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0) store.Add(certificate);
            }
            finally
            {
                store.Close();
            }
        }

        public static void Remove(X509Certificate2 certificate, string storeName, StoreLocation location)
        {
            var store = new X509Store(storeName, location);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                store.Remove(certificate);
            }
            finally
            {
                store.Close();
            }
        }
    }
}
