namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет общие настройки пользовательского интерфейса
    /// </summary>
    public interface IUISettings
    {
        /// <summary>
        /// Получает настройки главный страницы
        /// </summary>
        IMainPageSettings MainPageSettings { get; }

        /// <summary>
        /// Получает настройки страницы с отчетами
        /// </summary>
        IReportingPageSettings ReportingPageSettings { get; }

        /// <summary>
        /// Получает настройки страницы с деклараами
        /// </summary>
        IDocumentsPageSettings DocumentsPageSettings { get; }

        /// <summary>
        /// Получает настройки страницы с аналитикой
        /// </summary>
        ISwitchedPageSettings AnalysisPageSettings { get; }

        /// <summary>
        /// Получает настройки страницы с предприятиями
        /// </summary>
        ISwitchedPageSettings CompaniesPageSettings { get; }

        /// <summary>
        /// Получает настройки страницы с настройками
        /// </summary>
        IUIPageSettings SettingsPageSettings { get; }

        /// <summary>
        /// Получает настройки страницы с контрагентами
        /// </summary>
        ISwitchedPageSettings ContractorsPageSettings { get; }

        /// <summary>
        /// Получает настройки страницы с сервисами
        /// </summary>
        ISwitchedPageSettings ServicesPageSettings { get; }
    }
}
