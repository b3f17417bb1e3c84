namespace LANBEREL.Admin.Module.Views
{
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using DAL.Entities;
  using Utility.Interactions;
  using Utility.MVVM;

  /// <summary>
  /// Модель представления заглушки копирования
  /// </summary>
  public interface ICopyRightsViewModel : IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// От какого пользователя
    /// </summary>
    ObservableCollection<IUser> FromUsers { get; }

    /// <summary>
    /// Кому
    /// </summary>
    ObservableCollection<IUser> ToUsers { get; }

    /// <summary>
    /// От какого пользователя
    /// </summary>
    IUser FromUser { get; set; }

    /// <summary>
    /// Кому
    /// </summary>
    IUser ToUser { get; set; }

    /// <summary>
    /// Адаптер диалога ошибок
    /// </summary>
    UserDialogRequest InfoDialog { get; }
  }
}
