namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет настройки страницы с документами
    /// </summary>
    public interface IPageWithDocumentsSettings: ISwitchedPageSettings
    {
        /// <summary>
        /// Получает или устанавливает признак отображения колонки "Автор"
        /// </summary>
        bool ShowCompany { get; set; }

        /// <summary>
        /// Получает или устанавливает признак отображения колонки "Дата"
        /// </summary>
        bool ShowDate { get; set; }

        /// <summary>
        /// Получает или устанавливает признак отображения колонки "Тип"
        /// </summary>
        bool ShowName { get; set; }

        /// <summary>
        /// Получает или устанавливает признак отображения колонки "Состояние"
        /// </summary>
        bool ShowState { get; set; }

        /// <summary>
        /// Получает или устанавливает признак отображения списка
        /// </summary>
        bool ShowList { get; set; }
    }
}
