namespace LANBEREL.Resources.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Text {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Text() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LANBEREL.Resources.Common.Text", typeof(Text).Assembly);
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
        public static string AppUpdate_Downloaded_Run {
            get {
                return ResourceManager.GetString("AppUpdate_Downloaded_Run", resourceCulture);
            }
        }
        public static string AppUpdate_Downloading {
            get {
                return ResourceManager.GetString("AppUpdate_Downloading", resourceCulture);
            }
        }
        public static string AppUpdate_Query {
            get {
                return ResourceManager.GetString("AppUpdate_Query", resourceCulture);
            }
        }
        public static string AppUpdate_ServerAppVersion {
            get {
                return ResourceManager.GetString("AppUpdate_ServerAppVersion", resourceCulture);
            }
        }
        public static string AppUpdate_UpdateNotNedeed {
            get {
                return ResourceManager.GetString("AppUpdate_UpdateNotNedeed", resourceCulture);
            }
        }
        public static string AppUpdate_UpdateSaveIn {
            get {
                return ResourceManager.GetString("AppUpdate_UpdateSaveIn", resourceCulture);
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
        public static string CanNotExchangedWithIllegalServer {
            get {
                return ResourceManager.GetString("CanNotExchangedWithIllegalServer", resourceCulture);
            }
        }
        public static string CertificateDateWrong {
            get {
                return ResourceManager.GetString("CertificateDateWrong", resourceCulture);
            }
        }
        public static string CertificatePrivateKeyBindingError {
            get {
                return ResourceManager.GetString("CertificatePrivateKeyBindingError", resourceCulture);
            }
        }
        public static string CertThumbprintMismatch {
            get {
                return ResourceManager.GetString("CertThumbprintMismatch", resourceCulture);
            }
        }
        public static string CheckAll {
            get {
                return ResourceManager.GetString("CheckAll", resourceCulture);
            }
        }
        public static string CompanyCertNotFound {
            get {
                return ResourceManager.GetString("CompanyCertNotFound", resourceCulture);
            }
        }
        public static string ConfirmDeleteDoc {
            get {
                return ResourceManager.GetString("ConfirmDeleteDoc", resourceCulture);
            }
        }
        public static string ConfirmInstallCertificateToPrivate {
            get {
                return ResourceManager.GetString("ConfirmInstallCertificateToPrivate", resourceCulture);
            }
        }
        public static string ConfirmPfrPack {
            get {
                return ResourceManager.GetString("ConfirmPfrPack", resourceCulture);
            }
        }
        public static string ConnectingUpdatesServer {
            get {
                return ResourceManager.GetString("ConnectingUpdatesServer", resourceCulture);
            }
        }
        public static string ConnectionUsing {
            get {
                return ResourceManager.GetString("ConnectionUsing", resourceCulture);
            }
        }
        public static string DepartmentIsNull {
            get {
                return ResourceManager.GetString("DepartmentIsNull", resourceCulture);
            }
        }
        public static string Direction_Incoming {
            get {
                return ResourceManager.GetString("Direction_Incoming", resourceCulture);
            }
        }
        public static string Direction_Outgoing {
            get {
                return ResourceManager.GetString("Direction_Outgoing", resourceCulture);
            }
        }
        public static string DocumentImportNotSuported {
            get {
                return ResourceManager.GetString("DocumentImportNotSuported", resourceCulture);
            }
        }
        public static string DocumentImportSuccess {
            get {
                return ResourceManager.GetString("DocumentImportSuccess", resourceCulture);
            }
        }
        public static string DuplicateEmail {
            get {
                return ResourceManager.GetString("DuplicateEmail", resourceCulture);
            }
        }
        public static string DuplicatesWereFound {
            get {
                return ResourceManager.GetString("DuplicatesWereFound", resourceCulture);
            }
        }
        public static string EndBackgroundWork {
            get {
                return ResourceManager.GetString("EndBackgroundWork", resourceCulture);
            }
        }
        public static string ErrCertificateNotFound {
            get {
                return ResourceManager.GetString("ErrCertificateNotFound", resourceCulture);
            }
        }
        public static string ErrDicNoExistElements {
            get {
                return ResourceManager.GetString("ErrDicNoExistElements", resourceCulture);
            }
        }
        public static string ErrImportActivityForDocumentNotFound {
            get {
                return ResourceManager.GetString("ErrImportActivityForDocumentNotFound", resourceCulture);
            }
        }
        public static string ErrIONWrongResponceAttachCount {
            get {
                return ResourceManager.GetString("ErrIONWrongResponceAttachCount", resourceCulture);
            }
        }
        public static string ErrNoElementsWithAttrKey {
            get {
                return ResourceManager.GetString("ErrNoElementsWithAttrKey", resourceCulture);
            }
        }
        public static string ErrNoElementsWithKeyAndVersion {
            get {
                return ResourceManager.GetString("ErrNoElementsWithKeyAndVersion", resourceCulture);
            }
        }
        public static string ErrNotFoundComponentInCertificate {
            get {
                return ResourceManager.GetString("ErrNotFoundComponentInCertificate", resourceCulture);
            }
        }
        public static string Error_Attach_NotFoundParamInEnviroment {
            get {
                return ResourceManager.GetString("Error_Attach_NotFoundParamInEnviroment", resourceCulture);
            }
        }
        public static string Error_CEO_Setificate_is_missing {
            get {
                return ResourceManager.GetString("Error_CEO_Setificate_is_missing", resourceCulture);
            }
        }
        public static string ErrorCertificate {
            get {
                return ResourceManager.GetString("ErrorCertificate", resourceCulture);
            }
        }
        public static string ErrorRTMVersionNull {
            get {
                return ResourceManager.GetString("ErrorRTMVersionNull", resourceCulture);
            }
        }
        public static string ErrorTemplate {
            get {
                return ResourceManager.GetString("ErrorTemplate", resourceCulture);
            }
        }
        public static string ErrorText {
            get {
                return ResourceManager.GetString("ErrorText", resourceCulture);
            }
        }
        public static string ErrSendArchiveCompany {
            get {
                return ResourceManager.GetString("ErrSendArchiveCompany", resourceCulture);
            }
        }
        public static string ExchangeMailFor {
            get {
                return ResourceManager.GetString("ExchangeMailFor", resourceCulture);
            }
        }
        public static string FinishImport {
            get {
                return ResourceManager.GetString("FinishImport", resourceCulture);
            }
        }
        public static string Hide {
            get {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }
        public static string InDemoNotAvailable {
            get {
                return ResourceManager.GetString("InDemoNotAvailable", resourceCulture);
            }
        }
        public static string InvalidDepDivCode {
            get {
                return ResourceManager.GetString("InvalidDepDivCode", resourceCulture);
            }
        }
        public static string InvalidInn {
            get {
                return ResourceManager.GetString("InvalidInn", resourceCulture);
            }
        }
        public static string InvalidKnd {
            get {
                return ResourceManager.GetString("InvalidKnd", resourceCulture);
            }
        }
        public static string InvalidOgrn {
            get {
                return ResourceManager.GetString("InvalidOgrn", resourceCulture);
            }
        }
        public static string InvalidOKPO {
            get {
                return ResourceManager.GetString("InvalidOKPO", resourceCulture);
            }
        }
        public static string InvalidPfrDepCode {
            get {
                return ResourceManager.GetString("InvalidPfrDepCode", resourceCulture);
            }
        }
        public static string InvalidSettingsCast {
            get {
                return ResourceManager.GetString("InvalidSettingsCast", resourceCulture);
            }
        }
        public static string InvalidSettingType {
            get {
                return ResourceManager.GetString("InvalidSettingType", resourceCulture);
            }
        }
        public static string IONWrongResponceFormatEmptyAttach {
            get {
                return ResourceManager.GetString("IONWrongResponceFormatEmptyAttach", resourceCulture);
            }
        }
        public static string IsChangeSettings {
            get {
                return ResourceManager.GetString("IsChangeSettings", resourceCulture);
            }
        }
        public static string IsCloseDocument {
            get {
                return ResourceManager.GetString("IsCloseDocument", resourceCulture);
            }
        }
        public static string IsPrintDocument {
            get {
                return ResourceManager.GetString("IsPrintDocument", resourceCulture);
            }
        }
        public static string KeysCarrier_AddError {
            get {
                return ResourceManager.GetString("KeysCarrier_AddError", resourceCulture);
            }
        }
        public static string KeysCarrier_AddSuccess {
            get {
                return ResourceManager.GetString("KeysCarrier_AddSuccess", resourceCulture);
            }
        }
        public static string LoadCertificateFromStoreError {
            get {
                return ResourceManager.GetString("LoadCertificateFromStoreError", resourceCulture);
            }
        }
        public static string LoadCertificatesFromKeyCarriers {
            get {
                return ResourceManager.GetString("LoadCertificatesFromKeyCarriers", resourceCulture);
            }
        }
        public static string MailExchangeActive {
            get {
                return ResourceManager.GetString("MailExchangeActive", resourceCulture);
            }
        }
        public static string MailExchangeCompleted {
            get {
                return ResourceManager.GetString("MailExchangeCompleted", resourceCulture);
            }
        }
        public static string MailSendingInfo {
            get {
                return ResourceManager.GetString("MailSendingInfo", resourceCulture);
            }
        }
        public static string ModuleType_Analisys {
            get {
                return ResourceManager.GetString("ModuleType_Analisys", resourceCulture);
            }
        }
        public static string ModuleType_ContractorsCheck {
            get {
                return ResourceManager.GetString("ModuleType_ContractorsCheck", resourceCulture);
            }
        }
        public static string ModuleType_Edo {
            get {
                return ResourceManager.GetString("ModuleType_Edo", resourceCulture);
            }
        }
        public static string ModuleType_Fsgs {
            get {
                return ResourceManager.GetString("ModuleType_Fsgs", resourceCulture);
            }
        }
        public static string ModuleType_Pribevio {
            get {
                return ResourceManager.GetString("ModuleType_Pribevio", resourceCulture);
            }
        }
        public static string ModuleType_Pfr {
            get {
                return ResourceManager.GetString("ModuleType_Pfr", resourceCulture);
            }
        }
        public static string ModuleType_Tax {
            get {
                return ResourceManager.GetString("ModuleType_Tax", resourceCulture);
            }
        }
        public static string MoreInfo {
            get {
                return ResourceManager.GetString("MoreInfo", resourceCulture);
            }
        }
        public static string OnRemoveHasReports {
            get {
                return ResourceManager.GetString("OnRemoveHasReports", resourceCulture);
            }
        }
        public static string OperationInProgress {
            get {
                return ResourceManager.GetString("OperationInProgress", resourceCulture);
            }
        }
        public static string OutOfScopeSetting {
            get {
                return ResourceManager.GetString("OutOfScopeSetting", resourceCulture);
            }
        }
        public static string ReleaseLock {
            get {
                return ResourceManager.GetString("ReleaseLock", resourceCulture);
            }
        }
        public static string SetLock {
            get {
                return ResourceManager.GetString("SetLock", resourceCulture);
            }
        }
        public static string SPSClient4 {
            get {
                return ResourceManager.GetString("SPSClient4", resourceCulture);
            }
        }
        public static string StartBackgroundWork {
            get {
                return ResourceManager.GetString("StartBackgroundWork", resourceCulture);
            }
        }
        public static string StartGroupImport {
            get {
                return ResourceManager.GetString("StartGroupImport", resourceCulture);
            }
        }
        public static string StartSingleImport {
            get {
                return ResourceManager.GetString("StartSingleImport", resourceCulture);
            }
        }
        public static string UncheckAll {
            get {
                return ResourceManager.GetString("UncheckAll", resourceCulture);
            }
        }
        public static string ValidateActivitySuccess {
            get {
                return ResourceManager.GetString("ValidateActivitySuccess", resourceCulture);
            }
        }
        public static string ValidateActivityTitle {
            get {
                return ResourceManager.GetString("ValidateActivityTitle", resourceCulture);
            }
        }
        public static string VerifyDelete {
            get {
                return ResourceManager.GetString("VerifyDelete", resourceCulture);
            }
        }
        public static string VerifyDeleteMultiple {
            get {
                return ResourceManager.GetString("VerifyDeleteMultiple", resourceCulture);
            }
        }
        public static string VerifyExit {
            get {
                return ResourceManager.GetString("VerifyExit", resourceCulture);
            }
        }
        public static string WrongEmail {
            get {
                return ResourceManager.GetString("WrongEmail", resourceCulture);
            }
        }
        public static string XsdSchemaLoadError {
            get {
                return ResourceManager.GetString("XsdSchemaLoadError", resourceCulture);
            }
        }
    }
}
