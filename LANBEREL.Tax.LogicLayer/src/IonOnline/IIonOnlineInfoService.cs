using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Информационный сервис системы ИОН ОН.
    /// </summary>
    public interface IIonOnlineInfoService
    {
        /// <summary>
        /// Получение адреса ИОН для указанного НО (из настроек).
        /// </summary>
        /// <param name="taxCode">Код налогового органа.</param>
        /// <returns>
        /// Адрес ИОН, например https://host.ru/zendatra-site/inf/request-document/ но берется только название https://host.ru/ остальное пополняется, при подключении к серверу.
        /// </returns>
        IIonAddressInfo GetIONOnlineAddressForTax(string taxCode);

        /// <summary>
        /// Сертификат ФСРАР для проверки подписи входящих сообщений.
        /// Поиск по субъектам выгрузки ИОН, вернет первый не просроченный.
        /// </summary>
        /// <returns>Сертификат для проверки подписи входящих сообщений.</returns>
        X509Certificate2 GetInspectionCertificateAny(IonInspectionCertificateQuery IonQuery);

        /// <summary>
        /// Получить коды регионов, указанные в настройках ИОН ОН.
        /// </summary>
        /// <returns>Массив регионов, указанных серверу. Значения больше нуля.</returns>
        string[] GetIonOnlineRegionCodes();
    }
}
