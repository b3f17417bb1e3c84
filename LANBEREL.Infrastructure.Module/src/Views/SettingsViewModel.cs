using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления страницы настроек; разделы настроек открываются в ее регионах.
    /// </summary>
    public class SettingsViewModel : BaseViewModel, ISettingsViewModel
    {
    }
}
