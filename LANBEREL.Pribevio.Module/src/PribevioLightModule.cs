using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Implementation;
using LANBEREL.Pribevio.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Pribevio.FormInfrastructure.SearchParams;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem;
using LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem.Processors;
using LANBEREL.Pribevio.LogicLayer.Factories;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.LogicLayer.Work;
using LANBEREL.Pribevio.Module.Factories;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.ControlRelationships.Config;
using LANBEREL.Pribevio.ControlRelationships.Services;
using CorrectorsFactory = LANBEREL.Pribevio.LogicLayer.Entities.Document.CorrectorsFactory;
using LANBEREL.Pribevio.FormInfrastructure.Forms.Specifications;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Pribevio.FormInfrastructure.TALMETRA;
using LANBEREL.Pribevio.FormInfrastructure.TALMETRA.CheckStrategies;
using LANBEREL.TalmetraCheck;
using LANBEREL.Pribevio.LogicLayer.Synchronization;
using LANBEREL.Repository.Activities.ActivitiesScheduling;

namespace LANBEREL.Pribevio.Module
{
    /// <summary>
    /// Лёгкая версия модуля без форм
    /// </summary>
    public class PribevioLightModule : BasePribevioModule
    {
        /// <summary>
        /// Агрегатор сообщений
        /// </summary>
        private IEventAggregator _eventAggregator;


        /// <summary>
        /// Конструктор для модуля Ф4 Лёгкая версия
        /// </summary>
        public PribevioLightModule(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Регистрация типов модуля
        /// </summary>
        protected override void InnerInitialize()
        {
            // DAL
            _container.RegisterType<IPribevioDalFacade, PribevioDalFacade>(new ContainerControlledLifetimeManager());
            // Without a lifetime manager Unity builds a new unit-of-work factory on every resolve,
            // unlike the shared DAL facade above.
            _container.RegisterType<IPribevioUoWFactory, PribevioUoWFactory>();

            // LogicLayer
            _container.RegisterType<IPribevioUoWService, PribevioUoWService>(new ContainerControlledLifetimeManager());
            // A single works set is shared, so the work registered in RegisterWorks belongs to the
            // same instance that any other consumer resolves.
            _container.RegisterType<IPribevioNotifyWorksSet, NotifyWorksSet>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IMailClientSet, WCFMailClientSet>(new ContainerControlledLifetimeManager());

            // Maps a target setting type to the converter that handles it. This one dictionary is
            // captured in the registration below, and because the settings service is a singleton
            // only one instance ever receives it.
            Dictionary<Type, object> pribevioSettingsConverters = new Dictionary<Type, object>();
            // Only IEnumerable<DayOfWeek> has a converter here, so it is the only key in the
            // dictionary.
            pribevioSettingsConverters.Add(typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter());

            // InjectionConstructor selects the constructor that takes these three arguments. The
            // two ResolvedParameter entries are taken from the container when the service is first
            // built, while the dictionary is passed as it is.
            _container.RegisterType<IPribevioSettingsService, PribevioSettingsService>(
                new ContainerControlledLifetimeManager(),
                new InjectionConstructor(
                    new ResolvedParameter<LANBEREL.Infrastructure.DAL.Services.IInfrastructureUoWService>(),
                    new ResolvedParameter<LANBEREL.Infrastructure.DAL.Facade.IInfrastructureDalFacade>(),
                    pribevioSettingsConverters)
                );

            // The search parameter map is loaded by name from the assembly that defines
            // SearchParamConfig, so that assembly must contain it.
            System.Reflection.Assembly paramAssembly = typeof(SearchParamConfig).Assembly;
            // Load runs once, here during registration, and not on each resolve. The service is
            // transient, so each new SearchParamService receives the same loaded configuration
            // object.
            _container.RegisterType<ISearchParamService, SearchParamService>(
                new InjectionConstructor(
                    SearchParamConfig.Load("LANBEREL.Pribevio.FormInfrastructure.SearchParams.Configuration.Implementation_Xml.SearchParamMap.xml", paramAssembly)
                    )
                );

            _container.RegisterType<IPribevioReportingPeriodSheduleRepository, PribevioReportingPeriodSheduleRepository>(new ContainerControlledLifetimeManager());

            _container.RegisterType<ICountersCalculator, QueryableCountersCalculator>();
            
            _container.RegisterType<IPrintPribevioService, PrintPribevioService>(new ContainerControlledLifetimeManager());
            
            _container.RegisterType<IMessageProcessingService, MessageProcessingService>(new ContainerControlledLifetimeManager());
            
            // The global:: prefix makes the name start at the root namespace. Without it,
            // "Pribevio.FormInfrastructure" would be looked up first inside LANBEREL.Pribevio,
            // where the enclosing namespace is.
            _container.RegisterType<global::Pribevio.FormInfrastructure.TALMETRA.IPribevioTalmetraService, global::Pribevio.FormInfrastructure.TALMETRA.PribevioTalmetraService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IExchangeMimeService, ExchangeMimeService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IUpdateClientFactory, UpdateClientFactory>();
            // The full namespace selects the TalmetraCheck interface and class explicitly. This
            // factory is separate from the IPribevioCheckStrategyFactory singleton registered
            // further down.
            _container.RegisterType<LANBEREL.TalmetraCheck.ICheckStrategyFactory, LANBEREL.TalmetraCheck.CheckStrategyFactory>();

            _container.RegisterType<IExchangeStatusService, ExchangeStatusService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IMessageProcessorFactory, MessageProcessorFactory>();
            _container.RegisterType<IPackageBuildFactory, PackageBuildFactory>();
            _container.RegisterType<ICryptAndSignService, CryptAndSignService>(new ContainerControlledLifetimeManager());
            // The specifications set and the facade two lines below are transient, while the form
            // info repository and the schemas facade between them are shared singletons.
            _container.RegisterType<IPribevioFormInfoSpecificationsSet, PribevioFormInfoSpecificationsSet>();
            _container.RegisterType<IPribevioFormInfoRepository, PribevioFormInfoRepository>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IFormSchemasFacade, FormSchemasFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPribevioFormInfoFacade, PribevioFormInfoFacade>();

            // валидация
            _container.RegisterType<IValidationControler, ValidationControler>(new ContainerControlledLifetimeManager());

            // Зарегестрируем фабрику выдачи DocumentExchange
            _container.RegisterType<IDocumentExchangesFactory, DocumentExchangesFactory>(new ContainerControlledLifetimeManager());

            //Регистрация фабрики View модуля ФСС
            _container.RegisterType<IPribevioViewFactory, PribevioViewFactory>(new ContainerControlledLifetimeManager());

            //Регистрация фабрики для ЭЛН
            _container.RegisterType<IRegistryCreatedFromElnFactory, RegistryCreatedFromElnFactory>(new ContainerControlledLifetimeManager());

            //Регистрация сервиса для получения сводки о документе
            _container.RegisterType<IDocumentSummaryService, DocumentSummaryService>(new ContainerControlledLifetimeManager());

            // Зарегистрируем определитель типа формы документа
            _container.RegisterType<IDocumentFormDetector, DocumentFormDetector>();

            //Регистрируем парсер выбора работников для обновления
            _container.RegisterType<IChooseWorkersToUpdateService, ChooseWorkersToUpdateService>();

            //Регистрация сервиса для работы с листками нетрудоспособности
            _container.RegisterType<IDisabiltySheetService, DisabiltySheetService>();
            _container.RegisterType<IDisabiltySheetExportFactory, DisabiltySheetExportFactory>();
            _container.RegisterType<IDisabiltySheetInfoFactory, DisabiltySheetInfoFactory>();

            //Регистрация фабрики TalmetraCheckStrategy
            _container.RegisterType<IPribevioCheckStrategyFactory, PribevioCheckStrategyFactory>(
                new ContainerControlledLifetimeManager()
                );

            //Регистрация фабрики для кореспонденции
            _container.RegisterInstance<ICorrectorFactory>(new CorrectorsFactory(
                _container.Resolve<IPribevioDalFacade>(), 
                _container.Resolve<IPribevioSettingsService>(), 
                _container.Resolve<IDocumentFormDetector>(), 
                "http://f4.example")
                );

            //Регистрация сервиса Local-pro
            _container.RegisterType<IProactiveService, ProactiveService>();

            //Зарегестрируем фабрику выдачи уведомлений Local-pro
            _container.RegisterType<IProactiveCreatedFactory, ProactiveCreatedFactory>();

            //Регистрация сервиса для работы с листками нетрудоспособности
            _container.RegisterType<IDisabiltySheetService, DisabiltySheetService>();
            // Unity keeps the latest mapping for an interface. These repeat the disability sheet
            // mappings made above with the same transient lifetime, so resolution does not change.
            _container.RegisterType<IDisabiltySheetExportFactory, DisabiltySheetExportFactory>();
            _container.RegisterType<IDisabiltySheetInfoFactory, DisabiltySheetInfoFactory>();
            // регистрация конфигурации контрольных соотношений
            _container.RegisterInstance<LANBEREL.Pribevio.ControlRelationships.Configuration.IControlChecksConfiguration>(ControlChecksInfoXml.Load("LANBEREL.Pribevio.ControlRelationships.Configuration.ControlCheckConfiguration.xml", t => _container.Resolve(t)));

            //Регистрация сервиса для выполнения проверки контрольных соотношений
            _container.RegisterType<IControlRelationsService, ControlRelationsService>(new ContainerControlledLifetimeManager());

            //Регистрация сервиса отчетность и статистика
            _container.RegisterType<IPribevioReportingStatisticRepository, PribevioReportingStatisticRepository>(new ContainerControlledLifetimeManager());
            // Resolving here creates the singleton, and Init runs once at module start before any
            // other consumer gets it. Later resolves return this already-initialized instance.
            _container.Resolve<IPribevioReportingStatisticRepository>().Init();

            //Регистрация сервислв синхронизации
            _container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(new ContainerControlledLifetimeManager());
            // This is a singleton, so every call to the deferred lambda just below returns the
            // same sync service object.
            _container.RegisterType<IPribevioSyncService, PribevioSyncService>(new ContainerControlledLifetimeManager());
            // The lambda defers resolving IPribevioSyncService until the shared sync service asks
            // for it, so each call returns the container-controlled singleton. ISyncService itself
            // is not registered in this module, so it must already be in the container before this
            // runs.
            _container.Resolve<LANBEREL.Infrastructure.Interface.Services.ISyncService>().AddModuleSyncService(LANBEREL.Repository.Enums.ModuleType.Pribevio, () => { return _container.Resolve<IPribevioSyncService>(); } );
            
            // The activities set is shared, but nothing in this method resolves it, so it is first
            // built on demand.
            _container.RegisterType<IPribevioActivitiesSet, LANBEREL.Pribevio.Module.Activities.PribevioActivitiesSet>(new ContainerControlledLifetimeManager());
            
            // Works and background tasks start only after every mapping above exists, because the
            // objects they resolve may depend on any of them.
            RegisterWorks();
            RunBackgroundWorks();
        }

        /// <summary>
        /// Регистрация работ
        /// </summary>
        private void RegisterWorks()
        {
            // Resolving returns the singleton registered in InnerInitialize, so the method passed
            // below is bound to that shared instance.
            IPribevioNotifyWorksSet workSet = _container.Resolve<IPribevioNotifyWorksSet>();

            // GetCheckMailWork is passed as a method group, which gives the notify icon service a
            // delegate to call on the shared works set. The notify icon service itself comes from
            // outside this module.
            _container.Resolve<LANBEREL.Infrastructure.Interface.Services.INotifyIconService>()
                .RegisterWork(workSet.GetCheckMailWork);
        }

        /// <summary>
        /// Запуск фоновых асинхронных работ
        /// </summary>
        private void RunBackgroundWorks()
        {
            // The scheduler is resolved from the container without being registered here, so an
            // earlier module must provide it.
            IBackgroundScheduler backgroundScheduler = this._container.Resolve<IBackgroundScheduler>();
            // The scheduler is passed to the inherited BackWorkUpdateConnectionParams, and no
            // other background work is started in this method.
            BackWorkUpdateConnectionParams(backgroundScheduler);
        }
    }
}
