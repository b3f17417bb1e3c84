namespace LANBEREL.Resources.Tax {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREL.Resources.Tax.Text", typeof(Text).Assembly);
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
        
        public static string AccountCertificateForCompanyNotFound {
            get {
                return ResourceManager.GetString("AccountCertificateForCompanyNotFound", resourceCulture);
            }
        }
        
        public static string AddOrRemoveNDSDocumentPartition {
            get {
                return ResourceManager.GetString("AddOrRemoveNDSDocumentPartition", resourceCulture);
            }
        }
        
        public static string AddOrRemoveNDSRegistriesDocumentPartition {
            get {
                return ResourceManager.GetString("AddOrRemoveNDSRegistriesDocumentPartition", resourceCulture);
            }
        }
        
        public static string AttachAlreadyContainsJournal {
            get {
                return ResourceManager.GetString("AttachAlreadyContainsJournal", resourceCulture);
            }
        }
        
        public static string AttachFilesContainsDifferentType {
            get {
                return ResourceManager.GetString("AttachFilesContainsDifferentType", resourceCulture);
            }
        }
        
        public static string AttachFilesContainsUnknownType {
            get {
                return ResourceManager.GetString("AttachFilesContainsUnknownType", resourceCulture);
            }
        }
        
        public static string AttachFilesSgnMoreThenXml {
            get {
                return ResourceManager.GetString("AttachFilesSgnMoreThenXml", resourceCulture);
            }
        }
        
        public static string AttachFilesTooMuchXml {
            get {
                return ResourceManager.GetString("AttachFilesTooMuchXml", resourceCulture);
            }
        }
        
        public static string AttachmentType_AuditReport {
            get {
                return ResourceManager.GetString("AttachmentType_AuditReport", resourceCulture);
            }
        }
        
        public static string AttachmentType_AuditUnion {
            get {
                return ResourceManager.GetString("AttachmentType_AuditUnion", resourceCulture);
            }
        }
        
        public static string AttachmentType_DocScan {
            get {
                return ResourceManager.GetString("AttachmentType_DocScan", resourceCulture);
            }
        }
        
        public static string AttachmentType_DocSignature {
            get {
                return ResourceManager.GetString("AttachmentType_DocSignature", resourceCulture);
            }
        }
        
        public static string AttachmentType_DocXml {
            get {
                return ResourceManager.GetString("AttachmentType_DocXml", resourceCulture);
            }
        }
        
        public static string AttachmentType_Nonformal {
            get {
                return ResourceManager.GetString("AttachmentType_Nonformal", resourceCulture);
            }
        }
        
        public static string AttachmentType_Note {
            get {
                return ResourceManager.GetString("AttachmentType_Note", resourceCulture);
            }
        }
        
        public static string BackgroundMailExchangeFor {
            get {
                return ResourceManager.GetString("BackgroundMailExchangeFor", resourceCulture);
            }
        }
        
        public static string CantArchiveRepresentative {
            get {
                return ResourceManager.GetString("CantArchiveRepresentative", resourceCulture);
            }
        }
        
        public static string CertCompanyNotFound {
            get {
                return ResourceManager.GetString("CertCompanyNotFound", resourceCulture);
            }
        }
        
        public static string CertificateIsEmpty {
            get {
                return ResourceManager.GetString("CertificateIsEmpty", resourceCulture);
            }
        }
        
        public static string CertificateNotActual {
            get {
                return ResourceManager.GetString("CertificateNotActual", resourceCulture);
            }
        }
        
        public static string CheckDocumentSuccess {
            get {
                return ResourceManager.GetString("CheckDocumentSuccess", resourceCulture);
            }
        }
        
        public static string CheckSignError {
            get {
                return ResourceManager.GetString("CheckSignError", resourceCulture);
            }
        }
        
        public static string ConnectingToServer {
            get {
                return ResourceManager.GetString("ConnectingToServer", resourceCulture);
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
        
        public static string ContentType_Xml1 {
            get {
                return ResourceManager.GetString("ContentType_Xml1", resourceCulture);
            }
        }
        
        public static string Context_AcceptNoteGeneration {
            get {
                return ResourceManager.GetString("Context_AcceptNoteGeneration", resourceCulture);
            }
        }
        
        public static string Context_DecryptPackageFile {
            get {
                return ResourceManager.GetString("Context_DecryptPackageFile", resourceCulture);
            }
        }
        
        public static string Context_Dispatch {
            get {
                return ResourceManager.GetString("Context_Dispatch", resourceCulture);
            }
        }
        
        public static string Context_EncryptPackageFile {
            get {
                return ResourceManager.GetString("Context_EncryptPackageFile", resourceCulture);
            }
        }
        
        public static string Context_FileUnwrap {
            get {
                return ResourceManager.GetString("Context_FileUnwrap", resourceCulture);
            }
        }
        
        public static string Context_FindCert {
            get {
                return ResourceManager.GetString("Context_FindCert", resourceCulture);
            }
        }
        
        public static string Context_FindDocumentInPackage {
            get {
                return ResourceManager.GetString("Context_FindDocumentInPackage", resourceCulture);
            }
        }
        
        public static string Context_FindTransactionHandler {
            get {
                return ResourceManager.GetString("Context_FindTransactionHandler", resourceCulture);
            }
        }
        
        public static string Context_MessageValidation {
            get {
                return ResourceManager.GetString("Context_MessageValidation", resourceCulture);
            }
        }
        
        public static string Context_MimeParse {
            get {
                return ResourceManager.GetString("Context_MimeParse", resourceCulture);
            }
        }
        
        public static string Context_PackageParse {
            get {
                return ResourceManager.GetString("Context_PackageParse", resourceCulture);
            }
        }
        
        public static string Context_Packaging {
            get {
                return ResourceManager.GetString("Context_Packaging", resourceCulture);
            }
        }
        
        public static string Context_Processing {
            get {
                return ResourceManager.GetString("Context_Processing", resourceCulture);
            }
        }
        
        public static string Context_ReadPackage {
            get {
                return ResourceManager.GetString("Context_ReadPackage", resourceCulture);
            }
        }
        
        public static string Context_SearchDescription {
            get {
                return ResourceManager.GetString("Context_SearchDescription", resourceCulture);
            }
        }
        
        public static string Context_SignCreate {
            get {
                return ResourceManager.GetString("Context_SignCreate", resourceCulture);
            }
        }
        
        public static string Context_SignValidate {
            get {
                return ResourceManager.GetString("Context_SignValidate", resourceCulture);
            }
        }
        
        public static string Context_UnwrapPackageFiles {
            get {
                return ResourceManager.GetString("Context_UnwrapPackageFiles", resourceCulture);
            }
        }
        
        public static string Context_UnzipPackageFile {
            get {
                return ResourceManager.GetString("Context_UnzipPackageFile", resourceCulture);
            }
        }
        
        public static string Context_ValidatePackage {
            get {
                return ResourceManager.GetString("Context_ValidatePackage", resourceCulture);
            }
        }
        
        public static string Context_WritePackage {
            get {
                return ResourceManager.GetString("Context_WritePackage", resourceCulture);
            }
        }
        
        public static string Context_ZipPackageFile {
            get {
                return ResourceManager.GetString("Context_ZipPackageFile", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_Error {
            get {
                return ResourceManager.GetString("ControlCheckStatus_Error", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_InterpretationErr {
            get {
                return ResourceManager.GetString("ControlCheckStatus_InterpretationErr", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_NotExecute {
            get {
                return ResourceManager.GetString("ControlCheckStatus_NotExecute", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_ParsingErr {
            get {
                return ResourceManager.GetString("ControlCheckStatus_ParsingErr", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_Success {
            get {
                return ResourceManager.GetString("ControlCheckStatus_Success", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_Unknown {
            get {
                return ResourceManager.GetString("ControlCheckStatus_Unknown", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_Warning {
            get {
                return ResourceManager.GetString("ControlCheckStatus_Warning", resourceCulture);
            }
        }
        
        public static string CreateProcuration {
            get {
                return ResourceManager.GetString("CreateProcuration", resourceCulture);
            }
        }
        
        public static string CreatingInventorySuccess {
            get {
                return ResourceManager.GetString("CreatingInventorySuccess", resourceCulture);
            }
        }
        
        public static string CreatingRequestSuccess {
            get {
                return ResourceManager.GetString("CreatingRequestSuccess", resourceCulture);
            }
        }
        
        public static string CreatingTaxTemplatesDir {
            get {
                return ResourceManager.GetString("CreatingTaxTemplatesDir", resourceCulture);
            }
        }
        
        public static string CryptCertNotFound {
            get {
                return ResourceManager.GetString("CryptCertNotFound", resourceCulture);
            }
        }
        
        public static string CryptDone {
            get {
                return ResourceManager.GetString("CryptDone", resourceCulture);
            }
        }
        
        public static string CryptingDocument {
            get {
                return ResourceManager.GetString("CryptingDocument", resourceCulture);
            }
        }
        
        public static string DocumentAcceptState_Accepted {
            get {
                return ResourceManager.GetString("DocumentAcceptState_Accepted", resourceCulture);
            }
        }
        
        public static string DocumentAcceptState_All {
            get {
                return ResourceManager.GetString("DocumentAcceptState_All", resourceCulture);
            }
        }
        
        public static string DocumentAcceptState_None {
            get {
                return ResourceManager.GetString("DocumentAcceptState_None", resourceCulture);
            }
        }
        
        public static string DocumentAcceptState_Rejected {
            get {
                return ResourceManager.GetString("DocumentAcceptState_Rejected", resourceCulture);
            }
        }
        
        public static string DocumentAcceptState_SpecificationRequared {
            get {
                return ResourceManager.GetString("DocumentAcceptState_SpecificationRequared", resourceCulture);
            }
        }
        
        public static string DocumentContentType_AcceptConfirm {
            get {
                return ResourceManager.GetString("DocumentContentType_AcceptConfirm", resourceCulture);
            }
        }
        
        public static string DocumentContentType_AcceptNote {
            get {
                return ResourceManager.GetString("DocumentContentType_AcceptNote", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Attachment {
            get {
                return ResourceManager.GetString("DocumentContentType_Attachment", resourceCulture);
            }
        }
        
        public static string DocumentContentType_BankToGniNote {
            get {
                return ResourceManager.GetString("DocumentContentType_BankToGniNote", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Complaint {
            get {
                return ResourceManager.GetString("DocumentContentType_Complaint", resourceCulture);
            }
        }
        
        public static string DocumentContentType_DeclarationAlcohol {
            get {
                return ResourceManager.GetString("DocumentContentType_DeclarationAlcohol", resourceCulture);
            }
        }
        
        public static string DocumentContentType_DeclarationTxt {
            get {
                return ResourceManager.GetString("DocumentContentType_DeclarationTxt", resourceCulture);
            }
        }
        
        public static string DocumentContentType_DeclarationXml {
            get {
                return ResourceManager.GetString("DocumentContentType_DeclarationXml", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Description {
            get {
                return ResourceManager.GetString("DocumentContentType_Description", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Distribution {
            get {
                return ResourceManager.GetString("DocumentContentType_Distribution", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Document {
            get {
                return ResourceManager.GetString("DocumentContentType_Document", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Error {
            get {
                return ResourceManager.GetString("DocumentContentType_Error", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniAnswer {
            get {
                return ResourceManager.GetString("DocumentContentType_GniAnswer", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniAnswerConfirm {
            get {
                return ResourceManager.GetString("DocumentContentType_GniAnswerConfirm", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniConfirm {
            get {
                return ResourceManager.GetString("DocumentContentType_GniConfirm", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniLog {
            get {
                return ResourceManager.GetString("DocumentContentType_GniLog", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniLogResigned {
            get {
                return ResourceManager.GetString("DocumentContentType_GniLogResigned", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniMessage {
            get {
                return ResourceManager.GetString("DocumentContentType_GniMessage", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniMessageConfirm {
            get {
                return ResourceManager.GetString("DocumentContentType_GniMessageConfirm", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniNdfl2Protocol {
            get {
                return ResourceManager.GetString("DocumentContentType_GniNdfl2Protocol", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniNdfl2Registry {
            get {
                return ResourceManager.GetString("DocumentContentType_GniNdfl2Registry", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniNoticeOfDiscrepancies {
            get {
                return ResourceManager.GetString("DocumentContentType_GniNoticeOfDiscrepancies", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniQualificationNote {
            get {
                return ResourceManager.GetString("DocumentContentType_GniQualificationNote", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniRevocStatement {
            get {
                return ResourceManager.GetString("DocumentContentType_GniRevocStatement", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GniValidMess {
            get {
                return ResourceManager.GetString("DocumentContentType_GniValidMess", resourceCulture);
            }
        }
        
        public static string DocumentContentType_GroupDistribution {
            get {
                return ResourceManager.GetString("DocumentContentType_GroupDistribution", resourceCulture);
            }
        }
        
        public static string DocumentContentType_InfoRequest {
            get {
                return ResourceManager.GetString("DocumentContentType_InfoRequest", resourceCulture);
            }
        }
        
        public static string DocumentContentType_InfSoob {
            get {
                return ResourceManager.GetString("DocumentContentType_InfSoob", resourceCulture);
            }
        }
        
        public static string DocumentContentType_InputNote {
            get {
                return ResourceManager.GetString("DocumentContentType_InputNote", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Letter {
            get {
                return ResourceManager.GetString("DocumentContentType_Letter", resourceCulture);
            }
        }
        
        public static string DocumentContentType_MarkNotSetMessage {
            get {
                return ResourceManager.GetString("DocumentContentType_MarkNotSetMessage", resourceCulture);
            }
        }
        
        public static string DocumentContentType_MarkSetMessage {
            get {
                return ResourceManager.GetString("DocumentContentType_MarkSetMessage", resourceCulture);
            }
        }
        
        public static string DocumentContentType_NonformalBinary {
            get {
                return ResourceManager.GetString("DocumentContentType_NonformalBinary", resourceCulture);
            }
        }
        
        public static string DocumentContentType_NonformalTxt {
            get {
                return ResourceManager.GetString("DocumentContentType_NonformalTxt", resourceCulture);
            }
        }
        
        public static string DocumentContentType_ProcessError {
            get {
                return ResourceManager.GetString("DocumentContentType_ProcessError", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Procuracy {
            get {
                return ResourceManager.GetString("DocumentContentType_Procuracy", resourceCulture);
            }
        }
        
        public static string DocumentContentType_QueryXml {
            get {
                return ResourceManager.GetString("DocumentContentType_QueryXml", resourceCulture);
            }
        }
        
        public static string DocumentContentType_QueryXmlV4_02 {
            get {
                return ResourceManager.GetString("DocumentContentType_QueryXmlV4_02", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Rcpt {
            get {
                return ResourceManager.GetString("DocumentContentType_Rcpt", resourceCulture);
            }
        }
        
        public static string DocumentContentType_RcptResigned {
            get {
                return ResourceManager.GetString("DocumentContentType_RcptResigned", resourceCulture);
            }
        }
        
        public static string DocumentContentType_ReceiptDateConfirm {
            get {
                return ResourceManager.GetString("DocumentContentType_ReceiptDateConfirm", resourceCulture);
            }
        }
        
        public static string DocumentContentType_RejectNote {
            get {
                return ResourceManager.GetString("DocumentContentType_RejectNote", resourceCulture);
            }
        }
        
        public static string DocumentContentType_RevocationMessage {
            get {
                return ResourceManager.GetString("DocumentContentType_RevocationMessage", resourceCulture);
            }
        }
        
        public static string DocumentContentType_SentDateConfirm {
            get {
                return ResourceManager.GetString("DocumentContentType_SentDateConfirm", resourceCulture);
            }
        }
        
        public static string DocumentContentType_SosDistribution {
            get {
                return ResourceManager.GetString("DocumentContentType_SosDistribution", resourceCulture);
            }
        }
        
        public static string DocumentContentType_SpecificationNote {
            get {
                return ResourceManager.GetString("DocumentContentType_SpecificationNote", resourceCulture);
            }
        }
        
        public static string DocumentContentType_Unknown {
            get {
                return ResourceManager.GetString("DocumentContentType_Unknown", resourceCulture);
            }
        }
        
        public static string DocumentFlags_Crypted {
            get {
                return ResourceManager.GetString("DocumentFlags_Crypted", resourceCulture);
            }
        }
        
        public static string DocumentFlags_Deleted {
            get {
                return ResourceManager.GetString("DocumentFlags_Deleted", resourceCulture);
            }
        }
        
        public static string DocumentFlags_Dirty {
            get {
                return ResourceManager.GetString("DocumentFlags_Dirty", resourceCulture);
            }
        }
        
        public static string DocumentFlags_Error {
            get {
                return ResourceManager.GetString("DocumentFlags_Error", resourceCulture);
            }
        }
        
        public static string DocumentFlags_None {
            get {
                return ResourceManager.GetString("DocumentFlags_None", resourceCulture);
            }
        }
        
        public static string DocumentFlags_Received {
            get {
                return ResourceManager.GetString("DocumentFlags_Received", resourceCulture);
            }
        }
        
        public static string DocumentFlags_Sent {
            get {
                return ResourceManager.GetString("DocumentFlags_Sent", resourceCulture);
            }
        }
        
        public static string DocumentFlags_Signed {
            get {
                return ResourceManager.GetString("DocumentFlags_Signed", resourceCulture);
            }
        }
        
        public static string DocumentFlags_Waiting {
            get {
                return ResourceManager.GetString("DocumentFlags_Waiting", resourceCulture);
            }
        }
        
        public static string DocumentFlags_WaitingOptional {
            get {
                return ResourceManager.GetString("DocumentFlags_WaitingOptional", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_Acceptance {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_Acceptance", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_FirstOpen {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_FirstOpen", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_MarkedAccepted {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_MarkedAccepted", resourceCulture);
            }
        }
        
        public static string DocumentHistoryAction_MarkedRefinement {
            get {
                return ResourceManager.GetString("DocumentHistoryAction_MarkedRefinement", resourceCulture);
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
        
        public static string DontHaveActiveRepresentative {
            get {
                return ResourceManager.GetString("DontHaveActiveRepresentative", resourceCulture);
            }
        }
        
        public static string Err_AttachmentMissing {
            get {
                return ResourceManager.GetString("Err_AttachmentMissing", resourceCulture);
            }
        }
        
        public static string Err_MessageIDDuplicate {
            get {
                return ResourceManager.GetString("Err_MessageIDDuplicate", resourceCulture);
            }
        }
        
        public static string Err_MoreThenOneTopXMessageID {
            get {
                return ResourceManager.GetString("Err_MoreThenOneTopXMessageID", resourceCulture);
            }
        }
        
        public static string Err_NoMessageID {
            get {
                return ResourceManager.GetString("Err_NoMessageID", resourceCulture);
            }
        }
        
        public static string Err_NotOneAttachment {
            get {
                return ResourceManager.GetString("Err_NotOneAttachment", resourceCulture);
            }
        }
        
        public static string Err_NoTopMessage {
            get {
                return ResourceManager.GetString("Err_NoTopMessage", resourceCulture);
            }
        }
        
        public static string Err_NoXMessageID {
            get {
                return ResourceManager.GetString("Err_NoXMessageID", resourceCulture);
            }
        }
        
        public static string Err_ProcurationExpire {
            get {
                return ResourceManager.GetString("Err_ProcurationExpire", resourceCulture);
            }
        }
        
        public static string Err_SignDocumentsActivity_FIOProcurationValidation {
            get {
                return ResourceManager.GetString("Err_SignDocumentsActivity_FIOProcurationValidation", resourceCulture);
            }
        }
        
        public static string Err_SignDocumentsActivity_FIOValidation {
            get {
                return ResourceManager.GetString("Err_SignDocumentsActivity_FIOValidation", resourceCulture);
            }
        }
        
        public static string Err_SignDocumentsActivity_NameProcurationValidation {
            get {
                return ResourceManager.GetString("Err_SignDocumentsActivity_NameProcurationValidation", resourceCulture);
            }
        }
        
        public static string Err_SignDocumentsActivity_NotUniqueValidation {
            get {
                return ResourceManager.GetString("Err_SignDocumentsActivity_NotUniqueValidation", resourceCulture);
            }
        }
        
        public static string Err_SignDocumentsActivity_OrganizationNameProcurationValidation {
            get {
                return ResourceManager.GetString("Err_SignDocumentsActivity_OrganizationNameProcurationValidation", resourceCulture);
            }
        }
        
        public static string Err_SignDocumentsActivity_SignersValidation {
            get {
                return ResourceManager.GetString("Err_SignDocumentsActivity_SignersValidation", resourceCulture);
            }
        }
        
        public static string Err_SignDocumentsActivity_TaxDepartmentValidation {
            get {
                return ResourceManager.GetString("Err_SignDocumentsActivity_TaxDepartmentValidation", resourceCulture);
            }
        }
        
        public static string Err_SignDocumentsActivity_ValidationTemplate {
            get {
                return ResourceManager.GetString("Err_SignDocumentsActivity_ValidationTemplate", resourceCulture);
            }
        }
        
        public static string Err_SignDocumentsActivity_WrongInnInProcurationValidation {
            get {
                return ResourceManager.GetString("Err_SignDocumentsActivity_WrongInnInProcurationValidation", resourceCulture);
            }
        }
        
        public static string Err_TaxDepartmentNotFoundInActiveConnection {
            get {
                return ResourceManager.GetString("Err_TaxDepartmentNotFoundInActiveConnection", resourceCulture);
            }
        }
        
        public static string Err_TopDocumentNotFound {
            get {
                return ResourceManager.GetString("Err_TopDocumentNotFound", resourceCulture);
            }
        }
        
        public static string ErrCantExtractFileParts {
            get {
                return ResourceManager.GetString("ErrCantExtractFileParts", resourceCulture);
            }
        }
        
        public static string ErrCantFindFileDocByType {
            get {
                return ResourceManager.GetString("ErrCantFindFileDocByType", resourceCulture);
            }
        }
        
        public static string ErrCantParseTaxCode {
            get {
                return ResourceManager.GetString("ErrCantParseTaxCode", resourceCulture);
            }
        }
        
        public static string ErrCantSelectTaxCode {
            get {
                return ResourceManager.GetString("ErrCantSelectTaxCode", resourceCulture);
            }
        }
        
        public static string ErrCertWithRoleNotFound {
            get {
                return ResourceManager.GetString("ErrCertWithRoleNotFound", resourceCulture);
            }
        }
        
        public static string ErrConnectionWrongRoutesCount {
            get {
                return ResourceManager.GetString("ErrConnectionWrongRoutesCount", resourceCulture);
            }
        }
        
        public static string ErrDocumentIsNotOBRNP {
            get {
                return ResourceManager.GetString("ErrDocumentIsNotOBRNP", resourceCulture);
            }
        }
        
        public static string ErrDocumentNotFoundByType {
            get {
                return ResourceManager.GetString("ErrDocumentNotFoundByType", resourceCulture);
            }
        }
        
        public static string ErrDocumentViewNotSupported {
            get {
                return ResourceManager.GetString("ErrDocumentViewNotSupported", resourceCulture);
            }
        }
        
        public static string ErrEmptyPackagThumbprint {
            get {
                return ResourceManager.GetString("ErrEmptyPackagThumbprint", resourceCulture);
            }
        }
        
        public static string ErrTalmetraModuleFailure {
            get {
                return ResourceManager.GetString("ErrTalmetraModuleFailure", resourceCulture);
            }
        }
        
        public static string ErrImportDeclarationNotInn {
            get {
                return ResourceManager.GetString("ErrImportDeclarationNotInn", resourceCulture);
            }
        }
        
        public static string ErrImportDeclarationNotKnd {
            get {
                return ResourceManager.GetString("ErrImportDeclarationNotKnd", resourceCulture);
            }
        }
        
        public static string ErrImportDeclarationNotKpp {
            get {
                return ResourceManager.GetString("ErrImportDeclarationNotKpp", resourceCulture);
            }
        }
        
        public static string ErrImportFindedCompanyCount {
            get {
                return ResourceManager.GetString("ErrImportFindedCompanyCount", resourceCulture);
            }
        }
        
        public static string ErrImportIsNotXmlOrTxt {
            get {
                return ResourceManager.GetString("ErrImportIsNotXmlOrTxt", resourceCulture);
            }
        }
        
        public static string ErrImportNotCompany {
            get {
                return ResourceManager.GetString("ErrImportNotCompany", resourceCulture);
            }
        }
        
        public static string ErrImportSameNameAlreadyExists {
            get {
                return ResourceManager.GetString("ErrImportSameNameAlreadyExists", resourceCulture);
            }
        }
        
        public static string ErrImportWrongTxtFileName {
            get {
                return ResourceManager.GetString("ErrImportWrongTxtFileName", resourceCulture);
            }
        }
        
        public static string ErrImportWrongXmlFileName {
            get {
                return ResourceManager.GetString("ErrImportWrongXmlFileName", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidAmountOfTaxInDoc {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidAmountOfTaxInDoc", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidBaseDocDate {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidBaseDocDate", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidDocDate {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidDocDate", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidDocName {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidDocName", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidDocNumber {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidDocNumber", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidKnd {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidKnd", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidMainDocNumber {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidMainDocNumber", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidPeriodOfDoc {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidPeriodOfDoc", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidRequisites {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidRequisites", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidSerialDocNumber {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidSerialDocNumber", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidSubjectOfDoc {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidSubjectOfDoc", resourceCulture);
            }
        }
        
        public static string ErrInventoryAttach_InvalidTotalSumInDoc {
            get {
                return ResourceManager.GetString("ErrInventoryAttach_InvalidTotalSumInDoc", resourceCulture);
            }
        }
        
        public static string ErrLetterDescriptionAbsent {
            get {
                return ResourceManager.GetString("ErrLetterDescriptionAbsent", resourceCulture);
            }
        }
        
        public static string ErrMissingActivityType {
            get {
                return ResourceManager.GetString("ErrMissingActivityType", resourceCulture);
            }
        }
        
        public static string ErrMissingDeptType {
            get {
                return ResourceManager.GetString("ErrMissingDeptType", resourceCulture);
            }
        }
        
        public static string ErrMissingFinancialSecurityCode {
            get {
                return ResourceManager.GetString("ErrMissingFinancialSecurityCode", resourceCulture);
            }
        }
        
        public static string ErrNdsGroupImport_ConnectionNotFound {
            get {
                return ResourceManager.GetString("ErrNdsGroupImport_ConnectionNotFound", resourceCulture);
            }
        }
        
        public static string ErrNdsGroupImport_HasMultipleNds {
            get {
                return ResourceManager.GetString("ErrNdsGroupImport_HasMultipleNds", resourceCulture);
            }
        }
        
        public static string ErrNdsGroupImport_NdsNotFound {
            get {
                return ResourceManager.GetString("ErrNdsGroupImport_NdsNotFound", resourceCulture);
            }
        }
        
        public static string ErrNoContentDispositionFileName {
            get {
                return ResourceManager.GetString("ErrNoContentDispositionFileName", resourceCulture);
            }
        }
        
        public static string ErrNoPrimeFile {
            get {
                return ResourceManager.GetString("ErrNoPrimeFile", resourceCulture);
            }
        }
        
        public static string Error_AttachDispatcher_NotFoundParamInEnviroment {
            get {
                return ResourceManager.GetString("Error_AttachDispatcher_NotFoundParamInEnviroment", resourceCulture);
            }
        }
        
        public static string Error_FinalTaxCode_Incorrect {
            get {
                return ResourceManager.GetString("Error_FinalTaxCode_Incorrect", resourceCulture);
            }
        }
        
        public static string ErrorCopyDocument {
            get {
                return ResourceManager.GetString("ErrorCopyDocument", resourceCulture);
            }
        }
        
        public static string ErrorNotFoundTopDocument {
            get {
                return ResourceManager.GetString("ErrorNotFoundTopDocument", resourceCulture);
            }
        }
        
        public static string ErrorTemplate {
            get {
                return ResourceManager.GetString("ErrorTemplate", resourceCulture);
            }
        }
        
        public static string ErrParseTaxCode {
            get {
                return ResourceManager.GetString("ErrParseTaxCode", resourceCulture);
            }
        }
        
        public static string ErrProcurationContentIsBad {
            get {
                return ResourceManager.GetString("ErrProcurationContentIsBad", resourceCulture);
            }
        }
        
        public static string ErrReportingPeriodsDictionaryNotFound {
            get {
                return ResourceManager.GetString("ErrReportingPeriodsDictionaryNotFound", resourceCulture);
            }
        }
        
        public static string ErrUnknownDocument {
            get {
                return ResourceManager.GetString("ErrUnknownDocument", resourceCulture);
            }
        }
        
        public static string ErrUnknownExchange {
            get {
                return ResourceManager.GetString("ErrUnknownExchange", resourceCulture);
            }
        }
        
        public static string ErrUnknownSigner {
            get {
                return ResourceManager.GetString("ErrUnknownSigner", resourceCulture);
            }
        }
        
        public static string ErrUnknownTransaction {
            get {
                return ResourceManager.GetString("ErrUnknownTransaction", resourceCulture);
            }
        }
        
        public static string ErrWrongAlcoholTaxFileNameFormat {
            get {
                return ResourceManager.GetString("ErrWrongAlcoholTaxFileNameFormat", resourceCulture);
            }
        }
        
        public static string ErrWrongOrUnknownEncoding {
            get {
                return ResourceManager.GetString("ErrWrongOrUnknownEncoding", resourceCulture);
            }
        }
        
        public static string ErrWrongTxtTaxFileNameFormat {
            get {
                return ResourceManager.GetString("ErrWrongTxtTaxFileNameFormat", resourceCulture);
            }
        }
        
        public static string ErrWrongXmlQueryFileNameFormat {
            get {
                return ResourceManager.GetString("ErrWrongXmlQueryFileNameFormat", resourceCulture);
            }
        }
        
        public static string ErrWrongXmlTaxFileNameFormat {
            get {
                return ResourceManager.GetString("ErrWrongXmlTaxFileNameFormat", resourceCulture);
            }
        }
        
        public static string ExchangeEventReceived {
            get {
                return ResourceManager.GetString("ExchangeEventReceived", resourceCulture);
            }
        }
        
        public static string ExchangeEventSended {
            get {
                return ResourceManager.GetString("ExchangeEventSended", resourceCulture);
            }
        }
        
        public static string ExchangeEventWait {
            get {
                return ResourceManager.GetString("ExchangeEventWait", resourceCulture);
            }
        }
        
        public static string ExchangeType_AbonentLetter {
            get {
                return ResourceManager.GetString("ExchangeType_AbonentLetter", resourceCulture);
            }
        }
        
        public static string ExchangeType_Declaration {
            get {
                return ResourceManager.GetString("ExchangeType_Declaration", resourceCulture);
            }
        }
        
        public static string ExchangeType_Distribution {
            get {
                return ResourceManager.GetString("ExchangeType_Distribution", resourceCulture);
            }
        }
        
        public static string ExchangeType_Error {
            get {
                return ResourceManager.GetString("ExchangeType_Error", resourceCulture);
            }
        }
        
        public static string ExchangeType_GroupDistribution {
            get {
                return ResourceManager.GetString("ExchangeType_GroupDistribution", resourceCulture);
            }
        }
        
        public static string ExchangeType_InfSoob {
            get {
                return ResourceManager.GetString("ExchangeType_InfSoob", resourceCulture);
            }
        }
        
        public static string ExchangeType_Ion {
            get {
                return ResourceManager.GetString("ExchangeType_Ion", resourceCulture);
            }
        }
        
        public static string ExchangeType_TaxLetter {
            get {
                return ResourceManager.GetString("ExchangeType_TaxLetter", resourceCulture);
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
        
        public static string FileDoesNotContainAttachment {
            get {
                return ResourceManager.GetString("FileDoesNotContainAttachment", resourceCulture);
            }
        }
        
        public static string FileIndexing {
            get {
                return ResourceManager.GetString("FileIndexing", resourceCulture);
            }
        }
        
        public static string FileIsNotNdsPart {
            get {
                return ResourceManager.GetString("FileIsNotNdsPart", resourceCulture);
            }
        }
        
        public static string GetOriginalDocument {
            get {
                return ResourceManager.GetString("GetOriginalDocument", resourceCulture);
            }
        }
        
        public static string GroupImport_FilesSizeTooMuch {
            get {
                return ResourceManager.GetString("GroupImport_FilesSizeTooMuch", resourceCulture);
            }
        }
        
        public static string GroupImport_NdsExist {
            get {
                return ResourceManager.GetString("GroupImport_NdsExist", resourceCulture);
            }
        }
        
        public static string GroupImport_NdsNotExist {
            get {
                return ResourceManager.GetString("GroupImport_NdsNotExist", resourceCulture);
            }
        }
        
        public static string GroupImport_Parsing {
            get {
                return ResourceManager.GetString("GroupImport_Parsing", resourceCulture);
            }
        }
        
        public static string Import_Analyze {
            get {
                return ResourceManager.GetString("Import_Analyze", resourceCulture);
            }
        }
        
        public static string Import_CantLoadExcel {
            get {
                return ResourceManager.GetString("Import_CantLoadExcel", resourceCulture);
            }
        }
        
        public static string Import_FileTypeNotSupported {
            get {
                return ResourceManager.GetString("Import_FileTypeNotSupported", resourceCulture);
            }
        }
        
        public static string Import_PartNotSupportExcel {
            get {
                return ResourceManager.GetString("Import_PartNotSupportExcel", resourceCulture);
            }
        }
        
        public static string Import_StartImportExcel {
            get {
                return ResourceManager.GetString("Import_StartImportExcel", resourceCulture);
            }
        }
        
        public static string Import_StartImportXml {
            get {
                return ResourceManager.GetString("Import_StartImportXml", resourceCulture);
            }
        }
        
        public static string Import_WorkSheetsNotFound {
            get {
                return ResourceManager.GetString("Import_WorkSheetsNotFound", resourceCulture);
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
        
        public static string ImportDocumentSuccess {
            get {
                return ResourceManager.GetString("ImportDocumentSuccess", resourceCulture);
            }
        }
        
        public static string ImportNds_IncorrectPart {
            get {
                return ResourceManager.GetString("ImportNds_IncorrectPart", resourceCulture);
            }
        }
        
        public static string ImportNds_IncorrectPartVersion {
            get {
                return ResourceManager.GetString("ImportNds_IncorrectPartVersion", resourceCulture);
            }
        }
        
        public static string ImportNdsPartSuccess {
            get {
                return ResourceManager.GetString("ImportNdsPartSuccess", resourceCulture);
            }
        }
        
        public static string ImportProcurationSuccess {
            get {
                return ResourceManager.GetString("ImportProcurationSuccess", resourceCulture);
            }
        }
        
        public static string IndividualRequisitesCreator {
            get {
                return ResourceManager.GetString("IndividualRequisitesCreator", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0010 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0010", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0020 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0020", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0030 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0030", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0040 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0040", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0050 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0050", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0060 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0060", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0070 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0070", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0080 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0080", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0090 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0090", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0100 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0100", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0110 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0110", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0120 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0120", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0130 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0130", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0140 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0140", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0150 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0150", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0170 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0170", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0180 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0180", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0190 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0190", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0200 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0200", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0210 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0210", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0220 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0220", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0230 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0230", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0240 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0240", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0924 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0924", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0925 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0925", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_0926 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_0926", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_1004 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_1004", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_1665 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_1665", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2181 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2181", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2215 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2215", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2216 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2216", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2232 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2232", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2233 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2233", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2234 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2234", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2330 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2330", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2745 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2745", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2766 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2766", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2772 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2772", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2799 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2799", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2937 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2937", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2939 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2939", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2941 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2941", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_2943 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_2943", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_8888 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_8888", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_9998 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_9998", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_9998_1 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_9998_1", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_9999 {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_9999", resourceCulture);
            }
        }
        
        public static string InventoryDocumentCodes_Code_OtherKnd {
            get {
                return ResourceManager.GetString("InventoryDocumentCodes_Code_OtherKnd", resourceCulture);
            }
        }
        
        public static string IonOnlineDetalizationType_AllDeclarationsTypes {
            get {
                return ResourceManager.GetString("IonOnlineDetalizationType_AllDeclarationsTypes", resourceCulture);
            }
        }
        
        public static string IonOnlineDetalizationType_OnlyCorrectiveDeclarationsTypes {
            get {
                return ResourceManager.GetString("IonOnlineDetalizationType_OnlyCorrectiveDeclarationsTypes", resourceCulture);
            }
        }
        
        public static string IonOnlineDetalizationType_OnlyPrimaryDeclarationsTypes {
            get {
                return ResourceManager.GetString("IonOnlineDetalizationType_OnlyPrimaryDeclarationsTypes", resourceCulture);
            }
        }
        
        public static string IonOnlineSecureConnectionError {
            get {
                return ResourceManager.GetString("IonOnlineSecureConnectionError", resourceCulture);
            }
        }
        
        public static string IonOnlineServiceType_ListReporting {
            get {
                return ResourceManager.GetString("IonOnlineServiceType_ListReporting", resourceCulture);
            }
        }
        
        public static string IonOnlineServiceType_NotificationReceivedInfo {
            get {
                return ResourceManager.GetString("IonOnlineServiceType_NotificationReceivedInfo", resourceCulture);
            }
        }
        
        public static string IonOnlineServiceType_PartStateCalculations {
            get {
                return ResourceManager.GetString("IonOnlineServiceType_PartStateCalculations", resourceCulture);
            }
        }
        
        public static string IonOnlineServiceType_ReconciliationStatement {
            get {
                return ResourceManager.GetString("IonOnlineServiceType_ReconciliationStatement", resourceCulture);
            }
        }
        
        public static string IonOnlineServiceType_StatementOperation {
            get {
                return ResourceManager.GetString("IonOnlineServiceType_StatementOperation", resourceCulture);
            }
        }
        
        public static string LegacyTaxFormDeleting {
            get {
                return ResourceManager.GetString("LegacyTaxFormDeleting", resourceCulture);
            }
        }
        
        public static string LegalRequisitesCreator {
            get {
                return ResourceManager.GetString("LegalRequisitesCreator", resourceCulture);
            }
        }
        
        public static string MailExchange_Connecting {
            get {
                return ResourceManager.GetString("MailExchange_Connecting", resourceCulture);
            }
        }
        
        public static string MailExchange_DeclarationLeftEmpty {
            get {
                return ResourceManager.GetString("MailExchange_DeclarationLeftEmpty", resourceCulture);
            }
        }
        
        public static string MailExchange_HasNewMessage {
            get {
                return ResourceManager.GetString("MailExchange_HasNewMessage", resourceCulture);
            }
        }
        
        public static string MailExchange_LicenseExpired {
            get {
                return ResourceManager.GetString("MailExchange_LicenseExpired", resourceCulture);
            }
        }
        
        public static string MailExchange_MessageReceiveFinished {
            get {
                return ResourceManager.GetString("MailExchange_MessageReceiveFinished", resourceCulture);
            }
        }
        
        public static string MailExchange_MessageReceiveStarted {
            get {
                return ResourceManager.GetString("MailExchange_MessageReceiveStarted", resourceCulture);
            }
        }
        
        public static string MailExchange_MessageReceiving {
            get {
                return ResourceManager.GetString("MailExchange_MessageReceiving", resourceCulture);
            }
        }
        
        public static string MailExchange_MessageSendFinished {
            get {
                return ResourceManager.GetString("MailExchange_MessageSendFinished", resourceCulture);
            }
        }
        
        public static string MailExchange_MessageSending {
            get {
                return ResourceManager.GetString("MailExchange_MessageSending", resourceCulture);
            }
        }
        
        public static string MailExchange_MessageSendStarted {
            get {
                return ResourceManager.GetString("MailExchange_MessageSendStarted", resourceCulture);
            }
        }
        
        public static string MailExchange_MessagesToReceive {
            get {
                return ResourceManager.GetString("MailExchange_MessagesToReceive", resourceCulture);
            }
        }
        
        public static string MailExchange_MessagesToSend {
            get {
                return ResourceManager.GetString("MailExchange_MessagesToSend", resourceCulture);
            }
        }
        
        public static string MailExchange_UseConnection {
            get {
                return ResourceManager.GetString("MailExchange_UseConnection", resourceCulture);
            }
        }
        
        public static string MailExchangeActivity_Caption {
            get {
                return ResourceManager.GetString("MailExchangeActivity_Caption", resourceCulture);
            }
        }
        
        public static string MailExchangeMode_Both {
            get {
                return ResourceManager.GetString("MailExchangeMode_Both", resourceCulture);
            }
        }
        
        public static string MailExchangeMode_CheckNew {
            get {
                return ResourceManager.GetString("MailExchangeMode_CheckNew", resourceCulture);
            }
        }
        
        public static string MailExchangeMode_Receive {
            get {
                return ResourceManager.GetString("MailExchangeMode_Receive", resourceCulture);
            }
        }
        
        public static string MailExchangeMode_Send {
            get {
                return ResourceManager.GetString("MailExchangeMode_Send", resourceCulture);
            }
        }
        
        public static string MailProcess_Error {
            get {
                return ResourceManager.GetString("MailProcess_Error", resourceCulture);
            }
        }
        
        public static string MailProcess_MessageProcessing {
            get {
                return ResourceManager.GetString("MailProcess_MessageProcessing", resourceCulture);
            }
        }
        
        public static string MailProcess_MessagesToProcess {
            get {
                return ResourceManager.GetString("MailProcess_MessagesToProcess", resourceCulture);
            }
        }
        
        public static string MailProcess_ProcessingFinished {
            get {
                return ResourceManager.GetString("MailProcess_ProcessingFinished", resourceCulture);
            }
        }
        
        public static string MailProcess_ProcessingStated {
            get {
                return ResourceManager.GetString("MailProcess_ProcessingStated", resourceCulture);
            }
        }
        
        public static string MailStatistic {
            get {
                return ResourceManager.GetString("MailStatistic", resourceCulture);
            }
        }
        
        public static string MessageRemoved {
            get {
                return ResourceManager.GetString("MessageRemoved", resourceCulture);
            }
        }
        
        public static string ModuleInitStart {
            get {
                return ResourceManager.GetString("ModuleInitStart", resourceCulture);
            }
        }
        
        public static string MsgTAX_HasNewMessages {
            get {
                return ResourceManager.GetString("MsgTAX_HasNewMessages", resourceCulture);
            }
        }
        
        public static string NdsGroupImportActivity_ImportAttachment {
            get {
                return ResourceManager.GetString("NdsGroupImportActivity_ImportAttachment", resourceCulture);
            }
        }
        
        public static string NdsGroupImportActivity_NdsDocumentImport {
            get {
                return ResourceManager.GetString("NdsGroupImportActivity_NdsDocumentImport", resourceCulture);
            }
        }
        
        public static string NeedFillSection {
            get {
                return ResourceManager.GetString("NeedFillSection", resourceCulture);
            }
        }
        
        public static string NeedRepresentativeButIsNotFound {
            get {
                return ResourceManager.GetString("NeedRepresentativeButIsNotFound", resourceCulture);
            }
        }
        
        public static string NewTaxFormsToLoad {
            get {
                return ResourceManager.GetString("NewTaxFormsToLoad", resourceCulture);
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
        
        public static string NotFoundKpp {
            get {
                return ResourceManager.GetString("NotFoundKpp", resourceCulture);
            }
        }
        
        public static string NoVisualFormForReport {
            get {
                return ResourceManager.GetString("NoVisualFormForReport", resourceCulture);
            }
        }
        
        public static string OnPrintInDemo {
            get {
                return ResourceManager.GetString("OnPrintInDemo", resourceCulture);
            }
        }
        
        public static string OperationAbort {
            get {
                return ResourceManager.GetString("OperationAbort", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Abonent {
            get {
                return ResourceManager.GetString("ParticipantRole_Abonent", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Bank {
            get {
                return ResourceManager.GetString("ParticipantRole_Bank", resourceCulture);
            }
        }
        
        public static string ParticipantRole_CA {
            get {
                return ResourceManager.GetString("ParticipantRole_CA", resourceCulture);
            }
        }
        
        public static string ParticipantRole_SpecOp {
            get {
                return ResourceManager.GetString("ParticipantRole_SpecOp", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Tax {
            get {
                return ResourceManager.GetString("ParticipantRole_Tax", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Unknown {
            get {
                return ResourceManager.GetString("ParticipantRole_Unknown", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_101 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_101", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_102 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_102", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_103 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_103", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_104 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_104", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_105 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_105", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_113 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_113", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_114 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_114", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_116 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_116", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_117 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_117", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_120 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_120", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_121 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_121", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_122 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_122", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_201 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_201", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_203 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_203", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_204 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_204", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_205 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_205", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_209 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_209", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_210 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_210", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_214 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_214", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_216 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_216", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_217 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_217", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_218 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_218", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_219 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_219", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_220 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_220", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_221 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_221", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_222 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_222", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_301 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_301", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_302 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_302", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_303 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_303", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_304 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_304", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_305 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_305", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_306 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_306", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_307 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_307", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_309 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_309", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_310 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_310", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_311 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_311", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_312 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_312", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_313 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_313", resourceCulture);
            }
        }
        
        public static string ParticipantTransactionRole_Code_314 {
            get {
                return ResourceManager.GetString("ParticipantTransactionRole_Code_314", resourceCulture);
            }
        }
        
        public static string PermittedAttachTypes {
            get {
                return ResourceManager.GetString("PermittedAttachTypes", resourceCulture);
            }
        }
        
        public static string RemoveDocument {
            get {
                return ResourceManager.GetString("RemoveDocument", resourceCulture);
            }
        }
        
        public static string RemoveMessage {
            get {
                return ResourceManager.GetString("RemoveMessage", resourceCulture);
            }
        }
        
        public static string RepresentNotFound {
            get {
                return ResourceManager.GetString("RepresentNotFound", resourceCulture);
            }
        }
        
        public static string SaveAttachmentsError {
            get {
                return ResourceManager.GetString("SaveAttachmentsError", resourceCulture);
            }
        }
        
        public static string SaveAttachmentsSuccess {
            get {
                return ResourceManager.GetString("SaveAttachmentsSuccess", resourceCulture);
            }
        }
        
        public static string SignDocActivity_Caption {
            get {
                return ResourceManager.GetString("SignDocActivity_Caption", resourceCulture);
            }
        }
        
        public static string SignDone {
            get {
                return ResourceManager.GetString("SignDone", resourceCulture);
            }
        }
        
        public static string SignerRole_Abonent {
            get {
                return ResourceManager.GetString("SignerRole_Abonent", resourceCulture);
            }
        }
        
        public static string SignerRole_Accountant {
            get {
                return ResourceManager.GetString("SignerRole_Accountant", resourceCulture);
            }
        }
        
        public static string SignerRole_Bank {
            get {
                return ResourceManager.GetString("SignerRole_Bank", resourceCulture);
            }
        }
        
        public static string SignerRole_CA {
            get {
                return ResourceManager.GetString("SignerRole_CA", resourceCulture);
            }
        }
        
        public static string SignerRole_Ceo {
            get {
                return ResourceManager.GetString("SignerRole_Ceo", resourceCulture);
            }
        }
        
        public static string SignerRole_Crypter {
            get {
                return ResourceManager.GetString("SignerRole_Crypter", resourceCulture);
            }
        }
        
        public static string SignerRole_PostServer {
            get {
                return ResourceManager.GetString("SignerRole_PostServer", resourceCulture);
            }
        }
        
        public static string SignerRole_SpecOp {
            get {
                return ResourceManager.GetString("SignerRole_SpecOp", resourceCulture);
            }
        }
        
        public static string SignerRole_Tax {
            get {
                return ResourceManager.GetString("SignerRole_Tax", resourceCulture);
            }
        }
        
        public static string SignerRole_TaxDepartment {
            get {
                return ResourceManager.GetString("SignerRole_TaxDepartment", resourceCulture);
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
        
        public static string SigningDocument {
            get {
                return ResourceManager.GetString("SigningDocument", resourceCulture);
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
        
        public static string StartGroupImport {
            get {
                return ResourceManager.GetString("StartGroupImport", resourceCulture);
            }
        }
        
        public static string StartUpdateTemplate {
            get {
                return ResourceManager.GetString("StartUpdateTemplate", resourceCulture);
            }
        }
        
        public static string SuccessCopyDocument {
            get {
                return ResourceManager.GetString("SuccessCopyDocument", resourceCulture);
            }
        }
        
        public static string SyncLocked {
            get {
                return ResourceManager.GetString("SyncLocked", resourceCulture);
            }
        }
        
        public static string TaxFormLoading {
            get {
                return ResourceManager.GetString("TaxFormLoading", resourceCulture);
            }
        }
        
        public static string TaxSaveDocument {
            get {
                return ResourceManager.GetString("TaxSaveDocument", resourceCulture);
            }
        }
        
        public static string TaxSaveDocumentCompleted {
            get {
                return ResourceManager.GetString("TaxSaveDocumentCompleted", resourceCulture);
            }
        }
        
        public static string TaxSaveDocumentError {
            get {
                return ResourceManager.GetString("TaxSaveDocumentError", resourceCulture);
            }
        }
        
        public static string TaxSaveDocumentErrorSignDeclaration {
            get {
                return ResourceManager.GetString("TaxSaveDocumentErrorSignDeclaration", resourceCulture);
            }
        }
        
        public static string TaxSaveDocumentErrorTaxSignAcceptNote {
            get {
                return ResourceManager.GetString("TaxSaveDocumentErrorTaxSignAcceptNote", resourceCulture);
            }
        }
        
        public static string TaxSaveDocumentErrorTaxSignDeclaration {
            get {
                return ResourceManager.GetString("TaxSaveDocumentErrorTaxSignDeclaration", resourceCulture);
            }
        }
        
        public static string TaxTemplatesDirIndexing {
            get {
                return ResourceManager.GetString("TaxTemplatesDirIndexing", resourceCulture);
            }
        }
        
        public static string TextFilesFilter {
            get {
                return ResourceManager.GetString("TextFilesFilter", resourceCulture);
            }
        }
        
        public static string Update_CertCompleted {
            get {
                return ResourceManager.GetString("Update_CertCompleted", resourceCulture);
            }
        }
        
        public static string Update_CertInstalled {
            get {
                return ResourceManager.GetString("Update_CertInstalled", resourceCulture);
            }
        }
        
        public static string Update_CertNotRequired {
            get {
                return ResourceManager.GetString("Update_CertNotRequired", resourceCulture);
            }
        }
        
        public static string Update_CertRequired {
            get {
                return ResourceManager.GetString("Update_CertRequired", resourceCulture);
            }
        }
        
        public static string Update_NoPostServerUpdateRequired {
            get {
                return ResourceManager.GetString("Update_NoPostServerUpdateRequired", resourceCulture);
            }
        }
        
        public static string Update_ParametersUpdated {
            get {
                return ResourceManager.GetString("Update_ParametersUpdated", resourceCulture);
            }
        }
        
        public static string Update_PostServerUpdateRequired {
            get {
                return ResourceManager.GetString("Update_PostServerUpdateRequired", resourceCulture);
            }
        }
        
        public static string UpdateComplete {
            get {
                return ResourceManager.GetString("UpdateComplete", resourceCulture);
            }
        }
        
        public static string ValueCanNotBeNull {
            get {
                return ResourceManager.GetString("ValueCanNotBeNull", resourceCulture);
            }
        }
        
        public static string XmlQueryFileCreateView_ErrCantAnalizeQuery {
            get {
                return ResourceManager.GetString("XmlQueryFileCreateView_ErrCantAnalizeQuery", resourceCulture);
            }
        }
        
        public static string XmlQueryFileCreateViewEmpty_Desription {
            get {
                return ResourceManager.GetString("XmlQueryFileCreateViewEmpty_Desription", resourceCulture);
            }
        }
        
        public static string XmlQueryFileCreateViewPeriod_Desription {
            get {
                return ResourceManager.GetString("XmlQueryFileCreateViewPeriod_Desription", resourceCulture);
            }
        }
        
        public static string XmlQueryFileCreateViewToDate_Desription {
            get {
                return ResourceManager.GetString("XmlQueryFileCreateViewToDate_Desription", resourceCulture);
            }
        }
        
        public static string XmlQueryFileCreateViewToYear_Desription {
            get {
                return ResourceManager.GetString("XmlQueryFileCreateViewToYear_Desription", resourceCulture);
            }
        }
        
        public static string XmlQueryService_1 {
            get {
                return ResourceManager.GetString("XmlQueryService_1", resourceCulture);
            }
        }
        
        public static string XmlQueryService_2 {
            get {
                return ResourceManager.GetString("XmlQueryService_2", resourceCulture);
            }
        }
        
        public static string XmlQueryService_3 {
            get {
                return ResourceManager.GetString("XmlQueryService_3", resourceCulture);
            }
        }
        
        public static string XmlQueryService_4 {
            get {
                return ResourceManager.GetString("XmlQueryService_4", resourceCulture);
            }
        }
        
        public static string XmlQueryService_5 {
            get {
                return ResourceManager.GetString("XmlQueryService_5", resourceCulture);
            }
        }
        
        public static string XmlQueryServiceCode_Error {
            get {
                return ResourceManager.GetString("XmlQueryServiceCode_Error", resourceCulture);
            }
        }
        
        public static string XmlQueryUnknownResponseFormat_Error {
            get {
                return ResourceManager.GetString("XmlQueryUnknownResponseFormat_Error", resourceCulture);
            }
        }
        
        public static string XmlQueryUnknownServiceCode_Error {
            get {
                return ResourceManager.GetString("XmlQueryUnknownServiceCode_Error", resourceCulture);
            }
        }
    }
}
