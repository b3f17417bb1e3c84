using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto.Resources;
using TORDALOR.Crypto.Services.CertificateProviders;

namespace TORDALOR.Crypto
{
    public static class Enroller
    {
        /// <summary>
        /// Устанавливает выпущенный удостоверяющим центром сертификат (base64 DER): находит в
        /// хранилище "Request" запрос с тем же открытым ключом, привязывает сертификат к его
        /// контейнеру ключа, помещает сертификат в "Личные" и удаляет запрос.
        /// </summary>
        public static void InstallCertificate(string certificateBase64)
        {
            var certificate = new X509Certificate2(Convert.FromBase64String(certificateBase64));
            var location = Properties.Settings.Default.StoreLocation;

            var request = StoreCertificateProvider.FindByPublicKey(certificate, "Request", location);
            if (request == null) throw new CryptographicException(string.Format(Text.RequestNotFound, certificate.Thumbprint));

            CRYPT_KEY_PROV_INFO info;
            if (!Key.TryGetProvInfo(request, out info)) throw new CryptographicException(string.Format(Text.NoKeyProviderInfo, request.Thumbprint));

            Key.SetCRYPT_KEY_PROV_INFO(certificate, info);
            StoreCertificateProvider.Add(certificate, "My", location);
            StoreCertificateProvider.Remove(request, "Request", location);
        }
    }
}
