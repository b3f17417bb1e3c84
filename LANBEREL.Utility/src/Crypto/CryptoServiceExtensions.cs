using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Utility.Crypto
{
    public static class CryptoServiceExtensions
    {
        /// <summary>
        /// Проверяет подпись; <paramref name="signatureCert"/> получает сертификат подписанта.
        /// </summary>
        public static void VerifySign(this ICryptoService service, Stream data, Stream signature, out X509Certificate2 signatureCert)
        {
            signatureCert = null;
            service.VerifySign(data, signature, ref signatureCert);
        }

        /// <summary>
        /// Подписывает поток сертификатом из хранилища "Личные"; алгоритм хэширования выбирается
        /// по алгоритму ключа сертификата.
        /// </summary>
        public static byte[] GetSign(this ICryptoService service, Stream data, string signerThumbprint)
        {
            var certificate = service.CertLocator.FindMyCert(signerThumbprint);
            return service.GetSign(data, signerThumbprint, GetDigestAlgorithm(certificate));
        }

        /// <summary>
        /// Алгоритм хэширования, парный алгоритму ключа сертификата: ГОСТ Р 34.11-94 для ГОСТ Р 34.10-2001,
        /// ГОСТ Р 34.11-2012 256/512 для ГОСТ Р 34.10-2012 256/512, иначе SHA-256.
        /// </summary>
        public static Oid GetDigestAlgorithm(X509Certificate2 certificate)
        {
            var keyAlgorithm = certificate != null ? certificate.PublicKey.Oid.Value : null;
            switch (keyAlgorithm)
            {
                case "1.2.643.2.2.19":
                    return new Oid("1.2.643.2.2.9");
                case "1.2.643.7.1.1.1.1":
                    return new Oid("1.2.643.7.1.1.2.2");
                case "1.2.643.7.1.1.1.2":
                    return new Oid("1.2.643.7.1.1.2.3");
                default:
                    return new Oid("2.16.840.1.101.3.4.2.1");
            }
        }
    }
}
