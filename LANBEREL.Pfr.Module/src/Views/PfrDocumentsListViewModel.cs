/*
 * Backs the list of PFR exchange documents. A filter event supplies a query and a company, and one
 * page of matching exchanges is then loaded on a background task and wrapped in document adapters
 * that the view can sort, page, open and inspect. The stored query in _lastExchangesQuery is the
 * shared state that every reload reuses. Page switches, document-changed events and new filters
 * all go through UpdateExchangesPerPage, which hides the details, empties the list, queries inside
 * its own unit-of-work scope and raises notifications when the task ends. Column visibility is
 * kept per navigation-tree State in the disabled-columns repository. A details region shows either
 * the exchange details or, for an error status, the dirty-details view.
 */
using LANBEREL.Pfr.Module.Filters;
using System;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.Module.Views
{
  /// <summary>
  /// Модель представления списка выгрузок
  /// </summary>
  internal sealed partial class PfrDocumentsListViewModel : WithCommandsViewModel, IPfrDocumentsListViewModel
  {
    #region private fields
    /// <summary>
    /// True while a page is loading; set before the background task starts and cleared in its
    /// continuation.
    /// </summary>
    private bool _isBusy;
    private IEventAggregator _eventAggregator;
    private IPfrUoWService _uowService;
    private IPfrDalFacade _dalFacade;
    private IHostContentFactory _hostFactory;
    private List<IDocumentAdapter> _documents;
    private IDocumentAdapter _selectedDocument;
    private IDocumentStatusDetector _stateDetector;
    private IPfrModuleEnvironment _environment;
    private IRegionManager _regionManager;
    /// <summary>
    /// Navigation-tree node currently shown, starting at Modules; it is the key under which every
    /// IsShow* column setting is read and written, so the same column can be visible under one node
    /// and hidden under another.
    /// </summary>
    private NavigationTreeNodes _state;
    private readonly IPfrCodesRepository _codesRep;
    private IDocumentExchangeInfoService _documentExchangeInfoService;
    private readonly IReportingPeriodSet _periodsSet;
    private IPfrFormInfoRepository _formRepository;
    private bool _isDescriptionSortAsc;
    private bool _isCreatedSortAsc;
    private bool _isStatusSortAsc;
    private bool _isDepartmentSortAsc;
    private bool _isRegionSortAsc;
    private bool _isPeriodSortAsc;
    private bool _isYearSortAsc;
    private bool _isShowSettings;
    private IErrorsHandlerService _errorsHandlerService;
    /// <summary>
    /// One-based page index; starting at 1 makes the first load skip no rows.
    /// </summary>
    private int _currentPageNumber;
    private int _totalItemsCount;
    /// <summary>
    /// Page size taken from the view; used as TakeCount and as the multiplier for SkipCount.
    /// </summary>
    private int _itemsPerPage;
    /// <summary>
    /// Last query received with a filter; stays null until a filter carries one, and while it is
    /// null every reload request does nothing.
    /// </summary>
    private PfrExchangeQueryParam? _lastExchangesQuery;
    private NavigationPathInfo _navigationPathInfo;
    private IPfrReportingStatisticRepository _reportingStatistic;
    /// <summary>
    /// Company from the last filter; read by the SetViewed can-execute check and published with
    /// RecalcTreeCounters.
    /// </summary>
    private ICompany _company;
    private IExchangeStatusService _exchangeStatusService;
    #endregion

    /// <summary>
    /// Stores the injected services, starts at page 1 with State Modules, creates the dialog
    /// request used to host opened documents, then subscribes to the module events and registers
    /// the commands.
    /// </summary>
    public PfrDocumentsListViewModel(
      IEventAggregator eventAggregator,
      IPfrUoWService uowService,
      IPfrDalFacade dalfacade,
      IPfrModuleEnvironment environment,
      IRegionManager regionManager,
      IDocumentExchangeInfoService documentExchangeInfoService,
      IHostContentFactory hostFactory,
      IErrorsHandlerService errorsHandlerService,
      IPfrReportingStatisticRepository reportingStatistic,
      IDocumentStatusDetector stateDetector,
      IPfrCodesRepository codesRep,
      IReportingPeriodSet periodsSet,
    IExchangeStatusService exchangeStatusService,
      IPfrFormInfoRepository formRepository)
    {
      _eventAggregator = eventAggregator;
      _uowService = uowService;
      _dalFacade = dalfacade;
      _hostFactory = hostFactory;
      _errorsHandlerService = errorsHandlerService;
      _reportingStatistic = reportingStatistic;
      _codesRep = codesRep;
      _periodsSet = periodsSet;
      _currentPageNumber = 1;
      _exchangeStatusService = exchangeStatusService;
      _formRepository = formRepository;
      _environment = environment;
      _regionManager = regionManager;
      _stateDetector = stateDetector;
      _documentExchangeInfoService = documentExchangeInfoService;
      _state = NavigationTreeNodes.Modules;
      // BaseOpenDocument raises this request with a freshly created host before navigating into
      // that host's region.
      DialogRequest = new CanCloseUserDialogRequestt();
      SubscribeEvents();
      ConfigureCommands();
    }

    #region Свойства

    /// <summary>
    /// Выбранный документ
    /// </summary>
    public IDocumentAdapter SelectedDocument
    {
      get { return _selectedDocument; }
      // Notifies only when a different adapter is assigned, so assigning the same row again raises
      // no PropertyChanged.
      set
      {
        if (_selectedDocument != value)
        {
          _selectedDocument = value;
          RaisePropertyChanged(() => SelectedDocument);
        }
      }
    }

    /// <summary>
    /// Документы для отображения на представлении
    /// </summary>
    public IEnumerable<IDocumentAdapter> Documents
    {
      get { return _documents; }
      // ToList materializes whatever sequence is assigned, so a lazy sort or repository query runs
      // once here rather than each time the view enumerates it; a null value makes ToList throw.
      set { _documents = value.ToList(); RaisePropertyChanged(() => Documents); }
    }

    /// <summary>
    /// Характеризует занятость ViewModel
    /// </summary>
    public bool IsBusy
    {
      get { return _isBusy; }
      set { _isBusy = value; RaisePropertyChanged(() => IsBusy); }
    }

    /// <summary>
    /// Состояние пользовательского интерфейса
    /// </summary>
    public NavigationTreeNodes State
    {
      get { return _state; }
      private set
      {
        _state = value;
        RaisePropertyChanged(() => State);
      }
    }

    /// <summary>
    /// Информация о полном пути навигации
    /// </summary>
    public NavigationPathInfo NavigationPathInfo
    {
      get
      {
        return _navigationPathInfo;
      }
      private set
      {
        _navigationPathInfo = value;
        RaisePropertyChanged(() => NavigationPathInfo);
      }
    }

    /// <summary>
    /// Each sort-flag setter stores the direction and re-sorts only the documents already loaded,
    /// that is the current page and not the whole query result; the ordering goes back through the
    /// Documents setter, which materializes it.
    /// </summary>
    public bool IsDescriptionSortAsc
    {
      get { return _isDescriptionSortAsc; }
      set { _isDescriptionSortAsc = value; Documents = SortByDescription(Documents); RaisePropertyChanged(() => IsDescriptionSortAsc); }
    }

    public bool IsCreatedSortAsc
    {
      get { return _isCreatedSortAsc; }
      set { _isCreatedSortAsc = value; Documents = SortByCreated(Documents); RaisePropertyChanged(() => IsCreatedSortAsc); }
    }

    public bool IsStatusSortAsc
    {
      get { return _isStatusSortAsc; }
      set { _isStatusSortAsc = value; Documents = SortByStatus(Documents); RaisePropertyChanged(() => IsStatusSortAsc); }
    }

    public bool IsDepartmentSortAsc
    {
      get { return _isDepartmentSortAsc; }
      set { _isDepartmentSortAsc = value; Documents = SortByDepartment(Documents); RaisePropertyChanged(() => IsDepartmentSortAsc); }
    }

    public bool IsRegionSortAsc
    {
      get { return _isRegionSortAsc; }
      set { _isRegionSortAsc = value; Documents = SortByRegion(Documents); RaisePropertyChanged(() => IsRegionSortAsc); }
    }

    public bool IsPeriodSortAsc
    {
      get { return _isPeriodSortAsc; }
      set { _isPeriodSortAsc = value; Documents = SortByPeriod(Documents); RaisePropertyChanged(() => IsPeriodSortAsc); }
    }

    public bool IsYearSortAsc
    {
      get { return _isYearSortAsc; }
      set { _isYearSortAsc = value; Documents = SortByYear(Documents); RaisePropertyChanged(() => IsYearSortAsc); }
    }

    #endregion

    #region INotifyUserDialogRequest

    #region Implementation of INotifyUserDialogRequest

    public CanCloseUserDialogRequestt DialogRequest { get; private set; }

    #endregion

    #endregion

    #region IDocumentsListWithPagingViewModel
    public int CurrentPageNumber
    {
      get { return _currentPageNumber; }
      // A different page number reloads that page without recounting, so TotalItemsCount from the
      // last full reload is kept; assigning the same number does nothing.
      set
      {
        if (_currentPageNumber != value)
        {
          _currentPageNumber = value;
          UpdateExchangesPerPage(false);
        }
      }
    }

    /// <summary>
    /// Filled from a count over the whole filter when a reload recounts; the setter itself only
    /// notifies.
    /// </summary>
    public int TotalItemsCount
    {
      get { return _totalItemsCount; }
      set
      {
        _totalItemsCount = value;
        RaisePropertyChanged(() => TotalItemsCount);
      }
    }

    public int ItemsPerPage
    {
      get { return _itemsPerPage; }
      set
      {
        _itemsPerPage = value;
        RaisePropertyChanged(() => ItemsPerPage);
      }
    }
    #endregion

    #region Settings

    /// <summary>
    /// Each IsShow* getter opens a unit-of-work scope and returns the negation of IsColumnDisabled
    /// for the current State and column, so if ReportingPeriod is disabled under the current node,
    /// IsShowPeriod is false; nothing is cached, and every binding read queries the repository.
    /// </summary>
    public bool IsShowPeriod
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.ReportingPeriod);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          // The setter writes the value for the current State and column and commits before
          // notifying, so the getter's fresh read sees the stored setting.
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.ReportingPeriod, value);
          s.Commit();
        }
        RaisePropertyChanged(() => IsShowPeriod);
      }
    }

    public bool IsShowYear
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.ReportingYear);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.ReportingYear, value);
          s.Commit();
        }
        RaisePropertyChanged(() => IsShowYear);
      }
    }

    public bool IsShowDepartment
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.Department);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.Department, value);
          s.Commit();
        }
        RaisePropertyChanged(() => IsShowDepartment);
      }
    }

    public bool IsShowRegion
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.Region);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.Region, value);
          s.Commit();
        }
        RaisePropertyChanged(() => IsShowRegion);
      }
    }

    public bool IsShowName
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.DocName);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.DocName, value);
          s.Commit();
        }
        RaisePropertyChanged(() => IsShowName);
      }
    }

    public bool IsShowFileName
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.FileName);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.FileName, value);
          s.Commit();
        }
        RaisePropertyChanged(() => IsShowFileName);
      }
    }

    public bool IsShowDate
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.Date);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.Date, value);
          s.Commit();
        }
        RaisePropertyChanged(() => IsShowDate);
      }
    }

    public bool IsShowState
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.State);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.State, value);
          s.Commit();
        }
        RaisePropertyChanged(() => IsShowState);
      }
    }

    public bool IsShowRoute
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.RouteRegNumber);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.RouteRegNumber, value);
          s.Commit();
        }
        RaisePropertyChanged(() => IsShowRoute);
      }
    }

    public bool IsShowUserLogin
    {
      get
      {
        using (var s = _uowService.GetScope())
          return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.UserLogin);
      }
      set
      {
        using (var s = _uowService.GetScope())
        {
          _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PfrColumns.UserLogin, value);
          s.Commit();
        }
        // Unlike the other column setters, this one also publishes PfrDisabledColumnsChangeEvent
        // naming UserLogin after the commit.
        _eventAggregator
          .GetEvent<PfrDisabledColumnsChangeEvent>()
          .Publish(new PfrDisabledColumnsChangeEvent() { PfrColumns = PfrColumns.UserLogin });
        RaisePropertyChanged(() => IsShowUserLogin);
      }
    }

    /// <summary>
    /// Plain in-memory flag with notification; unlike the column settings it is not stored in the
    /// repository.
    /// </summary>
    public bool IsShowSettings
    {
      get { return _isShowSettings; }
      set { _isShowSettings = value; RaisePropertyChanged(() => IsShowSettings); }
    }
    #endregion

    #region INavigationAware

    /// <summary>
    /// Returning true keeps this instance in the region after navigating away, so the loaded page,
    /// query and sort flags remain.
    /// </summary>
    public bool KeepAlive
    {
      get { return true; }
    }

    /// <summary>
    /// Navigation away is never vetoed: the callback is always called with true.
    /// </summary>
    public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
    {
      continuationCallback(true);
    }

    /// <summary>
    /// Returning true lets the region reuse this instance for any navigation request.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
      return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    /// <summary>
    /// Re-raises every column-visibility property so the view re-reads each of them from the
    /// repository for the current State on arrival.
    /// </summary>
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
      RaisePropertyChanged(() => IsShowDate);
      RaisePropertyChanged(() => IsShowDepartment);
      RaisePropertyChanged(() => IsShowRegion);
      RaisePropertyChanged(() => IsShowName);
      RaisePropertyChanged(() => IsShowFileName);
      RaisePropertyChanged(() => IsShowPeriod);
      RaisePropertyChanged(() => IsShowYear);
      RaisePropertyChanged(() => IsShowState);
      RaisePropertyChanged(() => IsShowRoute);
      RaisePropertyChanged(() => IsShowUserLogin);
    }
    #endregion

    #region Сортировка

    /// <summary>
    /// Сортировка по описанию, затем по убыванию даты.
    /// </summary>
    /// <param name="documents">Сортируемые документы</param>
    /// <returns>Отсортированные документы.</returns>
    private IEnumerable<IDocumentAdapter> SortByDescription(IEnumerable<IDocumentAdapter> documents)
    {
      // The ascending flag picks OrderBy or OrderByDescending on the description; ties are ordered
      // newest CreationDate first whichever direction is chosen, so two equal descriptions created
      // at 10:00 and 12:00 list the 12:00 one first.
      return _isDescriptionSortAsc
        ? documents.OrderBy(d => d.Description)
          .ThenByDescending(d => d.CreationDate)
        : documents.OrderByDescending(d => d.Description)
          .ThenByDescending(d => d.CreationDate);
    }

    /// <summary>
    /// Сортировка по статусу отчета
    /// </summary>
    /// <param name="documents">Сортируемые документы</param>
    /// <returns>Отсортированные документы</returns>
    private IEnumerable<IDocumentAdapter> SortByStatus(IEnumerable<IDocumentAdapter> documents)
    {
      return _isStatusSortAsc
        ? documents.OrderBy(d => d.Status)
          .ThenByDescending(d => d.CreationDate)
        : documents.OrderByDescending(d => d.Status)
          .ThenByDescending(d => d.CreationDate);
    }

    /// <summary>
    /// Сортировка по дате создания
    /// </summary>
    /// <param name="documents">Сортируемые документы</param>
    /// <returns>Отсортированные документы</returns>
    private IEnumerable<IDocumentAdapter> SortByCreated(IEnumerable<IDocumentAdapter> documents)
    {
      // No tie-breaker here; documents with equal dates keep their incoming order because OrderBy
      // and OrderByDescending are stable.
      return _isCreatedSortAsc
        ? documents.OrderBy(d => d.CreationDate)
        : documents.OrderByDescending(d => d.CreationDate);
    }

    /// <summary>
    /// Keyed by department code, with newer documents first among equal codes.
    /// </summary>
    private IEnumerable<IDocumentAdapter> SortByDepartment(IEnumerable<IDocumentAdapter> documents)
    {
      return _isDepartmentSortAsc
        ? documents.OrderBy(d => d.DepartmentCode)
          .ThenByDescending(d => d.CreationDate)
        : documents.OrderByDescending(d => d.DepartmentCode)
          .ThenByDescending(d => d.CreationDate);
    }

    private IEnumerable<IDocumentAdapter> SortByRegion(IEnumerable<IDocumentAdapter> documents)
    {
      return _isRegionSortAsc
        ? documents.OrderBy(d => d.RegionName)
          .ThenByDescending(d => d.CreationDate)
        : documents.OrderByDescending(d => d.RegionName)
          .ThenByDescending(d => d.CreationDate);
    }

    /// <summary>
    /// Keyed by reporting period name, with the newest CreationDate first among equal names.
    /// </summary>
    private IEnumerable<IDocumentAdapter> SortByPeriod(IEnumerable<IDocumentAdapter> reports)
    {
      return _isPeriodSortAsc
        ? reports.OrderBy(i => i.ReportingPeriodName)
          .ThenByDescending(i => i.CreationDate).ToList()
        : reports.OrderByDescending(i => i.ReportingPeriodName)
          .ThenByDescending(i => i.CreationDate).ToList();
    }

    /// <summary>
    /// Keyed by ReportingYear, with the same newest-first tie-break.
    /// </summary>
    private IEnumerable<IDocumentAdapter> SortByYear(IEnumerable<IDocumentAdapter> reports)
    {
      return _isYearSortAsc
        ? reports.OrderBy(i => i.ReportingYear)
          .ThenByDescending(i => i.CreationDate).ToList()
        : reports.OrderByDescending(i => i.ReportingYear)
          .ThenByDescending(i => i.CreationDate).ToList();
    }

    #endregion

    #region privates

    /// <summary>
    /// Скрывает детальную информацию об обменах.
    /// </summary>
    private void HideDetails()
    {
      // Does nothing before a list exists; otherwise it clears every IsSelected flag and, if the
      // details region is registered, empties it and removes it from the region manager.
      if (_documents != null)
      {
        foreach (var d in _documents)
        {
          d.IsSelected = false;
        }
        // Must match the region name that ShowDetails navigates to.
        const string RegionName = "pfr:ExchangeDetailsRegion";
        if (_regionManager.Regions.ContainsRegionWithName(RegionName))
        {
          _regionManager.ClearRegionSafely(RegionName);
          _regionManager.Regions.Remove(RegionName);
        }
      }
    }

    /// <summary>
    /// Отображает детальую информацию об обмене, соответствующем выбранному адаптеру 
    /// докуемента.
    /// </summary>
    /// <param name="adapter">Адаптер документа. Обменом в адаптере считается выгружаемый на текущий момент пакет. Для него все равно
    /// будут доступны DocumentExchanges и Changes </param>
    private void ShowDetails(IDocumentAdapter adapter)
    {
      // Selection is read before HideDetails because HideDetails clears IsSelected on every
      // adapter; invoking the command on an already selected row therefore only closes the
      // details, which makes it a toggle.
      var selected = adapter.IsSelected;
      HideDetails();
      if (!selected)
      {
        adapter.IsSelected = true;
        // An exchange in Error status gets the dirty-details view, which receives the exchange
        // through a direct SetExchange call; any other status gets the exchange details view,
        // which receives it through PfrDocumentExchangeSelectedEvent.
        if (adapter.Status != StatementStatus.Error)
        {
          _regionManager.RequestNavigate(
            "pfr:ExchangeDetailsRegion",
            ViewNames.PfrExchangeDetailsView);
          _eventAggregator.GetEvent<PfrDocumentExchangeSelectedEvent>().Publish(adapter.GetAdaptedItem());
        }
        else
        {
          _regionManager.RequestNavigate(
            "pfr:ExchangeDetailsRegion",
            ViewNames.PfrDirtyDetailsView);
          ((IView<IPfrDirtyDetailsViewModel>)_regionManager.Regions["pfr:ExchangeDetailsRegion"].ActiveViews.Single()).ViewModel.SetExchange(adapter.GetAdaptedItem());
        }
      }
    }
    #endregion

    #region Command methods
    private void ConfigureCommands()
    {
      // Commands are stored in _commands under these string keys.
      _commands["EditDocumentCommand"] =
        new DelegateCommand<IDocumentAdapter>(EditDocument);
      _commands["ViewDocumentCommand"] =
        new DelegateCommand<IDocumentAdapter>(ViewDocument);

      // SetViewed can run only when the company from the last filter is not an archive.
      _commands["SetViewed"] =
        new DelegateCommand<IDocumentAdapter>(
          HandleSetViewed,
          x => !_company.IsArchive);

      // ViewDetails is always enabled; ShowDetails itself decides whether to open or close the
      // details.
      _commands["ViewDetails"] =
        new DelegateCommand<IDocumentAdapter>(ShowDetails, d => true);
    }

    /// <summary>
    /// Null adapters are ignored; otherwise it sends the opposite of the adapter's current Viewed
    /// flag, so one command marks a document as viewed or unviewed. The call is wrapped by the
    /// errors handler under the name SetViewedAction and invoked at once.
    /// </summary>
    private void HandleSetViewed(IDocumentAdapter adapter)
    {
      if (adapter != null)
      {
        _errorsHandlerService.CreateAction(
          this,
          "SetViewedAction",
          () => _exchangeStatusService.SendStatusViewed(adapter.GetAdaptedItem().Identifier, !adapter.Viewed))
          .Invoke();
      }
    }

    /// <summary>
    /// Opens the document with isView false, then marks it viewed through the status service only
    /// if the adapted exchange is not yet viewed.
    /// </summary>
    private void EditDocument(IDocumentAdapter adapter)
    {
      BaseOpenDocument(adapter, false, false);

      if (!adapter.GetAdaptedItem().Viewed)
      {
        _exchangeStatusService.SendStatusViewed(adapter.GetAdaptedItem().Identifier, true);
      }
    }

    /// <summary>
    /// Same as EditDocument, except that isView is true.
    /// </summary>
    private void ViewDocument(IDocumentAdapter adapter)
    {
      BaseOpenDocument(adapter, false, true);

      if (!adapter.GetAdaptedItem().Viewed)
      {
        _exchangeStatusService.SendStatusViewed(adapter.GetAdaptedItem().Identifier, true);
      }
    }

    private void HandleViewWithCheck(IDocumentAdapter adapter)
    {
      BaseOpenDocument(adapter, true, false);
    }

    /// <summary>
    /// Does nothing for a null adapter. The info service returns an object for the adapted exchange
    /// whose Open receives the callback; each call of the callback creates a new host, raises
    /// DialogRequest with it and navigates the host's region to the requested view name.
    /// </summary>
    private void BaseOpenDocument(IDocumentAdapter adapter, bool checkDocument, bool isView)
    {
      if (adapter != null)
      {
        var openDocument = _documentExchangeInfoService.GetInfoAbout(adapter.GetAdaptedItem());
        Action<string> action =
          viewName =>
          {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(
              host.RegionName,
              viewName);
          };
        openDocument.Open(action, isView, null);
      }
    }

    /// <summary>
    /// Same sequence as EditDocument and ViewDocument, with the view mode passed in by the caller.
    /// </summary>
    private void HandleOpenDocument(IDocumentAdapter adapter, bool isView)
    {
      BaseOpenDocument(adapter, false, isView);

      if (!adapter.GetAdaptedItem().Viewed)
      {
        _exchangeStatusService.SendStatusViewed(adapter.GetAdaptedItem().Identifier, true);
      }
    }

    #endregion

    #region Event-Handlers

    /// <summary>
    /// Four module events drive the list. Filter changes reload the query, tree-state changes
    /// switch the column-setting key, document view-state changes update one row, and document
    /// changes reload the page with a recount.
    /// </summary>
    private void SubscribeEvents()
    {
      _eventAggregator
        .GetEvent<PfrDocumentsFilterChangedEvent>()
        .Subscribe(OnFilterChanged);
      _eventAggregator
        .GetEvent<PfrTreeViewStateChanged>()
        .Subscribe(OnNavigationTreeStateChanged);
      _eventAggregator
        .GetEvent<DocumentViewStateChangedEvent>()
        .Subscribe(HandleDocumentViewStateChanged);
      _eventAggregator.GetEvent<DocumentChangedEvent>()
        .Subscribe(HandleDocumentChangedEvent);
    }

    /// <summary>
    /// Removes exactly the four handlers that SubscribeEvents adds.
    /// </summary>
    private void UnSubscribeEvents()
    {
      _eventAggregator
        .GetEvent<PfrDocumentsFilterChangedEvent>()
        .Unsubscribe(OnFilterChanged);
      _eventAggregator
        .GetEvent<PfrTreeViewStateChanged>()
        .Unsubscribe(OnNavigationTreeStateChanged);
      _eventAggregator
        .GetEvent<DocumentViewStateChangedEvent>()
        .Unsubscribe(HandleDocumentViewStateChanged);
      _eventAggregator.GetEvent<DocumentChangedEvent>()
        .Unsubscribe(HandleDocumentChangedEvent);
    }

    private void HandleDocumentViewStateChanged(DocumentViewStateChangedEvent arg)
    {
      // Events from other module types are ignored.
      if (arg.modulType == ModuleType.Pfr)
      {
        // NeedClose is nullable; only an explicit true closes the details.
        if (arg.NeedClose.HasValue && arg.NeedClose.Value == true)
        {
          HideDetails();
        }
        // The row is matched by comparing the string form of the exchange identifier with
        // arg.DocumentIdentifier, so only documents on the loaded page can be found; when none
        // matches, nothing more happens.
        var doc = Documents.FirstOrDefault(d => d.GetAdaptedItem().Identifier.ToString() == arg.DocumentIdentifier);
        if (doc != null)
        {
          // The entity is refreshed in a scope created with RequireNew, and Viewed is then copied
          // from the event.
          using (var s = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireNew))
          {
            _dalFacade.Repositories.ExchangeRepository.Refresh(doc.GetAdaptedItem());
          }
          doc.Viewed = arg.IsViewed;
        }
      }
    }
    #endregion

    #region event handlers

    private void RequestDocuments(FilterChangedArg filter)
    {
      // The navigation path and company are taken from every filter, but a reload with recount
      // happens only when the filter carries a query; otherwise the previous query and page stay
      // in place.
      NavigationPathInfo = new NavigationPathInfo(filter.NavigationPath);
      _company = filter.Company;
      if (filter.QueryFilter.HasValue)
      {
        _lastExchangesQuery = filter.QueryFilter;
        UpdateExchangesPerPage(true);
      }
    }

    private void HandleDocumentChangedEvent(DocumentChangedEventArg arg)
    {
      // Any document change reloads the current page with a recount, then publishes
      // SelectedCompanyChangedEvent with null and RecalcTreeCounters for the current company.
      UpdateExchangesPerPage(true);
      _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
      _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_company);
    }

    #endregion

    #region handlers

    private void OnFilterChanged(FilterChangedArg arg)
    {
      RequestDocuments(arg);
    }
    #endregion

    #region Paging evethods

    private void UpdateExchangesPerPage(bool recalcItemsCount)
    {
      // Does nothing until a query has been stored. recalcItemsCount is true for new filters and
      // document changes and false for page switches.
      if (_lastExchangesQuery.HasValue)
      {
        IsBusy = true;
        HideDetails();

        // The list is emptied and announced before the task starts, so the view shows no stale
        // rows while loading.
        _documents = new List<IDocumentAdapter>();
        RaisePropertyChanged(() => Documents);

        // The work runs as a long-running task wrapped by the errors handler under the names
        // OnFilterChanged and Start Task.
        var task = Task.Factory.StartNew(_errorsHandlerService.CreateAction(
          this,
          "OnFilterChanged",
          "Start Task", () =>
          {
            using (var s = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireNew))
            {
              var rep = _dalFacade.Repositories.ExchangeRepository;
              // Value of the nullable struct yields a copy, so the paging fields set below change
              // only this local query and the stored filter stays unpaged for the next reload.
              var query = _lastExchangesQuery.Value;
              if (recalcItemsCount)
              {
                // Clearing take and skip makes QueryCount count every row that matches the filter,
                // not just one page; the result is cast to int.
                query.TakeCount = query.SkipCount = null;
                TotalItemsCount = (int)rep.QueryCount(query);
              }

              query.OrderByCreationDate = OrderBy.Desc;
              query.TakeCount = ItemsPerPage;
              // Skip comes from the one-based page number: page 3 with 20 items per page skips 40
              // rows and takes rows 41 to 60, ordered newest first.
              query.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;
              // Assigning through the setter runs ToList, so the query and MapToAdapter execute
              // while the scope is still open.
              Documents =
                rep.Query(query).Select(e => MapToAdapter(e));
            }
          }),
          TaskCreationOptions.LongRunning);

        // The continuation runs when the task ends, whether or not it faulted. It re-announces the
        // list, the count and every column flag before clearing IsBusy.
        task.ContinueWith(
          t =>
          {
            RaisePropertyChanged(() => Documents);
            RaisePropertyChanged(() => TotalItemsCount);

            RaisePropertyChanged(() => IsShowDate);
            RaisePropertyChanged(() => IsShowDepartment);
            RaisePropertyChanged(() => IsShowRegion);
            RaisePropertyChanged(() => IsShowName);
            RaisePropertyChanged(() => IsShowFileName);
            RaisePropertyChanged(() => IsShowPeriod);
            RaisePropertyChanged(() => IsShowYear);
            RaisePropertyChanged(() => IsShowState);
            RaisePropertyChanged(() => IsShowRoute);
            RaisePropertyChanged(() => IsShowUserLogin);

            IsBusy = false;
          });
      }
    }
    #endregion

    #region Event-Handlers

    private void OnNavigationTreeStateChanged(NavigationTreeNodes arg)
    {
      // Only the State changes here; the IsShow* getters read their settings under the new node
      // the next time they are read.
      State = arg;
    }
    #endregion

    #region for svod decimal.MinValue
    private IReportingPeriod GetPeriod(IDocumentExchange exchange)
    {
      // Returns null when the exchange has no period code or no year; otherwise the info service
      // resolves the period from the main document's type, the code and the year.
      if (string.IsNullOrEmpty(exchange.PeriodCode) || !exchange.Year.HasValue)
        return null;

      return _documentExchangeInfoService
        .GetPeriod(exchange.MainDocument.DocumentType,
        exchange.PeriodCode, exchange.Year.Value);
    }

    #endregion
  }
}
