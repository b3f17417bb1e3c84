using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Интерфейс представления почтовых настроек предприятия
    /// </summary>
    public interface IPfrCompanyMailSettingsViewModel : ICompanyMailSettingsViewModel, IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Подключения предприятия
        /// </summary>
        ObservableCollection<CompanyMailSettingsConnectionAdapter> Connections { get; }
    }
}
