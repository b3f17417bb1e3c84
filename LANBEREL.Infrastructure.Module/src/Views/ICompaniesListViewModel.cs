using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel для списка компаний
  /// </summary>
  public interface ICompaniesListViewModel: IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
  {
    /// <summary>
    /// Компании
    /// </summary>
    ObservableCollection<CompanyAdapter> Companies { get; }
    /// <summary>
    /// Архивный режим
    /// </summary>
    bool IsArchiveMode { get; }
    /// <summary>
    /// Выбраны все компании
    /// </summary>
    bool IsSelectedAllCompanies { get; set; }
    /// <summary>
    /// Режим редактора групп
    /// </summary>
    bool IsGroupEditorMode { get; set; }
    /// <summary>
    /// Номер текущей страницы
    /// </summary>
    int CurrentPageNumber { get; set; }
    /// <summary>
    /// Количество всех компаний
    /// </summary>
    int TotalItemsCount { get; }
    /// <summary>
    /// Количество компаний на странице
    /// </summary>
    int ItemsPerPage { get; set; }
    /// <summary>
    /// Занята
    /// </summary>
    bool IsBusy { get; }
    /// <summary>
    /// Запросить диалог обновления схем справочника
    /// </summary>
    CanCloseUserDialogRequestt UpdateAnalysisDialog { get; }
    /// <summary>
    /// Запросить диалог удаления
    /// </summary>
    UserDialogRequest ConfirmDeleteRequest { get; }
    /// <summary>
    /// Запросить закрытие
    /// </summary>
    CanCloseUserDialogRequestt RemoveCompanyRequest { get; }
    /// <summary>
    /// Порядок сортировки для имени
    /// </summary>
    OrderBy? SortByNameOrder { get; set; }
    /// <summary>
    /// Порядок сортировки для инн
    /// </summary>
    OrderBy? SortByInnOrder { get; set; }
    /// <summary>
    /// Показывать ли настройки колонок
    /// </summary>
    bool IsShowSettings { get; set; }

    /// <summary>
    /// Показывать ли колонку с названием
    /// </summary>
    bool IsShowName { get; set; }
    /// <summary>
    /// Показывать ли колонку с контактными данными
    /// </summary>
    bool IsShowSigner { get; set; }
    /// <summary>
    /// Показывать ли колонку с ИНН
    /// </summary>
    bool IsShowInn { get; set; }
    /// <summary>
    /// Показывать ли колонку с группами
    /// </summary>
    bool IsShowGroupName { get; set; }
  }
}
