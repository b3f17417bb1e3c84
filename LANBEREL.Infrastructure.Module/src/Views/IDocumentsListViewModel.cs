using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel Представления "Список электронных документов"
  /// </summary>
  public interface IDocumentsListViewModel : IExchangesListViewModel, IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
	{
    /// <summary>
    /// Документы
    /// </summary>
    ObservableCollection<IDocumentInfoAdapter> Documents { get; }
    /// <summary>
    /// Выбранный документ
    /// </summary>
	 IDocumentInfoAdapter SelectedDocument { get; set; }
    /// <summary>
    /// Запрос диалога
    /// </summary>
	 CanCloseUserDialogRequestt DialogRequest { get; }
    /// <summary>
    /// Запрос диалога занятости
    /// </summary>
	 CanCloseUserDialogRequestt OperationRequest { get; }
    /// <summary>
    /// Запрос диалога вывода сообщения
    /// </summary>
	 UserDialogRequest ConfirmRequest { get; }
    /// <summary>
    /// Сортировать компании
    /// </summary>
    bool IsComapnyNameSortAsc { get; set; }
    /// <summary>
    /// Сортировать модули
    /// </summary>
    bool IsModuleSortAsc { get; set; }
    /// <summary>
    /// Сортировать описания 
    /// </summary>
    bool IsDescriptionSortAsc { get; set; }
    /// <summary>
    /// Сортировать даты создания 
    /// </summary>
    bool IsCreatedSortAsc { get; set; }
    /// <summary>
    /// Сортировать статусы
    /// </summary>
    bool IsStatusSortAsc { get; set; }
    /// <summary>
    /// Сортировать коды подразделения 
    /// </summary>
    bool IsDepartmentSortAsc { get; set; }
    /// <summary>
    /// Сортировать номера регионов
    /// </summary>
    bool IsRegionSortAsc { get; set; }
    /// <summary>
    /// Сортировать отчетные периоды 
    /// </summary>
    bool IsPeriodSortAsc { get; set; }
    /// <summary>
    /// Сортировать года 
    /// </summary>
    bool IsYearSortAsc { get; set; }
    /// <summary>
    /// Номер текущей страницы
    /// </summary>
    int CurrentPageNumber { get; set; }
    /// <summary>
    /// Общее кол-во документов 
    /// </summary>
    int TotalItemsCount { get; set; }
    /// <summary>
    /// Кол-во документов на странице 
    /// </summary>
    int ItemsPerPage { get; set; }
    /// <summary>
    /// Заголовок вью
    /// </summary>
    string Header { get; }
    /// <summary>
    /// Может ли пользователь сменить текущую компанию на любую другую
    /// </summary>
	 bool CanShowCompany { get; }

    /// <summary>
    /// Показывать компанию
    /// </summary>
    bool IsShowCompany { get; set; }
    /// <summary>
    /// Показывать колозку модуль
    /// </summary>
    bool IsShowModule { get; set; }
    /// <summary>
    /// Показывать колонку маршрут
    /// </summary>
    bool IsShowRoute { get; set; }

    /// <summary>
    /// Показывать ли настройки колонок
    /// </summary>
    bool IsShowSettings { get; set; }

    /// <summary>
    /// Скрыть детали
    /// </summary>
    void HideDetails();
  }
}
