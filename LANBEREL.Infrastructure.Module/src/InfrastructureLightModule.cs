/*
 * Wires up the infrastructure layer in a Unity container when the module initializes. It registers
 * data access, settings, crypto, printing, dictionary, scheduling and synchronization services,
 * most of them as container-wide singletons. Order matters in two places. The settings service is
 * resolved partway through so that a stored directory setting can be fixed into the dictionary
 * repository registration, and the background scheduler is resolved and started as soon as it is
 * registered. Once registration is done, the notify icon service starts, the companies available
 * to the current user are loaded into shared application state, and works are attached to the
 * services already running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using TORDALOR.Repository.KLADR;
using TORDALOR.Utility.Common.Archiving;
using LANBEREL.DictionaryRepository;
using LANBEREL.TalmetraCore;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Bacup;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Implementation;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Implimentation.Content;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.Calendar;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Infrastructure.LogicLayer.Activities;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Infrastructure.LogicLayer.Synchronization;
using LANBEREL.Infrastructure.LogicLayer.Work;
using LANBEREL.Infrastructure.Module.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintTextService;
using LANBEREL.PrintDocuments.PrintVisualService;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Infrastructure.Module
{
    /// <summary>
    /// Module variant that performs all of its infrastructure registrations in InnerInitialize,
    /// using the container held by the base class.
    /// </summary>
    public class InfrastructureLightModule : BaseInfrastructureModule
    {
        /// <summary>
        /// Event aggregator received through the constructor; it is only stored here.
        /// </summary>
        private IEventAggregator _eventAggregator;

        public InfrastructureLightModule(IUnityContainer container, IEventAggregator eventAgregator) : base(container)
        {
            _eventAggregator = eventAgregator;
        }

        /// <summary>
        /// Registers the services, then starts the notify icon, fills the company list and
        /// schedules works. Later steps resolve services registered earlier in this method, so any
        /// registration a step needs must come before that step.
        /// </summary>
        protected override void InnerInitialize()
        {
            // With ContainerControlledLifetimeManager the container creates one facade on first
            // resolve and returns that same instance afterwards.
            _container.RegisterType<IInfrastructureDalFacade, InfrastructureDalFacade>(new ContainerControlledLifetimeManager());

            // No lifetime manager is given, so each resolve builds a new factory.
            _container.RegisterType<IInfrastructureUoWFactory, InfrastructureUoWFactory>();
            _container.RegisterType<IInfrastructureUoWService, InfrastructureUoWService>(new ContainerControlledLifetimeManager());
            // ApplicationState is mapped under two interfaces; FillAvailableCompanies writes to it
            // through IApplicationState.
            _container.RegisterType<IApplicationDataState, ApplicationState>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IApplicationState, ApplicationState>(new ContainerControlledLifetimeManager());

            // Converters are keyed by the setting's target type, so a setting read as
            // IEnumerable<DayOfWeek> goes through DaysOfWeekSettingsConverter.
            var settingsConverters = new Dictionary<Type, object>();
            settingsConverters.Add(typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter());

            // The explicit constructor selects the overload that takes the UoW service, the DAL
            // facade and the converter dictionary. The first two are resolved from the container,
            // and the dictionary is passed as this one object.
            _container.RegisterType<IApplicationSettingsService, ApplicationSettingsService>(
                new ContainerControlledLifetimeManager(),
                new InjectionConstructor(
                    new ResolvedParameter<IInfrastructureUoWService>(),
                    new ResolvedParameter<IInfrastructureDalFacade>(),
                    settingsConverters));

            // Resolved here, before the dictionary repository is registered, because that
            // registration needs a setting value at once. This works only because the UoW service
            // and DAL facade it depends on are registered above.
            IApplicationSettingsService dalSettings = _container.Resolve<IApplicationSettingsService>();
            _container.RegisterType<INotifyIconService, NotifyService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<INotifyIconBuilderFactory, NotifyService>(new ContainerControlledLifetimeManager());
            // The factory is constructed with the resolved settings service.
            _container.RegisterType<IWcfFactory, WcfFactory>(
                new ContainerControlledLifetimeManager(),
                new InjectionConstructor(typeof(IApplicationSettingsService)));
            _container.RegisterType<ICalendarRepository, CalendarRepository>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IInfrastructureNotifyWorksSet, NotifyWorksSet>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IDalBackupManager, DalBackupManager>(new ContainerControlledLifetimeManager());

            _container.RegisterType<ICheckNeedRereleaseCertificate, CheckNeedRereleaseCertificate>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IInfrastructureActivitiesSet, InfrastructureActivitiesSet>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IDocumentImporter<string>, FileDocumentImporter>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IKladrRepository, KladrRepository>(new ContainerControlledLifetimeManager());

            // Unlike RegisterType, this creates the crypto service object immediately, and that
            // one instance is returned for every resolve.
            _container.RegisterInstance<ICryptoService>(new StreamPkcsCryptoService(new WindowsStoreCertificateLocator()));
            _container.RegisterType<IArchiver, Archiver>();


            // Регистраиця сервиса сессии
            _container.RegisterType<IRegisterSessionService, RegisterSessionService>(new ContainerControlledLifetimeManager());

            //фабрика генерации PDF
            _container.RegisterType<IPdfService, PdfService>(new ContainerControlledLifetimeManager(), new InjectionConstructor(typeof(IDictionaryRepository)));

            // An empty InjectionConstructor makes Unity use the parameterless constructor.
            _container.RegisterType<IXsdRepository, XsdRepository>(new ContainerControlledLifetimeManager(), new InjectionConstructor());

            // The "inf:DbRootDir" setting is read only once, here, and fixed as the constructor
            // argument. A later change to the setting does not reach this registration.
            _container.RegisterType<IDictionaryRepository, DictionariesRepository>(
                new ContainerControlledLifetimeManager(),
                new InjectionConstructor(
                    dalSettings.GetSetting<string>("inf:DbRootDir")));

            _container.RegisterType<ISerializableDictionaryService, SerializableDictionaryService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<ICertificateCheckerFactory, CertificateCheckerFactory>(new ContainerControlledLifetimeManager());

            // Фабрика MiddleHost
            _container.RegisterType<IHostContentFactory, HostContentFactory>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IReportingInfoService, ReportingInfoService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<ITalmetraEntitiesFactory, TalmetraEntitiesFactory>(new ContainerControlledLifetimeManager());

            // Registered without a lifetime manager, so each resolve gets a fresh instance.
            _container.RegisterType<ICheckNeedUpdateCsp, CheckNeedUpdateCsp>();

            //factory for create crypto info from certificates
            _container.RegisterType<ICryptInfoFactory, CryptInfoFactory>(new ContainerControlledLifetimeManager());

            //Сервис получения списка просмотренных документов и сохранения новых документов в этот список
            _container.RegisterType<IUserHistoryService, UserHistoryService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IVerifySignService, VerifySignService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<ICertStoreDialogFactory, CertStoreDialogFactory>(new ContainerControlledLifetimeManager());

            _container.RegisterType<ICertificateStoreService, CertificateStoreService>(new ContainerControlledLifetimeManager());

            _container.RegisterType<ICryptoRoutinesService, CryptoRoutinesService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPdfAService, PdfAService>(new ContainerControlledLifetimeManager());

            // Forces the parameterless constructor, as with XsdRepository.
            _container.RegisterType<IPrintVisualService, PrintVisualService>(new ContainerControlledLifetimeManager(), new InjectionConstructor());
            _container.RegisterType<IPrintTextService, PrintTextService>(new ContainerControlledLifetimeManager());

            // Сервис общей печати (выбор типа и вызов подходящего сервиса)
            _container.RegisterType<IPrintFacade, PrintFacade>(new ContainerControlledLifetimeManager());


            // Transient, so each resolve creates a new instance.
            _container.RegisterType<IChooseExchangePackageContentType, ChooseExchangePackageContentType>();

            _container.RegisterType<ICountryRegionsRepository, CountryRegionsRepository>(new ContainerControlledLifetimeManager());

            // Started right after registration. RunBackgroundWorks later resolves this same
            // singleton to schedule works on it.
            _container.RegisterType<IBackgroundScheduler, BackgroundScheduler>(new ContainerControlledLifetimeManager());
            _container.Resolve<IBackgroundScheduler>().Run();


            _container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(new ContainerControlledLifetimeManager());

            // Интерфейс синхронизации
            _container.RegisterType<ISyncService, SyncService>(new ContainerControlledLifetimeManager());

            // DAL for mail exchnage lock
            _container.RegisterType<IMailExchangeLockRepository, MailExchangeLockService>(new ContainerControlledLifetimeManager());

            // DAL for sync lock
            _container.RegisterType<ISyncLockRepository, SyncLockRepository>(new ContainerControlledLifetimeManager());

            // The notify icon service is started before RegistrateWorks adds works to it.
            _container.Resolve<INotifyIconService>().Start(false);

            // Runs after all registrations because it resolves the UoW service, the DAL facade and
            // the application state.
            FillAvailableCompanies();

            RegistrateWorks();
            RunBackgroundWorks();
        }

        /// <summary>
        /// Hands two works from the notify works set to the notify icon service. Both are
        /// singletons, so these are the instances already created during initialization.
        /// </summary>
        private void RegistrateWorks()
        {
            IInfrastructureNotifyWorksSet notifyWorksSet = _container.Resolve<IInfrastructureNotifyWorksSet>();
            INotifyIconService notifyIconService = _container.Resolve<INotifyIconService>();
            notifyIconService.RegisterWork(notifyWorksSet.GetAppUpdateWork);
            notifyIconService.RegisterWork(notifyWorksSet.GetCalendarEventsWork);
        }

        /// <summary>
        /// Passes the scheduler, already running since InnerInitialize, to the three BackWork
        /// methods in a fixed order: backup, connection parameters, then dictionaries.
        /// </summary>
        private void RunBackgroundWorks()
        {
            IBackgroundScheduler backgroundScheduler = _container.Resolve<IBackgroundScheduler>();
            BackWorkRunBackup(backgroundScheduler);
            BackWorkUpdateConnectionParams(backgroundScheduler);
            BackWorkUpdateDictionaries(backgroundScheduler);
        }

        /// <summary>
        /// Stores the companies available to the current user in the application state singleton,
        /// so every consumer of IApplicationState sees the same list.
        /// </summary>
        private void FillAvailableCompanies()
        {
            IInfrastructureUoWService uowService = _container.Resolve<IInfrastructureUoWService>();
            IInfrastructureDalFacade dalFacade = _container.Resolve<IInfrastructureDalFacade>();
            IApplicationState appState = _container.Resolve<IApplicationState>();
            // The scope is opened with the Suppress transaction option and is disposed when the
            // using block ends.
            using (uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                // ToList materializes the result into a new list inside the scope, before the
                // scope is disposed.
                appState.CompaniesAvailableForCurrentUser =
                    dalFacade.Repositories.CompaniesRepository.GetCompaniesAvailableForCurrentUser().ToList();
            }
        }
    }
}
