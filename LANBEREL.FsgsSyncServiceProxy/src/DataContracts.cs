// Data contracts of the FsgsSyncService reference: the members that the proxy and its callers use.
namespace LANBEREL.FsgsSyncServiceProxy.FsgsSyncService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationData", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class AuthenticationData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Random { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckVersionResult", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class CheckVersionResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool ClientVersionIsCorrect { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CriticalVersionString { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class ConnectionDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool CanExchangeMail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Okpo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string SyncAccountIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string SyncIdentifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DepartmentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class DepartmentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string[] CertificatesThumbprints { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public PackageVersion PackageVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<short> TimeZone { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> WorkMode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class ContentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Content { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public long RemainingBytesCount { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExchangeDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class ExchangeDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentExchangeCategory Category { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Comment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ConnectionIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreateDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ExchangeID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> FinishDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsArchive { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> StartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentExchangeStatus Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public ExchangeType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Viewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Warning { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExchangeAttributeDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class ExchangeAttributeDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public AttributeType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Value { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryRecordDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class HistoryRecordDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentHistoryAction Action { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime Date { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Details { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class TransactionDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Content { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreateDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public TransactionDirection Direction { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromRegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsSignaturesOk { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PackageName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public PackageVersion PackageVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> ReceiveDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RelatedExchangeidentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> RemoteTransferId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> SendDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public TransactionStatus Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Subject { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToRegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public TransactionType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Viewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Warning { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class DocumentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public CheckDocumentState CheckState { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public ContentType ContentType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreateDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FileName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string InDocFlowId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsSignaturesOk { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PeriodCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Viewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int Year { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.LogicLayer.DTO")]
    public partial class SignatureDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateNote { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Note { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public SignatureType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Verified { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
}
