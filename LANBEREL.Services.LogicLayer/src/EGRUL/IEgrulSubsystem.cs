using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Services.LogicLayer.EGRUL {
    /// <summary>
    /// Register operations. Every call takes a client certificate, passed through with each
    /// request.
    /// </summary>
    public interface IEgrulSubsystem {
        EgrulQueryStatus GetQueryStatus(long queryIdentifier, X509Certificate2 clientCert);

        Repository.CompanyData GetCompanyInfoFromXMLStatement(string inn);

        /// <summary>
        /// Отправляет запрос, ищет организации по названию
        /// </summary>
        string StartSearchQueryAsync(string name, string regionCode, System.Action<IEnumerable<ISearchQueryOrgInfo>> resultsHandler,
            X509Certificate2 clientCert);

        /// <summary>
        /// Отправляет запрос, ищет организации по формирующему набору свойств
        /// </summary>
        string StartSearchQueryAsync(IInn inn, string name, string regionCode,
            System.Action<IEnumerable<ISearchQueryOrgInfo>> resultsHandler, X509Certificate2 clientCert);

        /// <summary>
        /// Отправляет запрос, ищет организации по формирующему набору свойств
        /// </summary>
        string StartSearchQueryAsync(IOgrn ogrn, string name, string regionCode,
            System.Action<IEnumerable<ISearchQueryOrgInfo>> resultsHandler, X509Certificate2 clientCert);

        /// <summary>
        /// Отправляет запрос, ищет персон по формирующему набору свойств
        /// </summary>
        string StartSearchQueryAsync(string firstName, string lastName, string middleName,
            IInn inn, string regionCode, System.Action<IEnumerable<ISearchQueryPersonInfo>> resultsHandler, X509Certificate2 clientCert);

        /// <summary>
        /// Отправляет запрос, ищет персон по формирующему набору свойств
        /// </summary>
        string StartSearchQueryAsync(string firstName, string lastName, string middleName,
            string regionCode, System.Action<IEnumerable<ISearchQueryPersonInfo>> resultsHandler, X509Certificate2 clientCert);

        /// <summary>
        /// Searches for sole proprietors, not organisations. Results arrive through resultsHandler.
        /// </summary>
        string StartSearchIPQueryAsync(IInn inn, System.Action<IEnumerable<ISearchIPInfo>> resultsHandler, X509Certificate2 clientCert);

        string StartSearchIPQueryAsync(IOgrn ogrn, System.Action<IEnumerable<ISearchIPInfo>> resultsHandler, X509Certificate2 clientCert);

        string StartSearchIPQueryAsync(string firstName, string lastName, string middleName,
            string regionCode, System.Action<IEnumerable<ISearchIPInfo>> resultsHandler, X509Certificate2 clientCert);

        /// <summary>
        /// Stops all search queries that are still running.
        /// </summary>
        void StopActiveSerachQueries();

        /// <summary>
        /// Отправляет запрос, получает id запроса
        /// </summary>
        long QueryStatementWithSignaturesByInn(string inn, X509Certificate2 clientCert);

        /// <summary>
        /// Returns the query id, which is then polled with GetQueryStatus and downloaded with
        /// DownloadStatementWithSignaturesPDF.
        /// </summary>
        long QueryStatementWithSignaturesByOgrn(string ogrn, X509Certificate2 clientCert);

        /// <summary>
        /// Скачивает файл как массив байт с заданным id запроса
        /// </summary>
        byte[] DownloadStatementWithSignaturesPDF(long queryIdentifier, X509Certificate2 clientCert);

        /// <summary>
        /// Returns a handle at once, and the statement bytes come later through resultsHandler.
        /// </summary>
        string DownloadStatementAsync(IOgrn ogrn, OrderedStatementFormat format, System.Action<byte[]> resultsHandler, X509Certificate2 clientCert);

        string DownloadStatementAsync(string Inn, OrderedStatementFormat format, System.Action<byte[]> resultsHandler, X509Certificate2 clientCert);

        /// <summary>
        /// Stops all statement downloads that are still running.
        /// </summary>
        void StopDownloads();

        /// <summary>
        /// The handler gets the exception, a string and the certificate of the failed call.
        /// </summary>
        void SubscribeToError(System.Action<System.Exception, string, X509Certificate2> onError);
    }
}
