namespace LANBEREL.TaxSyncServiceProxy.TaxSyncService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentHistoryAction", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.DAL")]
    public enum DocumentHistoryAction : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserNote = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarkedAccepted = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarkedRejected = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarkedRefinement = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirstOpen = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Acceptance = 5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignerRole", Namespace="http://schemas.datacontract.org/2004/07/FESync.Tax.DAL")]
    public enum SignerRole : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ceo = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accountant = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PostServer = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxDepartment = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Crypter = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 255,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TaxSyncService.ITaxSyncWCFService")]
    public interface ITaxSyncWCFService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/BeginAutheticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/BeginAutheticateResponse")]
        AuthenticationData BeginAutheticate(byte[] abCertData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/EndAuthenticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/EndAuthenticateResponse")]
        void EndAuthenticate(byte[] signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/CheckCriticalClientVersion", ReplyAction="http://tempuri.org/ITaxSyncWCFService/CheckCriticalClientVersionResponse")]
        CheckVersionResult CheckCriticalClientVersion(string versionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/IsSyncAccountConnectionExist", ReplyAction="http://tempuri.org/ITaxSyncWCFService/IsSyncAccountConnectionExistResponse")]
        bool IsSyncAccountConnectionExist(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/IsActualConnectionInfo", ReplyAction="http://tempuri.org/ITaxSyncWCFService/IsActualConnectionInfoResponse")]
        bool IsActualConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, RouteDTO[] routes, byte[] procurationContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetConnectionInfo", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetConnectionInfoResponse")]
        ConnectionDTO GetConnectionInfo(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetConnectionProcurationStream", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetConnectionProcurationStreamResponse")]
        byte[] GetConnectionProcurationStream(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetRoutesInfoForConnection", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetRoutesInfoForConnectionResponse")]
        RouteDTO[] GetRoutesInfoForConnection(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/StartCreateConnectionInfo", ReplyAction="http://tempuri.org/ITaxSyncWCFService/StartCreateConnectionInfoResponse")]
        int StartCreateConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, RouteDTO[] routesInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/EndCreateConnectionInfo", ReplyAction="http://tempuri.org/ITaxSyncWCFService/EndCreateConnectionInfoResponse")]
        void EndCreateConnectionInfo(int connectionTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/StartUpdateConnectionInfo", ReplyAction="http://tempuri.org/ITaxSyncWCFService/StartUpdateConnectionInfoResponse")]
        int StartUpdateConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, RouteDTO[] routesInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/EndUpdateConnectionInfo", ReplyAction="http://tempuri.org/ITaxSyncWCFService/EndUpdateConnectionInfoResponse")]
        void EndUpdateConnectionInfo(int temporalConnectionCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AppendProcurationContentForConnection", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AppendProcurationContentForConnectionResponse")]
        void AppendProcurationContentForConnection(int temporalConnectionCode, byte[] procurationContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/ClearProcurationContentForConnection", ReplyAction="http://tempuri.org/ITaxSyncWCFService/ClearProcurationContentForConnectionResponse")]
        void ClearProcurationContentForConnection(int temporalConnectionCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetExchangesFor", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetExchangesForResponse")]
        DocumentDTO[] GetExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, long routeSerialNumber, System.Nullable<int> portionCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetExchangesBy", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetExchangesByResponse")]
        DocumentDTO[] GetExchangesBy(string[] exchangesIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/LeaveOnlyNewExchanges", ReplyAction="http://tempuri.org/ITaxSyncWCFService/LeaveOnlyNewExchangesResponse")]
        string[] LeaveOnlyNewExchanges(string[] exchangesIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetHistoryRecordsForExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetHistoryRecordsForExchangeResponse")]
        HistoryRecordDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetDocumentContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetDocumentContentResponse")]
        ContentDTO GetDocumentContent(long documentSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetDocumentProcurationContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetDocumentProcurationContentResponse")]
        ContentDTO GetDocumentProcurationContent(long documentSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetTransactionsFor", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetTransactionsForResponse")]
        System.Collections.Generic.Dictionary<DocumentDTO, string> GetTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetSeveralTransactionsFor", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetSeveralTransactionsForResponse")]
        System.Collections.Generic.Dictionary<DocumentDTO, string> GetSeveralTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, int portionSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetAttachmentsFor", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetAttachmentsForResponse")]
        AttachmentDTO[] GetAttachmentsFor(long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetAttachmentContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetAttachmentContentResponse")]
        ContentDTO GetAttachmentContent(long attachSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetSignaturesForDocument", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetSignaturesForDocumentResponse")]
        SignatureDTO[] GetSignaturesForDocument(long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetSignaturesForAttachment", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetSignaturesForAttachmentResponse")]
        SignatureDTO[] GetSignaturesForAttachment(long attachSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetSignatureContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetSignatureContentResponse")]
        ContentDTO GetSignatureContent(long signatureSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetRelatedMessageForDocument", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetRelatedMessageForDocumentResponse")]
        MessageDTO GetRelatedMessageForDocument(long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetMessageMimeContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetMessageMimeContentResponse")]
        ContentDTO GetMessageMimeContent(long mesageSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetMessageZipContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetMessageZipContentResponse")]
        ContentDTO GetMessageZipContent(long mesageSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetTaxForDocument", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetTaxForDocumentResponse")]
        TaxDTO GetTaxForDocument(long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/StartCreateExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/StartCreateExchangeResponse")]
        int StartCreateExchange(string syncAccountIdentifier, RouteDTO routeInfo, DocumentDTO exchangeData, TaxDTO taxData, HistoryRecordDTO[] historyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/EndCreateExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/EndCreateExchangeResponse")]
        void EndCreateExchange(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AppendContentToExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AppendContentToExchangeResponse")]
        void AppendContentToExchange(int exchangeTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AppendProcurationContentToExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AppendProcurationContentToExchangeResponse")]
        void AppendProcurationContentToExchange(int exchangeTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/StartUpdateExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/StartUpdateExchangeResponse")]
        int StartUpdateExchange(DocumentDTO exchangeData, TaxDTO taxData, HistoryRecordDTO[] historyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/EndUpdateExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/EndUpdateExchangeResponse")]
        void EndUpdateExchange(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AddAttachmentToExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AddAttachmentToExchangeResponse")]
        int AddAttachmentToExchange(int exchangeTemporalCode, AttachmentDTO data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AddAttachmentToTransaction", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AddAttachmentToTransactionResponse")]
        int AddAttachmentToTransaction(int transactionTemporalCode, AttachmentDTO data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AppendAttachmentContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AppendAttachmentContentResponse")]
        void AppendAttachmentContent(int attachTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/GetTransactionsForUpdatedExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/GetTransactionsForUpdatedExchangeResponse")]
        System.Collections.Generic.Dictionary<DocumentDTO, int> GetTransactionsForUpdatedExchange(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/UpdateTransactionData", ReplyAction="http://tempuri.org/ITaxSyncWCFService/UpdateTransactionDataResponse")]
        void UpdateTransactionData(int transactionTemporalCode, DocumentDTO transactionData, TaxDTO taxData, HistoryRecordDTO[] historyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AddTransactionToExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AddTransactionToExchangeResponse")]
        int AddTransactionToExchange(int exchangeTemporalCode, DocumentDTO transactionData, TaxDTO taxData, HistoryRecordDTO[] historyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AppendContentToTransaction", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AppendContentToTransactionResponse")]
        void AppendContentToTransaction(int transactionTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AppendProcurationContentToTransaction", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AppendProcurationContentToTransactionResponse")]
        void AppendProcurationContentToTransaction(int exchangeTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AddSignatureToExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AddSignatureToExchangeResponse")]
        int AddSignatureToExchange(int exchangeTemporalCode, SignatureDTO signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AddSignatureToTransaction", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AddSignatureToTransactionResponse")]
        int AddSignatureToTransaction(int transactionTemporalCode, SignatureDTO signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AddSignatureToAttachment", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AddSignatureToAttachmentResponse")]
        int AddSignatureToAttachment(int attachmentTemporalCode, SignatureDTO signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AppendSignatureContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AppendSignatureContentResponse")]
        void AppendSignatureContent(int signatureTemporalCode, byte[] signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AddMessageToExchange", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AddMessageToExchangeResponse")]
        int AddMessageToExchange(int exchangeTemporalCode, MessageDTO data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AddMessageToTransaction", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AddMessageToTransactionResponse")]
        int AddMessageToTransaction(int transactionTemporalCode, MessageDTO data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AppendMessageMimeContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AppendMessageMimeContentResponse")]
        void AppendMessageMimeContent(int messageTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITaxSyncWCFService/AppendMessageZipContent", ReplyAction="http://tempuri.org/ITaxSyncWCFService/AppendMessageZipContentResponse")]
        void AppendMessageZipContent(int messageTemporalCode, byte[] content);
    }
}
