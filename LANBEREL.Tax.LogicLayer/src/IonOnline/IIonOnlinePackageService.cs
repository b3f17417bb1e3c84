using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Сервис формирования пакетов системы ИОН ОН.
    /// </summary>
    public interface IIonOnlinePackageService
    {
        /// <summary>
        /// Формирование исходящего пакета.
        /// </summary>
        /// <param name="requestContent">Документ запроса.</param>
        /// <param name="signCertificate">Сертификат для подписи.</param>
        /// <returns>Файл пакета.</returns>
        byte[] BuildOutPackage(string requestContent, X509Certificate2 signCertificate);

        /// <summary>
        /// Обработка входящего пакета.
        /// </summary>
        /// <param name="package">Файл пакета.</param>
        /// <param name="signCertificate">Сертификат для проверки подписи.</param>
        /// <returns>
        /// Содержимое ответа.
        /// </returns>
        byte[] GetResponceFromInPackage(byte[] package, X509Certificate2 signCertificate);

        /// <summary>
        /// Обработка входящего пакета.
        /// </summary>
        /// <param name="package">Файл пакета.</param>
        /// <param name="signCertificate">Сертификат для проверки подписи.</param>
        /// <param name="responceName">Имя ответного сообщения.</param>
        /// <returns>
        /// Содержимое ответа.
        /// </returns>
        byte[] GetResponceFromInPackage(byte[] package, X509Certificate2 signCertificate, out string responceName);
    }
}
