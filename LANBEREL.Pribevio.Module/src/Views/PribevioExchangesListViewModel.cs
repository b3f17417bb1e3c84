/*
 * Backs a paged list of document exchanges with switchable columns, a single detail pane, and
 * commands to open a document or toggle its viewed flag. Filter events supply the company,
 * navigation path and exchange query. The query is stored, and UpdateExchangesPerPage runs it on a
 * background task, optionally recounting the total, then maps each entity to an adapter and
 * replaces Exchanges. Column visibility properties read and write a disabled-columns repository
 * keyed by the current navigation tree state, each access in its own unit-of-work scope. Page
 * changes, document changes and filter changes all lead to the same reload method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.SearchParams;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Pribevio.Module.Constants;
using StatementStatus = LANBEREL.Infrastructure.DAL.Enums.StatementStatus;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// KeepAlive and IsNavigationTarget both return true, so one instance serves every navigation
    /// to its region and keeps its query, page and loaded rows between visits.
    /// </summary>
    public class PribevioExchangesListViewModel : WithCommandsViewModel, IPribevioExchangesListViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IExchangeStatusDetector _statusDetector;

        /// <summary>
        /// Stays null until the first filter event arrives, which keeps the SetViewed command
        /// disabled through its CanExecute check.
        /// </summary>
        protected ICompany _company;
        private int _currentPageNumber;
        private int _totalItemsCount;
        private int _itemsPerPage;
        private bool _isBusy;
        private List<IExchangeAdapter> _exchanges;
        private IExchangeAdapter _selectedExchange;
        /// <summary>
        /// Key for every column visibility lookup; starts at AllNodes and is replaced whenever the
        /// navigation tree reports a new state.
        /// </summary>
        private NavigationTreeNodes _state;
        private readonly IErrorsHandlerService _errorsHandlerService;
        /// <summary>
        /// Null until a filter carrying an exchange query arrives; while it is null,
        /// UpdateExchangesPerPage returns without loading anything.
        /// </summary>
        private PribevioExchangeQueryParam? _lastExchangesQuery;
        private NavigationPathInfo _navigationPathInfo;
        private readonly IPribevioReportingStatisticRepository _reportingStatistic;
        private bool _isShowSettings;
        private readonly ISearchParamService _searchParams;
        private readonly IDocumentSummaryService _documentSummaryService;

        public PribevioExchangesListViewModel(IEventAggregator eventAggregator, IPribevioUoWService uowService, IPribevioDalFacade dalfacade, IRegionManager regionManager, IHostContentFactory hostFactory, IExchangeStatusDetector statusDetector, IErrorsHandlerService errorsHandlerService, IPribevioReportingStatisticRepository reportingStatistic, ISearchParamService searchParams, IDocumentSummaryService documentSummaryService)
        {
            _dalFacade = dalfacade;
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _statusDetector = statusDetector;
            _errorsHandlerService = errorsHandlerService;
            _reportingStatistic = reportingStatistic;
            // Raised by HandleOpenDocument with a freshly created host so the view can show the
            // document dialog.
            DialogRequest = new CanCloseUserDialogRequestt();
            _state = NavigationTreeNodes.AllNodes;
            _searchParams = searchParams;
            _documentSummaryService = documentSummaryService;
            SubscribeEvents();
            ConfigureCommands();
        }

        public bool KeepAlive
        {
            get
            {
                return true;
            }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Never vetoes leaving the view; the callback is invoked at once with true.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Column visibility lives in the repository and the State setter raises only State, so
            // these notifications make bindings re-read every column flag for the current tree
            // state when the view comes back.
            RaisePropertyChanged(() => IsShowDate);
            RaisePropertyChanged(() => IsShowDepartment);
            RaisePropertyChanged(() => IsShowRegion);
            RaisePropertyChanged(() => IsShowName);
            RaisePropertyChanged(() => IsShowFileName);
            RaisePropertyChanged(() => IsShowState);
            RaisePropertyChanged(() => IsShowPeriod);
            RaisePropertyChanged(() => IsShowYear);
            RaisePropertyChanged(() => IsShowRoute);
            RaisePropertyChanged(() => IsShowUserLogin);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Page numbers are treated as 1-based: the reload skips (CurrentPageNumber - 1) *
        /// ItemsPerPage rows.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                // Assigning the current page again does nothing; a new page reloads rows without
                // recounting the total, since the filter has not changed.
                if (_currentPageNumber != value)
                {
                    _currentPageNumber = value;
                    UpdateExchangesPerPage(false);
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
        /// Changing the page size does not reload by itself; the new size takes effect on the next
        /// call to UpdateExchangesPerPage.
        /// </summary>
        public int ItemsPerPage
        {
            get { return _itemsPerPage; }
            set
            {
                _itemsPerPage = value;
                RaisePropertyChanged(() => ItemsPerPage);
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public IExchangeAdapter SelectedExchange
        {
            get { return _selectedExchange; }
            set
            {
                // Reference comparison skips the notification when the same adapter is set again;
                // this selection is separate from the IsSelected flags used by the detail pane.
                if (ReferenceEquals(_selectedExchange, value)) return;
                _selectedExchange = value;
                RaisePropertyChanged(() => SelectedExchange);
            }
        }

        public IEnumerable<IExchangeAdapter> Exchanges
        {
            get { return _exchanges; }
            set
            {
                // The incoming sequence is materialized into a new list. The reload task assigns
                // this property from its background thread, both to clear it and to fill it.
                _exchanges = value.ToList();
                RaisePropertyChanged(() => Exchanges);
            }
        }

        public NavigationTreeNodes State
        {
            get { return _state; }
            private set
            {
                _state = value;
                RaisePropertyChanged(() => State);
            }
        }

        public NavigationPathInfo NavigationPathInfo
        {
            get { return _navigationPathInfo; }
            private set
            {
                _navigationPathInfo = value;
                RaisePropertyChanged(() => NavigationPathInfo);
            }
        }

        /// <summary>
        /// The getter shows a column when the repository does not report it disabled for the
        /// current _state. Every read opens its own scope, so each visibility notification raised
        /// after a reload costs one repository query per bound column.
        /// </summary>
        public bool IsShowDepartment
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.Department));
                }
            }
            set
            {
                // The setter passes the visibility value as given to SetDisabledColumn for the
                // current _state, commits, and only then notifies, so the binding re-reads the
                // committed value.
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.Department, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowDepartment);
            }
        }

        public bool IsShowFileName
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.FileName));
                }
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.FileName, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowFileName);
            }
        }

        public bool IsShowRegion
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.Region));
                }
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.Region, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowRegion);
            }
        }

        public bool IsShowRoute
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.RouteRegNumber));
                }
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.RouteRegNumber, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowRoute);
            }
        }

        public bool IsShowName
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.DocName));
                }
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.DocName, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowName);
            }
        }

        public bool IsShowPeriod
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.ReportingPeriod));
                }
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.ReportingPeriod, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowPeriod);
            }
        }

        public bool IsShowYear
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.ReportingYear));
                }
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.ReportingYear, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowYear);
            }
        }

        /// <summary>
        /// Same pattern as the other column switches, but this one also tells other listeners that
        /// the user-login column changed.
        /// </summary>
        public bool IsShowUserLogin
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.UserLogin));
                }
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.UserLogin, value);
                    scope.Commit();
                }
                // Published after the commit, so subscribers that read the repository see the new
                // setting.
                _eventAggregator.GetEvent<PribevioDisabledColumnsChangeEvent>().Publish(new PribevioDisabledColumnsChangeEvent{PribevioColumns = PribevioColumns.UserLogin});
                RaisePropertyChanged(() => IsShowUserLogin);
            }
        }

        public bool IsShowState
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.State));
                }
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.State, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowState);
            }
        }

        public bool IsShowDate
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !(_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.Date));
                }
            }
            set
            {
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(_state, PribevioColumns.Date, value);
                    scope.Commit();
                }
                RaisePropertyChanged(() => IsShowDate);
            }
        }

        /// <summary>
        /// Held only in memory; unlike the column switches it is not stored per tree state.
        /// </summary>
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
        /// Clears every row's selection flag and removes the detail region entirely, so a later
        /// RequestNavigate to that name starts from a fresh region. Nothing happens before the
        /// first page has loaded.
        /// </summary>
        private void HideDetails()
        {
            if (_exchanges != null)
            {
                foreach (var d in _exchanges)
                {
                    d.IsSelected = false;
                }
                var viewLocation = "inf:ExchangeDetailsRegion";
                if (_regionManager.Regions.ContainsRegionWithName(viewLocation))
                {
                    _regionManager.ClearRegionSafely(viewLocation);
                    _regionManager.Regions.Remove(viewLocation);
                }
            }
        }

        /// <summary>
        /// Acts as a toggle. Clicking a closed row opens its details, and clicking the open row
        /// closes them.
        /// </summary>
        private void ShowDetails(IExchangeAdapter adapter)
        {
            // The flag is captured first because HideDetails resets it; if the row was already
            // selected, the method stops after closing.
            var selected = adapter.IsSelected;
            HideDetails(); //отображается только одна детализация
            if (!selected)
            {
                adapter.IsSelected = true;
                _regionManager.RequestNavigate("inf:ExchangeDetailsRegion", ViewNames.ExchangeDetailsView);
                // Subscribers receive the underlying exchange, not the adapter, once navigation to
                // the details view has been requested.
                _eventAggregator.GetEvent<PribevioDocumentExchangeSelectedEvent>().Publish(adapter.AdaptedExchange);
            }
        }

        /// <summary>
        /// Stores the commands in the base class dictionary under the keys the view binds to.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["ViewDocument"] = new DelegateCommand<IExchangeAdapter>(HandleOpenDocument);
            // Toggling the viewed flag is allowed only when a company is known and it is not an
            // archive.
            _commands["SetViewed"] = new DelegateCommand<IExchangeAdapter>(HandleSetViewed, x => _company != null && !_company.IsArchive);
            _commands["ViewDetails"] = new DelegateCommand<IExchangeAdapter>(ShowDetails, d => true);
        }

        private void HandleSetViewed(IExchangeAdapter adapter)
        {
            // The body is wrapped by the error handler and the returned action is invoked
            // immediately by the trailing parentheses.
            _errorsHandlerService.CreateAction(this, "SetViewedAction", () =>
            {
                IDocumentExchange doc;
                bool vStatus;
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    var repo = this._dalFacade.Repositories.ExchangeRepository;
                    // The exchange is reloaded from the repository by identifier instead of using
                    // the adapter's instance; First throws when nothing matches, and that
                    // exception goes to the error handler.
                    PribevioExchangeQueryParam query = new PribevioExchangeQueryParam { Identifier = adapter.AdaptedExchange.Identifier.ToString()};
                    doc = repo.Query(query).First();
                    var connectionRepo = _dalFacade.Repositories.ConnectionRepository;
                    // The flag is inverted. Marking a document viewed also marks every transaction
                    // viewed, while marking it unviewed leaves the transactions unchanged.
                    vStatus = !doc.Viewed;
                    if (vStatus)
                    {
                        foreach (var t in doc.Transactions)
                        {
                            t.Viewed = vStatus;
                        }

                    }
                    doc.Viewed = vStatus;
                    _dalFacade.Repositories.ExchangeRepository.Save(doc);
                    // The commit comes before the statistics update and the events, so listeners
                    // that query the store see the new flag.
                    scope.Commit();
                }
                _reportingStatistic.UpdateOnViewedChanged(doc, doc.Viewed);
                // This class also handles this event in DocumentViewStateChangedHandler, which
                // refreshes the matching row on the current page. NeedClose is false, so an open
                // detail pane stays open.
                _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish( new DocumentViewStateChangedEvent{DocumentIdentifier = doc.Identifier.ToString(), IsViewed = vStatus, modulType = ModuleType.Pribevio, NeedClose = false});
                // Asks the navigation trees to recount their counters, which depend on viewed
                // states.
                _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                RaisePropertyChanged(() => ItemsPerPage);
            })();
        }

        private void HandleOpenDocument(IExchangeAdapter adapter)
        {
            var mode = LANBEREL.FormInfrastructure.ViewMode.View;
            // Edit mode is chosen only for incoming exchanges of a company that is not an archive;
            // every other case opens read-only.
            if (adapter.Status == StatementStatus.Incoming && !_company.IsArchive)
            {
                mode = LANBEREL.FormInfrastructure.ViewMode.Edit;
            }
            else
            {
                mode = LANBEREL.FormInfrastructure.ViewMode.View;
            }
            // The document shown is the main document of the exchange's first transaction; an
            // exchange with no transactions makes First throw.
            IDocument doc = adapter.AdaptedExchange.Transactions.First().MainDocument;
            var content = _hostFactory.CreateHost();
            // The dialog host is raised before navigation targets its region name, and before the
            // open event tells the document view which document and mode to use.
            DialogRequest.Raise(content);
            _regionManager.RequestNavigate(content.RegionName, ViewNames.PribevioDocumentView);
            _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Publish(new PribevioOpenDocumentEvent { Mode = mode, Document = doc, Exchange = adapter.AdaptedExchange});
        }

        private void SubscribeEvents()
        {
            // Subscriptions are made once, in the constructor, and last as long as the event
            // aggregator keeps them.
            _eventAggregator.GetEvent<PribevioTreeViewStateChanged>().Subscribe(OnNavigationTreeStateChanged);
            _eventAggregator.GetEvent<PribevioDocumentsFilterChangedEvent>().Subscribe(OnFilterChanged);
            _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Subscribe(DocumentViewStateChangedHandler);
            _eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(HandleDocumentChangedEvent);
        }

        private void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<PribevioTreeViewStateChanged>().Unsubscribe(OnNavigationTreeStateChanged);
            _eventAggregator.GetEvent<PribevioDocumentsFilterChangedEvent>().Unsubscribe(OnFilterChanged);
            _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Unsubscribe(DocumentViewStateChangedHandler);
            _eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(HandleDocumentChangedEvent);
        }

        private void HandleDocumentChangedEvent(DocumentChangedEventArg arg)
        {
            // Any document change reloads the current page and recounts the total, because the
            // change may add or remove matching rows.
            UpdateExchangesPerPage(true);
        }

        private void DocumentViewStateChangedHandler(DocumentViewStateChangedEvent arg)
        {
            // Events from other modules are ignored.
            if (arg.modulType == ModuleType.Pribevio)
            {
                // A close request hides the detail pane before the row is updated.
                if(arg.NeedClose != null && arg.NeedClose ==true)
                    HideDetails();
                // Rows are matched by comparing identifier strings; a document that is not on the
                // current page is not updated.
                var exch = Exchanges.Where(e => e.AdaptedExchange.Identifier.ToString() == arg.DocumentIdentifier).FirstOrDefault();
                if (exch != null)
                {
                    using (_uowService.GetScope())
                    {
                        // The entity is refreshed inside a scope before the adapter's Viewed flag
                        // is set from the event, so both reflect the change.
                        _dalFacade.Repositories.ExchangeRepository.Refresh(exch.AdaptedExchange);
                    }
                    exch.Viewed = arg.IsViewed;
                }
                
            }
        }

        private void OnNavigationTreeStateChanged(NavigationTreeNodes arg)
        {
            // Only the key for column lookups changes here; bindings see the new column flags on
            // the next reload or navigation.
            State = arg;
        }

        private void OnFilterChanged(CompoundSpecificationFilterArg filter)
        {
            // The path and company update on every filter event, even when the filter carries no
            // exchange query.
            NavigationPathInfo = new NavigationPathInfo(filter.NavigationPath);
            _company = filter.Company;
            if (filter.ContainsExchangeFilterQuery)
            {
                // A new query triggers a reload with a recount; CurrentPageNumber is kept as it
                // is.
                _lastExchangesQuery = filter.ExchangesFilterQuery;
                UpdateExchangesPerPage(true);
            }
        }

        private void UpdateExchangesPerPage(bool recalcItemsCount)
        {
            // Without a stored query there is nothing to run, and IsBusy stays unchanged.
            if (_lastExchangesQuery == null) return;
            IsBusy = true;
            Task.Factory.StartNew(_errorsHandlerService.CreateFunction(this, "UpdateExchangesPerPage", "Start Task", () =>
            {
                // The old rows are cleared inside the task, so the list is empty while the query
                // runs.
                Exchanges = new List<IExchangeAdapter>();

                using (_uowService.GetScope())
                {
                    var query = (PribevioExchangeQueryParam)_lastExchangesQuery;
                    if (recalcItemsCount)
                    {
                        // Take and skip limits are removed before counting, so TotalItemsCount
                        // covers every match and not just one page.
                        query.TakeCount = null;
                        query.SkipCount = null;
                        TotalItemsCount = (int)_dalFacade.Repositories.ExchangeRepository.QueryCount(query);
                    }
                    query.OrderByCreationDate = OrderBy.Desc;
                    query.TakeCount = ItemsPerPage;
                    // Example: page 3 with 20 items per page skips 40 rows and takes rows 41 to
                    // 60, newest first.
                    query.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;
                    // ToList runs the query and builds the adapters before the scope is disposed,
                    // so no lazy enumeration outlives the unit of work.
                    return _dalFacade.Repositories.ExchangeRepository.Query(query).Select(e => MapExchangeToAdapter(e)).ToList();
                }
            }), TaskCreationOptions.LongRunning).ContinueWith(t =>
            {
                // The continuation publishes the page, re-raises the total and every column flag
                // so bindings re-read them for the current state, then clears IsBusy last.
                Exchanges = t.Result;
                RaisePropertyChanged(() => TotalItemsCount);
                RaisePropertyChanged(() => IsShowDate);
                RaisePropertyChanged(() => IsShowDepartment);
                RaisePropertyChanged(() => IsShowRegion);
                RaisePropertyChanged(() => IsShowName);
                RaisePropertyChanged(() => IsShowFileName);
                RaisePropertyChanged(() => IsShowState);
                RaisePropertyChanged(() => IsShowPeriod);
                RaisePropertyChanged(() => IsShowYear);
                RaisePropertyChanged(() => IsShowRoute);
                RaisePropertyChanged(() => IsShowUserLogin);
                IsBusy = false;
            });
        }

        private IExchangeAdapter MapExchangeToAdapter(IDocumentExchange doc)
        {
            // The status comes from the detector, but it is used only when the first transaction
            // has a main document.
            StatementStatus sts = _statusDetector.Get(doc);
            var tr = doc.Transactions.First();
            if (tr.MainDocument == null)
            {
                // An exchange whose first transaction lacks a main document is still listed, with
                // Error status and a fixed error text instead of a description.
                return new ExchangeAdapter(doc, "Ошибка. Отсутсвует инициирующий документ.", StatementStatus.Error);
            }
            return new ExchangeAdapter(doc, GetDocumentDescription(tr.MainDocument), sts);
        }

        /// <summary>
        /// Builds the row's display text. Information documents get their type name plus the number
        /// read from the content, two specific form types get a name from the summary service, and
        /// all other documents use their title.
        /// </summary>
        private string GetDocumentDescription(IDocument doc)
        {
            if (doc.Type == LANBEREL.Pribevio.Repository.Enums.DocumentType.Information)
            {
                try
                {
                    // The result is the friendly type name, "№", and the INUM parameter value read
                    // from the document content by the search-parameter service.
                    return string.Format("{0} № {1}", LANBEREL.Pribevio.Repository.Enums.DocumentType.Information.FriendlyName(), _searchParams.GetParamValue(doc.Content, FormInfrastructure.Enums.PribevioReportParams.INUM));
                }
                catch (Exception)
                {
                    return doc.Title;
                }
            }
            else
                if (doc.FormType == FormType.IFNS0206003 || doc.FormType == FormType.IFNS3101902)
                {
                    return _documentSummaryService.GetProactiveDocName(doc);
                }
            return doc.Title;
        }


    }
}
