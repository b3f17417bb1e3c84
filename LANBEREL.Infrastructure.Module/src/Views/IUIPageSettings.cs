namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет настройки для страницы
    /// </summary>
    public interface IUIPageSettings
    {
        /// <summary>
        /// Получает или устанавливает признак отображения панели счетчиков
        /// </summary>
        bool ShowCounters { get; set; }

        /// <summary>
        /// Получает или устанавливает признак отображения панели обращений
        /// </summary>
        bool ShowTransactions { get; set; }

        /// <summary>
        /// Получает или устанавливает признак отображения правой панели
        /// </summary>
        bool ShowRightPanel { get; set; }
    }
}
