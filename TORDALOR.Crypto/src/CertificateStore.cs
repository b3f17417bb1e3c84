using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto.Services.CertificateProviders;

namespace TORDALOR.Crypto
{
    public static class CertificateStore
    {
        /// <summary>
        /// Сертификат с отпечатком из хранилища "Личные" (<paramref name="personal"/>) или
        /// "Другие пользователи"; null, если его нет. <paramref name="openExistingOnly"/> - не
        /// создавать хранилище: отсутствующее хранилище не содержит сертификатов.
        /// </summary>
        public static X509Certificate2 GetCertificate(string thumbprint, bool personal, bool openExistingOnly)
        {
            return StoreCertificateProvider.Find(thumbprint, personal ? "My" : "AddressBook",
                Properties.Settings.Default.StoreLocation, openExistingOnly);
        }
    }
}
