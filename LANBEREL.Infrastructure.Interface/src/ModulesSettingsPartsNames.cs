using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Названия части настроек модулей
    /// </summary>
    public enum ModulesSettingsPartsNames
    {
        /// <summary>
        /// Настройки части отчетности "Модуль ФНС"
        /// </summary>
        [StringValue("ФНС")]
        TaxPart,

        /// <summary>
        /// Настройки части отчетности "Модуль ПФР"
        /// </summary>
        [StringValue("ПФР")]
        PfrPart,

        /// <summary>
        /// Настройки части отчетности "Модуль ФСС"
        /// </summary>
        [StringValue("ФСС")]
        PribevioPart,

        /// <summary>
        /// Настройки части отчетности "Модуль ФСГС"
        /// </summary>
        [StringValue("ФСГС")]
        FsgsPart,

        /// <summary>
        /// Настройки части отчетности "Проверка контрагентов"
        /// </summary>
        [StringValue(" Проверка контрагентов")]
        ContractorsCheckPart,

        /// <summary>
        /// Настройки части отчетности "Модуль ЭДО"
        /// </summary>
        [StringValue("ЭДО")]
        EdoPart,

        /// <summary>
        /// Настройки части отчетности "Модуль ФСРАР"
        /// </summary>
        [StringValue("ФСРАР")]
        FsrarPart,
    }
}
