#pragma warning disable 1591

namespace LANBEREL.FsgsSyncServiceProxy.FsgsSyncService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FsgsSyncService.IFsgsSyncWCFService")]
    public interface IFsgsSyncWCFService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/BeginAutheticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/BeginAutheticateResponse")]
        AuthenticationData BeginAutheticate(byte[] abCertData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/EndAuthenticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/EndAuthenticateResponse")]
        void EndAuthenticate(byte[] signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/CheckCriticalClientVersion", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/CheckCriticalClientVersionResponse")]
        CheckVersionResult CheckCriticalClientVersion(string versionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/IsSyncAccountConnectionExist", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/IsSyncAccountConnectionExistResponse")]
        bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string syncIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/IsActualConnectionInfo", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/IsActualConnectionInfoResponse")]
        bool IsActualConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, DepartmentDTO department);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/IsActualConnectionsInfo", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/IsActualConnectionsInfoResponse")]
        bool IsActualConnectionsInfo(string syncAccountIdentifier, System.Collections.Generic.Dictionary<ConnectionDTO, DepartmentDTO> connectionsData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/IsAnotherConnectionWithSameEmailExist", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/IsAnotherConnectionWithSameEmailExistResponse")]
        bool IsAnotherConnectionWithSameEmailExist(string syncAccountIdentifier, string syncIdentifier, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetConnectionSerialNumber", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetConnectionSerialNumberResponse")]
        System.Nullable<long> GetConnectionSerialNumber(string syncAccountIdentifier, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetConnectionsInfo", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetConnectionsInfoResponse")]
        System.Collections.Generic.Dictionary<ConnectionDTO, DepartmentDTO> GetConnectionsInfo(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetConnectionInfo", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetConnectionInfoResponse")]
        System.Collections.Generic.KeyValuePair<ConnectionDTO, DepartmentDTO> GetConnectionInfo(string syncAccountIdentifier, string syncIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/StartCreateConnectionInfo", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/StartCreateConnectionInfoResponse")]
        int StartCreateConnectionInfo(string syncAccountIdentifier, ConnectionDTO targetConnectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/EndCreateConnectionInfo", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/EndCreateConnectionInfoResponse")]
        string EndCreateConnectionInfo(int connectionTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/SetDepartmentToConnection", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/SetDepartmentToConnectionResponse")]
        void SetDepartmentToConnection(int temporalCode, DepartmentDTO department);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/MergeDepartments", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/MergeDepartmentsResponse")]
        void MergeDepartments(int temporalCode, string[] connectionsWithThisDepartmentSyncIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/BreakCreateOrUpdateConnection", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/BreakCreateOrUpdateConnectionResponse")]
        void BreakCreateOrUpdateConnection(int connectionTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/IsAnotherConnectionWithSameEmailExistByTempCode", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/IsAnotherConnectionWithSameEmailExistByTempCodeResponse")]
        bool IsAnotherConnectionWithSameEmailExistByTempCode(int temporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/StartUpdateConnectionInfo", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/StartUpdateConnectionInfoResponse")]
        int StartUpdateConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/EndUpdateConnectionInfo", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/EndUpdateConnectionInfoResponse")]
        void EndUpdateConnectionInfo(int connectionTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetExchangesFor", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetExchangesForResponse")]
        ExchangeDTO[] GetExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetSeveralExchangesFor", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetSeveralExchangesForResponse")]
        ExchangeDTO[] GetSeveralExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber, int portionSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetExchangesBy", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetExchangesByResponse")]
        ExchangeDTO[] GetExchangesBy(string[] exchangesIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/LeaveOnlyNewExchanges", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/LeaveOnlyNewExchangesResponse")]
        string[] LeaveOnlyNewExchanges(string[] exchangesIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetHistoryRecordsForExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetHistoryRecordsForExchangeResponse")]
        HistoryRecordDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetHistoryRecordsForExchangeByTempCode", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetHistoryRecordsForExchangeByTempCodeResponse")]
        HistoryRecordDTO[] GetHistoryRecordsForExchangeByTempCode(int exchangeTempCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetExchangeAttributes", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetExchangeAttributesResponse")]
        ExchangeAttributeDTO[] GetExchangeAttributes(long exchangeSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetExchangeAttributesByTempCode", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetExchangeAttributesByTempCodeResponse")]
        ExchangeAttributeDTO[] GetExchangeAttributesByTempCode(int exchangeTempCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetTransactionsForExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetTransactionsForExchangeResponse")]
        TransactionDTO[] GetTransactionsForExchange(long exchangeSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetTransactionsFor", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetTransactionsForResponse")]
        System.Collections.Generic.Dictionary<TransactionDTO, string> GetTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetSeveralTransactionsFor", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetSeveralTransactionsForResponse")]
        System.Collections.Generic.Dictionary<TransactionDTO, string> GetSeveralTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber, int portionSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetTransactionMimeContent", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetTransactionMimeContentResponse")]
        ContentDTO GetTransactionMimeContent(long transactionSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetTransactionZipContent", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetTransactionZipContentResponse")]
        ContentDTO GetTransactionZipContent(long transactionSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetDocumentsForTransaction", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetDocumentsForTransactionResponse")]
        DocumentDTO[] GetDocumentsForTransaction(long transactionSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetDocumentContent", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetDocumentContentResponse")]
        ContentDTO GetDocumentContent(long docuemntSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetAttachmentsForDocument", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetAttachmentsForDocumentResponse")]
        DocumentDTO[] GetAttachmentsForDocument(long transactionSerialNumber, long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetAttachmentContent", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetAttachmentContentResponse")]
        ContentDTO GetAttachmentContent(long attachmentSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetSignaturesForDocument", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetSignaturesForDocumentResponse")]
        SignatureDTO[] GetSignaturesForDocument(long transactionSerialNumber, long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetSignaturesForAttachment", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetSignaturesForAttachmentResponse")]
        SignatureDTO[] GetSignaturesForAttachment(long transactionSerialNumber, long attachmentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetSignatureContent", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetSignatureContentResponse")]
        ContentDTO GetSignatureContent(long signatureSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/StartCreateExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/StartCreateExchangeResponse")]
        int StartCreateExchange(string syncAccountIdentifier, ConnectionDTO connectionInfo, ExchangeDTO exchangeData, HistoryRecordDTO[] historyData, ExchangeAttributeDTO[] exchangeAttributes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/EndCreateExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/EndCreateExchangeResponse")]
        void EndCreateExchange(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/StartUpdateExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/StartUpdateExchangeResponse")]
        int StartUpdateExchange(ExchangeDTO exchangeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/EndUpdateExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/EndUpdateExchangeResponse")]
        void EndUpdateExchange(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AddHistoryActionToExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AddHistoryActionToExchangeResponse")]
        void AddHistoryActionToExchange(int exchangeTemporaryCode, HistoryRecordDTO historyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AddAttributeToExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AddAttributeToExchangeResponse")]
        void AddAttributeToExchange(int exchangeTemporaryCode, ExchangeAttributeDTO attributesData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/GetTransactionsForEditableExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/GetTransactionsForEditableExchangeResponse")]
        System.Collections.Generic.Dictionary<TransactionDTO, int> GetTransactionsForEditableExchange(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/UpdateTransactionData", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/UpdateTransactionDataResponse")]
        void UpdateTransactionData(int transactionTemporalCode, TransactionDTO transactionData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AddTransactionToExchange", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AddTransactionToExchangeResponse")]
        int AddTransactionToExchange(int exchangeTemporalCode, TransactionDTO transactionData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AppendMimeContentToTransaction", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AppendMimeContentToTransactionResponse")]
        void AppendMimeContentToTransaction(int transactionTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AppendZipContentToTransaction", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AppendZipContentToTransactionResponse")]
        void AppendZipContentToTransaction(int transactionTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AddDocumentToTransaction", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AddDocumentToTransactionResponse")]
        int AddDocumentToTransaction(int transactionTemporalCode, DocumentDTO documentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AppendDocumentContent", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AppendDocumentContentResponse")]
        void AppendDocumentContent(int documentTemporalCode, byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AddAttachmentToDocument", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AddAttachmentToDocumentResponse")]
        int AddAttachmentToDocument(int documentTemporalCode, DocumentDTO attachData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AppendAttachContent", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AppendAttachContentResponse")]
        void AppendAttachContent(int attachTemporalCode, byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AddSignatureToDocument", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AddSignatureToDocumentResponse")]
        int AddSignatureToDocument(int documentTemporalCode, SignatureDTO signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AddSignatureToAttachment", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AddSignatureToAttachmentResponse")]
        int AddSignatureToAttachment(int attachmentTemporalCode, SignatureDTO signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFsgsSyncWCFService/AppendSignatureContent", ReplyAction="http://tempuri.org/IFsgsSyncWCFService/AppendSignatureContentResponse")]
        void AppendSignatureContent(int signatureTemporalCode, byte[] signatureData);
    }
}

#pragma warning restore 1591
