using LANBEREL.Utility.Extensions;
using LANBEREL.Resources;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto.FZ63;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Структура, описывающая результат валидации сертификата.
    /// </summary>
    public struct CertificateCheckResult
    {
        /// <summary>
        /// Флаг успешности проверки. True - если сертификат проходит проверку, False - иначе.
        /// </summary>
        public readonly bool IsValid;

        /// <summary>
        /// Причина, по которой сертификат не действителен.
        /// </summary>
        public readonly string InvalidReason;

        /// <summary>
        /// Создаёт экземпляр структуры CertificateCheckResult.
        /// </summary>
        /// <param name="isValid">Флаг, указывающий, что проверка прошла успешно.</param>
        /// <param name="ivalidReason">Причина провала проверки.</param>
        public CertificateCheckResult(bool isValid, string ivalidReason)
        {
            // default(CertificateCheckResult) gives IsValid false and InvalidReason null.
            IsValid = isValid;
            InvalidReason = ivalidReason;
        }
    }

    /// <summary>
    /// Класс описывающий установленный в системе сертификат.
    /// </summary>
    public class CertificateInfo
    {
        /// <summary>
        /// Stores the values as passed, with no checks.
        /// </summary>
        public CertificateInfo(X509Certificate2 certificate, uint keySpecification, string container, string providerName)
        {
            Certificate = certificate;
            KeySpecification = keySpecification;
            Container = container;
            ProviderName = providerName;
        }

        /// <summary>
        /// Содержимое сертификата.
        /// </summary>
        public X509Certificate2 Certificate { get; private set; }
        /// <summary>
        /// Спецификация ключа. (То, какой алгоритм шифрования используется)
        /// </summary>
        public uint KeySpecification { get; private set; }
        /// <summary>
        /// Имя контейнера ключа.
        /// </summary>
        public string Container { get; private set; }
        /// <summary>
        /// Наименование поставщика(провайдера).
        /// </summary>
        public string ProviderName { get; }
    }
}
