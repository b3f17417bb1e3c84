using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Названия части настроек
    /// </summary>
    public enum SettingsPartsNames
    {
        /// <summary>
        /// Настройки части "Общие"
        /// </summary>
        [StringValue("Общие")]
        CommonPart,

        /// <summary>
        /// Настройки части "Сеть"
        /// </summary>
        [StringValue("Сеть")]
        NetPart,

        /// <summary>
        /// Настройки части "Модули"
        /// </summary>
        [StringValue("Модули")]
        ModulesPart,

        /// <summary>
        /// Настройки части "Центр обновлений"
        /// </summary>
        [StringValue("Центр обновлений")]
        UpdateCenterPart,

        /// <summary>
        /// Настройки части "О программе"
        /// </summary>
        [StringValue("О программе")]
        ProgrammInfoPart,
        
        /// <summary>
        /// Настройки части "Сеансы"
        /// </summary>
        [StringValue("Отчеты по сеансам связи")]
        SessionsReportsPart,

        /// <summary>
        /// Настройки части "Синхронизация"
        /// </summary>
        [StringValue("Синхронизация")]
        SyncPart,

        /// <summary>
        /// Часть просмотра кнопки "Сводная ведомость отправленных документов"
        /// </summary>
        [StringValue("Сводная ведомость отправленных документов")]
        SummarySentDocumentsList,

        /// <summary>
        /// Настройки части "Внешняя миграция"
        /// </summary>
        [StringValue("Внешняя миграция")]
        ExternalMigrationPart,

        /// <summary>
        /// Настройки части "Интерфейс"
        /// </summary>
        [StringValue("Интерфейс")]
        UISettingsPart,

        [StringValue("Состояние приложения")]
        ApplicationState,

    }
}
