namespace LANBEREL.Resources.Fsgs {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан пакетом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Text {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Text() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREL.Resources.Fsgs.Text", typeof(Text).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AccountantDetect {
            get {
                return ResourceManager.GetString("AccountantDetect", resourceCulture);
            }
        }
        
        public static string AccountingReportDescription {
            get {
                return ResourceManager.GetString("AccountingReportDescription", resourceCulture);
            }
        }
        
        public static string AccountingReportsInteractionDescription {
            get {
                return ResourceManager.GetString("AccountingReportsInteractionDescription", resourceCulture);
            }
        }
        
        public static string ArithLogicControlType_Optional {
            get {
                return ResourceManager.GetString("ArithLogicControlType_Optional", resourceCulture);
            }
        }
        
        public static string ArithLogicControlType_Required {
            get {
                return ResourceManager.GetString("ArithLogicControlType_Required", resourceCulture);
            }
        }
        
        public static string Authentication {
            get {
                return ResourceManager.GetString("Authentication", resourceCulture);
            }
        }
        
        public static string CeoCertNotFound {
            get {
                return ResourceManager.GetString("CeoCertNotFound", resourceCulture);
            }
        }
        
        public static string CheckSignError {
            get {
                return ResourceManager.GetString("CheckSignError", resourceCulture);
            }
        }
        
        public static string CheckTogsNumber {
            get {
                return ResourceManager.GetString("CheckTogsNumber", resourceCulture);
            }
        }
        
        public static string CheckUpdateServerParams {
            get {
                return ResourceManager.GetString("CheckUpdateServerParams", resourceCulture);
            }
        }
        
        public static string ConnectingToServer {
            get {
                return ResourceManager.GetString("ConnectingToServer", resourceCulture);
            }
        }
        
        public static string Connection_NameIsTooLong {
            get {
                return ResourceManager.GetString("Connection_NameIsTooLong", resourceCulture);
            }
        }
        
        public static string Connection_NoCertificate {
            get {
                return ResourceManager.GetString("Connection_NoCertificate", resourceCulture);
            }
        }
        
        public static string Connection_NoDepartment {
            get {
                return ResourceManager.GetString("Connection_NoDepartment", resourceCulture);
            }
        }
        
        public static string Connection_NoEmail {
            get {
                return ResourceManager.GetString("Connection_NoEmail", resourceCulture);
            }
        }
        
        public static string Connection_NoInn {
            get {
                return ResourceManager.GetString("Connection_NoInn", resourceCulture);
            }
        }
        
        public static string Connection_NoName {
            get {
                return ResourceManager.GetString("Connection_NoName", resourceCulture);
            }
        }
        
        public static string Connection_NoOKPO {
            get {
                return ResourceManager.GetString("Connection_NoOKPO", resourceCulture);
            }
        }
        
        public static string Connection_NotUniqueEmail {
            get {
                return ResourceManager.GetString("Connection_NotUniqueEmail", resourceCulture);
            }
        }
        
        public static string Connection_WrongEmail {
            get {
                return ResourceManager.GetString("Connection_WrongEmail", resourceCulture);
            }
        }
        
        public static string Connection_WrongInn {
            get {
                return ResourceManager.GetString("Connection_WrongInn", resourceCulture);
            }
        }
        
        public static string Connection_WrongOKPO {
            get {
                return ResourceManager.GetString("Connection_WrongOKPO", resourceCulture);
            }
        }
        
        public static string ContentType_Html {
            get {
                return ResourceManager.GetString("ContentType_Html", resourceCulture);
            }
        }
        
        public static string ContentType_Jpeg {
            get {
                return ResourceManager.GetString("ContentType_Jpeg", resourceCulture);
            }
        }
        
        public static string ContentType_MsExcel {
            get {
                return ResourceManager.GetString("ContentType_MsExcel", resourceCulture);
            }
        }
        
        public static string ContentType_MsWord {
            get {
                return ResourceManager.GetString("ContentType_MsWord", resourceCulture);
            }
        }
        
        public static string ContentType_OdfSpreadsheet {
            get {
                return ResourceManager.GetString("ContentType_OdfSpreadsheet", resourceCulture);
            }
        }
        
        public static string ContentType_OdfText {
            get {
                return ResourceManager.GetString("ContentType_OdfText", resourceCulture);
            }
        }
        
        public static string ContentType_OxmlSpreadsheet {
            get {
                return ResourceManager.GetString("ContentType_OxmlSpreadsheet", resourceCulture);
            }
        }
        
        public static string ContentType_OxmlWord {
            get {
                return ResourceManager.GetString("ContentType_OxmlWord", resourceCulture);
            }
        }
        
        public static string ContentType_Pdf {
            get {
                return ResourceManager.GetString("ContentType_Pdf", resourceCulture);
            }
        }
        
        public static string ContentType_Plain1251 {
            get {
                return ResourceManager.GetString("ContentType_Plain1251", resourceCulture);
            }
        }
        
        public static string ContentType_Plain866 {
            get {
                return ResourceManager.GetString("ContentType_Plain866", resourceCulture);
            }
        }
        
        public static string ContentType_Rtf {
            get {
                return ResourceManager.GetString("ContentType_Rtf", resourceCulture);
            }
        }
        
        public static string ContentType_Tiff {
            get {
                return ResourceManager.GetString("ContentType_Tiff", resourceCulture);
            }
        }
        
        public static string ContentType_Unknown {
            get {
                return ResourceManager.GetString("ContentType_Unknown", resourceCulture);
            }
        }
        
        public static string ContentType_Xml {
            get {
                return ResourceManager.GetString("ContentType_Xml", resourceCulture);
            }
        }
        
        public static string ControlCheckResultType_Error {
            get {
                return ResourceManager.GetString("ControlCheckResultType_Error", resourceCulture);
            }
        }
        
        public static string ControlCheckResultType_Success {
            get {
                return ResourceManager.GetString("ControlCheckResultType_Success", resourceCulture);
            }
        }
        
        public static string ControlCheckResultType_Unknown {
            get {
                return ResourceManager.GetString("ControlCheckResultType_Unknown", resourceCulture);
            }
        }
        
        public static string Department_CertNotFound {
            get {
                return ResourceManager.GetString("Department_CertNotFound", resourceCulture);
            }
        }
        
        public static string Department_ExistWithRegNumber {
            get {
                return ResourceManager.GetString("Department_ExistWithRegNumber", resourceCulture);
            }
        }
        
        public static string Department_NameIsTooLong {
            get {
                return ResourceManager.GetString("Department_NameIsTooLong", resourceCulture);
            }
        }
        
        public static string Department_NoCertificate {
            get {
                return ResourceManager.GetString("Department_NoCertificate", resourceCulture);
            }
        }
        
        public static string Department_NoName {
            get {
                return ResourceManager.GetString("Department_NoName", resourceCulture);
            }
        }
        
        public static string Department_WrongRegNumber {
            get {
                return ResourceManager.GetString("Department_WrongRegNumber", resourceCulture);
            }
        }
        
        public static string DepartmentDeskBook_DeleteFail {
            get {
                return ResourceManager.GetString("DepartmentDeskBook_DeleteFail", resourceCulture);
            }
        }
        
        public static string DocumentExchangeCategory_ReportAccepted {
            get {
                return ResourceManager.GetString("DocumentExchangeCategory_ReportAccepted", resourceCulture);
            }
        }
        
        public static string DocumentExchangeCategory_ReportDeclined {
            get {
                return ResourceManager.GetString("DocumentExchangeCategory_ReportDeclined", resourceCulture);
            }
        }
        
        public static string DocumentExchangeCategory_ReportNeedsSpecification {
            get {
                return ResourceManager.GetString("DocumentExchangeCategory_ReportNeedsSpecification", resourceCulture);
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
        
        public static string DocumentExchangeStatus_InProcess {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_InProcess", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_Packed {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_Packed", resourceCulture);
            }
        }
        
        public static string DocumentExchangeStatus_Sended {
            get {
                return ResourceManager.GetString("DocumentExchangeStatus_Sended", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_Acceptance {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_Acceptance", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_ChangeState {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_ChangeState", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_FirstOpen {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_FirstOpen", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_UserNote {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_UserNote", resourceCulture);
            }
        }
        
        public static string DocumentType_AccountantReport {
            get {
                return ResourceManager.GetString("DocumentType_AccountantReport", resourceCulture);
            }
        }
        
        public static string DocumentType_ErrorDescription {
            get {
                return ResourceManager.GetString("DocumentType_ErrorDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_ErrorPackageDescription {
            get {
                return ResourceManager.GetString("DocumentType_ErrorPackageDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_Letter {
            get {
                return ResourceManager.GetString("DocumentType_Letter", resourceCulture);
            }
        }
        
        public static string DocumentType_LetterAttachment {
            get {
                return ResourceManager.GetString("DocumentType_LetterAttachment", resourceCulture);
            }
        }
        
        public static string DocumentType_LetterDescription {
            get {
                return ResourceManager.GetString("DocumentType_LetterDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_Mailing {
            get {
                return ResourceManager.GetString("DocumentType_Mailing", resourceCulture);
            }
        }
        
        public static string DocumentType_OperatorConfirm {
            get {
                return ResourceManager.GetString("DocumentType_OperatorConfirm", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageDescription {
            get {
                return ResourceManager.GetString("DocumentType_PackageDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_ReceiveNotification {
            get {
                return ResourceManager.GetString("DocumentType_ReceiveNotification", resourceCulture);
            }
        }
        
        public static string DocumentType_RegistrationInfo {
            get {
                return ResourceManager.GetString("DocumentType_RegistrationInfo", resourceCulture);
            }
        }
        
        public static string DocumentType_RejectedNotification {
            get {
                return ResourceManager.GetString("DocumentType_RejectedNotification", resourceCulture);
            }
        }
        
        public static string DocumentType_Report {
            get {
                return ResourceManager.GetString("DocumentType_Report", resourceCulture);
            }
        }
        
        public static string DocumentType_ReportAcceptedNotification {
            get {
                return ResourceManager.GetString("DocumentType_ReportAcceptedNotification", resourceCulture);
            }
        }
        
        public static string DocumentType_ReportDecription {
            get {
                return ResourceManager.GetString("DocumentType_ReportDecription", resourceCulture);
            }
        }
        
        public static string DocumentType_ReportFormatMismatchNotification {
            get {
                return ResourceManager.GetString("DocumentType_ReportFormatMismatchNotification", resourceCulture);
            }
        }
        
        public static string DocumentType_ReportRejectedNotification {
            get {
                return ResourceManager.GetString("DocumentType_ReportRejectedNotification", resourceCulture);
            }
        }
        
        public static string DocumentType_ReportSpecifyNotification {
            get {
                return ResourceManager.GetString("DocumentType_ReportSpecifyNotification", resourceCulture);
            }
        }
        
        public static string DocumentType_TemplateMailingDescription {
            get {
                return ResourceManager.GetString("DocumentType_TemplateMailingDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_Unknown {
            get {
                return ResourceManager.GetString("DocumentType_Unknown", resourceCulture);
            }
        }
        
        public static string DuplicatesWereFound {
            get {
                return ResourceManager.GetString("DuplicatesWereFound", resourceCulture);
            }
        }
        
        public static string EmptyField {
            get {
                return ResourceManager.GetString("EmptyField", resourceCulture);
            }
        }
        
        public static string EndCreateMimeForExchange {
            get {
                return ResourceManager.GetString("EndCreateMimeForExchange", resourceCulture);
            }
        }
        
        public static string EndCreatePackageForExchange {
            get {
                return ResourceManager.GetString("EndCreatePackageForExchange", resourceCulture);
            }
        }
        
        public static string ErrBetweenFilesAndDescription {
            get {
                return ResourceManager.GetString("ErrBetweenFilesAndDescription", resourceCulture);
            }
        }
        
        public static string ErrCanNotLoadTaxDocumentContent {
            get {
                return ResourceManager.GetString("ErrCanNotLoadTaxDocumentContent", resourceCulture);
            }
        }
        
        public static string ErrCantHandlePackage {
            get {
                return ResourceManager.GetString("ErrCantHandlePackage", resourceCulture);
            }
        }
        
        public static string ErrCertificateNotFound {
            get {
                return ResourceManager.GetString("ErrCertificateNotFound", resourceCulture);
            }
        }
        
        public static string ErrCreatingPackageDescription {
            get {
                return ResourceManager.GetString("ErrCreatingPackageDescription", resourceCulture);
            }
        }
        
        public static string ErrDateFormat {
            get {
                return ResourceManager.GetString("ErrDateFormat", resourceCulture);
            }
        }
        
        public static string ErrDecryptingPackageFile {
            get {
                return ResourceManager.GetString("ErrDecryptingPackageFile", resourceCulture);
            }
        }
        
        public static string ErrDocumentByTypeNotFound {
            get {
                return ResourceManager.GetString("ErrDocumentByTypeNotFound", resourceCulture);
            }
        }
        
        public static string ErrDocumentExchangeNotFound {
            get {
                return ResourceManager.GetString("ErrDocumentExchangeNotFound", resourceCulture);
            }
        }
        
        public static string ErrErrorDeleteDepartment {
            get {
                return ResourceManager.GetString("ErrErrorDeleteDepartment", resourceCulture);
            }
        }
        
        public static string ErrFileHasNoContent {
            get {
                return ResourceManager.GetString("ErrFileHasNoContent", resourceCulture);
            }
        }
        
        public static string ErrFileName {
            get {
                return ResourceManager.GetString("ErrFileName", resourceCulture);
            }
        }
        
        public static string ErrFileNotCompany {
            get {
                return ResourceManager.GetString("ErrFileNotCompany", resourceCulture);
            }
        }
        
        public static string ErrImportSameAlreadyExists {
            get {
                return ResourceManager.GetString("ErrImportSameAlreadyExists", resourceCulture);
            }
        }
        
        public static string ErrIsNotAccountantFile {
            get {
                return ResourceManager.GetString("ErrIsNotAccountantFile", resourceCulture);
            }
        }
        
        public static string ErrLoadFromFile {
            get {
                return ResourceManager.GetString("ErrLoadFromFile", resourceCulture);
            }
        }
        
        public static string ErrLoadFromStream {
            get {
                return ResourceManager.GetString("ErrLoadFromStream", resourceCulture);
            }
        }
        
        public static string ErrLoadSummaries {
            get {
                return ResourceManager.GetString("ErrLoadSummaries", resourceCulture);
            }
        }
        
        public static string ErrMetaFormNotFound {
            get {
                return ResourceManager.GetString("ErrMetaFormNotFound", resourceCulture);
            }
        }
        
        public static string ErrMimeCreation {
            get {
                return ResourceManager.GetString("ErrMimeCreation", resourceCulture);
            }
        }
        
        public static string ErrNoDescriptionFile {
            get {
                return ResourceManager.GetString("ErrNoDescriptionFile", resourceCulture);
            }
        }
        
        public static string ErrNoDescriptionSignatureFile {
            get {
                return ResourceManager.GetString("ErrNoDescriptionSignatureFile", resourceCulture);
            }
        }
        
        public static string ErrNoPackageFile {
            get {
                return ResourceManager.GetString("ErrNoPackageFile", resourceCulture);
            }
        }
        
        public static string ErrNoPackageFileWithID {
            get {
                return ResourceManager.GetString("ErrNoPackageFileWithID", resourceCulture);
            }
        }
        
        public static string ErrNoProcessingItem {
            get {
                return ResourceManager.GetString("ErrNoProcessingItem", resourceCulture);
            }
        }
        
        public static string ErrOriginalPackageDescriptionNotFound {
            get {
                return ResourceManager.GetString("ErrOriginalPackageDescriptionNotFound", resourceCulture);
            }
        }
        
        public static string ErrPackageFileContent {
            get {
                return ResourceManager.GetString("ErrPackageFileContent", resourceCulture);
            }
        }
        
        public static string ErrPackageUnpacking {
            get {
                return ResourceManager.GetString("ErrPackageUnpacking", resourceCulture);
            }
        }
        
        public static string ErrParsingPackageDescription {
            get {
                return ResourceManager.GetString("ErrParsingPackageDescription", resourceCulture);
            }
        }
        
        public static string ErrReportMetaFormNotFound {
            get {
                return ResourceManager.GetString("ErrReportMetaFormNotFound", resourceCulture);
            }
        }
        
        public static string ErrSeveralDocumentsByTypeFound {
            get {
                return ResourceManager.GetString("ErrSeveralDocumentsByTypeFound", resourceCulture);
            }
        }
        
        public static string ErrSignCertNotFound {
            get {
                return ResourceManager.GetString("ErrSignCertNotFound", resourceCulture);
            }
        }
        
        public static string ErrSigningPackageFile {
            get {
                return ResourceManager.GetString("ErrSigningPackageFile", resourceCulture);
            }
        }
        
        public static string ExchangeType_CertificateRegistration {
            get {
                return ResourceManager.GetString("ExchangeType_CertificateRegistration", resourceCulture);
            }
        }
        
        public static string ExchangeType_Error {
            get {
                return ResourceManager.GetString("ExchangeType_Error", resourceCulture);
            }
        }
        
        public static string ExchangeType_FsgsLetter {
            get {
                return ResourceManager.GetString("ExchangeType_FsgsLetter", resourceCulture);
            }
        }
        
        public static string ExchangeType_Mailing {
            get {
                return ResourceManager.GetString("ExchangeType_Mailing", resourceCulture);
            }
        }
        
        public static string ExchangeType_Report {
            get {
                return ResourceManager.GetString("ExchangeType_Report", resourceCulture);
            }
        }
        
        public static string ExchangeType_RespondentLetter {
            get {
                return ResourceManager.GetString("ExchangeType_RespondentLetter", resourceCulture);
            }
        }
        
        public static string ExchangeType_Unknown {
            get {
                return ResourceManager.GetString("ExchangeType_Unknown", resourceCulture);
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
        
        public static string FileDownload {
            get {
                return ResourceManager.GetString("FileDownload", resourceCulture);
            }
        }
        
        public static string FileMisssing {
            get {
                return ResourceManager.GetString("FileMisssing", resourceCulture);
            }
        }
        
        public static string FinishImportDocument {
            get {
                return ResourceManager.GetString("FinishImportDocument", resourceCulture);
            }
        }
        
        public static string FsgsDepartmentExists {
            get {
                return ResourceManager.GetString("FsgsDepartmentExists", resourceCulture);
            }
        }
        
        public static string FsgsLetterTheme {
            get {
                return ResourceManager.GetString("FsgsLetterTheme", resourceCulture);
            }
        }
        
        public static string FsgsUpdateForms {
            get {
                return ResourceManager.GetString("FsgsUpdateForms", resourceCulture);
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
        
        public static string IncorrectFileName {
            get {
                return ResourceManager.GetString("IncorrectFileName", resourceCulture);
            }
        }
        
        public static string InvalidDepDivCode {
            get {
                return ResourceManager.GetString("InvalidDepDivCode", resourceCulture);
            }
        }
        
        public static string InvalidFsgsOkpo {
            get {
                return ResourceManager.GetString("InvalidFsgsOkpo", resourceCulture);
            }
        }
        
        public static string InvalidFsgsTogs {
            get {
                return ResourceManager.GetString("InvalidFsgsTogs", resourceCulture);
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
        
        public static string MailExchange_UseConnection {
            get {
                return ResourceManager.GetString("MailExchange_UseConnection", resourceCulture);
            }
        }
        
        public static string MessageSending {
            get {
                return ResourceManager.GetString("MessageSending", resourceCulture);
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
        
        public static string ModuleInitStart {
            get {
                return ResourceManager.GetString("ModuleInitStart", resourceCulture);
            }
        }
        
        public static string MsgFSGS_HasNewMessages {
            get {
                return ResourceManager.GetString("MsgFSGS_HasNewMessages", resourceCulture);
            }
        }
        
        public static string NeedUpdate {
            get {
                return ResourceManager.GetString("NeedUpdate", resourceCulture);
            }
        }
        
        public static string NeedUpdateServerParams {
            get {
                return ResourceManager.GetString("NeedUpdateServerParams", resourceCulture);
            }
        }
        
        public static string NeedUpdateTogs {
            get {
                return ResourceManager.GetString("NeedUpdateTogs", resourceCulture);
            }
        }
        
        public static string NoFileContent {
            get {
                return ResourceManager.GetString("NoFileContent", resourceCulture);
            }
        }
        
        public static string NoInsufficientInfoToFormName {
            get {
                return ResourceManager.GetString("NoInsufficientInfoToFormName", resourceCulture);
            }
        }
        
        public static string NoMessagesToReceive {
            get {
                return ResourceManager.GetString("NoMessagesToReceive", resourceCulture);
            }
        }
        
        public static string NoMessagesToSend {
            get {
                return ResourceManager.GetString("NoMessagesToSend", resourceCulture);
            }
        }
        
        public static string NoNeedUpdate {
            get {
                return ResourceManager.GetString("NoNeedUpdate", resourceCulture);
            }
        }
        
        public static string NoNeedUpdateServerParams {
            get {
                return ResourceManager.GetString("NoNeedUpdateServerParams", resourceCulture);
            }
        }
        
        public static string NoNeedUpdateTogs {
            get {
                return ResourceManager.GetString("NoNeedUpdateTogs", resourceCulture);
            }
        }
        
        public static string NoUpdates {
            get {
                return ResourceManager.GetString("NoUpdates", resourceCulture);
            }
        }
        
        public static string OpenConnection {
            get {
                return ResourceManager.GetString("OpenConnection", resourceCulture);
            }
        }
        
        public static string ParticipantRole_FsgsDepartment {
            get {
                return ResourceManager.GetString("ParticipantRole_FsgsDepartment", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Operator {
            get {
                return ResourceManager.GetString("ParticipantRole_Operator", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Respondent {
            get {
                return ResourceManager.GetString("ParticipantRole_Respondent", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Unknown {
            get {
                return ResourceManager.GetString("ParticipantRole_Unknown", resourceCulture);
            }
        }
        
        public static string ReceiveConfirmDocumentIDMismatch {
            get {
                return ResourceManager.GetString("ReceiveConfirmDocumentIDMismatch", resourceCulture);
            }
        }
        
        public static string ReportPeriodType_Decade {
            get {
                return ResourceManager.GetString("ReportPeriodType_Decade", resourceCulture);
            }
        }
        
        public static string ReportPeriodType_HalfYear {
            get {
                return ResourceManager.GetString("ReportPeriodType_HalfYear", resourceCulture);
            }
        }
        
        public static string ReportPeriodType_Month {
            get {
                return ResourceManager.GetString("ReportPeriodType_Month", resourceCulture);
            }
        }
        
        public static string ReportPeriodType_NonPeriodic {
            get {
                return ResourceManager.GetString("ReportPeriodType_NonPeriodic", resourceCulture);
            }
        }
        
        public static string ReportPeriodType_Quarter {
            get {
                return ResourceManager.GetString("ReportPeriodType_Quarter", resourceCulture);
            }
        }
        
        public static string ReportPeriodType_Week {
            get {
                return ResourceManager.GetString("ReportPeriodType_Week", resourceCulture);
            }
        }
        
        public static string ReportPeriodType_Year {
            get {
                return ResourceManager.GetString("ReportPeriodType_Year", resourceCulture);
            }
        }
        
        public static string ReportTitleFormat {
            get {
                return ResourceManager.GetString("ReportTitleFormat", resourceCulture);
            }
        }
        
        public static string ReportType_Accountant {
            get {
                return ResourceManager.GetString("ReportType_Accountant", resourceCulture);
            }
        }
        
        public static string ReportType_Statistical {
            get {
                return ResourceManager.GetString("ReportType_Statistical", resourceCulture);
            }
        }
        
        public static string SignatureCertificateMismatch {
            get {
                return ResourceManager.GetString("SignatureCertificateMismatch", resourceCulture);
            }
        }
        
        public static string SignatureCertificateProviderMismatch {
            get {
                return ResourceManager.GetString("SignatureCertificateProviderMismatch", resourceCulture);
            }
        }
        
        public static string SignatureCheckResultError {
            get {
                return ResourceManager.GetString("SignatureCheckResultError", resourceCulture);
            }
        }
        
        public static string SignatureCheckResultErrorRecheck {
            get {
                return ResourceManager.GetString("SignatureCheckResultErrorRecheck", resourceCulture);
            }
        }
        
        public static string SignatureCheckResultValid {
            get {
                return ResourceManager.GetString("SignatureCheckResultValid", resourceCulture);
            }
        }
        
        public static string SignatureType_CERep {
            get {
                return ResourceManager.GetString("SignatureType_CERep", resourceCulture);
            }
        }
        
        public static string SignatureType_Fsgs {
            get {
                return ResourceManager.GetString("SignatureType_Fsgs", resourceCulture);
            }
        }
        
        public static string SignatureType_Operator {
            get {
                return ResourceManager.GetString("SignatureType_Operator", resourceCulture);
            }
        }
        
        public static string SignatureType_Respondent {
            get {
                return ResourceManager.GetString("SignatureType_Respondent", resourceCulture);
            }
        }
        
        public static string StartCheckUpdatesServerParams {
            get {
                return ResourceManager.GetString("StartCheckUpdatesServerParams", resourceCulture);
            }
        }
        
        public static string StartCheckUpdateTogs {
            get {
                return ResourceManager.GetString("StartCheckUpdateTogs", resourceCulture);
            }
        }
        
        public static string StartCreateMimeForExchange {
            get {
                return ResourceManager.GetString("StartCreateMimeForExchange", resourceCulture);
            }
        }
        
        public static string StartCreatePackageForExchange {
            get {
                return ResourceManager.GetString("StartCreatePackageForExchange", resourceCulture);
            }
        }
        
        public static string StartFillCache {
            get {
                return ResourceManager.GetString("StartFillCache", resourceCulture);
            }
        }
        
        public static string StartImportDocument {
            get {
                return ResourceManager.GetString("StartImportDocument", resourceCulture);
            }
        }
        
        public static string StartProcessItemHandle {
            get {
                return ResourceManager.GetString("StartProcessItemHandle", resourceCulture);
            }
        }
        
        public static string StartUpdateServerParams {
            get {
                return ResourceManager.GetString("StartUpdateServerParams", resourceCulture);
            }
        }
        
        public static string StartUpdateTogs {
            get {
                return ResourceManager.GetString("StartUpdateTogs", resourceCulture);
            }
        }
        
        public static string Store_FileNotFound {
            get {
                return ResourceManager.GetString("Store_FileNotFound", resourceCulture);
            }
        }
        
        public static string SuccessProcessItemHandle {
            get {
                return ResourceManager.GetString("SuccessProcessItemHandle", resourceCulture);
            }
        }
        
        public static string SuccesUpdateServerParams {
            get {
                return ResourceManager.GetString("SuccesUpdateServerParams", resourceCulture);
            }
        }
        
        public static string SyncLocked {
            get {
                return ResourceManager.GetString("SyncLocked", resourceCulture);
            }
        }
        
        public static string TransactionHasUnnecessaryFile {
            get {
                return ResourceManager.GetString("TransactionHasUnnecessaryFile", resourceCulture);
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
        
        public static string TransactionStatus_Unhandled {
            get {
                return ResourceManager.GetString("TransactionStatus_Unhandled", resourceCulture);
            }
        }
        
        public static string TransactionType_Confirm {
            get {
                return ResourceManager.GetString("TransactionType_Confirm", resourceCulture);
            }
        }
        
        public static string TransactionType_ErrorNotification {
            get {
                return ResourceManager.GetString("TransactionType_ErrorNotification", resourceCulture);
            }
        }
        
        public static string TransactionType_Letter {
            get {
                return ResourceManager.GetString("TransactionType_Letter", resourceCulture);
            }
        }
        
        public static string TransactionType_Mailing {
            get {
                return ResourceManager.GetString("TransactionType_Mailing", resourceCulture);
            }
        }
        
        public static string TransactionType_Notification {
            get {
                return ResourceManager.GetString("TransactionType_Notification", resourceCulture);
            }
        }
        
        public static string TransactionType_Protocol {
            get {
                return ResourceManager.GetString("TransactionType_Protocol", resourceCulture);
            }
        }
        
        public static string TransactionType_ProtocolNotification {
            get {
                return ResourceManager.GetString("TransactionType_ProtocolNotification", resourceCulture);
            }
        }
        
        public static string TransactionType_Registration {
            get {
                return ResourceManager.GetString("TransactionType_Registration", resourceCulture);
            }
        }
        
        public static string TransactionType_Report {
            get {
                return ResourceManager.GetString("TransactionType_Report", resourceCulture);
            }
        }
        
        public static string TransactionType_ReportNotification {
            get {
                return ResourceManager.GetString("TransactionType_ReportNotification", resourceCulture);
            }
        }
        
        public static string TransactionType_Unknown {
            get {
                return ResourceManager.GetString("TransactionType_Unknown", resourceCulture);
            }
        }
        
        public static string Update_ConnectionFailed {
            get {
                return ResourceManager.GetString("Update_ConnectionFailed", resourceCulture);
            }
        }
        
        public static string Update_FsgsDepartmentNotFound {
            get {
                return ResourceManager.GetString("Update_FsgsDepartmentNotFound", resourceCulture);
            }
        }
        
        public static string UpdateCompleted {
            get {
                return ResourceManager.GetString("UpdateCompleted", resourceCulture);
            }
        }
        
        public static string UpdateServerParams {
            get {
                return ResourceManager.GetString("UpdateServerParams", resourceCulture);
            }
        }
        
        public static string UpdatesFound {
            get {
                return ResourceManager.GetString("UpdatesFound", resourceCulture);
            }
        }
        
        public static string UpdateTogsNumber {
            get {
                return ResourceManager.GetString("UpdateTogsNumber", resourceCulture);
            }
        }
        
        public static string UpdateTogsSuccess {
            get {
                return ResourceManager.GetString("UpdateTogsSuccess", resourceCulture);
            }
        }
    }
}
