namespace LANBEREL.EdoSyncServiceProxy.EdoSyncService
{
    using System.Runtime.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EdoSyncService.IEdoSyncWCFService")]
    public interface IEdoSyncWCFService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/BeginAutheticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/BeginAutheticateResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.AuthenticationData BeginAutheticate(byte[] abCertData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/EndAuthenticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/EndAuthenticateResponse")]
        void EndAuthenticate(byte[] signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/CheckCriticalClientVersion", ReplyAction="http://tempuri.org/IEdoSyncWCFService/CheckCriticalClientVersionResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.CheckVersionResult CheckCriticalClientVersion(string versionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/IsSyncAccountConnectionExist", ReplyAction="http://tempuri.org/IEdoSyncWCFService/IsSyncAccountConnectionExistResponse")]
        bool IsSyncAccountConnectionExist(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetConnectionInfo", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetConnectionInfoResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.ConnectionInfoDTO GetConnectionInfo(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/SetConnectionInfo", ReplyAction="http://tempuri.org/IEdoSyncWCFService/SetConnectionInfoResponse")]
        void SetConnectionInfo(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.ConnectionInfoDTO connectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/IsActualConnectionInfo", ReplyAction="http://tempuri.org/IEdoSyncWCFService/IsActualConnectionInfoResponse")]
        bool IsActualConnectionInfo(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.ConnectionInfoDTO connectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AddContractingParty", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AddContractingPartyResponse")]
        void AddContractingParty(string[] syncAccountIdentifiers, LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContractingPartyDTO contractingParty);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetContractingParties", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetContractingPartiesResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContractingPartyDTO[] GetContractingParties(string[] syncAccountIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/RemoveContractingParty", ReplyAction="http://tempuri.org/IEdoSyncWCFService/RemoveContractingPartyResponse")]
        void RemoveContractingParty(string[] syncAccountIdentifiers, string contractingPartyAbonentIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/UpdateContractingParty", ReplyAction="http://tempuri.org/IEdoSyncWCFService/UpdateContractingPartyResponse")]
        void UpdateContractingParty(string[] syncAccountIdentifiers, LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContractingPartyDTO contractingParty);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/SyncContractingPartiesBetweenAccounts", ReplyAction="http://tempuri.org/IEdoSyncWCFService/SyncContractingPartiesBetweenAccountsResponse")]
        void SyncContractingPartiesBetweenAccounts(string[] syncAccountIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/StartCreateExchange", ReplyAction="http://tempuri.org/IEdoSyncWCFService/StartCreateExchangeResponse")]
        int StartCreateExchange(string syncAccountIdentifier, string contractingPartyAbonentIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/EndCreateExchange", ReplyAction="http://tempuri.org/IEdoSyncWCFService/EndCreateExchangeResponse")]
        void EndCreateExchange(int exchangeTemporaryCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/UpdateExchange", ReplyAction="http://tempuri.org/IEdoSyncWCFService/UpdateExchangeResponse")]
        void UpdateExchange(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/RemoveExchange", ReplyAction="http://tempuri.org/IEdoSyncWCFService/RemoveExchangeResponse")]
        void RemoveExchange(LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AddTransactionToExistingExchange", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AddTransactionToExistingExchangeResponse")]
        void AddTransactionToExistingExchange(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData, LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO transactionData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AddTransactionToExchange", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AddTransactionToExchangeResponse")]
        void AddTransactionToExchange(string syncAccountIdentifier, int exchangeTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO transactionData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/RemoveTransaction", ReplyAction="http://tempuri.org/IEdoSyncWCFService/RemoveTransactionResponse")]
        void RemoveTransaction(string exchangeIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO transactionData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AddHistoryActionToExistingExchange", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AddHistoryActionToExistingExchangeResponse")]
        void AddHistoryActionToExistingExchange(string syncAccountIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO exchangeData, LANBEREL.EdoSyncServiceProxy.EdoSyncService.HistoryActionDTO historyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AddHistoryActionToExchange", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AddHistoryActionToExchangeResponse")]
        void AddHistoryActionToExchange(string syncAccountIdentifier, int exchangeTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.HistoryActionDTO historyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/StartCreateDocument", ReplyAction="http://tempuri.org/IEdoSyncWCFService/StartCreateDocumentResponse")]
        int StartCreateDocument(string syncAccountIdentifier, string contractingPartyAbonentIdentifier, string exchangeIdentifier, LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO transactionData, LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentDTO documentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AppendDocumentContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AppendDocumentContentResponse")]
        void AppendDocumentContent(int documentTemporaryCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/EndCreateDocument", ReplyAction="http://tempuri.org/IEdoSyncWCFService/EndCreateDocumentResponse")]
        void EndCreateDocument(int documentTemporaryCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/CreateAttachment", ReplyAction="http://tempuri.org/IEdoSyncWCFService/CreateAttachmentResponse")]
        int CreateAttachment(int topDocumentTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.AttachmentDTO data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AppendAttachmentContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AppendAttachmentContentResponse")]
        void AppendAttachmentContent(int temporaryCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AddDocumentSignature", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AddDocumentSignatureResponse")]
        int AddDocumentSignature(int documentTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.SignatureDTO signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AddAttachmentSignature", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AddAttachmentSignatureResponse")]
        int AddAttachmentSignature(int attachTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.SignatureDTO signatureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AppendSignatureContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AppendSignatureContentResponse")]
        void AppendSignatureContent(int signatureTemporaryCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AddDocumentMessage", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AddDocumentMessageResponse")]
        int AddDocumentMessage(int documentTemporaryCode, LANBEREL.EdoSyncServiceProxy.EdoSyncService.MessageDTO messageData, LANBEREL.EdoSyncServiceProxy.EdoSyncService.MessageDTO topMessageData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AppendMessageMimeContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AppendMessageMimeContentResponse")]
        void AppendMessageMimeContent(int messageTemporaryCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/AppendMessageZipContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/AppendMessageZipContentResponse")]
        void AppendMessageZipContent(int messageTemporaryCode, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetExchangesFor", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetExchangesForResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO[] GetExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetExchangesPortionFor", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetExchangesPortionForResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO[] GetExchangesPortionFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetHistoryRecordsForExchange", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetHistoryRecordsForExchangeResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.HistoryActionDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetExchangesBy", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetExchangesByResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeDTO[] GetExchangesBy(string[] identifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetExistingExchanges", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetExistingExchangesResponse")]
        System.Collections.Generic.Dictionary<string, long> GetExistingExchanges(string syncAccountIdentifier, string[] exchangesIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetTransactionsFor", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetTransactionsForResponse")]
        System.Collections.Generic.Dictionary<LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO, string> GetTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetTransactionsPortionFor", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetTransactionsPortionForResponse")]
        System.Collections.Generic.Dictionary<LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionDTO, string> GetTransactionsPortionFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetDocumentsForTransaction", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetDocumentsForTransactionResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentDTO[] GetDocumentsForTransaction(long transactionSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetDocumentContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetDocumentContentResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetDocumentContent(long documentSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetAttachmentsForDocument", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetAttachmentsForDocumentResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.AttachmentDTO[] GetAttachmentsForDocument(long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetAttachmentContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetAttachmentContentResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetAttachmentContent(long attachSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetSignaturesForDocument", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetSignaturesForDocumentResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.SignatureDTO[] GetSignaturesForDocument(long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetSignaturesForAttachment", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetSignaturesForAttachmentResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.SignatureDTO[] GetSignaturesForAttachment(long attachSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetSignatureContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetSignatureContentResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetSignatureContent(long signatureSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetMessageForDocument", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetMessageForDocumentResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.MessageDTO GetMessageForDocument(long documentSerialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetMessageMimeContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetMessageMimeContentResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetMessageMimeContent(long messageSerialNumber, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEdoSyncWCFService/GetMessageZipContent", ReplyAction="http://tempuri.org/IEdoSyncWCFService/GetMessageZipContentResponse")]
        LANBEREL.EdoSyncServiceProxy.EdoSyncService.ContentDTO GetMessageZipContent(long messageSerialNumber, long offset);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageSendingStatus", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.DAL.Enums")]
    public enum MessageSendingStatus
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendReady = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.DAL.Enums")]
    public enum TransactionType : byte
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invoice = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceiveConfirm = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteConfirm = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendConfirm = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteConfirmDate = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteConfirmInvoiceConf = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteConfirmInvoiceSend = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendConfirmNoteInvoice = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteOfClarification = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteConfirmClarification = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Letter = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceiveConfirmLetter = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendConfirmLetter = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteOfReceive = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteSendConfLetter = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteRecLetter = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceiveNoteConfirmLetter = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteRecConfLetter = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResponseLetter = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteResponseLetter = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResignAccepted = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResignRejected = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendConfirmRC = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AcceptConfirmRC = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceiveConfirmRC = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncomingRCPackage = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TorgDoc = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Title = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancellation = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteConfirmDocument = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TitleCustomer = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TitleBuer = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteConfirmOfCancellation = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteClarificationOfCancellation = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OuterDocument = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteConfirmOfDocument = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invitation = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AcceptInvitation = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RejectInvitation = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendToMotpConfirm = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceiveMotpConfirm = 52,
    }
}
