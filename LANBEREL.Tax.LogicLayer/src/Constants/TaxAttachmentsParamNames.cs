namespace LANBEREL.Tax.LogicLayer.Constants
{
    /// <summary>
    /// Параметры для вкладок вложений
    /// </summary>
    public class TaxAttachmentsParamNames
    {
        /// <summary>
        /// выбраные вля вывода вложения
        /// </summary>
        public const string Document = "TaxAttachmentsParamNames:Document";

        /// <summary>
        /// допустимые типы контента для создаваемого вложения
        /// </summary>
        public const string AllowedContentTypes = "TaxAttachmentsParamNames:AllowedContentTypes";

        /// <summary>
        /// фабрика методов для получения колонки
        /// </summary>
        public const string HostFactory = "TaxAttachmentsParamNames:HostFactory";

        /// <summary>
        /// для варианта вложения (описание файла вложения)
        /// </summary>
        public const string AttachmentInfo = "TaxAttachmentsParamNames:AttachmentInfo";

        /// <summary>
        /// выполняемое действие
        /// </summary>
        public const string ContinueAction = "TaxAttachmentsParamNames:ContinueAction";

        /// <summary>
        /// менеджер регионов
        /// </summary>
        public const string RegionManager = "TaxAttachmentsParamNames:RegionManager";

        /// <summary>
        /// агрегатор событий
        /// </summary>
        public const string EventAggregator = "TaxAttachmentsParamNames:EventAggregator";

        /// <summary>
        /// фасад транспорта
        /// </summary>
        public const string TransportFacade = "TaxAttachmentsParamNames:TransportFacade";

        /// <summary>
        /// сервис определения значений параметров
        /// </summary>
        public const string SearchParamEngineService = "TaxAttachmentsParamNames:SearchParamEngineService";

        /// <summary>
        /// сервис по работе с типами контента
        /// </summary>
        public const string ContentTypeService = "TaxAttachmentsParamNames:ContentTypeService";

        /// <summary>
        /// режим просмотра
        /// </summary>
        public const string ViewMode = "TaxAttachmentsParamNames:ViewMode";

        /// <summary>
        /// вложение
        /// </summary>
        public const string Attachment = "TaxAttachmentsParamNames:Attachment";

        /// <summary>
        /// вложения
        /// </summary>
        public const string Attachments = "TaxAttachmentsParamNames:Attachments";

        /// <summary>
        /// Подтвердить действие
        /// </summary>
        public const string ConfirmAction = "TaxAttachmentsParamNames:ConfirmAction";

        /// <summary>
        /// Информационный метод
        /// </summary>
        public const string InfoAction = "TaxAttachmentsParamNames:InfoAction";

        /// <summary>
        /// Сервис работы с картинками
        /// </summary>
        public const string WorkWithImageService = "TaxAttachmentsParamNames:WorkWithImageService";

        /// <summary>
        /// Действие сохраниения документа
        /// </summary>
        public const string SaveDocumentAction = "TaxAttachmentsParamNames:SaveDocumentAction";

        /// <summary>
        /// Логгер
        /// </summary>
        public const string Logger = "TaxAttachmentsParamNames:Logger";
    }
}
