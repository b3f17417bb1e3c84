/*
 * Holds one search request shown in the search list. The inputs and the certificate are set once
 * when the request is created, while Status and ErrorDescription change later from search and
 * download callbacks and so raise change notifications. DownloadIdentifier is filled in when a
 * search succeeds and is read by the download step.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.Module.Enums;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Запрос бухгалтерской отчетности в списке запросов
    /// </summary>
    public class FinReportSearchQueryAdapter : PropertyChangedObject
    {
        private FinReportSearchQueryStatus _status;
        private string _errorDescription;

        public string Inn { get; set; }
        public string Okpo { get; set; }
        public string Year { get; set; }
        public ReportFormatType FormatType { get; set; }

        /// <summary>
        /// Идентификатор результата поиска, по которому он загружается
        /// </summary>
        public long? DownloadIdentifier { get; set; }

        /// <summary>
        /// Сертификат, которым подписан запрос
        /// </summary>
        public X509Certificate2 RequestCert { get; set; }

        public FinReportSearchQueryStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged(() => Status);
            }
        }

        public string ErrorDescription
        {
            get { return _errorDescription; }
            set
            {
                _errorDescription = value;
                RaisePropertyChanged(() => ErrorDescription);
            }
        }
    }
}
