namespace LANBEREL.Resources.Pfr {
    /// <summary>
    ///   Класс ресурса со строгой семантикой для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класс с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или заново постройте свой VS-проект.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREL.Resources.Pfr.Text", typeof(Text).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к хранилищу ресурсов с помощью этого класса ресурса со строгой семантикой.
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
        
        public static string CheckExchange_Errors {
            get {
                return ResourceManager.GetString("CheckExchange_Errors", resourceCulture);
            }
        }
        
        public static string CheckExchange_Succses {
            get {
                return ResourceManager.GetString("CheckExchange_Succses", resourceCulture);
            }
        }
        
        public static string CheckPoPdFolderError {
            get {
                return ResourceManager.GetString("CheckPoPdFolderError", resourceCulture);
            }
        }
        
        public static string CheckSignError {
            get {
                return ResourceManager.GetString("CheckSignError", resourceCulture);
            }
        }
        
        public static string CheckXMLFolderError {
            get {
                return ResourceManager.GetString("CheckXMLFolderError", resourceCulture);
            }
        }
        
        public static string ConnectionEstablished {
            get {
                return ResourceManager.GetString("ConnectionEstablished", resourceCulture);
            }
        }
        
        public static string ConnectionForFileNotFound {
            get {
                return ResourceManager.GetString("ConnectionForFileNotFound", resourceCulture);
            }
        }
        
        public static string ContentType_Html {
            get {
                return ResourceManager.GetString("ContentType_Html", resourceCulture);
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
        
        public static string ControlCheckStatus_Error {
            get {
                return ResourceManager.GetString("ControlCheckStatus_Error", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_NotExecute {
            get {
                return ResourceManager.GetString("ControlCheckStatus_NotExecute", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_Success {
            get {
                return ResourceManager.GetString("ControlCheckStatus_Success", resourceCulture);
            }
        }
        
        public static string ControlCheckStatus_Warning {
            get {
                return ResourceManager.GetString("ControlCheckStatus_Warning", resourceCulture);
            }
        }
        
        public static string DifferemntConnectionsOnImport {
            get {
                return ResourceManager.GetString("DifferemntConnectionsOnImport", resourceCulture);
            }
        }
        
        public static string DocumentExchangeHistoryAction_Acceptance {
            get {
                return ResourceManager.GetString("DocumentExchangeHistoryAction_Acceptance", resourceCulture);
            }
        }
        
        public static string DocumentExchangeHistoryAction_ChangeStatus {
            get {
                return ResourceManager.GetString("DocumentExchangeHistoryAction_ChangeStatus", resourceCulture);
            }
        }
        
        public static string DocumentExchangeHistoryAction_FirstOpen {
            get {
                return ResourceManager.GetString("DocumentExchangeHistoryAction_FirstOpen", resourceCulture);
            }
        }
        
        public static string DocumentExchangeHistoryAction_UserNote {
            get {
                return ResourceManager.GetString("DocumentExchangeHistoryAction_UserNote", resourceCulture);
            }
        }
        
        public static string DocumentType_AbonentInformationAttachment {
            get {
                return ResourceManager.GetString("DocumentType_AbonentInformationAttachment", resourceCulture);
            }
        }
        
        public static string DocumentType_Declaration {
            get {
                return ResourceManager.GetString("DocumentType_Declaration", resourceCulture);
            }
        }
        
        public static string DocumentType_DeclarationDescription {
            get {
                return ResourceManager.GetString("DocumentType_DeclarationDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_Description {
            get {
                return ResourceManager.GetString("DocumentType_Description", resourceCulture);
            }
        }
        
        public static string DocumentType_DocumentExchangeStartConfirm {
            get {
                return ResourceManager.GetString("DocumentType_DocumentExchangeStartConfirm", resourceCulture);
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
        
        public static string DocumentType_FixErrorNotice {
            get {
                return ResourceManager.GetString("DocumentType_FixErrorNotice", resourceCulture);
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
        
        public static string DocumentType_LetterTransportInfo {
            get {
                return ResourceManager.GetString("DocumentType_LetterTransportInfo", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageADV {
            get {
                return ResourceManager.GetString("DocumentType_PackageADV", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageDescription {
            get {
                return ResourceManager.GetString("DocumentType_PackageDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageDSV {
            get {
                return ResourceManager.GetString("DocumentType_PackageDSV", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageIS {
            get {
                return ResourceManager.GetString("DocumentType_PackageIS", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageNPF {
            get {
                return ResourceManager.GetString("DocumentType_PackageNPF", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageRSV {
            get {
                return ResourceManager.GetString("DocumentType_PackageRSV", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageSVV {
            get {
                return ResourceManager.GetString("DocumentType_PackageSVV", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageZPF {
            get {
                return ResourceManager.GetString("DocumentType_PackageZPF", resourceCulture);
            }
        }
        
        public static string DocumentType_PackageZVUK {
            get {
                return ResourceManager.GetString("DocumentType_PackageZVUK", resourceCulture);
            }
        }
        
        public static string DocumentType_Protocol {
            get {
                return ResourceManager.GetString("DocumentType_Protocol", resourceCulture);
            }
        }
        
        public static string DocumentType_ProtocolAttachment {
            get {
                return ResourceManager.GetString("DocumentType_ProtocolAttachment", resourceCulture);
            }
        }
        
        public static string DocumentType_ReceiveConfirm {
            get {
                return ResourceManager.GetString("DocumentType_ReceiveConfirm", resourceCulture);
            }
        }
        
        public static string DocumentType_ReestrDSV {
            get {
                return ResourceManager.GetString("DocumentType_ReestrDSV", resourceCulture);
            }
        }
        
        public static string DocumentType_RegistrationInfo {
            get {
                return ResourceManager.GetString("DocumentType_RegistrationInfo", resourceCulture);
            }
        }
        
        public static string DocumentType_RejectionNotice {
            get {
                return ResourceManager.GetString("DocumentType_RejectionNotice", resourceCulture);
            }
        }
        
        public static string DocumentType_Request {
            get {
                return ResourceManager.GetString("DocumentType_Request", resourceCulture);
            }
        }
        
        public static string DocumentType_RequestDescription {
            get {
                return ResourceManager.GetString("DocumentType_RequestDescription", resourceCulture);
            }
        }
        
        public static string DocumentType_Response {
            get {
                return ResourceManager.GetString("DocumentType_Response", resourceCulture);
            }
        }
        
        public static string DocumentType_ResponseAttachment {
            get {
                return ResourceManager.GetString("DocumentType_ResponseAttachment", resourceCulture);
            }
        }
        
        public static string DocumentType_ReviewResult {
            get {
                return ResourceManager.GetString("DocumentType_ReviewResult", resourceCulture);
            }
        }
        
        public static string DocumentType_SIoZP {
            get {
                return ResourceManager.GetString("DocumentType_SIoZP", resourceCulture);
            }
        }
        
        public static string DocumentType_Unknown {
            get {
                return ResourceManager.GetString("DocumentType_Unknown", resourceCulture);
            }
        }
        
        public static string DocumentValidator_NodeNotFound {
            get {
                return ResourceManager.GetString("DocumentValidator_NodeNotFound", resourceCulture);
            }
        }
        
        public static string DocumentValidator_SZV6TypeNotDetected {
            get {
                return ResourceManager.GetString("DocumentValidator_SZV6TypeNotDetected", resourceCulture);
            }
        }
        
        public static string DuplicateFileNameError {
            get {
                return ResourceManager.GetString("DuplicateFileNameError", resourceCulture);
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
        
        public static string EncountedMessagesInMailBox {
            get {
                return ResourceManager.GetString("EncountedMessagesInMailBox", resourceCulture);
            }
        }
        
        public static string EndCheckExchange {
            get {
                return ResourceManager.GetString("EndCheckExchange", resourceCulture);
            }
        }
        
        public static string EndExchangeSend {
            get {
                return ResourceManager.GetString("EndExchangeSend", resourceCulture);
            }
        }
        
        public static string EndSygnAndCryptExchange {
            get {
                return ResourceManager.GetString("EndSygnAndCryptExchange", resourceCulture);
            }
        }
        
        public static string ErrAdvRequiresRsv {
            get {
                return ResourceManager.GetString("ErrAdvRequiresRsv", resourceCulture);
            }
        }
        
        public static string ErrCantHandlePackage {
            get {
                return ResourceManager.GetString("ErrCantHandlePackage", resourceCulture);
            }
        }
        
        public static string ErrCKEOCertNotFound {
            get {
                return ResourceManager.GetString("ErrCKEOCertNotFound", resourceCulture);
            }
        }
        
        public static string ErrConnectionNotFound {
            get {
                return ResourceManager.GetString("ErrConnectionNotFound", resourceCulture);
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
        
        public static string ErrDocumentNotFound {
            get {
                return ResourceManager.GetString("ErrDocumentNotFound", resourceCulture);
            }
        }
        
        public static string ErrErrorInfoFromServer {
            get {
                return ResourceManager.GetString("ErrErrorInfoFromServer", resourceCulture);
            }
        }
        
        public static string ErrFileHasManyDocuments {
            get {
                return ResourceManager.GetString("ErrFileHasManyDocuments", resourceCulture);
            }
        }
        
        public static string ErrFileHasNoNode {
            get {
                return ResourceManager.GetString("ErrFileHasNoNode", resourceCulture);
            }
        }
        
        public static string ErrFileNotFound {
            get {
                return ResourceManager.GetString("ErrFileNotFound", resourceCulture);
            }
        }
        
        public static string ErrFileТotСontainDocuments {
            get {
                return ResourceManager.GetString("ErrFileТotСontainDocuments", resourceCulture);
            }
        }
        
        public static string ErrGetParamsFromDocument {
            get {
                return ResourceManager.GetString("ErrGetParamsFromDocument", resourceCulture);
            }
        }
        
        public static string ErrInconsistentDocumentsInTheList {
            get {
                return ResourceManager.GetString("ErrInconsistentDocumentsInTheList", resourceCulture);
            }
        }
        
        public static string ErrIncorrectSendRsv2 {
            get {
                return ResourceManager.GetString("ErrIncorrectSendRsv2", resourceCulture);
            }
        }
        
        public static string ErrIncorrectXmlDocument {
            get {
                return ResourceManager.GetString("ErrIncorrectXmlDocument", resourceCulture);
            }
        }
        
        public static string ErrInvalidFilesInGEMode {
            get {
                return ResourceManager.GetString("ErrInvalidFilesInGEMode", resourceCulture);
            }
        }
        
        public static string ErrNeedSendSinglePack {
            get {
                return ResourceManager.GetString("ErrNeedSendSinglePack", resourceCulture);
            }
        }
        
        public static string ErrNeedSendSingleRSV2 {
            get {
                return ResourceManager.GetString("ErrNeedSendSingleRSV2", resourceCulture);
            }
        }
        
        public static string ErrNeedSzv6_4_And_ADV6_2_WithRSV1 {
            get {
                return ResourceManager.GetString("ErrNeedSzv6_4_And_ADV6_2_WithRSV1", resourceCulture);
            }
        }
        
        public static string ErrNewPFRDepartmentParamFound {
            get {
                return ResourceManager.GetString("ErrNewPFRDepartmentParamFound", resourceCulture);
            }
        }
        
        public static string ErrNewPFRDepartmentParamsFoundOnSending {
            get {
                return ResourceManager.GetString("ErrNewPFRDepartmentParamsFoundOnSending", resourceCulture);
            }
        }
        
        public static string ErrNoAttachments {
            get {
                return ResourceManager.GetString("ErrNoAttachments", resourceCulture);
            }
        }
        
        public static string ErrNoDocumentsForDocumentExchange {
            get {
                return ResourceManager.GetString("ErrNoDocumentsForDocumentExchange", resourceCulture);
            }
        }
        
        public static string ErrNoLetterDescriptionInPacket {
            get {
                return ResourceManager.GetString("ErrNoLetterDescriptionInPacket", resourceCulture);
            }
        }
        
        public static string ErrNoProcessingItem {
            get {
                return ResourceManager.GetString("ErrNoProcessingItem", resourceCulture);
            }
        }
        
        public static string ErrNotNeedSzv6_4_And_ADV6_2_WithRSV {
            get {
                return ResourceManager.GetString("ErrNotNeedSzv6_4_And_ADV6_2_WithRSV", resourceCulture);
            }
        }
        
        public static string ErrNoTransportInfoInPacket {
            get {
                return ResourceManager.GetString("ErrNoTransportInfoInPacket", resourceCulture);
            }
        }
        
        public static string ErrNumberOfADV_6_Package {
            get {
                return ResourceManager.GetString("ErrNumberOfADV_6_Package", resourceCulture);
            }
        }
        
        public static string ErrNumberOfADVPackage {
            get {
                return ResourceManager.GetString("ErrNumberOfADVPackage", resourceCulture);
            }
        }
        
        public static string ErrNumberOfRSVPackage {
            get {
                return ResourceManager.GetString("ErrNumberOfRSVPackage", resourceCulture);
            }
        }
        
        public static string Error_DepartmentUsed {
            get {
                return ResourceManager.GetString("Error_DepartmentUsed", resourceCulture);
            }
        }
        
        public static string Error_EDV_Attach_Length {
            get {
                return ResourceManager.GetString("Error_EDV_Attach_Length", resourceCulture);
            }
        }
        
        public static string Error_EDV_Invalid_Attach {
            get {
                return ResourceManager.GetString("Error_EDV_Invalid_Attach", resourceCulture);
            }
        }
        
        public static string Error_SyncDocs_Elements {
            get {
                return ResourceManager.GetString("Error_SyncDocs_Elements", resourceCulture);
            }
        }
        
        public static string ErrorCopyExchange {
            get {
                return ResourceManager.GetString("ErrorCopyExchange", resourceCulture);
            }
        }
        
        public static string ErrorCreateMime {
            get {
                return ResourceManager.GetString("ErrorCreateMime", resourceCulture);
            }
        }
        
        public static string ErrOriginalPackageDescriptionNotFound {
            get {
                return ResourceManager.GetString("ErrOriginalPackageDescriptionNotFound", resourceCulture);
            }
        }
        
        public static string ErrorInDocumentsFound {
            get {
                return ResourceManager.GetString("ErrorInDocumentsFound", resourceCulture);
            }
        }
        
        public static string ErrorPackageBuild {
            get {
                return ResourceManager.GetString("ErrorPackageBuild", resourceCulture);
            }
        }
        
        public static string ErrPackagesHasDifferentRegNum {
            get {
                return ResourceManager.GetString("ErrPackagesHasDifferentRegNum", resourceCulture);
            }
        }
        
        public static string ErrPackagesHasDifferentYear {
            get {
                return ResourceManager.GetString("ErrPackagesHasDifferentYear", resourceCulture);
            }
        }
        
        public static string ErrPackagesRegNumberMismatch {
            get {
                return ResourceManager.GetString("ErrPackagesRegNumberMismatch", resourceCulture);
            }
        }
        
        public static string ErrPackageUnpacking {
            get {
                return ResourceManager.GetString("ErrPackageUnpacking", resourceCulture);
            }
        }
        
        public static string ErrPacketCertNotAccountantOrCEOCert {
            get {
                return ResourceManager.GetString("ErrPacketCertNotAccountantOrCEOCert", resourceCulture);
            }
        }
        
        public static string ErrPacketCertNotCEOCert {
            get {
                return ResourceManager.GetString("ErrPacketCertNotCEOCert", resourceCulture);
            }
        }
        
        public static string ErrPFRFileTypeNotIdentified {
            get {
                return ResourceManager.GetString("ErrPFRFileTypeNotIdentified", resourceCulture);
            }
        }
        
        public static string ErrRSV1NeedWithSZV6_4 {
            get {
                return ResourceManager.GetString("ErrRSV1NeedWithSZV6_4", resourceCulture);
            }
        }
        
        public static string ErrRSV1ShouldBePresent {
            get {
                return ResourceManager.GetString("ErrRSV1ShouldBePresent", resourceCulture);
            }
        }
        
        public static string ErrSameNamesInDocumentList {
            get {
                return ResourceManager.GetString("ErrSameNamesInDocumentList", resourceCulture);
            }
        }
        
        public static string ErrSeveralDocumentsByTypeFound {
            get {
                return ResourceManager.GetString("ErrSeveralDocumentsByTypeFound", resourceCulture);
            }
        }
        
        public static string ErrTransferNotFound {
            get {
                return ResourceManager.GetString("ErrTransferNotFound", resourceCulture);
            }
        }
        
        public static string ErrWrongCombinationAdv6_2_SZV_6 {
            get {
                return ResourceManager.GetString("ErrWrongCombinationAdv6_2_SZV_6", resourceCulture);
            }
        }
        
        public static string ErrWrongCombinationAdv6_2_SZV_64 {
            get {
                return ResourceManager.GetString("ErrWrongCombinationAdv6_2_SZV_64", resourceCulture);
            }
        }
        
        public static string ErrWrongCombinationWithSZV_6_3 {
            get {
                return ResourceManager.GetString("ErrWrongCombinationWithSZV_6_3", resourceCulture);
            }
        }
        
        public static string ErrWrongPFRFileFormat {
            get {
                return ResourceManager.GetString("ErrWrongPFRFileFormat", resourceCulture);
            }
        }
        
        public static string ExchangeDeleteSuccess {
            get {
                return ResourceManager.GetString("ExchangeDeleteSuccess", resourceCulture);
            }
        }
        
        public static string ExchangeType_CertificateRegistration {
            get {
                return ResourceManager.GetString("ExchangeType_CertificateRegistration", resourceCulture);
            }
        }
        
        public static string ExchangeType_CoordinationFIOandSNILS {
            get {
                return ResourceManager.GetString("ExchangeType_CoordinationFIOandSNILS", resourceCulture);
            }
        }
        
        public static string ExchangeType_Declaration {
            get {
                return ResourceManager.GetString("ExchangeType_Declaration", resourceCulture);
            }
        }
        
        public static string ExchangeType_EDO {
            get {
                return ResourceManager.GetString("ExchangeType_EDO", resourceCulture);
            }
        }
        
        public static string ExchangeType_Error {
            get {
                return ResourceManager.GetString("ExchangeType_Error", resourceCulture);
            }
        }
        
        public static string ExchangeType_Information {
            get {
                return ResourceManager.GetString("ExchangeType_Information", resourceCulture);
            }
        }
        
        public static string ExchangeType_Letter {
            get {
                return ResourceManager.GetString("ExchangeType_Letter", resourceCulture);
            }
        }
        
        public static string ExchangeType_Mailing {
            get {
                return ResourceManager.GetString("ExchangeType_Mailing", resourceCulture);
            }
        }
        
        public static string ExchangeType_PaymentsClarification {
            get {
                return ResourceManager.GetString("ExchangeType_PaymentsClarification", resourceCulture);
            }
        }
        
        public static string ExchangeType_PreRetirementRequest {
            get {
                return ResourceManager.GetString("ExchangeType_PreRetirementRequest", resourceCulture);
            }
        }
        
        public static string ExchangeType_Query {
            get {
                return ResourceManager.GetString("ExchangeType_Query", resourceCulture);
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
        
        public static string FileMisssing {
            get {
                return ResourceManager.GetString("FileMisssing", resourceCulture);
            }
        }
        
        public static string FormForDocumentNotFound {
            get {
                return ResourceManager.GetString("FormForDocumentNotFound", resourceCulture);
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
        
        public static string ImportExchangeSuccess {
            get {
                return ResourceManager.GetString("ImportExchangeSuccess", resourceCulture);
            }
        }
        
        public static string ImportExchangeTitle {
            get {
                return ResourceManager.GetString("ImportExchangeTitle", resourceCulture);
            }
        }
        
        public static string ImportFileSuccess {
            get {
                return ResourceManager.GetString("ImportFileSuccess", resourceCulture);
            }
        }
        
        public static string ImportFileTitle {
            get {
                return ResourceManager.GetString("ImportFileTitle", resourceCulture);
            }
        }
        
        public static string ImportFIOAndSnilsFilter {
            get {
                return ResourceManager.GetString("ImportFIOAndSnilsFilter", resourceCulture);
            }
        }
        
        public static string ImportFIOAndSnilsParseNodeNotFound {
            get {
                return ResourceManager.GetString("ImportFIOAndSnilsParseNodeNotFound", resourceCulture);
            }
        }
        
        public static string ImportFIOAndSnilsParseNodeTypeError {
            get {
                return ResourceManager.GetString("ImportFIOAndSnilsParseNodeTypeError", resourceCulture);
            }
        }
        
        public static string ImportFIOAndSnilsParseParamError {
            get {
                return ResourceManager.GetString("ImportFIOAndSnilsParseParamError", resourceCulture);
            }
        }
        
        public static string ImportFIOAndSnilsValidError {
            get {
                return ResourceManager.GetString("ImportFIOAndSnilsValidError", resourceCulture);
            }
        }
        
        public static string ImportFIOAndSnilsValidWarning {
            get {
                return ResourceManager.GetString("ImportFIOAndSnilsValidWarning", resourceCulture);
            }
        }
        
        public static string Info_CanNotRemoveLastDocFromPackage {
            get {
                return ResourceManager.GetString("Info_CanNotRemoveLastDocFromPackage", resourceCulture);
            }
        }
        
        public static string InfoImportFile_DocParse {
            get {
                return ResourceManager.GetString("InfoImportFile_DocParse", resourceCulture);
            }
        }
        
        public static string InfoImportFile_DocParseEnd {
            get {
                return ResourceManager.GetString("InfoImportFile_DocParseEnd", resourceCulture);
            }
        }
        
        public static string InfoImportFile_FilterTemplate {
            get {
                return ResourceManager.GetString("InfoImportFile_FilterTemplate", resourceCulture);
            }
        }
        
        public static string InfoImportFile_Start {
            get {
                return ResourceManager.GetString("InfoImportFile_Start", resourceCulture);
            }
        }
        
        public static string InfoImportFile_Success {
            get {
                return ResourceManager.GetString("InfoImportFile_Success", resourceCulture);
            }
        }
        
        public static string InvalidPfrDepCode {
            get {
                return ResourceManager.GetString("InvalidPfrDepCode", resourceCulture);
            }
        }
        
        public static string InvalidPfrRegNumber {
            get {
                return ResourceManager.GetString("InvalidPfrRegNumber", resourceCulture);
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
        
        public static string ModuleInitStart {
            get {
                return ResourceManager.GetString("ModuleInitStart", resourceCulture);
            }
        }
        
        public static string MsgPFR_HasNewMessages {
            get {
                return ResourceManager.GetString("MsgPFR_HasNewMessages", resourceCulture);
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
        
        public static string NoneMessagesForHandling {
            get {
                return ResourceManager.GetString("NoneMessagesForHandling", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Abonent {
            get {
                return ResourceManager.GetString("ParticipantRole_Abonent", resourceCulture);
            }
        }
        
        public static string ParticipantRole_PFR {
            get {
                return ResourceManager.GetString("ParticipantRole_PFR", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Provider {
            get {
                return ResourceManager.GetString("ParticipantRole_Provider", resourceCulture);
            }
        }
        
        public static string ParticipantRole_Unknown {
            get {
                return ResourceManager.GetString("ParticipantRole_Unknown", resourceCulture);
            }
        }
        
        public static string ParticipantRole_UnknownProvider {
            get {
                return ResourceManager.GetString("ParticipantRole_UnknownProvider", resourceCulture);
            }
        }
        
        public static string PfrAllCountMail {
            get {
                return ResourceManager.GetString("PfrAllCountMail", resourceCulture);
            }
        }
        
        public static string PfrConnectionForCheck {
            get {
                return ResourceManager.GetString("PfrConnectionForCheck", resourceCulture);
            }
        }
        
        public static string PFRConnectionForReceive {
            get {
                return ResourceManager.GetString("PFRConnectionForReceive", resourceCulture);
            }
        }
        
        public static string PfrDepartmentExists {
            get {
                return ResourceManager.GetString("PfrDepartmentExists", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_AbonentInformationAttachment {
            get {
                return ResourceManager.GetString("PFRDocumentType_AbonentInformationAttachment", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ADV_1 {
            get {
                return ResourceManager.GetString("PFRDocumentType_ADV_1", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ADV_10 {
            get {
                return ResourceManager.GetString("PFRDocumentType_ADV_10", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ADV_11 {
            get {
                return ResourceManager.GetString("PFRDocumentType_ADV_11", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ADV_2 {
            get {
                return ResourceManager.GetString("PFRDocumentType_ADV_2", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ADV_3 {
            get {
                return ResourceManager.GetString("PFRDocumentType_ADV_3", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ADV_6_2 {
            get {
                return ResourceManager.GetString("PFRDocumentType_ADV_6_2", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ADV_6_3 {
            get {
                return ResourceManager.GetString("PFRDocumentType_ADV_6_3", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ADV_8 {
            get {
                return ResourceManager.GetString("PFRDocumentType_ADV_8", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_AuthorityNotification {
            get {
                return ResourceManager.GetString("PFRDocumentType_AuthorityNotification", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_CancelAuthorityNotification {
            get {
                return ResourceManager.GetString("PFRDocumentType_CancelAuthorityNotification", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ConnectStatement {
            get {
                return ResourceManager.GetString("PFRDocumentType_ConnectStatement", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_DeliveryNotice {
            get {
                return ResourceManager.GetString("PFRDocumentType_DeliveryNotice", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_DisconnectStatement {
            get {
                return ResourceManager.GetString("PFRDocumentType_DisconnectStatement", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_DSV_pack {
            get {
                return ResourceManager.GetString("PFRDocumentType_DSV_pack", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_DSV_reestr {
            get {
                return ResourceManager.GetString("PFRDocumentType_DSV_reestr", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_FixErrorNotice {
            get {
                return ResourceManager.GetString("PFRDocumentType_FixErrorNotice", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_Letter {
            get {
                return ResourceManager.GetString("PFRDocumentType_Letter", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_LetterAttachment {
            get {
                return ResourceManager.GetString("PFRDocumentType_LetterAttachment", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_None {
            get {
                return ResourceManager.GetString("PFRDocumentType_None", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ODV_1 {
            get {
                return ResourceManager.GetString("PFRDocumentType_ODV_1", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_PreRetirementRequest {
            get {
                return ResourceManager.GetString("PFRDocumentType_PreRetirementRequest", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_PreRetirementResponse {
            get {
                return ResourceManager.GetString("PFRDocumentType_PreRetirementResponse", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_RejectionNotice {
            get {
                return ResourceManager.GetString("PFRDocumentType_RejectionNotice", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_Request {
            get {
                return ResourceManager.GetString("PFRDocumentType_Request", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ReviewResult {
            get {
                return ResourceManager.GetString("PFRDocumentType_ReviewResult", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_RSV_1 {
            get {
                return ResourceManager.GetString("PFRDocumentType_RSV_1", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_RSV_1_2013 {
            get {
                return ResourceManager.GetString("PFRDocumentType_RSV_1_2013", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_RSV_1_2014 {
            get {
                return ResourceManager.GetString("PFRDocumentType_RSV_1_2014", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_RSV_1_2014_Part6 {
            get {
                return ResourceManager.GetString("PFRDocumentType_RSV_1_2014_Part6", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_RSV_1_2015 {
            get {
                return ResourceManager.GetString("PFRDocumentType_RSV_1_2015", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_RSV_1_2015_Part6 {
            get {
                return ResourceManager.GetString("PFRDocumentType_RSV_1_2015_Part6", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_RSV_2 {
            get {
                return ResourceManager.GetString("PFRDocumentType_RSV_2", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_RV_3 {
            get {
                return ResourceManager.GetString("PFRDocumentType_RV_3", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ServerConfirm {
            get {
                return ResourceManager.GetString("PFRDocumentType_ServerConfirm", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SIoRUN {
            get {
                return ResourceManager.GetString("PFRDocumentType_SIoRUN", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SIoVMR {
            get {
                return ResourceManager.GetString("PFRDocumentType_SIoVMR", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SIoZP {
            get {
                return ResourceManager.GetString("PFRDocumentType_SIoZP", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SPV_1 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SPV_1", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SPV_2 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SPV_2", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_1 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_1", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_3 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_3", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_4_1 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_4_1", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_4_2 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_4_2", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_6_1 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_6_1", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_6_2 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_6_2", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_6_3_ADV_6_4 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_6_3_ADV_6_4", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_6_4_ADV_6_5 {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_6_4_ADV_6_5", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_ISH {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_ISH", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_K {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_K", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_KOR {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_KOR", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_M {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_M", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_STAGE {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_STAGE", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_SZV_TD {
            get {
                return ResourceManager.GetString("PFRDocumentType_SZV_TD", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_UnifiedVerificationProtocol {
            get {
                return ResourceManager.GetString("PFRDocumentType_UnifiedVerificationProtocol", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ZPF_CHANGE_NPF {
            get {
                return ResourceManager.GetString("PFRDocumentType_ZPF_CHANGE_NPF", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ZPF_MOVE_FROM_NPF {
            get {
                return ResourceManager.GetString("PFRDocumentType_ZPF_MOVE_FROM_NPF", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ZPF_NOTIFY_NPF {
            get {
                return ResourceManager.GetString("PFRDocumentType_ZPF_NOTIFY_NPF", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ZPF_SELECT_NPF {
            get {
                return ResourceManager.GetString("PFRDocumentType_ZPF_SELECT_NPF", resourceCulture);
            }
        }
        
        public static string PFRDocumentType_ZVUK {
            get {
                return ResourceManager.GetString("PFRDocumentType_ZVUK", resourceCulture);
            }
        }
        
        public static string PfrExchangeCopyException {
            get {
                return ResourceManager.GetString("PfrExchangeCopyException", resourceCulture);
            }
        }
        
        public static string PfrInitError {
            get {
                return ResourceManager.GetString("PfrInitError", resourceCulture);
            }
        }
        
        public static string PfrMailReceive {
            get {
                return ResourceManager.GetString("PfrMailReceive", resourceCulture);
            }
        }
        
        public static string PfrNotFoundMail {
            get {
                return ResourceManager.GetString("PfrNotFoundMail", resourceCulture);
            }
        }
        
        public static string PfrProcessingMail {
            get {
                return ResourceManager.GetString("PfrProcessingMail", resourceCulture);
            }
        }
        
        public static string PoPdFolderError {
            get {
                return ResourceManager.GetString("PoPdFolderError", resourceCulture);
            }
        }
        
        public static string PoPdInitError {
            get {
                return ResourceManager.GetString("PoPdInitError", resourceCulture);
            }
        }
        
        public static string ProtocolHasErrors {
            get {
                return ResourceManager.GetString("ProtocolHasErrors", resourceCulture);
            }
        }
        
        public static string ProtocolInformation {
            get {
                return ResourceManager.GetString("ProtocolInformation", resourceCulture);
            }
        }
        
        public static string Re {
            get {
                return ResourceManager.GetString("Re", resourceCulture);
            }
        }
        
        public static string ReceiveConfirmDocumentIDMismatch {
            get {
                return ResourceManager.GetString("ReceiveConfirmDocumentIDMismatch", resourceCulture);
            }
        }
        
        public static string ReceiveConfirmHasErrors {
            get {
                return ResourceManager.GetString("ReceiveConfirmHasErrors", resourceCulture);
            }
        }
        
        public static string RemoveDocumentExchange {
            get {
                return ResourceManager.GetString("RemoveDocumentExchange", resourceCulture);
            }
        }
        
        public static string RetroAnswer {
            get {
                return ResourceManager.GetString("RetroAnswer", resourceCulture);
            }
        }
        
        public static string RetroAnswerReject {
            get {
                return ResourceManager.GetString("RetroAnswerReject", resourceCulture);
            }
        }
        
        public static string RetroConversion {
            get {
                return ResourceManager.GetString("RetroConversion", resourceCulture);
            }
        }
        
        public static string RetroConvertionReply {
            get {
                return ResourceManager.GetString("RetroConvertionReply", resourceCulture);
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
        
        public static string ScanResultEnum_Clean {
            get {
                return ResourceManager.GetString("ScanResultEnum_Clean", resourceCulture);
            }
        }
        
        public static string ScanResultEnum_ErrorWhileScanning {
            get {
                return ResourceManager.GetString("ScanResultEnum_ErrorWhileScanning", resourceCulture);
            }
        }
        
        public static string ScanResultEnum_Failure {
            get {
                return ResourceManager.GetString("ScanResultEnum_Failure", resourceCulture);
            }
        }
        
        public static string ScanResultEnum_Infected {
            get {
                return ResourceManager.GetString("ScanResultEnum_Infected", resourceCulture);
            }
        }
        
        public static string ScanResultEnum_NonScanned {
            get {
                return ResourceManager.GetString("ScanResultEnum_NonScanned", resourceCulture);
            }
        }
        
        public static string ScanResultEnum_Suspicious {
            get {
                return ResourceManager.GetString("ScanResultEnum_Suspicious", resourceCulture);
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
        
        public static string SnilsCheckSumError {
            get {
                return ResourceManager.GetString("SnilsCheckSumError", resourceCulture);
            }
        }
        
        public static string StartCheckExchange {
            get {
                return ResourceManager.GetString("StartCheckExchange", resourceCulture);
            }
        }
        
        public static string StartCopyExchange {
            get {
                return ResourceManager.GetString("StartCopyExchange", resourceCulture);
            }
        }
        
        public static string StartExchangeSend {
            get {
                return ResourceManager.GetString("StartExchangeSend", resourceCulture);
            }
        }
        
        public static string StartFillCache {
            get {
                return ResourceManager.GetString("StartFillCache", resourceCulture);
            }
        }
        
        public static string StartImportExchange {
            get {
                return ResourceManager.GetString("StartImportExchange", resourceCulture);
            }
        }
        
        public static string StartMessagesHandling {
            get {
                return ResourceManager.GetString("StartMessagesHandling", resourceCulture);
            }
        }
        
        public static string StartSygnAndCryptExchange {
            get {
                return ResourceManager.GetString("StartSygnAndCryptExchange", resourceCulture);
            }
        }
        
        public static string SuccessCopyDocument {
            get {
                return ResourceManager.GetString("SuccessCopyDocument", resourceCulture);
            }
        }
        
        public static string SuccessfullyHandledMessages {
            get {
                return ResourceManager.GetString("SuccessfullyHandledMessages", resourceCulture);
            }
        }
        
        public static string SyncLocked {
            get {
                return ResourceManager.GetString("SyncLocked", resourceCulture);
            }
        }
        
        public static string TooManyMainDocuments {
            get {
                return ResourceManager.GetString("TooManyMainDocuments", resourceCulture);
            }
        }
        
        public static string TransactionHasUnnecessaryFile {
            get {
                return ResourceManager.GetString("TransactionHasUnnecessaryFile", resourceCulture);
            }
        }
        
        public static string TransactionStatus_AwatingToCome {
            get {
                return ResourceManager.GetString("TransactionStatus_AwatingToCome", resourceCulture);
            }
        }
        
        public static string TransactionStatus_AwatingToSend {
            get {
                return ResourceManager.GetString("TransactionStatus_AwatingToSend", resourceCulture);
            }
        }
        
        public static string TransactionStatus_Created {
            get {
                return ResourceManager.GetString("TransactionStatus_Created", resourceCulture);
            }
        }
        
        public static string TransactionStatus_NegativeResult {
            get {
                return ResourceManager.GetString("TransactionStatus_NegativeResult", resourceCulture);
            }
        }
        
        public static string TransactionStatus_Received {
            get {
                return ResourceManager.GetString("TransactionStatus_Received", resourceCulture);
            }
        }
        
        public static string TransactionStatus_Sended {
            get {
                return ResourceManager.GetString("TransactionStatus_Sended", resourceCulture);
            }
        }
        
        public static string TransactionStatus_SendReady {
            get {
                return ResourceManager.GetString("TransactionStatus_SendReady", resourceCulture);
            }
        }
        
        public static string TransactionStatus_Signed {
            get {
                return ResourceManager.GetString("TransactionStatus_Signed", resourceCulture);
            }
        }
        
        public static string TransactionStatus_UnhandledTransaction {
            get {
                return ResourceManager.GetString("TransactionStatus_UnhandledTransaction", resourceCulture);
            }
        }
        
        public static string TransactionType_CERepPackage {
            get {
                return ResourceManager.GetString("TransactionType_CERepPackage", resourceCulture);
            }
        }
        
        public static string TransactionType_CertificateRegistration {
            get {
                return ResourceManager.GetString("TransactionType_CertificateRegistration", resourceCulture);
            }
        }
        
        public static string TransactionType_CertificateRegistrationConfirm {
            get {
                return ResourceManager.GetString("TransactionType_CertificateRegistrationConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_Declaration {
            get {
                return ResourceManager.GetString("TransactionType_Declaration", resourceCulture);
            }
        }
        
        public static string TransactionType_DeclarationConfirm {
            get {
                return ResourceManager.GetString("TransactionType_DeclarationConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_DeliveryNotice {
            get {
                return ResourceManager.GetString("TransactionType_DeliveryNotice", resourceCulture);
            }
        }
        
        public static string TransactionType_ErrorNotification {
            get {
                return ResourceManager.GetString("TransactionType_ErrorNotification", resourceCulture);
            }
        }
        
        public static string TransactionType_FixErrorNotice {
            get {
                return ResourceManager.GetString("TransactionType_FixErrorNotice", resourceCulture);
            }
        }
        
        public static string TransactionType_Information {
            get {
                return ResourceManager.GetString("TransactionType_Information", resourceCulture);
            }
        }
        
        public static string TransactionType_Letter {
            get {
                return ResourceManager.GetString("TransactionType_Letter", resourceCulture);
            }
        }
        
        public static string TransactionType_LetterConfirm {
            get {
                return ResourceManager.GetString("TransactionType_LetterConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_Mailing {
            get {
                return ResourceManager.GetString("TransactionType_Mailing", resourceCulture);
            }
        }
        
        public static string TransactionType_Protocol {
            get {
                return ResourceManager.GetString("TransactionType_Protocol", resourceCulture);
            }
        }
        
        public static string TransactionType_ProtocolConfirm {
            get {
                return ResourceManager.GetString("TransactionType_ProtocolConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_ReceiveConfirm {
            get {
                return ResourceManager.GetString("TransactionType_ReceiveConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_RejectionNotice {
            get {
                return ResourceManager.GetString("TransactionType_RejectionNotice", resourceCulture);
            }
        }
        
        public static string TransactionType_Request {
            get {
                return ResourceManager.GetString("TransactionType_Request", resourceCulture);
            }
        }
        
        public static string TransactionType_RequestConfirm {
            get {
                return ResourceManager.GetString("TransactionType_RequestConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_ResponceConfirm {
            get {
                return ResourceManager.GetString("TransactionType_ResponceConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_Response {
            get {
                return ResourceManager.GetString("TransactionType_Response", resourceCulture);
            }
        }
        
        public static string TransactionType_ReviewResult {
            get {
                return ResourceManager.GetString("TransactionType_ReviewResult", resourceCulture);
            }
        }
        
        public static string TransactionType_ServerConfirm {
            get {
                return ResourceManager.GetString("TransactionType_ServerConfirm", resourceCulture);
            }
        }
        
        public static string TransactionType_UnifiedVerificationProtocol {
            get {
                return ResourceManager.GetString("TransactionType_UnifiedVerificationProtocol", resourceCulture);
            }
        }
        
        public static string TransactionType_Unknown {
            get {
                return ResourceManager.GetString("TransactionType_Unknown", resourceCulture);
            }
        }
        
        public static string TxtErrorWarning {
            get {
                return ResourceManager.GetString("TxtErrorWarning", resourceCulture);
            }
        }
        
        public static string TxtLoadedManually {
            get {
                return ResourceManager.GetString("TxtLoadedManually", resourceCulture);
            }
        }
        
        public static string TxtNotChecked {
            get {
                return ResourceManager.GetString("TxtNotChecked", resourceCulture);
            }
        }
        
        public static string TxtTCInfo {
            get {
                return ResourceManager.GetString("TxtTCInfo", resourceCulture);
            }
        }
        
        public static string TxtUnloadedManually {
            get {
                return ResourceManager.GetString("TxtUnloadedManually", resourceCulture);
            }
        }
        
        public static string Update_CertInstalled {
            get {
                return ResourceManager.GetString("Update_CertInstalled", resourceCulture);
            }
        }
        
        public static string Update_CheckUpdatable {
            get {
                return ResourceManager.GetString("Update_CheckUpdatable", resourceCulture);
            }
        }
        
        public static string Update_ConnectingToServer {
            get {
                return ResourceManager.GetString("Update_ConnectingToServer", resourceCulture);
            }
        }
        
        public static string Update_ConnectionFailed {
            get {
                return ResourceManager.GetString("Update_ConnectionFailed", resourceCulture);
            }
        }
        
        public static string Update_ConnectionsCount {
            get {
                return ResourceManager.GetString("Update_ConnectionsCount", resourceCulture);
            }
        }
        
        public static string Update_ConnectionsNoFoundInDatabase {
            get {
                return ResourceManager.GetString("Update_ConnectionsNoFoundInDatabase", resourceCulture);
            }
        }
        
        public static string Update_NewPFRCertFound {
            get {
                return ResourceManager.GetString("Update_NewPFRCertFound", resourceCulture);
            }
        }
        
        public static string Update_NoPFRCertInfo {
            get {
                return ResourceManager.GetString("Update_NoPFRCertInfo", resourceCulture);
            }
        }
        
        public static string Update_NoPFRUpdateRequired {
            get {
                return ResourceManager.GetString("Update_NoPFRUpdateRequired", resourceCulture);
            }
        }
        
        public static string Update_NoPostServerUpdateRequired {
            get {
                return ResourceManager.GetString("Update_NoPostServerUpdateRequired", resourceCulture);
            }
        }
        
        public static string Update_OperationCompleted {
            get {
                return ResourceManager.GetString("Update_OperationCompleted", resourceCulture);
            }
        }
        
        public static string Update_ParametersUpdated {
            get {
                return ResourceManager.GetString("Update_ParametersUpdated", resourceCulture);
            }
        }
        
        public static string Update_PFRDepartmentNotFound {
            get {
                return ResourceManager.GetString("Update_PFRDepartmentNotFound", resourceCulture);
            }
        }
        
        public static string Update_PostServersNoFoundInDatabase {
            get {
                return ResourceManager.GetString("Update_PostServersNoFoundInDatabase", resourceCulture);
            }
        }
        
        public static string Update_PostServerUpdate {
            get {
                return ResourceManager.GetString("Update_PostServerUpdate", resourceCulture);
            }
        }
        
        public static string Update_PostServerUpdateRequired {
            get {
                return ResourceManager.GetString("Update_PostServerUpdateRequired", resourceCulture);
            }
        }
        
        public static string Update_QueryParams {
            get {
                return ResourceManager.GetString("Update_QueryParams", resourceCulture);
            }
        }
        
        public static string Update_QueryPFRDepartmentByRegNumber {
            get {
                return ResourceManager.GetString("Update_QueryPFRDepartmentByRegNumber", resourceCulture);
            }
        }
        
        public static string Update_QueryPFRDepartmentByRegNumberCaption {
            get {
                return ResourceManager.GetString("Update_QueryPFRDepartmentByRegNumberCaption", resourceCulture);
            }
        }
        
        public static string Update_QueryPFRDepartmentByRegNumberCompleted {
            get {
                return ResourceManager.GetString("Update_QueryPFRDepartmentByRegNumberCompleted", resourceCulture);
            }
        }
        
        public static string Update_QueryPFRDepartmentComleted {
            get {
                return ResourceManager.GetString("Update_QueryPFRDepartmentComleted", resourceCulture);
            }
        }
        
        public static string Update_QueryTSParams {
            get {
                return ResourceManager.GetString("Update_QueryTSParams", resourceCulture);
            }
        }
        
        public static string Update_UpdateCompleted {
            get {
                return ResourceManager.GetString("Update_UpdateCompleted", resourceCulture);
            }
        }
        
        public static string Update_UpdatingPFRDepartment {
            get {
                return ResourceManager.GetString("Update_UpdatingPFRDepartment", resourceCulture);
            }
        }
        
        public static string UpdatesNotFound {
            get {
                return ResourceManager.GetString("UpdatesNotFound", resourceCulture);
            }
        }
        
        public static string ValidateExchangeSuccess {
            get {
                return ResourceManager.GetString("ValidateExchangeSuccess", resourceCulture);
            }
        }
        
        public static string ValidateExchangeTitle {
            get {
                return ResourceManager.GetString("ValidateExchangeTitle", resourceCulture);
            }
        }
        
        public static string WCFMail_InvalidServerCert {
            get {
                return ResourceManager.GetString("WCFMail_InvalidServerCert", resourceCulture);
            }
        }
        
        public static string XmlFolderError {
            get {
                return ResourceManager.GetString("XmlFolderError", resourceCulture);
            }
        }
        
        public static string XmlInitError {
            get {
                return ResourceManager.GetString("XmlInitError", resourceCulture);
            }
        }
    }
}
