namespace LANBEREL.PfrSyncServiceProxy.PfrSyncService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PFRDocumentType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum PFRDocumentType : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_4_1 = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_4_2 = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_1 = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_3 = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADV_1 = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADV_2 = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADV_3 = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADV_10 = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADV_11 = 9,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSV_pack = 10,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSV_reestr = 11,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZVUK = 12,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZPF_SELECT_NPF = 13,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Letter = 14,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterAttachment = 15,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AbonentInformationAttachment = 16,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 17,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_K = 18,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSV_1 = 19,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADV_8 = 20,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADV_6_2 = 21,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADV_6_3 = 22,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_6_1 = 23,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_6_2 = 24,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_6_3_ADV_6_4 = 25,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SPV_1 = 26,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSV_2 = 27,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RV_3 = 28,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_6_4_ADV_6_5 = 29,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSV_1_2013 = 30,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SPV_2 = 31,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSV_1_2014 = 32,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSV_1_2014_Part6 = 33,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSV_1_2015 = 34,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSV_1_2015_Part6 = 35,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_M = 36,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_STAGE = 37,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_KOR = 38,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_ISH = 39,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ODV_1 = 40,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PreRetirementRequest = 41,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PreRetirementResponse = 42,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZV_TD = 43,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServerConfirm = 44,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeliveryNotice = 45,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RejectionNotice = 46,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FixErrorNotice = 47,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnifiedVerificationProtocol = 48,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectStatement = 49,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReviewResult = 50,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisconnectStatement = 51,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorityNotification = 52,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CancelAuthorityNotification = 53,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SIoZP = 54,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SIoVMR = 55,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PFRVersionFeature", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL" +
        ".Enums")]
    public enum PFRVersionFeature : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmFromServer = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RsvAdvCombinationChecked = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Combined = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageVersion", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum PackageVersion : byte {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ver_1_0 = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ver_1_2 = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ver_1_3 = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Quarter", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum Quarter : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        First = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Second = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Third = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fourth = 8,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignerRole", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum SignerRole : byte {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CEO = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accountant = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PFRRepresentative = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AbonentRepresentative = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Provider = 5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionStatus", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum TransactionStatus : byte {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Created = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Signed = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendReady = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sended = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AwatingToCome = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AwatingToSend = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NegativeResult = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnhandledTransaction = 8,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    public enum TransactionType : byte {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Information = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceiveConfirm = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Protocol = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProtocolConfirm = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestConfirm = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Response = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResponceConfirm = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Declaration = 9,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeclarationConfirm = 10,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Letter = 11,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterConfirm = 12,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorNotification = 13,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CertificateRegistration = 14,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CertificateRegistrationConfirm = 15,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServerConfirm = 17,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mailing = 18,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeliveryNotice = 19,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RejectionNotice = 20,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FixErrorNotice = 21,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnifiedVerificationProtocol = 22,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReviewResult = 23,
    }
}
namespace LANBEREL.PfrSyncServiceProxy.PfrSyncService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PfrSyncService.IPfrSyncWCFService")]
    public interface IPfrSyncWCFService {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/BeginAutheticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/BeginAutheticateResponse")]
        AuthenticationData BeginAutheticate(byte[] abCertData);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/EndAuthenticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/EndAuthenticateResponse")]
        void EndAuthenticate(byte[] signature);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/CheckCriticalClientVersion", ReplyAction="http://tempuri.org/IPfrSyncWCFService/CheckCriticalClientVersionResponse")]
        CheckVersionResult CheckCriticalClientVersion(string versionString);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/IsSyncAccountConnectionExist", ReplyAction="http://tempuri.org/IPfrSyncWCFService/IsSyncAccountConnectionExistResponse")]
        bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string syncIdentifier);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/IsAnotherConnectionWithSameEmailExistByTempCode", ReplyAction="http://tempuri.org/IPfrSyncWCFService/IsAnotherConnectionWithSameEmailExistByTempCodeResponse")]
        bool IsAnotherConnectionWithSameEmailExistByTempCode(int temporalCode);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/IsAnotherConnectionWithSameEmailExist", ReplyAction="http://tempuri.org/IPfrSyncWCFService/IsAnotherConnectionWithSameEmailExistResponse")]
        bool IsAnotherConnectionWithSameEmailExist(string syncAccountIdentifier, string syncIdentifier, string email);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/IsActualConnectionInfo", ReplyAction="http://tempuri.org/IPfrSyncWCFService/IsActualConnectionInfoResponse")]
        bool IsActualConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, PfrDepartmentDTO department);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/IsActualConnectionsInfo", ReplyAction="http://tempuri.org/IPfrSyncWCFService/IsActualConnectionsInfoResponse")]
        bool IsActualConnectionsInfo(string syncAccountIdentifier, System.Collections.Generic.Dictionary<ConnectionDTO, PfrDepartmentDTO> connectionsData);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetConnectionsInfo", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetConnectionsInfoResponse")]
        System.Collections.Generic.Dictionary<ConnectionDTO, PfrDepartmentDTO> GetConnectionsInfo(string syncAccountIdentifier);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetConnectionInfo", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetConnectionInfoResponse")]
        System.Collections.Generic.KeyValuePair<ConnectionDTO, PfrDepartmentDTO> GetConnectionInfo(string syncAccountIdentifier, string syncIdentifier);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetConnectionSerialNumber", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetConnectionSerialNumberResponse")]
        System.Nullable<long> GetConnectionSerialNumber(string syncAccountIdentifier, string syncIdentifier);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetConnectionSerialNumberByEmail", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetConnectionSerialNumberByEmailResponse")]
        System.Nullable<long> GetConnectionSerialNumberByEmail(string syncAccountIdentifier, string email);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/StartCreateConnectionInfo", ReplyAction="http://tempuri.org/IPfrSyncWCFService/StartCreateConnectionInfoResponse")]
        ConnectionOperationResultDTO StartCreateConnectionInfo(string syncAccountIdentifier, ConnectionDTO targetConnectionInfo, PfrDepartmentDTO department, string[] connectionsWithSameDepartmentSyncIdentifiers);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/EndCreateConnectionInfo", ReplyAction="http://tempuri.org/IPfrSyncWCFService/EndCreateConnectionInfoResponse")]
        string EndCreateConnectionInfo(int connectionTemporalCode);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/StartUpdateConnectionInfo", ReplyAction="http://tempuri.org/IPfrSyncWCFService/StartUpdateConnectionInfoResponse")]
        ConnectionOperationResultDTO StartUpdateConnectionInfo(string syncAccountIdentifier, ConnectionDTO connectionInfo, PfrDepartmentDTO department, string[] connectionsWithSameDepartmentSyncIdentifiers);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/EndUpdateConnectionInfo", ReplyAction="http://tempuri.org/IPfrSyncWCFService/EndUpdateConnectionInfoResponse")]
        void EndUpdateConnectionInfo(int temporalConnectionCode);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/CanRemoveConnection", ReplyAction="http://tempuri.org/IPfrSyncWCFService/CanRemoveConnectionResponse")]
        bool CanRemoveConnection(string syncAccountIdentifier, ConnectionDTO connectionInfo);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/TryRemoveConnection", ReplyAction="http://tempuri.org/IPfrSyncWCFService/TryRemoveConnectionResponse")]
        bool TryRemoveConnection(string syncAccountIdentifier, ConnectionDTO connectionInfo);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/MergeDepartmentByTempCode", ReplyAction="http://tempuri.org/IPfrSyncWCFService/MergeDepartmentByTempCodeResponse")]
        void MergeDepartmentByTempCode(int connectionTemporalCode);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/BreakCreateOrUpdateConnection", ReplyAction="http://tempuri.org/IPfrSyncWCFService/BreakCreateOrUpdateConnectionResponse")]
        void BreakCreateOrUpdateConnection(int connectionTemporalCode);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetExchangesFor", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetExchangesForResponse")]
        ExchangeDTO[] GetExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetSeveralExchangesFor", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetSeveralExchangesForResponse")]
        ExchangeDTO[] GetSeveralExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber, int portionSize);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetExchangesBy", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetExchangesByResponse")]
        ExchangeDTO[] GetExchangesBy(string[] exchangesIdentifiers);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/LeaveOnlyNewExchanges", ReplyAction="http://tempuri.org/IPfrSyncWCFService/LeaveOnlyNewExchangesResponse")]
        string[] LeaveOnlyNewExchanges(string[] exchangesIdentifiers);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetHistoryRecordsForExchange", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetHistoryRecordsForExchangeResponse")]
        HistoryRecordDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetHistoryRecordsForExchangeByCode", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetHistoryRecordsForExchangeByCodeResponse")]
        HistoryRecordDTO[] GetHistoryRecordsForExchangeByCode(int exchangeTemporalCode);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetTransactionsFor", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetTransactionsForResponse")]
        System.Collections.Generic.Dictionary<TransactionDTO, string> GetTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetSeveralTransactionsFor", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetSeveralTransactionsForResponse")]
        System.Collections.Generic.Dictionary<TransactionDTO, string> GetSeveralTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber, int portionSize);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetTransactionMimeContent", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetTransactionMimeContentResponse")]
        ContentDTO GetTransactionMimeContent(long transactionSerialNumber, long offset);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetTransactionZipContent", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetTransactionZipContentResponse")]
        ContentDTO GetTransactionZipContent(long transactionSerialNumber, long offset);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetDocumentsForTransaction", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetDocumentsForTransactionResponse")]
        DocumentDTO[] GetDocumentsForTransaction(long transactionSerialNumber);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetDocumentContent", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetDocumentContentResponse")]
        ContentDTO GetDocumentContent(long docuemntSerialNumber, long offset);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetSignaturesForDocument", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetSignaturesForDocumentResponse")]
        SignatureDTO[] GetSignaturesForDocument(long transactionSerialNumber, long documentSerialNumber);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetSignatureContent", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetSignatureContentResponse")]
        ContentDTO GetSignatureContent(long signatureSerialNumber, long offset);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/StartCreateExchange", ReplyAction="http://tempuri.org/IPfrSyncWCFService/StartCreateExchangeResponse")]
        int StartCreateExchange(string syncAccountIdentifier, ConnectionDTO connectionInfo, ExchangeDTO exchangeData, HistoryRecordDTO[] historyData);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/EndCreateExchange", ReplyAction="http://tempuri.org/IPfrSyncWCFService/EndCreateExchangeResponse")]
        void EndCreateExchange(int exchangeTemporalCode);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/StartUpdateExchange", ReplyAction="http://tempuri.org/IPfrSyncWCFService/StartUpdateExchangeResponse")]
        int StartUpdateExchange(ExchangeDTO exchangeData);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/EndUpdateExchange", ReplyAction="http://tempuri.org/IPfrSyncWCFService/EndUpdateExchangeResponse")]
        void EndUpdateExchange(int exchangeTemporalCode);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/AddHistoryActionToExchange", ReplyAction="http://tempuri.org/IPfrSyncWCFService/AddHistoryActionToExchangeResponse")]
        void AddHistoryActionToExchange(int exchangeTemporaryCode, HistoryRecordDTO historyData);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/UpdateExchanges", ReplyAction="http://tempuri.org/IPfrSyncWCFService/UpdateExchangesResponse")]
        void UpdateExchanges(UpdateExchangeDTO[] updates);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/GetTransactionsForExchange", ReplyAction="http://tempuri.org/IPfrSyncWCFService/GetTransactionsForExchangeResponse")]
        System.Collections.Generic.Dictionary<TransactionDTO, int> GetTransactionsForExchange(int exchangeTemporalCode);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/UpdateTransactionData", ReplyAction="http://tempuri.org/IPfrSyncWCFService/UpdateTransactionDataResponse")]
        void UpdateTransactionData(int transactionTemporalCode, TransactionDTO transactionData);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/AddTransactionToExchange", ReplyAction="http://tempuri.org/IPfrSyncWCFService/AddTransactionToExchangeResponse")]
        int AddTransactionToExchange(int exchangeTemporalCode, TransactionDTO transactionData);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/AppendMimeContentToTransaction", ReplyAction="http://tempuri.org/IPfrSyncWCFService/AppendMimeContentToTransactionResponse")]
        void AppendMimeContentToTransaction(int transactionTemporalCode, byte[] content);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/AppendZipContentToTransaction", ReplyAction="http://tempuri.org/IPfrSyncWCFService/AppendZipContentToTransactionResponse")]
        void AppendZipContentToTransaction(int transactionTemporalCode, byte[] content);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/AddDocumentToTransaction", ReplyAction="http://tempuri.org/IPfrSyncWCFService/AddDocumentToTransactionResponse")]
        int AddDocumentToTransaction(int transactionTemporalCode, DocumentDTO documentData);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/AppendDocumentContent", ReplyAction="http://tempuri.org/IPfrSyncWCFService/AppendDocumentContentResponse")]
        void AppendDocumentContent(int documentTemporalCode, byte[] data);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/AddSignatureToDocument", ReplyAction="http://tempuri.org/IPfrSyncWCFService/AddSignatureToDocumentResponse")]
        int AddSignatureToDocument(int documentTemporalCode, SignatureDTO signatureData);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfrSyncWCFService/AppendSignatureContent", ReplyAction="http://tempuri.org/IPfrSyncWCFService/AppendSignatureContentResponse")]
        void AppendSignatureContent(int signatureTemporalCode, byte[] signatureData);
    }
}
