namespace LANBEREL.FsgsSyncServiceProxy.FsgsSyncService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttributeType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum AttributeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterCategory = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterResponseTo = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterSubject = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountantReport = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckDocumentState", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum CheckDocumentState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Validate = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum ContentType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Plain866 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Plain1251 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Html = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Xml = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pdf = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rtf = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tiff = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Jpeg = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MsWord = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MsExcel = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OdfText = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OdfSpreadsheet = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OxmlWord = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OxmlSpreadsheet = 14,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeCategory", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum DocumentExchangeCategory : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportAccepted = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportDeclined = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportNeedsSpecification = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeStatus", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum DocumentExchangeStatus : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Created = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Packed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sended = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProcess = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Done = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUnhandledMessage = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentHistoryAction", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum DocumentHistoryAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserNote = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangeState = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirstOpen = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Acceptance = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum DocumentType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Letter = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterDescription = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterAttachment = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperatorConfirm = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceiveNotification = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mailing = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Report = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportDecription = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportAcceptedNotification = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportFormatMismatchNotification = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportSpecifyNotification = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDescription = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorPackageDescription = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegistrationInfo = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountantReport = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Template = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TemplateMailingDescription = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportRejectedNotification = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RejectedNotification = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageDescription = 255,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExchangeType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum ExchangeType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RespondentLetter = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FsgsLetter = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mailing = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Report = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CertificateRegistration = 6,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FsgsSyncWCFServiceClient : System.ServiceModel.ClientBase<FsgsSyncService.IFsgsSyncWCFService>, FsgsSyncService.IFsgsSyncWCFService {
        
        public FsgsSyncWCFServiceClient() {
        }
        
        public FsgsSyncWCFServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FsgsSyncWCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FsgsSyncWCFServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FsgsSyncWCFServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public FsgsSyncService.AuthenticationData BeginAutheticate(byte[] abCertData) {
            return base.Channel.BeginAutheticate(abCertData);
        }
        
        public void EndAuthenticate(byte[] signature) {
            base.Channel.EndAuthenticate(signature);
        }
        
        public FsgsSyncService.CheckVersionResult CheckCriticalClientVersion(string versionString) {
            return base.Channel.CheckCriticalClientVersion(versionString);
        }
        
        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string syncIdentifier) {
            return base.Channel.IsSyncAccountConnectionExist(syncAccountIdentifier, syncIdentifier);
        }
        
        public bool IsActualConnectionInfo(string syncAccountIdentifier, FsgsSyncService.ConnectionDTO connectionInfo, FsgsSyncService.DepartmentDTO department) {
            return base.Channel.IsActualConnectionInfo(syncAccountIdentifier, connectionInfo, department);
        }
        
        public bool IsActualConnectionsInfo(string syncAccountIdentifier, System.Collections.Generic.Dictionary<FsgsSyncService.ConnectionDTO, FsgsSyncService.DepartmentDTO> connectionsData) {
            return base.Channel.IsActualConnectionsInfo(syncAccountIdentifier, connectionsData);
        }
        
        public bool IsAnotherConnectionWithSameEmailExist(string syncAccountIdentifier, string syncIdentifier, string email) {
            return base.Channel.IsAnotherConnectionWithSameEmailExist(syncAccountIdentifier, syncIdentifier, email);
        }
        
        public System.Nullable<long> GetConnectionSerialNumber(string syncAccountIdentifier, string email) {
            return base.Channel.GetConnectionSerialNumber(syncAccountIdentifier, email);
        }
        
        public System.Collections.Generic.Dictionary<FsgsSyncService.ConnectionDTO, FsgsSyncService.DepartmentDTO> GetConnectionsInfo(string syncAccountIdentifier) {
            return base.Channel.GetConnectionsInfo(syncAccountIdentifier);
        }
        
        public System.Collections.Generic.KeyValuePair<FsgsSyncService.ConnectionDTO, FsgsSyncService.DepartmentDTO> GetConnectionInfo(string syncAccountIdentifier, string syncIdentifier) {
            return base.Channel.GetConnectionInfo(syncAccountIdentifier, syncIdentifier);
        }
        
        public int StartCreateConnectionInfo(string syncAccountIdentifier, FsgsSyncService.ConnectionDTO targetConnectionInfo) {
            return base.Channel.StartCreateConnectionInfo(syncAccountIdentifier, targetConnectionInfo);
        }
        
        public string EndCreateConnectionInfo(int connectionTemporalCode) {
            return base.Channel.EndCreateConnectionInfo(connectionTemporalCode);
        }
        
        public void SetDepartmentToConnection(int temporalCode, FsgsSyncService.DepartmentDTO department) {
            base.Channel.SetDepartmentToConnection(temporalCode, department);
        }
        
        public void MergeDepartments(int temporalCode, string[] connectionsWithThisDepartmentSyncIdentifiers) {
            base.Channel.MergeDepartments(temporalCode, connectionsWithThisDepartmentSyncIdentifiers);
        }
        
        public void BreakCreateOrUpdateConnection(int connectionTemporalCode) {
            base.Channel.BreakCreateOrUpdateConnection(connectionTemporalCode);
        }
        
        public bool IsAnotherConnectionWithSameEmailExistByTempCode(int temporalCode) {
            return base.Channel.IsAnotherConnectionWithSameEmailExistByTempCode(temporalCode);
        }
        
        public int StartUpdateConnectionInfo(string syncAccountIdentifier, FsgsSyncService.ConnectionDTO connectionInfo) {
            return base.Channel.StartUpdateConnectionInfo(syncAccountIdentifier, connectionInfo);
        }
        
        public void EndUpdateConnectionInfo(int connectionTemporalCode) {
            base.Channel.EndUpdateConnectionInfo(connectionTemporalCode);
        }
        
        public FsgsSyncService.ExchangeDTO[] GetExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber) {
            return base.Channel.GetExchangesFor(syncAccountIdentifier, fromSerialNumber, connectionSerialNumber);
        }
        
        public FsgsSyncService.ExchangeDTO[] GetSeveralExchangesFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber, int portionSize) {
            return base.Channel.GetSeveralExchangesFor(syncAccountIdentifier, fromSerialNumber, connectionSerialNumber, portionSize);
        }
        
        public FsgsSyncService.ExchangeDTO[] GetExchangesBy(string[] exchangesIdentifiers) {
            return base.Channel.GetExchangesBy(exchangesIdentifiers);
        }
        
        public string[] LeaveOnlyNewExchanges(string[] exchangesIdentifiers) {
            return base.Channel.LeaveOnlyNewExchanges(exchangesIdentifiers);
        }
        
        public FsgsSyncService.HistoryRecordDTO[] GetHistoryRecordsForExchange(long exchangeSerialNumber) {
            return base.Channel.GetHistoryRecordsForExchange(exchangeSerialNumber);
        }
        
        public FsgsSyncService.HistoryRecordDTO[] GetHistoryRecordsForExchangeByTempCode(int exchangeTempCode) {
            return base.Channel.GetHistoryRecordsForExchangeByTempCode(exchangeTempCode);
        }
        
        public FsgsSyncService.ExchangeAttributeDTO[] GetExchangeAttributes(long exchangeSerialNumber) {
            return base.Channel.GetExchangeAttributes(exchangeSerialNumber);
        }
        
        public FsgsSyncService.ExchangeAttributeDTO[] GetExchangeAttributesByTempCode(int exchangeTempCode) {
            return base.Channel.GetExchangeAttributesByTempCode(exchangeTempCode);
        }
        
        public FsgsSyncService.TransactionDTO[] GetTransactionsForExchange(long exchangeSerialNumber) {
            return base.Channel.GetTransactionsForExchange(exchangeSerialNumber);
        }
        
        public System.Collections.Generic.Dictionary<FsgsSyncService.TransactionDTO, string> GetTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber) {
            return base.Channel.GetTransactionsFor(syncAccountIdentifier, fromSerialNumber, connectionSerialNumber);
        }
        
        public System.Collections.Generic.Dictionary<FsgsSyncService.TransactionDTO, string> GetSeveralTransactionsFor(string syncAccountIdentifier, System.Nullable<long> fromSerialNumber, System.Nullable<long> connectionSerialNumber, int portionSize) {
            return base.Channel.GetSeveralTransactionsFor(syncAccountIdentifier, fromSerialNumber, connectionSerialNumber, portionSize);
        }
        
        public FsgsSyncService.ContentDTO GetTransactionMimeContent(long transactionSerialNumber, long offset) {
            return base.Channel.GetTransactionMimeContent(transactionSerialNumber, offset);
        }
        
        public FsgsSyncService.ContentDTO GetTransactionZipContent(long transactionSerialNumber, long offset) {
            return base.Channel.GetTransactionZipContent(transactionSerialNumber, offset);
        }
        
        public FsgsSyncService.DocumentDTO[] GetDocumentsForTransaction(long transactionSerialNumber) {
            return base.Channel.GetDocumentsForTransaction(transactionSerialNumber);
        }
        
        public FsgsSyncService.ContentDTO GetDocumentContent(long docuemntSerialNumber, long offset) {
            return base.Channel.GetDocumentContent(docuemntSerialNumber, offset);
        }
        
        public FsgsSyncService.DocumentDTO[] GetAttachmentsForDocument(long transactionSerialNumber, long documentSerialNumber) {
            return base.Channel.GetAttachmentsForDocument(transactionSerialNumber, documentSerialNumber);
        }
        
        public FsgsSyncService.ContentDTO GetAttachmentContent(long attachmentSerialNumber, long offset) {
            return base.Channel.GetAttachmentContent(attachmentSerialNumber, offset);
        }
        
        public FsgsSyncService.SignatureDTO[] GetSignaturesForDocument(long transactionSerialNumber, long documentSerialNumber) {
            return base.Channel.GetSignaturesForDocument(transactionSerialNumber, documentSerialNumber);
        }
        
        public FsgsSyncService.SignatureDTO[] GetSignaturesForAttachment(long transactionSerialNumber, long attachmentSerialNumber) {
            return base.Channel.GetSignaturesForAttachment(transactionSerialNumber, attachmentSerialNumber);
        }
        
        public FsgsSyncService.ContentDTO GetSignatureContent(long signatureSerialNumber, long offset) {
            return base.Channel.GetSignatureContent(signatureSerialNumber, offset);
        }
        
        public int StartCreateExchange(string syncAccountIdentifier, FsgsSyncService.ConnectionDTO connectionInfo, FsgsSyncService.ExchangeDTO exchangeData, FsgsSyncService.HistoryRecordDTO[] historyData, FsgsSyncService.ExchangeAttributeDTO[] exchangeAttributes) {
            return base.Channel.StartCreateExchange(syncAccountIdentifier, connectionInfo, exchangeData, historyData, exchangeAttributes);
        }
        
        public void EndCreateExchange(int exchangeTemporalCode) {
            base.Channel.EndCreateExchange(exchangeTemporalCode);
        }
        
        public int StartUpdateExchange(FsgsSyncService.ExchangeDTO exchangeData) {
            return base.Channel.StartUpdateExchange(exchangeData);
        }
        
        public void EndUpdateExchange(int exchangeTemporalCode) {
            base.Channel.EndUpdateExchange(exchangeTemporalCode);
        }
        
        public void AddHistoryActionToExchange(int exchangeTemporaryCode, FsgsSyncService.HistoryRecordDTO historyData) {
            base.Channel.AddHistoryActionToExchange(exchangeTemporaryCode, historyData);
        }
        
        public void AddAttributeToExchange(int exchangeTemporaryCode, FsgsSyncService.ExchangeAttributeDTO attributesData) {
            base.Channel.AddAttributeToExchange(exchangeTemporaryCode, attributesData);
        }
        
        public System.Collections.Generic.Dictionary<FsgsSyncService.TransactionDTO, int> GetTransactionsForEditableExchange(int exchangeTemporalCode) {
            return base.Channel.GetTransactionsForEditableExchange(exchangeTemporalCode);
        }
        
        public void UpdateTransactionData(int transactionTemporalCode, FsgsSyncService.TransactionDTO transactionData) {
            base.Channel.UpdateTransactionData(transactionTemporalCode, transactionData);
        }
        
        public int AddTransactionToExchange(int exchangeTemporalCode, FsgsSyncService.TransactionDTO transactionData) {
            return base.Channel.AddTransactionToExchange(exchangeTemporalCode, transactionData);
        }
        
        public void AppendMimeContentToTransaction(int transactionTemporalCode, byte[] content) {
            base.Channel.AppendMimeContentToTransaction(transactionTemporalCode, content);
        }
        
        public void AppendZipContentToTransaction(int transactionTemporalCode, byte[] content) {
            base.Channel.AppendZipContentToTransaction(transactionTemporalCode, content);
        }
        
        public int AddDocumentToTransaction(int transactionTemporalCode, FsgsSyncService.DocumentDTO documentData) {
            return base.Channel.AddDocumentToTransaction(transactionTemporalCode, documentData);
        }
        
        public void AppendDocumentContent(int documentTemporalCode, byte[] data) {
            base.Channel.AppendDocumentContent(documentTemporalCode, data);
        }
        
        public int AddAttachmentToDocument(int documentTemporalCode, FsgsSyncService.DocumentDTO attachData) {
            return base.Channel.AddAttachmentToDocument(documentTemporalCode, attachData);
        }
        
        public void AppendAttachContent(int attachTemporalCode, byte[] data) {
            base.Channel.AppendAttachContent(attachTemporalCode, data);
        }
        
        public int AddSignatureToDocument(int documentTemporalCode, FsgsSyncService.SignatureDTO signatureData) {
            return base.Channel.AddSignatureToDocument(documentTemporalCode, signatureData);
        }
        
        public int AddSignatureToAttachment(int attachmentTemporalCode, FsgsSyncService.SignatureDTO signatureData) {
            return base.Channel.AddSignatureToAttachment(attachmentTemporalCode, signatureData);
        }
        
        public void AppendSignatureContent(int signatureTemporalCode, byte[] signatureData) {
            base.Channel.AppendSignatureContent(signatureTemporalCode, signatureData);
        }
    }
}
