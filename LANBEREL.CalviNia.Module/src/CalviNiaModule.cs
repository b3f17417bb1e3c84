/*
 * A Prism module that prepares the CalviNia part of the application when it initializes: it
 * configures the Unity container, subscribes event handlers, registers views, preloads reporting
 * statistics and adds its document exporter to the shared exporter set. Container setup runs in
 * three stages. Common registrations come first, then either the demo or the normal data-access
 * layer depending on IVariableResources.IsDemoMode, and last the registrations that resolve that
 * layer. The last stage also hooks a function into the shared tree node service that adds a
 * CalviNia tree for a company only when that company has an available connection. The order in
 * InnerInitialize matters because each later step resolves types that earlier steps registered.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.Implementation;
using LANBEREL.CalviNia.DAL.ImplementationDemo;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.FormInfrastructure;
using LANBEREL.CalviNia.FormInfrastructure.Forms;
using LANBEREL.CalviNia.LogicLayer.Activities;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;
using LANBEREL.CalviNia.LogicLayer.WorkWithDocuments;
using LANBEREL.CalviNia.Module.Activities;
using LANBEREL.CalviNia.Module.EventHandling;
using LANBEREL.CalviNia.Module.Factories;
using LANBEREL.CalviNia.Module.Navigation;
using LANBEREL.CalviNia.Module.ReportingInformationUpdaters;
using LANBEREL.CalviNia.Module.Views;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Prism;

namespace LANBEREL.CalviNia.Module
{
    /// <summary>
    /// Интеграция модулей РосТруда
    /// </summary>
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "CalviNiaModule", OnDemand = false)]
    public class CalviNiaModule : BusinessModule
    {
        public const string CAPTION = "РосТруд";

        private readonly IRegionManager _regionManager;

        private readonly IEventAggregator _eventAggregator;

        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Модуль РосТруда.
        /// </summary>       
        public CalviNiaModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAggregator, ILoggerFacade logger)
            : base(container)
        {
            this._logger = logger;
            this._regionManager = regionManager;
            this._eventAggregator = eventAggregator;
        }
        
        /// <summary>
        /// Returning true lets the module initialize with no precondition check from this override.
        /// </summary>
        protected override bool CanRunModule()
        {
            return true;
        }

        /// <summary>
        /// Действие инициализации модуля.
        /// </summary>
        protected override void InnerInitialize()
        {
            this._logger.Log("Загружается модуль Роструд...", Category.Info, Priority.Medium);
            
            this._logger.Log("Конфигурирование контейнера...", Category.Info, Priority.Medium);
            // Must run first because later steps resolve types registered here, such as the
            // statistics repository in FillCache and the exporter.
            this.ConfigureContainer();

            this._logger.Log("Конфигурирование обработчиков событий...", Category.Info, Priority.Medium);
            this.ConfigureEventHandling();

            this._logger.Log("Конфигурирование представлений...", Category.Info, Priority.Medium);
            this.RegisterViews();

            this._logger.Log("Сбор информации об отчетности Роструд...", Category.Info, Priority.Medium);
            this.FillCache();

            // The exporter is resolved only after ConfigureContainerCommonBefore has registered
            // ICalviNiaDocumentExporter.
            this._container.Resolve<IDocumentExporterSet>().RegisterExporter(this._container.Resolve<ICalviNiaDocumentExporter>());
        }

        #region ConfigureContainer

        /// <summary>
        /// Конфигурирует контейнер.
        /// </summary>
        private void ConfigureContainer()
        {
            // Runs before the mode branch, so the form info repository and exporter mappings exist
            // in both demo and normal mode.
            this.ConfigureContainerCommonBefore();

            var varRes = this._container.Resolve<IVariableResources>();
            // Both branches map the same four interfaces with the same lifetimes and differ only
            // in implementation, so code after this point does not depend on the mode.
            if (varRes.IsDemoMode)
            {
                this.ConfigureContainerDemo();
            }
            else
            {
                this.ConfigureContainerNormal();
            }

            // Must follow the mode branch, because it resolves TreeFactory, whose constructor
            // needs ICalviNiaDalFacade and ICalviNiaUoWService.
            this.ConfigureContainerCommonAfter();
        }

        private void ConfigureContainerCommonBefore()
        {
            // Singleton created through its parameterless constructor; the empty
            // InjectionConstructor stops Unity from picking a constructor with parameters and
            // injecting them.
            this._container.RegisterType<ICalviNiaFormInfoRepository, CalviNiaFormInfoRepository>(
                new ContainerControlledLifetimeManager(), new InjectionConstructor());
            this._container.RegisterType<ICalviNiaDocumentExporter, CalviNiaDocumentExporter>();
        }

        private void ConfigureContainerCommonAfter()
        {
            this._container.RegisterType<ICalviNiaModuleEnvironment, CalviNiaModuleEnvironment>(new ContainerControlledLifetimeManager());

            // Singleton, so the data that Init loads in FillCache is kept and seen by every later
            // resolve.
            this._container.RegisterType<ICalviNiaReportingStatisticRepository, CalviNiaReportingStatisticRepository>(
                new ContainerControlledLifetimeManager());
            
            // Registrations without a lifetime manager are transient, so each resolve creates a
            // new instance.
            this._container.RegisterType<ITreeFactory, TreeFactory>();
            this._container.RegisterType<ICalviNiaReportCreationParamsViewModel, CalviNiaReportCreationParamsViewModel>();
            this._container.RegisterType<ICalviNiaFormInfoRepository, CalviNiaFormInfoRepository>();

            this._container.RegisterType<ICalviNiaDocumentViewModel, CalviNiaDocumentViewModel>();
            this._container.RegisterType<ICalviNiaDocumentsListViewModel, CalviNiaDocumentsListViewModel>();
            this._container.RegisterType<ICalviNiaDocumentDetailsViewModel, CalviNiaDocumentDetailsViewModel>();
            this._container.RegisterType<ICalviNiaCompanyEditViewModel, CalviNiaCompanyEditViewModel>();
            this._container.RegisterType<ICalviNiaFilterDocumentsListViewModel, CalviNiaFilterDocumentsListViewModel>();

            this._container.RegisterType<IDocumentParamsCatalogFactory, DocumentParamsCatalogFactory>(
                new ContainerControlledLifetimeManager());
            this._container.RegisterType<IDocumentInfoFactory, DocumentInfoFactory>(
                new ContainerControlledLifetimeManager());

            this._container.RegisterType<IFormRendererFactory<ICalviNiaFormInfo>, CalviNiaFormRendererFactory>();
            this._container.RegisterType<ICalviNiaTreeViewModel, CalviNiaTreeViewModel>();

            this._container.RegisterType<ICountersCalculator, CountersCalculator>();

            // Resolved once and captured by the closure below, so trees for every company come
            // from this one factory instance. Unity supplies its Func<ICalviNiaTreeViewModel>
            // argument, which yields a new view model on each call.
            var calviniaTreeFactory = this._container.Resolve<ITreeFactory>();

            var nodeService = this._container.Resolve<ITreeViewNodeService>();
            // Called by the navigation tree for each company; returning null means no CalviNia node
            // for that company.
            Func<ICompany, IConnectionTree> addConnectionFunction = company =>
            {
                bool doesConnectionExist;
                // A read-only scope is enough for the existence check; it is disposed before the
                // tree is built, and TreeFactory opens its own scope.
                using (this._container.Resolve<ICalviNiaUoWService>().GetReadonlyScope())
                {
                    // Only connections marked available count here, so a company whose connections
                    // are all unavailable gets no CalviNia node.
                    doesConnectionExist = this._container.Resolve<ICalviNiaDalFacade>().Repositories.ConnectionRepository.QueryExists(new CalviNiaConnectionQueryParam() { CompanyIdentifiers = new List<Guid>() { company.Identifier }, IsAvailable = true });
                }

                if (!doesConnectionExist)
                {
                    return null;
                }

                // Create can still return null when its own query finds no connections, and that
                // null is passed on to the node service unchanged.
                var calviniaNode = calviniaTreeFactory.Create(company);

                return calviniaNode;
            };

            // Handing over ModuleType.CalviNia tells the node service which module this function
            // builds nodes for.
            nodeService.RegistrateInfrastructureTreeAddConnectionFunction(
                addConnectionFunction, 
                ModuleType.CalviNia);

            // ReportingQueryUpdater adds ModuleType.CalviNia to a reporting query's ForModules no
            // more than once, so queries covering all modules also include this one.
            this._container.Resolve<IReportingInfoUpdatersSet>().Register(this._container.Resolve<DocumentInformationUpdater>());
            this._container.Resolve<IReportingQueryUpdatersSet>().Register(this._container.Resolve<ReportingQueryUpdater>());
        }

        /// <summary>
        /// Конфигурирует контейнер для рабочего режима.
        /// </summary>
        private void ConfigureContainerNormal()
        {
            // Normal data-access layer: the UoW service, DAL facade and activities set are
            // singletons, while the UoW factory is transient.
            this._container.RegisterType<ICalviNiaUoWService, DAL.Implementation.CalviNiaUoWService>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ICalviNiaDalFacade, CalviNiaDalFacade>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ICalviNiaUoWFactory, DAL.Implementation.UoWFactory.CalviNiaUoWFactory>();
            this._container.RegisterType<ICalviNiaActivitiesSet, CalviNiaActivitiesSet>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Конфигурирует контейнер для демо-режима.
        /// </summary>
        private void ConfigureContainerDemo()
        {
            // Demo counterparts of the same four mappings with the same lifetimes, so the rest of
            // the module runs unchanged in demo mode.
            this._container.RegisterType<ICalviNiaUoWService, DAL.ImplementationDemo.CalviNiaUoWDemoService>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ICalviNiaDalFacade, CalviNiaDemoDalFacade>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ICalviNiaUoWFactory, DAL.ImplementationDemo.UoWFactory.CalviNiaDemoUoWFactory>();
            this._container.RegisterType<ICalviNiaActivitiesSet, CalviNiaDemoActivitiesSet>(new ContainerControlledLifetimeManager());
        }

        #endregion

        #region ConfigureEventHandling

        /// <summary>
        /// Конфигурирует обработку событий.
        /// </summary>
        private void ConfigureEventHandling()
        {
            // Each handler is resolved from the container once at subscription time, so the
            // container configured above must already hold its dependencies.
            this._eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>().Subscribe(this._container.Resolve<RequestActiveModulesForCompanyEventHandler>());
            this._eventAggregator.GetEvent<GetReportingCountEvent>().Subscribe(this._container.Resolve<GetReportingCountEventHandler>());
            // BackgroundThread runs this handler on a thread-pool thread rather than the
            // publisher's thread, so it cannot touch WPF UI objects directly; the same holds for
            // the CompanyForEditLoadedEvent subscription below.
            this._eventAggregator.GetEvent<RequestCompaniesModulesEvent>().Subscribe(this._container.Resolve<RequestCompaniesModulesEventHandler>(), ThreadOption.BackgroundThread);
            this._eventAggregator.GetEvent<NavigateToReportCreationParamsEvent>().Subscribe(this._container.Resolve<NavigateToReportCreationParamsEventHandler>());
            this._eventAggregator.GetEvent<CompanyForReportingSelectedEvent>().Subscribe(this._container.Resolve<CompanyForReportingSelectedEventHandler>());
            this._eventAggregator.GetEvent<CompanyForEditLoadedEvent>().Subscribe(this._container.Resolve<CompanyForEditLoadedHandler>(), ThreadOption.BackgroundThread);
        }

        #endregion        

        #region RegisterViews

        /// <summary>
        /// Регистрация представлений.
        /// </summary>
        private void RegisterViews()
        {
            // Views are mapped to object under their full type names so that Prism region
            // navigation, which resolves targets by name as object, can create them; each resolve
            // returns a new view.
            this._container.RegisterType<object, CalviNiaReportCreationParamsView>("LANBEREL.CalviNia.Module.Views.CalviNiaReportCreationParamsView");
            this._container.RegisterType<object, CalviNiaDocumentView>("LANBEREL.CalviNia.Module.Views.CalviNiaDocumentView");
            this._container.RegisterType<object, CalviNiaTreeView>("LANBEREL.CalviNia.Module.Views.CalviNiaTreeView");
            this._container.RegisterType<object, CalviNiaFilterDocumentsListView>("LANBEREL.CalviNia.Module.Views.CalviNiaFilterDocumentsListView");
            this._container.RegisterType<object, CalviNiaDocumentsListView>("LANBEREL.CalviNia.Module.Views.CalviNiaDocumentsListView");
            this._container.RegisterType<object, CalviNiaDocumentDetailsView>("LANBEREL.CalviNia.Module.Views.CalviNiaDocumentDetailsView");
            this._container.RegisterType<object, CalviNiaCompanyEditView>("LANBEREL.CalviNia.Module.Views.CalviNiaCompanyEditView");
        }

        #endregion

        /// <summary>
        /// Reports progress text, then fills the singleton statistics repository. It runs after
        /// container setup because that repository is registered there.
        /// </summary>
        private void FillCache()
        {
            this.ReportProgress("Сбор информации об отчетности...");
            this._container.Resolve<ICalviNiaReportingStatisticRepository>().Init();
        }
    }
}
