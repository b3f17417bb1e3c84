using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Tax.LogicLayer.Constants
{
    /// <summary>
    /// имена параметров конфигурации
    /// </summary>
    public class TaxSettingsNames : SettingsNames
    {
        /// <summary>
        /// название, хранящее информацию по получателям писем из режима обработки декларации (tax:TaxDepartmentsMailInfo)
        /// </summary>
        public const string TaxDepartmentsMailInfo = "tax:TaxDepartmentsMailInfo";

        /// <summary>
        /// название, хранящее информацию, определяющую необходимость автоматической простановки маршрута при импорте 
        /// (tax:AutoAddRouteInImport)
        /// </summary>
        public const string AutoAddRouteInImport = "tax:AutoAddRouteInImport";

        /// <summary>
        /// Параметр, отвечающий за необходимость синхронизации через почтовый сервер партнёра 
        /// (tax:PostServerEmail)
        /// </summary>
        public const string PostServerEmail = "tax:PostServerEmail";

        /// <summary>
        /// Название параметра конфигурации, отвечающего за отображение диалога подтверждения перед установкой/снятием флага "Получено"
        /// </summary>
        public const string CheckAsViewedAcceptConfirm = "tax:CheckAsViewedAcceptConfirm";
        /// <summary>
        /// Read under the same "tax:" prefix as the other settings in this class, so this key must
        /// keep that prefix to be found with them. It sits next to the accept-confirm flag and
        /// belongs to the same "received" check; its meaning comes only from where it is read.
        /// </summary>
        public const string CheckAsViewedAcceptNote = "tax:CheckAsViewedAcceptNote";
        /// <summary>
        /// A third key of the "received" check group. Like the two above it, renaming the string
        /// breaks any value already stored under it, because this constant is only the lookup name.
        /// </summary>
        public const string CheckAsViewedSentDateConfirm = "tax:CheckAsViewedSentDateConfirm";

        /// <summary>
        /// Параметр конфигурации - Включает режим выгрузки пакетов с wrongtag для ошибки 693  
        /// </summary>
        public const string DistortPackages693 = "tax:DistortPackages693";

        /// <summary>
        /// Thumbprint сертификата
        /// </summary>
        public const string GPR3Thumbprint = "tax:GPR3Thumbprint";

        /// <summary>
        /// Максимальный размер файла в группах НДС (Мб) для разделения заархивирумехо на файлы 
        /// (tax:MaxNdsGroupSizeMB)
        /// </summary>
        public const string MaxNdsGroupSizeMB = "tax:MaxNdsGroupSizeMB";

        /// <summary>
        /// Версия конфигурационного файла источников данных отчетности
        /// </summary>
        public const string ReportingDataManageConfigVersion = "tax:ReportingDataManageConfigVersion";

        /// <summary>
        ///Режим отображения рабочей области 
        /// </summary>
        public const string TreeGroupMode = "tax:TreeGroupMode";

        /// <summary>
        /// Флаг: может ли отображаться в экране про подтверждении информация о налогоплательщике?
        /// </summary>
        public const string CanShowTaxpayerInfoInConfirm = "tax:CanShowTaxpayerInfoInConfirm";

        /// <summary>
        /// Метка зашифрованого алгоритма расчёта контрольного числа
        /// </summary>
        public const string VGTRKKOPMark = "tax:VGTRKKOPMark";

        /// <summary>
        /// Флаг: скрывать выгрузки
        /// </summary>
        public const string HideDistributions = "tax:HideDistributions";

        /// <summary>
        /// Сервер для почты
        /// </summary>
        public new const string PostServerHost = "inf:PostServerHost";

        /// <summary>
        /// Порт для почты
        /// </summary>
        public new const string PostServerPort = "inf:PostServerWcfPort";

        /// <summary>
        /// Флаг: алгоритм подписания
        /// </summary>
        public const string InventoryAttachmentSignMode = "tax:InventoryAttachmentSignMode";
    }
}
