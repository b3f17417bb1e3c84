using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Module.Views.EdoReportingManagementViewEnums
{
    /// <summary>
    /// имена частей Страницы Просмотра Отчетности
    /// </summary>
    public enum EdoPagePartsNames
    {
        /// <summary>
        /// Пустое значение
        /// </summary>
        [StringValue("None")]
        None = 0,

        /// <summary>
        /// Список документов
        /// </summary>
        [StringValue(@"Список документов")]
        DocumentsListPart = 1,

        /// <summary>
        /// Отправка письма
        /// </summary>
        [StringValue(@"Отправка письма")]
        SendMessagePart = 2,
        /// <summary>
        /// Кнопка настроек списка документов всех организаций
        /// </summary>
        [StringValue(@"Кнопка настроек")]
        SettingsButton = 3

    }
}
