using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Интерфейс проверяющего сертификатов.
    /// </summary>
    public interface ICertificateChecker
    {
        #region Public methods

        /// <summary>
        /// Проверка сертификата.
        /// </summary>
        /// <param name="cert">Проверяемый сертификат.</param>
        /// <returns>Возвращает результат проверки.</returns>
        CertificateCheckResult Check(X509Certificate2 cert);

        /// <summary>
        /// Проверка сертификата.
        /// </summary>
        /// <param name="cert">Проверяемый сертификат.</param>
        /// <param name="matchThumbprints">Перечень хэшей доверенных сертификатов УЦ</param>
        /// <returns>Возвращает результат проверки.</returns>
        CertificateCheckResult Check(X509Certificate2 cert, string[] matchThumbprints);

        #endregion
    }
}
