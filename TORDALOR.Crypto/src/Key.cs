using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto.Intls;
using TORDALOR.Crypto.Resources;
using TORDALOR.Crypto.Services.CertificateProviders;

namespace TORDALOR.Crypto
{
    /// <summary>
    /// Привязка сертификата к контейнеру закрытого ключа (свойство CERT_KEY_PROV_INFO_PROP_ID).
    /// </summary>
    public static class Key
    {
        /// <summary>
        /// Сведения о контейнере ключа сертификата с отпечатком <paramref name="thumbprint"/> из
        /// хранилища <paramref name="storeName"/>. Параметры провайдера (rgProvParam) не
        /// переносятся.
        /// </summary>
        public static CRYPT_KEY_PROV_INFO GetCRYPT_KEY_PROV_INFO(string thumbprint, string storeName, StoreLocation storeLocation)
        {
            var certificate = StoreCertificateProvider.Find(thumbprint, storeName, storeLocation);
            if (certificate == null) throw new CertificateNotFoundException(StoreCertificateProvider.NormalizeThumbprint(thumbprint), storeName);

            CRYPT_KEY_PROV_INFO info;
            if (!TryGetProvInfo(certificate, out info)) throw new CryptographicException(string.Format(Text.NoKeyProviderInfo, certificate.Thumbprint));
            return info;
        }

        /// <summary>
        /// Привязывает сертификат (его контекст в памяти) к контейнеру ключа.
        /// </summary>
        public static void SetCRYPT_KEY_PROV_INFO(X509Certificate2 certificate, CRYPT_KEY_PROV_INFO info)
        {
            if (!NativeMethods.CertSetCertificateContextProperty_CRYPT_KEY_PROV_INFO(certificate.Handle,
                    (uint)CertPropId.CERT_KEY_PROV_INFO_PROP_ID, 0, ref info))
            {
                throw new CryptographicException(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// Сведения о контейнере ключа из контекста сертификата; false, если привязки нет.
        /// </summary>
        internal static bool TryGetProvInfo(X509Certificate2 certificate, out CRYPT_KEY_PROV_INFO info)
        {
            info = default(CRYPT_KEY_PROV_INFO);
            uint size = 0;
            uint propertyId = (uint)CertPropId.CERT_KEY_PROV_INFO_PROP_ID;
            if (!CryptoApi.CertGetCertificateContextProperty(certificate.Handle, propertyId, IntPtr.Zero, ref size)) return false;

            IntPtr buffer = Marshal.AllocHGlobal((int)size);
            try
            {
                if (!CryptoApi.CertGetCertificateContextProperty(certificate.Handle, propertyId, buffer, ref size)) return false;
                info = (CRYPT_KEY_PROV_INFO)Marshal.PtrToStructure(buffer, typeof(CRYPT_KEY_PROV_INFO));
                info.cProvParam = 0;
                info.rgProvParam = IntPtr.Zero;
                return true;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
