// The program's own client of the financial reporting web service (the server is a host we lack):
// a SOAP client with the operations its callers use.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LANBEREL.FinancialReportingServiceProxy.FinancialReportingService {
    
    /// <summary>
    /// Output format, chosen once when StartSearchQuery is called.
    /// </summary>
    public enum FRFormatType {
        ExcelXML,
        PDF,
        XML,
    }
    
    /// <summary>
    /// Values carried in FRSearchQueryStatusInfo.Status. They are matched with the service's reply
    /// by member name.
    /// </summary>
    public enum FRSearchQueryStatus {
        NotProcessed,
        Processing,
        Processed,
        Failed,
    }
    
    public partial class FRDownloadInfo {
        /// <summary>
        /// Id passed to GetDownloadLength and to DownloadResponce.
        /// </summary>
        public long DownloadIdentifier { get; set; }
    }
    
    public partial class FRSearchQueryStatusInfo {
        /// <summary>
        /// Reply of GetSearchQueryStatus. DownloadInfo stays null whenever the reply has no such
        /// element, so read it only after checking.
        /// </summary>
        public FRSearchQueryStatus Status { get; set; }
        public string ProcessingDescription { get; set; }
        public FRDownloadInfo DownloadInfo { get; set; }
    }
    
    public partial class ContentDto {
        [XmlElement(DataType = "base64Binary")]
        public byte[] Content { get; set; }
        /// <summary>
        /// Content is decoded from base64. RemainingBytesCount is read from the same reply.
        /// </summary>
        public long RemainingBytesCount { get; set; }
    }
    
    [WebServiceBinding(Name = "FinancialReportingServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class FinancialReportingService : SoapHttpClientProtocol {
        
        [SoapDocumentMethod("http://tempuri.org/StartSearchQuery")]
        public long StartSearchQuery(string inn, string okpo, string year, FRFormatType formatType) {
            return (long)Invoke("StartSearchQuery", new object[] { inn, okpo, year, formatType })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/GetSearchQueryStatus")]
        public FRSearchQueryStatusInfo GetSearchQueryStatus(long queryId) {
            return (FRSearchQueryStatusInfo)Invoke("GetSearchQueryStatus", new object[] { queryId })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/GetDownloadLength")]
        public long GetDownloadLength(long downloadId) {
            return (long)Invoke("GetDownloadLength", new object[] { downloadId })[0];
        }
        
        /// <summary>
        /// Takes an offset besides the download id, so a download can be fetched over several
        /// calls, each starting further on. The spelling must stay, because Invoke sends this
        /// method's name to the service.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/DownloadResponce")]
        public ContentDto DownloadResponce(long downloadId, long offset) {
            return (ContentDto)Invoke("DownloadResponce", new object[] { downloadId, offset })[0];
        }
    }
}
