using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel окна настроек импорта предприятий 
  /// </summary>
  public interface ICompanyImportParamsViewModel : IRegionMemberLifetime, IDelayBusyViewModel, IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
	{
    /// <summary>
    /// Инициализация модели
    /// </summary>
    /// <param name="company">Предприятие для которого будут настраиваться параметры связи</param>
    void Initialize(ICompany company);
    /// <summary>
    /// Диалог вывода ошибки
    /// </summary>
    UserDialogRequest ErrorDialog { get; }
    /// <summary>
    /// Вью для установки параметров подключения в разных программах
    /// </summary>
    ObservableCollection<IConnectionImportParamsView> ConnectionsParamsViews { get; }
 }
}
