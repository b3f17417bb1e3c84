using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// вью модель выбора внешних серрвисов для миграции
  /// </summary>
  internal interface IExternalMigrationSettingsViewModel : IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
  {
    /// <summary>
    /// Хост сервера внешней миграции
    /// </summary>
    string ServerHost { get; set; }
    /// <summary>
    /// Порт сервера внешней миграции
    /// </summary>
    int ServerPort { get; set; }
  }
}
