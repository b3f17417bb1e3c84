/*
 * Adds a certificate to Windows certificate stores. One method passes the work to the InstallToAll
 * extension on the certificate. The other opens a single store at the location taken from
 * Settings.Default and adds the certificate only when no entry with the same thumbprint is already
 * there.
 */
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto.Properties;
using LANBEREL.Utility.Crypto.Extensions;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Класс для установки сертификатов
    /// </summary>
    public class CertificateInstaller : ICertificateInstaller
    {
        /// <summary>
        /// Установка сертификата во все хранилища.
        /// </summary>
        /// <param name="cert">Сертификат</param>
        /// <param name="storeName">Имя хранилища</param>
        public void InstallToAll(X509Certificate2 cert, string storeName)
        {
            cert.InstallToAll(storeName);
        }

        /// <summary>
        /// Установка сертификата в указанный <var>storeName</var>, если его там нет
        /// </summary>
        /// <param name="cert">Сертификат</param>
        /// <param name="storeName">Имя хранилища</param>
        public void InstallIfNeed(X509Certificate2 cert, StoreName storeName)
        {
            X509Store store = null;
            try
            {
                // The store location comes from Settings.Default, not from a parameter, so the
                // same StoreName points at whichever location is configured.
                store = new X509Store(storeName, Settings.Default.StoreLocation);
                store.Open(OpenFlags.ReadWrite);
                // The thumbprint must match exactly, and validOnly is false, so an expired or
                // untrusted copy still counts as present and the add is skipped; a second call
                // with the same certificate adds nothing.
                if (store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false).Count == 0)
                {
                    store.Add(cert);
                }
            }
            finally
            {
                // Close runs even when Open, Find or Add throws; store is still null only if the
                // constructor itself failed.
                if (store != null)
                {
                    store.Close();
                    store = null;
                }
            }
        }
    }
}
