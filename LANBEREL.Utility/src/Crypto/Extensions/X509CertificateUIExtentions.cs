using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Utility.Crypto.Extensions
{
    /// <summary>
    /// Показ свойств сертификата
    /// </summary>
    public static class X509CertificateUIExtentions
    {
        /// <summary>
        /// Открывает стандартное окно свойств сертификата.
        /// </summary>
        public static void ShowProperties(this X509Certificate2 certificate)
        {
            X509Certificate2UI.DisplayCertificate(certificate);
        }
    }
}
