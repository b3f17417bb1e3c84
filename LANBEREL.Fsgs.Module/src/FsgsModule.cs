/*
 * Registers the module's types with the Unity container and subscribes its event handlers. It also
 * registers named views, fills a reporting cache, schedules background work and attaches views to
 * Prism regions. InnerInitialize runs these steps in a fixed order: container configuration comes
 * first, because every later step resolves from it, then event subscriptions, view registrations,
 * the cache fill, background scheduling and exporter registration. One demo-mode flag, read once,
 * picks between two implementation sets for data access, services, activities and intermodular
 * interaction, so consumers depend only on the interfaces. AfterLoad separately gives named
 * regions view factories that the container invokes when a region needs the view.
 */
namespace LANBEREL.Fsgs.Module {
    using System;
    using System.Collections.Generic;
    using LogicLayer;
    using LogicLayer.WorkWithDocuments;
    using Module.Activities;
    using Module.ActivitiesDemo;
    using Module.Factories;
    using Repository;
    using LANBEREL.Repository;
    using LANBEREL.Repository.Activities.ActivitiesScheduling;
    using Resources.Fsgs;
    using LogicLayer.Activities;
    using LogicLayer.CountersCalculator;
    using LogicLayer.Entities;
    using LogicLayer.Entities.Connection;
    using LogicLayer.Entities.Department;
    using LogicLayer.Entities.Exchange;
    using LogicLayer.Entities.ProcessingItem;
    using LogicLayer.ReportingPeriod;
    using LogicLayer.ReportingStatistic;
    using LogicLayer.ReportName;
    using LogicLayer.Services;
    using LogicLayer.Synchronization;
    using LogicLayer.WorkWithDocuments.PeriodGeneration;
    using LogicLayer.WorkWithDocuments.Repositories;
    using LogicLayer.WorkWithDocuments.Visualization;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
    using Module.EventHandlers;
    using Module.IntermodularInteraction;
    using Module.ReportingInformationUpdaters;
    using Module.ReportingQueryUpdate;
    using Services;
    using LANBEREL.Repository.Enums;
    using Infrastructure.DAL.SettingsConverters;
    using Infrastructure.Interface;
    using Infrastructure.Interface.Controls;
    using Infrastructure.Interface.DocumentExport;
    using Infrastructure.Interface.DocumentImport;
    using Infrastructure.Interface.Entities;
    using Infrastructure.Interface.Entities.ReportingInformationUpdate;
    using Infrastructure.Interface.Events;
    using Infrastructure.Interface.IntermodularInteraction.Enums;
    using Infrastructure.Interface.IntermodularInteraction.Repository;
    using Infrastructure.Interface.ReportingStatistic;
    using Infrastructure.Interface.Services;

    using Utility.Extensions.Prism;
    using Views;
    using DAL;
    using DAL.Entities;
    using UnitOfWork;

    using TORDALOR.FSGS.LogicLayer.Interfaces;
    using TORDALOR.FSGS.LogicLayer.Infrastructure;
    using DAL.Facade;
    using DAL.Implementation;
    using ViewNames = Constants.ViewNames;
    using Infrastructure.DAL.Services;
    using Infrastructure.DAL.Facade;

    /// <summary>
    /// Описывает модуль, отвечающий за отчетность фсгс
    /// </summary>
    [Module(ModuleName = "FsgsModule", OnDemand = false)]
    public partial class FsgsModule : BaseFsgsModule {
        /// <summary>
        /// Менеджер регионов
        /// </summary>
        protected IRegionManager _regionManager;
        /// <summary>
        /// Агрегатор событий Prism
        /// </summary>
        protected IEventAggregator _eventAggregator;
        /// <summary>
        /// Логгер событий Prism
        /// </summary>
        private readonly ILoggerFacade _logger;        

        /// <summary>
        /// Конструктор FsgsModule
        /// </summary>
        /// <param name="container"></param>
        /// <param name="regionManager"></param>
        /// <param name="eventAggregator"></param>
        public FsgsModule(
            IUnityContainer container,
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            ILoggerFacade logger ) : base(container) {
            // The container goes to the base constructor; this constructor stores only the logger,
            // the region manager and the event aggregator, and only the logger is readonly.
            _logger = logger;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Инициализация модуля
        /// </summary>
        protected override void InnerInitialize() {
            // Each stage is logged before it starts, so if initialization throws midway the log
            // shows which stage was reached.
            _logger.Log( Text.ModuleInitStart, Category.Info, Priority.Medium );
            _logger.Log("Конфигурирование контейнера...", Category.Info, Priority.Medium);
            // Must run first, because everything below resolves from these registrations: the
            // event handlers' dependencies, the views, the statistic repository used by FillCache
            // and the exporter registered at the end.
            ConfigureContainer();
            _logger.Log("Конфигурирование обработчиков событий...", Category.Info, Priority.Medium);
            // Handlers are resolved at subscription time, so their dependencies must already be
            // registered. An event published before this call reaches none of these handlers.
            ConfigureEventHandling();
            _logger.Log("Конфигурирование представлений...", Category.Info, Priority.Medium);
            RegisterViews();
            _logger.Log( Text.StartFillCache, Category.Info, Priority.Medium );
            // The statistic repository that FillCache initialises is registered in
            // ConfigureOtherClasses, so this call cannot move above ConfigureContainer.
            FillCache();
            RunBackgroundWorks();

            //зарегистрировать экспортер
            _container.Resolve<IDocumentExporterSet>().RegisterExporter( _container.Resolve<IFsgsDocumentExporter>() );
        }

        /// <summary>
        /// Действия которые нужно выполнить после присоединения модуля
        /// </summary>
        protected override void AfterLoad() {
            // Each factory is stored with its region rather than run now; Prism calls it when the
            // region needs the view. The exchange-details and report-details regions both get
            // FsgsExchangeDetailsView, and that type is resolved without a lifetime manager, so
            // each region receives its own instance.
            _regionManager.RegisterViewWithRegion( "fsgs:ExchangeDetailsRegion",
                                                   () => _container.Resolve<FsgsExchangeDetailsView>() );
            _regionManager.RegisterViewWithRegion( "fsgs:ReportDetailsRegion",
                                                   () => _container.Resolve<FsgsExchangeDetailsView>() );
            // The reporting filter region receives SendClarificationView, which is resolved
            // through the container in the same deferred way.
            _regionManager.RegisterViewWithRegion( "fsgs:ReportingFilterRegion",
                                                   () => _container.Resolve<SendClarificationView>());
            
            //регистрируем в регионы компании представления по умолчанию
            _regionManager.RegisterViewWithRegion( "inf:CompanyExchangeFsgsRegion", () => _container.Resolve<FsgsCompanyMailSettingsView>());
            // FsgsCompanySyncView is registered under its own type in RegisterViews, so it
            // resolves by type here. The mail-settings view is asked for as a concrete type, which
            // Unity can build without a matching unnamed registration.
            _regionManager.RegisterViewWithRegion( "inf:CompanySyncFsgsRegion", () => _container.Resolve<FsgsCompanySyncView>() );
        }

        /// <summary>
        /// Конфигурирование контейнера
        /// </summary>
        private void ConfigureContainer() {
            // The demo flag is read once and passed down, so every configure step chooses its
            // implementations from the same value.
            var variableResource = _container.Resolve<IVariableResources>();
            var isDemoMode = variableResource.IsDemoMode;
            // Order matters here: ConfigureOtherClasses resolves IFsgsActivitiesSet, which
            // ConfigureMetaformsAndActivities registers. Its tree callback also resolves the
            // data-access types registered by this call, so both calls must come before it.
            ConfigureDataAccess(isDemoMode);
            ConfigureServices(isDemoMode);
            ConfigureViewModels();
            ConfigureMetaformsAndActivities(isDemoMode);
            ConfigureOtherClasses();
            // Runs last, and it resolves the interaction objects immediately instead of only
            // registering them, so their dependencies must already be configured by the steps
            // above.
            ConfigureIntermodular(isDemoMode);
        }

        /// <summary>
        /// Конфигурирование уровня доступа к данным
        /// </summary>
        /// <param name="isDemoMode"></param>
        private void ConfigureDataAccess(bool isDemoMode) {
            // Both branches register the same three interfaces with the same lifetimes, so code
            // outside this method never needs to know which mode is active.
            if (isDemoMode)
                ConfigureDataAccessDemo();
            else
                ConfigureDataAccessNormal();
        }

        /// <summary>
        /// Конфигурирование уровня доступа к данным (нормальный режим)
        /// </summary>
        private void ConfigureDataAccessNormal() {
            // ContainerControlledLifetimeManager makes the facade a singleton for this container:
            // every resolve returns the one instance created on first use.
            _container.RegisterType<IFsgsDalFacade, FsgsDalFacade>( new ContainerControlledLifetimeManager() );
            
            // The unit-of-work factory is given no lifetime manager, so each resolve creates a new
            // factory, unlike the facade and the unit-of-work service.
            _container.RegisterType<DAL.IFsgsUoWFactory, Infrastructure.DAL.Implimentation.Content.UoWFactory.FsgsUoWFactory>();
            _container.RegisterType<IFsgsUoWService, FsgsUoWService>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Конфигурирование уровня доступа к данным (демо-режим)
        /// </summary>
        private void ConfigureDataAccessDemo() {
            // Same interfaces and lifetimes as the normal branch, mapped to the demo
            // implementations.
            _container.RegisterType<IFsgsDalFacade, DAL.ImplementationDemo.FsgsDalFacade>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<DAL.IFsgsUoWFactory, DAL.ImplimentationDemo.Content.UoWFactory.FsgsUoWFactory>();
            _container.RegisterType<IFsgsUoWService, DAL.ImplementationDemo.FsgsUoWDemoService>( new ContainerControlledLifetimeManager() );
        }

        /// <summary>
        /// Конфигурирование сервисов
        /// </summary>
        /// <param name="isDemoMode"></param>
        private void ConfigureServices(bool isDemoMode) {
            // The mode-specific settings and sync registrations come first; the registrations
            // after this branch are the same in both modes.
            if (isDemoMode)
                ConfigureServicesDemo();
            else
                ConfigureServicesNormal();

            // Every shared service from here down to the exporter is a singleton, so any state one
            // of them keeps is seen by all of its consumers in the container.
            _container.RegisterType<IDocumentSummaryService, DocumentSummaryService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IExchangeStatusService, ExchangeStatusService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IPostServerUpdateService, PostServerUpdateService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IDepartmentUpdateService, DepartmentUpdateService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IConnectionUpdateService, ConnectionUpdateService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IPackageService, PackageService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IMimeBuildService, MimeBuildService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IMessageHandleService, MessageHandleService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IDocumentCheckService, DocumentCheckService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IFsgsFormDetectService, FsgsFormDetectService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IFsgsPrintFacade, FsgsPrintFacade>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IDocumentWrapperFactory, DocumentWrapperFactory>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IFsgsCountryRegionsRepository, FsgsCountryRegionsRepository>( new ContainerControlledLifetimeManager() );
            // The exporter is transient: each resolve creates a new instance. InnerInitialize
            // resolves it once and hands that one instance to the exporter set.
            _container.RegisterType<IFsgsDocumentExporter, FsgsDocumentExporter>();
        }
       
        
        /// <summary>
        /// Конфигурирование служб (демо-режим)
        /// </summary>
        private void ConfigureServicesDemo() {
            // Demo mode registers only the settings and sync services here;
            // ISynchronizationClientFactory is registered by this module only in normal mode.
            _container.RegisterType<IFsgsSettingsService, FsgsSettingsDemoService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IFsgsSyncService, FsgsSyncServiceDemo>( new ContainerControlledLifetimeManager() );
        }

        /// <summary>
        /// Конфигурирование служб (нормальный режим)
        /// </summary>
        private void ConfigureServicesNormal() {
            _container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IFsgsSyncService, FsgsSyncService>( new ContainerControlledLifetimeManager() );
            //передать settingConverter в конструктор.
            Dictionary<Type, object> settingConverters = new Dictionary<Type, object>();
            settingConverters.Add(typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter());
            // InjectionConstructor selects the constructor that matches these three arguments. The
            // two ResolvedParameter entries are resolved from the container when the service is
            // built, while the dictionary is passed as the value itself. The service is a
            // singleton, so that one dictionary instance stays with it for the container's
            // lifetime.
            _container.RegisterType<IFsgsSettingsService, FsgsSettingsService>(new ContainerControlledLifetimeManager(), new InjectionConstructor(
                new ResolvedParameter<IInfrastructureUoWService>(),
                new ResolvedParameter<Infrastructure.DAL.Facade.IInfrastructureDalFacade>(), settingConverters));
        }

        /// <summary>
        /// Конфигурирование моделей of View
        /// </summary>
        private void ConfigureViewModels() {
            // View models are registered without a lifetime manager, so each resolve creates a new
            // instance and two views that resolve the same interface do not share state.
            _container.RegisterType<IAccountantReportViewModel, AccountantReportViewModel>();
            _container.RegisterType<IFsgsCompanyEditViewModel, FsgsCompanyEditViewModel>();
            _container.RegisterType<IFsgsRepresentedCompanyViewModel, FsgsRepresentedCompanyViewModel>();
            _container.RegisterType<IFsgsCompanySelfRegistrationViewModel, FsgsCompanySelfRegistrationViewModel>();
            _container.RegisterType<IFsgsDocumentViewModel, FsgsDocumentViewModel>();

            _container.RegisterType<IReportListViewModel, ReportListViewModel>();
            _container.RegisterType<IFsgsSettingsViewModel, FsgsSettingsViewModel>();
            _container.RegisterType<IFsgsReportCreationParamViewModel, FsgsReportCreationParamViewModel>();
            _container.RegisterType<IFsgsDepartmentListViewModel, FsgsDepartmentListViewModel>();
            _container.RegisterType<IFsgsExchangeDetailsViewModel, FsgsExchangeDetailsViewModel>();
            _container.RegisterType<ISendClarificationViewModel, SendClarificationViewModel>();
            
            _container.RegisterType<IFsgsLetterTypeViewModel, FsgsLetterTypeViewModel>();
            _container.RegisterType<IFsgsLetterParamsViewModel, FsgsLetterParamsViewModel>();
            _container.RegisterType<IFsgsWriteMailViewModel, FsgsWriteMailViewModel>();
            _container.RegisterType<IFsgsExchangesListViewModel, FsgsExchangesListViewModel>();
            _container.RegisterType<IFsgsDocumentsListFilterViewModel, FsgsDocumentsListFilterViewModel>();
            _container.RegisterType<IFsgsDirtyDocumentsViewModel, FsgsDirtyDocumentsViewModel>();
            _container.RegisterType<IFsgsDirtyDocumentsListFilterViewModel, FsgsDirtyDocumentsListFilterViewModel>();
            _container.RegisterType<IFsgsExchangeCommentViewModel, FsgsExchangeCommentViewModel>();
            _container.RegisterType<IExchangeDocumentViewModel, ExchangeDocumentViewModel>();
            _container.RegisterType<IFsgsXmlDocumentViewModel, FsgsXmlDocumentViewModel>();

            _container.RegisterType<IFsgsCompanyMailSettingsViewModel, FsgsCompanyMailSettingsViewModel>();
            _container.RegisterType<IFsgsCompanySyncViewModel, FsgsCompanySyncViewModel>();
            _container.RegisterType<IFsgsCompanySyncViewModel, FsgsCompanySyncViewModel>();

            _container.RegisterType<IFsgsReportingFilterViewModel, FsgsReportingFilterViewModel>();
            _container.RegisterType<IFsgsReportingListViewModel, FsgsReportingListViewModel>();
            _container.RegisterType<IFsgsChangeExchangeStatusViewModel, FsgsChangeExchangeStatusViewModel>();
            _container.RegisterType<IFsgsDirtyDetailsViewModel, FsgsDirtyDetailsViewModel>();
            
            _container.RegisterType<IChooseRouteViewModel, ChooseRouteViewModel>();
            _container.RegisterType<IUpdateFsgsTemplateViewModel, UpdateFsgsTemplateViewModel>();
            
            _container.RegisterType<IFsgsDocumentCheckViewModel, FsgsDocumentCheckViewModel>();
            _container.RegisterType<IFsgsTreeSettingsViewModel, FsgsTreeSettingsViewModel>();
            _container.RegisterType<IFsgsCompanyImportParamsViewModel, FsgsCompanyImportParamsViewModel>();
        }

        /// <summary>
        /// Конфигурирование метаформ и активностей
        /// </summary>
        /// <param name="isDemoMode"></param>
        private void ConfigureMetaformsAndActivities(bool isDemoMode) {

            
            // Only the activities set differs by mode; the metaform repository registered below is
            // shared by both modes.
            if (isDemoMode)
                ConfigureActivitiesDemo();
            else
                ConfigureActivitiesNormal();

            _container.RegisterType<IMetaFormRepository, MetaFormRepository>( new ContainerControlledLifetimeManager() );
        }

        /// <summary>
        /// Конфигурирование активностей (нормальный режим)
        /// </summary>
        private void ConfigureActivitiesNormal() {
            // The activities set is a singleton, so ConfigureOtherClasses and
            // UpdateDocumentImporter both take their can-import activities from the same instance.
            _container.RegisterType<IFsgsActivitiesSet, FsgsActivitiesSet>( new ContainerControlledLifetimeManager() );
        }

        /// <summary>
        /// Конфигурирование активностей (демо-режим)
        /// </summary>
        private void ConfigureActivitiesDemo() {
            _container.RegisterType<IFsgsActivitiesSet, FsgsActivitiesSetDemo>( new ContainerControlledLifetimeManager() );
        }

        /// <summary>
        /// Конфигурирование остальных классов
        /// </summary>
        private void ConfigureOtherClasses() {
            // This method mixes lifetimes. Types registered without a lifetime manager, such as
            // the period, report-name and exchange-builder types, yield a new instance on each
            // resolve, while the environment, exchange configuration and statistic repository are
            // singletons.
            _container.RegisterType<IFsgsModuleEnvironment, FsgsModuleEnvironment>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IDocumentParamsCatalogFactory, DocumentParamsCatalogFactory>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IMetaFormUIGenerator<Func<System.Windows.FrameworkElement>>, WPFMetaFormUIGenerator>(new ContainerControlledLifetimeManager());
            _container.RegisterType<LANBEREL.Fsgs.Repository.CommonTypes.IFsgsOkpoFactory, LANBEREL.Fsgs.Repository.CommonTypes.FsgsOkpoFactory>();
            _container.RegisterType<LANBEREL.Fsgs.Repository.CommonTypes.IFsgsTogsFactory, LANBEREL.Fsgs.Repository.CommonTypes.FsgsTogsFactory>();
            _container.RegisterType<IExchangeStatusDetector, ExchangeStatusDetector>();
            _container.RegisterType<IReportingPeriodSet, ReportingPeriodSet>();
            _container.RegisterType<IPeriodFactory, LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.PeriodGeneration.PeriodFactory>();
            _container.RegisterType<IReportNameFactory, ReportNameFactory>();
            _container.RegisterType<IExchangeConfiguration, ExchangeConfiguration>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IExchangeBuilder, ExchangeBuilder>();
            _container.RegisterType<IExchangeCreationManager, ExchangeCreationManager>();
            _container.RegisterType<IDocumentExchangeInfoService, DocumentExchangeInfoService>();
            _container.RegisterType<TORDALOR.FSGS.LogicLayer.Interfaces.IClientsRepository, ClientsRepository>();
            _container.RegisterType<IMessageHandlersFactory, MessageHandlersFactory>();
            _container.RegisterType<ICountersCalculator, QueryableCountersCalculator>();
            _container.RegisterType<IFsgsConnectionImporter, FsgsConnectionImporter>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IFsgsReportingStatisticRepository, FsgsReportingStatisticRepository>(new ContainerControlledLifetimeManager());

            // The tree view factory is a singleton, so the instance resolved below and captured by
            // the tree callback is the same one every other resolve returns.
            _container.RegisterType<IFsgsTreeViewFactory, Factories.FsgsTreeViewFactory>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IFsgsDepartmentDialogFactory, FsgsDepartmentDialogFactory>();

            _container.RegisterType<Factories.IFsgsViewFactory, Factories.FsgsViewFactory>();

            // From here on the method uses registrations instead of making them, so every
            // registration above and in the earlier configure steps must already be in place.
            var fsgsTreeFactory = _container.Resolve<IFsgsTreeViewFactory>();
            var treeViewNodeService = _container.Resolve<ITreeViewNodeService>();
            // The callback is stored under ModuleType.Fsgs and runs each time the infrastructure
            // tree passes it a company; the resulting node, or null, decides whether an Fsgs
            // subtree is offered for that company.
            treeViewNodeService.RegistrateInfrastructureTreeAddConnectionFunction( 
                company => {
                    bool hasFsgsConnections;
                    // The read-only scope is opened just for the existence query and disposed by
                    // the using block before the tree is built, so the factory runs outside the
                    // scope. The service and facade are resolved on each call, and since both are
                    // singletons the same instances come back.
                    using (_container.Resolve<IFsgsUoWService>().GetReadonlyScope()) {
                        // Only connections of this single company with IsAvailable set to true
                        // count. For example, a company whose connections are all unavailable
                        // yields false.
                        hasFsgsConnections = _container.Resolve<IFsgsDalFacade>().Repositories.ConnectionRepository.QueryExists(new
                                    FsgsConnectionQueryParam
                                    {
                                        CompanyIdentifiers = new[] { company.Identifier },
                                        IsAvailable = true
                                    });
                    }
                    // A company without an available Fsgs connection gets null instead of a tree;
                    // otherwise the singleton factory captured above builds one for it.
                    return hasFsgsConnections ? fsgsTreeFactory.Create(company) : null;
                }, ModuleType.Fsgs );

            // Registers two can-import activities from the mode-chosen activities set with the
            // string document importer.
            var docImporter = _container.Resolve<IDocumentImporter<String>>();
            var fsgsActSet = _container.Resolve<IFsgsActivitiesSet>();
            docImporter.RegCanImportActivity( fsgsActSet.GetCanDocImportActivity() );
            docImporter.RegCanImportActivity( fsgsActSet.GetCanAccountantDocImportActivity() );

            // The document and exchange information updaters are resolved now as concrete types
            // and handed to the shared updater set, which keeps these instances.
            var infoUpdateSet = _container.Resolve<IReportingInfoUpdatersSet>();
            infoUpdateSet.Register( _container.Resolve<DocumentInformationUpdater>() );
            infoUpdateSet.Register( _container.Resolve<ExchangeInformationUpdater>() );
            _container.Resolve<IReportingQueryUpdatersSet>().Register( _container.Resolve<ReportingQueryUpdater>() );
            // The sync service is passed as a factory keyed by ModuleType.Fsgs, so the singleton
            // IFsgsSyncService is resolved only when the delegate is invoked, not here.
            _container.Resolve<ISyncService>().AddModuleSyncService( ModuleType.Fsgs, () => _container.Resolve<IFsgsSyncService>() );
            // The connection importer is a singleton, so the company importer holds the same
            // instance that any other resolve of IFsgsConnectionImporter returns.
            _container.Resolve<ICompanyImporter>().AddConnectionImporter( _container.Resolve<IFsgsConnectionImporter>() );
            // The tree-settings view is passed as a factory, so the set creates a new view through
            // the container each time it calls the delegate.
            _container.Resolve<IModuleTreeSettingsViewsSet>().RegView( () => _container.Resolve<FsgsTreeSettingsView>() );
        }

        /// <summary>
        /// Конфигурирование межмодульного взаимодействия
        /// </summary>
        /// <param name="isDemoMode"></param>
        private void ConfigureIntermodular(bool isDemoMode) {
            // Both branches resolve their interaction objects immediately and register those
            // instances, keyed by ModuleType.Tax and IntermodularObjectTypes.Document.
            if (isDemoMode)
                ConfigureIntermodularDemo();
            else
                ConfigureIntermodularNormal();
        }

        /// <summary>
        /// Конфигурирование межмодульного взаимодействия (нормальный режим)
        /// </summary>
        private void ConfigureIntermodularNormal() {
            // The link for accounting reports from the Tax module is registered here. Normal and
            // demo modes differ only in the interaction implementation; the can-interaction check
            // is shared.
            _container.Resolve<IIntermodularInteractionRepository>()
                .RegisterInteractionFor( LANBEREL.Repository.Enums.ModuleType.Tax, IntermodularObjectTypes.Document,
                            _container.Resolve<IntermodularInteraction.AccountingReportsInteraction>(),
                            _container.Resolve<AccountingReportsCanInteraction>() );
        }

        /// <summary>
        /// Конфигурирование межмодульного взаимодействия (демо-режим)
        /// </summary>
        private void ConfigureIntermodularDemo() {
            _container.Resolve<IIntermodularInteractionRepository>()
                .RegisterInteractionFor( LANBEREL.Repository.Enums.ModuleType.Tax, IntermodularObjectTypes.Document,
                            _container.Resolve<LogicLayer.Demo.IntermodularInteraction.AccountingReportsInteraction>(),
                            _container.Resolve<AccountingReportsCanInteraction>() );
        }

        /// <summary>
        /// Конфигурирование обработчиков событий
        /// </summary>
        private void ConfigureEventHandling() {
            // With ThreadOption.BackgroundThread, Prism runs the handler on a background thread
            // instead of the publishing thread. Only this subscription and the
            // RequestCompaniesModulesEvent one use it; the others run on the publisher's thread,
            // the Prism default.
            _eventAggregator.GetEvent<CompanyForEditLoadedEvent>().Subscribe( _container.Resolve<CompanyForEditLoadedHandler>(), ThreadOption.BackgroundThread );
            // Each handler object is resolved once here, so that same object serves every later
            // publication of its event.
            _eventAggregator.GetEvent<UpdateActivityReqeustEvent>().Subscribe( _container.Resolve<UpdateActivityReqeustEventHandler>() );
            _eventAggregator.GetEvent<CompanyForLetterSelectedEvent>().Subscribe( _container.Resolve<CompanyForLetterSelectedHandler>() );
            _eventAggregator.GetEvent<MailActivityRequestEvent>().Subscribe( _container.Resolve<MailActivityRequestHandler>() );
            _eventAggregator.GetEvent<RequestPeriodsEvent>().Subscribe( _container.Resolve<RequestPeriodsEventHandler>() );
            _eventAggregator.GetEvent<GetMessagesEvent>().Subscribe( _container.Resolve<GetErrorMessagesHandler>() );
            _eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>().Subscribe( _container.Resolve<RequestActiveModulesForCompanyEventHandler>() );
            _eventAggregator.GetEvent<NavigateToSendClarificationFilterEvent>().Subscribe( _container.Resolve<NavigateToSendClarificationFilterEventHandler>() );
            _eventAggregator.GetEvent<NavigateToReportCreationParamsEvent>().Subscribe( _container.Resolve<NavigateToReportCreationParamsEventHandler>() );
            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>().Subscribe( _container.Resolve<CompanyForReportingSelectedEventHandler>() );
            _eventAggregator.GetEvent<ShellLoadedEvent>().Subscribe( _container.Resolve<ShellLoadedEventHandler>() );
            _eventAggregator.GetEvent<SetAllViewedEvent>().Subscribe( _container.Resolve<SetViewedHandler>() );
            _eventAggregator.GetEvent<DocumentImportSuccessEvent>().Subscribe( _container.Resolve<DocumentImportSuccessEventHandler>() );   
            _eventAggregator.GetEvent<GetExternalMigrationActivitiesEvent>().Subscribe(_container.Resolve<GetExternalMigrationActivitiesEventHandler>());
            _eventAggregator.GetEvent<RemoveCompanyEvent>().Subscribe(_container.Resolve<RemoveCompanyEventHandler>());
            _eventAggregator.GetEvent<RequestSendedPackagesEvent>().Subscribe(_container.Resolve<RequestSendedPackagesEventHandler>());
            _eventAggregator.GetEvent<UpdateRepresentedActivityRequestEvent>().Subscribe(_container.Resolve<UpdateRepresentedsOnServerHandler>());
            // Subscribes a method of this module instead of a handler object; the event's payload
            // is ignored.
            _eventAggregator.GetEvent<UpdateDocumentImporterEvent>().Subscribe(UpdateDocumentImporter);
            _eventAggregator.GetEvent<RequestCompaniesModulesEvent>().Subscribe( _container.Resolve<RequestCompaniesModulesEventHandler>(), ThreadOption.BackgroundThread );        
            _eventAggregator.GetEvent<RequestOkpoEvent>().Subscribe(_container.Resolve<RequestOkpoEventHandler>());       
            _eventAggregator.GetEvent<CompanyParamsImportEvent>().Subscribe(_container.Resolve<CompanyParamsImportEventHandler>());       

            _eventAggregator.GetEvent<GetReportingInfoEvent>().Subscribe( _container.Resolve<GetReportingInfoEventHandler>() );
            _eventAggregator.GetEvent<GetReportingCountEvent>().Subscribe( _container.Resolve<GetReportingCountEventHandler>() );
        }
        
        /// <summary>
        /// Makes the same two registration calls as ConfigureOtherClasses, fetching both can-import
        /// activities again from the singleton activities set and passing them to the string
        /// document importer.
        /// </summary>
        private void UpdateDocumentImporter(object obj) {
            var docImporter = _container.Resolve<IDocumentImporter<String>>();
            var fsgsActSet = _container.Resolve<IFsgsActivitiesSet>();
            docImporter.RegCanImportActivity( fsgsActSet.GetCanDocImportActivity() );
            docImporter.RegCanImportActivity( fsgsActSet.GetCanAccountantDocImportActivity() );
        }

        /// <summary>
        /// Регистрация представлений
        /// </summary>
        private void RegisterViews() {
            // Each view is registered under the Object type with a name from ViewNames, the form
            // Prism region navigation uses to build a view by name. No lifetime manager is given,
            // so each resolve creates a new view.
            _container.RegisterType<Object, AccountantReportView>(ViewNames.AccountantReportView);
            _container.RegisterType<Object, FsgsCompanyEditView>(ViewNames.FsgsCompanyEditView);
            _container.RegisterType<Object, FsgsRepresentedCompanyView>(ViewNames.FsgsRepresentedCompanyView);
            _container.RegisterType<Object, FsgsCompanySelfRegistrationView>(ViewNames.FsgsCompanySelfRegistrationView);
            _container.RegisterType<Object, FsgsDocumentView>(ViewNames.FsgsDocumentView);

            _container.RegisterType<Object, ReportListView>(ViewNames.ReportListView);
            _container.RegisterType<Object, FsgsSettingsView>(ViewNames.FsgsSettingsView);
            _container.RegisterType<Object, FsgsReportCreationParamView>(ViewNames.FsgsReportCreationParamView);
            _container.RegisterType<Object, FsgsDepartmentListView>(ViewNames.FsgsDepartmentListView);
            _container.RegisterType<Object, FsgsExchangeDetailsView>(ViewNames.FsgsExchangeDetailsView);
            _container.RegisterType<Object, SendClarificationView>(ViewNames.SendClarificationView);
            
            _container.RegisterType<Object, FsgsLetterTypeView>(ViewNames.FsgsLetterTypeView);
            _container.RegisterType<Object, FsgsLetterParamsView>(ViewNames.FsgsLetterParamsView);
            _container.RegisterType<Object, FsgsWriteMailView>(ViewNames.FsgsWriteMailView);
            _container.RegisterType<Object, FsgsExchangesListView>(ViewNames.FsgsExchangesListView);
            _container.RegisterType<Object, FsgsDocumentsListFilterView>(ViewNames.FsgsDocumentsListFilterView);
            // The registration names of the two dirty-documents views differ from their class
            // names (FsgsDirtyListView and FsgsDirtyListFilterView), so callers must navigate
            // using these names.
            _container.RegisterType<Object, FsgsDirtyDocumentsView>(ViewNames.FsgsDirtyListView);
            _container.RegisterType<Object, FsgsDirtyDocumentsListFilterView>(ViewNames.FsgsDirtyListFilterView);
            _container.RegisterType<Object, FsgsExchangeCommentView>(ViewNames.FsgsExchangeCommentView);
            _container.RegisterType<Object, ExchangeDocumentView>(ViewNames.ExchangeDocumentView);
            _container.RegisterType<Object, FsgsXmlDocumentView>(ViewNames.FsgsXmlDocumentView);
            
            _container.RegisterType<Object, FsgsCompanyMailSettingsView>(ViewNames.FsgsCompanyMailSettingsView);
            // Registered under its own type without a name, so it is found by type, as AfterLoad
            // does for the company sync region, rather than by name.
            _container.RegisterType<FsgsCompanySyncView, FsgsCompanySyncView>();

            _container.RegisterType<Object, FsgsReportingFilterView>(ViewNames.FsgsReportingFilterView);
            _container.RegisterType<Object, FsgsReportingListView>(ViewNames.FsgsReportingListView);
            _container.RegisterType<Object, FsgsDirtyDetailsView>(ViewNames.FsgsDirtyDetailsView);
            _container.RegisterType<Object, FsgsChangeExchangeStatusView>(ViewNames.FsgsChangeExchangeStatusView);
            _container.RegisterType<Object, ChooseRouteView>(ViewNames.ChooseRouteView);
            _container.RegisterType<Object, UpdateFsgsTemplateView>(ViewNames.UpdateFsgsTemplateView);

            // Like FsgsCompanySyncView, this view is registered by its own type with no name, so
            // it is resolved by type rather than through named navigation.
            _container.RegisterType<FsgsDocumentCheckView, FsgsDocumentCheckView>();
            _container.RegisterView<FsgsTreeSettingsView>();
        }
        
        #region Background Works

        /// <summary>
        /// The progress message is reported before the load starts. The statistic repository is a
        /// singleton, so whatever Init loads stays on the instance that every later resolve
        /// returns.
        /// </summary>
        private void FillCache() {
            ReportProgress("Сбор информации об отчетности...");
            _container.Resolve<IFsgsReportingStatisticRepository>().Init();
        }

        private void RunBackgroundWorks() {
            // Both background jobs are handed the same scheduler instance, resolved once here.
            var scheduler = _container.Resolve<IBackgroundScheduler>();
            BackWorkUpdateConnectionParams( scheduler );
            BackWorkUpdateFsgsForms( scheduler );
        }

        #endregion
    }
}
