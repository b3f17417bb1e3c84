using System.ComponentModel;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления страницы настроек.
    /// </summary>
    public interface ISettingsViewModel : IViewModel, INotifyPropertyChanged
    {
    }
}
