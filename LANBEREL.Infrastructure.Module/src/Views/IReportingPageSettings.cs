namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Предоставляет настройки страницы для отчетов
    /// </summary>
    public interface IReportingPageSettings : IPageWithDocumentsSettings
    {
        /// <summary>
        /// Получает или устаналивает признак отображения колонки "Отдел"
        /// </summary>
        bool ShowDepartment { get; set; }

        /// <summary>
        /// Получает или устаналивает признак отображения колонки "Модуль"
        /// </summary>
        bool ShowModule { get; set; }

        /// <summary>
        /// Получает или устаналивает признак отображения колонки "Период"
        /// </summary>
        bool ShowPeriod { get; set; }

        /// <summary>
        /// Получает или устаналивает признак отображения колонки "Регион"
        /// </summary>
        bool ShowRegion { get; set; }

        /// <summary>
        /// Получает или устаналивает признак отображения колонки "Год"
        /// </summary>
        bool ShowYear { get; set; }

        /// <summary>
        /// Получает или устаналивает признак отображения колонки "Логин"
        /// </summary>
        bool ShowUserLogin { get; set; }

        /// <summary>
        /// Получает или устаналивает признак отображения колонки "Номер корректировки"
        /// </summary>
        bool ShowCorrectionNumber { get; set; }

        /// <summary>
        /// Получает или устаналивает признак отображения колонки "Имя файла"
        /// </summary>
        bool ShowFileName { get; set; }
    }

}
