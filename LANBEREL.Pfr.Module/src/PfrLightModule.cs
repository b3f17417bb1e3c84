/*
 * Wires the home edition of the PFR module into a Unity container. InnerInitialize registers data
 * access, settings, document, message, transport and sync services. Where
 * ContainerControlledLifetimeManager is passed, the container keeps one shared instance; otherwise
 * each resolve builds a new one. After the registrations it resolves ISyncService and adds a lazy
 * factory for the PFR sync service. RegisterWorks then gives the tray icon service its mail-check
 * work, and RunBackgroundWorks hands the background scheduler to the inherited
 * BackWorkUpdateConnectionParams. These steps resolve types registered earlier in the method, so
 * they must run after those registrations.
 */
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation;
using LANBEREL.Pfr.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service;
using LANBEREL.Pfr.LogicLayer.Entities.Message;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.LogicLayer.Synchronization;
using LANBEREL.Pfr.LogicLayer.Utility;
using LANBEREL.Pfr.LogicLayer.Work;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
using LANBEREL.Pfr.Module.Activities;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using System.Collections.Generic;
using Microsoft.Practices.Unity;

using LANBEREL.Repository.Enums;

namespace LANBEREL.Pfr.Module
{
    /// <summary>
    /// Модуль для приложения ПФР, домашний вариант.
    /// </summary>
    public class PfrLightModule: BasePfrModule
    {
        /// <summary>
        /// Конструктор модуля.
        /// </summary>
        public PfrLightModule(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Выполняет логику инициализации модуля.
        /// </summary>
        protected override void InnerInitialize()
        {
            //регистрация DBFacadesБ
            _container.RegisterType<IPfrDalFacade, PfrDalFacade>(new ContainerControlledLifetimeManager());

            //регистрация фабрики UoW
            _container.RegisterType<IPfrUoWFactory, PfrUoWFactory>();

            //регистрация сервиса UoW
            _container.RegisterType<IPfrUoWService, PfrUoWService>(new ContainerControlledLifetimeManager());

            //регистрация архива отчетности
            _container.RegisterType
                <IPfrReportingStatisticRepository, PfrReportingStatisticRepository>();
            
            //регистрация информации об отчетных формах.
            _container.RegisterType <IPfrFormInfoRepository, PfrFormInfoRepository>(new InjectionConstructor());

            //регистрация подсчетчика показателей.
            _container.RegisterType<ICountersCalculator, QueryableCountersCalculator>();

            //регистрация MailClientFactory
            _container.RegisterType<IMailClientFactory, MailClientFactory>();
            
            //регистрация PfrSettingsService
            Dictionary<System.Type, object> settingsValueConversionDictionary = new Dictionary<System.Type, object>();
            // The dictionary maps a settings value type to the converter used for it. Here
            // settings typed as IEnumerable<DayOfWeek> go through DaysOfWeekSettingsConverter, and
            // any other type has no entry.
            settingsValueConversionDictionary.Add(typeof(IEnumerable<System.DayOfWeek>), new DaysOfWeekSettingsConverter());
            // InjectionConstructor selects the three-argument constructor. The two
            // ResolvedParameter arguments are pulled from the container when the service is first
            // resolved. The dictionary is passed as this one object, because Unity could not build
            // it by resolution. As a singleton, the service is constructed once, so the dictionary
            // is read only then.
            _container.RegisterType<IPfrSettingsService, PfrSettingsService>(new ContainerControlledLifetimeManager(), 
                new InjectionConstructor(new ResolvedParameter<IInfrastructureUoWService>(), 
                    new ResolvedParameter<IInfrastructureDalFacade>(), settingsValueConversionDictionary));

            //регистрация обновления статусов
            _container.RegisterType<IStatusUpdater, FakeStatusUpdater>();

            //регистрация ISyncTaskExecutorFactory
            _container.RegisterType<ISyncTaskExecutorFactory, SyncTaskExecutorFactory>();

            //реестрация набора работ для иконки в трее.
            _container.RegisterType<IPfrNotifyWorksSet, PfrNotifyWorksSet>(new ContainerControlledLifetimeManager());

            //Регистрация расписания периодов сдачи для ПФР.
            _container.RegisterType<IPfrReportingPeriodSheduleRepository, PfrReportingPeriodSheduleRepository>(new ContainerControlledLifetimeManager());

            // No lifetime manager is given, so each resolve of IDocumentStatusDetector creates a
            // new DocumentStatusDetector.
            _container.RegisterType<IDocumentStatusDetector, DocumentStatusDetector>();

            //регистрация фабрики конвертации документа.
            _container.RegisterType<IDocumentTransformFactory, DocumentTransformFactory>(new ContainerControlledLifetimeManager());

            // The closed generic IFileService<IDocument> is registered. A resolve of IFileService
            // for any other type argument does not match this registration.
            _container.RegisterType<IFileService<IDocument>, DocumentFileService>(new ContainerControlledLifetimeManager());

            //регистрация фабрики свойств объектов DocumentInfo.
            _container.RegisterType<IDocumentInfoFactory, DocumentInfoFactory>();

            //регистрация сервиса парсинга
            _container.RegisterType<IDocumentParsingService, DocumentParsingService>(new ContainerControlledLifetimeManager());
            
            //регистрация сервиса синхронизации документов отчетности
            _container.RegisterType<IDocumentsSyncFacade, DocSyncFacade>(new ContainerControlledLifetimeManager());

            // This is a singleton, so every consumer of IDocumentCheckService shares one
            // DocumentCheckService instance and any state it holds.
            _container.RegisterType<IDocumentCheckService, DocumentCheckService>(new ContainerControlledLifetimeManager());

            // The factory is registered without a lifetime manager, so each dependent gets its own
            // ExchangeBuilderFactory.
            _container.RegisterType<IExchangeBuilderFactory, ExchangeBuilderFactory>();

            // This is a single shared PackValidationService for the whole container.
            _container.RegisterType<IPackValidationService, PackValidationService>(new ContainerControlledLifetimeManager());

            // This is transient, so a new TypedHandlersFactory is created on each resolve.
            _container.RegisterType<ITypedHandlersFactory, TypedHandlersFactory>();

            // This is a singleton, so all handling goes through one MessageHandleService instance.
            _container.RegisterType<IMessageHandleService, MessageHandleService>(new ContainerControlledLifetimeManager());

            #region Регистрация сервисов транспортного слоя.

            //регистрация настроек
            _container.RegisterType<IExchangeConfiguration, ExchangeConfiguration>(new ContainerControlledLifetimeManager());

            // This is transient, so a new TransactionMimeBuilderFactory is created on each
            // resolve.
            _container.RegisterType<ITransactionMimeBuilderFactory, TransactionMimeBuilderFactory>();

            //регистрация настроек приложения
            _container.RegisterType<IExchangesSettingsService, ExchangesSettingsService>(new ContainerControlledLifetimeManager());

            //Сервис транспортного уровня.
            _container.RegisterType<IPfrTransportService, PfrTransportService>(new ContainerControlledLifetimeManager());

            //сервис доступа к данным пользователя контекста и обновления кэша контекста в случае переименования отдела.
            _container.RegisterType<IPfrDepartmentUpdater, PfrDepartmentUpdater>(new ContainerControlledLifetimeManager());

            //регистрация фабрики проверки документов
            _container.RegisterType<IDocumentCheckerFactory, DocumentCheckerFactory>();
            // This factory and the next two services are transient, and every resolve returns a
            // fresh instance.
            _container.RegisterType<IRegNumberSearcherFactory, RegNumberSearcherFactory>();
            // PackageFactory is registered with no lifetime manager, so each resolve returns a new
            // one.
            _container.RegisterType<IPackageFactory, PackageFactory>();
            // EtcStatusService is also transient and is not shared between consumers.
            _container.RegisterType<IEtcStatusService, EtcStatusService>();

            //регистрация фабрики SyncClient
            _container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(
                new ContainerControlledLifetimeManager());

            //регистрация сервиса синхронизации
            _container.RegisterType<IPfrSyncService, PfrSyncService>(new ContainerControlledLifetimeManager());

            //регистрация сервиса синхронизации ПФР
            _container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.PfrReportManagement, () => _container.Resolve<IPfrSyncService>());

            #endregion Регистрация сервисов транспортного слоя.

            #region Регистрация банковских и сервисных работ.
            // This is transient, so each resolve of IPfrActivitiesSet builds a new
            // PfrActivitiesSet.
            _container.RegisterType<IPfrActivitiesSet, PfrActivitiesSet>();
            #endregion Регистрация банковских и сервисных работ.
            //регистрация работ (запуск их  будет сделан ниже
            RegisterWorks();

            //запуск регулярных процессов
            RunBackgroundWorks();
        }

        /// <summary>
        /// регистрирует работы
        /// </summary>
        private void RegisterWorks()
        {
            // IPfrNotifyWorksSet is a singleton, so this is the same instance that any other
            // consumer of the container receives.
            IPfrNotifyWorksSet notifyWorksSet = _container.Resolve<IPfrNotifyWorksSet>();

            // INotifyIconService is not registered in this method, so resolving it depends on an
            // existing registration in the container.
            INotifyIconService notifyService = _container.Resolve<INotifyIconService>();
            // The tray icon service receives GetCheckMailWork from the shared works set. This ties
            // the mail-check work to the notify icon.
            notifyService.RegisterWork(notifyWorksSet.GetCheckMailWork);
        }

        /// <summary>
        /// запускает регламентные процессы модуля
        /// </summary>
        private void RunBackgroundWorks()
        {
            // IBackgroundScheduler is resolved from the container at this point. It is not
            // registered in this method.
            IBackgroundScheduler backgroundScheduler = _container.Resolve<IBackgroundScheduler>();
            // The inherited routine receives the scheduler and schedules the connection-parameter
            // update work on it.
            BackWorkUpdateConnectionParams(backgroundScheduler);
        }

    }
}
