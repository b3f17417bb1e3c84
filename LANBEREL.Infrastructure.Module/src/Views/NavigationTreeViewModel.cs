/*
 * Keeps the reporting page's navigation tree in step with the companies available to the current
 * user. SetNavigationView builds the tree from the tree-view-mode setting and puts it in the
 * navigation region. LoadAllCompaniesInTree runs the GetCompanies filter chain on a background
 * task, then refills the tree on the UI thread. Event handlers either reload the whole tree or add
 * and remove single companies through RefreshCompanyInTree. Both paths change _navigationTree only
 * under _syncObject. Subscriptions start in the constructor and are switched off and on by region
 * navigation, with _isSubscribed guarding against double subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Specifications;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Specifications;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления навигационного дерева
    /// </summary>
    public class NavigationTreeViewModel : CompanyTreeFilterViewModel, INavigationTreeViewModel
    {
        #region члены
        private readonly ILoggerFacade _logger;
        private readonly IInfrastructureUoWService _uowService;
        private readonly IInfrastructureDalFacade _dalFacade;
        private readonly IApplicationState _appState;
        /// <summary>
        /// True while the handlers are attached to the event aggregator. The constructor subscribes
        /// and OnNavigatedTo subscribes again, so without this flag every handler would be attached
        /// twice and run twice per event.
        /// </summary>
        private bool _isSubscribed;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationSettingsService _settingsService;
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly INavigationTreeFactory _navigationTreeFactory;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IInfrastructureActivitiesSet _activities;
        private readonly IDispatcherService _dispacherService;
        /// <summary>
        /// Null until the first SetNavigationView call, and replaced each time the tree settings
        /// change. The UI-thread reload and the handlers that run on the publisher's thread both
        /// change it, so every change is made while holding _syncObject.
        /// </summary>
        private INavigationTree _navigationTree;
        private bool _isBusy;
        /// <summary>
        /// Lock that serializes clearing, adding and removing tree nodes between the reload
        /// continuation and RefreshCompanyInTree.
        /// </summary>
        private readonly object _syncObject = new object();

        #endregion члены

        #region конструктор
        /// <summary>
        /// ctor 
        /// </summary>
        /// <param name="uowService">uowService</param>
        /// <param name="dalFacade">Фасад DAL</param>
        /// <param name="eventAggregator">IEventAggregator</param>
        /// <param name="appState">Состояние приложения на клиенте</param>
        /// <param name="errorsHandlerService">Сервис обработки ошибок</param>
        /// <param name="settingsService">Сервис доступа к настройкам приложения</param>
        /// <param name="regionManager">Регион менеджер</param>
        /// <param name="navigationTreeFactory">Фабрика построения форм навигационного дерева</param>
        /// <param name="hostFactory">Фабрика хостов</param>
        /// <param name="activities">Набор задач</param>
        /// <param name="dispacherService">Сервис доступа к диспетчеру UI</param>
        /// <param name="logger">Логгер</param>

        public NavigationTreeViewModel(
            IInfrastructureUoWService uowService,
            IInfrastructureDalFacade dalFacade,
            IEventAggregator eventAggregator,
            IApplicationState appState,
            IErrorsHandlerService errorsHandlerService,
            IApplicationSettingsService settingsService,
            IRegionManager regionManager,
            INavigationTreeFactory navigationTreeFactory,
            IHostContentFactory hostFactory,
            IInfrastructureActivitiesSet activities,
            IDispatcherService dispacherService,
            ILoggerFacade logger
            )
            : base(appState)
        {
            _logger = logger;
            _appState = appState;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _errorsHandlerService = errorsHandlerService;
            _settingsService = settingsService;
            _regionManager = regionManager;
            _navigationTreeFactory = navigationTreeFactory;
            _hostFactory = hostFactory;
            _activities = activities;
            _dispacherService = dispacherService;

            // The settings and recount commands raise this request to show their dialog hosts.
            DialogRequest = new CanCloseUserDialogRequestt();

            // Subscribing here lets events be handled before the first navigation. The
            // _isSubscribed flag makes the later OnNavigatedTo call do nothing.
            SubscribeEvents();
            _logger.Log(@"NavigationTreeViewModel загружена", Category.Debug, Priority.Low);
        }

        #endregion конструктор

        #region ViewModel

        #region INavigationAware

        /// <summary>
        /// Gets a flag indicating whether this view should be kept alive after navigating to new views.
        /// </summary>
        public bool KeepAlive
        {
            // The region keeps this single instance and its tree across navigation, so a filter or
            // tree built earlier survives a return to the view.
            get { return true; }
        }

        /// <summary>
        /// Determines if this instance can handle the presented request
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Any navigation request to this view reuses the kept-alive instance instead of
            // creating a new one.
            return true;
        }

        /// <summary>
        /// While the view is navigated away, no company changes reach the tree. A later full reload
        /// is the only way such changes appear.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            UnSubscribeEvents();
        }

        /// <summary>
        /// Reattaches the handlers when the view becomes active again. The flag makes this a no-op
        /// if they are still attached.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            SubscribeEvents();
        }

        #endregion INavigationAware

        /// <summary>
        /// Запрос ответа пользователя
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Занята
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            protected set
            {
                _isBusy = value;
                // Raised on every set, including when the value does not change, so bindings
                // always see the busy state set at the start of a load and cleared when it ends.
                RaisePropertyChanged<bool>(() => IsBusy);
            }
        }

        /// <summary>
        /// Загружает все компании в дерево
        /// </summary>
        protected override void LoadAllCompaniesInTree(Action callBack = null)
        {
            // создаем задачу
            IsBusy = true;
            // The query runs on a thread-pool task. The continuation then hands the tree update to
            // the UI dispatcher, because the continuation itself is not bound to the UI thread.
            // Both delegates are wrapped by the errors handler service with the method name and a
            // step label.
            Task.Factory.StartNew(
            _errorsHandlerService.CreateFunction(this, "LoadAllCompaniesInTree", "Start Task", () =>
            {
                var companies = new List<ICompany>();
                // GetCompanies returns an array, so AddRange does all the enumeration, including
                // the repository call for not-viewed companies, inside this read-committed scope,
                // before the scope is disposed.
                using (_uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.ReadCommitted))
                {
                     companies.AddRange(GetCompanies());
                }

                return companies;
            })).ContinueWith(t =>
               {
                   var action = _errorsHandlerService.CreateAction(this, "LoadAllCompaniesInTree", "Continue Task", () =>
                                                        {
                                                            lock (_syncObject)
                                                            {
                                                                // A full reload replaces the tree contents. Clearing
                                                                // first means companies that no longer pass the
                                                                // filters disappear instead of being kept next to
                                                                // the new results.
                                                                _navigationTree.Clear();
                                                                foreach (var c in t.Result)
                                                                {
                                                                    _navigationTree.AddCompany(c);
                                                                }
                                                                // After a reload, the selection is restored to the
                                                                // app-state company, but only for trees that
                                                                // implement ICompanySelector. For other tree types,
                                                                // the selection is simply lost.
                                                                if (_appState.CurrentSelectedCompany != null && (_navigationTree is ICompanySelector))
                                                                {
                                                                    ((ICompanySelector) _navigationTree).SelectCompany(_appState.CurrentSelectedCompany);
                                                                }
                                                            }
                                                            // Cleared outside the lock on the UI thread, after
                                                            // the tree has been refilled and the selection
                                                            // restored.
                                                            IsBusy = false;
                                                        });
                   _dispacherService.ExecuteInUIThread(action);
               });
        }

        /// <summary>
        /// Applies one company change to the existing tree without reloading everything else. A
        /// null workMode, or a mode other than Create, Edit or Delete, changes nothing.
        /// </summary>
        private void RefreshCompanyInTree(ICompany company, WorkMode? workMode)
        {
            //Запрос активных модулей компании
            var modules = new RequestActiveModulesForCompanyEventArgs(company);
            // This is a request-response through the event aggregator. ActiveModules is read right
            // after Publish, so the code relies on subscribers filling the args during the call.
            _eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>().Publish(modules);
            // A company counts as having modules only if at least one active module is not
            // HiddenMessagesArchive. For example, a company whose only active module is
            // HiddenMessagesArchive gets false here, is not added on Create, and is dropped on
            // Edit.
            var hasModules = modules.ActiveModules.Any(m => m.ModuleType != ModuleType.HiddenMessagesArchive);

            lock (_syncObject)
            {
                // If the tree has not been built yet, the change is skipped. The full load that
                // follows SetNavigationView will include the company if it qualifies.
                if (_navigationTree == null)
                    return;

                switch (workMode)
                {
                    case WorkMode.Create:
                        if (hasModules)
                            _navigationTree.AddCompany(company);

                        break;
                    case WorkMode.Edit:
                        // Edit removes the company and then adds it back, so the node shows the
                        // new data. If the company no longer has modules, it simply disappears.
                        _navigationTree.RemoveCompany(company);
                        if (hasModules)
                            _navigationTree.AddCompany(company);
                        break;
                    case WorkMode.Delete:
                        _navigationTree.RemoveCompany(company);
                        break;
                }
            }
            
        }

        /// <summary>
        /// Добавляет компанию в список
        /// </summary>
        private void AddCompanyToList(ICompany company, WorkMode workMode)
        {
            // формы документов
            var isShowPage = _settingsService.GetSetting<bool>("UI:ReportingPage.IsShowPage");
            // When the reporting page setting is off, company edit and representative-error events
            // are ignored completely.
            if (!isShowPage)
                return;

            // A null company means there is no single company to patch, so the whole tree is
            // reloaded with the current filters.
            if (company == null)
            {
                LoadAllCompaniesInTree();
                return;
            }
            RefreshCompanyInTree(company, workMode);
        }

        /// <summary>
        /// Добавляет компанию в список
        /// </summary>
        private void AddCompanyToList(CompanyEditCompleteEventArgs arg)
        {
            // Adapter for CompanyEditCompleteEvent. It passes the company and the mode carried by
            // the event.
            AddCompanyToList(arg.Company, arg.WorkMode);
        }

        /// <summary>
        /// Добавляет компанию в список
        /// </summary>
        private void AddCompanyToList(ICompany company)
        {
            // Adapter for RepresentativeErrorsChangedEvent. The change is always treated as
            // Create, so a company that now qualifies gets added.
            AddCompanyToList(company, WorkMode.Create);
        }

        /// <summary>
        /// Настройка команд
        /// </summary>
        protected override void ConfigureCommands()
        {
            // The base class registers its commands first. The entries below go into the same
            // _commands dictionary that SelectedCompanyChangedHandler later reads by key.
            base.ConfigureCommands();

            // With no company handed, the company chosen in the tree is marked; off while none is.
            _commands[@"SetViewed"] = new DelegateCommand<ICompany>(SetViewed, c => (c ?? _appState.CurrentSelectedCompany) != null);
            _commands[@"ShowSettingsCommand"] = new DelegateCommand(ShowSettingsHandle);
            // The can-execute check reads the recount-mode setting through CanRecalCounters.
            _commands[@"RecalCountersCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(RecalCountersHandle, CanRecalCounters));
        }

   
        // Обработка события показать настройки
        /// <summary>
        /// Обработка события показать настройки
        /// </summary>
        private void ShowSettingsHandle()
        {
            //Создать хост
            var host = _hostFactory.CreateHost();
            //Отобразить хост
            DialogRequest.Raise(host);
            //Перейти на вид
            _regionManager.RequestNavigate(host.RegionName, ViewNames.NavigationTreeSettingsView);
        }

        // Обработка события пересчет счётчиков
        private void RecalCountersHandle()
        {
            //Создать хост
            var host = _hostFactory.CreateHost();            
            //Отобразить хост
            DialogRequest.Raise(host);
            //Перейти на вид
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);


            // Starts the counter update as a reporting activity. The progress view opened just
            // above shows it. The dictionary pairs the update-counters activity with an empty
            // completion callback, so nothing extra runs when it finishes.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg("Обновление счётчиков", "Обновление завершено", new Dictionary<IActivity, System.Action>
                    {
                        { _activities.GetUpdateCountersActivity(), () => { }}
                    }));
        }

        private bool CanRecalCounters()
        {
            // Manual recount is available only when the mode setting is exactly Manual; any other
            // byte value disables the command.
            return _settingsService.GetSetting<byte>("inf:RecalcCountersMode") == (byte)RecalcCountersMode.Manual;
        }

        #region работа с компаниями


        /// <summary>
        /// Marks the company's documents viewed (the company chosen in the tree when none is
        /// handed), asks all trees to recount, then shows the documents list and republishes the
        /// filter event so the list reloads with the new state.
        /// </summary>
        private void SetViewed(ICompany company)
        {
            // Uses the same company choice as the SetViewed can-execute check, so the command only
            // runs when one of the two is not null.
            _eventAggregator.GetEvent<SetAllViewedEvent>().Publish(company ?? _appState.CurrentSelectedCompany);
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            //Перейти на список документов
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", CommonViewNames.ListDocumentsView);
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(null);
        }         
  
        /// <summary>
        /// Получить компании для фильтрации
        /// </summary>
        private IEnumerable<ICompany> GetCompanies()
        {
            ICompanySpecificationsSet companySpecifications = _dalFacade.Specifications.CompaniesSpecifications;
            // Every filter below narrows the set of all available companies with And, so each
            // extra option can only remove companies, never add them.
            ISpecification<ICompany> query = companySpecifications.AllAvailableCompanies;
            if (!string.IsNullOrEmpty(FilterText))
            {
                // The text filter keeps a company if any one of the name, short name, INN or OGRN
                // specifications is satisfied. This OR group is then joined with And to the base
                // query.
                query = query
                    .And(companySpecifications.AvailableByName(FilterText)
                    .Or(companySpecifications.AvailableByShortName(FilterText))
                    .Or(companySpecifications.AvailableByInn(FilterText))
                    .Or(companySpecifications.AvailableByOgrn(FilterText)));
            }

            // Archived companies are filtered out unless the show-archive option is on.
            if (!IsShowArchive)
            {
                query = query.And(companySpecifications.IsNotArchiveAvailable);
            }

            if (OnlyWithExpiringCert)
            {
                query = query.And(companySpecifications.AvailableWithExpiringCert);
            }

            // The combined specification is checked in memory against the app-state list of
            // companies available to the user, not sent as a query. Where is lazy, so the actual
            // evaluation happens at the ToArray call further down.
            var companies = _appState.CompaniesAvailableForCurrentUser.Where(c => query.IsSatisfiedBy(c));

            if (OnlyWithNotReceivedMessages)
            {
                var companiesIdsArg = new CompaniesWithNotReceivedMessagesRequestEventArg();
                // Another request-response event. Subscribers are expected to fill
                // CompaniesIdentifiers during Publish, and companies are then kept by matching
                // Identifier.
                _eventAggregator.GetEvent<CompaniesWithNotReceivedMessagesRequestEvent>().Publish(companiesIdsArg);
    
                companies = companies.Where(c => companiesIdsArg.CompaniesIdentifiers.Contains(c.Identifier));
            }
            
            if (OnlyWithNotViewed)
            {
                // The repository returns identifiers as strings, so each company's Identifier is
                // compared through ToString.
                var companiedIds = _dalFacade.Repositories.ReportingInfoRepository.GetCompaniesWithNotViewed();
                companies = companies
                    .Where(c => companiedIds.Contains(c.Identifier.ToString()));
            }
           
            // Companies not in Representative mode are always kept. A Representative company stays
            // only while it has errors.
            var companiesArray = companies
                .Where(c => c.RepresentativeMode != RepresentativeModeEnum.Representative
                            || c.HasErrors
                ).ToArray();

            // The array is built first, so the modules request and the filter that follows work on
            // exactly the same set of companies.
            var requestModulesArg = new RequestCompaniesModulesEventArg(companiesArray.Select(c => c.Identifier));
            _eventAggregator.GetEvent<RequestCompaniesModulesEvent>().Publish(requestModulesArg);

            // Uses the same HiddenMessagesArchive rule as RefreshCompanyInTree, so full reloads
            // and single-company updates agree on which companies belong in the tree.
            companiesArray = companiesArray
                .Where(c => requestModulesArg.CompaniesModules[c.Identifier] //оставит только компании с активными модулями
                    .Any(m => m != ModuleType.HiddenMessagesArchive))
                .ToArray();

            // Sorting by TitleWithComment happens only when the tree shows companies and the sort
            // mode is ByName. In every other case, the order left by the filters above is returned
            // unchanged.
            if (_settingsService.GetSetting<int>("inf:TreeViewMode") == (int)TreeViewMode.Companies
                    && _settingsService.GetSetting<int>("inf:ReportingTreeSortMode") == (int)CompaniesSortMode.ByName)
            {
                companiesArray = companiesArray.OrderBy(r => r.TitleWithComment).ToArray();
            }
            return companiesArray;
        }

        /// <summary>
        /// Создание навигационного дерева в соответствии с настройкой
        /// </summary>
        private void SetNavigationView()
        {
            // The setting is stored as an int and cast to the enum. A value outside the three
            // handled modes reaches the default branch and throws.
            var viewMode = (TreeViewMode)(_settingsService.GetSetting<int>("inf:TreeViewMode"));
            switch (viewMode)
            {

                case TreeViewMode.Companies:
                    // This callback runs when a company is picked in the companies tree. It
                    // publishes the clear-selection event, stores the company in the app state,
                    // and then requests the reporting list for that company.
                    _navigationTree = _navigationTreeFactory.CreateCompaniesTree((company) =>
                    {
                        _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Publish(null);
                        _appState.CurrentSelectedCompany = company;
                        _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>()
                            .Publish(new NavigateToReportingRequestedArgs
                            {
                                Company = company,
                                State = ReportingPartsNames.ReportingList
                            });
                    });
                    break;
                case TreeViewMode.ConnectionsGroupByCompany:
                    // The flag passed to CreateConnectionsTree selects grouping: true for the
                    // group-by-company mode, false for the group-by-module mode.
                    _navigationTree = _navigationTreeFactory.CreateConnectionsTree(true);
                    break;
                case TreeViewMode.ConnectionsGroupByModule:
                    _navigationTree = _navigationTreeFactory.CreateConnectionsTree(false);
                    break;
                default:
                    throw new Exception($"Неизвестный режим отображения дерева отчетности {viewMode}");
            }
           
            // The region is cleared before the new tree is added, so rebuilding after a settings
            // change leaves a single tree in the region.
            _regionManager.ClearRegionSafely("inf:NavigationTreeRegion");
            _regionManager.AddToRegion("inf:NavigationTreeRegion", _navigationTree);
         
            // A newly built tree is empty, so it is filled right away with the filtered companies.
            LoadAllCompaniesInTree();
        }

        #endregion работа с компаниями

        #region подписка на события
     
        private void SubscribeEvents()
        {
            //подписка на события
            if (!_isSubscribed)
            {
                // The method group resolves to the AddCompanyToList overload that matches this
                // event's payload type. The same applies to RepresentativeErrorsChangedEvent
                // below.
                _eventAggregator.GetEvent<CompanyEditCompleteEvent>().Subscribe(AddCompanyToList);
                _eventAggregator.GetEvent<CompanyArchiveStateChangedEvent>().Subscribe(HandleCompanyArchiveStateChangedEvent);
                _eventAggregator.GetEvent<RepresentativeErrorsChangedEvent>().Subscribe(AddCompanyToList);
                _eventAggregator.GetEvent<MainPageChangedEvent>().Subscribe(MainPageChangedEventHandler);
                _eventAggregator.GetEvent<ChangeNavigationTreeSettingsEvent>().Subscribe(ChangeNavigationTreeSettingsEventHandler);
                // These two handlers run on the UI thread because they change tree selection and
                // command state. The other handlers run on the publisher's thread, which is why
                // tree changes are made under the lock.
                _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Subscribe(SelectedCompanyChangedHandler, ThreadOption.UIThread);
                _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Subscribe(CleanTreeSelectionHandle, ThreadOption.UIThread);
               

                _isSubscribed = true;
            }
        }

        private void UnSubscribeEvents()
        {
            if (_isSubscribed)
            {
                //отписка от событий
                _eventAggregator.GetEvent<CompanyEditCompleteEvent>().Unsubscribe(AddCompanyToList);
                _eventAggregator.GetEvent<CompanyArchiveStateChangedEvent>().Unsubscribe(HandleCompanyArchiveStateChangedEvent);
                _eventAggregator.GetEvent<RepresentativeErrorsChangedEvent>().Unsubscribe(AddCompanyToList);
                _eventAggregator.GetEvent<MainPageChangedEvent>().Unsubscribe(MainPageChangedEventHandler);
                _eventAggregator.GetEvent<ChangeNavigationTreeSettingsEvent>().Unsubscribe(ChangeNavigationTreeSettingsEventHandler);
                _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Unsubscribe(SelectedCompanyChangedHandler);
                _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Unsubscribe(CleanTreeSelectionHandle);

                _isSubscribed = false;
            }
        }

        #region обработчики 

        /// <summary>
        /// The module argument is ignored. Clearing the selection is handled as a selection change
        /// to no company.
        /// </summary>
        private void CleanTreeSelectionHandle(ModuleType? arg)
        {
            SelectedCompanyChangedHandler(null);
        }

        private void SelectedCompanyChangedHandler(ICompany company)
        {
            ((DelegateCommand<ICompany>)_commands[@"SetViewed"]).RaiseCanExecuteChanged();
            if (_navigationTree is ICompanySelector)
            {
                ((ICompanySelector)_navigationTree).SelectCompany(company);
            }
        }

        //Обработка измения режима главной страницы
        private void MainPageChangedEventHandler(MainPageChangedEventArg arg)
        {
            // The tree is built lazily, the first time the main page switches to the reporting
            // part. Later switches reuse the existing tree.
            if (arg.Page == HeaderPartsNames.ReportingPart && _navigationTree == null)
            {
                SetNavigationView();
            }

            // Leaving the reporting part resets a filter that was changed, so the next visit
            // starts unfiltered.
            if (arg.Page != HeaderPartsNames.ReportingPart && _isFilterChanged)
            {
                ClearFilter();
            }
        }
        //Обработка измения настроек навигационного дерева
        private void ChangeNavigationTreeSettingsEventHandler(EventArgs arg)
        {
            // Any tree-settings change rebuilds the tree and reloads it, whichever page is
            // currently shown.
            SetNavigationView();
        }

        void HandleCompanyArchiveStateChangedEvent(ICompany company)
        {
            // An archived company is always removed from the tree, whatever IsShowArchive is set
            // to. A company taken out of the archive goes through the Create path and is added
            // only if it has a qualifying module.
            if (company.IsArchive)
            {
                RefreshCompanyInTree(company, WorkMode.Delete);
                return;
            }

            RefreshCompanyInTree(company, WorkMode.Create);
        }
        #endregion обработчики

        #endregion подписка на события
        #endregion ViewModel
    }
}
