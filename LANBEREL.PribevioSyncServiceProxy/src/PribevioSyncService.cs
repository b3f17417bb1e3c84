namespace LANBEREL.PribevioSyncServiceProxy.PribevioSyncService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionDirection", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.DAL.Enums")]
    public enum TransactionDirection : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        In = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Out = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionStatus", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.DAL.Enums")]
    public enum TransactionStatus : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Awaiting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Created = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Packed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ready = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Commited = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.DAL.Enums")]
    public enum TransactionType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Report = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportConfirm = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Awaiting = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportNotConfirm = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorMessage = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErServerConfirm = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PovedReportConfirm = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncentivePaymentsReportConfirm = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvsoNotice = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvsoNoticeConfirm = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvsoNoticeConfirmResult = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InsuredPersonResponse = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MismatchInfo = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventLifeResult = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmationRequest = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentStatusNotice = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangeElnNotice = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveSocialAssistResult = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentStatusRequest = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentStatusResponse = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoticeTerminationResponse = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveSocialAssist = 23,
    }
}
namespace LANBEREL.PribevioSyncServiceProxy.PribevioSyncService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PribevioSyncService.IPribevioSyncWCFService")]
    public interface IPribevioSyncWCFService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/BeginAutheticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/BeginAutheticateResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.AuthenticationData BeginAutheticate(byte[] abCertData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/EndAuthenticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/EndAuthenticateResponse")]
        void EndAuthenticate(byte[] signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/CheckCriticalClientVersion", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/CheckCriticalClientVersionResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.CheckVersionResult CheckCriticalClientVersion(string versionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/IsSyncAccountConnectionExist", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/IsSyncAccountConnectionExistResponse")]
        bool IsSyncAccountConnectionExist(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/IsSyncAccountConnectionExistFor", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/IsSyncAccountConnectionExistForResponse")]
        bool IsSyncAccountConnectionExistFor(string syncAccountIdentifier, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/IsActualConnectionInfo", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/IsActualConnectionInfoResponse")]
        bool IsActualConnectionInfo(string syncAccountIdentifier, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO connectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetConnectionInfo", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetConnectionInfoResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO GetConnectionInfo(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetConnectionsInfo", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetConnectionsInfoResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO[] GetConnectionsInfo(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/StartCreateConnection", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/StartCreateConnectionResponse")]
        int StartCreateConnection(string syncAccountIdentifier, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO connectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/EndCreateConnection", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/EndCreateConnectionResponse")]
        void EndCreateConnection(int connectionTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/StartUpdateConnection", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/StartUpdateConnectionResponse")]
        int StartUpdateConnection(string syncAccountIdentifier, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ConnectionDTO connectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/EndUpdateConnection", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/EndUpdateConnectionResponse")]
        void EndUpdateConnection(int temporalConnectionCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetExchangesFor", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetExchangesForResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO[] GetExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetExchangesForConnection", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetExchangesForConnectionResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO[] GetExchangesForConnection(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, string connectionEmail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetExchangesBy", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetExchangesByResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO[] GetExchangesBy(string[] exchangesIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/LeaveOnlyNewExchanges", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/LeaveOnlyNewExchangesResponse")]
        string[] LeaveOnlyNewExchanges(string[] exchangesIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetHistoryRecordsForExchange", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetHistoryRecordsForExchangeResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.HistoryRecordDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetHistoryRecordsForExchangeByCode", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetHistoryRecordsForExchangeByCodeResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.HistoryRecordDTO[] GetHistoryRecordsForExchangeByCode(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetTransactionsFor", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetTransactionsForResponse")]
        System.Collections.Generic.Dictionary<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO, string> GetTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetTransactionsForConnection", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetTransactionsForConnectionResponse")]
        System.Collections.Generic.Dictionary<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO, string> GetTransactionsForConnection(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, string connectionEmail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetTransactionMimeContent", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetTransactionMimeContentResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetTransactionMimeContent(long transactionSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetTransactionZipContent", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetTransactionZipContentResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetTransactionZipContent(long transactionSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetDocumentsForTransaction", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetDocumentsForTransactionResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.DocumentDTO[] GetDocumentsForTransaction(long transactionSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetDocumentContent", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetDocumentContentResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetDocumentContent(long docuemntSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetSignaturesForDocument", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetSignaturesForDocumentResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.SignatureDTO[] GetSignaturesForDocument(long transactionSerialNumber, long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetSignatureContent", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetSignatureContentResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetSignatureContent(long signatureSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetAttachmentsForDocument", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetAttachmentsForDocumentResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.AttachmentDTO[] GetAttachmentsForDocument(long transactionSerialNumber, long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetAttachmentContent", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetAttachmentContentResponse")]
        LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ContentDTO GetAttachmentContent(long attachSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/StartCreateExchange", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/StartCreateExchangeResponse")]
        int StartCreateExchange(string syncAccountIdentifier, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO exchangeData, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.HistoryRecordDTO[] historyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/EndCreateExchange", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/EndCreateExchangeResponse")]
        void EndCreateExchange(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/StartUpdateExchange", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/StartUpdateExchangeResponse")]
        int StartUpdateExchange(LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO exchangeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/EndUpdateExchange", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/EndUpdateExchangeResponse")]
        void EndUpdateExchange(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AddHistoryActionToExchange", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AddHistoryActionToExchangeResponse")]
        void AddHistoryActionToExchange(int exchangeTemporaryCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.HistoryRecordDTO historyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/GetTransactionsForExchange", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/GetTransactionsForExchangeResponse")]
        System.Collections.Generic.Dictionary<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO, int> GetTransactionsForExchange(int exchangeTemporalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/UpdateTransactionData", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/UpdateTransactionDataResponse")]
        void UpdateTransactionData(int transactionTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO transactionData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AddTransactionToExchange", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AddTransactionToExchangeResponse")]
        int AddTransactionToExchange(int exchangeTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO transactionData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AppendMimeContentToTransaction", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AppendMimeContentToTransactionResponse")]
        void AppendMimeContentToTransaction(int transactionTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AppendZipContentToTransaction", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AppendZipContentToTransactionResponse")]
        void AppendZipContentToTransaction(int transactionTemporalCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AddDocumentToTransaction", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AddDocumentToTransactionResponse")]
        int AddDocumentToTransaction(int transactionTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.DocumentDTO documentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AppendDocumentContent", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AppendDocumentContentResponse")]
        void AppendDocumentContent(int documentTemporalCode, byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AddSignatureToDocument", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AddSignatureToDocumentResponse")]
        int AddSignatureToDocument(int documentTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.SignatureDTO signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AppendSignatureContent", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AppendSignatureContentResponse")]
        void AppendSignatureContent(int signatureTemporalCode, byte[] signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AddAttachmentToDocument", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AddAttachmentToDocumentResponse")]
        int AddAttachmentToDocument(int documentTemporalCode, LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.AttachmentDTO attachData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPribevioSyncWCFService/AppendAttachmentContent", ReplyAction="http://tempuri.org/IPribevioSyncWCFService/AppendAttachmentContentResponse")]
        void AppendAttachmentContent(int attachTemporalCode, byte[] attachData);
    }
}
