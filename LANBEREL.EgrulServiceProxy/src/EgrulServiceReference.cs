// The program's own client of the company register (EGRUL) web service (the server is a host we lack):
// a SOAP client with the operations its callers use.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LANBEREL.EgrulServiceProxy.EgrulServiceReference {
    
    /// <summary>
    /// Values that GetQueryStatus returns. The XML serializer matches enum members to the reply by
    /// name, so renaming a member breaks reading the reply, while reordering members does not.
    /// </summary>
    public enum EgrulQueryStatus {
        Invalid,
        Processing,
        Ok,
        Error,
        TimedOut,
    }
    
    /// <summary>
    /// Report format passed to GetOrderResults and GetOrderIPResults. It is sent to the service as
    /// the member's name.
    /// </summary>
    public enum InfoFormat {
        PDF,
        Html,
    }
    
    public partial class SearchQueryOrgInfo {
        /// <summary>
        /// Element type of the array from GetSearchResults. Every field, Status included, arrives
        /// as text and nothing here parses it.
        /// </summary>
        public string Ogrn { get; set; }
        public string Inn { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string Status { get; set; }
    }
    
    public partial class SearchQueryPersonInfo {
        /// <summary>
        /// Element type of the array from GetSearchByFIOResults. EntryDate stays a string, so
        /// callers do any date parsing.
        /// </summary>
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Inn { get; set; }
        public string Ogrn { get; set; }
        public string FullName { get; set; }
        public string EntryDate { get; set; }
        public string GRN { get; set; }
    }
    
    public partial class SearchIPInfo {
        /// <summary>
        /// Shared element type of GetSearchIPResults and GetSearchIPByFIOResults. OgrnDate and
        /// EndDate are plain strings, not parsed dates.
        /// </summary>
        public string FIO { get; set; }
        public string Inn { get; set; }
        public string Ogrn { get; set; }
        public string OgrnDate { get; set; }
        public string EndDate { get; set; }
    }
    
    [WebServiceBinding(Name = "EgrulServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class EgrulService : SoapHttpClientProtocol {
        
        /// <summary>
        /// Every method here passes its arguments to Invoke in the order of its own parameters,
        /// because Invoke serializes them against this method's signature. Each then takes element
        /// 0 of the returned array, which holds the return value. Search returns a long id of the
        /// kind that GetSearchResults and GetQueryStatus accept.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Search")]
        public long Search(string inn, string ogrn, string name, string regionCode) {
            return (long)Invoke("Search", new object[] { inn, ogrn, name, regionCode })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/GetSearchResults")]
        public SearchQueryOrgInfo[] GetSearchResults(long queryId) {
            return (SearchQueryOrgInfo[])Invoke("GetSearchResults", new object[] { queryId })[0];
        }
        
        /// <summary>
        /// Searches by name parts plus INN and region. The long it returns is the kind of id
        /// GetSearchByFIOResults takes.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SearchByFIO")]
        public long SearchByFIO(string firstName, string lastName, string middleName, string inn, string regionCode) {
            return (long)Invoke("SearchByFIO", new object[] { firstName, lastName, middleName, inn, regionCode })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/GetSearchByFIOResults")]
        public SearchQueryPersonInfo[] GetSearchByFIOResults(long queryId) {
            return (SearchQueryPersonInfo[])Invoke("GetSearchByFIOResults", new object[] { queryId })[0];
        }
        
        /// <summary>
        /// SearchIP and SearchIPByFIO also return long ids. Their results come back through
        /// GetSearchIPResults and GetSearchIPByFIOResults, which share the SearchIPInfo element
        /// type.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SearchIP")]
        public long SearchIP(string inn, string ogrn) {
            return (long)Invoke("SearchIP", new object[] { inn, ogrn })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/GetSearchIPResults")]
        public SearchIPInfo[] GetSearchIPResults(long queryId) {
            return (SearchIPInfo[])Invoke("GetSearchIPResults", new object[] { queryId })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/SearchIPByFIO")]
        public long SearchIPByFIO(string firstName, string lastName, string middleName, string regionCode) {
            return (long)Invoke("SearchIPByFIO", new object[] { firstName, lastName, middleName, regionCode })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/GetSearchIPByFIOResults")]
        public SearchIPInfo[] GetSearchIPByFIOResults(long queryId) {
            return (SearchIPInfo[])Invoke("GetSearchIPByFIOResults", new object[] { queryId })[0];
        }
        
        /// <summary>
        /// The cast works because Invoke hands back the already deserialized enum value as element
        /// 0.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetQueryStatus")]
        public EgrulQueryStatus GetQueryStatus(long queryId) {
            return (EgrulQueryStatus)Invoke("GetQueryStatus", new object[] { queryId })[0];
        }
        
        /// <summary>
        /// PutOrder and PutOrderIP return order ids. GetOrderResults and GetOrderIPResults take
        /// those ids together with an InfoFormat.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/PutOrder")]
        public long PutOrder(string ogrn) {
            return (long)Invoke("PutOrder", new object[] { ogrn })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/PutOrderIP")]
        public long PutOrderIP(string ogrn) {
            return (long)Invoke("PutOrderIP", new object[] { ogrn })[0];
        }
        
        /// <summary>
        /// The return attribute marks the reply element as base64 text, which the serializer
        /// decodes into the returned byte array. GetOrderIPResults and GetWithSignatureOrderPDF
        /// work the same way.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetOrderResults")]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetOrderResults(long orderId, InfoFormat format) {
            return (byte[])Invoke("GetOrderResults", new object[] { orderId, format })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/GetOrderIPResults")]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetOrderIPResults(long orderId, InfoFormat format) {
            return (byte[])Invoke("GetOrderIPResults", new object[] { orderId, format })[0];
        }
        
        /// <summary>
        /// Both create calls, one by INN and one by OGRN, return a long id of the kind
        /// GetWithSignatureOrderPDF accepts.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/CreateWithSignatureOrderByInn")]
        public long CreateWithSignatureOrderByInn(string inn) {
            return (long)Invoke("CreateWithSignatureOrderByInn", new object[] { inn })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/CreateWithSignatureOrderByOgrn")]
        public long CreateWithSignatureOrderByOgrn(string ogrn) {
            return (long)Invoke("CreateWithSignatureOrderByOgrn", new object[] { ogrn })[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/GetWithSignatureOrderPDF")]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetWithSignatureOrderPDF(long orderId) {
            return (byte[])Invoke("GetWithSignatureOrderPDF", new object[] { orderId })[0];
        }
    }
}
