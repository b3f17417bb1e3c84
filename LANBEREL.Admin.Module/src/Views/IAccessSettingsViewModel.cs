namespace LANBEREL.Admin.Module.Views
{
  using System.Collections.Generic;
  using System.ComponentModel;
  using Utility.Interactions;
  using Utility.MVVM;

  /// <summary>
  ///   Модель представления настроек администрирования
  /// </summary>
  public interface IAccessSettingsViewModel : IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    ///   Список описаний организаций
    /// </summary>
    IEnumerable<ICompanyInfoAdapter> CompanyInfos { get; }

    /// <summary>
    /// Признак занятости
    /// </summary>
    bool IsBusy { get; } 

    /// <summary>
    /// Генератор запросов для диалога предупреждения
    /// </summary>
    CanCloseUserDialogRequestt AddUserDialog { get; }

    /// <summary>
    /// Генератор запросов для диалога ошибки
    /// </summary>
    UserDialogRequest ErrorDialog { get; }

    /// <summary>
    /// Генератор запросов для диалога информации
    /// </summary>
    UserDialogRequest InfoDialog { get; }
  }
}
