using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel для фильтра документов с ошибкой
  /// </summary>
  public interface IDirtyDocumentsListFilterFilterViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IFilterCommentAndRegionViewModel, INavigationAware
  {
    /// <summary>
    /// Занята
    /// </summary>
    bool IsBusy { get; } 
  }
}
