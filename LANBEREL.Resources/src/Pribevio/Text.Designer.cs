namespace LANBEREL.Resources.Pribevio {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Text {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Text() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREL.Resources.Pribevio.Text", typeof(Text).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Authentication {
            get {
                return ResourceManager.GetString("Authentication", resourceCulture);
            }
        }
        
        public static string CanNotBindMessageToExchange {
            get {
                return ResourceManager.GetString("CanNotBindMessageToExchange", resourceCulture);
            }
        }
        
        public static string CheckSignError {
            get {
                return ResourceManager.GetString("CheckSignError", resourceCulture);
            }
        }
        
        public static string ConfirmMessage {
            get {
                return ResourceManager.GetString("ConfirmMessage", resourceCulture);
            }
        }
        
        public static string CorrectionReceivedDocument {
            get {
                return ResourceManager.GetString("CorrectionReceivedDocument", resourceCulture);
            }
        }
        
        public static string DocumentExchangeCategory_Actual {
            get {
                return ResourceManager.GetString("DocumentExchangeCategory_Actual", resourceCulture);
            }
        }
        
        public static string DocumentExchangeCategory_None {
            get {
                return ResourceManager.GetString("DocumentExchangeCategory_None", resourceCulture);
            }
        }
        
        public static string DocumentExchangeCategory_Obsolete {
            get {
                return ResourceManager.GetString("DocumentExchangeCategory_Obsolete", resourceCulture);
            }
        }
        
        public static string DocumentExchangePeriod_NineMonths {
            get {
                return ResourceManager.GetString("DocumentExchangePeriod_NineMonths", resourceCulture);
            }
        }
        
        public static string DocumentExchangePeriod_SixMonths {
            get {
                return ResourceManager.GetString("DocumentExchangePeriod_SixMonths", resourceCulture);
            }
        }
        
        public static string DocumentExchangePeriod_ThreeMonths {
            get {
                return ResourceManager.GetString("DocumentExchangePeriod_ThreeMonths", resourceCulture);
            }
        }
        
        public static string DocumentExchangePeriod_TwelveMonths {
            get {
                return ResourceManager.GetString("DocumentExchangePeriod_TwelveMonths", resourceCulture);
            }
        }
        
        public static string DocumentExchangePeriod_Unknown {
            get {
                return ResourceManager.GetString("DocumentExchangePeriod_Unknown", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_Created {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_Created", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_Done {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_Done", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_Error {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_Error", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_ErrorUnhandledMessage {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_ErrorUnhandledMessage", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_ErServerConfirm {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_ErServerConfirm", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_NotAccepted {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_NotAccepted", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_Packed {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_Packed", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_PvsoNoticeReceived {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_PvsoNoticeReceived", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_ReportSended {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_ReportSended", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_MarkedAccepted {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_MarkedAccepted", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_MarkedRejected {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_MarkedRejected", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_UserNote {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_UserNote", resourceCulture);
            }
        }
        
        public static string DocumentRemoved {
            get {
                return ResourceManager.GetString("DocumentRemoved", resourceCulture);
            }
        }
        
        public static string DocumentType_ApproveSocialAssist {
            get {
                return ResourceManager.GetString("DocumentType_ApproveSocialAssist", resourceCulture);
            }
        }
        
        public static string DocumentType_ApproveSocialAssistResult {
            get {
                return ResourceManager.GetString("DocumentType_ApproveSocialAssistResult", resourceCulture);
            }
        }
        
        public static string DocumentType_ChangeElnNotice {
            get {
                return ResourceManager.GetString("DocumentType_ChangeElnNotice", resourceCulture);
            }
        }
        
        public static string DocumentType_ConfirmationRequest {
            get {
                return ResourceManager.GetString("DocumentType_ConfirmationRequest", resourceCulture);
            }
        }
        
        public static string DocumentType_ErrorDescription {
            get {
                return ResourceManager.GetString("DocumentType_ErrorDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_ErServerConfirmation {
            get {
                return ResourceManager.GetString("DocumentType_ErServerConfirmation", resourceCulture);
            }
        }
        
        public static string DocumentType_EventLife {
            get {
                return ResourceManager.GetString("DocumentType_EventLife", resourceCulture);
            }
        }
        
        public static string DocumentType_EventLifeResult {
            get {
                return ResourceManager.GetString("DocumentType_EventLifeResult", resourceCulture);
            }
        }
        
        public static string DocumentType_Pribevio4 {
            get {
                return ResourceManager.GetString("DocumentType_Pribevio4", resourceCulture);
            }
        }
        
        public static string DocumentType_IncentivePayments {
            get {
                return ResourceManager.GetString("DocumentType_IncentivePayments", resourceCulture);
            }
        }
        
        public static string DocumentType_InsuredPerson {
            get {
                return ResourceManager.GetString("DocumentType_InsuredPerson", resourceCulture);
            }
        }
        
        public static string DocumentType_InsuredPersonResponse {
            get {
                return ResourceManager.GetString("DocumentType_InsuredPersonResponse", resourceCulture);
            }
        }
        
        public static string DocumentType_MismatchInfo {
            get {
                return ResourceManager.GetString("DocumentType_MismatchInfo", resourceCulture);
            }
        }
        
        public static string DocumentType_NoticeTerminationRequest {
            get {
                return ResourceManager.GetString("DocumentType_NoticeTerminationRequest", resourceCulture);
            }
        }
        
        public static string DocumentType_NoticeTerminationResponse {
            get {
                return ResourceManager.GetString("DocumentType_NoticeTerminationResponse", resourceCulture);
            }
        }
        
        public static string DocumentType_P7M {
            get {
                return ResourceManager.GetString("DocumentType_P7M", resourceCulture);
            }
        }
        
        public static string DocumentType_PaymentStatusNotice {
            get {
                return ResourceManager.GetString("DocumentType_PaymentStatusNotice", resourceCulture);
            }
        }
        
        public static string DocumentType_PaymentStatusRequest {
            get {
                return ResourceManager.GetString("DocumentType_PaymentStatusRequest", resourceCulture);
            }
        }
        
        public static string DocumentType_PaymentStatusResponse {
            get {
                return ResourceManager.GetString("DocumentType_PaymentStatusResponse", resourceCulture);
            }
        }
        
        public static string DocumentType_POVED {
            get {
                return ResourceManager.GetString("DocumentType_POVED", resourceCulture);
            }
        }
        
        public static string DocumentType_Protocol {
            get {
                return ResourceManager.GetString("DocumentType_Protocol", resourceCulture);
            }
        }
        
        public static string DocumentType_PvsoNotice {
            get {
                return ResourceManager.GetString("DocumentType_PvsoNotice", resourceCulture);
            }
        }
        
        public static string DocumentType_PvsoNoticeConfirm {
            get {
                return ResourceManager.GetString("DocumentType_PvsoNoticeConfirm", resourceCulture);
            }
        }
        
        public static string DocumentType_PvsoResultNoticeConfirm {
            get {
                return ResourceManager.GetString("DocumentType_PvsoResultNoticeConfirm", resourceCulture);
            }
        }
        
        public static string DocumentType_RegistryInfo {
            get {
                return ResourceManager.GetString("DocumentType_RegistryInfo", resourceCulture);
            }
        }
        
        public static string DocumentType_Ticket {
            get {
                return ResourceManager.GetString("DocumentType_Ticket", resourceCulture);
            }
        }
        
        public static string DocumentType_TicketWithErrors {
            get {
                return ResourceManager.GetString("DocumentType_TicketWithErrors", resourceCulture);
            }
        }
        
        public static string EmptyField {
            get {
                return ResourceManager.GetString("EmptyField", resourceCulture);
            }
        }
        
        public static string ErrCanNotProcessItem {
            get {
                return ResourceManager.GetString("ErrCanNotProcessItem", resourceCulture);
            }
        }
        
        public static string ErrDocExTransactions {
            get {
                return ResourceManager.GetString("ErrDocExTransactions", resourceCulture);
            }
        }
        
        public static string ErrEmptyPackagThumbprint {
            get {
                return ResourceManager.GetString("ErrEmptyPackagThumbprint", resourceCulture);
            }
        }
        
        public static string ErrFileFormat {
            get {
                return ResourceManager.GetString("ErrFileFormat", resourceCulture);
            }
        }
        
        public static string ErrGettingPribevioAbonent {
            get {
                return ResourceManager.GetString("ErrGettingPribevioAbonent", resourceCulture);
            }
        }
        
        public static string ErrGettingSelfPostServer {
            get {
                return ResourceManager.GetString("ErrGettingSelfPostServer", resourceCulture);
            }
        }
        
        public static string ErrImportSameNameAlreadyExists {
            get {
                return ResourceManager.GetString("ErrImportSameNameAlreadyExists", resourceCulture);
            }
        }
        
        public static string ErrMessageHandleFail {
            get {
                return ResourceManager.GetString("ErrMessageHandleFail", resourceCulture);
            }
        }
        
        public static string ErrNoAttachments {
            get {
                return ResourceManager.GetString("ErrNoAttachments", resourceCulture);
            }
        }
        
        public static string ErrorCopyDocument {
            get {
                return ResourceManager.GetString("ErrorCopyDocument", resourceCulture);
            }
        }
        
        public static string ErrorDocumentValidation {
            get {
                return ResourceManager.GetString("ErrorDocumentValidation", resourceCulture);
            }
        }
        
        public static string ErrorMessage {
            get {
                return ResourceManager.GetString("ErrorMessage", resourceCulture);
            }
        }
        
        public static string ErrorMimeManager {
            get {
                return ResourceManager.GetString("ErrorMimeManager", resourceCulture);
            }
        }
        
        public static string ErrorNoHaveActualEncryptCert {
            get {
                return ResourceManager.GetString("ErrorNoHaveActualEncryptCert", resourceCulture);
            }
        }
        
        public static string ErrVisualFormNotFound {
            get {
                return ResourceManager.GetString("ErrVisualFormNotFound", resourceCulture);
            }
        }
        
        public static string ExchangeStatusUpdate {
            get {
                return ResourceManager.GetString("ExchangeStatusUpdate", resourceCulture);
            }
        }
        
        public static string ExportAbort {
            get {
                return ResourceManager.GetString("ExportAbort", resourceCulture);
            }
        }
        
        public static string ExportSaveDialogTitle {
            get {
                return ResourceManager.GetString("ExportSaveDialogTitle", resourceCulture);
            }
        }
        
        public static string ExportSuccess {
            get {
                return ResourceManager.GetString("ExportSuccess", resourceCulture);
            }
        }
        
        public static string ExpressSendActivitySuccess {
            get {
                return ResourceManager.GetString("ExpressSendActivitySuccess", resourceCulture);
            }
        }
        
        public static string ExpressSendActivityTitle {
            get {
                return ResourceManager.GetString("ExpressSendActivityTitle", resourceCulture);
            }
        }
        
        public static string FinishImportFile {
            get {
                return ResourceManager.GetString("FinishImportFile", resourceCulture);
            }
        }
        
        public static string PribevioDocumentName {
            get {
                return ResourceManager.GetString("PribevioDocumentName", resourceCulture);
            }
        }
        
        public static string HandlingErrors {
            get {
                return ResourceManager.GetString("HandlingErrors", resourceCulture);
            }
        }
        
        public static string HandlingErrorsSuccess {
            get {
                return ResourceManager.GetString("HandlingErrorsSuccess", resourceCulture);
            }
        }
        
        public static string Import_Analyze {
            get {
                return ResourceManager.GetString("Import_Analyze", resourceCulture);
            }
        }
        
        public static string Import_GettingPribevioCert {
            get {
                return ResourceManager.GetString("Import_GettingPribevioCert", resourceCulture);
            }
        }
        
        public static string Import_GettingPribevioCertCompleted {
            get {
                return ResourceManager.GetString("Import_GettingPribevioCertCompleted", resourceCulture);
            }
        }
        
        public static string Import_GettingPostserverInfo {
            get {
                return ResourceManager.GetString("Import_GettingPostserverInfo", resourceCulture);
            }
        }
        
        public static string Import_GettingPostserverInfoCompleted {
            get {
                return ResourceManager.GetString("Import_GettingPostserverInfoCompleted", resourceCulture);
            }
        }
        
        public static string Import_GettingSettings {
            get {
                return ResourceManager.GetString("Import_GettingSettings", resourceCulture);
            }
        }
        
        public static string Import_GettingSettingsCompleted {
            get {
                return ResourceManager.GetString("Import_GettingSettingsCompleted", resourceCulture);
            }
        }
        
        public static string Import_GettingUpdateConnection {
            get {
                return ResourceManager.GetString("Import_GettingUpdateConnection", resourceCulture);
            }
        }
        
        public static string Import_GettingUpdateConnectionCompleted {
            get {
                return ResourceManager.GetString("Import_GettingUpdateConnectionCompleted", resourceCulture);
            }
        }
        
        public static string Import_NeedUpdatePribevioCert {
            get {
                return ResourceManager.GetString("Import_NeedUpdatePribevioCert", resourceCulture);
            }
        }
        
        public static string Import_NotCompany {
            get {
                return ResourceManager.GetString("Import_NotCompany", resourceCulture);
            }
        }
        
        public static string Import_NotNeedUpdatePribevioCert {
            get {
                return ResourceManager.GetString("Import_NotNeedUpdatePribevioCert", resourceCulture);
            }
        }
        
        public static string Import_PostServerUpdateNotRequared {
            get {
                return ResourceManager.GetString("Import_PostServerUpdateNotRequared", resourceCulture);
            }
        }
        
        public static string Import_PostServerUpdateRequared {
            get {
                return ResourceManager.GetString("Import_PostServerUpdateRequared", resourceCulture);
            }
        }
        
        public static string ImportConnectionByCert {
            get {
                return ResourceManager.GetString("ImportConnectionByCert", resourceCulture);
            }
        }
        
        public static string ImportConnectionByCertIsSuccess {
            get {
                return ResourceManager.GetString("ImportConnectionByCertIsSuccess", resourceCulture);
            }
        }
        
        public static string InvalidCorrectionNumber {
            get {
                return ResourceManager.GetString("InvalidCorrectionNumber", resourceCulture);
            }
        }
        
        public static string InvalidPribevioDepCode {
            get {
                return ResourceManager.GetString("InvalidPribevioDepCode", resourceCulture);
            }
        }
        
        public static string InvalidPribevioRegNumber {
            get {
                return ResourceManager.GetString("InvalidPribevioRegNumber", resourceCulture);
            }
        }
        
        public static string InvalidReportingPeriod {
            get {
                return ResourceManager.GetString("InvalidReportingPeriod", resourceCulture);
            }
        }
        
        public static string MailExchange_MessageReceiveFinished {
            get {
                return ResourceManager.GetString("MailExchange_MessageReceiveFinished", resourceCulture);
            }
        }
        
        public static string MailExchange_MessageSendFinished {
            get {
                return ResourceManager.GetString("MailExchange_MessageSendFinished", resourceCulture);
            }
        }
        
        public static string MessageHandled {
            get {
                return ResourceManager.GetString("MessageHandled", resourceCulture);
            }
        }
        
        public static string MessageHasIncorrectFormat {
            get {
                return ResourceManager.GetString("MessageHasIncorrectFormat", resourceCulture);
            }
        }
        
        public static string MessagesBadProcessingResult {
            get {
                return ResourceManager.GetString("MessagesBadProcessingResult", resourceCulture);
            }
        }
        
        public static string MessageSending {
            get {
                return ResourceManager.GetString("MessageSending", resourceCulture);
            }
        }
        
        public static string MessagesProcessingResult {
            get {
                return ResourceManager.GetString("MessagesProcessingResult", resourceCulture);
            }
        }
        
        public static string MessagesSendedTotal {
            get {
                return ResourceManager.GetString("MessagesSendedTotal", resourceCulture);
            }
        }
        
        public static string MessagesToSend {
            get {
                return ResourceManager.GetString("MessagesToSend", resourceCulture);
            }
        }
        
        public static string MissingReportingPeriod {
            get {
                return ResourceManager.GetString("MissingReportingPeriod", resourceCulture);
            }
        }
        
        public static string MissingReportingYear {
            get {
                return ResourceManager.GetString("MissingReportingYear", resourceCulture);
            }
        }
        
        public static string ModuleInitStart {
            get {
                return ResourceManager.GetString("ModuleInitStart", resourceCulture);
            }
        }
        
        public static string MsgPRIBEVIO_HasNewMessages {
            get {
                return ResourceManager.GetString("MsgPRIBEVIO_HasNewMessages", resourceCulture);
            }
        }
        
        public static string NoFileContent {
            get {
                return ResourceManager.GetString("NoFileContent", resourceCulture);
            }
        }
        
        public static string NoFindFormForPeriod {
            get {
                return ResourceManager.GetString("NoFindFormForPeriod", resourceCulture);
            }
        }
        
        public static string NoMessagesToSend {
            get {
                return ResourceManager.GetString("NoMessagesToSend", resourceCulture);
            }
        }
        
        public static string OpenConnection {
            get {
                return ResourceManager.GetString("OpenConnection", resourceCulture);
            }
        }
        
        public static string OpenConnectionForCompany {
            get {
                return ResourceManager.GetString("OpenConnectionForCompany", resourceCulture);
            }
        }
        
        public static string OpenPribevioReportInPdfActivity_BadData {
            get {
                return ResourceManager.GetString("OpenPribevioReportInPdfActivity_BadData", resourceCulture);
            }
        }
        
        public static string OpenPribevioReportInPdfActivity_Complete {
            get {
                return ResourceManager.GetString("OpenPribevioReportInPdfActivity_Complete", resourceCulture);
            }
        }
        
        public static string OpenPribevioReportInPdfActivity_Connect {
            get {
                return ResourceManager.GetString("OpenPribevioReportInPdfActivity_Connect", resourceCulture);
            }
        }
        
        public static string OpenPribevioReportInPdfActivity_Title {
            get {
                return ResourceManager.GetString("OpenPribevioReportInPdfActivity_Title", resourceCulture);
            }
        }
        
        public static string PovedResultMessage {
            get {
                return ResourceManager.GetString("PovedResultMessage", resourceCulture);
            }
        }
        
        public static string ProcessingItemNotAssociatedWithExchange {
            get {
                return ResourceManager.GetString("ProcessingItemNotAssociatedWithExchange", resourceCulture);
            }
        }
        
        public static string ProcessingItemRemove {
            get {
                return ResourceManager.GetString("ProcessingItemRemove", resourceCulture);
            }
        }
        
        public static string ProcessingItemUnpack {
            get {
                return ResourceManager.GetString("ProcessingItemUnpack", resourceCulture);
            }
        }
        
        public static string ProcessMessagesProgress {
            get {
                return ResourceManager.GetString("ProcessMessagesProgress", resourceCulture);
            }
        }
        
        public static string ProtocolWithoutTicket {
            get {
                return ResourceManager.GetString("ProtocolWithoutTicket", resourceCulture);
            }
        }
        
        public static string RemoveDocument {
            get {
                return ResourceManager.GetString("RemoveDocument", resourceCulture);
            }
        }
        
        public static string ReportUnpackDocuments {
            get {
                return ResourceManager.GetString("ReportUnpackDocuments", resourceCulture);
            }
        }
        
        public static string SignatureCheckResultError {
            get {
                return ResourceManager.GetString("SignatureCheckResultError", resourceCulture);
            }
        }
        
        public static string SignatureCheckResultValid {
            get {
                return ResourceManager.GetString("SignatureCheckResultValid", resourceCulture);
            }
        }
        
        public static string SignatureType_Abonent {
            get {
                return ResourceManager.GetString("SignatureType_Abonent", resourceCulture);
            }
        }
        
        public static string SignatureType_CERep {
            get {
                return ResourceManager.GetString("SignatureType_CERep", resourceCulture);
            }
        }
        
        public static string SignatureType_Pribevio {
            get {
                return ResourceManager.GetString("SignatureType_Pribevio", resourceCulture);
            }
        }
        
        public static string SignerRole_AbonentRepresentative {
            get {
                return ResourceManager.GetString("SignerRole_AbonentRepresentative", resourceCulture);
            }
        }
        
        public static string SignerRole_Accountant {
            get {
                return ResourceManager.GetString("SignerRole_Accountant", resourceCulture);
            }
        }
        
        public static string SignerRole_CEO {
            get {
                return ResourceManager.GetString("SignerRole_CEO", resourceCulture);
            }
        }
        
        public static string SignerRole_PFRRepresentative {
            get {
                return ResourceManager.GetString("SignerRole_PFRRepresentative", resourceCulture);
            }
        }
        
        public static string SignerRole_Provider {
            get {
                return ResourceManager.GetString("SignerRole_Provider", resourceCulture);
            }
        }
        
        public static string SignerRole_Unknown {
            get {
                return ResourceManager.GetString("SignerRole_Unknown", resourceCulture);
            }
        }
        
        public static string SignerRole_Unknown1 {
            get {
                return ResourceManager.GetString("SignerRole_Unknown1", resourceCulture);
            }
        }
        
        public static string StartCopyDocument {
            get {
                return ResourceManager.GetString("StartCopyDocument", resourceCulture);
            }
        }
        
        public static string StartFillCache {
            get {
                return ResourceManager.GetString("StartFillCache", resourceCulture);
            }
        }
        
        public static string StartImportFile {
            get {
                return ResourceManager.GetString("StartImportFile", resourceCulture);
            }
        }
        
        public static string Store_DbRepoBaseNull {
            get {
                return ResourceManager.GetString("Store_DbRepoBaseNull", resourceCulture);
            }
        }
        
        public static string Store_FileNotFound {
            get {
                return ResourceManager.GetString("Store_FileNotFound", resourceCulture);
            }
        }
        
        public static string Store_FileNotSaved {
            get {
                return ResourceManager.GetString("Store_FileNotSaved", resourceCulture);
            }
        }
        
        public static string SyncLocked {
            get {
                return ResourceManager.GetString("SyncLocked", resourceCulture);
            }
        }
        
        public static string TextFilesFilter {
            get {
                return ResourceManager.GetString("TextFilesFilter", resourceCulture);
            }
        }
        
        public static string Transaction_Comited_In {
            get {
                return ResourceManager.GetString("Transaction_Comited_In", resourceCulture);
            }
        }
        
        public static string Transaction_Comited_Out {
            get {
                return ResourceManager.GetString("Transaction_Comited_Out", resourceCulture);
            }
        }
        
        public static string TransactionReceived {
            get {
                return ResourceManager.GetString("TransactionReceived", resourceCulture);
            }
        }
        
        public static string TransactionSended {
            get {
                return ResourceManager.GetString("TransactionSended", resourceCulture);
            }
        }
        
        public static string TransactionStatus_Awaiting {
            get {
                return ResourceManager.GetString("TransactionStatus_Awaiting", resourceCulture);
            }
        }
        
        public static string TransactionStatus_Commited {
            get {
                return ResourceManager.GetString("TransactionStatus_Commited", resourceCulture);
            }
        }
        
        public static string TransactionStatus_Created {
            get {
                return ResourceManager.GetString("TransactionStatus_Created", resourceCulture);
            }
        }
        
        public static string TransactionStatus_Packed {
            get {
                return ResourceManager.GetString("TransactionStatus_Packed", resourceCulture);
            }
        }
        
        public static string TransactionStatus_Ready {
            get {
                return ResourceManager.GetString("TransactionStatus_Ready", resourceCulture);
            }
        }
        
        public static string TransactionType_ApproveSocialAssist {
            get {
                return ResourceManager.GetString("TransactionType_ApproveSocialAssist", resourceCulture);
            }
        }
        
        public static string TransactionType_ApproveSocialAssistResult {
            get {
                return ResourceManager.GetString("TransactionType_ApproveSocialAssistResult", resourceCulture);
            }
        }
        
        public static string TransactionType_Awaiting {
            get {
                return ResourceManager.GetString("TransactionType_Awaiting", resourceCulture);
            }
        }
        
        public static string TransactionType_CERep {
            get {
                return ResourceManager.GetString("TransactionType_CERep", resourceCulture);
            }
        }
        
        public static string TransactionType_ChangeElnNotice {
            get {
                return ResourceManager.GetString("TransactionType_ChangeElnNotice", resourceCulture);
            }
        }
        
        public static string TransactionType_ConfirmationRequest {
            get {
                return ResourceManager.GetString("TransactionType_ConfirmationRequest", resourceCulture);
            }
        }
        
        public static string TransactionType_Error {
            get {
                return ResourceManager.GetString("TransactionType_Error", resourceCulture);
            }
        }
        
        public static string TransactionType_ErrorMessage {
            get {
                return ResourceManager.GetString("TransactionType_ErrorMessage", resourceCulture);
            }
        }
        
        public static string TransactionType_ErServerConfirm {
            get {
                return ResourceManager.GetString("TransactionType_ErServerConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_IncentivePaymentsReportConfirm {
            get {
                return ResourceManager.GetString("TransactionType_IncentivePaymentsReportConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_InsuredPersonResponse {
            get {
                return ResourceManager.GetString("TransactionType_InsuredPersonResponse", resourceCulture);
            }
        }
        
        public static string TransactionType_MismatchInfo {
            get {
                return ResourceManager.GetString("TransactionType_MismatchInfo", resourceCulture);
            }
        }
        
        public static string TransactionType_NoticeTerminationResponse {
            get {
                return ResourceManager.GetString("TransactionType_NoticeTerminationResponse", resourceCulture);
            }
        }
        
        public static string TransactionType_PaymentStatusNotice {
            get {
                return ResourceManager.GetString("TransactionType_PaymentStatusNotice", resourceCulture);
            }
        }
        
        public static string TransactionType_PaymentStatusRequest {
            get {
                return ResourceManager.GetString("TransactionType_PaymentStatusRequest", resourceCulture);
            }
        }
        
        public static string TransactionType_PaymentStatusResponse {
            get {
                return ResourceManager.GetString("TransactionType_PaymentStatusResponse", resourceCulture);
            }
        }
        
        public static string TransactionType_PovedReportConfirm {
            get {
                return ResourceManager.GetString("TransactionType_PovedReportConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_PvsoNotice {
            get {
                return ResourceManager.GetString("TransactionType_PvsoNotice", resourceCulture);
            }
        }
        
        public static string TransactionType_PvsoNoticeConfirm {
            get {
                return ResourceManager.GetString("TransactionType_PvsoNoticeConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_PvsoNoticeConfirmResult {
            get {
                return ResourceManager.GetString("TransactionType_PvsoNoticeConfirmResult", resourceCulture);
            }
        }
        
        public static string TransactionType_Report {
            get {
                return ResourceManager.GetString("TransactionType_Report", resourceCulture);
            }
        }
        
        public static string TransactionType_ReportConfirm {
            get {
                return ResourceManager.GetString("TransactionType_ReportConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_ReportNotConfirm {
            get {
                return ResourceManager.GetString("TransactionType_ReportNotConfirm", resourceCulture);
            }
        }
        
        public static string UnknownContentType {
            get {
                return ResourceManager.GetString("UnknownContentType", resourceCulture);
            }
        }
        
        public static string ValidationError_FormNotFoundByYearAndQuart {
            get {
                return ResourceManager.GetString("ValidationError_FormNotFoundByYearAndQuart", resourceCulture);
            }
        }
        
        public static string ValidationError_InvalidComments {
            get {
                return ResourceManager.GetString("ValidationError_InvalidComments", resourceCulture);
            }
        }
        
        public static string ValidationError_InvalidDocumentStruct {
            get {
                return ResourceManager.GetString("ValidationError_InvalidDocumentStruct", resourceCulture);
            }
        }
        
        public static string ValidationError_InvalidEncoding {
            get {
                return ResourceManager.GetString("ValidationError_InvalidEncoding", resourceCulture);
            }
        }
        
        public static string ValidationError_InvalidProcessingInstructions {
            get {
                return ResourceManager.GetString("ValidationError_InvalidProcessingInstructions", resourceCulture);
            }
        }
        
        public static string ValidationError_InvalidVersion {
            get {
                return ResourceManager.GetString("ValidationError_InvalidVersion", resourceCulture);
            }
        }
        
        public static string ValidationError_InvalidVersionWithoutCorrection {
            get {
                return ResourceManager.GetString("ValidationError_InvalidVersionWithoutCorrection", resourceCulture);
            }
        }
        
        public static string ValidationError_NoDeclaration {
            get {
                return ResourceManager.GetString("ValidationError_NoDeclaration", resourceCulture);
            }
        }
    }
}
