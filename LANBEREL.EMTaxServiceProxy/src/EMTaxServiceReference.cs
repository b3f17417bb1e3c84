// Web service client of the external migration service for tax documents (EMTaxClientService.asmx): the members that its callers use.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Enums;
using ContentType = LANBEREL.Tax.Repository.Enums.ContentType;

namespace LANBEREL.EMTaxServiceProxy.EMTaxServiceReference
{
    /// <summary>
    /// Document-style SOAP client. Each method packs its arguments, in declaration order, into an
    /// object array and hands it to SoapHttpClientProtocol.Invoke. Invoke serializes them with
    /// XmlSerializer, posts the request and returns the deserialized out values; element 0 is the
    /// return value and is cast to the method's return type. Invoke finds the calling method's
    /// metadata by the string it is given, so that string must stay equal to the C# method name.
    /// The first attribute argument is the SOAPAction value sent with the request.
    /// </summary>
    [WebServiceBinding(Name = "EMTaxClientServiceSoap", Namespace = "http://tempuri.org/")]
    public class EMTaxClientService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/CreateConnection", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void CreateConnection(TaxConnectionDTO connection)
        {
            // No return value is read; a fault reported by the service surfaces only as a
            // SoapException thrown out of Invoke.
            Invoke("CreateConnection", new object[] { connection });
        }

        [SoapDocumentMethod("http://tempuri.org/CreateRoute", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void CreateRoute(TaxRouteDTO route)
        {
            Invoke("CreateRoute", new object[] { route });
        }

        [SoapDocumentMethod("http://tempuri.org/SendSBISMigrationRequest", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string SendSBISMigrationRequest(string companyIdentifier, string login, string password)
        {
            // Element 0 of Invoke's result is cast to string; a null there passes through the cast
            // and reaches the caller as null.
            return (string)Invoke("SendSBISMigrationRequest", new object[] { companyIdentifier, login, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/CheckMigrationRequestStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public MigrationRequestStatusDTO CheckMigrationRequestStatus(string requestIdentifier)
        {
            // Returns a single snapshot of HasErrors, ErrorDescription and IsCompleted; nothing
            // here waits or retries, so a caller needing completion must call again.
            return (MigrationRequestStatusDTO)Invoke("CheckMigrationRequestStatus", new object[] { requestIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDirtyDocumentsForConnection", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public DirtyDocumentDTO[] GetDirtyDocumentsForConnection(string companyIdentifier, string connectionIdentifier, string kpp, string taxCode, int take, int skip)
        {
            // take and skip are sent unchanged and the client does no paging of its own. To read
            // every page, repeat the call with skip advanced by take, e.g. take 100 with skip 0,
            // 100, 200. Because DirtyDocumentDTO carries XmlInclude(DocumentDTO), an item in the
            // returned array may deserialize as a DocumentDTO when the response marks it with that
            // type.
            return (DirtyDocumentDTO[])Invoke("GetDirtyDocumentsForConnection", new object[] { companyIdentifier, connectionIdentifier, kpp, taxCode, take, skip })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetExchangesFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public DocumentDTO[] GetExchangesFor(string companyIdentifier, string connectionIdentifier, string kpp, string taxCode, int take, int skip)
        {
            // Same parameters and paging as GetDirtyDocumentsForConnection, but each item is
            // declared as DocumentDTO and so also carries the exchange state: flags, dates,
            // AcceptState, Direction and CheckState.
            return (DocumentDTO[])Invoke("GetExchangesFor", new object[] { companyIdentifier, connectionIdentifier, kpp, taxCode, take, skip })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetRelatedDocuments", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public DocumentDTO[] GetRelatedDocuments(string documentIdentifier)
        {
            return (DocumentDTO[])Invoke("GetRelatedDocuments", new object[] { documentIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetDocumentContent(string documentIdentifier, long offset)
        {
            // Content is requested from a long byte offset and ContentDTO returns one piece
            // together with RemainingBytesCount. A whole file is read by calling with offset 0,
            // then offset plus Content.Length, while RemainingBytesCount is above zero. For
            // example, a 10000-byte file served in 4096-byte pieces takes offsets 0, 4096 and
            // 8192.
            return (ContentDTO)Invoke("GetDocumentContent", new object[] { documentIdentifier, offset })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAttachmentsForDocument", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public AttachmentDTO[] GetAttachmentsForDocument(string documentIdentifier)
        {
            return (AttachmentDTO[])Invoke("GetAttachmentsForDocument", new object[] { documentIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAttachmentContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetAttachmentContent(string documentIdentifier, string attachmentIdentifier, long offset)
        {
            // Same offset and remaining-count read as GetDocumentContent, addressed by both the
            // document and the attachment identifier.
            return (ContentDTO)Invoke("GetAttachmentContent", new object[] { documentIdentifier, attachmentIdentifier, offset })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetSignaturesForDocument", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public SignatureDTO[] GetSignaturesForDocument(string documentIdentifier)
        {
            return (SignatureDTO[])Invoke("GetSignaturesForDocument", new object[] { documentIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentSignatureContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetDocumentSignatureContent(string documentIdentifier, string signatureIdentifier, long offset)
        {
            return (ContentDTO)Invoke("GetDocumentSignatureContent", new object[] { documentIdentifier, signatureIdentifier, offset })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetSignaturesForAttachment", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public SignatureDTO[] GetSignaturesForAttachment(string documentIdentifier, string attachmentIdentifier)
        {
            return (SignatureDTO[])Invoke("GetSignaturesForAttachment", new object[] { documentIdentifier, attachmentIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAttachmentSignatureContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetAttachmentSignatureContent(string documentIdentifier, string attachmentIdentifier, string signatureIdentifier, long offset)
        {
            // The three identifiers go out as separate elements in the order shown, followed by
            // offset; the returned piece is read like GetDocumentContent.
            return (ContentDTO)Invoke("GetAttachmentSignatureContent", new object[] { documentIdentifier, attachmentIdentifier, signatureIdentifier, offset })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetHistoryRecordsFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public HistoryRecordDTO[] GetHistoryRecordsFor(string documentIdentifier)
        {
            return (HistoryRecordDTO[])Invoke("GetHistoryRecordsFor", new object[] { documentIdentifier })[0];
        }
    }

    /// <summary>
    /// Serialized by member name, so renaming a member changes the XML text.
    /// DocumentDTO.AcceptState fully qualifies the DAL enum of the same name, because a bare
    /// DocumentAcceptState inside this namespace binds to this local enum.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum DocumentAcceptState
    {
        NotAccess,
        Accepting,
        Accepted,
        Error,
    }

    /// <summary>
    /// Like the other DTOs, this class is read and written by XmlSerializer. That needs the
    /// implicit public parameterless constructor and public get/set properties. Each property name
    /// becomes an XML element name, so renaming one breaks the exchange with the service.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TaxConnectionDTO
    {
        public string CompanyIdentifier { get; set; }
        public string Email { get; set; }
        public string Identifier { get; set; }
        public string Order693Guid { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TaxRouteDTO
    {
        public string ConnectionIdentifier { get; set; }
        public string KppString { get; set; }
        public string TaxCode { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class MigrationRequestStatusDTO
    {
        public bool HasErrors { get; set; }
        public string ErrorDescription { get; set; }
        public bool IsCompleted { get; set; }
    }

    /// <summary>
    /// XmlSerializer carries byte[] as base64 text. RemainingBytesCount is long, matching the long
    /// offset parameters of the content calls.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class ContentDTO
    {
        public byte[] Content { get; set; }
        public long RemainingBytesCount { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TaxDTO
    {
        public int CorrectionNumber { get; set; }
        public string Knd { get; set; }
        public string Name { get; set; }
        public string Order693PeriodCode { get; set; }
        public int Year { get; set; }
    }

    /// <summary>
    /// XmlInclude lets the serializer accept and emit DocumentDTO wherever DirtyDocumentDTO is
    /// declared, marking it with xsi:type. Without it, a DocumentDTO inside a DirtyDocumentDTO
    /// array fails to serialize.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlInclude(typeof(DocumentDTO))]
    public class DirtyDocumentDTO
    {
        public string Identifier { get; set; }
        public DateTime CreationDate { get; set; }
        public string Name { get; set; }
        public string OriginalName { get; set; }
        public string Description { get; set; }
        public string Knd { get; set; }
        public int RelayTaxDepartmentCode { get; set; }
        public int TaxDepartmentCode { get; set; }
        public decimal Version { get; set; }
        /// <summary>
        /// There are two content types here: this property uses DocumentContentType, while
        /// Order693ContentType below uses the ContentType alias declared with the using directives.
        /// </summary>
        public DocumentContentType ContentType { get; set; }
        public ContentType Order693ContentType { get; set; }
        public TaxDTO Tax { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class DocumentDTO : DirtyDocumentDTO
    {
        public bool IsError { get; set; }
        public bool IsReceived { get; set; }
        public bool IsWaiting { get; set; }
        /// <summary>
        /// Nullable, so an absent date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? SentReceiveDate { get; set; }
        public DateTime? TaxDepartmentConfirmDate { get; set; }
        public DateTime? SignatureDate { get; set; }
        public DateTime? CryptDate { get; set; }
        public DateTime? PostServerConfirmDate { get; set; }
        public LANBEREL.Tax.DAL.Enums.DocumentAcceptState AcceptState { get; set; }
        public Direction Direction { get; set; }
        public CheckDocumentState CheckState { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class AttachmentDTO
    {
        public string Identifier { get; set; }
        public string Name { get; set; }
        public DateTime CreationDate { get; set; }
        public string OriginalName { get; set; }
        public AttachmentType Type { get; set; }
        /// <summary>
        /// This ContentType is the aliased enum, the same type as
        /// DirtyDocumentDTO.Order693ContentType.
        /// </summary>
        public ContentType ContentType { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SignatureDTO
    {
        public string Identifier { get; set; }
        public string Name { get; set; }
        public string CertificateNote { get; set; }
        public bool IsValid { get; set; }
        /// <summary>
        /// Certificate bytes, carried as base64 like ContentDTO.Content.
        /// </summary>
        public byte[] CertificateRawData { get; set; }
        public SignerRole SignerRole { get; set; }
        public string ErrorDescription { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class HistoryRecordDTO
    {
        public DocumentHistoryAction Action { get; set; }
        public DateTime Date { get; set; }
        public string Details { get; set; }
    }
}
