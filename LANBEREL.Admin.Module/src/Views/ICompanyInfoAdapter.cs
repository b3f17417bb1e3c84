namespace LANBEREL.Admin.Module.Views
{
  using System.ComponentModel;
  using DAL.Entities;
  using Utility.MVVM;

  /// <summary>
  /// Адаптер описания организации
  /// </summary>
  public interface ICompanyInfoAdapter : IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// Организация
    /// </summary>
    ICompany Company { get; }

    /// <summary>
    /// Фамилии пользователей
    /// </summary>
    string UserNames { get; }
  }
}
