using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Названия части центра обновлений
    /// </summary>
    public enum UpdateCenterPartsNames
    {
        /// <summary>
        /// Настройка части "Обновления"
        /// </summary>
        [StringValue("Обновления")]
        UpdatesPart,

        /// <summary>
        /// Настройка части "Настройки"
        /// </summary>
        [StringValue("Настройки")]
        SettingsPart,
    }
}
