/*
 * Exception type that only carries a message and, in the second constructor, an inner cause; both
 * go unchanged to Exception.
 */
using System;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Ошибка проверки сертификата сервера обмена
    /// </summary>
    public class ServerCertificateErrorException : Exception
    {
        public ServerCertificateErrorException(string message) : base(message)
        {
        }

        public ServerCertificateErrorException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
