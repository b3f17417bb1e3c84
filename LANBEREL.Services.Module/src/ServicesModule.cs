/*
 * Prism module that wires the services area into the application. It registers view models,
 * subsystems, data-access types and named views in the Unity container it shares with the base
 * class, and it attaches views to regions once loading finishes. The base class drives the
 * lifecycle: CanRunModule gates the module on a setting, InnerInitialize sets things up, and
 * AfterLoad fills the regions. Setup runs in a fixed order: container configuration, pending
 * actions, event subscriptions, then view registration. Container configuration is a common part
 * plus exactly one of two data-access branches, demo or normal, chosen at runtime.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Egrul;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.Implementation;
using LANBEREL.Services.DAL.ImplementationDemo;
using LANBEREL.Services.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Services.DAL.ImplementationDemo.UoWFactory;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.LogicLayer;
using LANBEREL.Services.LogicLayer.EGRUL;
using LANBEREL.Services.LogicLayer.EGRUL.Activities;
using LANBEREL.Services.LogicLayer.FinancialReporting;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Services.Module.EventHandling;
using LANBEREL.Services.Module.Views;
using LANBEREL.Utility.Extensions.Prism;

namespace LANBEREL.Services.Module
{

    /// <summary>
    /// The module name given here is the key Prism's module catalog uses to identify this module.
    /// </summary>
    [Module(ModuleName = "ServicesModule")]
    public class ServicesModule : BusinessModule
    {
        ///<summary>
        /// Название модуля
        ///</summary>
        public const string CAPTION = "Сервисы";

        /// <summary>
        /// Менеджер регионов
        /// </summary>
        private IRegionManager _regionManager;
        /// <summary>
        /// Агрегатор событий
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Менеджер логирования
        /// </summary>
        private ILoggerFacade _logger;

        /// <summary>
        /// Конструктор
        /// </summary>
        ///<param name="container">Контейнер</param>
        ///<param name="regionManager">Менеджер регионов</param>
        ///<param name="eventAgregator">Агрегатор событий</param>
        ///<param name="logger">Менеджер логирования</param>
        public ServicesModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAgregator, ILoggerFacade logger)
            : base(container)
        {
            // These services are kept for the later lifecycle stages; the container itself is held
            // by the base class as _container.
            _logger = logger;
            _regionManager = regionManager;
            _eventAggregator = eventAgregator;
        }
        /// <summary>
        /// Returns the boolean setting "UI:ServicesPage.IsShowPage". IApplicationSettingsService is
        /// resolved here rather than injected, so it must already be registered when the base class
        /// asks.
        /// </summary>
        protected override bool CanRunModule()
        {
            var settingService = _container.Resolve<IApplicationSettingsService>();
            return settingService.GetSetting<bool>("UI:ServicesPage.IsShowPage");
        }
        /// <summary>
        /// Инициализация модуля
        /// </summary>
        protected override void InnerInitialize()
        {
            _logger.Log(Text.ModuleInitStart, Category.Info, Priority.Medium);
            _logger.Log("Конфигурирование контейнера...", Category.Info, Priority.Medium);
            // Container configuration must come first. ProcessPendingActions resolves
            // IServicesActivitiesSet, which is only registered in ConfigureContainerCommon, so
            // moving that call earlier would make the resolve fail.
            ConfigureContainer();
            _logger.Log("Выполнение отложенных действий...", Category.Info, Priority.Medium);
            ProcessPendingActions();
            _logger.Log("Конфигурирование обработчиков событий...", Category.Info, Priority.Medium);
            // The event handler is resolved from the container here, so it runs after all
            // registrations its dependencies may need.
            ConfigureEventHandling();
            _logger.Log("Конфигурирование представлений...", Category.Info, Priority.Medium);
            RegisterViews();
        }

        protected override void AfterLoad()
        {
            // Each call passes a factory lambda, so a view is resolved from the container only
            // when its region asks for it, not now. The string keys must match the region names
            // declared in the XAML that hosts them.
            _regionManager.RegisterViewWithRegion("services:FinancialSearchResultRegion", () => _container.Resolve<FinancialReportingSearchView>());
            _regionManager.RegisterViewWithRegion("services:FinancialListRegion", () => _container.Resolve<FinancialReportingListCollectionView>());
            _regionManager.RegisterViewWithRegion("services:FinancialListFilterRegion",
                () => _container.Resolve<FinancialReportingListFilterView>());
            _regionManager.RegisterViewWithRegion("services:SearchFilterRegion", () => _container.Resolve<SearchFilterView>());
            _regionManager.RegisterViewWithRegion("services:SearchIPFilterRegion", () => _container.Resolve<SearchIPFilterView>());
            _regionManager.RegisterViewWithRegion("services:OrderedStatementsListRegion", () => _container.Resolve<OrderedStatementsView>());
            _regionManager.RegisterViewWithRegion("services:OrderedStatementsFilterRegion", () => _container.Resolve<OrderedStatementsFilterView>());
            _regionManager.RegisterViewWithRegion("inf:PassReportingContractorsCheckRegion", () => _container.Resolve<PassReportingView>());
            _regionManager.RegisterViewWithRegion("inf:ServicesPageRegion", () => _container.Resolve<ServicesContentView>());
            _regionManager.RegisterViewWithRegion("services:ReceivedInnFilterRegion", () => _container.Resolve<ReceivedInnFilterView>());
        }

        /// <summary>
        /// Настройка контейнера
        /// </summary>
        private void ConfigureContainer()
        {
            // Common registrations go first, then exactly one branch. Both branches register the
            // same four interfaces, so consumers never see which one ran.
            ConfigureContainerCommon();
            IVariableResources variableResources = _container.Resolve<IVariableResources>();
            // For example, when IsDemoMode is true, IServicesDalFacade resolves to DalFacadeDemo
            // and IEgrulSubsystem to EgrulSubsystemDemo. When it is false, they resolve to
            // DalFacade and EgrulSubsystem.
            if (variableResources.IsDemoMode)
            {
                ConfigureContainerDemo();
            }
            else
            {
                ConfigureContainerNormal();
            }
        }

        /// <summary>
        /// Общая конфигурация контейнера
        /// </summary>
        private void ConfigureContainerCommon()
        {
            // These view model registrations have no lifetime manager, so Unity's default
            // transient lifetime applies: each Resolve builds a new instance.
            _container.RegisterType<IPassReportingViewModel, PassReportingViewModel>();
            _container.RegisterType<IOrderedStatementsViewModel, OrderedStatementsViewModel>();
            _container.RegisterType<ISearchFilterViewModel, SearchFilterViewModel>();
            _container.RegisterType<ISearchResultsViewModel, SearchResultsViewModel>();
            _container.RegisterType<IStatementsFilterViewModel, StatementsFilterViewModel>();
            _container.RegisterType<IContractorsCheckSettingsViewModel, ContractorsCheckSettingsViewModel>();
            _container.RegisterType<IFinRepSearchViewModel, FinRepSearchViewModel>();
            _container.RegisterType<IFinRepListCollectionViewModel, FinRepListCollectionViewModel>();
            _container.RegisterType<IFinRepListFilterViewModel, FinRepListFilterViewModel>();
            _container.RegisterType<IFinRequestParametersViewModel, FinRequestParametersViewModel>();
            _container.RegisterType<IServicesContentViewModel, ServicesContentViewModel>();
            _container.RegisterType<IGetStatementWithSignViewModel, GetStatementWithSignViewModel>();
            _container.RegisterType<IPrivateCabinetsViewModel, PrivateCabinetsViewModel>();
            _container.RegisterType<IContractorsCheckResourcesViewModel, ContractorsCheckResourcesViewModel>();
            _container.RegisterType<IRequestINNViewModel, RequestINNViewModel>();
            _container.RegisterType<IReceivedINNViewModel, ReceivedINNViewModel>();
            _container.RegisterType<IReceivedInnFilterViewModel, ReceivedInnFilterViewModel>();

            _container.RegisterType<IChooseCertForEgrulViewModel, ChooseCertForEgrulViewModel>();
            _container.RegisterType<IContractorEgrulParametersViewModel, ContractorEgrulParametersViewModel>();
            _container.RegisterType<IContractorFinParametersViewModel, ContractorFinParametersViewModel>();


            // This is a container-wide singleton. InjectionConstructor pins the constructor taking
            // these three resolved services in this order, so Unity does not pick a constructor by
            // itself. If FinancialReportingSubsystem's constructor signature changes, this list
            // must change with it.
            _container.RegisterType<IFinancialReportingSubsystem, FinancialReportingSubsystem>(
                                                                                            new ContainerControlledLifetimeManager(),
                                                                                            new InjectionConstructor(
                                                                                                new ResolvedParameter<IApplicationSettingsService>(),
                                                                                                new ResolvedParameter<ILoggerFacade>(),
                                                                                                new ResolvedParameter<IApplicationDataState>()));
            // As a singleton, every Resolve, including the one repeated inside the
            // ProcessPendingActions loop, returns the same activity set.
            _container.RegisterType<IServicesActivitiesSet, ServicesActivitiesSet>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IEgrulServiceFactory, EgrulServiceFactory>();
        }

        /// <summary>
        /// Конфигурация контейнера для полного функционирования Servicesа
        /// </summary>
        private void ConfigureContainerNormal()
        {
            // The facade and the unit-of-work service are singletons, while the factory is
            // transient and built anew on each resolve.
            _container.RegisterType<IServicesDalFacade, DalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IServicesUoWFactory, UoWFactory>();
            _container.RegisterType<IServicesUoWService, ServicesUoWService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IEgrulSubsystem, EgrulSubsystem>(new ContainerControlledLifetimeManager());
        }


        /// <summary>
        /// Конфигурация контейнера для демонстрационной версии
        /// </summary>
        private void ConfigureContainerDemo()
        {
            // This mirrors ConfigureContainerNormal line for line with demo implementations,
            // including the same lifetimes, so the two branches stay interchangeable.
            _container.RegisterType<IServicesDalFacade, DalFacadeDemo>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IServicesUoWFactory, UowFactoryDemo>();
            _container.RegisterType<IServicesUoWService, ServicesUoWDemoService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IEgrulSubsystem, EgrulSubsystemDemo>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Регистрация представлений
        /// </summary>
        private void RegisterViews()
        {
            // Views are registered against object under their ViewNames key, so they can be
            // resolved by name, as Prism's name-based region navigation does. Each registration is
            // transient, giving a fresh view per resolve.
            _container.RegisterType<object, MainOrderedStatementsView>(ViewNames.MainOrderedStatementsView);
            _container.RegisterType<object, SearchFilterView>(ViewNames.SearchFilterView);
            _container.RegisterType<object, SearchIPFilterView>(ViewNames.SearchIPFilterView);
            _container.RegisterType<object, OrderedStatementsFilterView>(ViewNames.OrderedStatementsFilterView);
            _container.RegisterType<object, OrderedStatementsView>(ViewNames.OrderedStatementsView);
            _container.RegisterType<object, PassReportingView>(ViewNames.PassReportingView);
            _container.RegisterType<object, ContractorsCheckSettingsView>(ViewNames.ContractorsCheckSettingsView);
            _container.RegisterType<object, SearchResultsView>(ViewNames.SearchResultsView);
            _container.RegisterType<object, GetStatementWithSignView>(ViewNames.GetStatementWithSignView);
            _container.RegisterType<object, ContractorsCheckResourcesView>(ViewNames.ContractorsCheckResourcesView);
            _container.RegisterType<object, RequestINNView>(ViewNames.RequestINNView);
            _container.RegisterType<object, ReceivedINNView>(ViewNames.ReceivedINNView);
            _container.RegisterType<object, ReceivedInnFilterView>(ViewNames.ReceivedInnFilterView);
            _container.RegisterType<object, PrivateCabinetsView>(ViewNames.PrivateCabinetsView);
            _container.RegisterType<object, ChooseCertForEgrulView>(ViewNames.ChooseCertForEgrulView);
            _container.RegisterType<object, ContractorEgrulParametersView>(ViewNames.ContractorEgrulParametersView);
            _container.RegisterType<object, ContractorFinParametersView>(ViewNames.ContractorFinParametersView);
            _container.RegisterType<object, FinRequestParametersView>(ViewNames.FinRequestParametersView);

            // This view is registered by concrete type only, with no name, because AfterLoad
            // resolves it by type for the services page region.
            _container.RegisterType<ServicesContentView>();

            //Финансовая отчетность
            _container.RegisterType<object, FinancialReportingSearchView>(ViewNames.FinancialReportingSearchView);
            _container.RegisterType<object, FinancialReportingListView>(ViewNames.FinancialReportingListView);
            _container.RegisterType<object, FinancialReportingListCollectionView>(ViewNames.FinancialReportingListCollectionView);
            _container.RegisterType<object, FinancialReportingListFilterView>(ViewNames.FinancialReportingListFilterView);
        }

        /// <summary>
        /// Конфигурирует обработчики событий
        /// </summary>
        private void ConfigureEventHandling()
        {
            // A single handler instance is resolved once and subscribed to OpenContractorEvent for
            // as long as the subscription lasts.
            _eventAggregator.GetEvent<OpenContractorEvent>().Subscribe(_container.Resolve<OpenContractorEventHandler>());
        }

        /// <summary>
        /// Обрабатывает отложенные действия
        /// </summary>
        private void ProcessPendingActions()
        {
            IPendingActionsService pendingActionsService = _container.Resolve<IPendingActionsService>();
            // Only actions of type LongOperation are examined here; actions of other types stay in
            // the service untouched.
            foreach (IPendingActionInfo actionInfo in pendingActionsService.GetActionInfoByType(PendingActionType.LongOperation))
            {
                // Resolving inside the loop is cheap, because IServicesActivitiesSet is registered
                // as a singleton.
                IServicesActivitiesSet activitySet = _container.Resolve<IServicesActivitiesSet>();
                // Params selects the work to do, and only "ContractorsUpdateFolder" is handled.
                // Actions with any other Params value are neither run nor removed, so they remain
                // pending.
                switch (actionInfo.Params)
                {
                    case "ContractorsUpdateFolder":
                        // The folder movement activity runs first, and the action is removed only
                        // after Run returns. If Run throws, the action stays pending and the
                        // exception leaves module initialization.
                        activitySet.GetFolderMovementActivity().Run(new ProgressReportBackground());
                        pendingActionsService.RemoveAction(actionInfo);
                        break;
                }
            }
        }
    }
}
