using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel для фильтра компаний в разделе "Главная"
  /// </summary>
  public interface ICompaniesMainFilterViewModel: IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IFilterViewModel
  {
    /// <summary>
    /// Наименование
    /// </summary>
    string CompanyName { get; set; }
    /// <summary>
    /// Инн
    /// </summary>
    string Inn { get; set; }
    /// <summary>
    /// Перечень типов активности
    /// </summary>
    List<CompanyFilterActivityMode> ActivityModes { get; }
    /// <summary>
    /// Выбранный тип активности
    /// </summary>
    CompanyFilterActivityMode SelectedActivityMode { get; set; }
  }
}
