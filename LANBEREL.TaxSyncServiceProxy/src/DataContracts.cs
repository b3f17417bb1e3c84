// Data contracts and client of the TaxSyncService reference: the members that the proxy and its callers use.
namespace LANBEREL.TaxSyncServiceProxy.TaxSyncService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationData", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class AuthenticationData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Random { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckVersionResult", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class CheckVersionResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool ClientVersionIsCorrect { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CriticalVersionString { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class ContentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Content { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public long RemainingBytesCount { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class ConnectionDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AccountantCertificateThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool ChangeProcurationAcordingRoute { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsCeo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OneWindowTaxCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Order693Guid { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RouteDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class RouteDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Comment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Kpp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string TaxCode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class TaxDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int CorrectionNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Knd { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Order693PeriodCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int Year { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class DocumentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Tax.DAL.Enums.DocumentAcceptState AcceptState { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Repository.Enums.CheckDocumentState CheckState { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Tax.DAL.Enums.DocumentContentType ContentType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> CryptDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Infrastructure.DAL.Enums.Direction Direction { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsError { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsReceived { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsWaiting { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Knd { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Tax.Repository.Enums.ContentType Order693ContentType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OriginalName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> PostServerConfirmDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int RelayTaxDepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> SentReceiveDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> SignatureDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int TaxDepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> TaxDepartmentConfirmDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public decimal Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Viewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string InitialDocumentIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttachmentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class AttachmentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.TaxSyncServiceProxy.TaxSyncService.AdditionalAttachmentDataDTO[] CommonAttachData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Tax.Repository.Enums.ContentType ContentType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OriginalName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Tax.DAL.Enums.AttachmentType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Knd { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<decimal> Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalAttachmentDataDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class AdditionalAttachmentDataDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Tax.DAL.Enums.AttachmentParam Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Content { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryRecordDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class HistoryRecordDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Tax.DAL.Enums.DocumentHistoryAction Action { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime Date { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Details { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class SignatureDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateNote { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ErrorDescription { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsValid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Tax.DAL.Enums.SignerRole SignerRole { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.LogicLayer.DTO")]
    public partial class MessageDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string BodyText { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ContentDisposition_FileName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime Date { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Infrastructure.DAL.Enums.Direction Direction { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string MessageID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Subject { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string TopMessageIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Viewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string XMessageID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string XTaxCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string XTaxReceiver { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string XTaxSender { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string XTaxSystem { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string XTaxType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TaxSyncWCFServiceClient : System.ServiceModel.ClientBase<LANBEREL.TaxSyncServiceProxy.TaxSyncService.ITaxSyncWCFService>, LANBEREL.TaxSyncServiceProxy.TaxSyncService.ITaxSyncWCFService {
        
        public TaxSyncWCFServiceClient() {
        }
        
        public TaxSyncWCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AuthenticationData BeginAutheticate(byte[] abCertData) { return base.Channel.BeginAutheticate(abCertData); }
        public void EndAuthenticate(byte[] signature) { base.Channel.EndAuthenticate(signature); }
        public CheckVersionResult CheckCriticalClientVersion(string versionString) { return base.Channel.CheckCriticalClientVersion(versionString); }
        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier) { return base.Channel.IsSyncAccountConnectionExist(syncAccountIdentifier); }
        public bool IsActualConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, RouteDTO[] routes, byte[] procurationContent) { return base.Channel.IsActualConnectionInfo(syncAccountIdentifier, connectionInfo, routes, procurationContent); }
        public ConnectionDTO GetConnectionInfo(string syncAccountIdentifier) { return base.Channel.GetConnectionInfo(syncAccountIdentifier); }
        public byte[] GetConnectionProcurationStream(string syncAccountIdentifier) { return base.Channel.GetConnectionProcurationStream(syncAccountIdentifier); }
        public RouteDTO[] GetRoutesInfoForConnection(string syncAccountIdentifier) { return base.Channel.GetRoutesInfoForConnection(syncAccountIdentifier); }
        public int StartCreateConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, RouteDTO[] routesInfo) { return base.Channel.StartCreateConnectionInfo(syncAccountIdentifier, connectionInfo, routesInfo); }
        public void EndCreateConnectionInfo(int connectionTemporalCode) { base.Channel.EndCreateConnectionInfo(connectionTemporalCode); }
        public int StartUpdateConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, RouteDTO[] routesInfo) { return base.Channel.StartUpdateConnectionInfo(syncAccountIdentifier, connectionInfo, routesInfo); }
        public void EndUpdateConnectionInfo(int temporalConnectionCode) { base.Channel.EndUpdateConnectionInfo(temporalConnectionCode); }
        public void AppendProcurationContentForConnection(int temporalConnectionCode, byte[] procurationContent) { base.Channel.AppendProcurationContentForConnection(temporalConnectionCode, procurationContent); }
        public void ClearProcurationContentForConnection(int temporalConnectionCode) { base.Channel.ClearProcurationContentForConnection(temporalConnectionCode); }
        public DocumentDTO[] GetExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, long routeSerialNumber, System.Nullable<int> portionCount) { return base.Channel.GetExchangesFor(syncAccountIdentifier, fromSerialNumber, routeSerialNumber, portionCount); }
        public DocumentDTO[] GetExchangesBy(string[] exchangesIdentifiers) { return base.Channel.GetExchangesBy(exchangesIdentifiers); }
        public string[] LeaveOnlyNewExchanges(string[] exchangesIdentifiers) { return base.Channel.LeaveOnlyNewExchanges(exchangesIdentifiers); }
        public HistoryRecordDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber) { return base.Channel.GetHistoryRecordsForExchange(exchangeSerialNumber); }
        public ContentDTO GetDocumentContent(long documentSerialNumber, long offset) { return base.Channel.GetDocumentContent(documentSerialNumber, offset); }
        public ContentDTO GetDocumentProcurationContent(long documentSerialNumber, long offset) { return base.Channel.GetDocumentProcurationContent(documentSerialNumber, offset); }
        public System.Collections.Generic.Dictionary<DocumentDTO, string> GetTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber) { return base.Channel.GetTransactionsFor(syncAccountIdentifier, fromSerialNumber); }
        public System.Collections.Generic.Dictionary<DocumentDTO, string> GetSeveralTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, int portionSize) { return base.Channel.GetSeveralTransactionsFor(syncAccountIdentifier, fromSerialNumber, portionSize); }
        public AttachmentDTO[] GetAttachmentsFor(long documentSerialNumber) { return base.Channel.GetAttachmentsFor(documentSerialNumber); }
        public ContentDTO GetAttachmentContent(long attachSerialNumber, long offset) { return base.Channel.GetAttachmentContent(attachSerialNumber, offset); }
        public SignatureDTO[] GetSignaturesForDocument(long documentSerialNumber) { return base.Channel.GetSignaturesForDocument(documentSerialNumber); }
        public SignatureDTO[] GetSignaturesForAttachment(long attachSerialNumber) { return base.Channel.GetSignaturesForAttachment(attachSerialNumber); }
        public ContentDTO GetSignatureContent(long signatureSerialNumber, long offset) { return base.Channel.GetSignatureContent(signatureSerialNumber, offset); }
        public MessageDTO GetRelatedMessageForDocument(long documentSerialNumber) { return base.Channel.GetRelatedMessageForDocument(documentSerialNumber); }
        public ContentDTO GetMessageMimeContent(long mesageSerialNumber, long offset) { return base.Channel.GetMessageMimeContent(mesageSerialNumber, offset); }
        public ContentDTO GetMessageZipContent(long mesageSerialNumber, long offset) { return base.Channel.GetMessageZipContent(mesageSerialNumber, offset); }
        public TaxDTO GetTaxForDocument(long documentSerialNumber) { return base.Channel.GetTaxForDocument(documentSerialNumber); }
        public int StartCreateExchange(string syncAccountIdentifier, RouteDTO routeInfo, DocumentDTO exchangeData, TaxDTO taxData, HistoryRecordDTO[] historyData) { return base.Channel.StartCreateExchange(syncAccountIdentifier, routeInfo, exchangeData, taxData, historyData); }
        public void EndCreateExchange(int exchangeTemporalCode) { base.Channel.EndCreateExchange(exchangeTemporalCode); }
        public void AppendContentToExchange(int exchangeTemporalCode, byte[] content) { base.Channel.AppendContentToExchange(exchangeTemporalCode, content); }
        public void AppendProcurationContentToExchange(int exchangeTemporalCode, byte[] content) { base.Channel.AppendProcurationContentToExchange(exchangeTemporalCode, content); }
        public int StartUpdateExchange(DocumentDTO exchangeData, TaxDTO taxData, HistoryRecordDTO[] historyData) { return base.Channel.StartUpdateExchange(exchangeData, taxData, historyData); }
        public void EndUpdateExchange(int exchangeTemporalCode) { base.Channel.EndUpdateExchange(exchangeTemporalCode); }
        public int AddAttachmentToExchange(int exchangeTemporalCode, AttachmentDTO data) { return base.Channel.AddAttachmentToExchange(exchangeTemporalCode, data); }
        public int AddAttachmentToTransaction(int transactionTemporalCode, AttachmentDTO data) { return base.Channel.AddAttachmentToTransaction(transactionTemporalCode, data); }
        public void AppendAttachmentContent(int attachTemporalCode, byte[] content) { base.Channel.AppendAttachmentContent(attachTemporalCode, content); }
        public System.Collections.Generic.Dictionary<DocumentDTO, int> GetTransactionsForUpdatedExchange(int exchangeTemporalCode) { return base.Channel.GetTransactionsForUpdatedExchange(exchangeTemporalCode); }
        public void UpdateTransactionData(int transactionTemporalCode, DocumentDTO transactionData, TaxDTO taxData, HistoryRecordDTO[] historyData) { base.Channel.UpdateTransactionData(transactionTemporalCode, transactionData, taxData, historyData); }
        public int AddTransactionToExchange(int exchangeTemporalCode, DocumentDTO transactionData, TaxDTO taxData, HistoryRecordDTO[] historyData) { return base.Channel.AddTransactionToExchange(exchangeTemporalCode, transactionData, taxData, historyData); }
        public void AppendContentToTransaction(int transactionTemporalCode, byte[] content) { base.Channel.AppendContentToTransaction(transactionTemporalCode, content); }
        public void AppendProcurationContentToTransaction(int exchangeTemporalCode, byte[] content) { base.Channel.AppendProcurationContentToTransaction(exchangeTemporalCode, content); }
        public int AddSignatureToExchange(int exchangeTemporalCode, SignatureDTO signatureData) { return base.Channel.AddSignatureToExchange(exchangeTemporalCode, signatureData); }
        public int AddSignatureToTransaction(int transactionTemporalCode, SignatureDTO signatureData) { return base.Channel.AddSignatureToTransaction(transactionTemporalCode, signatureData); }
        public int AddSignatureToAttachment(int attachmentTemporalCode, SignatureDTO signatureData) { return base.Channel.AddSignatureToAttachment(attachmentTemporalCode, signatureData); }
        public void AppendSignatureContent(int signatureTemporalCode, byte[] signatureData) { base.Channel.AppendSignatureContent(signatureTemporalCode, signatureData); }
        public int AddMessageToExchange(int exchangeTemporalCode, MessageDTO data) { return base.Channel.AddMessageToExchange(exchangeTemporalCode, data); }
        public int AddMessageToTransaction(int transactionTemporalCode, MessageDTO data) { return base.Channel.AddMessageToTransaction(transactionTemporalCode, data); }
        public void AppendMessageMimeContent(int messageTemporalCode, byte[] content) { base.Channel.AppendMessageMimeContent(messageTemporalCode, content); }
        public void AppendMessageZipContent(int messageTemporalCode, byte[] content) { base.Channel.AppendMessageZipContent(messageTemporalCode, content); }
    }
}
