// Web service client of the statistics external migration service (EMFsgsClientService.asmx): the members that its callers use.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Repository.Enums;
using TORDALOR.FSGS.DAL.Enums;

namespace LANBEREL.EMFsgsServiceProxy.EMFsgsServiceReference
{
    /// <summary>
    /// The binding name and namespace must match the service description. Url is never assigned in
    /// this class, so whoever creates the client sets it before the first call. Every method below
    /// blocks until the response arrives or an exception is thrown.
    /// </summary>
    [WebServiceBinding(Name = "EMFsgsClientServiceSoap", Namespace = "http://tempuri.org/")]
    public class EMFsgsClientService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The SOAP action and the request and response namespaces in this attribute must equal
        /// what the service declares for the operation.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/CreateConnection", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void CreateConnection(FsgsConnectionDTO connection, FsgsDepartmentDTO department)
        {
            // Invoke finds the method by the name passed to it and serializes the array by
            // position against that method's parameters. The order therefore has to stay
            // connection, department. The operation returns nothing, so success shows only as the
            // absence of an exception.
            Invoke("CreateConnection", new object[] { connection, department });
        }

        [SoapDocumentMethod("http://tempuri.org/SendSBISMigrationRequest", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string SendSBISMigrationRequest(string companyIdentifier, string login, string password)
        {
            // Invoke returns the response values as an object array, and element 0 is the
            // operation's return value, cast here to string. The login and password travel as
            // ordinary string elements of the request body.
            return (string)Invoke("SendSBISMigrationRequest", new object[] { companyIdentifier, login, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/CheckMigrationRequestStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public MigrationRequestInfoDTO CheckMigrationRequestStatus(string requestId)
        {
            // The response is deserialized into this namespace's MigrationRequestInfoDTO. Any
            // element missing from the reply leaves false or null in the matching property.
            return (MigrationRequestInfoDTO)Invoke("CheckMigrationRequestStatus", new object[] { requestId })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDirtyFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public FsgsDocumentDTO[] GetDirtyFor(string companyIdentifier, string connectionIdentifier, int count, int from)
        {
            // count and from are sent as int elements in that order, after the two identifiers.
            // The array is cast directly from element 0, so a server error or transport error
            // surfaces as an exception from Invoke, not as an empty result.
            return (FsgsDocumentDTO[])Invoke("GetDirtyFor", new object[] { companyIdentifier, connectionIdentifier, count, from })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetExchangesFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public FsgsExchangeDTO[] GetExchangesFor(string companyIdentifier, string connectionIdentifier, int count, int from)
        {
            // This takes the same four arguments as GetDirtyFor, but the response elements are
            // read as FsgsExchangeDTO.
            return (FsgsExchangeDTO[])Invoke("GetExchangesFor", new object[] { companyIdentifier, connectionIdentifier, count, from })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetHistoryForExchange", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public HistoryRecordDTO[] GetHistoryForExchange(string exchangeIdentifier)
        {
            // This call and the next two each take only the exchange identifier. They differ only
            // in the element type that the response is cast to.
            return (HistoryRecordDTO[])Invoke("GetHistoryForExchange", new object[] { exchangeIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetExchangeAttributes", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ExchangeAttributeDTO[] GetExchangeAttributes(string exchangeIdentifier)
        {
            return (ExchangeAttributeDTO[])Invoke("GetExchangeAttributes", new object[] { exchangeIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetTransactionsFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public FsgsTransactionDTO[] GetTransactionsFor(string exchangeIdentifier)
        {
            return (FsgsTransactionDTO[])Invoke("GetTransactionsFor", new object[] { exchangeIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentsForTransaction", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public FsgsDocumentDTO[] GetDocumentsForTransaction(string exchangeIdentifier, TransactionType type, DateTime createDate)
        {
            // The TransactionType value is sent by its member name and createDate as an XML
            // dateTime. TransactionType comes from the imported namespaces because this namespace
            // declares no type of that name.
            return (FsgsDocumentDTO[])Invoke("GetDocumentsForTransaction", new object[] { exchangeIdentifier, type, createDate })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetDocumentContent(string documentIdentifier, long offset)
        {
            // offset is a long, so positions beyond the int range can be sent. The Content bytes
            // arrive as base64 text that XmlSerializer decodes into the array.
            return (ContentDTO)Invoke("GetDocumentContent", new object[] { documentIdentifier, offset })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAttachmentsForDocument", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public FsgsDocumentDTO[] GetAttachmentsForDocument(string documentIdentifier)
        {
            return (FsgsDocumentDTO[])Invoke("GetAttachmentsForDocument", new object[] { documentIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAttachmentContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetAttachmentContent(string documentIdentifier, string attachmentIdentifier, long offset)
        {
            // This matches GetDocumentContent, with the attachment identifier placed between the
            // document identifier and the offset.
            return (ContentDTO)Invoke("GetAttachmentContent", new object[] { documentIdentifier, attachmentIdentifier, offset })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetSignaturesForAttachment", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public FsgsSignatureDTO[] GetSignaturesForAttachment(string documentIdentifier, string attachmentIdentifier)
        {
            return (FsgsSignatureDTO[])Invoke("GetSignaturesForAttachment", new object[] { documentIdentifier, attachmentIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAttachmentSignatureContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetAttachmentSignatureContent(string documentIdentifier, string attachmentIdentifier, string certificateThumbprint, long offset)
        {
            // This sends four arguments in a fixed order: document, attachment, thumbprint, then
            // the long offset last.
            return (ContentDTO)Invoke("GetAttachmentSignatureContent", new object[] { documentIdentifier, attachmentIdentifier, certificateThumbprint, offset })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetSignaturesForDocument", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public FsgsSignatureDTO[] GetSignaturesForDocument(string documentIdentifier)
        {
            return (FsgsSignatureDTO[])Invoke("GetSignaturesForDocument", new object[] { documentIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentSignatureContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetDocumentSignatureContent(string documentIdentifier, string certificateThumbprint, long offset)
        {
            // This is the document-level form of GetAttachmentSignatureContent, without the
            // attachment identifier argument.
            return (ContentDTO)Invoke("GetDocumentSignatureContent", new object[] { documentIdentifier, certificateThumbprint, offset })[0];
        }
    }

    /// <summary>
    /// Every DTO and enum here is serialized in the same XML namespace as the operations.
    /// XmlSerializer ignores unknown elements and leaves absent ones at their defaults. Renaming a
    /// property therefore silently loses its value on read instead of failing.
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
        /// This is a long, like the offset arguments, so counts beyond the int range fit.
        /// </summary>
        public long RemainingBytesCount { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class FsgsConnectionDTO
    {
        public string CompanyIdentifier { get; set; }
        public string Email { get; set; }
        public string Identifier { get; set; }
        public string Okpo { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class FsgsDepartmentDTO
    {
        public string Email { get; set; }
        public string Identifier { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// PackageVersion is an imported enum that XmlSerializer writes by member name. A name in a
        /// response that the enum lacks makes deserialization throw.
        /// </summary>
        public PackageVersion PackageVersion { get; set; }
        public string RegNumber { get; set; }
        /// <summary>
        /// These are nullable, so a department without a time zone or work mode carries null
        /// instead of zero.
        /// </summary>
        public short? TimeZone { get; set; }
        public int? WorkMode { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class FsgsDocumentDTO
    {
        /// <summary>
        /// CheckDocumentState and ContentType come from the imported namespaces. Type below uses
        /// the DocumentType declared in this namespace, which takes precedence over any imported
        /// type of the same name.
        /// </summary>
        public CheckDocumentState CheckState { get; set; }
        public ContentType ContentType { get; set; }
        public DateTime CreateDate { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public string Identifier { get; set; }
        public string InDocFlowId { get; set; }
        public bool IsDirty { get; set; }
        public bool IsSignaturesOk { get; set; }
        public string PeriodCode { get; set; }
        public DocumentType Type { get; set; }
        public bool Viewed { get; set; }
        /// <summary>
        /// Year is a plain int, so a reply without it reads as 0.
        /// </summary>
        public int Year { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class FsgsExchangeDTO
    {
        public DocumentExchangeCategory Category { get; set; }
        public string Comment { get; set; }
        public DateTime CreateDate { get; set; }
        public string Description { get; set; }
        public string ExchangeID { get; set; }
        /// <summary>
        /// FinishDate and StartDate are nullable and CreateDate is not. A missing CreateDate
        /// therefore reads as DateTime.MinValue, while the other two read as null.
        /// </summary>
        public DateTime? FinishDate { get; set; }
        public string Identifier { get; set; }
        public bool IsArchive { get; set; }
        public DateTime? StartDate { get; set; }
        public DocumentExchangeStatus Status { get; set; }
        public ExchangeType Type { get; set; }
        public bool Viewed { get; set; }
        public string Warning { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class FsgsTransactionDTO
    {
        public string Content { get; set; }
        public DateTime CreateDate { get; set; }
        public TransactionDirection Direction { get; set; }
        public string FromEmail { get; set; }
        public string FromRegNumber { get; set; }
        public bool IsSignaturesOk { get; set; }
        public string PackageName { get; set; }
        public PackageVersion PackageVersion { get; set; }
        /// <summary>
        /// These three dates are nullable, so a transaction that was never sent or received can
        /// carry null.
        /// </summary>
        public DateTime? ReceiveDate { get; set; }
        public string RelatedExchangeidentifier { get; set; }
        /// <summary>
        /// This is a nullable long here, whereas PribevioTransactionDTO declares RemoteTransferId
        /// as a plain long.
        /// </summary>
        public long? RemoteTransferId { get; set; }
        public DateTime? SendDate { get; set; }
        public TransactionStatus Status { get; set; }
        public string Subject { get; set; }
        public string ToEmail { get; set; }
        public string ToRegNumber { get; set; }
        public TransactionType Type { get; set; }
        public bool Viewed { get; set; }
        public string Warning { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class FsgsSignatureDTO
    {
        public string CertificateNote { get; set; }
        public string CertificateThumbprint { get; set; }
        public string Note { get; set; }
        public SignatureType Type { get; set; }
        public bool Verified { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class HistoryRecordDTO
    {
        public DocumentHistoryAction Action { get; set; }
        public DateTime Date { get; set; }
        public string Details { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class ExchangeAttributeDTO
    {
        public AttributeType Type { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Members go on the wire by name, so any name added or changed must match the service. The
    /// numeric order matters only to code that casts these values to int.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum DocumentType
    {
        /// <summary>
        /// Unknown is the first member, so it is the value a new FsgsDocumentDTO holds in Type
        /// until set.
        /// </summary>
        Unknown,
        TransferAct,
        NotificationOfInternalError,
        NReport,
        FirstReport,
        SecondReport,
        BirReport,
        VedSvMod,
        IncomeVat,
        CWorker,
        FGWorker,
        PFSpecial,
        FSRAR211,
        FSRAR212,
        FSRAR221,
        PFSchema,
    }

    /// <summary>
    /// This enum is declared locally and used by FsgsSignatureDTO.Type. Its first member, Unknown,
    /// is the default.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum SignatureType
    {
        Unknown,
        SignFh,
        SignDoc,
    }
}
