using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Security;

namespace TORDALOR.Crypto
{
    public static class BouncyCastleEx
    {
        /// <summary>
        /// Сертификат в представлении BouncyCastle (для разбора расширений).
        /// </summary>
        public static Org.BouncyCastle.X509.X509Certificate ConvertCertificate(X509Certificate2 certificate)
        {
            return DotNetUtilities.FromX509Certificate(certificate);
        }
    }
}
