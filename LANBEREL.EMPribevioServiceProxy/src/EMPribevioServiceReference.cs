// Web service client of the social fund external migration service (EMPribevioClientService.asmx): the members that its callers use.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Repository.Enums;
using DocumentType = LANBEREL.Pribevio.Repository.Enums.DocumentType;
using TransactionDirection = LANBEREL.Pribevio.DAL.Enums.TransactionDirection;
using TransactionStatus = LANBEREL.Pribevio.DAL.Enums.TransactionStatus;
using DocumentExchangeStatus = LANBEREL.Pribevio.DAL.Enums.DocumentExchangeStatus;

namespace LANBEREL.EMPribevioServiceProxy.EMPribevioServiceReference
{
    /// <summary>
    /// Url must be assigned before any call, and each call blocks until the service answers or
    /// Invoke throws.
    /// </summary>
    [WebServiceBinding(Name = "EMPribevioClientServiceSoap", Namespace = "http://tempuri.org/")]
    public class EMPribevioClientService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/CreateConnection", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void CreateConnection(PribevioConnectionDTO connection)
        {
            // Only the connection is sent; unlike the Fsgs and Pfr clients, this one has no
            // department argument.
            Invoke("CreateConnection", new object[] { connection });
        }

        [SoapDocumentMethod("http://tempuri.org/SendSBISMigrationRequest", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string SendSBISMigrationRequest(string companyIdentifier, string login, string password)
        {
            // The string result is taken from element 0 of the array Invoke returns.
            return (string)Invoke("SendSBISMigrationRequest", new object[] { companyIdentifier, login, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/CheckMigrationRequestStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public MigrationRequestInfoDTO CheckMigrationRequestStatus(string requestId)
        {
            // Any element absent from the reply leaves false or null in the matching property.
            return (MigrationRequestInfoDTO)Invoke("CheckMigrationRequestStatus", new object[] { requestId })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDirtyFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PribevioDocumentDTO[] GetDirtyFor(string companyIdentifier, string connectionIdentifier, int count, int from)
        {
            // count and from are sent as ints in that order, and the response is cast to
            // PribevioDocumentDTO.
            return (PribevioDocumentDTO[])Invoke("GetDirtyFor", new object[] { companyIdentifier, connectionIdentifier, count, from })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetExchangesFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PribevioExchangeDTO[] GetExchangesFor(string companyIdentifier, string connectionIdentifier, int count, int from)
        {
            // This takes the same four arguments as GetDirtyFor but reads PribevioExchangeDTO
            // elements.
            return (PribevioExchangeDTO[])Invoke("GetExchangesFor", new object[] { companyIdentifier, connectionIdentifier, count, from })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetHistoryForExchange", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public HistoryRecordDTO[] GetHistoryForExchange(string exchangeIdentifier)
        {
            return (HistoryRecordDTO[])Invoke("GetHistoryForExchange", new object[] { exchangeIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetTransactionFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PribevioTransactionDTO[] GetTransactionFor(string exchangeIdentifier)
        {
            // The action is GetTransactionFor, singular, as in the Pfr client.
            return (PribevioTransactionDTO[])Invoke("GetTransactionFor", new object[] { exchangeIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentsForTransaction", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PribevioDocumentDTO[] GetDocumentsForTransaction(string exchangeIdentifier, string transactionIdentifier)
        {
            // Two identifiers go in order, exchange then transaction, where the Pfr client sends
            // only the transaction identifier.
            return (PribevioDocumentDTO[])Invoke("GetDocumentsForTransaction", new object[] { exchangeIdentifier, transactionIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetDocumentContent(string documentIdentifier, long offset)
        {
            // offset is a long, and the content bytes arrive as base64 that XmlSerializer decodes.
            return (ContentDTO)Invoke("GetDocumentContent", new object[] { documentIdentifier, offset })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetSignaturesForDocument", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PribevioSignatureDTO[] GetSignaturesForDocument(string documentIdentifier)
        {
            return (PribevioSignatureDTO[])Invoke("GetSignaturesForDocument", new object[] { documentIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentSignatureContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetDocumentSignatureContent(string documentIdentifier, string signatureIdentifier, long offset)
        {
            // A signature identifier goes before the long offset, as in the Pfr client.
            return (ContentDTO)Invoke("GetDocumentSignatureContent", new object[] { documentIdentifier, signatureIdentifier, offset })[0];
        }
    }

    /// <summary>
    /// This is a separate class from its Fsgs and Pfr namesakes because it is declared in this
    /// namespace.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class MigrationRequestInfoDTO
    {
        public bool IsCompleted { get; set; }
        public bool HasErrors { get; set; }
        public string ErrorDescription { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class ContentDTO
    {
        public byte[] Content { get; set; }
        /// <summary>
        /// This is a long, matching the offset arguments.
        /// </summary>
        public long RemainingBytesCount { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PribevioConnectionDTO
    {
        public string CompanyIdentifier { get; set; }
        public string Email { get; set; }
        public string Identifier { get; set; }
        public string RegNumber { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PribevioDocumentDTO
    {
        /// <summary>
        /// CheckDocumentState comes from the imported namespaces.
        /// </summary>
        public CheckDocumentState CheckState { get; set; }
        public int? CorrectionNumber { get; set; }
        public DateTime CreationDate { get; set; }
        public string FileName { get; set; }
        public string Identifier { get; set; }
        /// <summary>
        /// Quart is a nullable local enum, so a document without a quarter reads as null rather
        /// than First.
        /// </summary>
        public PribevioReportingPeriodType? Quart { get; set; }
        /// <summary>
        /// The using alias resolves DocumentType to the enum in Pribevio.Repository.Enums.
        /// </summary>
        public DocumentType Type { get; set; }
        /// <summary>
        /// Version is a string here, whereas the Pfr document uses a decimal.
        /// </summary>
        public string Version { get; set; }
        public bool Viewed { get; set; }
        public int? Year { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PribevioExchangeDTO
    {
        public string Comment { get; set; }
        public DateTime CreateDate { get; set; }
        public string ExchangeID { get; set; }
        public DateTime? FinishDate { get; set; }
        public string Identifier { get; set; }
        public bool IsSignaturesOk { get; set; }
        public PribevioReportingPeriodType? Quart { get; set; }
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// The using alias fixes DocumentExchangeStatus to the Pribevio.DAL.Enums type.
        /// </summary>
        public DocumentExchangeStatus Status { get; set; }
        public bool Viewed { get; set; }
        public int? Year { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PribevioTransactionDTO
    {
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// TransactionDirection and TransactionStatus are both fixed by aliases to
        /// Pribevio.DAL.Enums.
        /// </summary>
        public TransactionDirection Direction { get; set; }
        public string FromEmail { get; set; }
        public string FromRegNumber { get; set; }
        public string Identifier { get; set; }
        public bool IsSignaturesOk { get; set; }
        public DateTime? ReceiveDate { get; set; }
        /// <summary>
        /// This is a plain long, so a reply without it reads as 0.
        /// </summary>
        public long RemoteTransferId { get; set; }
        public DateTime? SendDate { get; set; }
        public TransactionStatus Status { get; set; }
        public string Subject { get; set; }
        public string ToEmail { get; set; }
        public string ToRegNumber { get; set; }
        /// <summary>
        /// TransactionType resolves to the enum declared at the end of this file, because a type
        /// declared in this namespace wins over types brought in by using directives.
        /// </summary>
        public TransactionType Type { get; set; }
        public bool Viewed { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PribevioSignatureDTO
    {
        public string CertificateNote { get; set; }
        public string CertThumbprint { get; set; }
        public string Identifier { get; set; }
        public string Note { get; set; }
        public bool Verified { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class HistoryRecordDTO
    {
        /// <summary>
        /// DocumentHistoryAction comes from the imported namespaces.
        /// </summary>
        public DocumentHistoryAction Action { get; set; }
        public DateTime Date { get; set; }
        public string Details { get; set; }
    }

    /// <summary>
    /// This enum is sent by member name. First is its default value, which is why the DTOs declare
    /// it nullable to express a missing quarter.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum PribevioReportingPeriodType
    {
        First,
        Second,
        Third,
        Fourth,
    }

    /// <summary>
    /// This declaration hides any imported TransactionType for this namespace. Its members must
    /// keep the names the service sends.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum TransactionType
    {
        /// <summary>
        /// As the first member, DocumentForApprove is the value a new PribevioTransactionDTO holds
        /// in Type.
        /// </summary>
        DocForApprove,
        Notification,
        Ticket,
        FSSD_ApprovalReply,
        FSSD_Request,
        FSSD_RequestReply,
        PackageReply,
    }
}
