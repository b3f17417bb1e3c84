/*
 * Names the parts of the main window's ribbon menu, most of them paired with a Russian caption
 * through StringValue. Members take implicit values from 0 in declaration order. Inserting or
 * reordering members changes the numbers of those after them, which matters wherever values are
 * stored or compared as numbers.
 */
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
        ServicesPart,
        /// <summary>
        /// Empty is not the first member, so its value is not 0; default(HeaderPartsNames) is
        /// MainPart.
        /// </summary>
        [Utility.Reflection.StringValue("Не выбрано")]
        Empty,
        [Utility.Reflection.StringValue("Календарь")]
        Calendar,
        [Utility.Reflection.StringValue("Документ")]
        Document,
        [Utility.Reflection.StringValue("Помощь и поддержка")]
        HelpAndSupport,
        [Utility.Reflection.StringValue("Сведения о сдаче")]
        PassDetails,
        [Utility.Reflection.StringValue("Сведения об отчетности")]
        ReportingDetails,
        [Utility.Reflection.StringValue("Закрыть")]
        CloseButtonPart,
        [Utility.Reflection.StringValue("Запрос на закрытие")]
        CloseRequestPart,
        /// <summary>
        /// Cyrillic identifiers are valid C# and must be referred to exactly as written.
        /// </summary>
        [Utility.Reflection.StringValue("Моя организация")]
        МойОрганизация,
        [Utility.Reflection.StringValue("Журналы")]
        Журналы,
        [Utility.Reflection.StringValue("Загрузка документов")]
        ЗагрузкаДокументов,
        [Utility.Reflection.StringValue("Документы")]
        Документы,
        [Utility.Reflection.StringValue("Управление")]
        Управление,
        [Utility.Reflection.StringValue("Отчеты")]
        Отчеты,
        [Utility.Reflection.StringValue("БД ФРУ")]
        БД_ФРУ,
        /// <summary>
        /// Its caption equals ReportingPart's, so a caption alone does not identify one member.
        /// </summary>
        [Utility.Reflection.StringValue("Отчетность")]
        Отчетность,
        [Utility.Reflection.StringValue("Реестры")]
        Реестры,
        [Utility.Reflection.StringValue("Информация")]
        Информация,
        [Utility.Reflection.StringValue("Администрирование")]
        Администрирование,
        [Utility.Reflection.StringValue("Сервис")]
        Сервис,
        /// <summary>
        /// These last three carry no StringValue caption, unlike every member before them.
        /// </summary>
        ButtonUploadToZ1,
        ELN,
        RightHeaderPart
    }
}
