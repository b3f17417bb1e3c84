// Web service client of the pension fund external migration service (EMPfrClientService.asmx): the members that its callers use.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.EMPfrServiceProxy.EMPfrServiceReference
{
    /// <summary>
    /// This client mirrors the Fsgs client in shape, but its operations, argument lists and DTO
    /// types differ. Url must be set before any call, and each call blocks until the response
    /// arrives.
    /// </summary>
    [WebServiceBinding(Name = "EMPfrClientServiceSoap", Namespace = "http://tempuri.org/")]
    public class EMPfrClientService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/CreateConnection", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void CreateConnection(PfrConnectionDTO connection, PfrDepartmentDTO department)
        {
            // Arguments are serialized by position, so the order must stay connection, department.
            // A void result means only an exception signals failure.
            Invoke("CreateConnection", new object[] { connection, department });
        }

        [SoapDocumentMethod("http://tempuri.org/SendSBISMigrationRequest", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string SendSBISMigrationRequest(string companyIdentifier, string login, string password)
        {
            // Element 0 of the returned array holds the string result. The login and password are
            // sent as plain string elements.
            return (string)Invoke("SendSBISMigrationRequest", new object[] { companyIdentifier, login, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/CheckMigrationRequestStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public MigrationRequestInfoDTO CheckMigrationRequestStatus(string requestId)
        {
            // Missing elements in the reply leave false or null in this namespace's
            // MigrationRequestInfoDTO.
            return (MigrationRequestInfoDTO)Invoke("CheckMigrationRequestStatus", new object[] { requestId })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetExchangesFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PfrExchangeDTO[] GetExchangesFor(string companyIdentifier, string connectionIdentifier, int count, int from)
        {
            // count and from are sent as ints in that order. This client has no GetDirtyFor.
            return (PfrExchangeDTO[])Invoke("GetExchangesFor", new object[] { companyIdentifier, connectionIdentifier, count, from })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetHistoryForExchange", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public HistoryRecordDTO[] GetHistoryForExchange(string exchangeIdentifier)
        {
            // This returns HistoryRecordDTO from this namespace, whose Action has a different enum
            // type than in the other clients.
            return (HistoryRecordDTO[])Invoke("GetHistoryForExchange", new object[] { exchangeIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetTransactionFor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PfrTransactionDTO[] GetTransactionFor(string exchangeIdentifier)
        {
            // The action and the name passed to Invoke are GetTransactionFor, singular, unlike the
            // Fsgs client's GetTransactionsFor. The Invoke name must equal this method's own name.
            return (PfrTransactionDTO[])Invoke("GetTransactionFor", new object[] { exchangeIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentsForTransaction", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PfrDocumentDTO[] GetDocumentsForTransaction(string transactionIdentifier)
        {
            // This takes a single transaction identifier, where the Fsgs client takes an exchange
            // identifier, a type and a date.
            return (PfrDocumentDTO[])Invoke("GetDocumentsForTransaction", new object[] { transactionIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetDocumentContent(string documentIdentifier, long offset)
        {
            // offset is a long, and the reply's bytes arrive as base64 that XmlSerializer decodes.
            return (ContentDTO)Invoke("GetDocumentContent", new object[] { documentIdentifier, offset })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetSignaturesForDocument", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public PfrSignatureDTO[] GetSignaturesForDocument(string documentIdentifier)
        {
            return (PfrSignatureDTO[])Invoke("GetSignaturesForDocument", new object[] { documentIdentifier })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocumentSignatureContent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public ContentDTO GetDocumentSignatureContent(string documentIdentifier, string signatureIdentifier, long offset)
        {
            // A signature identifier string goes where the Fsgs client sends a certificate
            // thumbprint, and the long offset comes last.
            return (ContentDTO)Invoke("GetDocumentSignatureContent", new object[] { documentIdentifier, signatureIdentifier, offset })[0];
        }
    }

    /// <summary>
    /// This has the same shape as the Fsgs type, but it is a separate class in this namespace, so
    /// results from one client cannot be passed to the other.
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
        /// This is a long, like the offset arguments.
        /// </summary>
        public long RemainingBytesCount { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PfrConnectionDTO
    {
        public string CompanyIdentifier { get; set; }
        public string Email { get; set; }
        public string Identifier { get; set; }
        /// <summary>
        /// Unlike the Fsgs connection, this type carries a registration number instead of Okpo.
        /// </summary>
        public string RegistrationNumber { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PfrDepartmentDTO
    {
        public string Email { get; set; }
        public string Identifier { get; set; }
        public string Name { get; set; }
        public PackageVersion PackageVersion { get; set; }
        public string PFRCode { get; set; }
        /// <summary>
        /// PFRMode is an imported enum written by member name. An unknown name in a reply makes
        /// deserialization throw.
        /// </summary>
        public PFRMode PFRMode { get; set; }
        public string RegistrationNumber { get; set; }
        public short? TimeZone { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PfrExchangeDTO
    {
        public DocumentExchangeCategories Category { get; set; }
        public CheckDocumentState CheckState { get; set; }
        /// <summary>
        /// These are nullable ints, so a missing element reads as null, not 0.
        /// </summary>
        public int? CorrectionNumber { get; set; }
        public DateTime CreateDate { get; set; }
        public string ExchangeID { get; set; }
        public PFRVersionFeature FeatureEnum { get; set; }
        public DateTime? FinishDate { get; set; }
        public string Identifier { get; set; }
        public bool IsArchive { get; set; }
        public bool IsConcessionalProfessions { get; set; }
        public bool IsEVDLayout { get; set; }
        /// <summary>
        /// PackageVersion, Status and Type are plain ints here, so the service's numeric codes pass
        /// through without any enum mapping. PfrDepartmentDTO.PackageVersion, by contrast, is an
        /// enum.
        /// </summary>
        public int PackageVersion { get; set; }
        public string ResponseTo { get; set; }
        public DateTime? StartDate { get; set; }
        public int Status { get; set; }
        public int Type { get; set; }
        public bool Viewed { get; set; }
        public string Warning { get; set; }
        public int? Year { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class HistoryRecordDTO
    {
        /// <summary>
        /// This uses DocumentExchangeHistoryAction, whereas the other clients' HistoryRecordDTO
        /// uses DocumentHistoryAction.
        /// </summary>
        public DocumentExchangeHistoryAction Action { get; set; }
        public DateTime Date { get; set; }
        public string Details { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PfrTransactionDTO
    {
        public string Content { get; set; }
        public DateTime CreateDate { get; set; }
        public string From { get; set; }
        public string FromRegNumber { get; set; }
        public string Identifier { get; set; }
        public int PackageVersion { get; set; }
        /// <summary>
        /// These are nullable, so a transaction without a receive or send date reads as null, not
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? ReceiveDate { get; set; }
        public string RecipientThumbprint { get; set; }
        /// <summary>
        /// This nullable long reads as null when absent.
        /// </summary>
        public long? RemoteTransferID { get; set; }
        public DateTime? SendDate { get; set; }
        public int Status { get; set; }
        public string Subject { get; set; }
        public string To { get; set; }
        public string ToRegNumber { get; set; }
        public int Type { get; set; }
        public bool Viewed { get; set; }
        public string Warning { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PfrDocumentDTO
    {
        /// <summary>
        /// ContentType and ExchangeDocType are raw ints, while DocumentType below is the imported
        /// PFRDocumentType enum.
        /// </summary>
        public int ContentType { get; set; }
        public DateTime CreationDate { get; set; }
        public PFRDocumentType DocumentType { get; set; }
        public int ExchangeDocType { get; set; }
        public string FileName { get; set; }
        public string Identifier { get; set; }
        public string InPackageID { get; set; }
        /// <summary>
        /// A decimal holds the version value exactly, with none of the binary rounding a double
        /// would add.
        /// </summary>
        public decimal Version { get; set; }
        public bool Viewed { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class PfrSignatureDTO
    {
        public string CertThumbprint { get; set; }
        public string Identifier { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Type is a raw int, whereas the Fsgs signature uses an enum.
        /// </summary>
        public int Type { get; set; }
        public bool Verified { get; set; }
    }
}
