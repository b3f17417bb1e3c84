using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Вью модель вью настроек подключения к внешней миграции предприятия
  /// </summary>
  interface ICompanyExternalMigrationViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime
  {
    /// <summary>
    /// Логин СБИС
    /// </summary>
    string SbisLogin { get; set; }
    /// <summary>
    /// Пароль СБИС
    /// </summary>
    string SbisPassword { get; set; }
    /// <summary>
    /// Запрос закрытия диалога 
    /// </summary>
    CanCloseUserDialogRequestt DialogRequest { get;  }
    /// <summary>
    /// Диалог с ошибкой подключения
    /// </summary>
    UserDialogRequest ErrorDialog { get; }
  }
}
