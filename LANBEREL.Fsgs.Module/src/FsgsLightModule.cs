/*
 * Sets up the FSGS module by registering its data, exchange, checking, view and synchronization
 * services in the shared Unity container. It also hands the FSGS sync service to the global sync
 * service and registers the activity set. Only after all registrations does it add the mail-check
 * work to the tray icon and schedule the background updates. That order matters, because those
 * last steps resolve types registered earlier. If a registration were moved after them, resolution
 * would fail.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using TORDALOR.FSGS.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Implementation;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Work;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Module.Factories;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;
using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.LogicLayer.Synchronization;

namespace LANBEREL.Fsgs.Module
{
    public class FsgsLightModule : BaseFsgsModule
    {
        private IEventAggregator _eventAggregator;

        public FsgsLightModule(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;
        }

        protected override void InnerInitialize()
        {
            // ContainerControlledLifetimeManager makes Unity return one shared instance per
            // container. Registrations without it, such as the UoW factory below, give a new
            // instance on every resolve.
            _container.RegisterType<IFsgsDalFacade, FsgsDalFacade>(
            new ContainerControlledLifetimeManager());

            _container.RegisterType<IFsgsUoWFactory, FsgsUoWFactory>();

            _container.RegisterType<IFsgsUoWService, FsgsUoWService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IFsgsNotifyWorksSet, FsgsNotifyWorksSet>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IClientsRepository, ClientsRepository>(new ContainerControlledLifetimeManager());


            // Tells the settings service how to turn the stored value of a days-of-week setting
            // into IEnumerable<DayOfWeek>. The base class helpers read the update days through
            // GetSetting with exactly that type.
            var converters = new Dictionary<Type, Object>();
            converters.Add(typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter());
            // InjectionConstructor pins the constructor: the first two arguments are resolved from
            // the container when the service is first built, and the third is this converters
            // dictionary instance.
            _container.RegisterType<IFsgsSettingsService, FsgsSettingsService>(
                new ContainerControlledLifetimeManager(),
                new InjectionConstructor(new ResolvedParameter<IInfrastructureUoWService>(), new ResolvedParameter<LANBEREL.Infrastructure.DAL.Facade.IInfrastructureDalFacade>(), converters));

            _container.RegisterType<LANBEREL.Fsgs.LogicLayer.CountersCalculator.ICountersCalculator, LANBEREL.Fsgs.LogicLayer.CountersCalculator.QueryableCountersCalculator>();
            _container.RegisterType<IFsgsReportingStatisticRepository, FsgsReportingStatisticRepository>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IMessageHandlersFactory, MessageHandlersFactory>();

            _container.RegisterType<Fsgs.LogicLayer.WorkWithDocuments.Repositories.IMetaFormRepository, MetaFormRepository>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IDocumentCheckService, DocumentCheckService>(new ContainerControlledLifetimeManager());
            
            _container.RegisterType<IMimeBuildService, MimeBuildService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IMessageHandleService, MessageHandleService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IExchangeStatusService, ExchangeStatusService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPackageService, PackageService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IExchangeConfiguration, ExchangeConfiguration>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IExchangeBuilder, ExchangeBuilder>();
            _container.RegisterType<IExchangeCreationManager, ExchangeCreationManager>();

            _container.RegisterType<IExchangeStatusDetector, ExchangeStatusDetector>();

            _container.RegisterType<IFsgsViewFactory, FsgsViewFactory>();

            _container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IFsgsSyncService, FsgsSyncService>(new ContainerControlledLifetimeManager());
            
            // ISyncService must already be registered in the container, or Resolve throws. The
            // lambda defers resolving IFsgsSyncService until the sync service calls it, and the
            // singleton registration above makes every call return the same instance.
            _container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.Fsgs, () => _container.Resolve<IFsgsSyncService>());

            // Must stay before RunBackgroundWorks, because the base class helpers resolve
            // IFsgsActivitiesSet when they schedule work.
            _container.RegisterType<IFsgsActivitiesSet, Activities.FsgsActivitiesSet>(new ContainerControlledLifetimeManager());

            RegisterWorks();
            RunBackgroundWorks();
        }

        private void RegisterWorks()
        {
            // The works set is a container singleton, so the tray icon gets work from the same
            // instance other resolvers use.
            IFsgsNotifyWorksSet worksSet = _container.Resolve<IFsgsNotifyWorksSet>();
            INotifyIconService notifyIcon = _container.Resolve<INotifyIconService>();
            notifyIcon.RegisterWork(worksSet.GetCheckMailWork);
        }

        private void RunBackgroundWorks()
        {
            // The same scheduler instance receives both the connection-settings update and the
            // forms update, each only if its own setting enables it.
            IBackgroundScheduler backScheduler = _container.Resolve<IBackgroundScheduler>();
            BackWorkUpdateConnectionParams(backScheduler);
            BackWorkUpdateFsgsForms(backScheduler);
        }
    }
}
