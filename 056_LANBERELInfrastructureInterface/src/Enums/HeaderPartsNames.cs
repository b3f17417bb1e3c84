namespace LANBEREL.Infrastructure.Interface.Enums
{
    using Utility = LANBEREL.Utility;

    /// <summary>
    /// Части верхненго «ленточного» меню главного окна
    /// </summary>
    public enum HeaderPartsNames
    {
        /// <summary>
        /// Главная часть
        /// </summary>
        [Utility.Reflection.StringValue("Главная")]
        MainPart,
        /// <summary>
        /// Часть отчетности
        /// </summary>
        [Utility.Reflection.StringValue("Отчетность")]        
        ReportingPart,
        /// <summary>
        /// Часть ЭДО
        /// </summary>
        [Utility.Reflection.StringValue("ЭДО")]        
        EdoPart,
        /// <summary>
        /// Часть аналитики
        /// </summary>
        [Utility.Reflection.StringValue("Аналитика")]        
        AnalisysPart,
        /// <summary>
        /// Часть проверки контрагентов
        /// </summary>
        [Utility.Reflection.StringValue("Проверка контрагентов")]
        ContractorsCheckPart,
        /// <summary>
        /// Часть компаний
        /// </summary>
        [Utility.Reflection.StringValue("Компании")]
        CompaniesPart,
        /// <summary>
        /// Системная вкладка
        /// </summary>
        [Utility.Reflection.StringValue("Настройки")]
        SettingsPart,
        /// <summary>
        /// Часть сервисы
        /// </summary>
        [Utility.Reflection.StringValue("Сервисы")]
        ServicesPart
    }
}
