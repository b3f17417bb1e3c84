using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Структура данных для передачи параметров настроек
    /// </summary>
    public struct SettingsQuery
    {
        /// <summary>
        /// Имя
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Тип
        /// </summary>
        public SettingsScope? Scope { get; set; }
    }
}
