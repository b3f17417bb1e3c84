// Data contracts and client of the EdoSyncService reference: the members that the proxy and its callers use.
namespace LANBEREL.EdoSyncServiceProxy.EdoSyncService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationData", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class AuthenticationData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Random { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckVersionResult", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class CheckVersionResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool ClientVersionIsCorrect { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CriticalVersionString { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionInfoDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class ConnectionInfoDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AbonentIdentifire { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class ContentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Content { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public long RemainingBytesCount { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContractingPartyDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class ContractingPartyDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AbonentIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public AddressDTO Address { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LegalInfoDTO LegalInfo { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddressDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class AddressDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public AddressType AddressType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> Apartment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Area { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string City { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Country { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ForeignAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> Home { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> Housing { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Index { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string InhabitedLocality { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Region { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Street { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalInfoDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class LegalInfoDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FirstName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Inn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Kpp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string LastName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string MiddleName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Ogrn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OrganizationName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LawType PartyLawType { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class DocumentExchangeDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ExchangeGuid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> FinishDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string GroupExchangeIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> StartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentExchangeStatus Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentExchangeType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ContractingPartyAbonentIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class TransactionDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte Direction { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> ReceiveDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> SendDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte SerialNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Subject { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public TransactionType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Warning { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumberOnServer { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryActionDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class HistoryActionDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte Action { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Details { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class DocumentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsViewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OriginalName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsMarking { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte CancellingState { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.Guid> InPackageId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> DocDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DocNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttachmentDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class AttachmentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int AttachmentStatus { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Comment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsViewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OriginalName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsMarking { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public DocumentType Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte CancellingState { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.Guid> InPackageId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> DocDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DocNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class SignatureDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> CheckDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<bool> IsCorrect { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ReasonIncorrect { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageDTO", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.LogicLayer.DTO")]
    public partial class MessageDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string BodyText { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ContentDispositionFileName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.DateTime CreateDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte Direction { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromMail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FromName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsCanceled { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsError { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsParsed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsProcessed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsViewed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Messageidentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> RemoteMessageId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public MessageSendingStatus SendingStatus { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Subject { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToMail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ToName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string TopMessageIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string XMessageID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<long> SerialNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddressType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.DAL.Enums")]
    public enum AddressType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()] Russian = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()] Foreigner = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LawType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.DAL.Enums")]
    public enum LawType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()] Individual = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()] Juridical = 1,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class EdoSyncWCFServiceClient : System.ServiceModel.ClientBase<LANBEREL.EdoSyncServiceProxy.EdoSyncService.IEdoSyncWCFService>, LANBEREL.EdoSyncServiceProxy.EdoSyncService.IEdoSyncWCFService {
        
        public EdoSyncWCFServiceClient() {
        }
        
        public EdoSyncWCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.AuthenticationData BeginAutheticate(byte[] abCertData) { return base.Channel.BeginAutheticate(abCertData); }
        public void EndAuthenticate(byte[] signature) { base.Channel.EndAuthenticate(signature); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.CheckVersionResult CheckCriticalClientVersion(string versionString) { return base.Channel.CheckCriticalClientVersion(versionString); }
        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier) { return base.Channel.IsSyncAccountConnectionExist(syncAccountIdentifier); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.ConnectionInfoDTO GetConnectionInfo(string syncAccountIdentifier) { return base.Channel.GetConnectionInfo(syncAccountIdentifier); }
        public void SetConnectionInfo(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.ConnectionInfoDTO connectionInfo) { base.Channel.SetConnectionInfo(syncAccountIdentifier, connectionInfo); }
        public bool IsActualConnectionInfo(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.ConnectionInfoDTO connectionInfo) { return base.Channel.IsActualConnectionInfo(syncAccountIdentifier, connectionInfo); }
        public void AddContractingParty(string[] syncAccountIdentifiers, LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContractingPartyDTO contractingParty) { base.Channel.AddContractingParty(syncAccountIdentifiers, contractingParty); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContractingPartyDTO[] GetContractingParties(string[] syncAccountIdentifiers) { return base.Channel.GetContractingParties(syncAccountIdentifiers); }
        public void RemoveContractingParty(string[] syncAccountIdentifiers, string contractingPartyAbonentIdentifier) { base.Channel.RemoveContractingParty(syncAccountIdentifiers, contractingPartyAbonentIdentifier); }
        public void UpdateContractingParty(string[] syncAccountIdentifiers, LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContractingPartyDTO contractingParty) { base.Channel.UpdateContractingParty(syncAccountIdentifiers, contractingParty); }
        public void SyncContractingPartiesBetweenAccounts(string[] syncAccountIdentifiers) { base.Channel.SyncContractingPartiesBetweenAccounts(syncAccountIdentifiers); }
        public int StartCreateExchange(string syncAccountIdentifier, string contractingPartyAbonentIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData) { return base.Channel.StartCreateExchange(syncAccountIdentifier, contractingPartyAbonentIdentifier, exchangeData); }
        public void EndCreateExchange(int exchangeTemporaryCode) { base.Channel.EndCreateExchange(exchangeTemporaryCode); }
        public void UpdateExchange(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData) { base.Channel.UpdateExchange(syncAccountIdentifier, exchangeData); }
        public void RemoveExchange(LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData) { base.Channel.RemoveExchange(exchangeData); }
        public void AddTransactionToExistingExchange(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData, LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO transactionData) { base.Channel.AddTransactionToExistingExchange(syncAccountIdentifier, exchangeData, transactionData); }
        public void AddTransactionToExchange(string syncAccountIdentifier, int exchangeTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO transactionData) { base.Channel.AddTransactionToExchange(syncAccountIdentifier, exchangeTemporaryCode, transactionData); }
        public void RemoveTransaction(string exchangeIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO transactionData) { base.Channel.RemoveTransaction(exchangeIdentifier, transactionData); }
        public void AddHistoryActionToExistingExchange(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData, LANBEREL.EdoSyncServiceProxy.EdoSyncService.HistoryActionDTO historyData) { base.Channel.AddHistoryActionToExistingExchange(syncAccountIdentifier, exchangeData, historyData); }
        public void AddHistoryActionToExchange(string syncAccountIdentifier, int exchangeTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.HistoryActionDTO historyData) { base.Channel.AddHistoryActionToExchange(syncAccountIdentifier, exchangeTemporaryCode, historyData); }
        public int StartCreateDocument(string syncAccountIdentifier, string contractingPartyAbonentIdentifier, string exchangeIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO transactionData, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentDTO documentData) { return base.Channel.StartCreateDocument(syncAccountIdentifier, contractingPartyAbonentIdentifier, exchangeIdentifier, transactionData, documentData); }
        public void AppendDocumentContent(int documentTemporaryCode, byte[] content) { base.Channel.AppendDocumentContent(documentTemporaryCode, content); }
        public void EndCreateDocument(int documentTemporaryCode) { base.Channel.EndCreateDocument(documentTemporaryCode); }
        public int CreateAttachment(int topDocumentTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.AttachmentDTO data) { return base.Channel.CreateAttachment(topDocumentTemporaryCode, data); }
        public void AppendAttachmentContent(int temporaryCode, byte[] content) { base.Channel.AppendAttachmentContent(temporaryCode, content); }
        public int AddDocumentSignature(int documentTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.SignatureDTO signatureData) { return base.Channel.AddDocumentSignature(documentTemporaryCode, signatureData); }
        public int AddAttachmentSignature(int attachTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.SignatureDTO signatureData) { return base.Channel.AddAttachmentSignature(attachTemporaryCode, signatureData); }
        public void AppendSignatureContent(int signatureTemporaryCode, byte[] content) { base.Channel.AppendSignatureContent(signatureTemporaryCode, content); }
        public int AddDocumentMessage(int documentTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.MessageDTO messageData, LANBEREL.EdoSyncServiceProxy.EdoSyncService.MessageDTO topMessageData) { return base.Channel.AddDocumentMessage(documentTemporaryCode, messageData, topMessageData); }
        public void AppendMessageMimeContent(int messageTemporaryCode, byte[] content) { base.Channel.AppendMessageMimeContent(messageTemporaryCode, content); }
        public void AppendMessageZipContent(int messageTemporaryCode, byte[] content) { base.Channel.AppendMessageZipContent(messageTemporaryCode, content); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO[] GetExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber) { return base.Channel.GetExchangesFor(syncAccountIdentifier, fromSerialNumber); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO[] GetExchangesPortionFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, int count) { return base.Channel.GetExchangesPortionFor(syncAccountIdentifier, fromSerialNumber, count); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.HistoryActionDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber) { return base.Channel.GetHistoryRecordsForExchange(exchangeSerialNumber); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO[] GetExchangesBy(string[] identifiers) { return base.Channel.GetExchangesBy(identifiers); }
        public System.Collections.Generic.Dictionary<string, long> GetExistingExchanges(string syncAccountIdentifier, string[] exchangesIdentifiers) { return base.Channel.GetExistingExchanges(syncAccountIdentifier, exchangesIdentifiers); }
        public System.Collections.Generic.Dictionary<LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO, string> GetTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber) { return base.Channel.GetTransactionsFor(syncAccountIdentifier, fromSerialNumber); }
        public System.Collections.Generic.Dictionary<LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO, string> GetTransactionsPortionFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, int count) { return base.Channel.GetTransactionsPortionFor(syncAccountIdentifier, fromSerialNumber, count); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentDTO[] GetDocumentsForTransaction(long transactionSerialNumber) { return base.Channel.GetDocumentsForTransaction(transactionSerialNumber); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetDocumentContent(long documentSerialNumber, long offset) { return base.Channel.GetDocumentContent(documentSerialNumber, offset); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.AttachmentDTO[] GetAttachmentsForDocument(long documentSerialNumber) { return base.Channel.GetAttachmentsForDocument(documentSerialNumber); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetAttachmentContent(long attachSerialNumber, long offset) { return base.Channel.GetAttachmentContent(attachSerialNumber, offset); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.SignatureDTO[] GetSignaturesForDocument(long documentSerialNumber) { return base.Channel.GetSignaturesForDocument(documentSerialNumber); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.SignatureDTO[] GetSignaturesForAttachment(long attachSerialNumber) { return base.Channel.GetSignaturesForAttachment(attachSerialNumber); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetSignatureContent(long signatureSerialNumber, long offset) { return base.Channel.GetSignatureContent(signatureSerialNumber, offset); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.MessageDTO GetMessageForDocument(long documentSerialNumber) { return base.Channel.GetMessageForDocument(documentSerialNumber); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetMessageMimeContent(long messageSerialNumber, long offset) { return base.Channel.GetMessageMimeContent(messageSerialNumber, offset); }
        public LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetMessageZipContent(long messageSerialNumber, long offset) { return base.Channel.GetMessageZipContent(messageSerialNumber, offset); }
    }
}
