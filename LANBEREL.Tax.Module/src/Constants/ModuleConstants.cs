/*
 * Holds module-wide string keys for background work items, each value prefixed with "tax:", and
 * two height values for list rows.
 */
namespace LANBEREL.Tax.Module.Constants
{
    public static class ModuleConstants
    {
        /// <summary>
        /// Рабочий элемент по обновлению настроек подключений
        /// </summary>
        public const string TaxConnectionsSettingsUpdateWorkName = "tax:TaxConnectionsSettingsUpdateWorkName";

        /// <summary>
        /// Рабочий элемент по обновлению шаблонов
        /// </summary>
        public const string TaxTemplatesUpdateWorkName = "tax:TaxTemplatesUpdateWorkName";

        public const double ExchangeInListHeight = 28d;
        public const double DirtyInListHeight    = 70d;

        /// <summary>
        /// Unlike the const keys above, these three are non-readonly static fields, so any code can
        /// reassign them at run time and they are not compile-time constants.
        /// </summary>
        public static string CollectReportingDataWorkName        = "tax:CollectReportingDataWorkName";

        public static string MailBackgroundWorkName              = "tax:MailBackgroundWorkName";
        public static string IncomingRequipmentsDemoWorkName     = "tax:IncomingRequipmentsDemoWorkName";
    }
}
