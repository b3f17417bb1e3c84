using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto.Services.CertificateProviders;

namespace TORDALOR.Crypto
{
    public static class CertificateHelper
    {
        /// <summary>
        /// Помещает сертификат в хранилище "Личные" (если его там нет).
        /// </summary>
        public static void InstallCertificateInStore(X509Certificate2 certificate, StoreLocation storeLocation)
        {
            StoreCertificateProvider.Add(certificate, "My", storeLocation);
        }

        /// <summary>
        /// Имя криптопровайдера закрытого ключа сертификата или null, если сертификат не
        /// привязан к ключу.
        /// </summary>
        public static string GetProviderName(X509Certificate2 certificate)
        {
            CRYPT_KEY_PROV_INFO info;
            return Key.TryGetProvInfo(certificate, out info) ? info.pwszProvName : null;
        }
    }
}
