using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.LogicLayer.Services.Migration.Utility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// ViewModel настроек для миграции
  /// </summary>
  public interface IMigrationSettingsViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, INotifyCanCloseChanged
  {
    /// <summary>
    /// Сконфигурировать ViewModel
    /// </summary>
    /// <param name="settings">Настройки для миграции старой версии на новую</param>
    /// <param name="saveSettingsAction">Действие запускаемое при сохранении настроек</param>
    void Configure(MigrationSettings settings, System.Action<MigrationSettings> saveSettingsAction);
  }
}
