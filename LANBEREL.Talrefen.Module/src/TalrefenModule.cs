/*
 * Prism module that wires the Talrefen feature into the host when it is initialized. It fills the
 * Unity container, subscribes event handlers, registers navigable views, fills the reporting
 * statistics cache and adds a document exporter to the exporter set. InnerInitialize runs these
 * steps in a fixed order, because each later step resolves types that earlier steps registered.
 * Container setup is split into three parts: a common part first, then a part chosen by
 * IsDemoMode, then a second common part. The middle part puts demo or normal data access,
 * unit-of-work and activity implementations behind the same interfaces, so everything registered
 * afterwards works in either mode.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation;
using LANBEREL.Talrefen.DAL.Implementation.UoWFactory;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.FormInfrastructure;
using LANBEREL.Talrefen.FormInfrastructure.Forms;
using LANBEREL.Talrefen.LogicLayer.Activities;
using LANBEREL.Talrefen.LogicLayer.ReportingStatistic;
using LANBEREL.Talrefen.LogicLayer.WorkWithDocuments;
using LANBEREL.Talrefen.Module.Activities;
using LANBEREL.Talrefen.Module.EventHandling;
using LANBEREL.Talrefen.Module.Factories;
using LANBEREL.Talrefen.Module.Navigation;
using LANBEREL.Talrefen.Module.ReportingInformationUpdaters;
using LANBEREL.Talrefen.Module.Views;
using LANBEREL.Utility.Extensions.Prism;


namespace LANBEREL.Talrefen.Module
{
    /// <summary>
    /// Модуль РПН
    /// </summary>
    [Module(ModuleName = "TalrefenModule")]
    public class TalrefenModule : BusinessModule
    {
        /// <summary>
        /// Заголовок модуля
        /// </summary>
        public const string CAPTION = "РПН";

        #region Constructor

        ///<summary>
        /// Конструктор
        ///</summary>
        ///<param name="container">Контейнер</param>
        ///<param name="regionManager">Менеджер регионов</param>
        ///<param name="eventAggregator">Агрегатор событий</param>
        ///<param name="logger">Журнал</param>
        public TalrefenModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAggregator, ILoggerFacade logger) : base(container)
        {
            // The event aggregator is used in ConfigureEventHandling and the logger in
            // InnerInitialize.
            _logger = logger;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
        }
        #endregion

        #region BusinessModule

        /// <summary>
        /// Может ли выполниться модуль
        /// </summary>
        protected override bool CanRunModule()
        {
            // The module has no precondition of its own and reports itself runnable in every case.
            return true;
        }

        /// <summary>
        /// Внутренняя инициализация
        /// </summary>
        protected override void InnerInitialize()
        {
            // Each stage is preceded by an Info/Medium log entry, so the log shows which stage was
            // reached if a later one throws.
            _logger.Log(
                "Загружается модуль РПН...",
                Category.Info, 
                Priority.Medium
                );

            // Конфигурируем доступ к контейнеру            
            _logger.Log(
                "Конфигурирование контейнера...", 
                Category.Info,
                Priority.Medium
                );
            // This must run first: the event handlers, view models, statistics repository and
            // exporter resolved below all come from registrations made here.
            ConfigureContainer();

            _logger.Log(
                "Конфигурирование обработчиков событий...",
                Category.Info,
                Priority.Medium
                );
            // Handlers are resolved from the container at this point, so their constructor
            // dependencies, including the demo or normal data access, must already be registered.
            ConfigureEventHandling();

            _logger.Log(
                "Конфигурирование представлений...",
                Category.Info,
                Priority.Medium
                );
            // This only registers view types; no view is created here.
            RegisterViews();

            _logger.Log(
                "Сбор информации об отчетности РПН...",
                Category.Info,
                Priority.Medium
                );

            // This runs after container setup because it resolves the statistics repository
            // registered in ConfigureContainerCommonAfter.
            FillCache();
                        
            // The exporter was registered with the default transient lifetime in
            // ConfigureContainerCommonBefore, so a new instance is built here and handed to the
            // exporter set resolved from the container.
            _container.Resolve<IDocumentExporterSet>().
                RegisterExporter(
                    _container.Resolve<ITalrefenDocumentExporter>());
        }

        #endregion

        #region ConfigureContainer

        /// <summary>
        /// Конфигурирует контейнер
        /// </summary>
        private void ConfigureContainer()
        {
            // The order matters. ConfigureContainerCommonAfter immediately resolves the tree
            // factory, the tree node service and the updater sets, and the tree factory's
            // constructor needs the unit-of-work service and DAL facade that only the
            // mode-specific step registers.
            ConfigureContainerCommonBefore();
            // Demo mode selects the demo implementations of the unit-of-work service, DAL facade,
            // unit-of-work factory and activities set; otherwise the normal ones are used.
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

        ///<summary>
        /// Оставшаяся конфигурация контейнера
        ///</summary>
        private void ConfigureContainerCommonAfter()
        {
            // This overrides the singleton ITalrefenFormInfoRepository registered in
            // ConfigureContainerCommonBefore with a transient one, because a later Unity
            // registration for the same type replaces the earlier one.
            _container
                .RegisterType<ITalrefenModuleEnvironment, TalrefenModuleEnvironment>(new ContainerControlledLifetimeManager())
                .RegisterType<ITalrefenReportingStatisticRepository, TalrefenReportingStatisticRepository>(new ContainerControlledLifetimeManager())
                .RegisterType<ITreeFactory, TreeFactory>()
                .RegisterType<ITalrefenReportCreationParamsViewModel, TalrefenReportCreationParamsViewModel>()
                .RegisterType<ITalrefenFormInfoRepository, TalrefenFormInfoRepository>()
                .RegisterType<ITalrefenDocumentViewModel, TalrefenDocumentViewModel>()
                .RegisterType<IAttachmentsListViewModel, AttachmentsListViewModel>()
                .RegisterType<ITalrefenXmlDocumentViewModel, TalrefenXmlDocumentViewModel>()
                .RegisterType<ITalrefenDocumentsListViewModel, TalrefenDocumentsListViewModel>()
                .RegisterType<ITalrefenDocumentDetailsViewModel, TalrefenDocumentDetailsViewModel>()
                .RegisterType<ITalrefenCompanyEditViewModel, TalrefenCompanyEditViewModel>()
                .RegisterType<ITalrefenFilterDocumentsListViewModel, TalrefenFilterDocumentsListViewModel>()
                .RegisterType<IDocumentParamsCatalogFactory, DocumentParamsCatalogFactory>(
                    new ContainerControlledLifetimeManager())
                .RegisterType<IDocumentInfoFactory, DocumentInfoFactory>(
                    new ContainerControlledLifetimeManager())
                .RegisterType<IFormRendererFactory<ITalrefenFormInfo>, TalrefenFormRendererFactory>()
                .RegisterType<ITalrefenTreeViewModel, TalrefenTreeViewModel>()
                .RegisterType<ICountersCalculator, CountersCalculator>()
                .RegisterType<IMainDocumentUpdaterFactory, MainDocumentUpdaterFactory>();



            // фабрика съемщиков РПН
            var talrefenTreeFactory = _container.Resolve<ITreeFactory>();

            // метод для получения связных объектов
            _container.Resolve<ITreeViewNodeService>().RegistrateInfrastructureTreeAddConnectionFunction(company =>
            {
                // The tree node service calls this with a company. The unit-of-work service and
                // DAL facade are resolved on each call, so whichever demo or normal singletons
                // were registered are used, and the read-only scope is disposed before the tree is
                // built.
                bool hasConnections;
                using (_container.Resolve<ITalrefenUoWService>().GetReadonlyScope())
                {
                    // This only checks whether the company has at least one connection with
                    // IsAvailable set, returning a bool instead of loading the connections.
                    hasConnections = _container.Resolve<ITalrefenDalFacade>()
                        .Repositories.ConnectionRepository.QueryExists(
                            new TalrefenConnectionQueryParam
                            {
                                CompanyIdentifiers = new List<Guid> { company.Identifier },
                                IsAvailable = true
                            });
                }
                // With no available connection the function returns null. Otherwise the captured
                // factory builds the view; it was resolved once, so one TreeFactory instance
                // serves every company, and its result can itself be null when its own query finds
                // no connections.
                return hasConnections ? talrefenTreeFactory.Create(company) : null;
            },ModuleType.Talrefen);

            // регистрируем обработчики обновлений отчетности
            _container.Resolve<IReportingInfoUpdatersSet>().
                Register(_container.Resolve<DocumentInformationUpdater>());

            // Together with the DocumentInformationUpdater registration just above, this hooks the
            // module into reporting updates. ReportingQueryUpdater adds ModuleType.Talrefen to a
            // query's ForModules only if it is absent, so repeated updates do not duplicate it.
            // Both are concrete types that Unity builds without a registration.
            _container.Resolve<IReportingQueryUpdatersSet>().
                Register(_container.Resolve<ReportingQueryUpdater>());

        }

        /// <summary>
        /// Обычная конфигурация контейнера
        /// </summary>
        private void ConfigureContainerNormal()
        {
            // In normal mode the unit-of-work service, DAL facade and activities set are container
            // singletons, while the unit-of-work factory is created anew on each resolve.
            _container.RegisterType<ITalrefenUoWService, TalrefenUoWService>(new ContainerControlledLifetimeManager())
                            .RegisterType<ITalrefenDalFacade, TalrefenDalFacade>(new ContainerControlledLifetimeManager())
                            .RegisterType<ITalrefenUoWFactory, TalrefenUoWFactory>()
                            .RegisterType<ITalrefenActivitiesSet, TalrefenActivitiesSet>(new ContainerControlledLifetimeManager());

        }

        /// <summary>
        /// Конфигурация контейнера в демо-режиме
        /// </summary>
        private void ConfigureContainerDemo()
        {
            // The demo counterparts use the same lifetimes as ConfigureContainerNormal, so which
            // objects are shared does not change between modes.
            _container.RegisterType<ITalrefenUoWService, TalrefenUoWDemoService>(new ContainerControlledLifetimeManager())
                            .RegisterType<ITalrefenDalFacade, TalrefenDemoDalFacade>(new ContainerControlledLifetimeManager())
                            .RegisterType<ITalrefenUoWFactory, TalrefenDemoUoWFactory>()
                            .RegisterType<ITalrefenActivitiesSet, TalrefenDemoActivitiesSet>(new ContainerControlledLifetimeManager());

        }

        /// <summary>
        /// Конфигурация контейнера, общая для всех режимов
        /// </summary>
        private void ConfigureContainerCommonBefore()
        {
            // The empty InjectionConstructor makes Unity use the parameterless constructor, so
            // this registration needs no other dependencies; ContainerControlledLifetimeManager
            // makes it a container singleton.
            _container.RegisterType<ITalrefenFormInfoRepository, TalrefenFormInfoRepository>(
                    new ContainerControlledLifetimeManager()
                    , new InjectionConstructor()
                );
            // This is first resolved at the end of InnerInitialize, after the whole container
            // setup has finished.
            _container.RegisterType<ITalrefenDocumentExporter, TalrefenDocumentExporter>();
        }

        #endregion

        #region Конфигурирование обработчиков событий

        /// <summary>
        /// Конфигурирование обработчиков событий
        /// </summary>
        private void ConfigureEventHandling()
        {
            // These subscriptions use Prism's default thread option, so the handlers run on the
            // publisher's thread.
            _eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>().Subscribe(_container.Resolve<RequestActiveModulesForCompanyEventHandler>());

            _eventAggregator.GetEvent<GetReportingCountEvent>().Subscribe(_container.Resolve<GetReportingCountEventHandler>());

            // индивидуальный запрос модулей для компании
            _eventAggregator.GetEvent<RequestCompaniesModulesEvent>()
                .Subscribe(_container.Resolve<RequestCompaniesModulesEventHandler>(), ThreadOption.BackgroundThread);


            // Навигация. Показать окно с параметрами создания документов
            _eventAggregator.GetEvent<NavigateToReportCreationParamsEvent>()
                .Subscribe(_container.Resolve<NavigateToReportCreationParamsEventHandler>());

            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>()
                .Subscribe(_container.Resolve<CompanyForReportingSelectedEventHandler>());

            // BackgroundThread makes this handler, like the per-company modules request above, run
            // off the publisher's thread, so the publisher does not wait for it.
            _eventAggregator.GetEvent<CompanyForEditLoadedEvent>()
                .Subscribe(_container.Resolve<CompanyForEditLoadedHandler>(), ThreadOption.BackgroundThread);
       
        }

        #endregion

        #region RegisterViews

        /// <summary>
        /// Each view is registered under type object, keyed by its full type name, which is how
        /// Prism navigation on Unity finds a view by name, so navigation requests must use these
        /// exact strings. The container injects each view's view model from the registrations in
        /// ConfigureContainerCommonAfter; for example, AttachmentsListView receives an
        /// IAttachmentsListViewModel.
        /// </summary>
        private void RegisterViews()
        {
            // Окно для печатных форм
            _container.RegisterType<object, TalrefenReportCreationParamsView>("LANBEREL.Talrefen.Module.Views.TalrefenReportCreationParamsView");
            
            // Окно просмотра документа
            _container.RegisterType<object, TalrefenDocumentView>("LANBEREL.Talrefen.Module.Views.TalrefenDocumentView");

            // Дерево съемщиков для РПН
            _container.RegisterType<object, TalrefenTreeView>("LANBEREL.Talrefen.Module.Views.TalrefenTreeView");

            // Список РПН с фильтром
            _container.RegisterType<object, TalrefenFilterDocumentsListView>("LANBEREL.Talrefen.Module.Views.TalrefenFilterDocumentsListView");

            // Список РПН документов
            _container.RegisterType<object, TalrefenDocumentsListView>("LANBEREL.Talrefen.Module.Views.TalrefenDocumentsListView");

            // Список вложений в РПН
            _container.RegisterType<object, AttachmentsListView>("LANBEREL.Talrefen.Module.Views.AttachmentsListView");

            // Детализация РПН
            _container.RegisterType<object, TalrefenDocumentDetailsView>("LANBEREL.Talrefen.Module.Views.TalrefenDocumentDetailsView");

            // Окно редактирования компании
            _container.RegisterType<object, TalrefenCompanyEditView>("LANBEREL.Talrefen.Module.Views.TalrefenCompanyEditView");
            
            // Xml документы
            _container.RegisterType<object, TalrefenXmlDocumentView>("LANBEREL.Talrefen.Module.Views.TalrefenXmlDocumentView");
        }

        #endregion

        #region ReportingStatistic

        /// <summary>
        /// Заполнить кэш РПН
        /// </summary>
        private void FillCache()
        {
            // A progress message is reported before the statistics are collected.
            ReportProgress("Сбор информации об отчетности...");

            // The repository is a container singleton, so Init fills the one instance that every
            // later resolve of ITalrefenReportingStatisticRepository returns. Here it is used
            // through the generic IReportingStatisticRepository interface for documents and
            // connections.
            IReportingStatisticRepository<IDocument, IConnection> reportingStatisticRepository
                = _container.Resolve<ITalrefenReportingStatisticRepository>();
            reportingStatisticRepository.Init();
        }

        #endregion

        #region Fields

        /// <summary>
        /// These are assigned once in the constructor from the Prism services injected into the
        /// module.
        /// </summary>
        private IRegionManager _regionManager;
        private IEventAggregator _eventAggregator;
        private ILoggerFacade _logger;

        #endregion

    }
}
