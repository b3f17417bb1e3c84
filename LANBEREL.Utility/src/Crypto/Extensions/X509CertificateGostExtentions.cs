using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Utility.Crypto.Extensions
{
    /// <summary>
    /// Алгоритм открытого ключа сертификата.
    /// </summary>
    public static class X509CertificateGostExtentions
    {
        /// <summary>
        /// Ключ ГОСТ Р 34.10-2012 длиной 256 бит.
        /// </summary>
        public static bool IsGost_R3410_2012_256(this X509Certificate2 certificate)
        {
            return certificate != null && certificate.PublicKey.Oid.Value == "1.2.643.7.1.1.1.1";
        }

        /// <summary>
        /// Ключ ГОСТ Р 34.10-2012 длиной 512 бит.
        /// </summary>
        public static bool IsGost_R3410_2012_512(this X509Certificate2 certificate)
        {
            return certificate != null && certificate.PublicKey.Oid.Value == "1.2.643.7.1.1.1.2";
        }
    }
}
