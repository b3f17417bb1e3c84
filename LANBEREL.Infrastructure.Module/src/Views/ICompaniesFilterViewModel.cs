using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel для фильтра компаний
  /// </summary>
  public interface ICompaniesFilterViewModel: IWithCommandsViewModel, IViewModel, INotifyPropertyChanged,IFilterViewModel
  {
    /// <summary>
    /// Инн
    /// </summary>
    string Inn { get; set; }
    /// <summary>
    /// Полное наименование
    /// </summary>
    string CompanyName { get; set; }
    /// <summary>
    /// Показывать ли негруппированные компании
    /// </summary>
    bool ShowUngroupedFilterValue { get; set; }
    /// <summary>
    /// Группы компаний
    /// </summary>
    IEnumerable<CompanyGroupAdapter> CompanyGroupAdapters { get; }
  }
}
