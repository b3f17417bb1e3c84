namespace LANBEREL.Admin.Module.Views
{
  using System.Collections.Generic;
  using System.ComponentModel;
  using Utility.MVVM;

  /// <summary>
  /// Модель представления диалога добавления пользователей
  /// </summary>
  public interface IAddUserDialogViewModel : IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// Строка поиска
    /// </summary>
    string UserName { get; set; }

    /// <summary>
    /// Признак ридонли
    /// </summary>
    bool IsNewUserReadOnly { get; set; }

    /// <summary>
    /// Признак занятости
    /// </summary>
    bool IsBusy { get; }

    /// <summary>
    /// Список адаптеров пользователей
    /// </summary>
    IEnumerable<IUserInfoAdapter> UserInfos { get; }
  }
}
