using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// ViewModel описания ошибки ФЛК
  /// </summary>
  public interface ITalmetraErrorDescriptionViewModel: IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
  {
    /// <summary>
    /// Описание ошибки
    /// </summary>
    string Description { get; set; }
    /// <summary>
    /// Путь ошибки
    /// </summary>
    ObservableCollection<string> TalmetraErrorPathComponents { get; set; }
  }
}
