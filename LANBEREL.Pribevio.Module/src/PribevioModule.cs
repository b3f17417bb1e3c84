/*
 * Wires a Prism module into a Unity container and starts its work. InnerInitialize runs in a fixed
 * order: it registers services, view models and named views, picks demo or live data-layer
 * implementations, starts any pending year/quarter correction on a background task, subscribes
 * event handlers, fills the reporting statistics cache, starts background work and registers the
 * document exporter. AfterLoad then attaches views to named regions. The container inherited from
 * the base class is the state that every step shares, and most steps resolve types that earlier
 * steps registered, so reordering them can make a resolve fail. Two import callbacks block a
 * background thread while a modal connection-choice dialog runs on the UI thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Pribevio.FormInfrastructure.TALMETRA;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Pribevio.ControlRelationships.Config;
using LANBEREL.Pribevio.ControlRelationships.Configuration;
using LANBEREL.Pribevio.ControlRelationships.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Implementation;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Pribevio.FormInfrastructure.TALMETRA;
using LANBEREL.Pribevio.FormInfrastructure.TALMETRA.CheckStrategies;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.FormInfrastructure.Forms.Specifications;
using LANBEREL.Pribevio.FormInfrastructure.SearchParams;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Entities;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Factories;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Synchronization;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.Module.Activities;
using LANBEREL.Pribevio.Module.ActivitiesDemo;
using LANBEREL.Pribevio.Module.ReportingInformationUpdaters;
using LANBEREL.Pribevio.Module.ReportingQueryUpdate;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module
{
    using LANBEREL.Infrastructure.Interface.DocumentImport;
    using LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem;

    /// <summary>
    /// OnDemand = false makes Prism load and initialize this module at application start rather
    /// than on request. ModuleName is the key the module catalog uses for it.
    /// </summary>
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "PribevioModule", OnDemand = false)]
    public class PribevioModule : BasePribevioModule
    {
        #region Private Fields

        /// <summary>
        /// Used by AfterLoad to attach views to regions, and by both connection-choice dialogs to
        /// navigate into a freshly created host region.
        /// </summary>
        private IRegionManager _regionManager;
        /// <summary>
        /// Used to subscribe every handler in ConfigureEventHandling and to publish
        /// ShowModalDialogEvent when a connection-choice dialog is opened.
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Creates the host whose RegionName the connection-choice dialogs navigate into. It is the
        /// only field marked readonly.
        /// </summary>
        private readonly IHostContentFactory _hostFactory;
        /// <summary>
        /// Only InnerInitialize writes to the log, once before each start-up step.
        /// </summary>
        private ILoggerFacade _logger;
        #endregion
        #region Public Constructors

        /// <summary>
        /// The logger, region manager, event aggregator and host factory are injected by Unity. The
        /// container itself is passed to the base class, which exposes it as _container.
        /// </summary>
        public PribevioModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAggregator, IHostContentFactory hostfactory, ILoggerFacade logger) : base(container)
        {
            this._logger = logger;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _hostFactory = hostfactory;

        }
        #endregion

        #region Methods

        /// <summary>
        /// Each step relies on what the steps before it left in the container: handlers, views and
        /// the exporter are all resolved from registrations made by ConfigureContainer. An
        /// exception thrown in any step ends initialization, and the steps after it do not run.
        /// </summary>
        protected override void InnerInitialize()
        {
            // The opening message comes from a resource string, while the per-step messages below
            // are literals.
            _logger.Log(LANBEREL.Resources.Pribevio.Text.ModuleInitStart, Category.Info, Priority.Medium);

            _logger.Log("Конфигурирование контейнера...", Category.Info, Priority.Medium);
            // This must come first, because every later step resolves types that it registers.
            ConfigureContainer();
            


            // The correction task started here can still be running while the remaining steps go
            // on. It uses the same singleton DAL facade, unit-of-work service and validation
            // controller as the rest of the module.
            _logger.Log("Выполнение отложенных действий...", Category.Info, Priority.Medium);
            // Runs after ConfigureContainer because the background job resolves the data-layer
            // facade, unit-of-work service and validation controller registered there.
            ProcessPendingActions();
            

            _logger.Log("Конфигурирование обработчиков событий...", Category.Info, Priority.Medium);
            // Handler objects are resolved from the container at the moment they subscribe. A
            // handler whose dependencies are not registered yet makes this step throw.
            ConfigureEventHandling();
            


            _logger.Log("Конфигурирование представлений...", Category.Info, Priority.Medium);
            // The named registrations made here are what RequestNavigate looks up by view name.
            // This includes the connection-choice view that the import callbacks navigate to, and
            // those callbacks only run after initialization is complete.
            RegisterViews();
            
            // The progress text shown during the cache fill is set inside FillCache through
            // ReportProgress. This line only writes the log entry.
            _logger.Log(Text.StartFillCache, Category.Info, Priority.Medium);
            // This call blocks until the statistics repository finishes its Init call, so how long
            // start-up takes depends on how much data there is.
            FillCache();
            
            // Runs after the cache fill, so any scheduled work starts with the statistics
            // repository already initialized.
            RunBackgroundWorks();
            // The exporter is registered after all container configuration, because the exporter
            // resolves services registered above.
            _container.Resolve<IDocumentExporterSet>().RegisterExporter(_container.Resolve<IPribevioDocumentExporter>());
        }
        /// <summary>
        /// Each registration stores a factory lambda and does not create the view yet. The
        /// container is queried each time Prism needs a view for that region.
        /// </summary>
        protected override void AfterLoad()
        {
            // These region registrations run after load, so views are created lazily when each
            // region first appears. The details and report regions both show ExchangeDetailsView.
            _regionManager.RegisterViewWithRegion("pribevio:DisabilitySheetDetailsRegion",
                () => _container.Resolve<PribevioDisabilitySheetDetailsView>());

            // The details region and the report region resolve ExchangeDetailsView separately,
            // each through its own factory call.
            _regionManager.RegisterViewWithRegion("pribevio:ExchangeDetailsRegion",
                () => _container.Resolve<ExchangeDetailsView>());

            _regionManager.RegisterViewWithRegion("pribevio:ReportDetailsRegion",
                () => _container.Resolve<ExchangeDetailsView>());
            
             // The region named for the reporting filter is given SendClarificationView.
             // PribevioReportingFilterView is registered separately under its own view name in
             // RegisterViews.
             _regionManager.RegisterViewWithRegion("pribevio:ReportingFilterRegion",
                () => _container.Resolve<SendClarificationView>());

            // Regions with the inf: prefix get this module's company-level views: reporting
            // settings, mail settings, sync settings and disability-sheet actions.
            _regionManager.RegisterViewWithRegion("inf:CompaniesReportingSettingsPribevioRegion",
                () => _container.Resolve<CompanyReportingSettingsView>());

            _regionManager.RegisterViewWithRegion(
                "inf:CompanyExchangePribevioRegion",
                () => _container.Resolve<PribevioCompanyMailSettingsView>());

            // PribevioCompanySyncView can be resolved by type because RegisterViews registers it
            // without a name.
            _regionManager.RegisterViewWithRegion(
                "inf:CompanySyncPribevioRegion",
                () => _container.Resolve<PribevioCompanySyncView>());

            _regionManager.RegisterViewWithRegion(
                           "inf:PribevioServiceRequestElnButtonsRegion",
                           () => _container.Resolve<PribevioDisabilitySheetsActionsView>());
        }
        #region ConfigureContainer

        private void ConfigureContainer()
        {
            // This step resolves nothing specific to demo mode. The IVariableResources resolved
            // just after it must already be registered outside this module, because Unity throws
            // when asked to resolve an interface that has no mapping.
            ConfigureContainerCommonBefore();

            // The demo/live switch decides which data facade, unit-of-work, sync and activity
            // implementations are registered. Everything in ConfigureContainerCommonAfter that
            // resolves these must come after this branch.
            if (_container.Resolve<IVariableResources>().IsDemoMode)
                ConfigureContainerDemo();
            else
                ConfigureContainerNormal();

            // This step resolves IPribevioDalFacade, IPribevioActivitiesSet and IPribevioUoWService while
            // building other services, so it must run after the demo or normal registrations.
            ConfigureContainerCommonAfter();
        }

        /// <summary>
        /// Registers repositories, factories and services whose implementations are the same in
        /// demo and live mode. Those registered with ContainerControlledLifetimeManager are single
        /// instances for this container. The rest are built again on every resolve.
        /// </summary>
        private void ConfigureContainerCommonBefore()
        {
            // The search-parameter map is an embedded resource that is read from the assembly that
            // defines SearchParamConfig.
            var searchParamConfigAssembly = typeof(SearchParamConfig).Assembly;
            // Load runs immediately, at registration time. Its result becomes the fixed argument
            // of every SearchParamService constructor, so instances built later share that one
            // loaded configuration object, and a missing or malformed resource throws during
            // module start-up.
            _container.RegisterType<ISearchParamService, SearchParamService>(
                new InjectionConstructor(SearchParamConfig.Load("LANBEREL.Pribevio.FormInfrastructure.SearchParams.Configuration.Implementation_Xml.SearchParamMap.xml", searchParamConfigAssembly)));
            
            // Single instance per container: every consumer of the reporting period schedule
            // repository shares it.
            _container.RegisterType<IPribevioReportingPeriodSheduleRepository, PribevioReportingPeriodSheduleRepository>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPrintPribevioService, PrintPribevioService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<Factories.IPribevioViewFactory, Factories.PribevioViewFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPribevioReportingStatisticRepository, PribevioReportingStatisticRepository>(new ContainerControlledLifetimeManager());

            // This registration is transient, so each resolve builds a new detector.
            // CorrectorsFactory resolves one during ConfigureContainerCommonAfter, and keeps it if
            // its constructor stores it.
            _container.RegisterType<IDocumentFormDetector, DocumentFormDetector>();
            _container.RegisterType<IPribevioCompanyFormsRepository, PribevioCompanyFormsRepository>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPribevioFormInfoRepository, PribevioFormInfoRepository>(new ContainerControlledLifetimeManager());
            _container.RegisterType<Factories.FormRendering.IPribevioFormRendererFactory, Factories.PribevioFormRendererFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<Factories.IRegistryCreatedFromElnFactory, Factories.RegistryCreatedFromElnFactory>(new ContainerControlledLifetimeManager());
            // Transient, but InnerInitialize resolves it only once, when it hands it to the
            // exporter set.
            _container.RegisterType<IPribevioDocumentExporter, PribevioDocumentExporter>();
            // The interface is qualified by the LogicLayer namespace, while the implementation is
            // named without qualification.
            _container.RegisterType<LogicLayer.IChooseWorkersToUpdateService, ChooseWorkersToUpdateService>();
        }
        /// <summary>
        /// Registers view models, which are transient by default, together with shared services. It
        /// then performs registrations that resolve services on the spot, so it depends on the demo
        /// or live branch having registered the DAL facade, unit-of-work service and activities
        /// set.
        /// </summary>
        private void ConfigureContainerCommonAfter()
        {
            // None of the view models are given a lifetime manager, so each view that resolves one
            // gets its own instance.
            _container.RegisterType<IPribevioCompanyEditViewModel, PribevioCompanyEditViewModel>();
            _container.RegisterType<IPribevioRepresentedCompanyViewModel, PribevioRepresentedCompanyViewModel>();
            _container.RegisterType<IPribevioCompanySelfRegistrationViewModel, PribevioCompanySelfRegistrationViewModel>();
            _container.RegisterType<IPribevioReportParamsViewModel, PribevioReportParamsViewModel>();
            _container.RegisterType<IPribevioDocumentViewModel, PribevioDocumentViewModel>();
            _container.RegisterType<IPribevioDisabiltySheetViewModel, PribevioDisabiltySheetViewModel>();
            _container.RegisterType<IPribevioSettingsViewModel, PribevioSettingsViewModel>();
            _container.RegisterType<ICompanyReportingSettingsViewModel, CompanyReportingSettingsViewModel>();
            _container.RegisterType<IPribevioTreeViewModel, PribevioTreeViewModel>();
            _container.RegisterType<IPribevioDirtyDocumentsViewModel, PribevioDirtyDocumentsViewModel>();
            _container.RegisterType<IPribevioDocumentCheckViewModel, PribevioDocumentCheckViewModel>();
            _container.RegisterType<IPribevioExchangesListViewModel, PribevioExchangesListViewModel>();
            _container.RegisterType<IPribevioDirtyDocumentsListFilterViewModel, PribevioDirtyDocumentsListFilterViewModel>();
            _container.RegisterType<IPribevioDocumentsListFilterViewModel, PribevioDocumentsListFilterViewModel>();

            _container.RegisterType<IExchangeDetailsViewModel, ExchangeDetailsViewModel>();
            _container.RegisterType<IExchangeCommentViewModel, ExchangeCommentViewModel>();
            _container.RegisterType<IExchangeDocumentViewModel, ExchangeDocumentViewModel>();
            _container.RegisterType<IServerConfirmViewModel, ServerConfirmViewModel>();
            _container.RegisterType<IReportAcceptViewModel, ReportAcceptViewModel>();
            _container.RegisterType<IErrorNotificationViewModel, ErrorNotificationViewModel>();
            _container.RegisterType<ISendClarificationViewModel, SendClarificationViewModel>();

            _container.RegisterType<IPribevioXmlDocumentViewModel, PribevioXmlDocumentViewModel>();
            _container.RegisterType<IPribevioCompanyMailSettingsViewModel, PribevioCompanyMailSettingsViewModel>();
            _container.RegisterType<IPribevioCompanySyncViewModel, PribevioCompanySyncViewModel>();
            _container.RegisterType<IPribevioCompanySyncViewModel, PribevioCompanySyncViewModel>();
            _container.RegisterType<IPribevioReportingFilterViewModel, PribevioReportingFilterViewModel>();

            _container.RegisterType<IPribevioReportingListViewModel, PribevioReportingListViewModel>();
            _container.RegisterType<IChangeExchangeStatusViewModel, ChangeExchangeStatusViewModel>();
            _container.RegisterType<IPribevioDirtyDetailsViewModel, PribevioDirtyDetailsViewModel>();

            _container.RegisterType<IPribevioDisabilitySheetsActionsViewModel, PribevioDisabilitySheetsActionsViewModel>();
            _container.RegisterType<IPribevioRequestDisabiltySheetViewModel, PribevioRequestDisabiltySheetViewModel>();
            _container.RegisterType<IPribevioWorkersSelectionViewModel, PribevioWorkersSelectionViewModel>();
            
            _container.RegisterType<IPribevioImportChooseConnectionViewModel, PribevioImportChooseConnectionViewModel>();
            _container.RegisterType<IPribevioDisabiltySheetsListViewModel, PribevioDisabiltySheetsListViewModel>();
            _container.RegisterType<IPribevioDisabilitySheetDetailsViewModel, PribevioDisabilitySheetDetailsViewModel>();
            _container.RegisterType<IPribevioCompanyImportParamsViewModel, PribevioCompanyImportParamsViewModel>();
            _container.RegisterType<IAttachmentsListViewModel, AttachmentsListViewModel>();
            // The interface name ends in Model, while the implementation is a view model class.
            _container.RegisterType<IPribevioImportWorkersModel, PribevioImportWorkersViewModel>();
            _container.RegisterType<IPribevioChooseWorkersViewModel, PribevioChooseWorkersViewModel>();
            _container.RegisterType<IPribevioChooseFormTypeViewModel, PribevioChooseFormTypeViewModel>();
            _container.RegisterType<IPribevioInfoRequestParamsViewModel, PribevioInfoRequestParamsViewModel>();
            _container.RegisterType<IProactiveChangeStatusViewModel, ProactiveChangeStatusViewModel>();
            // One result object per container, so every consumer that resolves ITalmetraResult
            // shares its state.
            _container.RegisterType<TalmetraCore.Entities.ITalmetraResult, TalmetraCore.Entities.TalmetraResult>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPribevioCheckStrategyFactory, PribevioCheckStrategyFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IReportingPeriodSet, ReportingPeriodSet>(new ContainerControlledLifetimeManager());
            // Module environment is a single shared instance for this container.
            _container.RegisterType<IPribevioModuleEnvironment, PribevioModuleEnvironment>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IUpdateClientFactory, UpdateClientFactory>();
            // The WCF mail client set is a single instance, shared across every consumer of
            // IMailClientSet.
            _container.RegisterType<IMailClientSet, WCFMailClientSet>(new ContainerControlledLifetimeManager());
            
            _container.RegisterType<IExchangeStatusDetector, ExchangeStatusDetector>();
            _container.RegisterType<IPribevioFormInfoSpecificationsSet, PribevioFormInfoSpecificationsSet>();
            // Counters are computed by a queryable-based calculator, and a new one is built on
            // each resolve.
            _container.RegisterType<ICountersCalculator, QueryableCountersCalculator>();
            _container.RegisterType<Factories.IDocumentParamsCatalogFactory, Factories.DocumentParamsCatalogFactory>();
            _container.RegisterType<ITreeFactory, TreeFactory>();
            _container.RegisterType<LANBEREL.FormInfrastructure.FormRendering.IFormRendererFactory<LANBEREL.Pribevio.FormInfrastructure.Forms.IPribevioFormInfo>, Factories.PribevioFormRendererFactory>();

            // The tree factory is resolved once here and captured by the callback below, so every
            // company node is built by the same instance.
            var pribevioTreeFactory = _container.Resolve<ITreeFactory>();

            // The callback opens a read-only scope for each company. A company gets an Pribevio tree
            // node only when at least one available connection exists for it; otherwise it returns
            // null and no node is added.
            _container.Resolve<ITreeViewNodeService>().RegistrateInfrastructureTreeAddConnectionFunction((company) =>
            {
                // Declared outside the using block so the value is still readable after the scope
                // is disposed.
                bool hasConnection;
                // The read-only scope is disposed at the end of the statement even when
                // QueryExists throws. In that case the exception leaves the callback and no node
                // is returned.
                using (_container.Resolve<IPribevioUoWService>().GetReadonlyScope())
                    hasConnection = _container.Resolve<IPribevioDalFacade>().Repositories.ConnectionRepository
                    .QueryExists(new PribevioConnectionQueryParam
                    {
                        CompanyIdentifiers = new[] { company.Identifier },
                        IsAvailable = true
                    });

                // The tree factory captured earlier builds the node. The ModuleType argument below
                // tags this callback as belonging to the Pribevio module in the tree node service.
                return hasConnection 
                ? pribevioTreeFactory.Create(company)
                : null;
            }, ModuleType.Pribevio);
            
            // Maps the setting value type IEnumerable<DayOfWeek> to the converter that reads and
            // writes it. This one dictionary instance is passed to the settings service
            // constructor.
            var daysOfWeekConvertersSet = new System.Collections.Generic.Dictionary<Type, object>() { { typeof(System.Collections.Generic.IEnumerable<System.DayOfWeek>), new LANBEREL.Infrastructure.DAL.SettingsConverters.DaysOfWeekSettingsConverter() } };
            // The two ResolvedParameter entries are resolved when the singleton is first built,
            // and the converter dictionary goes in as a fixed third argument. The infrastructure
            // unit-of-work service and DAL facade must be registered outside this module.
            _container.RegisterType<LogicLayer.Services.IPribevioSettingsService, LogicLayer.Services.PribevioSettingsService>(new ContainerControlledLifetimeManager(), 
                new InjectionConstructor(new ResolvedParameter<IInfrastructureUoWService>(), new ResolvedParameter<IInfrastructureDalFacade>(), daysOfWeekConvertersSet));
            _container.RegisterType<IFormSchemasFacade, FormSchemasFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<LogicLayer.Services.IDocumentSummaryService, LogicLayer.Services.DocumentSummaryService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<TalmetraCheck.ICheckStrategyFactory, TalmetraCheck.CheckStrategyFactory>();
            // The global:: prefix selects the top-level Pribevio namespace rather than the
            // LANBEREL.Pribevio namespace that this file is nested in.
            _container.RegisterType<global::Pribevio.FormInfrastructure.TALMETRA.IPribevioTalmetraService, PribevioTalmetraService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPribevioFormInfoFacade, PribevioFormInfoFacade>();
            _container.RegisterType<LogicLayer.DocumentExchanges.IDocumentExchangesFactory, LogicLayer.DocumentExchanges.DocumentExchangesFactory>(new ContainerControlledLifetimeManager());

            // Exchange MIME, status and message-processing services are single shared instances
            // for this container.
            _container.RegisterType<IExchangeMimeService, ExchangeMimeService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IExchangeStatusService, ExchangeStatusService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IMessageProcessingService, MessageProcessingService>(new ContainerControlledLifetimeManager());
            // The message processor factory is transient and fully qualified because of its nested
            // namespace.
            _container.RegisterType<LogicLayer.Entities.ProcessingQueueItem.Processors.IMessageProcessorFactory, LogicLayer.Entities.ProcessingQueueItem.Processors.MessageProcessorFactory>();
            _container.RegisterType<IPackageBuildFactory, PackageBuildFactory>();
            // The crypto and signing service is one shared instance.
            _container.RegisterType<ICryptAndSignService, CryptAndSignService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<LogicLayer.Services.IExchangeSummaryService, Services.ExchangeSummaryService>();
            // A single shared instance. LongFillYearQuarter uses it from its background task, and
            // other resolvers in this container get the same object.
            _container.RegisterType<IValidationControler, ValidationControler>(new ContainerControlledLifetimeManager());
            // This is registered as an instance, so its dependencies are resolved immediately. The
            // facade and settings service must already be registered by this point.
            _container.RegisterInstance<ICorrectorFactory>(new CorrectorsFactory(
                _container.Resolve<IPribevioDalFacade>(),
                _container.Resolve<IPribevioSettingsService>(), 
                _container.Resolve<IDocumentFormDetector>(),
                "http://f4.pribevio.ru"));
            // The disability-sheet, proactive and related factories are transient, so each resolve
            // builds a new instance.
            _container.RegisterType<IDisabiltySheetService, DisabiltySheetService>();
            _container.RegisterType<Pribevio.LogicLayer.Factories.IDisabiltySheetExportFactory, Pribevio.LogicLayer.Factories.DisabiltySheetExportFactory>();
            _container.RegisterType<IDisabiltySheetInfoFactory, DisabiltySheetInfoFactory>();
            _container.RegisterType<IProactiveService, ProactiveService>();
            _container.RegisterType<Factories.IProactiveCreatedFactory, Factories.ProactiveCreatedFactory>();
            
            // Each type named in the configuration is resolved through the container, so those
            // types must be registrable when the configuration loads.
            _container.RegisterInstance<IControlChecksConfiguration>(ControlChecksInfoXml.Load("LANBEREL.Pribevio.ControlRelationships.Configuration.ControlCheckConfiguration.xml", type => _container.Resolve(type)));
            // The control relations service is a singleton. Its dependencies, including the checks
            // configuration registered just above, are resolved when it is first built.
            _container.RegisterType<IControlRelationsService, ControlRelationsService>(new ContainerControlledLifetimeManager());

            // Called from a background thread, this blocks that thread until the user picks a
            // connection or cancels in a modal dialog shown on the UI thread. Cancelling sets the
            // event without a selection, so null is returned. Calling it on the UI thread would
            // wait forever.
            _container.Resolve<LANBEREL.Infrastructure.Interface.DocumentImport.IDocumentImporter<string>>().RegCanImportActivity(_container.Resolve<IPribevioActivitiesSet>().GetCanDocImportActivity(
                (connections) =>
                {
                    // Created again on each call of the lambda, so every import through this
                    // registration opens the dialog again. UpdateDocumentImporter differs on this
                    // point.
                    LANBEREL.Pribevio.DAL.Entities.IConnection selectedConnection = null;
                    // Starts unsignaled. The select callback and the cancel callback both set it,
                    // so whichever the dialog raises releases the waiting thread.
                    var waiter = new System.Threading.AutoResetEvent(false);
                    // Invoke queues the block on the UI thread with Normal priority. The result is
                    // handed back only through the captured variable and the event.
                    LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.Invoke(() =>
                        {
                            // CreateHost returns an object that carries a RegionName. Publishing
                            // it in ShowModalDialogEvent asks the shell to show that host, and it
                            // must be shown before navigation can place a view inside it.
                            var viewJournalRegionName = _hostFactory.CreateHost();
                            _eventAggregator.GetEvent<LANBEREL.Infrastructure.Interface.Events.ShowModalDialogEvent>().Publish(viewJournalRegionName);
                            // Navigation finds the view by the name registered for it in
                            // RegisterViews.
                            _regionManager.RequestNavigate(viewJournalRegionName.RegionName, LANBEREL.Pribevio.Module.Constants.ViewNames.PribevioImportChooseConnectionView);
                            // Single() assumes navigation has synchronously placed exactly one
                            // view in the newly created host region. It throws otherwise.
                            _regionManager.Regions[viewJournalRegionName.RegionName].ActiveViews.Single().As<LANBEREL.Utility.MVVM.IView<LANBEREL.Pribevio.Module.Views.IPribevioImportChooseConnectionViewModel>>().ViewModel.Initialize(connections,  c =>
                            {
                                // Written on the UI thread and read after WaitOne on the waiting
                                // thread. The Set/WaitOne pair orders the write before the read.
                                selectedConnection = c;
                                waiter.Set();
                            }, () =>waiter.Set());
                        }, System.Windows.Threading.DispatcherPriority.Normal);
                    // Blocks with no timeout, so a dialog that never raises either callback keeps
                    // the import thread waiting.
                    waiter.WaitOne();
                    return selectedConnection;
                }
            ));

            // Both updaters are resolved by concrete type and added to the shared reporting-info
            // updater set. The order of registration is the order they are added to the set.
            var infoUpdaters = _container.Resolve<IReportingInfoUpdatersSet>();
            infoUpdaters.Register(_container.Resolve<DocumentInformationUpdater>());
            infoUpdaters.Register(_container.Resolve<ExchangeInformationUpdater>());
            // The query updater goes into a separate set of reporting query updaters.
            _container.Resolve<LANBEREL.Infrastructure.Interface.Entities.IReportingQueryUpdatersSet>().Register(_container.Resolve<ReportingQueryUpdater>());

            // One connection importer instance, which is the same object both inside the company
            // importer and from any direct resolve.
            _container.RegisterType<IPribevioConnectionImporter, PribevioConnectionImporter>(new ContainerControlledLifetimeManager());
            // The company importer now also runs this module's connection importer when companies
            // are imported.
            _container.Resolve<ICompanyImporter>().AddConnectionImporter(_container.Resolve<IPribevioConnectionImporter>());

            
        }

        /// <summary>
        /// Registers live implementations: the real DAL facade, unit-of-work, WCF synchronization
        /// client factory, sync service and activities set. All except the unit-of-work factory are
        /// container singletons.
        /// </summary>
        private void ConfigureContainerNormal()
        {
            _container.RegisterType<IPribevioDalFacade, LANBEREL.Pribevio.DAL.Implementation.PribevioDalFacade>(new ContainerControlledLifetimeManager());
            // The unit-of-work factory is transient, so each resolve gives a new factory. The
            // unit-of-work service above it is shared.
            _container.RegisterType<IPribevioUoWFactory, LANBEREL.Pribevio.DAL.Implimentation.Content.UoWFactory.PribevioUoWFactory>();
            _container.RegisterType<IPribevioUoWService, LANBEREL.Pribevio.DAL.Implementation.PribevioUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPribevioSyncService, PribevioSyncService>(new ContainerControlledLifetimeManager());
            // The lambda resolves the sync service each time the global sync service calls it. As
            // the service is a singleton, every call returns the same object.
            _container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.Pribevio, () => _container.Resolve<IPribevioSyncService>());
            
            _container.RegisterType<IPribevioActivitiesSet, PribevioActivitiesSet>(new ContainerControlledLifetimeManager());
            
        }

        /// <summary>
        /// Registers demo implementations of the same interfaces as the live branch. No
        /// synchronization client factory is registered here, so the demo sync service does not get
        /// one from this method.
        /// </summary>
        private void ConfigureContainerDemo()
        {
            _container.RegisterType<IPribevioDalFacade, LANBEREL.Pribevio.DAL.ImplementationDemo.PribevioDalFacadeDemo>(new ContainerControlledLifetimeManager());
            // Like the live branch, the demo unit-of-work factory is transient, while the demo
            // facade and service are singletons.
            _container.RegisterType<IPribevioUoWFactory, PribevioDemoUoWFactory>();
            _container.RegisterType<IPribevioUoWService, LANBEREL.Pribevio.DAL.ImplementationDemo.PribevioUoWDemoService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IPribevioSyncService, PribevioSyncServiceDemo>(new ContainerControlledLifetimeManager());
            // Gives the global sync service the same module entry as the live branch, but here it
            // resolves the demo sync service.
            _container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.Pribevio, () => _container.Resolve<IPribevioSyncService>());
            
            // Demo activities set. The import callbacks in ConfigureContainerCommonAfter and
            // UpdateDocumentImporter get their activity from whichever set is registered here.
            _container.RegisterType<IPribevioActivitiesSet, PribevioActivitiesDemoSet>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Reads stored pending actions and starts the year/quarter correction for each matching
        /// one. Matching actions are removed only after their task ends.
        /// </summary>
        private void ProcessPendingActions()
        {
            base.ReportProgress("Выполнение ожидающих операций...");
            // Resolved from the container. The pending-actions service must be registered outside
            // this module.
            var pendingActionsService = this._container.Resolve<IPendingActionsService>();
            // Only actions of type RecordFormWorkIds whose Params equal "PribevioUpdateCorrection"
            // start the year/quarter fill. Any other params under this type are left pending.
            foreach (var act in pendingActionsService.GetActionInfoByType(PendingActionType.ActionByParams))
            {
                // The actions are fetched by type ActionByParams and then filtered on Params with
                // ordinal, case-sensitive equality. A null Params does not match, and that action
                // is left in place.
                string type = act.Params;
                if (type == "PribevioUpdateCorrection")
                {
                    // The correction runs on a dedicated long-running thread so module start-up
                    // does not wait for it. The pending action is removed in the continuation,
                    // which also runs when the task faults, so a failed run is not retried on the
                    // next start.
                    System.Threading.Tasks.Task.Factory.StartNew(LongFillYearQuarter, System.Threading.Tasks.TaskCreationOptions.LongRunning).ContinueWith(t =>
                    {
                        // `act` is a fresh variable on each iteration under C# 5 foreach rules, so
                        // each continuation removes its own action.
                        pendingActionsService.RemoveAction(act);
                    });
                }
            }
        }
        #endregion

        #region ConfigureEventHandling

        /// <summary>
        /// Subscribes container-resolved handler objects to infrastructure events. Subscriptions
        /// that pass ThreadOption.BackgroundThread run on a worker thread when the event is
        /// published, and the others use the Subscribe overload's default.
        /// </summary>
        private void ConfigureEventHandling()
        {
            // Background-thread delivery keeps this handler off the UI thread. The handler must
            // not touch UI objects directly.
            _eventAggregator.GetEvent<CompanyForEditLoadedEvent>().Subscribe(_container.Resolve<Navigation.CompanyForEditLoadedHandler>(), ThreadOption.BackgroundThread);
            // Each handler instance is resolved once here, so any state it keeps lasts across
            // every publish of its event.
            _eventAggregator.GetEvent<RequestNextReportsEvent>().Subscribe(_container.Resolve<EventHandling.RequestNextReportsHandle>());
            _eventAggregator.GetEvent<MailActivityRequestEvent>().Subscribe(_container.Resolve<EventHandling.MailActivityRequestHandler>());
            _eventAggregator.GetEvent<UpdateActivityReqeustEvent>().Subscribe(_container.Resolve<EventHandling.UpdateActivityReqeustEventHandler>());

            _eventAggregator.GetEvent<RequestPeriodsEvent>().Subscribe(_container.Resolve<EventHandlers.RequestPeriodsEventHandler>());

            _eventAggregator.GetEvent<GetMessagesEvent>().Subscribe(_container.Resolve<EventHandlers.GetErrorMessagesHandler>());

            _eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>().Subscribe(_container.Resolve<EventHandling.RequestActiveModulesForCompanyEventHandler>());
            _eventAggregator.GetEvent<NavigateToSendClarificationFilterEvent>().Subscribe(_container.Resolve<EventHandling.NavigateToSendClarificationFilterEventHandler>());
            _eventAggregator.GetEvent<NavigateToReportCreationParamsEvent>().Subscribe(_container.Resolve<EventHandling.NavigateToReportCreationParamsEventHandler>());

            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>().Subscribe(_container.Resolve<EventHandlers.CompanyForReportingSelectedEventHandler>());
            _eventAggregator.GetEvent<ShellLoadedEvent>().Subscribe(_container.Resolve<EventHandling.ShellLoadedEventHandler>());
            _eventAggregator.GetEvent<SetAllViewedEvent>().Subscribe(_container.Resolve<EventHandling.SetViewedHandler>());
            _eventAggregator.GetEvent<DocumentImportSuccessEvent>().Subscribe(_container.Resolve<Module.EventHandling.DocumentImportSuccessEventHandler>());
            _eventAggregator.GetEvent<GetExternalMigrationActivitiesEvent>().Subscribe(_container.Resolve<Module.EventHandlers.GetExternalMigrationActivitiesEventHandler>());
            _eventAggregator.GetEvent<RemoveCompanyEvent>().Subscribe(_container.Resolve<EventHandling.RemoveCompanyEventHandler>());
            _eventAggregator.GetEvent<RequestSendedPackagesEvent>().Subscribe(_container.Resolve<EventHandlers.RequestSendedPackagesEventHandler>());
            _eventAggregator.GetEvent<UpdateRepresentedActivityRequestEvent>().Subscribe(_container.Resolve<EventHandling.UpdateRepresentedsOnServerHandler>());
            _eventAggregator.GetEvent<RequestReportParamsEvent>().Subscribe(_container.Resolve<EventHandlers.RequestReportParamsEventHandler>());
            _eventAggregator.GetEvent<FormExistEvent>().Subscribe(_container.Resolve<EventHandling.FormExistEventHandler>());

            // This is a method-group subscription on the module itself. Prism holds it by weak
            // reference by default, and the module instance lives for the application's lifetime.
            _eventAggregator.GetEvent<UpdateDocumentImporterEvent>().Subscribe(UpdateDocumentImporter);
            // Both the companies-modules request and the disabled-reporting request are handled
            // off the publishing thread. Their handlers must therefore not touch UI objects
            // directly.
            _eventAggregator.GetEvent<RequestCompaniesModulesEvent>().Subscribe(_container.Resolve<EventHandlers.RequestCompaniesModulesEventHandler>(), ThreadOption.BackgroundThread);
            _eventAggregator.GetEvent<CompanyParamsImportEvent>().Subscribe(_container.Resolve<EventHandlers.CompanyParamsImportEventHandler>());
            // Method-group subscription on this module, like UpdateDocumentImporter above.
            _eventAggregator.GetEvent<ModulesViewsWorkersListViewEvent>().Subscribe(HandleModulesViewsWorkersListView);


            _eventAggregator.GetEvent<ModuleForVerifyRequestSelectedEvent>().Subscribe(_container.Resolve<EventHandling.ModuleForVerifyRequestSelectedHandler>());
            _eventAggregator.GetEvent<GetReportingInfoEvent>().Subscribe(_container.Resolve<EventHandlers.GetReportingInfoEventHandler>());
            _eventAggregator.GetEvent<GetReportingCountEvent>().Subscribe(_container.Resolve<EventHandlers.GetReportingCountEventHandler>());
            _eventAggregator.GetEvent<RequestDisabledReportingEvent>().Subscribe(_container.Resolve<EventHandlers.RequestDisabledReportsEventHandler>(), ThreadOption.BackgroundThread);
        }

        /// <summary>
        /// Resolves the workers import view on every publish and adds it to the event argument, so
        /// each publisher collects whatever instance the container returns at that time.
        /// </summary>
        private void HandleModulesViewsWorkersListView(ModulesViewsWorkersListViewEventArg arg)
        {
            arg.AddModulesViews(_container.Resolve<PribevioImportWorkersView>());
        }

        /// <summary>
        /// Re-registers the import activity with a fresh captured selection. After the first
        /// choice, later calls through the same registration reuse that connection without asking
        /// again, unless the choice was null.
        /// </summary>
        private void UpdateDocumentImporter(object obj) //не знаю что прислали, постараюсь зарегать или обновить документный импорт
        {
            // The payload object is not read, so any publish of the event re-registers the import
            // activity.
            var activityImporter = _container.Resolve<IDocumentImporter<string>>();

            // Declared outside the lambda, so every call through this registration shares it.
            // After a selection that is not null, no dialog is shown again until the event is
            // published again and a fresh variable is created.
            LANBEREL.Pribevio.DAL.Entities.IConnection selectedConnection = null;

            activityImporter.RegCanImportActivity(_container.Resolve<IPribevioActivitiesSet>().GetCanDocImportActivity((connections) =>
            {
                // A cancelled dialog leaves the selection null, so the user is asked again on the
                // next call.
                if (selectedConnection == null)
                {
                    var waiter = new System.Threading.AutoResetEvent(false);
                    LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.Invoke(() =>
                    {
                        var viewJournalRegionName = _hostFactory.CreateHost();
                        _eventAggregator.GetEvent<LANBEREL.Infrastructure.Interface.Events.ShowModalDialogEvent>().Publish(viewJournalRegionName);
                        _regionManager.RequestNavigate(viewJournalRegionName.RegionName, LANBEREL.Pribevio.Module.Constants.ViewNames.PribevioImportChooseConnectionView);
                        _regionManager.Regions[viewJournalRegionName.RegionName].ActiveViews.Single().As<LANBEREL.Utility.MVVM.IView<LANBEREL.Pribevio.Module.Views.IPribevioImportChooseConnectionViewModel>>().ViewModel.Initialize(connections, c =>
                        {
                            selectedConnection = c;
                            waiter.Set();
                        }, () => waiter.Set());
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                    waiter.WaitOne();
                }
                // After a connection has been chosen, the connections argument of later calls is
                // not read, and the cached connection is returned whatever list those calls pass.
                return selectedConnection;
            }));
        }
        #endregion

        #region RegisterViews

        /// <summary>
        /// Registers every navigable view under the object type with its view name, which is how
        /// Prism's Unity navigation resolves the name passed to RequestNavigate. A view name
        /// without a registration here cannot be navigated to.
        /// </summary>
        private void RegisterViews()
        {
            _container.RegisterType<object, PribevioReportCreationParamsView>(ViewNames.PribevioReportCreationParamsView);
            _container.RegisterType<object, PribevioCompanyEditView>(ViewNames.PribevioCompanyEditView);
            _container.RegisterType<object, PribevioRepresentedCompanyView>(ViewNames.PribevioRepresentedCompanyView);
            _container.RegisterType<object, PribevioCompanySelfRegistrationView>(ViewNames.PribevioCompanySelfRegistrationView);
            _container.RegisterType<object, PribevioDocumentView>(ViewNames.PribevioDocumentView);
            _container.RegisterType<object, PribevioDisabiltySheetView>(ViewNames.PribevioDisabiltySheetView);
            _container.RegisterType<object, PribevioSettingsView>(ViewNames.PribevioSettingsView);
            _container.RegisterType<object, CompanyReportingSettingsView>(ViewNames.CompanyReportingSettingsView);
            _container.RegisterType<object, PribevioDirtyDocumentsView>(ViewNames.PribevioDirtyDocumentsView);
            _container.RegisterType<object, PribevioExchangesListView>(ViewNames.PribevioExchangesListView);
            _container.RegisterType<object, DirtyDocumentsListFilterView>(ViewNames.DirtyDocumentsListFilterView);
            _container.RegisterType<object, DocumentsListFilterView>(ViewNames.DocumentsListFilterView);
            _container.RegisterType<object, ExchangeDetailsView>(ViewNames.ExchangeDetailsView);
            _container.RegisterType<object, ExchangeCommentView>(ViewNames.ExchangeCommentView);
            _container.RegisterType<object, ExchangeDocumentView>(ViewNames.ExchangeDocumentView);
            _container.RegisterType<object, ServerConfirmView>(ViewNames.ServerConfirmView);
            // The report-accept name maps to the same view type as server confirmation.
            _container.RegisterType<object, ServerConfirmView>(ViewNames.ReportAcceptView);
            _container.RegisterType<object, SendClarificationView>(ViewNames.SendClarificationView);
            _container.RegisterType<object, ErrorNotificationView>(ViewNames.ErrorNotificationView);
            _container.RegisterType<object, PribevioCompanyMailSettingsView>(ViewNames.PribevioCompanyMailSettingsView);
            _container.RegisterType<object, PribevioReportingFilterView>(ViewNames.PribevioReportingFilterView);
            _container.RegisterType<object, PribevioReportingListView>(ViewNames.PribevioReportingListView);
            _container.RegisterType<object, ChangeExchangeStatusView>(ViewNames.ChangeExchangeStatusView);
            _container.RegisterType<object, PribevioDirtyDetailsView>(ViewNames.PribevioDirtyDetailsView);
            _container.RegisterType<object, PribevioDisabilitySheetsActionsView>(ViewNames.PribevioDisabilitySheetsActionsView);
            _container.RegisterType<object, PribevioWorkersSelectionView>(ViewNames.PribevioWorkersSelectionView);
            _container.RegisterType<object, PribevioRequestDisabiltySheetView>(ViewNames.PribevioRequestDisabiltySheetView);
            _container.RegisterType<object, PribevioDisabiltySheetsListView>(ViewNames.PribevioDisabiltySheetsListView);
            _container.RegisterType<object, PribevioDisabilitySheetDetailsView>(ViewNames.PribevioDisabilitySheetDetailsView);            
            _container.RegisterType<object, PribevioDocumentCheckView>(ViewNames.PribevioDocumentCheckView);

            // This is the view that both connection-choice callbacks navigate to inside their
            // modal host.
            _container.RegisterType<object, PribevioImportChooseConnectionView>(ViewNames.PribevioImportChooseConnectionView);
            _container.RegisterType<object, PribevioImportWorkersView>(ViewNames.PribevioImportWorkersView);
            _container.RegisterType<object, AttachmentsListView>(ViewNames.PribevioAttachmentsListView);
            _container.RegisterType<object, PribevioChooseWorkersView>(ViewNames.PribevioChooseWorkersView);
            _container.RegisterType<object, PribevioInfoRequestParamsView>(ViewNames.PribevioInfoRequestParamsView);
            _container.RegisterType<object, ProactiveChangeStatusView>(ViewNames.ProactiveChangeStatusView);
            _container.RegisterType<object, PribevioChooseFormTypeView>(ViewNames.PribevioChooseFormTypeView);

            // Registered by type without a name, for the AfterLoad region factory that resolves it
            // directly.
            _container.RegisterType<PribevioCompanySyncView>();
        }
        #endregion

        #region FillCache

        /// <summary>
        /// Shows progress text and then runs the statistics repository's Init synchronously.
        /// </summary>
        private void FillCache()
        {
            base.ReportProgress("Сбор информации об отчетности...");
            // Fills the reporting statistics cache synchronously during start-up, so module
            // start-up waits for it. It runs after views and handlers are registered.
            _container.Resolve<IPribevioReportingStatisticRepository>().Init();
        }
        #endregion

        #region RunBackgroundWorks

        /// <summary>
        /// Resolves the shared background scheduler once and hands it to
        /// BackWorkUpdateConnectionParams, the only background work started by this module.
        /// </summary>
        private void RunBackgroundWorks()
        {
            LANBEREL.Repository.Activities.ActivitiesScheduling.IBackgroundScheduler scheduler = _container.Resolve<LANBEREL.Repository.Activities.ActivitiesScheduling.IBackgroundScheduler>();

            BackWorkUpdateConnectionParams(scheduler);
        }

        /// <summary>
        /// Sets year, quarter and correction number on stored documents that lack them. It works in
        /// batches of at most 50, each in its own unit-of-work scope, and parses each document's
        /// content with the validation controller. It runs on a long-running task started by
        /// ProcessPendingActions.
        /// </summary>
        private void LongFillYearQuarter()
        {
            #region ConnectToDatabase
            // These are the same singleton instances that the rest of the module uses, resolved on
            // the background task.
            var uow = _container.Resolve<IPribevioUoWService>();
            var repo = _container.Resolve<IPribevioDalFacade>();
            var valuationControler = _container.Resolve<IValidationControler>();
            #endregion

            // The starting number of uncorrected documents. It only bounds how many batches run,
            // and is never re-counted.
            long recForCorrect;

            //Count records without year/quarter correction
            using (uow.GetScope())
            {
                // Counted in a separate scope from the update scopes, so the count reflects
                // committed state at start only.
                recForCorrect = repo.Repositories.DocumentRepository.QueryCount(new PribevioDocumentQueryParam() { HasYearQuarterCorrection = false });
            }
            //Use query loop by 50
            int loopCount = 50;
            // Paging offset into the set of documents still lacking year/quarter correction. It is
            // incremented for every record skipped as bad or failed, so the next query skips past
            // them rather than refetching them; saved records leave the filter on commit, so they
            // are not counted.
            int overRecord = 0; //to skip already treaten records
            // All connections are read once, outside any unit-of-work scope. The result is not
            // used further in this method.
            var allWorkingConnection = repo.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam()).ToArray();
            // Each pass takes one batch. With 3 records the loop runs once, with a batch of 3.
            // With 0 records the loop body never runs.
            while (recForCorrect > 0)
            {
                // Batch size is the smaller of the remaining count and 50. With 120 records this
                // gives batches of 50, 50 and 20, after which recForCorrect reaches 0 and the loop
                // ends.
                int loopCounted = (int)Math.Min(recForCorrect, loopCount);
                // The total is counted once before the loop, so the number of batches is fixed up
                // front. Records added or changed by other code while this runs do not change how
                // many batches are processed.
                recForCorrect -= loopCounted;
                // Nothing saved in this batch reaches the database until Commit at the end of the
                // scope.
                using (var mainUoWScope = uow.GetScope())
                {
                    // The filter plus SkipCount means the page depends on which rows still match
                    // HasYearQuarterCorrection = false after earlier commits. Any change to how
                    // saving affects that filter changes which rows each page returns.
                    var records = repo.Repositories.DocumentRepository.Query(new PribevioDocumentQueryParam()
                    {
                        HasYearQuarterCorrection = false,
                        SkipCount = overRecord,
                        TakeCount = loopCounted
                    }, repo.Includes.DocumentIncludesSet.LoadContent);
                    // Records come from the query with their content loaded, because validation
                    // reads rec.Content.
                    foreach (var rec in records)
                    {
                        try
                        {
                            // Validation parses the stored content to extract year, quarter and
                            // correction number. The second argument is passed as false here, and
                            // the file name goes along with the content.
                            var res = valuationControler.Validate(rec.Content, false, rec.FileName);
                            // All three values must be present. A record missing any of them is
                            // left unchanged and only counted as handled, so it is not saved with
                            // partial data.
                            if (res.Year.IsNullEmpty() || res.Quart.IsNullEmpty() || res.CorrectionNumber.IsNullEmpty())//bad record
                            {
                                // Example: a batch of 50 with 3 bad records and 47 saves. After
                                // commit the 47 saved records no longer match the filter, and
                                // overRecord becomes 3, so the next query skips those 3 and starts
                                // at the next uncorrected record.
                                overRecord++;
                                continue;                                
                            }

                            //good record
                            if (!res.Year.IsNullEmpty())
                                rec.Year = int.Parse(res.Year);
                            // byte.Parse limits the quarter text to 0 through 255 before the cast
                            // to the enum. Text such as "300" throws OverflowException and
                            // non-numeric text throws FormatException. The catch below counts the
                            // record as skipped, though fields already set on the entity before
                            // the throw stay set.
                            if (!res.Quart.IsNullEmpty())
                                rec.Quart = (PribevioReportingPeriodType)byte.Parse(res.Quart);
                            if (!res.CorrectionNumber.IsNullEmpty())
                                rec.CorrectionNumber = int.Parse(res.CorrectionNumber);
                            // Saving only stages the change in the current scope. The batch Commit
                            // writes it.
                            repo.Repositories.DocumentRepository.Save(rec);
                        }
                        catch
                        {
                            // The bare catch takes every exception from validation, parsing or
                            // Save. It counts the record so the next page skips it, and the loop
                            // carries on with the next record instead of stopping the batch.
                            overRecord++;
                        }
                    }
                    // One commit per batch of up to 50, so a failure in a later batch does not
                    // roll back earlier ones.
                    mainUoWScope.Commit();                    
                }

                
            }
        }
        #endregion
        #endregion
    }
}
