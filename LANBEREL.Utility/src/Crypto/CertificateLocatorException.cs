using System;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Ошибка поиска сертификата в хранилище
    /// </summary>
    public class CertificateLocatorException : Exception
    {
        public CertificateLocatorException(string message) : base(message)
        {
        }
    }
}
