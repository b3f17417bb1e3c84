/*
 * Wires the EDO part of a Prism/Unity application into a shared container and shell.
 * InnerInitialize first fills the container (common registrations, then either demo or normal data
 * and sync services, then more common ones). It then runs any stored one-off EDO actions,
 * registers views, subscribes event handlers, primes a reporting-statistics cache and starts
 * background work. Every later step resolves services from the container, so container setup has
 * to come first. AfterLoad attaches views to named shell regions. The class keeps a region
 * manager, an event aggregator and a logger, and uses the container it hands to its base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.ImplementationDemo;
using LANBEREL.Edo.DAL.Implementation;
using LANBEREL.Edo.FormInfrastructure.TALMETRA;
using LANBEREL.Edo.FormInfrastructure.Formservice;
using LANBEREL.Edo.FormInfrastructure.Formservice.Facade;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.ConnectionImport;
using LANBEREL.Edo.LogicLayer.CountersCalculator;
using LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights;
using LANBEREL.Edo.LogicLayer.Demo;
using LANBEREL.Edo.LogicLayer.Demo.Services;
using LANBEREL.Edo.LogicLayer.Demo.Synchronization;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Mail;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Synchronization;
using LANBEREL.Edo.Module.ViewModels;
using LANBEREL.Edo.Module.Activities;
using LANBEREL.Edo.Module.Constants;
using LANBEREL.Edo.Module.EventHandlers;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Factories;
using LANBEREL.Edo.Module.Services;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Edo.Repository.Services.PackageFileServices;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Prism;
using Factories = LANBEREL.Edo.Module.Factories;
using EdoViewNames = LANBEREL.Edo.Module.Constants.ViewNames;
using EdoDirtyDetailsView = LANBEREL.Edo.Module.Views.EdoDirtyDetailsView;
using EdoExchangeDetailsView = LANBEREL.Edo.Module.Views.EdoExchangeDetailsView;
using IEdoDirtyDetailsViewModel = LANBEREL.Edo.Module.Views.IEdoDirtyDetailsViewModel;
using MailActivityRequestHandler = LANBEREL.Edo.Module.EventHandlers.MailActivityRequestHandler;
using TORDALOR.EDO.LogicLayer.Utility;

namespace LANBEREL.Edo.Module
{
    /// <summary>
    /// Module for edo
    /// </summary>
    [Module(ModuleName = "EdoModule", OnDemand = false)]
    public class EdoModule : BaseEdoModule
    {
        //Инициализированные в конструкторе.
        protected IRegionManager _regionManager;
        /// <summary>
        /// Used only by ConfigureEventHandling to hook the module's handler objects onto
        /// application-wide events.
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Used only in InnerInitialize, to log the start of each initialization step.
        /// </summary>
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Stores the Prism services it is given. The container goes to the base constructor, and
        /// the methods here reach it as _container.
        /// </summary>
        public EdoModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAggregator, ILoggerFacade logger)
            : base(container)
        {
            _logger = logger;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Returns the application setting UI:DocumentsPage.IsShowPage, so the result is false
        /// whenever that setting is false.
        /// </summary>
        protected override bool CanRunModule()
        {
            // Uses the application-wide settings service. IEdoSettingsService is only registered
            // by this module inside ConfigureContainerCommonAfter, which runs later from
            // InnerInitialize.
            var appSettings = _container.Resolve<IApplicationSettingsService>();
            return appSettings.GetSetting<bool>("UI:DocumentsPage.IsShowPage");
        }

        /// <summary>
        /// Runs the initialization steps in a fixed order. ProcessPendingActions, the event
        /// handlers and FillCache all resolve types registered in ConfigureContainer, so moving
        /// that call later would make those resolutions fail or pick up wrong registrations.
        /// </summary>
        protected override void InnerInitialize()
        {
            _logger.Log(LANBEREL.Resources.Edo.Text.ModuleInitStart, Category.Info, Priority.Medium);

            _logger.Log("Конфигурирование контейнера...", Category.Info, Priority.Medium);
            // Must run before anything below it, because it registers the demo or normal
            // unit-of-work, DAL facade and activity set that the pending actions use.
            ConfigureContainer();

            _logger.Log("Выполнение ожидающих операций...", Category.Info, Priority.Medium);
            // Runs before views and handlers exist, so any reprocessing it starts finishes before
            // the UI is wired to events.
            ProcessPendingActions();

            _logger.Log("Конфигурирование представлений...", Category.Info, Priority.Medium);
            RegisterViews();

            _logger.Log("Конфигурирование обработчиков событий...", Category.Info, Priority.Medium);
            // Each handler is resolved from the container here, so its own dependencies must
            // already be registered by ConfigureContainer.
            ConfigureEventHandling();

            _logger.Log(LANBEREL.Resources.Edo.Text.StartFillCache, Category.Info, Priority.Medium);
            // Initializes the singleton statistics repository, so later resolvers of
            // IEdoReportingStatisticRepository see the filled instance.
            FillCache();

            _logger.Log("Запуск фоновых работ...", Category.Info, Priority.Medium);
            // Started last, after the container, cache and event handlers are all in place.
            RunBackgroundWorks();
        }

        /// <summary>
        /// Регистрация представлений в регионах
        /// </summary>
        protected override void AfterLoad()
        {
            // Each view is given as a factory delegate. Prism calls it to build the view when the
            // named region is populated, rather than building it here.
            _regionManager.RegisterViewWithRegion("inf:EdoPageRegion", () => _container.Resolve<MainEdoView>());
            _regionManager.RegisterViewWithRegion("edo:ManagementRegion", () => _container.Resolve<EdoReportingManagementView>());
            _regionManager.RegisterViewWithRegion("edo:ConnectionsNavigations", () => _container.Resolve<NavigationTreeView>());
            _regionManager.RegisterViewWithRegion("edo:OrderedDocumentsFilter", () => _container.Resolve<Views.DocumentsFilterView>());
            _regionManager.RegisterViewWithRegion("edo:ExchangeDetailsRegion", () => _container.Resolve<EdoExchangeDetailsView>());
            // The exchanges list is attached only when the EDO setting
            // UI:DocumentsPage.IsShowDocumentsList is true. Resolving IEdoSettingsService here
            // relies on ConfigureContainerCommonAfter having registered it.
            if (_container.Resolve<IEdoSettingsService>().GetSetting<bool>("UI:DocumentsPage.IsShowDocumentsList"))
                _regionManager.RegisterViewWithRegion("edo:ContentPanelRegion", () => _container.Resolve<EdoExchangesListView>());
            _regionManager.RegisterViewWithRegion("inf:CompanyExchangeEdoRegion", () => _container.Resolve<EdoCompanyMailSettingsView>());
            _regionManager.RegisterViewWithRegion("inf:CompanySyncEdoRegion", () => _container.Resolve<EdoCompanySynsView>());
            _regionManager.RegisterViewWithRegion("inf:MainPageCustomRegion", () => _container.Resolve<PassReportingFromMainPageView>());
            _regionManager.RegisterViewWithRegion("inf:ContractorsCheckPageRegion", () => _container.Resolve<ContractorsListView>());
        }

        /// <summary>
        /// Конфигурирование контейнера
        /// </summary>
        private void ConfigureContainer()
        {
            // Registrations run in three stages. ConfigureContainerCommonAfter resolves some
            // services on the spot, such as the tree factory and the connection importer. Running
            // it last means both the common and the mode-specific registrations already exist when
            // it does so.
            ConfigureContainerCommonBefore();
            // Demo and normal mode register the same EDO interfaces: unit-of-work factory, DAL
            // facade, unit-of-work service, sync service, reglament service, counter-agent
            // service, activity set and user-processing factory. Only the implementations differ.
            // Code resolving them does not depend on the mode.
            if (_container.Resolve<IVariableResources>().IsDemoMode)
            {
                ConfigureContainerDemo();
            }
            else
            {
                ConfigureContainerNormal();
            }
            ConfigureContainerCommonAfter();
        }

        /// <summary>
        /// Регистрация до обычного/демо режима
        /// </summary>
        private void ConfigureContainerCommonBefore()
        {
            // ContainerControlledLifetimeManager keeps one instance per container, so every
            // Resolve returns the same object. Registrations without it, such as the next line,
            // produce a new instance on each Resolve.
            _container.RegisterType<IDocumentSummaryService, DocumentSummaryService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ICountersCalculator, QueryableCountersCalculator>();
            _container.RegisterType<IEdoReportingStatisticRepository, EdoReportingStatisticRepository>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IStatusDetector, StatusDetector>();
            _container.RegisterType<IMessageMimeStrategy, MessageMimeStrategy>();
            _container.RegisterType<IContractorPartBuilder, ContractorPartBuilder>();
            // The singleton here belongs only to this interface. EdoFormRendererFactory is also
            // registered below for IFormRendererFactory<IFormInfo> without a lifetime manager, and
            // that interface gets a separate new instance each time.
            _container.RegisterType<Factories.IEdoFormRendererFactory, EdoFormRendererFactory>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Регистрация после обычного/демо режима
        /// </summary>
        private void ConfigureContainerCommonAfter()
        {
            // The dictionary keys converters by the setting type they handle. Here the only entry
            // maps IEnumerable<DayOfWeek> to a DaysOfWeekSettingsConverter instance.
            Dictionary<Type, object> converterPaire = new Dictionary<Type, object>() { { typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter() } };
            // InjectionConstructor selects the three-argument constructor. The first two arguments
            // are resolved from the container when the singleton is built, and the third is the
            // dictionary instance created just above.
            _container.RegisterType<IEdoSettingsService, EdoSettingsService>(new ContainerControlledLifetimeManager(),
                                                                                           new InjectionConstructor(new ResolvedParameter<IInfrastructureUoWService>(),
                                                                                                                     new ResolvedParameter<IInfrastructureDalFacade>(),
                                                                                                                     converterPaire));

            _container.RegisterType<IExceptionsService, ExceptionsService>(new ContainerControlledLifetimeManager());
            // The global:: prefix is needed because, inside namespace LANBEREL.Edo.Module, a bare
            // Edo would bind to LANBEREL.Edo and not to the top-level Edo.Repository.Xml
            // namespace.
            _container.RegisterType<LANBEREL.Edo.Repository.Services.ISerializationService, global::Edo.Repository.Xml.Services.XmlSerializationService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IExceptionsService, ExceptionsService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPackagingService, PackagingService>(new ContainerControlledLifetimeManager());

            // The package file facade and its verify, create, crypto and zip services are all
            // singletons, so everything that uses them shares one instance of each.
            _container.RegisterType<LANBEREL.Edo.Repository.Services.IPackageFileFacadeService, LANBEREL.Edo.Repository.Services.PackageFileFacadeService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<LANBEREL.Edo.Repository.Services.PackageFileServices.IPackageFileVerifyService, PackageFileVerifyService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<LANBEREL.Edo.Repository.Services.PackageFileServices.IPackageFileCreateService, PackageFileCreateService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<LANBEREL.Edo.Repository.Services.PackageFileServices.IPackageFileCryptoService, PackageFileCryptoService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<LANBEREL.Edo.Repository.Services.PackageFileServices.IPackageFileZipService, PackageFileZipService>(new ContainerControlledLifetimeManager());
            // The package service is registered against the generic interface closed over
            // IPackageValidationResult. Resolving another closed form of IPackageService would not
            // find this registration.
            _container.RegisterType<LANBEREL.Edo.Repository.Services.IPackageService<LANBEREL.Edo.Repository.Package.IPackageValidationResult>, LANBEREL.Edo.Repository.Services.PackageService>(new ContainerControlledLifetimeManager());
            // Same global:: qualification as the serialization service above, for the XML-based
            // package builder.
            _container.RegisterType<LANBEREL.Edo.Repository.Services.IPackageBuildService, global::Edo.Repository.Xml.Services.PackageBuildService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<LANBEREL.Edo.Repository.Services.IExchangeFlowService, LANBEREL.Edo.Repository.Services.ExchangeFlowService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IFormSchemasFacade, FormSchemasFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<LANBEREL.Edo.FormInfrastructure.SearchParam.IEdoSearchParamEngineService, LANBEREL.Edo.FormInfrastructure.SearchParam.EdoSearchParamEngineService>(new ContainerControlledLifetimeManager());

            // Single shared signature-check service for the module.
            _container.RegisterType<ISignatureCheckService, SignatureCheckService>(new ContainerControlledLifetimeManager());

            // Mail client factory and document-content parser factory are singletons. Print
            // service and view models below are registered without a lifetime manager.
            _container.RegisterType<IMailClientFactory, MailClientFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<global::Edo.Repository.Xml.DocumentContentParsing.IDocumentContentParserFactory, global::Edo.Repository.Xml.DocumentContentParsing.DocumentContentParserFactory>(new ContainerControlledLifetimeManager());
            // Transient: each Resolve returns a new PrintDocumentService.
            _container.RegisterType<IPrintDocumentService, PrintDocumentService>();
            // From here the view models have no lifetime manager, so each resolution, and so each
            // view built from the container, gets its own view-model instance and does not share
            // state with other views.
            _container.RegisterType<ISendMessageViewModel, SendMessageViewModel>();
            _container.RegisterType<IEdoReportingManagementViewModel, EdoReportingManagementViewModel>();
            _container.RegisterType<IPassReportingFromMainPageViewModel, PassReportingFromMainPageViewModel>();
            _container.RegisterType<IChooseAgentDialogModel, ChooseAgentDialogModel>();
            _container.RegisterType<IDocumentCheckViewModel, DocumentCheckViewModel>();
            _container.RegisterType<IDocumentsFilterViewModel, DocumentsFilterViewModel>();
            _container.RegisterType<IEdoSettingsViewModel, EdoSettingsViewModel>();
            _container.RegisterType<IEdoCompanyEditViewModel, EdoCompanyEditViewModel>();
            _container.RegisterType<IEdoCompanySelfRegistrationViewModel, EdoCompanySelfRegistrationViewModel>();
            _container.RegisterType<IEdoExchangesListViewModel, EdoExchangesListViewModel>();
            _container.RegisterType<IEdoTreeViewModel, EdoTreeViewModel>();
            _container.RegisterType<INavigationTreeViewModel, NavigationTreeViewModel>();
            _container.RegisterType<IJoinReglamentViewModel, JoinReglamentViewModel>();
            _container.RegisterType<IEdoExchangeDetailsViewModel, EdoExchangeDetailsViewModel>();
            _container.RegisterType<IReceivedMessageViewModel, ReceivedMessageViewModel>();
            _container.RegisterType<IMainEdoViewModel, MainEdoViewModel>();
            _container.RegisterType<IEdoDocumentViewModel, EdoDocumentViewModel>();
            _container.RegisterType<IEdoExchangeDocumentViewModel, EdoExchangeDocumentViewModel>();
            _container.RegisterType<IEdoDirtyDocumentsListFilterViewModel, EdoDirtyDocumentsListFilterViewModel>();
            _container.RegisterType<IEdoDirtyDocumentsViewModel, EdoDirtyDocumentsViewModel>();

            // Mail and sync view models for the company page, built anew on each Resolve like the
            // ones above.
            _container.RegisterType<IEdoCompanyMailSettingsViewModel, EdoCompanyMailSettingsViewModel>();
            _container.RegisterType<IEdoCompanySynsViewModel, EdoCompanySynsViewModel>();
            _container.RegisterType<IEdoSignInfoViewModel, EdoSignInfoViewModel>();
            _container.RegisterType<IEdoXmlDocumentViewModel, EdoXmlDocumentViewModel>();
            _container.RegisterType<IEdoDirtyDetailsViewModel, EdoDirtyDetailsViewModel>();
            _container.RegisterType<IEdoInvitationViewModel, EdoInvitationViewModel>();
            _container.RegisterType<IEdoContractorRoutesViewModel, EdoContractorRoutesViewModel>();

            // Contractor list and edit view models, also transient.
            _container.RegisterType<IContractorsListViewModel, ContractorsListViewModel>();
            _container.RegisterType<IContractorEditViewModel, ContractorEditViewModel>();

            _container.RegisterType<IContractorRepresentativeViewModel, ContractorRepresentativeViewModel>();
            _container.RegisterType<IContractorAdressesViewModel, ContractorAdressesViewModel>();
            _container.RegisterType<IEditSiteViewModel, EditSiteViewModel>();
            _container.RegisterType<IEditEmailViewModel, EditEmailViewModel>();
            _container.RegisterType<IRequisitesViewModel, RequisitesViewModel>();
            _container.RegisterType<IPhoneNumbersViewModel, PhoneNumbersViewModel>();
            _container.RegisterType<IContractorLicensesViewModel, ContractorLicensesViewModel>();
            _container.RegisterType<IContractorLicenseEditViewModel, ContractorLicenseEditViewModel>();
            _container.RegisterType<IUpdChooseViewModel, UpdChooseViewModel>();
            _container.RegisterType<IEdoCompanyImportParamsViewModel, EdoCompanyImportParamsViewModel>();
            _container.RegisterType<IEdoNoteConfirmOfDocumentViewModel, EdoNoteConfirmOfDocumentViewModel>();
            _container.RegisterType<IEdoSearchInZendatraViewModel, EdoSearchInZendatraViewModel>();
            _container.RegisterType<IEdoResponsibleNotifyViewModel, EdoResponsibleNotifyViewModel>();
            _container.RegisterType<IEdoCompanyFillParamsViewModel, EdoCompanyFillParamsViewModel>();
            _container.RegisterType<IEdoCompanySelectImportViewModel, EdoCompanySelectImportViewModel>();
            // Transient factory; each consumer gets its own DocumentTransformFactory.
            _container.RegisterType<IDocumentTransformFactory, DocumentTransformFactory>();

            // Maps the serializer-factory interface, closed over XmlSerializer, to the XML factory
            // in the top-level Edo namespace. There is no lifetime manager, so a new factory is
            // built on each Resolve.
            _container.RegisterType<LANBEREL.Edo.Repository.Serialization.ISerializerFactory<System.Xml.Serialization.XmlSerializer>, global::Edo.Repository.Xml.XmlSerializersFactory>();

            // Form info repository and GetFormsInfo are singletons, so form metadata is held in
            // one shared instance each.
            _container.RegisterType<IEdoFormInfoRepository, EdoFormInfoRepository>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IGetFormsInfo, GetFormsInfo>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IDocExFactory, DocExFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IDocExFactory, DocExFactory>(new ContainerControlledLifetimeManager());
            // Transient registration. The one instance resolved a few lines down is the one the
            // tree service keeps.
            _container.RegisterType<ITreeViewFactory, Factories.TreeViewFactory>();
            _container.RegisterType<IRoleDetector, RoleDetector>();
            // Generic form renderer factory for IFormInfo. It is transient, unlike the singleton
            // IEdoFormRendererFactory registered in ConfigureContainerCommonBefore.
            _container.RegisterType<LANBEREL.FormInfrastructure.FormRendering.IFormRendererFactory<LANBEREL.Edo.FormInfrastructure.Entities.IFormInfo>, LANBEREL.Edo.Module.Factories.EdoFormRendererFactory>();
            // InjectionConstructor(_container) passes this container object itself as the
            // constructor argument instead of letting Unity choose the parameters.
            _container.RegisterType<LANBEREL.Edo.Module.Views.IContractorViewsPartFactory, LANBEREL.Edo.Module.Views.ContractorViewsPartFactory>(new InjectionConstructor(_container));

            // Transient factory for contractor info objects.
            _container.RegisterType<Factories.IContractorsInfoFactory, Factories.ContractorsInfoFactory>();

            // Resolved immediately, not lazily, so ITreeViewFactory, ITreeViewNodeService and
            // whatever they need must already be registered at this point. ITreeViewNodeService is
            // not registered in this class and has to be present in the container beforehand.
            var edoTreeFactory = _container.Resolve<ITreeViewFactory>();
            var treeService = _container.Resolve<ITreeViewNodeService>();
            // The lambda captures the single factory instance resolved above. Every EDO tree node
            // the tree service builds for a company goes through that one instance.
            treeService.RegistrateEdoTreeAddConnectionFunction(company => edoTreeFactory.Create(company));

            // Transient factory for the document parameter catalog.
            _container.RegisterType<IDocumentParamsCatalogFactory, DocumentParamsCatalogFactory>();

            // Singleton result object, so all users of ITalmetraResult share the same instance.
            _container.RegisterType<LANBEREL.TalmetraCore.Entities.ITalmetraResult, LANBEREL.TalmetraCore.Entities.TalmetraResult>(new ContainerControlledLifetimeManager());
            // Transient check-strategy factory; the EDO TALMETRA service is a singleton.
            _container.RegisterType<LANBEREL.TalmetraCheck.ICheckStrategyFactory, LANBEREL.TalmetraCheck.CheckStrategyFactory>();
            _container.RegisterType<IEdoTalmetraService, EdoTalmetraService>(new ContainerControlledLifetimeManager());

            // Execution rights set, its wrapper and the connection importer are singletons.
            _container.RegisterType<IExecutionRightsSet, ExecutionRightsSet>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IExecutionRightsWrapper, ExecutionRightsWrapper>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IEdoConnectionImporter, EdoConnectionImporter>(new ContainerControlledLifetimeManager());
            // The company importer receives the same singleton IEdoConnectionImporter instance
            // that later Resolve calls return.
            _container.Resolve<ICompanyImporter>().AddConnectionImporter(_container.Resolve<IEdoConnectionImporter>());
        }

        /// <summary>
        /// Обычный режим
        /// </summary>
        private void ConfigureContainerNormal()
        {
            // Real database-backed unit-of-work factory and DAL facade. Both are transient, while
            // the unit-of-work service is a singleton.
            _container.RegisterType<IEdoUoWFactory, LANBEREL.Edo.DAL.Implimentation.Content.UoWFactory.EdoUoWFactory>();
            _container.RegisterType<IEdoDalFacade, EdoDalFacade>();
            // Singleton, so ProcessPendingActions and all other users open scopes from the same
            // service.
            _container.RegisterType<IEdoUoWService, EdoUoWService>(new ContainerControlledLifetimeManager());

            // Only normal mode registers a synchronization client factory. The demo sync service
            // is registered without one.
            _container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IEdoSyncService, EdoSyncService>(new ContainerControlledLifetimeManager());
            // The lambda defers resolution, so the shared sync service gets the EDO singleton only
            // when it asks for the Edo module's service, keyed by ModuleType.Edo.
            _container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.Edo,
                                             () => _container.Resolve<IEdoSyncService>());

            // Real activity set, reglament, counter-agent and user-processing services, each as a
            // singleton.
            _container.RegisterType<IEdoActivitiesSet, EdoActivitiesSet>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IEdoReglamentService, EdoReglamentService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ICounterAgentWcfService, CounterAgentWcfService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IExchangeUserProcessingFactory, ExchangeUserProcessingFactory>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Демо режим
        /// </summary>
        private void ConfigureContainerDemo()
        {
            // Demo counterparts of the unit-of-work factory and DAL facade, registered under the
            // same interfaces and lifetimes as in normal mode.
            _container.RegisterType<IEdoUoWFactory, EdoDemoUoWFactory>();
            _container.RegisterType<IEdoDalFacade, EdoDalFacadeDemo>();
            _container.RegisterType<IEdoUoWService, EdoUoWDemoService>(new ContainerControlledLifetimeManager());

            // The demo sync service is a singleton, like the normal one.
            _container.RegisterType<IEdoSyncService, EdoSyncServiceDemo>(new ContainerControlledLifetimeManager());
            // Same deferred registration with the shared sync service as in normal mode, so
            // callers of ISyncService behave alike in both modes.
            _container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.Edo,
                                              () => _container.Resolve<IEdoSyncService>());

            // Demo reglament, counter-agent, activity and user-processing implementations, each a
            // singleton.
            _container.RegisterType<IEdoReglamentService, EdoReglamentServiceDemo>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ICounterAgentWcfService, CounterAgentWcfServiceDemo>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IEdoActivitiesSet, EdoActivitiesDemoSet>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IExchangeUserProcessingFactory, ExchangeUserProcessingFactoryDemo>(new ContainerControlledLifetimeManager());

            // Only demo mode registers the demo transaction service for documents and connections.
            // Resolving it in normal mode would find no registration.
            _container.RegisterType<IUpdateDemoTransactionService<IDocument, IConnection>, UpdateDemoTransactionService>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Регистрация представлений
        /// </summary>
        private void RegisterViews()
        {
            // Views registered through the RegisterView extension, used for the main set of EDO
            // views.
            _container.RegisterView<EdoReportingManagementView>();
            _container.RegisterView<SendMessageView>();
            _container.RegisterView<ChooseAgentDialogView>();
            _container.RegisterView<DocumentsFilterView>();
            _container.RegisterView<EdoSettingsView>();

            _container.RegisterView<EdoCompanyEditView>();

            _container.RegisterView<EdoCompanySelfRegistrationView>();

            _container.RegisterView<EdoExchangesListView>();
            _container.RegisterView<EdoTreeView>();
            _container.RegisterView<NavigationTreeView>();
            _container.RegisterView<EdoCompanyMailSettingsView>();
            _container.RegisterView<EdoCompanySynsView>();
            _container.RegisterView<EdoInvitationView>();

            // Named registrations under object are what Prism region navigation resolves by view
            // name. The name in EdoViewNames must match the one used when navigating to the view.
            _container.RegisterType<object, DirtyDocumentsListFilterView>(EdoViewNames.DirtyDocumentsListFilterView);
            _container.RegisterType<object, EdoDirtyDocumentsView>(EdoViewNames.EdoDirtyDocumentsView);

            _container.RegisterType<object, EdoExchangeDocumentView>(EdoViewNames.EdoExchangeDocumentView);
            _container.RegisterType<object, EdoDocumentView>(EdoViewNames.EdoDocumentView);
            _container.RegisterType<object, MainEdoView>(EdoViewNames.MainEdoView);
            _container.RegisterType<object, ReceivedMessageView>(EdoViewNames.ReceivedMessageView);
            _container.RegisterType<object, ReglamentJoinView>(EdoViewNames.EdoJoinReglamentView);
            _container.RegisterType<object, EdoExchangeDetailsView>(EdoViewNames.EdoExchangeDetailsView);
            _container.RegisterType<object, EdoSignInfoView>(EdoViewNames.EdoSignInfoView);
            _container.RegisterType<object, EdoXmlDocumentView>(EdoViewNames.EdoXmlDocumentView);
            _container.RegisterType<object, EdoDirtyDetailsView>(EdoViewNames.EdoDirtyDetailsView);
            _container.RegisterType<object, EdoContractorRoutesView>(EdoViewNames.EdoContractorRoutesView);

            _container.RegisterType<object, ContractorsListView>(EdoViewNames.ContractorsListView);
            _container.RegisterType<object, UpdChooseView>(EdoViewNames.UpdChooseView);
            _container.RegisterType<object, EdoNoteConfirmOfDocumentView>(EdoViewNames.EdoNoteConfirmOfDocumentView);
            // Contractor sub-views are registered by concrete type with no lifetime manager, so
            // each Resolve gives a new view.
            _container.RegisterType<ContractorRepresentativeView>();
            _container.RegisterType<ContractorAdressesView>();
            _container.RegisterType<EditSiteView>();
            _container.RegisterType<EditEmailView>();
            _container.RegisterType<RequisitesView>();
            _container.RegisterType<PhoneNumbersView>();
            _container.RegisterType<ContractorLicensesView>();
            _container.RegisterType<ContractorLicenseEditView>();
            // ContractorEditView is a singleton, so every place that resolves it shows the same
            // view instance.
            _container.RegisterType<ContractorEditView>(new ContainerControlledLifetimeManager());

            // More views registered through the RegisterView extension.
            _container.RegisterView<EdoSearchInZendatraView>();
            _container.RegisterView<EdoResponsibleNotifyView>();
            _container.RegisterView<EdoCompanyFillParamsView>();
            // Named object registration, so this view is reachable by region navigation under its
            // EdoViewNames entry.
            _container.RegisterType<object, EdoCompanySelectImportView>(EdoViewNames.EdoCompanySelectImportView);
        }

        /// <summary>
        /// Регистрация обработчиков событий
        /// </summary>
        private void ConfigureEventHandling()
        {
            // Each handler is resolved once here and subscribed to its Prism event through the
            // event aggregator.
            _eventAggregator.GetEvent<OpenChooseAgentHandler>()
                            .Subscribe(_container.Resolve<ChooseAgentHandler>());
            // ThreadOption.BackgroundThread makes Prism call this handler on a thread-pool thread,
            // not the publisher's thread. The handler must marshal any UI work itself.
            _eventAggregator.GetEvent<CompanyForEditLoadedEvent>()
                            .Subscribe(_container.Resolve<EdoCompanyForEditLoadedHandler>(),
                                       ThreadOption.BackgroundThread);

            // Handlers without a thread option run with Prism's default PublisherThread, on
            // whatever thread publishes the event.
            _eventAggregator.GetEvent<MailActivityRequestEvent>()
                            .Subscribe(_container.Resolve<MailActivityRequestHandler>());

            _eventAggregator.GetEvent<UpdateActivityReqeustEvent>()
                            .Subscribe(_container.Resolve<UpdateActivityReqeustEventHandler>());

            // The handler for the reporting-list update event is resolved and subscribed here.
            _eventAggregator.GetEvent<UpdateReportingListEvent>().Subscribe(_container.Resolve<HandleMainPageChangedEventHandler>());

            // The handler for the shell-loaded event is subscribed here, before the event can be
            // published.
            _eventAggregator.GetEvent<ShellLoadedEvent>().Subscribe(_container.Resolve<ShellLoadedEventHandler>());

            _eventAggregator.GetEvent<RemoveCompanyEvent>().Subscribe(_container.Resolve<RemoveCompanyEventHandler>());

            _eventAggregator.GetEvent<GetMessagesEvent>().Subscribe(_container.Resolve<GetErrorMessagesHandler>());

            _eventAggregator.GetEvent<GetContractorsEvent>().Subscribe(_container.Resolve<GetContractorsEventHandler>());

            _eventAggregator.GetEvent<RequestContractorsInfoEvent>().Subscribe(_container.Resolve<RequestContractorsInfoEventHandler>());

            _eventAggregator.GetEvent<CompanyParamsImportEvent>().Subscribe(_container.Resolve<CompanyParamsImportEventHandler>());

            _eventAggregator.GetEvent<TreeSelectedEvent>().Subscribe(_container.Resolve<TreeSelectedEventHandler>());

            _eventAggregator.GetEvent<RequestNoticesViewsEvent>().Subscribe(_container.Resolve<RequestNoticesViewsEventHandler>());

            _eventAggregator.GetEvent<GetReportingInfoEvent>().Subscribe(_container.Resolve<GetReportingInfoEventHandler>());
            // Reporting info and reporting count requests each go to their own handler.
            _eventAggregator.GetEvent<GetReportingCountEvent>().Subscribe(_container.Resolve<GetReportingCountEventHandler>());
        }

        /// <summary>
        /// Первичное заполнение кэша
        /// </summary>
        private void FillCache()
        {
            // Reports progress before the repository's Init runs.
            ReportProgress("Сбор информации об отчетности...");
            // Init runs on the container's singleton instance, so the cache it fills is shared
            // with every later user of the repository.
            _container.Resolve<IEdoReportingStatisticRepository>().Init();            
        }

        /// <summary>
        /// Запуск фоновых работ (Обновление параметров подключений)
        /// </summary>
        private void RunBackgroundWorks()
        {
            // Resolves the scheduler once and passes it on.
            var scheduler = _container.Resolve<IBackgroundScheduler>();
            // Queues the connection-parameter update work on the scheduler.
            BackWorkUpdateConnectionParams(scheduler);
        }

        /// <summary>
        /// Обработать отложенные операции
        /// </summary>
        private void ProcessPendingActions()
        {
            // Handles stored one-off actions of type Edo.
            ReportProgress("Выполнение ожидающих операций...");
            var pendingActionsService = _container.Resolve<IPendingActionsService>();

            // Fetches the stored actions of type Edo from the pending-actions service.
            var edoPendingActions = pendingActionsService.GetActionInfoByType(PendingActionType.Edo);

            // Each action's Params string holds its name. Actions whose name is not handled below
            // stay stored.
            foreach (var act in edoPendingActions)
            {
                // The name used to choose which branch below handles this action.
                string pendingActionName = act.Params;

                // The only action handled here. It re-runs mail processing for stored error
                // messages whose body contains the matched text.
                if (pendingActionName == "EdoReprocessErrorsWithWrongAttachementType")
                {
                    IEnumerable<IMessage> messages;
                    // IgnoreAmbient opens this query's own unit-of-work scope, separate from any
                    // surrounding one.
                    using (_container.Resolve<IEdoUoWService>().GetScope(UnitOfWorkScopeTransactionOptions.IgnoreAmbient))
                    {
                        // ToList runs the query while the scope is still open. The messages stay
                        // usable after the scope is disposed.
                        messages = _container.Resolve<IEdoDalFacade>().Repositories.MessageRepository
                                             .Query(new EdoMessageQueryParam
                                             {
                                                 GetError = true,
                                                 BodyTextContains = "Запрошенное значение \""
                                             })
                                             .ToList();
                    }

                    // With no matching messages, nothing is reprocessed, but the action is still
                    // removed below.
                    if (messages.Any() == true)
                    {
                        var edoActivities = _container.Resolve<IEdoActivitiesSet>();
                        // Groups messages by connection identifier. For example, messages A and C
                        // on connection 1 and B on connection 2 give two groups, [A, C] and [B],
                        // and so two activities.
                        foreach (var messageGroup in messages.GroupBy(m => m.Connection.Identifier))
                        {
                            // Uses the Connection of the first message with the group's key; for
                            // the group [A, C] that is A's connection. The whole group is passed
                            // as the messages to reprocess.
                            var activity = edoActivities.GetMailReprocessActivity(
                                messages.First(m => m.Connection.Identifier == messageGroup.Key).Connection,
                                messageGroup);

                            // Runs each reprocess activity in turn, one per connection.
                            ExecuteActivity(activity);
                        }
                    }

                    // Removed only after every group's activity has run. If any activity throws,
                    // the loop exits first and the action stays stored.
                    pendingActionsService.RemoveAction(act);
                }
            }
        }
    }
}
