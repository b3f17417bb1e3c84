using System.Security.Cryptography.X509Certificates;

namespace TORDALOR.Crypto
{
    public static partial class Helper
    {
        /// <summary>
        /// Владелец сертификата может сам зарегистрировать абонента: у сертификата есть закрытый
        /// ключ, которым подписывается прямая аутентификация.
        /// </summary>
        public static bool HaveRightsToRegAbonent(X509Certificate2 certificate)
        {
            return certificate != null && certificate.HasPrivateKey;
        }
    }
}
