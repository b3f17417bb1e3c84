/*
 * Backs a paged list of tax exchanges, where each exchange groups one or more document adapters. A
 * TaxDocumentsFilterChangedEvent supplies the query, the connection and the navigation path.
 * UpdateDocumentsPerPage then loads one page on a background task. A version counter ensures that
 * only the newest load publishes its page and total. Sort toggles reorder only the page already in
 * memory. Column visibility flags are read from and written to storage for the current navigation
 * node on every access. Commands open, edit, copy, highlight, mark viewed and show details, and
 * they depend on _connection and _documents, which only the filter and load paths assign.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;

    using Infrastructure.DAL.Enums;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.FormInfrastructure.SearchParamEngine;
    using LANBEREL.Infrastructure.LogicLayer.Services;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Services;
    using LogicLayer.Services;
    using Repository;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.DAL.Entities;
    using Repository.Enums;
    using Resources;
    using Tax.DAL.Includes;
    using Tax.FormInfrastructure;
    using Tax.FormInfrastructure.Forms;
    using Tax.LogicLayer.Activities;
    using Tax.Repository.Enums;
    using Tax.LogicLayer.ReportingStatistic;
    using UnitOfWork;
    using DAL;
    using DAL.Entities;
    using DAL.Repositories;
    using DAL.Services;
    using FormInfrastructure.ReportingPeriod;
    using Infrastructure;
    using LogicLayer;
    using Utility;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.Prism;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    using LANBEREL.Tax.Module.Constants;
    using LANBEREL.Tax.Module.Events;
    using LANBEREL.Tax.DAL.QueryObjects;

    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Нужно будет провести рефакторинг по выносу бизнес-логики.")]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Hz pochemy visual studio tak ponimaet")]
    internal sealed partial class TaxDocumentsListViewModel : WithCommandsViewModel, ITaxDocumentsListViewModel
    {
        /// <summary>
        /// True from the start of a page load until the continuation of the newest load finishes;
        /// superseded loads never reset it.
        /// </summary>
        private bool _isBusy;

        private IEventAggregator _eventAggregator;
        private ITaxUoWService _uowService;
        private ITaxDalFacade _dalFacade;
        /// <summary>
        /// The current page only; it is replaced as a whole rather than edited. Sorting, selection
        /// and detail code read Documents.First() of each exchange, so every exchange is expected
        /// to hold at least one document.
        /// </summary>
        private List<IExchangeAdapter> _documents;
        /// <summary>
        /// Assigned only in OnFilterChanged. The SetViewed can-execute check and the copy activity
        /// read it, so they need a filter event to have arrived first.
        /// </summary>
        private IConnection _connection;
        private bool _isNeedExtendedInfo;
        private IExchangeAdapter _selectedDocument;
        private IFormSchemasFacade _schemasFacade;
        private IDocInfrastructureStatusService _docStatusService;
        private ITaxModuleEnvironment _environment;
        private IRegionManager _regionManager;
        /// <summary>
        /// The navigation node under which column visibility is stored and looked up. It stays
        /// PortalIncomes until a TaxTreeViewStateChanged event arrives.
        /// </summary>
        private NavigationTreeNodes _state = NavigationTreeNodes.PortalIncomes;
        private IDocumentInfoFactory _documentInfoFactory;
        private readonly ICountryRegionsRepository _regionsRep;
        private readonly IReportingPeriodSet _periodsSet;

        private ITaxReportingStatisticRepository _taxReportingStatisticRepository;

        /// <summary>
        /// Each direction flag is read only by its matching Sort method, so its setter must assign
        /// it before sorting.
        /// </summary>
        private bool _isDescriptionSortAsc;
        private bool _isDateSortAsc;
        private bool _isStatusSortAsc;
        private bool _isDepartmentSortAsc;
        private bool _isRegionSortAsc;
        private bool _isPeriodSortAsc;
        private bool _isYearSortAsc;
        private bool _isShowSettings;

        private readonly IApplicationState _appState;

        private IHostContentFactory _hostFactory;
        private IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Page numbers start at 1; a load skips (CurrentPageNumber - 1) * ItemsPerPage rows.
        /// </summary>
        private int _currentPageNumber = 1;
        private int _totalItemsCount;
        private int _itemsPerPage;

        /// <summary>
        /// Guards _loadVersion and the swap of _documents between the caller of
        /// UpdateDocumentsPerPage and the continuation of the background load.
        /// </summary>
        private readonly object _loadLock = new object();
        /// <summary>
        /// Incremented once per started load. Each load captures its own value, so a continuation
        /// can tell whether a newer load has started since.
        /// </summary>
        private int _loadVersion;

        /// <summary>
        /// Arms the two-step un-highlight in HandleUnHighLightDoc; UnUnHighLightDoc clears it
        /// again.
        /// </summary>
        private bool _canUnHighLightDoc;

        /// <summary>
        /// Null until a filter event carries a QueryFilter, and UpdateDocumentsPerPage does nothing
        /// while it is null. Being a Nullable, the query is a value type, so reading .Value yields
        /// a copy that a load can change freely.
        /// </summary>
        private TaxDocumentQueryParam? _lastDocumentsQuery;
        private NavigationPathInfo _navigationPathInfo;
        /// <summary>
        /// Both error handler services are injected separately: _errorsHandlerService wraps the
        /// background page load, _errorHandleService wraps the SetViewed action.
        /// </summary>
        private IErrorsHandlerService _errorHandleService;
        private IDocumentStatusService _viewStatusService;
        private ISearchParamEngineService _searchService;
        private readonly ITaxActivitiesSet _activities;

        /// <summary>
        /// DialogRequest is created before commands exist, because commands raise it to show dialog
        /// hosts. Events are subscribed here, so the instance receives filter and tree events from
        /// construction on. The SetViewed can-execute lambda reads _connection only when it is
        /// evaluated.
        /// </summary>
        public TaxDocumentsListViewModel(
            IEventAggregator eventAggregator,
            ITaxUoWService uowService,
            ITaxDalFacade dalfacade,
            IFormSchemasFacade schemasFacade,
            ITaxModuleEnvironment environment,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            IDocumentInfoFactory documentInfoFactory,
            IErrorsHandlerService errorsHandlerService,
            IDocInfrastructureStatusService docStatusService,
            IErrorsHandlerService errorHandleService,
            ISearchParamEngineService searchService,
            IDocumentStatusService viewStatusService,
            ICountryRegionsRepository regionsRep,
            IReportingPeriodSet periodsSet,
            IApplicationState appState,
            ITaxReportingStatisticRepository taxReportingStatisticRepository,
            ITaxActivitiesSet activities)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalfacade;
            _schemasFacade = schemasFacade;
            _environment = environment;
            _regionManager = regionManager;
            _docStatusService = docStatusService;
            _documentInfoFactory = documentInfoFactory;
            _errorsHandlerService = errorsHandlerService;
            _errorHandleService = errorHandleService;
            _searchService = searchService;
            _viewStatusService = viewStatusService;
            _regionsRep = regionsRep;
            _periodsSet = periodsSet;
            _taxReportingStatisticRepository = taxReportingStatisticRepository;
            this._activities = activities;

            _appState = appState;
            _hostFactory = hostFactory;
            DialogRequest = new CanCloseUserDialogRequestt();
            SubscribeEvents();
            ConfigureCommands();
        }

        /// <summary>
        /// Assigning the same reference again raises no PropertyChanged.
        /// </summary>
        public IExchangeAdapter SelectedDocument
        {
            get { return _selectedDocument; }
            set
            {
                if (_selectedDocument == value)
                {
                    return;
                }

                _selectedDocument = value;
                RaisePropertyChanged(() => SelectedDocument);
            }
        }

        /// <summary>
        /// The setter copies the sequence into a new List, which also evaluates the lazy OrderBy
        /// chains returned by the Sort methods exactly once. The getter returns that list itself.
        /// </summary>
        public IEnumerable<IExchangeAdapter> Documents
        {
            get { return _documents; }
            set
            {
                _documents = new List<IExchangeAdapter>(value);
                RaisePropertyChanged(() => Documents);
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public NavigationTreeNodes State
        {
            get
            {
                return _state;
            }

            private set
            {
                _state = value;
                RaisePropertyChanged(() => State);
            }
        }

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

        public bool IsShowSettings
        {
            get
            {
                return _isShowSettings;
            }

            set
            {
                _isShowSettings = value;
                RaisePropertyChanged(() => IsShowSettings);
            }
        }

        /// <summary>
        /// Each column flag getter opens a unit-of-work scope and asks the disabled-columns
        /// repository about the pair (_state, column), so the value is read from storage on every
        /// get and never cached. The setter stores the value under the current State, commits, then
        /// notifies. After State changes, bound views only see the new node's values once
        /// RaiseShowProperties runs.
        /// </summary>
        public bool IsShowPeriod
        {
            get 
            { 
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.ReportingPeriod);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.ReportingPeriod, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowPeriod);
            }
        }

        public bool IsShowRegion
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.Region);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.Region, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowRegion);
            }
        }

        public bool IsShowYear
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.ReportingYear);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.ReportingYear, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowYear);
            }
        }

        /// <summary>
        /// Unlike most column flags, this one and IsShowCorrectionNumber also publish
        /// TaxDisabledColumnsChangeEvent naming the changed column, so other subscribers can adjust
        /// their own layout.
        /// </summary>
        public bool IsShowUserLogin
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(this._state, TaxColumns.UserLogin);
                }
            }

            set
            {
                using (var scope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(this._state, TaxColumns.UserLogin, value);
                    scope.Commit();
                }

                this._eventAggregator.GetEvent<TaxDisabledColumnsChangeEvent>().Publish(new TaxDisabledColumnsChangeEvent()
                    {
                        TaxColumns = TaxColumns.UserLogin
                    });
                this.RaisePropertyChanged(() => this.IsShowUserLogin);
            }
        }

        public bool IsShowCorrectionNumber
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(this._state, TaxColumns.CorrectionNumber);
                }
            }

            set
            {
                using (var scope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(this._state, TaxColumns.CorrectionNumber, value);
                    scope.Commit();
                }

                this._eventAggregator.GetEvent<TaxDisabledColumnsChangeEvent>().Publish(new TaxDisabledColumnsChangeEvent()
                    {
                        TaxColumns = TaxColumns.CorrectionNumber
                    });
                this.RaisePropertyChanged(() => this.IsShowCorrectionNumber);
            }
        }

        public bool IsShowDate
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.FillingDate);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.FillingDate, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowDate);
            }
        }

        public bool IsShowName
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.Description);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.Description, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowName);
            }
        }

        public bool IsShowFileName
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.FileName);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.FileName, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowFileName);
            }
        }

        public bool IsShowState
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.DocumentState);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.DocumentState, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowState);
            }
        }

        public bool IsShowDepartment
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.Department);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.Department, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowDepartment);
            }
        }

        public bool IsShowRoute
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.DocumentRoute);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.DocumentRoute, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowRoute);
            }
        }

        /// <summary>
        /// Also notifies CanShowCompany, because that property is derived from this one.
        /// </summary>
        public bool IsShowCompany
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.Company);
                }
            }

            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisableColumn(_state, TaxColumns.Company, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowCompany);
                RaisePropertyChanged(() => CanShowCompany);
            }
        }

        /// <summary>
        /// True only when the company column is visible and no company is selected in the
        /// application state. For example, if the column is shown and a company is selected, it is
        /// false. A change of selected company reaches the view only through RaiseShowProperties.
        /// </summary>
        public bool CanShowCompany
        {
            get
            {
                return IsShowCompany && _appState.CurrentSelectedCompany == null;
            }
        }

        #region Movement between windows

        /// <summary>
        /// Keeps this instance alive in its region when the user navigates away, so the loaded
        /// page, the highlight state and the event subscriptions survive.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Always approves leaving this view without asking the user.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }        

        /// <summary>
        /// Returning true makes Prism reuse this instance for any navigation to this view instead
        /// of creating another.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }        

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {            
        }

        /// <summary>
        /// Column flags are read from storage, and may have been changed elsewhere while this view
        /// was away, so every binding is told to re-read them.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            RaiseShowProperties();
        }        
        #endregion

        /// <summary>
        /// Like the other sort setters, this stores the direction and then reorders only the page
        /// currently in memory, never the whole query result. For example, with ascending on, "A"
        /// sorts before "B", and two exchanges both named "A" show the newer SendReceiveDate first.
        /// </summary>
        public bool IsDescriptionSortAsc
        {
            get
            {
                return _isDescriptionSortAsc;
            }

            set
            {
                _isDescriptionSortAsc = value;
                Documents = SortByDescription(Documents);
                RaisePropertyChanged(() => IsDescriptionSortAsc);
            }
        }

        /// <summary>
        /// Date sort has no secondary key; equal dates keep the relative order produced by the
        /// stable OrderBy.
        /// </summary>
        public bool IsCreatedSortAsc
        {
            get { return _isDateSortAsc; }
            set
            {
                _isDateSortAsc = value;
                Documents = SortByDate(Documents);
                RaisePropertyChanged(() => IsCreatedSortAsc);
            }
        }

        public bool IsStatusSortAsc
        {
            get { return _isStatusSortAsc; }
            set
            {
                _isStatusSortAsc = value;
                Documents = SortByStatus(Documents);
                RaisePropertyChanged(() => IsStatusSortAsc);
            }
        }

        public bool IsDepartmentSortAsc
        {
            get
            {
                return _isDepartmentSortAsc;
            }

            set
            {
                _isDepartmentSortAsc = value;
                Documents = SortByDepartment(Documents);
                RaisePropertyChanged(() => IsDepartmentSortAsc);
            }
        }

        public bool IsRegionSortAsc
        {
            get { return _isRegionSortAsc; }
            set
            {
                _isRegionSortAsc = value;
                Documents = SortByRegion(Documents);
                RaisePropertyChanged(() => IsRegionSortAsc);
            }
        }

        public bool IsPeriodSortAsc
        {
            get
            {
                return _isPeriodSortAsc;
            }

            set
            {
                _isPeriodSortAsc = value;
                Documents = SortByPeriod(Documents);
                RaisePropertyChanged(() => IsPeriodSortAsc);
            }
        }

        public bool IsYearSortAsc
        {
            get { return _isYearSortAsc; }
            set
            {
                _isYearSortAsc = value;
                Documents = SortByYear(Documents);
                RaisePropertyChanged(() => IsYearSortAsc);
            }
        }

        /// <summary>
        /// A new page number reloads the page without recounting the total. Setting the same number
        /// does nothing, and the setter raises no PropertyChanged of its own.
        /// </summary>
        public int CurrentPageNumber
        {
            get
            {
                return _currentPageNumber;
            }

            set
            {
                if (_currentPageNumber != value)
                {
                    _currentPageNumber = value;
                    UpdateDocumentsPerPage(false);
                }
            }
        }

        public int TotalItemsCount
        {
            get
            {
                return _totalItemsCount;
            }

            set
            {
                _totalItemsCount = value;
                RaisePropertyChanged(() => TotalItemsCount);
            }
        }

        /// <summary>
        /// Read as TakeCount by the next load; changing it does not start a load by itself.
        /// </summary>
        public int ItemsPerPage
        {
            get
            {
                return _itemsPerPage;
            }

            set
            {
                _itemsPerPage = value;
                RaisePropertyChanged(() => ItemsPerPage);
            }
        }

        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "Необходимый DataBinding-компонент")]
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        #region Сортировка по свойству       

        /// <summary>
        /// Every sort keys on the first document of an exchange, except department and region,
        /// which come from the exchange adapter. Ties are ordered by newest SendReceiveDate first.
        /// These return lazy sequences, while the period and year sorts materialise theirs with
        /// ToList; either way the Documents setter copies the result.
        /// </summary>
        private IEnumerable<IExchangeAdapter> SortByDescription(IEnumerable<IExchangeAdapter> documents)
        {
            return _isDescriptionSortAsc ? documents.OrderBy(d => d.Documents.First().Description).ThenByDescending(d => d.Documents.First().SendReceiveDate) : documents.OrderByDescending(d => d.Documents.First().Description).ThenByDescending(d => d.Documents.First().SendReceiveDate);
        }

        private IEnumerable<IExchangeAdapter> SortByDate(IEnumerable<IExchangeAdapter> documents)
        {
            return _isDateSortAsc ? documents.OrderBy(d => d.Documents.First().SendReceiveDate) : documents.OrderByDescending(d => d.Documents.First().SendReceiveDate);
        }

        private IEnumerable<IExchangeAdapter> SortByStatus(IEnumerable<IExchangeAdapter> documents)
        {
            return _isStatusSortAsc ? documents.OrderBy(d => d.Documents.First().Status).ThenByDescending(d => d.Documents.First().SendReceiveDate) : documents.OrderByDescending(d => d.Documents.First().Status).ThenByDescending(d => d.Documents.First().SendReceiveDate);
        }

        private IEnumerable<IExchangeAdapter> SortByDepartment(IEnumerable<IExchangeAdapter> documents)
        {
            return _isDepartmentSortAsc ? documents.OrderBy(d => d.DepartmentCode).ThenByDescending(d => d.Documents.First().SendReceiveDate) : documents.OrderByDescending(d => d.DepartmentCode).ThenByDescending(d => d.Documents.First().SendReceiveDate);
        }

        private IEnumerable<IExchangeAdapter> SortByRegion(IEnumerable<IExchangeAdapter> documents)
        {
            return _isRegionSortAsc ? documents.OrderBy(d => d.RegionName).ThenByDescending(d => d.Documents.First().SendReceiveDate) : documents.OrderByDescending(d => d.RegionName).ThenByDescending(d => d.Documents.First().SendReceiveDate);
        }

        private IEnumerable<IExchangeAdapter> SortByPeriod(IEnumerable<IExchangeAdapter> reports)
        {
            if (_isPeriodSortAsc)
            {
                return reports.OrderBy(i => i.Documents.First().ReportingPeriodName).ThenByDescending(i => i.Documents.First().SendReceiveDate).ToList();
            }

            return reports.OrderByDescending(i => i.Documents.First().ReportingPeriodName).ThenByDescending(i => i.Documents.First().SendReceiveDate).ToList();
        }

        private IEnumerable<IExchangeAdapter> SortByYear(IEnumerable<IExchangeAdapter> reports)
        {
            if (_isYearSortAsc)
            {
                return reports.OrderBy(i => i.Documents.First().ReportingYear).ThenByDescending(i => i.Documents.First().SendReceiveDate).ToList();
            }

            return reports.OrderByDescending(i => i.Documents.First().ReportingYear).ThenByDescending(i => i.Documents.First().SendReceiveDate).ToList();
        }

        #endregion

        #region Команды
        /// <summary>
        /// Clears the selection flags on every exchange and every document on the page. It then
        /// empties and removes the details region, so the next RequestNavigate recreates it.
        /// Nothing happens while no page has been loaded.
        /// </summary>
        private void HideDetails()
        {
            if(_documents != null)
            {
                _documents.ForEach(e =>
                {
                    e.IsSelected = false;
                    e.Documents.ForEach(t => t.IsSelected = false);
                });
                var region = "tax:ExchangeDetailsRegion";
                if (_regionManager.Regions.ContainsRegionWithName(region))
                {
                    _regionManager.ClearRegionSafely(region);
                    _regionManager.Regions.Remove(region);
                }
            }
        }

        /// <summary>
        /// Acts as a toggle. Details open when a highlighted document differs from the selected
        /// one, or when nothing is highlighted and the exchange is not selected. In all other
        /// cases, such as clicking an exchange that is already selected, only HideDetails runs and
        /// the panel closes.
        /// </summary>
        private void ShowDetails(IExchangeAdapter adapter)
        {
            // The instance held in _documents that equals the argument; selection flags are set on
            // its documents.
            var corallatedAdapter = _documents.FirstOrDefault(t => t == adapter);
            var isSelected = false;
            // A highlighted document that is not the selected one means the user picked another
            // document in this exchange, so details open for it.
            if (adapter.Documents.FirstOrDefault(t=> t.IsHighLighted) != adapter.Documents.FirstOrDefault(t => t.IsSelected))
            {
                if (adapter.Documents.FirstOrDefault(t => t.IsHighLighted).IsNotNull())
                {
                    isSelected = true;
                }
            }
            if (!adapter.Documents.Any(t => t.IsHighLighted) && !adapter.IsSelected)
            {
                isSelected = true;
            }
            // Runs before every re-selection, so at most one exchange and one document are marked
            // selected at a time.
            HideDetails();
            if (isSelected)
            {
                adapter.IsSelected = true;
                // The dirty-details view is used only when the exchange holds exactly one document
                // and that document's status is RoutingProblems. For example, one RoutingProblems
                // document goes to TaxDirtyDetailsView, while two documents of any status go to
                // ExchangeDetailsView.
                if (adapter.Documents.Count != 1 || adapter.Documents.Any(d => d.Status != StatementStatus.RoutingProblems))
                {
                    _regionManager.RequestNavigate("tax:ExchangeDetailsRegion", ViewNames.ExchangeDetailsView);
                    // Prefers the highlighted document and falls back to the first one in the
                    // exchange.
                    var adaptedDoc = adapter.Documents.Any(t => t.IsHighLighted) ? adapter.Documents.First(t => t.IsHighLighted) : adapter.Documents.First();
                    corallatedAdapter.Documents.FirstOrDefault(t => t == adaptedDoc).IsSelected = true;
                    _eventAggregator.GetEvent<TaxDocumentSelectedEvent>().Publish(adaptedDoc.GetAdaptedItem());
                }
                else
                {
                    corallatedAdapter.Documents.FirstOrDefault().IsSelected = true;
                    _regionManager.RequestNavigate("tax:ExchangeDetailsRegion", ViewNames.TaxDirtyDetailsView);
                    // Single expects exactly one active view in the region right after the
                    // navigation request, and the cast requires it to be a TaxDirtyDetailsView.
                    var view = (IView<ITaxDirtyDetailsViewModel>)_regionManager.Regions["tax:ExchangeDetailsRegion"].ActiveViews.Single();
                    // The callback receives the checks view produced by the dirty-details view
                    // model and places it, alone, into the checks region.
                    view.ViewModel.SetDocument(adapter.Documents.Select(t => t.GetAdaptedItem()).First(), view1 =>
                        {
                            _regionManager.ClearRegionSafely("tax:ListChecksRegion");
                            _regionManager.AddToRegion("tax:ListChecksRegion", view1);
                        });
                }
            }
        }        
        
        /// <summary>
        /// Keys are the names the view binds to. SetViewed can execute only when the current
        /// connection's company is not archived.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["EditDocumentCommand"] = new DelegateCommand<IDocumentAdapter>(EditDocument);
            _commands["ViewDocumentCommand"] = new DelegateCommand<IDocumentAdapter>(ViewDocument);
            _commands["SetViewed"] = new DelegateCommand<IDocumentAdapter>(HandleSetViewed, x => !_connection.Company.IsArchive);
            _commands["ViewDetails"] = new DelegateCommand<IExchangeAdapter>(ShowDetails);
            _commands["CopyIdentifier"] = new DelegateCommand<IDocumentAdapter>(HandleCopyIdentifier);
            _commands["CopyCommand"] = new DelegateCommand<IDocumentAdapter>(CopyHandler);
            _commands["HighLightDoc"] = new DelegateCommand<IDocumentAdapter>(HandleHighLightDoc);
            _commands["UnHighLightDoc"] = new DelegateCommand<IDocumentAdapter>(HandleUnHighLightDoc);
            // Resets the un-highlight flag, so the next UnHighLightDoc call keeps the document
            // highlighted once more.
            _commands["UnUnHighLightDoc"] = new DelegateCommand(() => _canUnHighLightDoc = false);
            _commands["HighLightExchange"] = new DelegateCommand<IExchangeAdapter>(HandleHighLightExchange);
            _commands["UnHighLightExchange"] = new DelegateCommand<IExchangeAdapter>(HandleUnHighLightExchange);
        }

        /// <summary>
        /// Each remembers the last item highlighted through its command, so a new highlight can
        /// switch off the previous one and only one stays lit.
        /// </summary>
        private IDocumentAdapter lastHighLightedAdapter;
        private IExchangeAdapter lastHighLightedExchange;

        private void HandleHighLightExchange(IExchangeAdapter exchangeAdapter)
        {
            if (lastHighLightedExchange.IsNotNull())
            {
                lastHighLightedExchange.IsHighLighted = false;
            }
            lastHighLightedExchange = exchangeAdapter;
            exchangeAdapter.IsHighLighted = true;
        }

        /// <summary>
        /// Does not clear lastHighLightedExchange, so a later highlight may set IsHighLighted false
        /// on an item that is already off.
        /// </summary>
        private void HandleUnHighLightExchange(IExchangeAdapter exchangeAdapter)
        {
            exchangeAdapter.IsHighLighted = false;
        }

        private void HandleHighLightDoc(IDocumentAdapter documentAdapter)
        {
            if (lastHighLightedAdapter.IsNotNull())
            {
                lastHighLightedAdapter.IsHighLighted = false;
            }
            lastHighLightedAdapter = documentAdapter;
            documentAdapter.IsHighLighted = true;
        }

        /// <summary>
        /// Works in two steps. While the flag is false, a call sets IsHighLighted to true and arms
        /// the flag; the next call sets it to false. For example, starting from false: the first
        /// call leaves the document lit, the second switches it off, and UnUnHighLightDoc brings
        /// back the first state.
        /// </summary>
        private void HandleUnHighLightDoc(IDocumentAdapter documentAdapter)
        {
            documentAdapter.IsHighLighted = !_canUnHighLightDoc;
            _canUnHighLightDoc = true;
        }

        /// <summary>
        /// Reloads the document with content, route, tax data and attachments inside a scope. It
        /// then opens a dialog host showing the progress report view and publishes the copy
        /// activity for the reporting machinery to run.
        /// </summary>
        private void CopyHandler(IDocumentAdapter adapter)
        {
            IDocument document;
            using (this._uowService.GetScope())
            {
                var repository = this._dalFacade.Repositories.DocumentRepository;
                var includes = this._dalFacade.Includes.DocumentIncludes;
                var targetInclude = includes.IncludeContent.With(includes.IncludeRoute).With(includes.IncludeTax).With(includes.LoadAttachments);
                document = repository.Reload(adapter.GetAdaptedItem(), targetInclude);
            }
            var host = this._hostFactory.CreateHost();
            this.DialogRequest.Raise(host);
            this._regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);
            // Maps each activity to the action run after it. Here, the tree counters for the
            // current connection are recalculated once the copy completes.
            var actions = new Dictionary<IActivity, Action>()
            {
                {this._activities.GetCopyDocumentsActivity(document, this._connection, true), () => this._eventAggregator.GetEvent<RecalcTreeCounters>().Publish(this._connection)},
            };

            var eventArg = new ActivityRunReportingEventArg("Копирование", "Копирование успешно выполнено", actions);
            this._eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArg);
        }

        /// <summary>
        /// Looks the document up again by identifier, reloads its content and puts the BranchName
        /// parameter value found in that content on the clipboard. First throws if the lookup finds
        /// nothing.
        /// </summary>
        private void HandleCopyIdentifier(IDocumentAdapter adapter)
        {
            using (_uowService.GetScope())
            {
                var repository = this._dalFacade.Repositories.DocumentRepository;
                var param = new TaxDocumentQueryParam
                {
                    Identifiers = new[] { adapter.GetAdaptedItem().Identifier.ToString() }
                };
                var document = repository.Query(param).First();

                var includeContent = this._dalFacade.Includes.DocumentIncludes.IncludeContent;
                document = repository.Reload(document, includeContent);
                Clipboard.SetDataObject(_searchService.GetParamValue(document.Content, TaxParamNames.BranchName));
            }
        }

        /// <summary>
        /// Toggles the viewed flag of one document. A null adapter is ignored.
        /// </summary>
        private void HandleSetViewed(IDocumentAdapter adapter)
        {
            if (adapter == null)
            {
                return;
            }

            // CreateAction returns a delegate, and the trailing () invokes it at once, so all of
            // this runs synchronously inside the error handler's wrapper.
            _errorHandleService.CreateAction(this, "SetViewedAction", () =>
                {
                    IDocument document;
                    IConnection connection;
                    bool value;
                    using (_uowService.GetScope())
                    {
                        var repository = this._dalFacade.Repositories.DocumentRepository;
                        var param = new TaxDocumentQueryParam
                        {
                            Identifiers = new[] { adapter.GetAdaptedItem().Identifier.ToString() }
                        };
                        document = repository.Query(param).First();
                        var includes = this._dalFacade.Includes.DocumentIncludes;
                        var includesRouteTax = includes.IncludeHistory.With(includes.IncludeRoute).With(includes.IncludeTax).With(includes.IncludeRelatedMessage);
                        document = repository.Reload(document, includesRouteTax);

                        // Queries the non-attachment documents related to this one; the result is
                        // not read again in this method.
                        param = new TaxDocumentQueryParam
                        {
                            RelatedForDocument = document,
                            IsAttachment = false
                        };
                        var attachmentDocs = repository.Query(param).ToList();

                        // The first available connection for the document's route. It is null when
                        // none matches, and that null is passed on to SetViewStatus.
                        connection = this._dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                            {
                                IsAvailable = true,
                                RouteIdentifier = document.RelatedRoute.Identifier.ToString()
                            }).FirstOrDefault();
                        // The new state is the inverse of the stored one: a viewed document
                        // becomes unviewed, and the reverse.
                        value = !document.Viewed;
                    }

                    // Called after the read-only scope is disposed, without any commit, so the
                    // status service works outside this method's unit of work.
                    _viewStatusService.SetViewStatus(document, value, connection);

                    // This class also subscribes to this event, so HandleDocumentViewStateChanged
                    // refreshes the matching row on the page. NeedClose false keeps the details
                    // panel open.
                    _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(new DocumentViewStateChangedEvent
                    {
                        DocumentIdentifier = document.Identifier.ToString(),
                        IsViewed = value,
                        modulType = LANBEREL.Repository.Enums.ModuleType.Tax,
                        NeedClose = false
                    });
                    // Published with a null argument, unlike CopyHandler, which passes the current
                    // connection to RecalcTreeCounters.
                    _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                })();
        }

        private void ViewDocument(IDocumentAdapter adapter)
        {
            BaseOpenDocument(adapter, false, true);
        }

        /// <summary>
        /// Редактирование документа
        /// </summary>
        private void EditDocument(IDocumentAdapter adapter)
        {
            BaseOpenDocument(adapter, false, false);
        }

        /// <summary>
        /// Проверка формы
        /// </summary>
        private void HandleViewWithCheck(IDocumentAdapter adapter)
        {
            BaseOpenDocument(adapter, true, false);
        }

        /// <summary>
        /// Does nothing for a null adapter. Otherwise it reloads the document with tax data, route,
        /// content and signatures, then lets the document info object choose the view and open it.
        /// isView is true for ViewDocument and false for editing.
        /// </summary>
        private void BaseOpenDocument(IDocumentAdapter adapter, bool checkDocument, bool isView)
        {
            if (adapter != null)
            {
                var document = adapter.GetAdaptedItem();

                using (_uowService.GetScope())
                {
                    var includeTaxData = _dalFacade.Includes.DocumentIncludes.IncludeTax;
                    var includeRoute = _dalFacade.Includes.DocumentIncludes.IncludeRoute;
                    var includeContent = _dalFacade.Includes.DocumentIncludes.IncludeContent;
                    var includeSignatures = _dalFacade.Includes.DocumentIncludes.IncludeSignatures;
                    document = _dalFacade.Repositories.DocumentRepository.Reload(document, includeTaxData.With(includeRoute).With(includeContent).With(includeSignatures));
                }

                var documentInfo = _documentInfoFactory.GetInfoAbout(document);
                // Each call creates a fresh dialog host, shows it through DialogRequest and
                // navigates the host's own region to the view name passed in.
                Action<string> openAction = viewName =>
                    {
                        var host = _hostFactory.CreateHost();
                        DialogRequest.Raise(host);
                        _regionManager.RequestNavigate(host.RegionName, viewName);
                    };
                documentInfo.Open(openAction, isView, null);
            }
        }

        #endregion Команды

        #region Обработка событий

        /// <summary>
        /// The same three handlers are removed by UnSubscribeEvents, so the two lists must be kept
        /// in step.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<TaxDocumentsFilterChangedEvent>().Subscribe(OnFilterChanged);
            _eventAggregator.GetEvent<TaxTreeViewStateChanged>().Subscribe(OnNavigationTreeStateChanged);
            _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Subscribe(HandleDocumentViewStateChanged);
        }

        private void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<TaxDocumentsFilterChangedEvent>().Unsubscribe(OnFilterChanged);
            _eventAggregator.GetEvent<TaxTreeViewStateChanged>().Unsubscribe(OnNavigationTreeStateChanged);
            _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Unsubscribe(HandleDocumentViewStateChanged);
        }

        /// <summary>
        /// Reacts only to events from the tax module. It closes details when asked, then refreshes
        /// the row of the named document on the current page.
        /// </summary>
        private void HandleDocumentViewStateChanged(DocumentViewStateChangedEvent arg)
        {
            if (arg.modulType != LANBEREL.Repository.Enums.ModuleType.Tax)
            {
                return;
            }
            if (arg.NeedClose == true)
            {
                HideDetails();
            }

            // Matches by identifier string within the loaded page only; a document on another page
            // is left alone.
            var document = Documents.SelectMany(d => d.Documents).FirstOrDefault(b => b.GetAdaptedItem().Identifier.ToString() == arg.DocumentIdentifier);
            if (document != null)
            {
                using (var scope = _uowService.GetScope())
                {
                    var repository = _dalFacade.Repositories.DocumentRepository;
                    var param = new TaxDocumentQueryParam
                    {
                        Identifiers = new[] { document.GetAdaptedItem().Identifier.ToString() }
                    };

                    var includes = _dalFacade.Includes.DocumentIncludes;
                    var includesRouteTax = includes.IncludeRoute.With(includes.IncludeTax);
                    // The reload uses route and tax includes only. Its result replaces the row's
                    // data through RefreshDocument inside a committed scope.
                    var reloadedDocument = repository.Query(param, includesRouteTax).FirstOrDefault();
                    document.RefreshDocument(reloadedDocument);
                    scope.Commit();
                }
                // Set after the refresh, so the viewed state carried by the event takes precedence
                // over the value just reloaded.
                document.Viewed = arg.IsViewed;
            }            
        }

        /// <summary>
        /// Path, connection and the extended-info flag are updated on every filter event. A reload
        /// happens only when the event carries a query. The total is reset to 0 so the pager shows
        /// nothing stale until the recount finishes; CurrentPageNumber is left as it is.
        /// </summary>
        private void OnFilterChanged(TaxFilterChangedEventArg filter)
        {
            NavigationPathInfo = new NavigationPathInfo(filter.NavigationPath);
            this._connection = filter.Connection;
            this._isNeedExtendedInfo = filter.IsNeedExtendedInfo;
            if (filter.QueryFilter.HasValue)
            {
                _lastDocumentsQuery = filter.QueryFilter;
                TotalItemsCount = 0;
                UpdateDocumentsPerPage(true);
            }
        }

        /// <summary>
        /// Loads one page for _lastDocumentsQuery. recalcItemsCount also requests a fresh total,
        /// which OnFilterChanged asks for and page changes do not.
        /// </summary>
        private void UpdateDocumentsPerPage(bool recalcItemsCount)
        {
            if (!_lastDocumentsQuery.HasValue)
            {
                return;
            }

            IsBusy = true;
            HideDetails();

            // Taking a new version and emptying the list under one lock means any load still
            // running for an older version can no longer install its results.
            int loadVersion;
            lock (_loadLock)
            {
                loadVersion = ++_loadVersion;
                _documents = new List<IExchangeAdapter>();
            }
            // The view shows an empty list at once while the background load runs.
            RaisePropertyChanged(() => Documents);
            List<IExchangeAdapter> loadedDocuments = null;
            int? loadedCount = null;
            // The work runs on a long-running task wrapped by the error handler service, and the
            // continuation runs whether the wrapped work succeeded or not.
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "UpdateDocumentsPerPage", "Start Task", () =>
                {
                    // ReadUncommitted lets the list read rows without waiting on other
                    // transactions' locks, at the cost of possibly seeing uncommitted changes.
                    using (_uowService.GetScope(IsolationLevel.ReadUncommitted))
                    {
                        var repository = this._dalFacade.Repositories.DocumentRepository;
                        // A copy of the stored query, because the parameter is a value type. The
                        // paging changes below never alter _lastDocumentsQuery.
                        var queryParam = this._lastDocumentsQuery.Value;

                        // Skip and Take are cleared before counting, so the total covers every
                        // matching row rather than just one page.
                        if (recalcItemsCount)
                        {
                            queryParam.SkipCount = null;
                            queryParam.TakeCount = null;
                            loadedCount = (int)repository.QueryCount(queryParam);
                        }

                        // Newest first by send and creation date. For example, with ItemsPerPage
                        // 20 on page 3, SkipCount is 40 and TakeCount is 20, giving rows 41 to 60.
                        queryParam.OrderBySendAndCreationDate = LANBEREL.Repository.Enums.OrderBy.Desc;
                        queryParam.TakeCount = ItemsPerPage;
                        queryParam.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;
                        var taxDataInclude = this._dalFacade.Includes.DocumentIncludes.IncludeRoute.With(this._dalFacade.Includes.DocumentIncludes.IncludeTax);
                        // Each entity is turned into an exchange adapter by MapToAdapter while the
                        // scope is still open.
                        loadedDocuments = repository.Query(queryParam, taxDataInclude).Select(e => MapToAdapter(e)).ToList();
                    }
                }), TaskCreationOptions.LongRunning).ContinueWith(t =>
                    {
                        lock (_loadLock)
                        {
                            // A load superseded by a later one leaves the list, the total and
                            // IsBusy to that later load.
                            if (loadVersion != _loadVersion)
                            {
                                return;
                            }

                            // If the work failed before assigning a result, the empty list set at
                            // the start stays. Likewise the total keeps its previous value, which
                            // is 0 after a filter change.
                            if (loadedDocuments != null)
                            {
                                _documents = loadedDocuments;
                            }

                            if (loadedCount.HasValue)
                            {
                                _totalItemsCount = loadedCount.Value;
                            }
                        }

                        // Notifications are raised outside the lock, and only by the newest load.
                        // Column flags are refreshed too, since State may have changed since the
                        // last load.
                        RaisePropertyChanged(() => Documents);
                        RaisePropertyChanged(() => TotalItemsCount);
                        RaiseShowProperties();
                        IsBusy = false;
                    });
        }

        /// <summary>
        /// Column flag bindings are not re-raised here; they pick up the new node on the next load
        /// completion or on navigation back to this view.
        /// </summary>
        private void OnNavigationTreeStateChanged(NavigationTreeNodes arg)
        {
            State = arg;
        }

        /// <summary>
        /// Finds the document paired with this one. For a complaint with an initial identifier,
        /// that is the initial document. For Knd "1110121", it is the document whose
        /// InitialDocumentIdentifier is this one's identifier. Otherwise, and when nothing is
        /// found, it returns null.
        /// </summary>
        private IDocument GroupComplaint(IDocument doc)
        {
            if (doc.IsComplaint && doc.InitialDocumentIdentifier.IsNotNullEmptyOrWhiteSpace())
            {
                var param = new TaxDocumentQueryParam
                {
                    Identifiers = new[] { doc.InitialDocumentIdentifier }
                };

                return this._dalFacade.Repositories.DocumentRepository.Query(param).FirstOrDefault();
            }

            if (doc.Knd == "1110121")
            {
                return this._dalFacade.Repositories.DocumentRepository
                    .Query(new TaxDocumentQueryParam { InitialDocumentIdentifier = doc.Identifier.ToString() }).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Raises every column flag plus CanShowCompany. IsShowCompany itself is not in the list,
        /// and each raised getter that a binding reads opens its own scope and queries storage.
        /// </summary>
        private void RaiseShowProperties()
        {
            RaisePropertyChanged(() => CanShowCompany);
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
            RaisePropertyChanged(() => IsShowCorrectionNumber);
        }
        #endregion
    }
}
