/*
 * Backs a paged, sortable list of reporting documents in a Prism region, plus column-visibility
 * settings and a bulk export of every document matching the current filter. A filter event, or a
 * document-change event, goes into RequestDocuments. RequestDocuments stores the query in
 * _queryCache, resets to page 1 and calls UpdateExchangesPerPage. That method runs
 * CreateReportingInfoToDisplay on a background task factory, which counts and fetches one page. A
 * continuation passes the rows to DisplayReportingInfo, which wraps them in adapters and replaces
 * Documents on the UI thread. _queryCache is shared and changed in place by the loader and the
 * export, and each new load cancels the token of the load before it.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;

namespace LANBEREL.Infrastructure.Module.Views
{
    public partial class DocumentsListViewModel : WithCommandsViewModel, IDocumentsListViewModel
    {
        #region поля

        /// <summary>
        /// Applied to each record after a page is loaded; the query updaters below rewrite the
        /// query before it runs.
        /// </summary>
        private readonly IReportingInfoUpdatersSet _reportingInfoUpdaters;
        private readonly IReportingQueryUpdatersSet _reportingQueryUpdaters;

        /// <summary>
        /// Every list load runs through this factory, built on its own CustomTaskScheduler rather
        /// than the default pool.
        /// </summary>
        private readonly TaskFactory<IEnumerable<IReportingInformation>> _taskFactory;
        /// <summary>
        /// Belongs to the most recent load. UpdateExchangesPerPage cancels it before replacing it,
        /// so a slower earlier load finds its token cancelled and drops its result.
        /// </summary>
        private CancellationTokenSource _tokenSource;
        private readonly IInfrastructureUoWService _uowService;
        private readonly IInfrastructureDalFacade _dalFacade;
        /// <summary>
        /// Set directly by OpenDocument and through SelectedDocument by the view.
        /// </summary>
        protected IDocumentInfoAdapter _selectedDocument;
        protected IReportingFilter _currentFilter;
        protected IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;

        private readonly ICountryRegionsRepository _regionsRep;
        private readonly IApplicationSettingsService _settingsService;
        private readonly ILoggerFacade _logger;
        private readonly IApplicationState _appState;
        private readonly IDispatcherService _dispatcherService;
        private readonly IDialogService _dialogService;
        private readonly IDocumentExporterSet _documentExporterSet;
        bool _isBusy;
        bool _isShowSettings;
        /// <summary>
        /// Sort directions for the column headers. Each SortBy method reads its flag, so a setter
        /// must store the flag before it re-sorts.
        /// </summary>
        private bool _isCompanySortAsc;
        private bool _isModuleSortAsc;
        private bool _isDescriptionSortAsc;
        private bool _isCreatedSortAsc;
        private bool _isStatusSortAsc;
        private bool _isDepartmentSortAsc;
        private bool _isRegionSortAsc;
        private bool _isPeriodSortAsc;
        private bool _isYearSortAsc;
        private IErrorsHandlerService _errorsHandlerService;
        /// <summary>
        /// The last requested query. It is the same object that loading fills with ordering, paging
        /// and companies, and that the group export strips of ordering and paging.
        /// </summary>
        private ReportingInformationQueryParam _queryCache;
        /// <summary>
        /// One-based; page 1 maps to SkipCount 0 in CreateReportingInfoToDisplay.
        /// </summary>
        private int _currentPageNumber;
        private int _totalItemsCount;
        /// <summary>
        /// Only assigned through the ItemsPerPage setter; CreateReportingInfoToDisplay uses it as
        /// the page size.
        /// </summary>
        private int _itemsPerPage;
        /// <summary>
        /// The main-list result computed for _queryCache, reused when that same query object is
        /// requested again.
        /// </summary>
        private bool _isShowMainReportList;

        #endregion

        /// <summary>
        /// Raised by HandleGroupExport to ask the user to confirm before the folder dialog opens.
        /// </summary>
        public UserDialogRequest ConfirmRequest { get; } = new UserDialogRequest();
        private readonly IErrorsHandlerService _errorsService;

        /// <summary>
        /// Stores the services, starts on page 1 and creates Documents and the dialog requests
        /// before ConfigureCommands and SubscribeEvents, so the commands and event handlers
        /// registered there find them in place. Two IErrorsHandlerService instances are injected;
        /// the load path uses _errorsService.
        /// </summary>
        public DocumentsListViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IHostContentFactory hostFactory,
            IErrorsHandlerService errorsHandlerService, IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade, IReportingInfoUpdatersSet reportingInfoUpdaters,
            IReportingQueryUpdatersSet reportingQueryUpdaters, IErrorsHandlerService errorsService, ICountryRegionsRepository regionsRep, IApplicationSettingsService settingsService,
            ILoggerFacade logger, IApplicationState appState, IDispatcherService dispatcherService, IDialogService dialogService, IDocumentExporterSet documentExporterSet)
        {

            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _errorsHandlerService = errorsHandlerService;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _errorsService = errorsService;
            _regionsRep = regionsRep;
            _settingsService = settingsService;
            _logger = logger;
            _appState = appState;
            _dispatcherService = dispatcherService;
            _dialogService = dialogService;
            _documentExporterSet = documentExporterSet;
            _reportingInfoUpdaters = reportingInfoUpdaters;
            _reportingQueryUpdaters = reportingQueryUpdaters;
            // The factory is typed to the page result, so each load's continuation reads an
            // IEnumerable<IReportingInformation> from t.Result.
            _taskFactory = new TaskFactory<IEnumerable<IReportingInformation>>(new CustomTaskScheduler(2, 2));
            _currentPageNumber = 1;
            // The collection is created once and never replaced. SetDocuments clears and refills
            // it, so bindings to it stay valid.
            Documents = new System.Collections.ObjectModel.ObservableCollection<IDocumentInfoAdapter>();

            DialogRequest = new CanCloseUserDialogRequestt();
            OperationRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();

            // Registers the commands in the _commands dictionary inherited from
            // WithCommandsViewModel.
            ConfigureCommands();
            SubscribeEvents();

            _logger.Log("DocumentsListViewModel загружена", Category.Debug, Priority.Low);

        }

        /// <summary>
        /// Always true, so Prism keeps this instance alive when the region navigates away.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        #region Реализация интерфейсов регионов:
        /// <summary>
        /// Navigation away is never blocked; the callback always gets true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext,
            Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation to the view instead
        /// of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Tells listeners the main report list is no longer shown and empties the checks region
        /// when the user leaves this view.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _eventAggregator.GetEvent<ShowMainReportListEvent>().Publish(false);
            _regionManager.ClearRegionSafely("inf:ListChecksRegion");
        }

        /// <summary>
        /// Raises change notifications for the column flags so bindings re-read them from the
        /// repository, since another view may have changed them meanwhile. IsShowCompany is covered
        /// through CanShowCompany, whose getter reads it.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            RaisePropertyChanged(() => IsShowDate);
            RaisePropertyChanged(() => CanShowCompany);
            RaisePropertyChanged(() => IsShowModule);
            RaisePropertyChanged(() => IsShowDepartment);
            RaisePropertyChanged(() => IsShowRegion);
            RaisePropertyChanged(() => IsShowName);
            RaisePropertyChanged(() => IsShowPeriod);
            RaisePropertyChanged(() => IsShowYear);
            RaisePropertyChanged(() => IsShowState);
            RaisePropertyChanged(() => IsShowRoute);
            RaisePropertyChanged(() => IsShowUserLogin);
            RaisePropertyChanged(() => IsShowCorrectionNumber);
            RaisePropertyChanged(() => IsShowFileName);
        }
        #endregion
        #region реализация интерфейса IDocumentInfoListView

        //Запросы к View
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public CanCloseUserDialogRequestt OperationRequest { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public System.Collections.ObjectModel.ObservableCollection<IDocumentInfoAdapter> Documents { get; }

        //Состояния View
        public IDocumentInfoAdapter SelectedDocument
        {
            get { return _selectedDocument; }
            set
            {
                // A reference check only. Assigning the same adapter again raises no notification.
                if (ReferenceEquals(_selectedDocument, value))
                {
                    return;
                }
                _selectedDocument = value;
                RaisePropertyChanged(() => SelectedDocument);
            }
        }

        /// <summary>
        /// Set true when a load starts; DisplayReportingInfo or the load's first delegate sets it
        /// false. A load superseded by a newer one leaves it true until the newer load finishes.
        /// </summary>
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

        /// <summary>
        /// Each sort setter stores the direction, re-sorts only the documents already on the
        /// current page, and replaces Documents. It does not re-query. The next reload orders by
        /// creation date again.
        /// </summary>
        public bool IsComapnyNameSortAsc
        {
            get { return _isCompanySortAsc; }
            set
            {
                _isCompanySortAsc = value;
                // SortBy materializes a new list before SetDocuments clears Documents, so clearing
                // does not empty the sequence being added back.
                SetDocuments(SortByCompanyName(Documents));
                RaisePropertyChanged(() => IsComapnyNameSortAsc);
            }
        }
        public bool IsModuleSortAsc
        {
            get { return _isModuleSortAsc; }
            set
            {
                _isModuleSortAsc = value;
                SetDocuments(SortByModule(Documents));
                RaisePropertyChanged(() => IsModuleSortAsc);
            }
        }
        public bool IsDescriptionSortAsc
        {
            get { return _isDescriptionSortAsc; }
            set
            {
                _isDescriptionSortAsc = value;
                SetDocuments(SortByDescription(Documents));
                RaisePropertyChanged(() => IsDescriptionSortAsc);
            }
        }
        public bool IsCreatedSortAsc
        {
            get { return _isCreatedSortAsc; }
            set
            {
                _isCreatedSortAsc = value;
                SetDocuments(SortByCreated(Documents));
                RaisePropertyChanged(() => IsCreatedSortAsc);
            }
        }
        public bool IsStatusSortAsc
        {
            get { return _isStatusSortAsc; }
            set
            {
                _isStatusSortAsc = value;
                SetDocuments(SortByStatus(Documents));
                RaisePropertyChanged(() => IsStatusSortAsc);
            }
        }
        public bool IsDepartmentSortAsc
        {
            get { return _isDepartmentSortAsc; }
            set
            {
                _isDepartmentSortAsc = value;
                SetDocuments(SortByDepartment(Documents));
                RaisePropertyChanged(() => IsDepartmentSortAsc);
            }
        }
        public bool IsRegionSortAsc
        {
            get { return _isRegionSortAsc; }
            set
            {
                _isRegionSortAsc = value;
                SetDocuments(SortByRegion(Documents));
                RaisePropertyChanged(() => IsRegionSortAsc);
            }
        }
        public bool IsPeriodSortAsc
        {
            get { return _isPeriodSortAsc; }
            set
            {
                _isPeriodSortAsc = value;
                SetDocuments(SortByPeriod(Documents));
                RaisePropertyChanged(() => IsPeriodSortAsc);
            }
        }
        public bool IsYearSortAsc
        {
            get { return _isYearSortAsc; }
            set
            {
                _isYearSortAsc = value;
                SetDocuments(SortByYear(Documents));
                RaisePropertyChanged(() => IsYearSortAsc);
            }
        }

        private string _header;
        public string Header
        {
            get { return _header; }
            private set
            {
                _header = value;
                RaisePropertyChanged(() => Header);
            }
        }

        /// <summary>
        /// Each column flag is read from the disabled-columns repository on every get, inside its
        /// own non-transactional unit-of-work scope. Show is the negation of IsColumnDisabled.
        /// </summary>
        public bool IsShowPeriod
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.ReportingPeriod);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    // The setter passes the bound value to SetDisabledColumn unchanged and commits
                    // the scope before notifying, so a getter called from the notification reads
                    // the stored value.
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.ReportingPeriod, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowPeriod);
            }
        }
        public bool IsShowYear
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.ReportingYear);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.ReportingYear, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowYear);
            }
        }
        public bool IsShowUserLogin
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.UserLogin);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.UserLogin, value);
                    scope.Commit();
                }
                // Unlike most column flags, this one also publishes DisabledColumnsChangeEvent so
                // other subscribers can react to the column change.
                _eventAggregator.GetEvent<DisabledColumnsChangeEvent>().Publish(new DisabledColumnsChangeEvent { Columns = Columns.UserLogin });
                RaisePropertyChanged(() => IsShowUserLogin);
            }
        }

        public bool IsShowCorrectionNumber
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.CorrectionNumber);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.CorrectionNumber, value);
                    scope.Commit();
                }

                // Also published for this column, as for UserLogin.
                _eventAggregator.GetEvent<DisabledColumnsChangeEvent>().Publish(new DisabledColumnsChangeEvent { Columns = Columns.CorrectionNumber });
                RaisePropertyChanged(() => IsShowCorrectionNumber);
            }
        }

        public bool IsShowModule
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.Module);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.Module, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowModule);
            }
        }
        /// <summary>
        /// CanShowCompany depends on this flag, so the setter raises both notifications.
        /// </summary>
        public bool IsShowCompany
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.Company);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.Company, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowCompany);
                RaisePropertyChanged(() => CanShowCompany);
            }
        }
        public bool IsShowDepartment
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.Department);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.Department, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowDepartment);
            }
        }
        public bool IsShowRoute
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.RouteRegNumber);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.RouteRegNumber, value);
                    scope.Commit();
                }

                RaisePropertyChanged(() => IsShowRoute);
            }
        }
        public bool IsShowRegion
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.Region);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.Region, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowRegion);
            }
        }
        public bool IsShowName
        {
            get 
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.Identifier);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.Identifier, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowName);
            }
        }
        public bool IsShowFileName
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.FileName);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.FileName, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowFileName);
            }
        }
        public bool IsShowDate
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.Date);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.Date, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowDate);
            }
        }
        public bool IsShowState
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.State);
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
                {
                    _dalFacade.Repositories.ReportingDisabledColumnsRepository.SetDisabledColumn(Columns.State, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowState);
            }
        }

        /// <summary>
        /// Plain view state with no persistence, unlike the IsShow column flags.
        /// </summary>
        public bool IsShowSettings
        {
            get { return _isShowSettings; }
            set
            {
                _isShowSettings = value;
                RaisePropertyChanged(() => IsShowSettings);
            }
        }

        /// <summary>
        /// Setting a different page reloads that page without recounting. Setting the current page
        /// again only raises the notification.
        /// </summary>
        public int CurrentPageNumber
        {
            get
            {
                return _currentPageNumber;
            }
            set
            {
                SetCurrentPageNumber(value, true);
            }
        }

        /// <summary>
        /// The flag lets RequestDocuments move to page 1 without starting a page-only load, because
        /// it starts its own full load with a recount straight after.
        /// </summary>
        private void SetCurrentPageNumber(int value, bool needUpdateExchanges)
        {
            // The change is computed before the field is overwritten. For example, going from page
            // 2 to 3 gives true, and going from 3 to 3 gives false.
            var pageChanged = _currentPageNumber != value;
            _currentPageNumber = value;
            if (pageChanged && needUpdateExchanges)
            {
                UpdateExchangesPerPage(false);
            }
            // The notification is raised even when the page is unchanged, so a pager bound to this
            // property is reset to the stored value.
            RaisePropertyChanged(() => CurrentPageNumber);
        }

        /// <summary>
        /// Written by CreateReportingInfoToDisplay only when a load recounts. Page changes keep the
        /// last count, and HandleGroupExport shows it in its prompt.
        /// </summary>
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
        /// Page size used for TakeCount and SkipCount. A new value takes effect on the next load;
        /// the setter does not start one.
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

        /// <summary>
        /// The company column is offered only when it is enabled and the query targets no explicit
        /// company list or more than one company. For one company, the name already appears in
        /// Header. It reads _queryCache, so it relies on a query having been requested.
        /// </summary>
        public bool CanShowCompany { get { return IsShowCompany && (_queryCache.ForCompanies == null || _queryCache.ForCompanies.Count > 1); } }
        #endregion
        #region Методы интерфейса IDocumentInfoListView
        /// <summary>
        /// Clears every row's selection, then removes the details region on the UI dispatcher.
        /// ShowInfoAbout later waits for that region to exist again before showing details.
        /// </summary>
        public void HideDetails()
        {
            foreach (var doc in Documents)
            {
                doc.IsSelected = false;
            }
            _logger.Log("Выделение снято", Category.Debug, Priority.Low);
            var regionName = "inf:ExchangeDetailsRegion";
            UIThreadDispatcher.Instance.Invoke(() =>
            {
                _logger.Log("Проверка наличия региона...", Category.Debug, Priority.Low);
                // The existence check makes repeated calls harmless when no details are open.
                if (_regionManager.Regions.ContainsRegionWithName(regionName))
                {
                    _logger.Log("Очистка региона...", Category.Debug, Priority.Low);
                    _regionManager.ClearRegionSafely(regionName);
                    _logger.Log("Удаление региона...", Category.Debug, Priority.Low);
                    _regionManager.Regions.Remove(regionName);
                }
            }, DispatcherPriority.Normal);
        }
        #region private
        /// <summary>
        /// Ties on the sort key are ordered newest-first by Created in both directions. For
        /// example, two rows from the same company show the later one first whether the company
        /// order is ascending or descending.
        /// </summary>
        private List<IDocumentInfoAdapter> SortByCompanyName(IEnumerable<IDocumentInfoAdapter> documents)
        {
            return _isCompanySortAsc
                ? documents.OrderBy(i => i.CompanyName).ThenByDescending(i => i.Created).ToList()
                : documents.OrderByDescending(i => i.CompanyName).ThenByDescending(i => i.Created).ToList();
        }
        private List<IDocumentInfoAdapter> SortByModule(IEnumerable<IDocumentInfoAdapter> documents)
        {
            return _isModuleSortAsc
                ? documents.OrderBy(i => i.ModuleType).ThenByDescending(i => i.Created).ToList()
                : documents.OrderByDescending(i => i.ModuleType).ThenByDescending(i => i.Created).ToList();
        }
        private List<IDocumentInfoAdapter> SortByDescription(IEnumerable<IDocumentInfoAdapter> documents)
        {
            return _isDescriptionSortAsc
                ? documents.OrderBy(i => i.Description).ThenByDescending(i => i.Created).ToList()
                : documents.OrderByDescending(i => i.Description).ThenByDescending(i => i.Created).ToList();
        }
        /// <summary>
        /// Creation date is the key itself, so no tie-breaker is added. DisplayReportingInfo uses
        /// this order for each freshly loaded page.
        /// </summary>
        private List<IDocumentInfoAdapter> SortByCreated(IEnumerable<IDocumentInfoAdapter> documents)
        {
            return _isCreatedSortAsc
                ? documents.OrderBy(i => i.Created).ToList()
                : documents.OrderByDescending(i => i.Created).ToList();
        }
        private List<IDocumentInfoAdapter> SortByStatus(IEnumerable<IDocumentInfoAdapter> documents)
        {
            return _isStatusSortAsc
                ? documents.OrderBy(i => i.Status).ThenByDescending(i => i.Created).ToList()
                : documents.OrderByDescending(i => i.Status).ThenByDescending(i => i.Created).ToList();
        }
        private List<IDocumentInfoAdapter> SortByDepartment(IEnumerable<IDocumentInfoAdapter> documents)
        {
            return _isDepartmentSortAsc
                ? documents.OrderBy(i => i.DepartmentCode).ThenByDescending(i => i.Created).ToList()
                : documents.OrderByDescending(i => i.DepartmentCode).ThenByDescending(i => i.Created).ToList();
        }
        private List<IDocumentInfoAdapter> SortByRegion(IEnumerable<IDocumentInfoAdapter> documents)
        {
            return _isRegionSortAsc
                ? documents.OrderBy(i => i.RegionName).ThenByDescending(i => i.Created).ToList()
                : documents.OrderByDescending(i => i.RegionName).ThenByDescending(i => i.Created).ToList();
        }
        private List<IDocumentInfoAdapter> SortByPeriod(IEnumerable<IDocumentInfoAdapter> reports)
        {
            return _isPeriodSortAsc
                ? reports.OrderBy(i => i.ReportingPeriodName).ThenByDescending(i => i.Created).ToList()
                : reports.OrderByDescending(i => i.ReportingPeriodName).ThenByDescending(i => i.Created).ToList();
        }
        private List<IDocumentInfoAdapter> SortByYear(IEnumerable<IDocumentInfoAdapter> reports)
        {
            return _isYearSortAsc
                ? reports.OrderBy(i => i.ReportingYear).ThenByDescending(i => i.Created).ToList()
                : reports.OrderByDescending(i => i.ReportingYear).ThenByDescending(i => i.Created).ToList();
        }
        /// <summary>
        /// Keys are the command names the view binds to. Each command receives the row adapter as
        /// its parameter.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["EditCommand"] =
                new DelegateCommand<IDocumentInfoAdapter>(HandleEditCommand);
            _commands["ViewCommand"] =
                new DelegateCommand<IDocumentInfoAdapter>(HandleViewCommand);
            _commands["ShowDetailsCommand"] =
                new DelegateCommand<IDocumentInfoAdapter>(ShowDetailsCommandHandle);
        }

        /// <summary>
        /// A null parameter does nothing, so a command fired with no row bound is ignored.
        /// </summary>
        private void ShowDetailsCommandHandle(IDocumentInfoAdapter doc)
        {
            if (doc != null)
            {
                ShowInfoAbout(doc);
            }
        }

        /// <summary>
        /// Closes any open details first, then runs the row's own open command, and only then marks
        /// the row as selected. Any exception from these steps is shown to the user as its message
        /// in ErrorDialog rather than propagating.
        /// </summary>
        private void OpenDocument(IDocumentInfoAdapter arg, ICommand command)
        {
            try
            {
                HideDetails();
                command.Execute(null);
                // Assigns the field and raises the notification directly, so it is raised even
                // when the row was already selected.
                _selectedDocument = arg;
                RaisePropertyChanged(() => SelectedDocument);
            }
            catch (Exception ex)
            {
                var text = ex.Message;
                ErrorDialog.Raise(text);
            }
        }
        /// <summary>
        /// View and edit share OpenDocument and differ only in which command of the adapter they
        /// run.
        /// </summary>
        private void HandleViewCommand(IDocumentInfoAdapter arg)
        {
            OpenDocument(arg, arg.OpenViewCommand);
        }

        private void HandleEditCommand(IDocumentInfoAdapter arg)
        {
            OpenDocument(arg, arg.OpenEditCommand);
        }

        /// <summary>
        /// These subscriptions connect this model to the rest of the module. Filter and
        /// document-change events trigger reloads, view-state events update one row, and the
        /// group-export event starts a bulk export.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(HandleDocumentChangedEvent);
            _eventAggregator.GetEvent<DocumentsFilterChangedEvent>().Subscribe(OnFilterChanged);
            _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Subscribe(HandleDocumentViewStateChanged);
            _eventAggregator.GetEvent<GroupExportEvent>().Subscribe(HandleGroupExport);
        }

        /// <summary>
        /// Confirm, pick a folder, then build an activity that exports every document matching the
        /// current filter, not just the current page. A progress modal opens, and the activity is
        /// handed to the activity runner through an event.
        /// </summary>
        private void HandleGroupExport(object arg)
        {
            // The count shown comes from the last recount, which is TotalItemsCount for the whole
            // filter, not the number of rows on the page.
            ConfirmRequest.Raise(string.Format("Будет сформирован пакет из {0} документов. Продолжить?", TotalItemsCount),
                CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    // First carries the dialog outcome and Second the chosen folder, which goes to
                    // each exporter.
                    var dialogResult = _dialogService.ExecuteSelectFolderDialog();
                    if (dialogResult.First == System.Windows.Forms.DialogResult.OK)
                    {
                        // This is the cached query object itself. Clearing ordering, TakeCount and
                        // SkipCount makes the export query return all matching rows rather than
                        // one page.
                        var query = _queryCache;
                        query.OrderByCreationDate = null;
                        query.TakeCount = null;
                        query.SkipCount = null;
                        // The lambda does not run here. It runs when the activity runner executes
                        // it, and it captures the query and folder for that later run.
                        IActivity activity = new ActionActivity((progress, needCancel) =>
                        {
                            progress.ReportProgress("Получение документов для выгрузки...");
                            IReportingInformation[] reports;
                            // The documents are fetched inside the scope and copied to an array,
                            // so exporting works from a fixed snapshot after the scope closes.
                            using (_uowService.GetReadWriteScope(false))
                            {
                                reports = _dalFacade.Repositories.ReportingInfoRepository.Query(query).ToArray();
                            }
                            // Cancellation is checked before each document, so a cancel stops
                            // before the next export rather than in the middle of one.
                            for (var i = 0; i < reports.Length; i++)
                            {
                                if (needCancel())
                                    break;
                                var reporting = reports[i];
                                progress.ReportProgress(string.Format("Выгрузка {0} ({1} из {2})...", reporting.FileName, i + 1, reports.Length));
                                // Percent done before the current item. With 4 documents it
                                // reports 0, 25, 50 and 75, and the 100 after the loop marks
                                // completion.
                                progress.ReportProgress((int)(i * 100.0 / reports.Length));
                                // The exporter is chosen per document by its identifier, and each
                                // document is written into the selected folder.
                                var operationStatus = _documentExporterSet.GetExporterFor(reporting.Identifier)
                                    .Export(reporting.Identifier, dialogResult.Second);
                                // The first failed export throws with the exporter's error text,
                                // which ends the activity and skips the remaining documents.
                                if (!operationStatus.IsSuccess)
                                    throw new Exception(operationStatus.ErrorDescription);
                            }
                            progress.ReportProgress(100);
                        });
                        // The progress view is opened as a modal before the event is published, so
                        // the runner's progress has a view to report into.
                        OpenModal(CommonViewNames.ProgressReportView);
                        // The activity is paired with an empty completion action, and
                        // NeedUpdateOnComplete is false for this run.
                        _eventAggregator.GetEvent<ActivityRunReportingEvent>()
                            .Publish(new ActivityRunReportingEventArg("Выгрузка", "Выгрузка завершена", new Dictionary<IActivity, Action>
                            {
                                {activity, () => {}}
                            })
                            { NeedUpdateOnComplete = false });
                    }
                }));
        }

        /// <summary>
        /// Only rows on the current page can match. An identifier not on the page is ignored, and
        /// only the first match is updated.
        /// </summary>
        private void HandleDocumentViewStateChanged(DocumentViewStateChangedEvent arg)
        {
            var doc = Documents.FirstOrDefault(d => d.Identifier == arg.DocumentIdentifier);
            if (doc != null)
                doc.Viewed = arg.IsViewed;
        }

        /// <summary>
        /// Entry point for every reload. It sets the header, decides whether this is the unfiltered
        /// main list, caches the query, resets to page 1 and starts a full load with a recount.
        /// </summary>
        private void RequestDocuments(ReportingInformationQueryParam query)
        {
            // Exactly one company gives a header such as its title followed by its INN in
            // parentheses. Zero companies, a null list or several companies give a null header.
            Header = query.ForCompanies != null && query.ForCompanies.Any() && !query.ForCompanies.Skip(1).Any()
                ? string.Format("{0} ({1})", query.ForCompanies.First().TitleWithComment, query.ForCompanies.First().InnString)
                : null;
            // The main report list counts as shown only when the query has no filter, paging or
            // ordering of any kind. Status entries equal to the enum default count as no status
            // filter. A reload with the cached query reuses the result computed for it, because
            // loading fills in that query's ordering, paging and companies.
            var isShowMainReportList = ReferenceEquals(query, _queryCache) ? _isShowMainReportList :
                                       query.Comment.IsNull() && 
                                       query.DepartmentCode.IsNull() && 
                                       query.Description.IsNull() && 
                                       (query.EndDate == null) && 
                                       (query.ExcludedTypes.Count() == 0) && 
                                       (query.ForCompanies.IsNull()) && 
                                       (query.ForModules.Count() == 0) && 
                                       (query.Identifier.IsNull()) && 
                                       (query.IsShowDirty == null) && 
                                       (query.IsShowMaling == null) && 
                                       (query.NoExecuteQuery == null) && 
                                       (query.OrderByCreationDate == null) && 
                                       (query.PfrRegionCode.IsNull()) && 
                                       (query.RegionCode.IsNull()) && 
                                       (query.ReportingPeriod.IsNull()) && 
                                       (query.SkipCount == null) && 
                                       (query.StartDate == null) && 
                                       (query.Statuses.All(s => s == default(StatementStatus))) && 
                                       (query.TakeCount == null) && 
                                       (query.Types.Count() == 0) && 
                                       (query.Viewed == null) && 
                                       (query.Year == null);
            // Both fields are stored before the load starts, because the background load and
            // CanShowCompany read _queryCache.
            _isShowMainReportList = isShowMainReportList;
            _queryCache = query;
            // Page 1 is set without a load of its own, so only the recounting load below runs.
            SetCurrentPageNumber(1, false);
            // The event is published right after the load is started, without waiting for it to
            // finish.
            UpdateExchangesPerPage(true);
            _eventAggregator.GetEvent<ShowMainReportListEvent>().Publish(isShowMainReportList);
        }

        /// <summary>
        /// Any document change reloads with the cached query. The list returns to page 1 and
        /// recounts, and the main-list flag is reused through the reference check in
        /// RequestDocuments.
        /// </summary>
        private void HandleDocumentChangedEvent(DocumentChangedEventArg arg)
        {
            RequestDocuments(_queryCache);
        }

        /// <summary>
        /// After the reload starts, bindings for the period and year columns are told to re-read
        /// their flags.
        /// </summary>
        private void OnFilterChanged(ReportingInformationQueryParam arg)
        {
            RequestDocuments(arg);
            RaisePropertyChanged(() => IsShowPeriod);
            RaisePropertyChanged(() => IsShowYear);
        }

        /// <summary>
        /// Starts a background load. With recalcItemsCount true it also recounts TotalItemsCount;
        /// with false only the current page is re-fetched.
        /// </summary>
        private void UpdateExchangesPerPage(bool recalcItemsCount)
        {
            _logger.Log(string.Format("UpdateExchangesPerPage вызван с recalcItemsCount = {0}", recalcItemsCount), Category.Debug, Priority.Medium);
            IsBusy = true;
            // Cancelling the previous source makes that load skip its remaining queries and its
            // display step, so only the newest load updates the list.
            if (_tokenSource != null && !_tokenSource.IsCancellationRequested)
            {
                _tokenSource.Cancel();
            }
            // The new source is captured by both delegates and the continuation, so each load
            // checks its own token even after _tokenSource has moved on.
            var newCancellationToken = new CancellationTokenSource();
            _tokenSource = newCancellationToken;
            // The wrapper is built from two delegates. The first cancels this load's token, clears
            // IsBusy and returns an empty sequence. The second does the actual fetch.
            _taskFactory.StartNew(_errorsService.CreateFunction(this, "Список документов", "Ошибка отображения списка документов",
                () =>
                {
                    // Cancelling here makes the continuation return early, so nothing is displayed
                    // for this load.
                    newCancellationToken.Cancel();
                    IsBusy = false;
                    return Enumerable.Empty<IReportingInformation>();
                },
                () =>
                {
                    // The second delegate runs on the custom scheduler's thread, not the UI
                    // thread.
                    _logger.Log("Формирование списка документов...", Category.Debug, Priority.Medium);
                    var reportingInfoListToDisplay = CreateReportingInfoToDisplay(recalcItemsCount, newCancellationToken);
                    _logger.Log(string.Format("Получены reports в количестве ={0}", reportingInfoListToDisplay.Count), Category.Debug, Priority.Medium);
                    return reportingInfoListToDisplay.AsEnumerable();
                }), newCancellationToken.Token).ContinueWith(t =>
                {
                    // This covers both a newer load replacing this one and the first delegate
                    // having run. It is checked before t.Result is read.
                    if (newCancellationToken.IsCancellationRequested)
                    {
                        return;
                    }
                    _logger.Log("Отображение списка документов...", Category.Debug, Priority.Medium);
                    // Runs on the continuation's thread. DisplayReportingInfo marshals the
                    // collection change to the UI thread through SetDocuments.
                    DisplayReportingInfo(t.Result);
                    _logger.Log("Отображение списка документов завершено...", Category.Debug, Priority.Medium);
                });
        }

        /// <summary>
        /// Turns one loaded page into the visible list and clears IsBusy. When the query names a
        /// specific document identifier, it also opens details for the first loaded row.
        /// </summary>
        private void DisplayReportingInfo(IEnumerable<IReportingInformation> reportingInfoCollection)
        {
            // Each adapter opens its views as modals. Sorting and display then replace the whole collection.
            var documentInfoAdapters = (reportingInfoCollection.Select(r => new DocumentInfoAdapter(r, OpenModal, null)).Cast<IDocumentInfoAdapter>()).ToList();
            _logger.Log("Адаптеры сформированы.", Category.Info, Priority.Medium);
            // Raised here because the load may have just filled ForCompanies on the cached query.
            RaisePropertyChanged(() => CanShowCompany);
            _logger.Log("Сортировка документов.", Category.Info, Priority.Medium);
            // Each new page is ordered by creation date using the current created-sort direction.
            // Other column sorts are not reapplied.
            SetDocuments(SortByCreated(documentInfoAdapters));
            _logger.Log("Сортировка документов завершена.", Category.Info, Priority.Medium);
            IsBusy = false;
            // The row opened is the first in repository order, which is newest-first by creation
            // date from the query, not the first row after SortByCreated.
            if (!string.IsNullOrEmpty(_queryCache.Identifier) && documentInfoAdapters.Any())
            {
                ShowInfoAbout(documentInfoAdapters.First());
            }
        }

        /// <summary>
        /// Acts as a toggle. Invoking it on the row that is already selected closes the details; on
        /// any other row it closes them and opens that row's details.
        /// </summary>
        private void ShowInfoAbout(IDocumentInfoAdapter docInfo)
        {
            // Read before HideDetails, because HideDetails clears IsSelected on every row.
            var isSelected = docInfo.IsSelected;
            _logger.Log("Скрытие деталей...", Category.Debug, Priority.Low);
            HideDetails();
            // A row that was already selected stays deselected, and its details stay closed.
            if (!isSelected)
            {
                docInfo.IsSelected = true;
                _logger.Log("Ожидание региона...", Category.Debug, Priority.Low);
                // A background task polls every 10 ms until the details region exists again, then
                // runs the row's details command. It waits with no time limit.
                Task.Factory.StartNew(() =>
                {
                    while (!_regionManager.Regions.ContainsRegionWithName("inf:ExchangeDetailsRegion"))
                    {
                        Thread.Sleep(10);
                    }
                    _logger.Log("Выполнение команды...", Category.Debug, Priority.Low);
                    docInfo.ShowDetailsCommand.Execute(null);
                });
            }
        }

        /// <summary>
        /// Runs on the background task. It fills in ordering, default companies and paging on the
        /// cached query, optionally counts all matches, fetches one page and then runs the
        /// per-record updaters. Each step is skipped once the token is cancelled, so a cancelled
        /// load returns an empty or partial list.
        /// </summary>
        private List<IReportingInformation> CreateReportingInfoToDisplay(bool recalcItemsCount, CancellationTokenSource cancellationToken)
        {
            var reportingInfoList = new List<IReportingInformation>();
            // Read-uncommitted isolation with no transaction is used for both the count and the
            // page query.
            using (_uowService.GetScope(IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.NoTransaction))
            {
                var repo = _dalFacade.Repositories.ReportingInfoRepository;
                var queryParam = _queryCache;
                // queryParam starts as the _queryCache object, so this write also changes the
                // cached query.
                queryParam.OrderByCreationDate = OrderBy.Desc;
                if (!cancellationToken.IsCancellationRequested)
                {
                    // The query updaters may return a different object. Later writes go to
                    // whatever they return.
                    queryParam = _reportingQueryUpdaters.Update(queryParam);
                }
                // A null company list means all companies available to the current user, filled in
                // here before counting.
                if (queryParam.ForCompanies == null)
                {
                    _logger.Log("Запрос по всем доступным компаниям", Category.Debug, Priority.Medium);
                    queryParam.ForCompanies = _appState.CompaniesAvailableForCurrentUser.ToList();
                }
                // Paging is cleared before counting, so the count covers every match rather than
                // one page.
                if (recalcItemsCount)
                {
                    queryParam.TakeCount = null;
                    queryParam.SkipCount = null;
                    _logger.Log("Выполнение запроса TotalItemsCount...", Category.Debug, Priority.Medium);
                    if (!cancellationToken.IsCancellationRequested)
                    {
                        // Set from the background thread; the count is cast to int.
                        TotalItemsCount = (int)repo.QueryCount(queryParam);
                    }
                    _logger.Log(string.Format("Запрос TotalItemsCount выполнен с count ={0}", TotalItemsCount), Category.Debug, Priority.Medium);
                }
                // Page offsets are one-based. For example, page 3 with 20 items per page gives
                // SkipCount 40 and TakeCount 20.
                queryParam.TakeCount = ItemsPerPage;
                queryParam.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;
                _logger.Log("Выполнение запроса...", Category.Debug, Priority.Medium);
                if (!cancellationToken.IsCancellationRequested)
                {
                    reportingInfoList = repo.Query(queryParam).ToList();
                }
                _logger.Log("Запрос выполнен...", Category.Debug, Priority.Medium);
            }
            _logger.Log("Обновление информации об отчётности", Category.Debug, Priority.Medium);
            // The updaters run after the unit-of-work scope has closed.
            if (!cancellationToken.IsCancellationRequested)
            {
                reportingInfoList.ForEach(r => { _reportingInfoUpdaters.Update(r); });
            }
            _logger.Log("Обновление информации об отчётности выполнено", Category.Debug, Priority.Medium);
            return reportingInfoList;
        }

        /// <summary>
        /// Creates a new dialog host, raises DialogRequest with it, and then navigates the host's
        /// region to the named view. Adapters and the group export open their modals through this
        /// method.
        /// </summary>
        private void OpenModal(string viewName)
        {
            var prismRegion = _hostFactory.CreateHost();
            DialogRequest.Raise(prismRegion);
            _regionManager.RequestNavigate(prismRegion.RegionName, viewName);
        }

        /// <summary>
        /// Replaces the whole contents of Documents on the UI thread. Callers on background
        /// threads, such as the load continuation, may use it.
        /// </summary>
        private void SetDocuments(IEnumerable<IDocumentInfoAdapter> adapters)
        {
            // The collection is bound to the view, so clearing and refilling it must happen on the
            // UI thread.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                Documents.Clear();
                Documents.AddRange(adapters);
            });
        }
        #endregion
        #endregion
    }
}
