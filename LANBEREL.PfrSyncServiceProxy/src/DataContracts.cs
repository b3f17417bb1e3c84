// Data contracts of the PfrSyncService reference: the members that the proxy and its callers use.
namespace LANBEREL.PfrSyncServiceProxy.PfrSyncService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationData", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class AuthenticationData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Random { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckVersionResult", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class CheckVersionResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool ClientVersionIsCorrect { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CriticalVersionString { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class ConnectionDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public PfrDepartmentDTO AdditionalDepartment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool CanExchangeMail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> PackNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string SyncIdentifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PfrDepartmentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class PfrDepartmentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string[] CertThumbprints { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte PackageVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegistrationNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<short> TimeZone { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionOperationResultDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class ConnectionOperationResultDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int tempConnectionCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool NeedMergeDepartment { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class ContentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Content { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public long RemainingBytesCount { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExchangeDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class ExchangeDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentExchangeCategories Category { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public CheckDocumentState CheckState { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Content { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> CorrectionNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreateDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public Direction Direction { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ExchangeID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public PFRVersionFeature FeatureEnum { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> FinishDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsArchive { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public PackageVersion PackageVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PeriodCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ResponseTo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> StartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentExchangeStatus Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public ExchangeType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Warning { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> Year { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateExchangeDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class UpdateExchangeDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int Category { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte Direction { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ExchangeIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte Type { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryRecordDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class HistoryRecordDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentExchangeHistoryAction Action { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime Date { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Details { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class TransactionDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AssociateExchangeIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Content { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreateDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string From { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromRegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public PackageVersion PackageVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> ReceiveDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RecipientThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> RemoteTransferID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> SendDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public TransactionStatus Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Subject { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string To { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToRegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public TransactionType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Warning { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ZipContentName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class DocumentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public ContentType ContentType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public PFRDocumentType DocumentType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentType ExchangeDocType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FileName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string InPackageID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public decimal Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Viewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Theme { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.LogicLayer.DTO")]
    public partial class SignatureDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public SignerRole Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Verified { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
}
