namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Разделы настроек интерфейса
    /// </summary>
    public enum UISettingsPart
    {
        /// <summary>
        /// Структура
        /// </summary>
        Structure = 1,

        /// <summary>
        /// Тема
        /// </summary>
        Theme = 2
    }
}
