namespace LANBEREL.Infrastructure.Module.Constants
{
    /// <summary>
    /// Константы.
    /// </summary>
    public static class ModuleConstants
    {
        /// <summary>
        /// Проверка обновлений приложения.
        /// </summary>
        public const string AppUpdateCheckWorkName = "inf:AppUpdateCheckWorkName";

        /// <summary>
        /// Работа над импортом в фоне.
        /// </summary>
        public const string BackgroundImportWorkName = "inf:BackgroundImportWorkName";

        /// <summary>
        /// Работа с бэкапами.
        /// </summary>
        public const string BackupWorkName = "inf:BackupWorkName";

        /// <summary>
        /// Обновление настроек подключений.
        /// </summary>
        public const string InfConnectionsSettingsUpdateWorkName = "inf:InfConnectionsSettingsUpdateWorkName";

        /// <summary>
        /// Обновление кладра.
        /// </summary>
        public const string KladrUpdateWorkName = "inf:KladrUpdateWorkName";

        /// <summary>
        /// Обновление справочников.
        /// </summary>
        public const string DictionariesUpdateWorkName = "inf:DictionariesUpdateWorkName";

        /// <summary>
        /// Обновление счетчиков.
        /// </summary>
        public const string CountersUpdateWorkName = "inf:CountersUpdateWorkName";

        /// <summary>
        /// Проверка новостей.
        /// </summary>
        public const string CheckNewsWorkName = "inf:CheckNewsWorkName";

        #region Константы строк дерева навигации

        /// <summary>
        /// Высота строки документа в панели навигации.
        /// </summary>
        public const double DocumentInListHeight = 30d;

        /// <summary>
        /// Высота строки грязного в панели навигации.
        /// </summary>
        public const double DirtyInListHeight = 55d;

        /// <summary>
        /// Высота строки проблемного в панели навигации.
        /// </summary>
        public const double ErrorInListHeight = 70d;

        /// <summary>
        /// Высота строки компании в панели навигации.
        /// </summary>
        public const double CompanyInListHeight = 30d;

        /// <summary>
        /// Высота строки группы статуса "Не обработан" в панели навигации.
        /// </summary>
        public const double NotProcessedInListHeight = 35d;

        /// <summary>
        /// Высота строки группы "Загружен с ИФНС" в панели навигации.
        /// </summary>
        public const double ImportedDocumentInListHeight = 60d;

        /// <summary>
        /// Высота строки группы "ИНН получен с ИФНС" в панели навигации.
        /// </summary>
        public const double ReceivedINNInListHeight = 40d;

        #endregion
    }
}
