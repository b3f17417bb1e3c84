/*
 * Holds the message templates and operation names that the crypto layer puts into its exceptions.
 */
namespace TORDALOR.Crypto.Resources
{
    /// <summary>
    /// Тексты сообщений криптографического слоя.
    /// </summary>
    internal static class Text
    {
        /// <summary>
        /// Placeholders are filled by string.Format: here the thumbprint, then the store name; the
        /// other templates take one value, such as a thumbprint or an OID.
        /// </summary>
        public const string CertificateNotFound = "Сертификат с отпечатком {0} не найден в хранилище {1}.";
        public const string NoKeyProviderInfo = "У сертификата {0} нет сведений о контейнере закрытого ключа.";
        public const string NoPrivateKey = "Закрытый ключ сертификата {0} недоступен или его алгоритм не поддерживается.";
        public const string RequestNotFound = "Не найден запрос, по которому выпущен сертификат {0}.";
        public const string UnsupportedAlgorithm = "Алгоритм {0} не поддерживается.";
        public const string SignerCertificateNotFound = "Не найден сертификат подписавшего.";

        /// <summary>
        /// Operation names passed to EnsureNotGost and on into GostProviderNotAvailableException.
        /// </summary>
        public const string SignOperation = "Подпись";
        public const string VerifyOperation = "Проверка подписи";
        public const string EncryptOperation = "Шифрование";
        public const string DecryptOperation = "Расшифрование";
        public const string HashOperation = "Вычисление хэша";
    }
}
