using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel для вью "Компании"
  /// </summary>
	public interface ICompaniesViewModel :IWithCommandsViewModel, IViewModel, INotifyPropertyChanged
	{
    /// <summary>
    /// Компании
    /// </summary>
		ObservableCollection<ICompanyMainPageAdapter> Companies { get; }
    /// <summary>
    /// Компании не найдены
    /// </summary>
		bool IsActiveCompaniesEmpty { get; }
    /// <summary>
    /// Выбранное предприятие
    /// </summary>
		ICompanyMainPageAdapter SelectedCompany { get; }
    /// <summary>
    /// Можно выбрать все компании
    /// </summary>
    bool CanSelectAllCompanies { get; }
    /// <summary>
    /// Архивные компании не найдены
    /// </summary>
    bool IsArchiveCompaniesEmpty { get; }

  }
}
