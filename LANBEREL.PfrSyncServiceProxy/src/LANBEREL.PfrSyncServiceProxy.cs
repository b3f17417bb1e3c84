namespace LANBEREL.PfrSyncServiceProxy.PfrSyncService {
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel.Channels;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PfrSyncWCFServiceClient : System.ServiceModel.ClientBase<IPfrSyncWCFService>, IPfrSyncWCFService {
        
        public PfrSyncWCFServiceClient() {
        }
        
        public PfrSyncWCFServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PfrSyncWCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PfrSyncWCFServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PfrSyncWCFServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AuthenticationData BeginAutheticate(byte[] abCertData) {
            return base.Channel.BeginAutheticate(abCertData);
        }
        
        public void EndAuthenticate(byte[] signature) {
            base.Channel.EndAuthenticate(signature);
        }
        
        public CheckVersionResult CheckCriticalClientVersion(string versionString) {
            return base.Channel.CheckCriticalClientVersion(versionString);
        }
        
        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string syncIdentifier) {
            return base.Channel.IsSyncAccountConnectionExist(syncAccountIdentifier, syncIdentifier);
        }
        
        public bool IsAnotherConnectionWithSameEmailExistByTempCode(int temporalCode) {
            return base.Channel.IsAnotherConnectionWithSameEmailExistByTempCode(temporalCode);
        }
        
        public bool IsAnotherConnectionWithSameEmailExist(string syncAccountIdentifier, string syncIdentifier, string email) {
            return base.Channel.IsAnotherConnectionWithSameEmailExist(syncAccountIdentifier, syncIdentifier, email);
        }
        
        public bool IsActualConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, PfrDepartmentDTO department) {
            return base.Channel.IsActualConnectionInfo(syncAccountIdentifier, connectionInfo, department);
        }
        
        public bool IsActualConnectionsInfo(string syncAccountIdentifier, System.Collections.Generic.Dictionary<ConnectionDTO, PfrDepartmentDTO> connectionsData) {
            return base.Channel.IsActualConnectionsInfo(syncAccountIdentifier, connectionsData);
        }
        
        public System.Collections.Generic.Dictionary<ConnectionDTO, PfrDepartmentDTO> GetConnectionsInfo(string syncAccountIdentifier) {
            return base.Channel.GetConnectionsInfo(syncAccountIdentifier);
        }
        
        public System.Collections.Generic.KeyValuePair<ConnectionDTO, PfrDepartmentDTO> GetConnectionInfo(string syncAccountIdentifier, string syncIdentifier) {
            return base.Channel.GetConnectionInfo(syncAccountIdentifier, syncIdentifier);
        }
        
        public long? GetConnectionSerialNumber(string syncAccountIdentifier, string syncIdentifier) {
            return base.Channel.GetConnectionSerialNumber(syncAccountIdentifier, syncIdentifier);
        }
        
        public long? GetConnectionSerialNumberByEmail(string syncAccountIdentifier, string email) {
            return base.Channel.GetConnectionSerialNumberByEmail(syncAccountIdentifier, email);
        }
        
        public ConnectionOperationResultDTO StartCreateConnectionInfo(string syncAccountIdentifier, ConnectionDTO targetConnectionInfo, PfrDepartmentDTO department, string[] connectionsWithSameDepartmentSyncIdentifiers) {
            return base.Channel.StartCreateConnectionInfo(syncAccountIdentifier, targetConnectionInfo, department, connectionsWithSameDepartmentSyncIdentifiers);
        }
        
        public string EndCreateConnectionInfo(int connectionTemporalCode) {
            return base.Channel.EndCreateConnectionInfo(connectionTemporalCode);
        }
        
        public ConnectionOperationResultDTO StartUpdateConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, PfrDepartmentDTO department, string[] connectionsWithSameDepartmentSyncIdentifiers) {
            return base.Channel.StartUpdateConnectionInfo(syncAccountIdentifier, connectionInfo, department, connectionsWithSameDepartmentSyncIdentifiers);
        }
        
        public void EndUpdateConnectionInfo(int temporalConnectionCode) {
            base.Channel.EndUpdateConnectionInfo(temporalConnectionCode);
        }
        
        public bool CanRemoveConnection(string syncAccountIdentifier, ConnectionDTO connectionInfo) {
            return base.Channel.CanRemoveConnection(syncAccountIdentifier, connectionInfo);
        }
        
        public bool TryRemoveConnection(string syncAccountIdentifier, ConnectionDTO connectionInfo) {
            return base.Channel.TryRemoveConnection(syncAccountIdentifier, connectionInfo);
        }
        
        public void MergeDepartmentByTempCode(int connectionTemporalCode) {
            base.Channel.MergeDepartmentByTempCode(connectionTemporalCode);
        }
        
        public void BreakCreateOrUpdateConnection(int connectionTemporalCode) {
            base.Channel.BreakCreateOrUpdateConnection(connectionTemporalCode);
        }
        
        public ExchangeDTO[] GetExchangesFor(string syncAccountIdentifier, long? fromSerialNumber, long? connectionSerialNumber) {
            return base.Channel.GetExchangesFor(syncAccountIdentifier, fromSerialNumber, connectionSerialNumber);
        }
        
        public ExchangeDTO[] GetSeveralExchangesFor(string syncAccountIdentifier, long? fromSerialNumber, long? connectionSerialNumber, int portionSize) {
            return base.Channel.GetSeveralExchangesFor(syncAccountIdentifier, fromSerialNumber, connectionSerialNumber, portionSize);
        }
        
        public ExchangeDTO[] GetExchangesBy(string[] exchangesIdentifiers) {
            return base.Channel.GetExchangesBy(exchangesIdentifiers);
        }
        
        public string[] LeaveOnlyNewExchanges(string[] exchangesIdentifiers) {
            return base.Channel.LeaveOnlyNewExchanges(exchangesIdentifiers);
        }
        
        public HistoryRecordDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber) {
            return base.Channel.GetHistoryRecordsForExchange(exchangeSerialNumber);
        }
        
        public HistoryRecordDTO[] GetHistoryRecordsForExchangeByCode(int exchangeTemporalCode) {
            return base.Channel.GetHistoryRecordsForExchangeByCode(exchangeTemporalCode);
        }
        
        public System.Collections.Generic.Dictionary<TransactionDTO, string> GetTransactionsFor(string syncAccountIdentifier, long? fromSerialNumber, long? connectionSerialNumber) {
            return base.Channel.GetTransactionsFor(syncAccountIdentifier, fromSerialNumber, connectionSerialNumber);
        }
        
        public System.Collections.Generic.Dictionary<TransactionDTO, string> GetSeveralTransactionsFor(string syncAccountIdentifier, long? fromSerialNumber, long? connectionSerialNumber, int portionSize) {
            return base.Channel.GetSeveralTransactionsFor(syncAccountIdentifier, fromSerialNumber, connectionSerialNumber, portionSize);
        }
        
        public ContentDTO GetTransactionMimeContent(long transactionSerialNumber, long offset) {
            return base.Channel.GetTransactionMimeContent(transactionSerialNumber, offset);
        }
        
        public ContentDTO GetTransactionZipContent(long transactionSerialNumber, long offset) {
            return base.Channel.GetTransactionZipContent(transactionSerialNumber, offset);
        }
        
        public DocumentDTO[] GetDocumentsForTransaction(long transactionSerialNumber) {
            return base.Channel.GetDocumentsForTransaction(transactionSerialNumber);
        }
        
        public ContentDTO GetDocumentContent(long docuemntSerialNumber, long offset) {
            return base.Channel.GetDocumentContent(docuemntSerialNumber, offset);
        }
        
        public SignatureDTO[] GetSignaturesForDocument(long transactionSerialNumber, long documentSerialNumber) {
            return base.Channel.GetSignaturesForDocument(transactionSerialNumber, documentSerialNumber);
        }
        
        public ContentDTO GetSignatureContent(long signatureSerialNumber, long offset) {
            return base.Channel.GetSignatureContent(signatureSerialNumber, offset);
        }
        
        public int StartCreateExchange(string syncAccountIdentifier, ConnectionDTO connectionInfo, ExchangeDTO exchangeData, HistoryRecordDTO[] historyData) {
            return base.Channel.StartCreateExchange(syncAccountIdentifier, connectionInfo, exchangeData, historyData);
        }
        
        public void EndCreateExchange(int exchangeTemporalCode) {
            base.Channel.EndCreateExchange(exchangeTemporalCode);
        }
        
        public int StartUpdateExchange(ExchangeDTO exchangeData) {
            return base.Channel.StartUpdateExchange(exchangeData);
        }
        
        public void EndUpdateExchange(int exchangeTemporalCode) {
            base.Channel.EndUpdateExchange(exchangeTemporalCode);
        }
        
        public void AddHistoryActionToExchange(int exchangeTemporaryCode, HistoryRecordDTO historyData) {
            base.Channel.AddHistoryActionToExchange(exchangeTemporaryCode, historyData);
        }
        
        public void UpdateExchanges(UpdateExchangeDTO[] updates) {
            base.Channel.UpdateExchanges(updates);
        }
        
        public System.Collections.Generic.Dictionary<TransactionDTO, int> GetTransactionsForExchange(int exchangeTemporalCode) {
            return base.Channel.GetTransactionsForExchange(exchangeTemporalCode);
        }
        
        public void UpdateTransactionData(int transactionTemporalCode, TransactionDTO transactionData) {
            base.Channel.UpdateTransactionData(transactionTemporalCode, transactionData);
        }
        
        public int AddTransactionToExchange(int exchangeTemporalCode, TransactionDTO transactionData) {
            return base.Channel.AddTransactionToExchange(exchangeTemporalCode, transactionData);
        }
        
        public void AppendMimeContentToTransaction(int transactionTemporalCode, byte[] content) {
            base.Channel.AppendMimeContentToTransaction(transactionTemporalCode, content);
        }
        
        public void AppendZipContentToTransaction(int transactionTemporalCode, byte[] content) {
            base.Channel.AppendZipContentToTransaction(transactionTemporalCode, content);
        }
        
        public int AddDocumentToTransaction(int transactionTemporalCode, DocumentDTO documentData) {
            return base.Channel.AddDocumentToTransaction(transactionTemporalCode, documentData);
        }
        
        public void AppendDocumentContent(int documentTemporalCode, byte[] data) {
            base.Channel.AppendDocumentContent(documentTemporalCode, data);
        }
        
        public int AddSignatureToDocument(int documentTemporalCode, SignatureDTO signatureData) {
            return base.Channel.AddSignatureToDocument(documentTemporalCode, signatureData);
        }
        
        public void AppendSignatureContent(int signatureTemporalCode, byte[] signatureData) {
            base.Channel.AppendSignatureContent(signatureTemporalCode, signatureData);
        }
    }
}

namespace LANBEREL.PfrSyncServiceProxy.PfrSyncService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckDocumentState", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum CheckDocumentState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Validate = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum ContentType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Plain866 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Plain1251 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Xml = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Html = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Direction", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum Direction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Outgoing = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Incoming = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeCategories", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    [System.FlagsAttribute()]
    public enum DocumentExchangeCategories : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PFRMailing = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OffLine = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetroConvertion = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProviderLetter = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EVDLayout = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConcessionalProfessions = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PensionAssignment = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetroConvertionReply = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkerStateRequest = 256,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InformationCollectionForm = 512,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeHistoryAction", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum DocumentExchangeHistoryAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserNote = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangeStatus = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirstOpen = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Acceptance = 3,
    }
}
