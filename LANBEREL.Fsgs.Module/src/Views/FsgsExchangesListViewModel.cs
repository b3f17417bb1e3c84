namespace LANBEREL.Fsgs.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Prism.ViewModel;

    using LANBEREL.Fsgs.DAL;
    using LANBEREL.Fsgs.DAL.Entities;
    using LANBEREL.Fsgs.DAL.Facade;
    using LANBEREL.Fsgs.DAL.Repositories;
    using LANBEREL.Fsgs.Module.Constants;
    using LANBEREL.Fsgs.Module.Events;
    using LANBEREL.Fsgs.Repository.Enums;
    using LANBEREL.Infrastructure.DAL.Enums;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Repository.Enums;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions.Prism;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    using OrderBy = LANBEREL.Repository.Enums.OrderBy;

    /// <summary>
    /// ViewModel for exchanges list
    /// </summary>
    public class FsgsExchangesListViewModel : WithCommandsViewModel, IFsgsExchangesListViewModel
    {
        /// <summary>
        /// The event aggregator
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// The uow service
        /// </summary>
        protected LogicLayer.Services.IFsgsUoWService _uowService;

        /// <summary>
        /// The region manager
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// The host factory
        /// </summary>
        protected IHostContentFactory _hostFactory;

        protected LogicLayer.IExchangeStatusDetector _statusDetector;

        protected LogicLayer.Services.IDocumentExchangeInfoService _documentExchangeInfoService;

        protected LogicLayer.Entities.Exchange.IExchangeConfiguration _exchangeConfig;

        /// <summary>
        /// The regions rep
        /// </summary>
        private readonly LogicLayer.Services.IFsgsCountryRegionsRepository _regionsRep;

        /// <summary>
        /// The settings service
        /// </summary>
        private readonly IApplicationSettingsService _settingsService;

        private readonly LogicLayer.Services.IDocumentSummaryService _docService;

        /// <summary>
        /// The company
        /// </summary>
        private Infrastructure.DAL.Entities.ICompany _company;

        /// <summary>
        /// The need extended info
        /// </summary>
        private bool _needExtendedInfo;

        /// <summary>
        /// The is busy
        /// </summary>
        protected bool _isBusy;

        /// <summary>
        /// The exchanges
        /// </summary>
        protected List<IExchangeAdapter> _exchanges;

        /// <summary>
        /// The selected exchange
        /// </summary>
        protected IExchangeAdapter _selectedExchange;

        /// <summary>
        /// The state
        /// </summary>
        protected NavigationTreeNodes _state;

        /// <summary>
        /// The fsgs DAL facade
        /// </summary>
        protected IFsgsDalFacade _dalFacade;

        /// <summary>
        /// The error errors handler service
        /// </summary>
        private IErrorsHandlerService _errorsHandlerService;

        private int _currentPageNumber;

        private int _totalItemsCount;

        private int _itemsPerPage;

        private FsgsExchangeQueryParam? _lastExchangesQuery;

        private NavigationPathInfo _navigationPathInfo;

        private readonly LogicLayer.ReportingStatistic.IFsgsReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Decides whether we show panel filter or not
        /// </summary>
        private bool _isShowSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="FsgsExchangesListViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="uowService">The uow service.</param>
        /// <param name="dalFacade">The fsgs dal facade.</param>
        /// <param name="regionManager">The region manager.</param>
        /// <param name="hostFactory">The host factory.</param>
        /// <param name="errorsHandlerService">The errors handler service.</param>
        /// <param name="settingsService">The settings service.</param>
        public FsgsExchangesListViewModel(
            IEventAggregator eventAggregator,
            LogicLayer.Services.IFsgsUoWService uowService,
            IFsgsDalFacade dalFacade,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            LogicLayer.IExchangeStatusDetector statusDetector,
            LogicLayer.Services.IDocumentExchangeInfoService documentExchangeInfoService,
            LogicLayer.Entities.Exchange.IExchangeConfiguration exchangeConfig,
            IErrorsHandlerService errorsHandlerService,
            LogicLayer.ReportingStatistic.IFsgsReportingStatisticRepository reportingStatistic,
            LogicLayer.Services.IFsgsCountryRegionsRepository regionsRep,
            IApplicationSettingsService settingsService,
            LogicLayer.Services.IDocumentSummaryService docService)
        {
            this._dalFacade = dalFacade;
            this._eventAggregator = eventAggregator;
            this._uowService = uowService;
            this._regionManager = regionManager;
            this._hostFactory = hostFactory;
            this._statusDetector = statusDetector;
            this._documentExchangeInfoService = documentExchangeInfoService;
            this._exchangeConfig = exchangeConfig;
            this._errorsHandlerService = errorsHandlerService;
            this._reportingStatistic = reportingStatistic;
            this._regionsRep = regionsRep;
            this._settingsService = settingsService;
            this._docService = docService;

            this.DialogRequest = new CanCloseUserDialogRequestt();
            this.ErrorDialog = new UserDialogRequest();
            this._state = NavigationTreeNodes.InInfoRequestNode;
            // Pages are numbered from 1, and the starting tree node is Incoming.
            this._currentPageNumber = 1;

            // подписка на глобальные события
            this.SubscribeEvents();

            // регистрация команд
            this.ConfigureCommands();
        }

        /// <summary>
        /// Subscribes the events.
        /// </summary>
        private void SubscribeEvents()
        {
            // подписка на глобальные события
            this._eventAggregator.GetEvent<FsgsTreeViewStateChanged>()
                .Subscribe(this.OnNavigationTreeStateChanged);
            // A filter change is the only event that supplies the exchanges query and the company
            // used by loading and by the SetViewed check.
            this._eventAggregator.GetEvent<FsgsDocumentsFilterChangedEvent>().Subscribe(this.OnFilterChanged);

            this._eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Subscribe(this.HandleDocumentViewStateChanged);
            this._eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(this.HandleDocumentChangedEvent);
        }

        /// <summary>
        /// Uns the subscribe events.
        /// </summary>
        private void UnSubscribeEvents()
        {
            // отписка от глобальных событий
            this._eventAggregator.GetEvent<FsgsTreeViewStateChanged>()
                .Unsubscribe(this.OnNavigationTreeStateChanged);
            this._eventAggregator.GetEvent<FsgsDocumentsFilterChangedEvent>().Unsubscribe(this.OnFilterChanged);

            this._eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Unsubscribe(this.HandleDocumentViewStateChanged);
            this._eventAggregator.GetEvent<DocumentChangedEvent>().Unsubscribe(this.HandleDocumentChangedEvent);
        }

        /// <summary>
        /// Keeps the region alive even if the region is not active
        /// </summary>
        public bool KeepAlive
        {
            // The view stays in its region when inactive, so its state and subscriptions survive
            // navigation.
            get { return true; }
        }

        #region Implementation of INavigationAware

        /// <summary>
        /// When implemented in a class, a navigation host calls this method to determine whether the implementer is able to accommodate the navigation request.
        /// <p /><p />
        /// Classes that need to determine whether or not they should handle a request before committing to handle the request should implement this method.
        /// The <see cref="T:Microsoft.Practices.Prism.Regions.NavigationService"/> calls this method to determine whether or not it should load content that is already in the region,   
        /// or whether it should load fresh content into the region and navigate to that content.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param><param name="continuationCallback">The callback to callback with the handling result.</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// <p /><p />When implemented in a class, a navigation host calls this method to determine whether the implementer is able to accommodate the navigation request.
        /// Classes that use a name to determine whether or not they can handle a request should implement this method.    
        /// 
        /// <p /><p />The 
        /// <see cref="T:Microsoft.Practices.Prism.Regions.NavigationService"/> calls this method on existing in-region instances to determine if they can be reused.  
        /// If an existing instance returns false, the navigation service then searches the region for all instances that are of the correct type. 
        /// It calls <see cref="M:Microsoft.Practices.Prism.Regions.INavigationAware.IsNavigationTarget(Microsoft.Practices.Prism.Regions.NavigationContext)"/> on each one and selects the first one that returns true.  
        /// If no existing instances are suitable, only then will the NavigationService ask the region manager to create a new instance and load it into the region.
        /// 
        /// <p /><p />The default implementation is to return false to preserve the default behavior that a new instance is created every time a new navigation request is made.   
        /// In cases where an instance should be reused, override this method and return true.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns>
        /// true if this instance should handle the navigation request; otherwise, false.
        /// </returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism reuses this single instance for every navigation to the view.
            return true;
        }

        /// <summary>
        /// Called when the implementer is being navigated away from.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Called when the implementer has been navigated to.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The tree node may have changed while the view was away, so every column flag is
            // re-read when the view is shown again.
            this.RaisePropertyChanged(() => this.IsShowDate);
            this.RaisePropertyChanged(() => this.IsShowDepartment);
            this.RaisePropertyChanged(() => this.IsShowRegion);
            this.RaisePropertyChanged(() => this.IsShowName);
            this.RaisePropertyChanged(() => this.IsShowFileName);
            this.RaisePropertyChanged(() => this.IsShowPeriod);
            this.RaisePropertyChanged(() => this.IsShowRoute);
            this.RaisePropertyChanged(() => this.IsShowYear);
            this.RaisePropertyChanged(() => this.IsShowState);
            this.RaisePropertyChanged(() => this.IsShowUserLogin);
        }

        #endregion

        /// <summary>
        /// Gets the dialog request.
        /// </summary>
        /// <value>
        /// The dialog request.
        /// </value>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Gets the error dialog.
        /// </summary>
        /// <value>
        /// The error dialog.
        /// </value>
        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </value>
        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }
            private set
            {
                this._isBusy = value;
                this.RaisePropertyChanged(() => this.IsBusy);
            }
        }

        /// <summary>
        /// Gets or sets the selected exchange.
        /// </summary>
        /// <value>
        /// The selected exchange.
        /// </value>
        public IExchangeAdapter SelectedExchange
        {
            get
            {
                return this._selectedExchange;
            }
            set
            {
                if (this._selectedExchange == value)
                {
                    return;
                }

                this._selectedExchange = value;
                this.RaisePropertyChanged(() => this.SelectedExchange);
            }
        }

        /// <summary>
        /// Gets or sets the exchanges.
        /// </summary>
        /// <value>
        /// The exchanges.
        /// </value>
        public IEnumerable<IExchangeAdapter> Exchanges
        {
            get
            {
                return this._exchanges;
            }
            set
            {
                // The assigned sequence is copied into a list, so a null value throws here.
                this._exchanges = value.ToList();
                this.RaisePropertyChanged(() => this.Exchanges);
            }
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public NavigationTreeNodes State
        {
            get
            {
                return this._state;
            }

            private set
            {
                this._state = value;
                this.RaisePropertyChanged(() => this.State);
            }
        }

        public int CurrentPageNumber
        {
            get
            {
                return this._currentPageNumber;
            }

            set
            {
                // Only a real page change triggers a reload. Paging keeps the previous total
                // instead of recounting.
                if (this._currentPageNumber != value)
                {
                    this._currentPageNumber = value;
                    this.UpdateExchangesPerPage(recalcItemsCount: false);
                }
            }
        }

        public int TotalItemsCount
        {
            get
            {
                return this._totalItemsCount;
            }
            set
            {
                this._totalItemsCount = value;
                this.RaisePropertyChanged(() => this.TotalItemsCount);
            }
        }

        public int ItemsPerPage
        {
            get
            {
                return this._itemsPerPage;
            }
            set
            {
                this._itemsPerPage = value;
                this.RaisePropertyChanged(() => this.ItemsPerPage);
            }
        }

        public NavigationPathInfo NavigationPathInfo
        {
            get
            {
                return this._navigationPathInfo;
            }
            private set
            {
                this._navigationPathInfo = value;
                this.RaisePropertyChanged(() => this.NavigationPathInfo);
            }
        }

        #region UI binding

        /// <summary>
        /// Gets or sets a value indicating whether this instance is show region.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is show region; otherwise, <c>false</c>.
        /// </value>
        public bool IsShowRegion
        {
            // Column visibility is stored per tree node (_state) as a disabled-column setting, so
            // visible is the negation of disabled. Each read opens its own unit-of-work scope.
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                        this._state,
                        FsgsColumns.Region);
                }                
            }
            set
            {
                // Each change is committed at once in its own scope, before the view is notified.
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                        this._state,
                        FsgsColumns.Region,
                        value);

                    _uowScope.Commit();
                }

                this.RaisePropertyChanged(() => this.IsShowRegion);
            }
        }

        public bool IsShowDepartment
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                        this._state,
                        FsgsColumns.Department);
                }                
            }
            set
            {
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                    this._state,
                    FsgsColumns.Department,
                    value);
                    _uowScope.Commit();
                }
                

                this.RaisePropertyChanged(() => this.IsShowDepartment);
            }
        }

        public bool IsShowPeriod
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                    this._state,
                    FsgsColumns.ReportingPeriod);
                }                
            }
            set
            {
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                        this._state,
                        FsgsColumns.ReportingPeriod,
                        value);
                    _uowScope.Commit();
                }

                this.RaisePropertyChanged(() => this.IsShowPeriod);
            }
        }

        public bool IsShowYear
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                    this._state,
                    FsgsColumns.ReportingYear);
                }                
            }
            set
            {
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                    this._state,
                    FsgsColumns.ReportingYear,
                    value);
                    _uowScope.Commit();
                }

                this.RaisePropertyChanged(() => this.IsShowYear);
            }
        }

        public bool IsShowDate
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                    this._state,
                    FsgsColumns.Date);
                }                
            }
            set
            {
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                        this._state,
                        FsgsColumns.Date,
                        value);
                    _uowScope.Commit();
                }

                this.RaisePropertyChanged(() => this.IsShowDate);
            }
        }

        public bool IsShowName
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                    this._state,
                    FsgsColumns.DocName);
                }                
            }
            set
            {
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                    this._state,
                    FsgsColumns.DocName,
                    value);
                    _uowScope.Commit();
                }

                this.RaisePropertyChanged(() => this.IsShowName);
            }
        }

        public bool IsShowFileName
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                    this._state,
                    FsgsColumns.FileName);
                } 
            }
            set
            {
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                    this._state,
                    FsgsColumns.FileName,
                    value);
                    _uowScope.Commit();
                }

                this.RaisePropertyChanged(() => this.IsShowFileName);
            }
        }

        public bool IsShowRoute
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                    this._state,
                    FsgsColumns.RouteRegNumber);
                }                
            }
            set
            {
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                        this._state,
                        FsgsColumns.RouteRegNumber,
                        value);
                    _uowScope.Commit();
                }

                this.RaisePropertyChanged(() => this.IsShowRoute);
            }
        }

        public bool IsShowState
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                    this._state,
                    FsgsColumns.State);
                }                
            }
            set
            {
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                        this._state,
                        FsgsColumns.State,
                        value);
                    _uowScope.Commit();
                }

                this.RaisePropertyChanged(() => this.IsShowState);
            }
        }

        public bool IsShowUserLogin
        {
            get
            {
                using (this._uowService.GetScope())
                {
                    return !this._dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(
                    this._state,
                    FsgsColumns.UserLogin);
                }
            }
            set
            {
                using (var _uowScope = this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(
                        this._state,
                        FsgsColumns.UserLogin,
                        value);
                    _uowScope.Commit();
                }

                // Only the user-login column announces its change to other listeners; the other
                // columns notify only this view.
                this._eventAggregator.GetEvent<FsgsDisabledColumnsChangeEvent>()
                    .Publish(new FsgsDisabledColumnsChangeEvent { FsgsColumns = FsgsColumns.UserLogin });

                this.RaisePropertyChanged(() => this.IsShowUserLogin);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the settings panel is shown.
        /// </summary>
        /// <value>
        /// <c>true</c> if the settings panel is shown; otherwise, <c>false</c>.
        /// </value>
        public bool IsShowSettings
        {
            get
            {
                return this._isShowSettings;
            }
            set
            {
                this._isShowSettings = value;
                this.RaisePropertyChanged(() => this.IsShowSettings);
            }
        }

        #endregion

        /// <summary>
        /// Hides the details.
        /// </summary>
        private void HideDetails()
        {
            // With no loaded list there is nothing to deselect, and the details region is left as
            // it is.
            if (this._exchanges == null)
            {
                return;
            }

            foreach (var exchange in this._exchanges)
            {
                exchange.IsSelected = false;
            }

            // The details region is cleared and removed, not just emptied, so the next
            // RequestNavigate registers it afresh.
            var regionName = "fsgs:ExchangeDetailsRegion";
            if (this._regionManager.Regions.ContainsRegionWithName(regionName))
            {
                this._regionManager.ClearRegionSafely(regionName);
                this._regionManager.Regions.Remove(regionName);
            }
        }


        /// <summary>
        /// Shows the details.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        private void ShowDetails(IExchangeAdapter adapter)
        {
            // The selection state is read before HideDetails clears every IsSelected flag. A
            // second click on the selected exchange therefore closes the details instead of
            // reopening them.
            var isSelected = adapter.IsSelected;

            this.HideDetails();

            if (!isSelected)
            {
                adapter.IsSelected = true;
                this._regionManager.RequestNavigate("fsgs:ExchangeDetailsRegion", ViewNames.FsgsExchangeDetailsView);
                this._eventAggregator.GetEvent<FsgsDocumentExchangeSelectedEvent>().Publish(adapter.AdaptedExchange);
            }
        }

        /// <summary>
        /// Configures the commands.
        /// </summary>
        private void ConfigureCommands()
        {
            this._commands["ViewDocument"] = new DelegateCommand<IExchangeAdapter>(this.HandleOpenDocument);
            // Setting viewed is allowed only once a filter event has supplied a company, and only
            // when that company is not archived.
            this._commands["SetViewed"] = new DelegateCommand<IExchangeAdapter>(
                this.HandleSetViewed,
                x => this._company != null && !this._company.IsArchive);
            // Details can always be opened; ShowDetails itself toggles them.
            this._commands["ViewDetails"] = new DelegateCommand<IExchangeAdapter>(this.ShowDetails, (d) => true);
        }

        private void HandleSetViewed(IExchangeAdapter adapter)
        {
            this._errorsHandlerService.CreateAction(this, "SetViewedAction", () =>
                {
                    IDocumentExchange exchange;
                    bool newViewedValue;
                    using (var scope = this._uowService.GetScope())
                    {
                        // The exchange is reloaded by identifier inside the scope instead of using
                        // the adapter's copy. First throws if the exchange no longer exists, and
                        // the error handler action receives that exception.
                        exchange =
                            this._dalFacade.Repositories.ExchangeRepository.Query(
                                new FsgsExchangeQueryParam { Identifier = adapter.AdaptedExchange.Identifier.ToString() }).First();
                        var s = this._dalFacade.Repositories.ConnectionRepository.Query(
                            new FsgsConnectionQueryParam { Identifier = exchange.Connection.Identifier.ToString() })
                            .FirstOrDefault();

                        // Each call flips the stored Viewed flag. Transactions are marked viewed
                        // only when the exchange becomes viewed; unmarking the exchange leaves its
                        // transactions as they are.
                        newViewedValue = !exchange.Viewed;

                        if (newViewedValue)
                        {
                            foreach (var transaction in exchange.Transactions)
                            {
                                transaction.Viewed = newViewedValue;
                            }
                        }
                        exchange.Viewed = newViewedValue;
                        this._dalFacade.Repositories.ExchangeRepository.Save(exchange);
                        scope.Commit();
                    }

                    // The statistic update and the event publishing happen after the scope has
                    // committed, so listeners see the saved value.
                    this._reportingStatistic.UpdateOnViewedChanged(exchange, exchange.Viewed);

                    // NeedClose is false, so the details pane of this list stays open after
                    // toggling the viewed flag.
                    this._eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(
                        new DocumentViewStateChangedEvent
                        {
                            DocumentIdentifier = exchange.Identifier.ToString(),
                            IsViewed = newViewedValue,
                            modulType = ModuleType.Fsgs,
                            NeedClose = false
                        });
                    // After a viewed change, the tree counters are asked to recalculate.
                    this._eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                })();
        }

        private void HandleOpenDocument(IExchangeAdapter adapter)
        {
            // Each document opens in a newly created host window. The dialog is raised before
            // navigation so the host's region exists when the view is requested.
            Action<string> openViewAction =
                viewName =>
                {
                    var host = this._hostFactory.CreateHost();
                    this.DialogRequest.Raise(host);
                    this._regionManager.RequestNavigate(host.RegionName, viewName);
                };

            try
            {
                adapter.Open(openViewAction);
            }
            catch (Exception ex)
            {
                // A failure to open is shown to the user as a message instead of propagating.
                this.ErrorDialog.Raise(ex.Message);
            }
        }

        private void HandleDocumentChangedEvent(DocumentChangedEventArg arg)
        {
            // Any document change reloads the current page and recounts, because the change may
            // add or remove rows.
            this.UpdateExchangesPerPage(recalcItemsCount: true);
        }

        private void HandleDocumentViewStateChanged(DocumentViewStateChangedEvent arg)
        {
            // View-state events from other modules share this event type and are ignored.
            if (arg.modulType != ModuleType.Fsgs)
            {
                return;
            }

            if (arg.NeedClose == true)
            {
                this.HideDetails();
            }

            // Only an exchange on the current page is refreshed. Events for exchanges not shown
            // only affect the details pane, through NeedClose.
            var item = this.Exchanges.FirstOrDefault(e => e.AdaptedExchange.Identifier.ToString() == arg.DocumentIdentifier);

            if (item != null)
            {
                // The exchange is reloaded from the store so the adapter reflects the committed
                // change, then the displayed Viewed flag is set from the event.
                using (this._uowService.GetScope())
                {
                    this._dalFacade.Repositories.ExchangeRepository.Refresh(item.AdaptedExchange);
                }

                item.Viewed = arg.IsViewed;
            }
        }

        /// <summary>
        /// Handles the FsgsTreeViewStateChanged event
        /// </summary>
        /// <param name="arg">The arg.</param>
        private void OnNavigationTreeStateChanged(NavigationTreeNodes arg)
        {
            // Changing the tree node does not re-raise the column flags. They are refreshed on
            // navigation and after each page load.
            this.State = arg;
        }

        /// <summary>
        /// Handles the FsgsDocumentsFilterChanged event
        /// </summary>
        /// <param name="filter">The filter.</param>
        private void OnFilterChanged(CompoundSpecificationFilterArg filter)
        {
            this.NavigationPathInfo = new NavigationPathInfo(filter.NavigationPath);

            this._company = filter.Company;
            this._needExtendedInfo = filter.NeedExtendedInfo;

            // Path, company and extended-info flag are updated on every filter event, but the list
            // is reloaded only when the event carries an exchanges query. The page number is kept,
            // not reset.
            if (filter.ContainsExchangesQuery)
            {
                this._lastExchangesQuery = filter.ExchangesQuery;
                this.UpdateExchangesPerPage(recalcItemsCount: true);
            }
        }

        private void UpdateExchangesPerPage(bool recalcItemsCount)
        {
            // Nothing is loaded until a filter event has supplied an exchanges query. Before that,
            // page changes and document-change events do nothing.
            if (!this._lastExchangesQuery.HasValue)
            {
                return;
            }
            this.IsBusy = true;

            // loading bar animation
            this._exchanges = new List<IExchangeAdapter>();
            this.RaisePropertyChanged(() => this.Exchanges);

            // The load runs on a long-running task and assigns _exchanges and TotalItemsCount from
            // that thread. The view is told about the new values only in the continuation.
            Task.Factory.StartNew(
                this._errorsHandlerService.CreateAction(this, "UpdateExchangesPerPage", "Start Task", () =>
                    {
                        // The page is read with ReadUncommitted isolation inside its own
                        // unit-of-work scope, so this background read does not wait on writers. It
                        // may see rows that are not yet committed.
                        using (var scope = this._uowService.GetScope(IsolationLevel.ReadUncommitted))
                        {
                            // исполнение запроса
                            var reposit = this._dalFacade.Repositories.ExchangeRepository;
                            var query = this._lastExchangesQuery.Value;

                            // пересчет количества записей
                            if (recalcItemsCount)
                            {
                                // The count query must see the whole filtered set, so paging
                                // limits are cleared before counting. This works on a copy of the
                                // stored query, because the query field is a nullable value type
                                // and Value returns a copy.
                                query.TakeCount = null;
                                query.SkipCount = null;
                                this.TotalItemsCount = (int)this._dalFacade.Repositories.ExchangeRepository.QueryCount(query);
                            }
                    
                            // Paging is applied to exchanges ordered newest first, so a page
                            // number always refers to the same ordering.
                            query.OrderByCreationDate = OrderBy.Desc;
                            query.TakeCount = this.ItemsPerPage;
                            // Page numbers start at 1, so page 1 skips nothing. For example, page
                            // 3 with 20 items per page skips 40 rows and takes rows 41 to 60.
                            query.SkipCount = (this.CurrentPageNumber - 1) * this.ItemsPerPage;
                            this._exchanges = reposit.Query(query).Select(e => this.MapExchangeToAdapter(e)).ToList();
                        }
                    }),
                TaskCreationOptions.LongRunning)
                .ContinueWith(
                    (t) =>
                    {
                        this.RaisePropertyChanged(() => this.Exchanges);
                        this.RaisePropertyChanged(() => this.TotalItemsCount);

                        this.RaisePropertyChanged(() => this.IsShowDate);
                        this.RaisePropertyChanged(() => this.IsShowDepartment);
                        this.RaisePropertyChanged(() => this.IsShowRegion);
                        this.RaisePropertyChanged(() => this.IsShowName);
                        this.RaisePropertyChanged(() => this.IsShowFileName);
                        this.RaisePropertyChanged(() => this.IsShowPeriod);
                        this.RaisePropertyChanged(() => this.IsShowYear);
                        this.RaisePropertyChanged(() => this.IsShowState);
                        this.RaisePropertyChanged(() => this.IsShowRoute);
                        this.RaisePropertyChanged(() => this.IsShowUserLogin);

                        this.IsBusy = false;
                    });
        }

        /// <summary>
        /// Wraps one stored exchange for display, together with its detected status, the current
        /// company, its region name and its period.
        /// </summary>
        private IExchangeAdapter MapExchangeToAdapter(IDocumentExchange exchange)
        {
            var status = this._statusDetector.Get(exchange);

            // The region name is looked up from the first two characters of the department's
            // RegNumber. The period is taken from the main document of the first transaction, so
            // an exchange with no transactions, or with a RegNumber shorter than two characters,
            // throws here.
            return new ExchangeAdapter(exchange, status, this._regionManager, this._eventAggregator, this._documentExchangeInfoService, this._exchangeConfig, this._company, this._regionsRep.GetRegionName(exchange.Connection.Department.RegNumber.Substring(0, 2)), this._docService.GetPeriod(exchange.Transactions.First().MainDocument));
        }
    }
}
