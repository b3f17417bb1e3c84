/*
 * Declares two install calls for a certificate, one naming the target store by string and the
 * other by the StoreName enum.
 */
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Установка сертификатов в хранилища
    /// </summary>
    public interface ICertificateInstaller
    {
        void InstallToAll(X509Certificate2 cert, string storeName);

        void InstallIfNeed(X509Certificate2 cert, StoreName storeName);
    }
}
