using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel для фильтра списка документов
  /// </summary>
  public interface IListDocumentsFilterViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IFilterCommentAndRegionViewModel, INavigationAware
  {
    /// <summary>
    /// Занятость
    /// </summary>
    bool IsBusy { get; }
    /// <summary>
    /// Запрос диалога выбора формата выгрузки реестра
    /// </summary>
    CanCloseUserDialogRequestt ChooseReportFormatDialog { get; }
    /// <summary>
    /// Запрос диалога информации
    /// </summary>
    UserDialogRequest InfoDialogMessage { get; }
    /// <summary>
    /// Номер реестра
    /// </summary>
    string RequirementNumber { get; set; }

  }
}
