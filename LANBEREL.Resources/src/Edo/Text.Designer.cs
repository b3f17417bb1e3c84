namespace LANBEREL.Resources.Edo {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или заново постройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Text {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Text() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREL.Resources.Edo.Text", typeof(Text).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        /// <summary>
        ///   Looks up a localized string similar to Отсутствует сертификат идентификации абонента в тегах Subject и Authentication..
        /// </summary>
        public static string AbonentIdentifireErrro {
            get {
                return ResourceManager.GetString("AbonentIdentifireErrro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Диспетчеризация.
        /// </summary>
        public static string Context_Dispatch {
            get {
                return ResourceManager.GetString("Context_Dispatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Поиск сертификата операторов ЭДО.
        /// </summary>
        public static string Context_FindCert {
            get {
                return ResourceManager.GetString("Context_FindCert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Валидация MessageBody.
        /// </summary>
        public static string Context_MessageValidation {
            get {
                return ResourceManager.GetString("Context_MessageValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обмен сообщениями завершен.
        /// </summary>
        public static string CreateExchangeActivity_End {
            get {
                return ResourceManager.GetString("CreateExchangeActivity_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Составление пакетов."Отправка ElectronicDocuments".
        /// </summary>
        public static string CreateExchangeActivity_Start {
            get {
                return ResourceManager.GetString("CreateExchangeActivity_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сообщение {0} (внутренний номер: {1}, тип: {2}) сформировано..
        /// </summary>
        public static string CreateMessageActivity_MessageCreated {
            get {
                return ResourceManager.GetString("CreateMessageActivity_MessageCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Пакет из {0} сообщения(й) сформирован..
        /// </summary>
        public static string CreateMessageActivity_PackageCreated {
            get {
                return ResourceManager.GetString("CreateMessageActivity_PackageCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ удален.
        /// </summary>
        public static string DocumentRemoved {
            get {
                return ResourceManager.GetString("DocumentRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to В сообщении {0} отсутствует вложение..
        /// </summary>
        public static string Err_AttachmentMissing {
            get {
                return ResourceManager.GetString("Err_AttachmentMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сообщение {0} содержит несколько элементов TopX_MessageRefID?.
        /// </summary>
        public static string Err_MoreThenOneTopXMessageID {
            get {
                return ResourceManager.GetString("Err_MoreThenOneTopXMessageID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to В сообщении {0} должен быть только один файл вложения..
        /// </summary>
        public static string Err_NotOneAttachment {
            get {
                return ResourceManager.GetString("Err_NotOneAttachment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сообщение {0} не содержит содержит TopX_MessageRefID?.
        /// </summary>
        public static string Err_NoXMessageID {
            get {
                return ResourceManager.GetString("Err_NoXMessageID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The &apos;{0}&apos; role certificate was not found for operator &apos;{1}&apos;, message cannot be sealed..
        /// </summary>
        public static string ErrCertWithRoleNotFound {
            get {
                return ResourceManager.GetString("ErrCertWithRoleNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Достигнут лимит количества подключений в зависимости от статуса подключения обновить статус на стороне сервера.
        /// </summary>
        public static string ErrConnectionIsLimited_External {
            get {
                return ResourceManager.GetString("ErrConnectionIsLimited_External", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Попытка создания дополнительного соединения со статусом {0}. Отменено так как нраметр Allow.CreateMultipleConnections регистра Settings.SpecOp установлен в значении No..
        /// </summary>
        public static string ErrConnectionIsLimited_Internal {
            get {
                return ResourceManager.GetString("ErrConnectionIsLimited_Internal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Необходимо заключить регламент..
        /// </summary>
        public static string ErrConnectionMustBeJoinedToReglament {
            get {
                return ResourceManager.GetString("ErrConnectionMustBeJoinedToReglament", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отсутствует сертификат организации для &apos;{0}&apos; с режимом &apos;{1}&apos;..
        /// </summary>
        public static string ErrContrAgentCertNotFound {
            get {
                return ResourceManager.GetString("ErrContrAgentCertNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка создания DocumentExchange.
        /// </summary>
        public static string ErrCreateDocumentExchange {
            get {
                return ResourceManager.GetString("ErrCreateDocumentExchange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка создания группы DocumentExchange.
        /// </summary>
        public static string ErrCreateGroupDocumentExchange {
            get {
                return ResourceManager.GetString("ErrCreateGroupDocumentExchange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to В документе &apos;{0}&apos; не задано подключение к оператору ЭДО.
        /// </summary>
        public static string ErrDocumentsNoRelatedWithConnection {
            get {
                return ResourceManager.GetString("ErrDocumentsNoRelatedWithConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нельзя одновременно отправлять документы &apos;{0}&apos; разных подключений.
        /// </summary>
        public static string ErrDocumentsRelatedWithMultipleConnections {
            get {
                return ResourceManager.GetString("ErrDocumentsRelatedWithMultipleConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Во время обработки сообщения Mail произошла ошибка..
        /// </summary>
        public static string ErrMailActivity {
            get {
                return ResourceManager.GetString("ErrMailActivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неверный документ обработчика уточняющих документов, он отличается от декларации!.
        /// </summary>
        public static string ErrNoteOfClarificationProcessorNotDeclaration {
            get {
                return ResourceManager.GetString("ErrNoteOfClarificationProcessorNotDeclaration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обнаружены не обработенные сообщения, связанные с организацией.
        ///Невозможно удалить сведения об организации..
        /// </summary>
        public static string ErrRemoveContrAgentHasExchanges {
            get {
                return ResourceManager.GetString("ErrRemoveContrAgentHasExchanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обмен не выполнен ..
        /// </summary>
        public static string ExportAbort {
            get {
                return ResourceManager.GetString("ExportAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Укажите каталог для экспорта..
        /// </summary>
        public static string ExportSaveDialogTitle {
            get {
                return ResourceManager.GetString("ExportSaveDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обмен сообщениями на с оператором успешно завершен..
        /// </summary>
        public static string ExportSuccess {
            get {
                return ResourceManager.GetString("ExportSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Есть новые сообщения.
        /// </summary>
        public static string HasNewMail {
            get {
                return ResourceManager.GetString("HasNewMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to У Вас есть новые сообщения оператора ЭДО..
        /// </summary>
        public static string HasNewMessages {
            get {
                return ResourceManager.GetString("HasNewMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Импортировать организацию по сертификату..
        /// </summary>
        public static string ImportConnectionByCert {
            get {
                return ResourceManager.GetString("ImportConnectionByCert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Организация импортирована..
        /// </summary>
        public static string ImportConnectionByCertIsSuccess {
            get {
                return ResourceManager.GetString("ImportConnectionByCertIsSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Имя: {0} {1} {2}.
        /// </summary>
        public static string LegalInfoIndividualNameFormat {
            get {
                return ResourceManager.GetString("LegalInfoIndividualNameFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Декларация о присоединении не подписана. Обработка не выполнена..
        /// </summary>
        public static string MailExchange_DeclOfAccessionNotSigned {
            get {
                return ResourceManager.GetString("MailExchange_DeclOfAccessionNotSigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обмен сообщениями с оператором &quot;{0}&quot; успешно завершен.
        /// </summary>
        public static string MailExchange_MessageReceiveFinished {
            get {
                return ResourceManager.GetString("MailExchange_MessageReceiveFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправлено {0} сообщений из {1}.
        /// </summary>
        public static string MailExchange_MessageSendFinished {
            get {
                return ResourceManager.GetString("MailExchange_MessageSendFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправка сообщения &quot;{0}&quot; типа &quot;{1}&quot; id: {2} .
        /// </summary>
        public static string MailExchange_MessageSending {
            get {
                return ResourceManager.GetString("MailExchange_MessageSending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сообщений для отправки: {0}.
        /// </summary>
        public static string MailExchange_MessagesToSend {
            get {
                return ResourceManager.GetString("MailExchange_MessagesToSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка сообщений для подключения &quot;{0}&quot; :.
        /// </summary>
        public static string MailExchange_UseConnection {
            get {
                return ResourceManager.GetString("MailExchange_UseConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка сообщения &quot;{0}&quot; типа &quot;{1}&quot; id {2} .
        /// </summary>
        public static string MailProcess_MessageProcessing {
            get {
                return ResourceManager.GetString("MailProcess_MessageProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сообщений для обработки: {0}.
        /// </summary>
        public static string MailProcess_MessagesToProcess {
            get {
                return ResourceManager.GetString("MailProcess_MessagesToProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка сообщений для подключения &quot;{0}&quot; завершена :.
        /// </summary>
        public static string MailProcess_ProcessingFinished {
            get {
                return ResourceManager.GetString("MailProcess_ProcessingFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Начата обработка сообщений для подключения &quot;{0}&quot; ID: {1} :.
        /// </summary>
        public static string MailProcess_ProcessingStated {
            get {
                return ResourceManager.GetString("MailProcess_ProcessingStated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Превышен максимально допустимый общий размер вложений для документа.
        /// </summary>
        public static string MaxAttachSizeExceeded {
            get {
                return ResourceManager.GetString("MaxAttachSizeExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Регистрируем регламентные задания.
        /// </summary>
        public static string ModuleInitStart {
            get {
                return ResourceManager.GetString("ModuleInitStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отсутствует содержимое файла..
        /// </summary>
        public static string NoFileContent {
            get {
                return ResourceManager.GetString("NoFileContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не найден сертификат оператора &apos;{0}&apos; сообщений, пересылаемых в составе транспортного пакета ЭДО.
        /// </summary>
        public static string OperatorCertificateNotFound {
            get {
                return ResourceManager.GetString("OperatorCertificateNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нет загрузчика для документа &apos;{0}&apos;.
        /// </summary>
        public static string PackageBuilderNotFound {
            get {
                return ResourceManager.GetString("PackageBuilderNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка документов заключения регламента.Запрос присоединения..
        /// </summary>
        public static string ProcessingReglamentJoinRequest {
            get {
                return ResourceManager.GetString("ProcessingReglamentJoinRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сообщений для получения: {0}.
        /// </summary>
        public static string ReceiveMailActivity_MessagesToReceive {
            get {
                return ResourceManager.GetString("ReceiveMailActivity_MessagesToReceive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Получение сообщения &quot;{0}&quot; id {1} завершено.
        /// </summary>
        public static string ReceiveMailActivity_ReceiveMessageEnd {
            get {
                return ResourceManager.GetString("ReceiveMailActivity_ReceiveMessageEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Начато получение сообщения &quot;{0}&quot; id {1}.
        /// </summary>
        public static string ReceiveMailActivity_ReceiveMessageStart {
            get {
                return ResourceManager.GetString("ReceiveMailActivity_ReceiveMessageStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ помечен на удаление.
        /// </summary>
        public static string RemoveDocument {
            get {
                return ResourceManager.GetString("RemoveDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Подписание документа завершено..
        /// </summary>
        public static string SignDocumentExchangeActivity_EndSign {
            get {
                return ResourceManager.GetString("SignDocumentExchangeActivity_EndSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Подписание документа &apos;{0}&apos; ({1}).
        /// </summary>
        public static string SignDocumentExchangeActivity_StartSign {
            get {
                return ResourceManager.GetString("SignDocumentExchangeActivity_StartSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вы действительно хотите обменяться с оператором ЭДО?.
        /// </summary>
        public static string StartExchangeMail {
            get {
                return ResourceManager.GetString("StartExchangeMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Начата обработка списка операторов ЭДО.
        /// </summary>
        public static string StartFillCache {
            get {
                return ResourceManager.GetString("StartFillCache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Будет выполнено подтверждение ознакомления с документом.
        /// </summary>
        public static string StartSignAccept {
            get {
                return ResourceManager.GetString("StartSignAccept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Будет выполнено отклонение документа.
        /// </summary>
        public static string StartSignReject {
            get {
                return ResourceManager.GetString("StartSignReject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Синхронизация заблокирована администратором.
        /// </summary>
        public static string SyncLocked {
            get {
                return ResourceManager.GetString("SyncLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ принят.
        /// </summary>
        public static string TransactionStatus_Accepted {
            get {
                return ResourceManager.GetString("TransactionStatus_Accepted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ожидается подтверждение.
        /// </summary>
        public static string TransactionStatus_Awaiting {
            get {
                return ResourceManager.GetString("TransactionStatus_Awaiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сообщение отправлено.
        /// </summary>
        public static string TransactionStatus_Commited {
            get {
                return ResourceManager.GetString("TransactionStatus_Commited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ создан.
        /// </summary>
        public static string TransactionStatus_Created {
            get {
                return ResourceManager.GetString("TransactionStatus_Created", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ содержит ошибки.
        /// </summary>
        public static string TransactionStatus_Error {
            get {
                return ResourceManager.GetString("TransactionStatus_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ на подписании.
        /// </summary>
        public static string TransactionStatus_InProcess {
            get {
                return ResourceManager.GetString("TransactionStatus_InProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ на подписании.
        /// </summary>
        public static string TransactionStatus_Packed {
            get {
                return ResourceManager.GetString("TransactionStatus_Packed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ отправлен.
        /// </summary>
        public static string TransactionStatus_Sended {
            get {
                return ResourceManager.GetString("TransactionStatus_Sended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ подписан.
        /// </summary>
        public static string TransactionStatus_Signed {
            get {
                return ResourceManager.GetString("TransactionStatus_Signed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Синхронизируем подключения с оператором ЭДО.
        /// </summary>
        public static string UpdateConnections {
            get {
                return ResourceManager.GetString("UpdateConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Получено настроек: {0}.
        /// </summary>
        public static string UpdateConnectionSettingsActivity_End {
            get {
                return ResourceManager.GetString("UpdateConnectionSettingsActivity_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Получение настроек подключения..
        /// </summary>
        public static string UpdateConnectionSettingsActivity_Start {
            get {
                return ResourceManager.GetString("UpdateConnectionSettingsActivity_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка запроса на уточнение. Входящий документ: {0} (вн. номер: {1}, вид документа: {2}), исходный документ не найден..
        /// </summary>
        public static string UpdateContrPartiesActivity_End {
            get {
                return ResourceManager.GetString("UpdateContrPartiesActivity_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка запроса на уточнение. Входящий документ: {0} (вн. номер: {1}, вид документа: {2}), исходный документ: {3} (вн. номер: {4}, вид документа: {5}).
        /// </summary>
        public static string UpdateContrPartiesActivity_Progress {
            get {
                return ResourceManager.GetString("UpdateContrPartiesActivity_Progress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запуск обработки запросов на уточнение. Входящий документ: {0} (вн. номер: {1}, вид документа: {2}).
        /// </summary>
        public static string UpdateContrPartiesActivity_Start {
            get {
                return ResourceManager.GetString("UpdateContrPartiesActivity_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сохранение &уточнение данных подключения&.
        /// </summary>
        public static string UpdateSpecopSettingsActivity_Execute {
            get {
                return ResourceManager.GetString("UpdateSpecopSettingsActivity_Execute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Есть новая версия набора спецопов..
        /// </summary>
        public static string UpdateSpecopSettingsActivity_HasUpdates {
            get {
                return ResourceManager.GetString("UpdateSpecopSettingsActivity_HasUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Проверка версии набора спецопов..
        /// </summary>
        public static string UpdateSpecopSettingsActivity_Start {
            get {
                return ResourceManager.GetString("UpdateSpecopSettingsActivity_Start", resourceCulture);
            }
        }
    }
}
