namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет настройки страницы с возможностью отключения
    /// </summary>
    public interface ISwitchedPageSettings: IUIPageSettings
    {
        /// <summary>
        /// Whether the page is shown at all.
        /// </summary>
        bool Show { get; set; }
    }
}
