namespace LANBEREL.Tax.Transport.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ресурсов (.resx) и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREL.Tax.Transport.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на text/html.
        /// </summary>
        internal static string ContentType_Html {
            get {
                return ResourceManager.GetString("ContentType_Html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на image/jpeg.
        /// </summary>
        internal static string ContentType_Jpeg {
            get {
                return ResourceManager.GetString("ContentType_Jpeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/vnd.ms-excel.
        /// </summary>
        internal static string ContentType_MsExcel {
            get {
                return ResourceManager.GetString("ContentType_MsExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/msword.
        /// </summary>
        internal static string ContentType_MsWord {
            get {
                return ResourceManager.GetString("ContentType_MsWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/vnd.oasis.opendocument.spreadsheet.
        /// </summary>
        internal static string ContentType_OdfSpreadsheet {
            get {
                return ResourceManager.GetString("ContentType_OdfSpreadsheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/vnd.oasis.opendocument.text.
        /// </summary>
        internal static string ContentType_OdfText {
            get {
                return ResourceManager.GetString("ContentType_OdfText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.
        /// </summary>
        internal static string ContentType_OxmlSpreadsheet {
            get {
                return ResourceManager.GetString("ContentType_OxmlSpreadsheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/vnd.openxmlformats-officedocument.wordprocessingml.document.
        /// </summary>
        internal static string ContentType_OxmlWord {
            get {
                return ResourceManager.GetString("ContentType_OxmlWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/pdf.
        /// </summary>
        internal static string ContentType_Pdf {
            get {
                return ResourceManager.GetString("ContentType_Pdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на text/plain; CHARSET=utf-16.
        /// </summary>
        internal static string ContentType_Plain1251 {
            get {
                return ResourceManager.GetString("ContentType_Plain1251", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на text/plain; CHARSET=866.
        /// </summary>
        internal static string ContentType_Plain866 {
            get {
                return ResourceManager.GetString("ContentType_Plain866", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/rtf.
        /// </summary>
        internal static string ContentType_Rtf {
            get {
                return ResourceManager.GetString("ContentType_Rtf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на image/tiff.
        /// </summary>
        internal static string ContentType_Tiff {
            get {
                return ResourceManager.GetString("ContentType_Tiff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/octet-stream.
        /// </summary>
        internal static string ContentType_Unknown {
            get {
                return ResourceManager.GetString("ContentType_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на application/xml.
        /// </summary>
        internal static string ContentType_Xml {
            get {
                return ResourceManager.GetString("ContentType_Xml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на При расшифровании файла пакета произошла ошибка..
        /// </summary>
        internal static string Context_DecryptPackageFile {
            get {
                return ResourceManager.GetString("Context_DecryptPackageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на При зашифровании файла пакета произошла ошибка..
        /// </summary>
        internal static string Context_EncryptPackageFile {
            get {
                return ResourceManager.GetString("Context_EncryptPackageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Распаковка файла из документа..
        /// </summary>
        internal static string Context_FileUnwrap {
            get {
                return ResourceManager.GetString("Context_FileUnwrap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Не удалось найти сертификат для подписи..
        /// </summary>
        internal static string Context_FindCert {
            get {
                return ResourceManager.GetString("Context_FindCert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Не удалось найти упаковщик для обработки документа..
        /// </summary>
        internal static string Context_FindPackager {
            get {
                return ResourceManager.GetString("Context_FindPackager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Не удалось найти обработчик пакетов для обработки обмена..
        /// </summary>
        internal static string Context_FindTransactionHandler {
            get {
                return ResourceManager.GetString("Context_FindTransactionHandler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ошибка при разборе сообщения..
        /// </summary>
        internal static string Context_MimeParse {
            get {
                return ResourceManager.GetString("Context_MimeParse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ошибка в процессе разбора структуры пакета..
        /// </summary>
        internal static string Context_PackageParse {
            get {
                return ResourceManager.GetString("Context_PackageParse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Отправка отчетности.
        /// </summary>
        internal static string Context_Packaging {
            get {
                return ResourceManager.GetString("Context_Packaging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ошибка в процессе обработки документа с типом {0}..
        /// </summary>
        internal static string Context_ProcurationAdd {
            get {
                return ResourceManager.GetString("Context_ProcurationAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ошибка при формировании электронной подписи..
        /// </summary>
        internal static string Context_SignCreate {
            get {
                return ResourceManager.GetString("Context_SignCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на При распаковке файла пакета произошла ошибка..
        /// </summary>
        internal static string Context_UnzipPackageFile {
            get {
                return ResourceManager.GetString("Context_UnzipPackageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Проверка пакета (первая попытка)..
        /// </summary>
        internal static string Context_ValidatePackage1 {
            get {
                return ResourceManager.GetString("Context_ValidatePackage1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Тип документа &apos;{0}&apos; не может быть упакован, тип ожидаемого документа &apos;{1}&apos;.
        /// </summary>
        internal static string Err_CantPackIonQuery {
            get {
                return ResourceManager.GetString("Err_CantPackIonQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Сертификат {0} не найден для подписи документов.
        /// </summary>
        internal static string ErrCertNotFound {
            get {
                return ResourceManager.GetString("ErrCertNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Сертификат, указанный в настройках ({0}) для подписи документов типа {1}, не найден..
        /// </summary>
        internal static string ErrCertWithRoleNotFound {
            get {
                return ResourceManager.GetString("ErrCertWithRoleNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Количество документов из описания обмена не соответствует количеству файлов в пакете..
        /// </summary>
        internal static string ErrDescriptionFilesCountMismatch {
            get {
                return ResourceManager.GetString("ErrDescriptionFilesCountMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Не найден подходящий упаковщик для обработки документа типа {0}.
        /// </summary>
        internal static string ErrNoPackagerForDocument {
            get {
                return ResourceManager.GetString("ErrNoPackagerForDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Не найден подходящий обработчик пакетов для обработки обмена типа {0}.
        /// </summary>
        internal static string ErrNoTransactionHandlerForExchange {
            get {
                return ResourceManager.GetString("ErrNoTransactionHandlerForExchange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Без обработчика пакетов обработка обмена типа {0} невозможна.
        /// </summary>
        internal static string ErrNoTransactionHandlersForExchange {
            get {
                return ResourceManager.GetString("ErrNoTransactionHandlersForExchange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на {0}: {1}.
        /// </summary>
        internal static string ErrorTemplate {
            get {
                return ResourceManager.GetString("ErrorTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Невозможно определить тип обмена в описании передаваемых даннвых.
        /// </summary>
        internal static string ErrUnknownExchange {
            get {
                return ResourceManager.GetString("ErrUnknownExchange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Невозможно определить тип транзакции, потерянной при операциях с файлом пакета..
        /// </summary>
        internal static string ErrUnknownTransaction {
            get {
                return ResourceManager.GetString("ErrUnknownTransaction", resourceCulture);
            }
        }

        /// <summary>
        ///   Поиск локализованной строки, похожей на Письмо с закрытыми ключами.
        /// </summary>
        internal static string ExchangeType_AbonentLetter {
            get {
                return ResourceManager.GetString("ExchangeType_AbonentLetter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Декларация.
        /// </summary>
        internal static string ExchangeType_Declaration {
            get {
                return ResourceManager.GetString("ExchangeType_Declaration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Рассылка.
        /// </summary>
        internal static string ExchangeType_Distribution {
            get {
                return ResourceManager.GetString("ExchangeType_Distribution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Сообщение об ошибке.
        /// </summary>
        internal static string ExchangeType_Error {
            get {
                return ResourceManager.GetString("ExchangeType_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Рассылка.
        /// </summary>
        internal static string ExchangeType_GroupDistribution {
            get {
                return ResourceManager.GetString("ExchangeType_GroupDistribution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Информационное сообщение.
        /// </summary>
        internal static string ExchangeType_InfSoob {
            get {
                return ResourceManager.GetString("ExchangeType_InfSoob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Запрос информации о своих документах.
        /// </summary>
        internal static string ExchangeType_Ion {
            get {
                return ResourceManager.GetString("ExchangeType_Ion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Письмо инспектору.
        /// </summary>
        internal static string ExchangeType_TaxLetter {
            get {
                return ResourceManager.GetString("ExchangeType_TaxLetter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Неизвестное сообщение.
        /// </summary>
        internal static string ExchangeType_Unknown {
            get {
                return ResourceManager.GetString("ExchangeType_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Не запущен сервис, выполняющий упаковку и распаковку пакетов.
        /// </summary>
        internal static string Facade469NotImplemented {
            get {
                return ResourceManager.GetString("Facade469NotImplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Абонент.
        /// </summary>
        internal static string ParticipantRole_Abonent {
            get {
                return ResourceManager.GetString("ParticipantRole_Abonent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Банк.
        /// </summary>
        internal static string ParticipantRole_Bank {
            get {
                return ResourceManager.GetString("ParticipantRole_Bank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Удостоверяющий центр.
        /// </summary>
        internal static string ParticipantRole_CA {
            get {
                return ResourceManager.GetString("ParticipantRole_CA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Специализированный оператор.
        /// </summary>
        internal static string ParticipantRole_SpecOp {
            get {
                return ResourceManager.GetString("ParticipantRole_SpecOp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на АСК НДС-2.
        /// </summary>
        internal static string ParticipantRole_Tax {
            get {
                return ResourceManager.GetString("ParticipantRole_Tax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Неизвестная роль.
        /// </summary>
        internal static string ParticipantRole_Unknown {
            get {
                return ResourceManager.GetString("ParticipantRole_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Выбранный сертификат не является квалифицированным или не составлен по requestForCert..
        /// </summary>
        internal static string SignCreate_CertNotQualified {
            get {
                return ResourceManager.GetString("SignCreate_CertNotQualified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Абонент.
        /// </summary>
        internal static string SignerRole_Abonent {
            get {
                return ResourceManager.GetString("SignerRole_Abonent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Банк.
        /// </summary>
        internal static string SignerRole_Bank {
            get {
                return ResourceManager.GetString("SignerRole_Bank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Удостоверяющий центр.
        /// </summary>
        internal static string SignerRole_CA {
            get {
                return ResourceManager.GetString("SignerRole_CA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Оператор.
        /// </summary>
        internal static string SignerRole_SpecOp {
            get {
                return ResourceManager.GetString("SignerRole_SpecOp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на АСК НДС-2.
        /// </summary>
        internal static string SignerRole_Tax {
            get {
                return ResourceManager.GetString("SignerRole_Tax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Неизвестная роль.
        /// </summary>
        internal static string SignerRole_Unknown {
            get {
                return ResourceManager.GetString("SignerRole_Unknown", resourceCulture);
            }
        }
    }
}
