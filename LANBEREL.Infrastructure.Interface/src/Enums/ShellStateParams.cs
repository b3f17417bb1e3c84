namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Свойства состояния приложения.
    /// </summary>
    public enum ShellStateParams
    {
        /// <summary>
        /// Видимость окна приложения.
        /// </summary>
        Visibility,
        /// <summary>
        /// Активирование оконного приложения.
        /// </summary>
        Activate
    }
}
