// Data contracts and client of the PribevioSyncService reference: the members that the proxy and its callers use.
namespace LANBEREL.PribevioSyncServiceProxy.PribevioSyncService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationData", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class AuthenticationData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Random { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckVersionResult", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class CheckVersionResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool ClientVersionIsCorrect { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CriticalVersionString { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class ConnectionDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool CanExchangeMail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class ContentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Content { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public long RemainingBytesCount { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExchangeDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class ExchangeDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Comment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ConnectionEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreateDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ExchangeID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> FinishDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsArchive { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsDeleted { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsSignaturesOk { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.PribevioReportingPeriodType> Quart { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> StartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Pribevio.DAL.Enums.DocumentExchangeStatus Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Viewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> Year { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryRecordDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class HistoryRecordDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Pribevio.DAL.Enums.DocumentHistoryAction Action { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime Date { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Details { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class TransactionDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreateDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Pribevio.DAL.Enums.TransactionDirection Direction { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromRegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsSignaturesOk { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PackageName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> ReceiveDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public long RemoteTransferId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> SendDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Pribevio.DAL.Enums.TransactionStatus Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Subject { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToRegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Pribevio.DAL.Enums.TransactionType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Viewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class DocumentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Repository.Enums.CheckDocumentState CheckState { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FileName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.PribevioReportingPeriodType> Quart { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Pribevio.Repository.Enums.DocumentType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Viewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> Year { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> FormCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string UserLogin { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> CorrectionNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class SignatureDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateNote { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Note { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Verified { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttachmentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.LogicLayer.DTO")]
    public partial class AttachmentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FileName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PribevioSyncWCFServiceClient : System.ServiceModel.ClientBase<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.IPribevioSyncWCFService>, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.IPribevioSyncWCFService {
        
        public PribevioSyncWCFServiceClient() {
        }
        
        public PribevioSyncWCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.AuthenticationData BeginAutheticate(byte[] abCertData) { return base.Channel.BeginAutheticate(abCertData); }
        public void EndAuthenticate(byte[] signature) { base.Channel.EndAuthenticate(signature); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.CheckVersionResult CheckCriticalClientVersion(string versionString) { return base.Channel.CheckCriticalClientVersion(versionString); }
        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier) { return base.Channel.IsSyncAccountConnectionExist(syncAccountIdentifier); }
        public bool IsSyncAccountConnectionExistFor(string syncAccountIdentifier, string email) { return base.Channel.IsSyncAccountConnectionExistFor(syncAccountIdentifier, email); }
        public bool IsActualConnectionInfo(string syncAccountIdentifier, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO connectionInfo) { return base.Channel.IsActualConnectionInfo(syncAccountIdentifier, connectionInfo); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO GetConnectionInfo(string syncAccountIdentifier) { return base.Channel.GetConnectionInfo(syncAccountIdentifier); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO[] GetConnectionsInfo(string syncAccountIdentifier) { return base.Channel.GetConnectionsInfo(syncAccountIdentifier); }
        public int StartCreateConnection(string syncAccountIdentifier, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO connectionInfo) { return base.Channel.StartCreateConnection(syncAccountIdentifier, connectionInfo); }
        public void EndCreateConnection(int connectionTemporalCode) { base.Channel.EndCreateConnection(connectionTemporalCode); }
        public int StartUpdateConnection(string syncAccountIdentifier, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO connectionInfo) { return base.Channel.StartUpdateConnection(syncAccountIdentifier, connectionInfo); }
        public void EndUpdateConnection(int temporalConnectionCode) { base.Channel.EndUpdateConnection(temporalConnectionCode); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO[] GetExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber) { return base.Channel.GetExchangesFor(syncAccountIdentifier, fromSerialNumber); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO[] GetExchangesForConnection(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, string connectionEmail) { return base.Channel.GetExchangesForConnection(syncAccountIdentifier, fromSerialNumber, connectionEmail); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO[] GetExchangesBy(string[] exchangesIdentifiers) { return base.Channel.GetExchangesBy(exchangesIdentifiers); }
        public string[] LeaveOnlyNewExchanges(string[] exchangesIdentifiers) { return base.Channel.LeaveOnlyNewExchanges(exchangesIdentifiers); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.HistoryRecordDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber) { return base.Channel.GetHistoryRecordsForExchange(exchangeSerialNumber); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.HistoryRecordDTO[] GetHistoryRecordsForExchangeByCode(int exchangeTemporalCode) { return base.Channel.GetHistoryRecordsForExchangeByCode(exchangeTemporalCode); }
        public System.Collections.Generic.Dictionary<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO, string> GetTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber) { return base.Channel.GetTransactionsFor(syncAccountIdentifier, fromSerialNumber); }
        public System.Collections.Generic.Dictionary<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO, string> GetTransactionsForConnection(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, string connectionEmail) { return base.Channel.GetTransactionsForConnection(syncAccountIdentifier, fromSerialNumber, connectionEmail); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetTransactionMimeContent(long transactionSerialNumber, long offset) { return base.Channel.GetTransactionMimeContent(transactionSerialNumber, offset); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetTransactionZipContent(long transactionSerialNumber, long offset) { return base.Channel.GetTransactionZipContent(transactionSerialNumber, offset); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.DocumentDTO[] GetDocumentsForTransaction(long transactionSerialNumber) { return base.Channel.GetDocumentsForTransaction(transactionSerialNumber); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetDocumentContent(long docuemntSerialNumber, long offset) { return base.Channel.GetDocumentContent(docuemntSerialNumber, offset); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.SignatureDTO[] GetSignaturesForDocument(long transactionSerialNumber, long documentSerialNumber) { return base.Channel.GetSignaturesForDocument(transactionSerialNumber, documentSerialNumber); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetSignatureContent(long signatureSerialNumber, long offset) { return base.Channel.GetSignatureContent(signatureSerialNumber, offset); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.AttachmentDTO[] GetAttachmentsForDocument(long transactionSerialNumber, long documentSerialNumber) { return base.Channel.GetAttachmentsForDocument(transactionSerialNumber, documentSerialNumber); }
        public LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetAttachmentContent(long attachSerialNumber, long offset) { return base.Channel.GetAttachmentContent(attachSerialNumber, offset); }
        public int StartCreateExchange(string syncAccountIdentifier, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO exchangeData, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.HistoryRecordDTO[] historyData) { return base.Channel.StartCreateExchange(syncAccountIdentifier, exchangeData, historyData); }
        public void EndCreateExchange(int exchangeTemporalCode) { base.Channel.EndCreateExchange(exchangeTemporalCode); }
        public int StartUpdateExchange(LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO exchangeData) { return base.Channel.StartUpdateExchange(exchangeData); }
        public void EndUpdateExchange(int exchangeTemporalCode) { base.Channel.EndUpdateExchange(exchangeTemporalCode); }
        public void AddHistoryActionToExchange(int exchangeTemporaryCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.HistoryRecordDTO historyData) { base.Channel.AddHistoryActionToExchange(exchangeTemporaryCode, historyData); }
        public System.Collections.Generic.Dictionary<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO, int> GetTransactionsForExchange(int exchangeTemporalCode) { return base.Channel.GetTransactionsForExchange(exchangeTemporalCode); }
        public void UpdateTransactionData(int transactionTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO transactionData) { base.Channel.UpdateTransactionData(transactionTemporalCode, transactionData); }
        public int AddTransactionToExchange(int exchangeTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO transactionData) { return base.Channel.AddTransactionToExchange(exchangeTemporalCode, transactionData); }
        public void AppendMimeContentToTransaction(int transactionTemporalCode, byte[] content) { base.Channel.AppendMimeContentToTransaction(transactionTemporalCode, content); }
        public void AppendZipContentToTransaction(int transactionTemporalCode, byte[] content) { base.Channel.AppendZipContentToTransaction(transactionTemporalCode, content); }
        public int AddDocumentToTransaction(int transactionTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.DocumentDTO documentData) { return base.Channel.AddDocumentToTransaction(transactionTemporalCode, documentData); }
        public void AppendDocumentContent(int documentTemporalCode, byte[] data) { base.Channel.AppendDocumentContent(documentTemporalCode, data); }
        public int AddSignatureToDocument(int documentTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.SignatureDTO signatureData) { return base.Channel.AddSignatureToDocument(documentTemporalCode, signatureData); }
        public void AppendSignatureContent(int signatureTemporalCode, byte[] signatureData) { base.Channel.AppendSignatureContent(signatureTemporalCode, signatureData); }
        public int AddAttachmentToDocument(int documentTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.AttachmentDTO attachData) { return base.Channel.AddAttachmentToDocument(documentTemporalCode, attachData); }
        public void AppendAttachmentContent(int attachTemporalCode, byte[] attachData) { base.Channel.AppendAttachmentContent(attachTemporalCode, attachData); }
    }
}
