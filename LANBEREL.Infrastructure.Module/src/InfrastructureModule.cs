/*
 * Bootstraps the infrastructure part of a Prism and Unity desktop application. InnerInitialize
 * fills the container with services, view models and named views, subscribes event handlers,
 * places views into named regions, hands background jobs to a shared scheduler, may run an update
 * check behind the splash screen, and makes sure the current Windows login has a stored user.
 * Container setup runs in a fixed chain: notifier, mode-specific data access, common services,
 * pending actions, startup backup, freeze presenter, then the company list. The demo flag from
 * IVariableResources swaps a few implementations and skips the update check and the background
 * jobs.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using TORDALOR.Repository.KLADR;
using TORDALOR.Utility.Common.Archiving;
using LANBEREL.DictionaryRepository;
using LANBEREL.TalmetraCore;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.FormInfrastructure.FormParams;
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
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.Calendar;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.SplashScreen;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Infrastructure.LogicLayer.Activities;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Infrastructure.LogicLayer.Synchronization;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.EventHandlers;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Infrastructure.Module.Navigation;
using LANBEREL.Infrastructure.Module.Services;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract;
using LANBEREL.PresentationLibrary.UserDialogs;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintTextService;
using LANBEREL.PrintDocuments.PrintVisualService;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.XSD;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LANBEREL.Infrastructure.Module.ViewModels.Settings;

namespace LANBEREL.Infrastructure.Module
{
	/// <summary>
	/// OnDemand = false makes Prism initialize this module during application startup instead of
	/// waiting for an explicit load request, so everything below runs while the splash screen is
	/// up.
	/// </summary>
	[Module(ModuleName = "InfrastructureModule", OnDemand = false)]
	public class InfrastructureModule : BaseInfrastructureModule
	{
		/// <summary>
		/// Used only by RegisterViews, for navigation requests and view-to-region registrations;
		/// nothing else in the module touches regions.
		/// </summary>
		private IRegionManager _regionManager;
		/// <summary>
		/// Used only by ConfigureEventHandling to look up the events that the resolved handlers are
		/// subscribed to.
		/// </summary>
		private IEventAggregator _eventAggregator;
		/// <summary>
		/// Only its IsDemoMode flag is read, and it is read afresh in ConfigureContainer,
		/// RunBackgroundWork and InnerInitialize, so all three must see the same value for the
		/// setup to be consistent.
		/// </summary>
		private IVariableResources _varRes;
		/// <summary>
		/// Set once in the constructor and never changed; when false, RegisterViews is skipped, so
		/// no named views exist in the container and no region receives any view or navigation
		/// request.
		/// </summary>
		private readonly bool _useViewsRegistration;

		/// <summary>Initializes a new instance of <see cref="InfrastructureModule"/>.</summary>
		/// <param name="container">The container.</param>
		/// <param name="regionManager">The region manager.</param>
		/// <param name="eventAgregator">Event Agragator</param>
		/// <param name="varRes">Variable resources</param>
		[InjectionConstructor]
		public InfrastructureModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAgregator, IVariableResources varRes)
			: this (container, regionManager, eventAgregator, varRes, true)
		{
		}

		/// <summary>
		/// The four-argument constructor marked InjectionConstructor is the one Unity calls and it
		/// passes true, so useViewsRegistration can only be false when this constructor is called
		/// directly.
		/// </summary>
		public InfrastructureModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAgregator, IVariableResources varRes, bool useViewsRegistration = true)
			: base(container)
		{
			// The constructor only stores its dependencies; nothing is registered or resolved
			// until InnerInitialize runs.
			_regionManager = regionManager;
			_eventAggregator = eventAgregator;
			_varRes = varRes;
			_useViewsRegistration = useViewsRegistration;
		}

		/// <summary>
		/// Order matters: services must be registered before event handlers resolve them, views
		/// before navigation, and the background scheduler must exist before background work is
		/// queued on it.
		/// </summary>
		protected override void InnerInitialize()
		{
			// ConfigureContainer also runs pending actions and the startup backup, so both of them
			// finish before any event handler is subscribed.
			ConfigureContainer();

			// Handlers subscribed here are live before any view is placed in a region, so events
			// raised while views are being created already reach them.
			ConfigureEventHandling();

			// The five-argument constructor can turn view and region registration off; the
			// container-used constructor always keeps it on.
			if (_useViewsRegistration)
				RegisterViews();

			// Runs after views are registered, so in normal mode the background jobs are handed to
			// the scheduler only once the main regions have their content or navigation requests.
			RunBackgroundWork();

			// The settings service is a singleton, so this is the same instance BackupOnStartup
			// used and the one whose "inf:RunErrorText" value is saved below.
			var settings = _container.Resolve<IApplicationSettingsService>();
			// The error text is cleared on every start in BackupOnStartup; the update check and
			// the startup backup may set it again when they fail.

			// In demo mode the update check is skipped whatever the setting says, and the demo
			// activities set is never asked for an update activity.
			if (!_varRes.IsDemoMode && settings.GetSetting<bool>("inf:AutoUpdateOnStartup"))
			{
				// The activity is taken from the same activities set that supplies the restore and
				// backup activities, in UpdateMode.Update.
				var upgradeActivity = _container.Resolve<IInfrastructureActivitiesSet>()
					.GetAppUpdateActivity(UpdateMode.Update);
				// Blocks startup behind the splash screen until the update activity ends; a
				// failure does not stop startup, its message is only kept in "inf:RunErrorText".
				_container.Resolve<ISplashScreenManager>().WaitWhileProcessActivity(upgradeActivity, ex =>
					{
						// This save replaces any text BackupOnStartup left: if both the backup and
						// the update check fail, only the update message remains.
						settings.SaveSetting("inf:RunErrorText", string.Format("Не удалось проверить обновления ПО ({0})", ex.Message));
					});
				
			}

			// Runs last so the DAL, the user manager and the settings service are all registered;
			// any failure inside is logged and swallowed, so startup goes on.
			AddCurrentUserIfNeed();
        }

		/// <summary>
		/// Resolves the scheduler even when no work will be added; resolving it is harmless since
		/// the singleton was created and started during container setup.
		/// </summary>
		private void RunBackgroundWork()
		{
			// Returns the same singleton instance that ConfigureContainerCommon registered and
			// started.
			var backScheduler = _container.Resolve<IBackgroundScheduler>();
			// In demo mode the scheduler is still resolved, and started by
			// ConfigureContainerCommon, but no background jobs are added to it.
			if (!_varRes.IsDemoMode)
			{
				backScheduler = RunNormalBackgroundWork(backScheduler);
			}
		}

		/// <summary>
		/// All six jobs receive the same started scheduler; the calls run in this order, which is
		/// the order the jobs are handed over.
		/// </summary>
		private IBackgroundScheduler RunNormalBackgroundWork(IBackgroundScheduler backScheduler)
		{
			BackWorkUpdateApplication(backScheduler);
			BackWorkRunBackup(backScheduler);
			BackWorkUpdateConnectionParams(backScheduler);
			BackWorkUpdateDictionaries(backScheduler);
			BackWorkUpdateCounters(backScheduler);
			BackWorkCheckNews(backScheduler);
			return backScheduler;
		}

		/// <summary>
		/// Each step below resolves types registered by the steps before it, so moving a step
		/// earlier can make a resolve fail or pick an unregistered type.
		/// </summary>
		private void ConfigureContainer()
		{
			// Notifier types are registered first because ConfigureContainerCommon resolves
			// INotifyIconService and starts it.
			RegisterNotyfier();

			// The demo and normal branches register the same interfaces with different
			// implementations; anything the common part resolves must be covered by both.
			if (_varRes.IsDemoMode)
				ConfigureContainerDemo();
			else
				ConfigureContainerNormal();

			// Must follow the mode-specific part: ApplicationSettingsService is built with
			// IInfrastructureUoWService and IInfrastructureDalFacade, which only those branches
			// register.
			ConfigureContainerCommon();

			// Pending actions run after every registration above, because they resolve the
			// activities set, DAL facade and UoW service, and before the startup backup so a
			// queued restore is applied first.
			PendingActionProcess();

			// Runs after pending actions, so a backup taken here already reflects any restore just
			// applied.
			BackupOnStartup();

			// Registered only after pending actions and the startup backup, so neither of those
			// can resolve the freeze presenter or indicator.
			ConfigurationFreeze();

			// Needs the DAL registered; the list is copied once into application state, so later
			// changes to company access are not seen until it is filled again.
			FillAvailableCompanies();
		}

		/// <summary>
		/// Services go first because ConfigureContainerServices resolves the settings service and
		/// the application state at once; the view model mappings that follow are not resolved
		/// here.
		/// </summary>
		private void ConfigureContainerCommon()
		{
			// Creates the singleton IApplicationState and IApplicationSettingsService instances on
			// the spot, so their constructor dependencies from the mode-specific branch must
			// already be registered.
			ConfigureContainerServices();

			// Only type mappings are added; no view model is built here, so their order does not
			// matter.
			ConfigureContainerViewModels();
			// NotifyService gets a second singleton registration here, separate from the
			// INotifyIconService one in RegisterNotyfier, so the two interfaces may resolve to
			// different NotifyService objects.
			_container.RegisterType<INotifyIconBuilderFactory, NotifyService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ICheckNeedRereleaseCertificate, CheckNeedRereleaseCertificate>(new ContainerControlledLifetimeManager());
			// No lifetime manager: each resolve builds a new errors-info object, so every view
			// model holds its own.
			_container.RegisterType<IViewModelErrorsInfo, ViewModelErrorsInfo>();

			// Transient, so every resolve of BaseKeepAliveCanCloseContent gets a fresh
			// KeepAliveCanCloseContent.
			_container.RegisterType<BaseKeepAliveCanCloseContent, KeepAliveCanCloseContent>();
			_container.RegisterType<IArchiver, Archiver>();

			// Both activity schedulers are transient, unlike the background scheduler registered
			// next, so every consumer gets its own instance.
			_container.RegisterType<IActivityScheduler<IActivity>, SimpleActivityScheduler>();
			_container.RegisterType<IUpdateActivityScheduler, UpdateActivityScheduler>();
			// A single scheduler instance is registered and started right away; RunBackgroundWork
			// later resolves this same started instance.
			_container.RegisterType<IBackgroundScheduler, BackgroundScheduler>(new ContainerControlledLifetimeManager());
			_container.Resolve<IBackgroundScheduler>().Run();

            // Full namespaces are written out; the type is a singleton shared by every consumer in
            // the container.
            _container.RegisterType<LANBEREL.Infrastructure.Interface.IntermodularInteraction.Repository.IIntermodularInteractionRepository, LANBEREL.Infrastructure.Interface.IntermodularInteraction.Repository.IntermodularInteractionRepository>(new ContainerControlledLifetimeManager());
            

            // Both updater sets are singletons, so every consumer shares one set of updaters.
            _container.RegisterType<IReportingInfoUpdatersSet, ReportingInfoUpdatersSet>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IReportingQueryUpdatersSet, ReportingQueryUpdatersSet>(new ContainerControlledLifetimeManager());

			// The importer is a singleton, so any state it keeps lasts for the whole session.
			_container.RegisterType<ICompanyImporter, CompanyImporter>(new ContainerControlledLifetimeManager());
			// The notify icon service is started during container setup, before views are
			// registered.
			var notifyIconService = _container.Resolve<INotifyIconService>();
			// Resolving here builds the NotifyService singleton registered in RegisterNotyfier,
			// which is why that method must run before this one.
			notifyIconService.Start(true);

			// One dispatcher is shared by every resolver, so page navigation state is kept in a
			// single place.
			_container.RegisterType<IPageNavigationDispatcher, PageNavigationDispatcher>(new ContainerControlledLifetimeManager());

			// The three factories are transient; each resolve gets a new factory object.
			_container.RegisterType<IInfrastructureViewFactory, InfrastructureViewFactory>();

			_container.RegisterType<IFormNameParamsFactory, FormNameParamsFactory>();

			_container.RegisterType<INavigationTreeFactory, NavigationTreeFactory>();

			// Singleton, so every consumer sees the same set of settings views for the module
			// tree.
			_container.RegisterType<IModuleTreeSettingsViewsSet, ModuleTreeSettingsViewsSet>(new ContainerControlledLifetimeManager());

            // Singleton factory shared by every consumer.
            _container.RegisterType<ICryptInfoFactory, CryptInfoFactory>(new ContainerControlledLifetimeManager());

		    // The report and history services are singletons for the whole session.
		    _container.RegisterType<ICreateReportService, CreateReportService>(new ContainerControlledLifetimeManager());

		    _container.RegisterType<IUserHistoryService, UserHistoryService>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// Mappings without a lifetime manager build a new view model on every resolve; the ones
		/// with ContainerControlledLifetimeManager are shared by every consumer.
		/// </summary>
		private void ConfigureContainerViewModels()
		{
			_container.RegisterType<IPassReportingViewModel, PassReportingViewModel>();
			// Singleton, so any view that receives ICalendarViewModel from the container works
			// with this one instance and its state.
			_container.RegisterType<ICalendarViewModel,CalendarViewModel>(new ContainerControlledLifetimeManager());
			_container.RegisterType<INavigationTreeViewModel, NavigationTreeViewModel>();
			// The view model is a singleton while MainRightView is not, so any MainRightView that
			// receives IMainRightViewModel from the container shares this one instance.
			_container.RegisterType<IMainRightViewModel, MainRightViewModel>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IActualReportingViewModel, ActualReportingViewModel>();
			_container.RegisterType<IErrorViewModel, ErrorViewModel>();
			_container.RegisterType<IStartLetterCreationViewModel, StartLetterCreationViewModel>();
			_container.RegisterType<IImportReportViewModel, ImportReportViewModel>();
			_container.RegisterType<ISendClarificationViewModel, SendClarificationViewModel>();
			_container.RegisterType<IImportResultsViewModel, ImportResultsViewModel>();
			_container.RegisterType<IDocumentsListViewModel, DocumentsListViewModel>();
			_container.RegisterType<IMainHeaderActionsViewModel, MainHeaderActionsViewModel>();
			_container.RegisterType<IListDocumentsFilterViewModel, ListDocumentsFilterViewMode>();
			_container.RegisterType<IDirtyDocumentsListFilterFilterViewModel, DirtyDocumentsListFilterFilterViewModel>();
			_container.RegisterType<IVerificationRequestViewModel, VerificationRequestViewModel>();
			_container.RegisterType<IProgressReportViewModel, ProgressReportViewModel>();
			_container.RegisterType<INDSViewModel, NDSViewModel>();
			_container.RegisterType<IOtherTaxesViewModel, OtherTaxesViewModel>();
			_container.RegisterType<ITaxationSystemViewModel, TaxationSystemViewModel>();
			_container.RegisterType<ICompanyReportingSettingsViewModel, CompanyReportingSettingsViewModel>();
			_container.RegisterType<IKeyCarrierViewModel, KeyCarrierViewModel>();
            _container.RegisterType<ICertificateStoreViewModel, CertificateStoreViewModel>();
			_container.RegisterType<IMainCompanyViewModel, MainCompanyViewModel>();
			_container.RegisterType<IEditCompanyViewModel, EditCompanyViewModel>();
			_container.RegisterType<ICompaniesViewModel, CompaniesViewModel>();
			_container.RegisterType<ICompaniesListViewModel, CompaniesListViewModel>();
			_container.RegisterType<ICompaniesFilterViewModel, CompaniesFilterViewModel>();
			_container.RegisterType<ICompaniesMainFilterViewModel, CompaniesMainFilterViewModel>();
			// Registered by concrete type only, so consumers must ask for
			// CompanyCreationTypeViewModel itself rather than an interface.
			_container.RegisterType<CompanyCreationTypeViewModel>();
			_container.RegisterType<ICompanyTypeViewModel, CompanyTypeViewModel>();
			_container.RegisterType<IErrorMessagesViewModel, ErrorMessagesViewModel>();
			_container.RegisterType<INotProcessedMessagesViewModel, NotProcessedMessagesViewModel>();
			_container.RegisterType<ISupportViewModel, SupportViewModel>();
			_container.RegisterType<IMigrationRequestViewModel, MigrationRequestViewModel>();
			_container.RegisterType<IChangesListViewModel, ChangesListViewModel>();
			_container.RegisterType<IStartReportingCreationViewModel, StartReportingCreationViewModel>();
			// The wizard's steps view model is a singleton to match the singleton StepsView; the
			// step view models after it are transient.
			_container.RegisterType<StepsViewModel>(new ContainerControlledLifetimeManager());
			_container.RegisterType<GreetingsStepViewModel>();
			_container.RegisterType<ContractStepViewModel>();
			_container.RegisterType<CreateCertificatesStepViewModel>();
			_container.RegisterType<SendRequestsStepViewModel>();
		    _container.RegisterType<PrintStepViewModel>();
			_container.RegisterType<SetupStepViewModel>();
			_container.RegisterType<IStepsWizardViewModel, StepsWizardViewModel>();
			_container.RegisterType<IChooseCspViewModel, ChooseCspViewModel>();
			_container.RegisterType<IMainCrmRegWizardViewModel, MainCrmRegWizardViewModel>();
			_container.RegisterType<ISettingsViewModel, SettingsViewModel>();
			_container.RegisterType<ISettingsNavigationViewModel, SettingsNavigationViewModel>();
			_container.RegisterType<ICommonSettingsViewModel, CommonSettingsViewModel>();
			_container.RegisterType<INetSettingsViewModel, NetSettingsViewModel>();
            _container.RegisterType<IProgrammInfoViewModel, ProgrammInfoViewModel>();
            _container.RegisterType<IUpdateCenterViewModel, UpdateCenterViewModel>();
            _container.RegisterType<IUpdateCenterUpdatesViewModel, UpdateCenterUpdatesViewModel>();
            _container.RegisterType<IUpdaterProcessDialogViewModel, UpdaterProcessDialogViewModel>();
            _container.RegisterType<IUpdateCenterSettingsViewModel, UpdateCenterSettingsViewModel>();
            _container.RegisterType<IModulesSettingsViewModel, ModulesSettingsViewModel>();
			_container.RegisterType<IUISettingsViewModel, UISettingsViewModel>();
			_container.RegisterType<IUIStructureSettingsViewModel, UIStructureSettingsViewModel>();
			_container.RegisterType<IThemeSettingsViewModel, ThemeSettingsViewModel>();
			_container.RegisterType<ISessionReportsViewModel, SessionReportsViewModel>();
			_container.RegisterType<ISummarySentDocumentsListViewModel, SummarySentDocumentsListViewModel>();
			_container.RegisterType<ILetterToSupportAttachmentsViewModel, LetterToSupportAttachmentsViewModel>();
			_container.RegisterType<IDirtyDocumentsListViewModel, DirtyDocumentsListViewModel>();
			_container.RegisterType<ISyncSettingsViewModel, SyncSettingsViewModel>();
			_container.RegisterType<ICompanySyncViewModel, CompanySyncViewModel>();
			_container.RegisterType<IMainPagesViewModel, MainPagesViewModel>();
			_container.RegisterType<IReportingManagementViewModel, ReportingManagementViewModel>();
			_container.RegisterType<IExternalMigrationSettingsViewModel, ExternalMigrationSettingsViewModel>();
			_container.RegisterType<ICompanyExternalMigrationViewModel, CompanyExternalMigrationViewModel>();
			_container.RegisterType<INoticesViewModel, NoticesViewModel>();
			_container.RegisterType<ICertsExpireDialogViewModel, CertsExpireDialogViewModel>();
			_container.RegisterType<IUpdateCspLissiDialogViewModel,UpdateCspLissiDialogViewModel>();
            _container.RegisterType<IRereleaseCertDialogViewModel, RereleaseCertDialogViewModel>();
            _container.RegisterType<IUpdateCryptoProDialogViewModel, UpdateCryptoProDialogViewModel>();
            _container.RegisterType<IUpdateRcspRequestDialogViewModel, UpdateRcspRequestDialogViewModel>();
            _container.RegisterType<IUpdateCryptoProRequestDialogViewModel, UpdateCryptoProRequestDialogViewModel>();
            _container.RegisterType<IUpdateCertMessageViewModel, UpdateCertMessageViewModel>();
			_container.RegisterType<IImportChooseCompanyViewModel, ImportChooseCompanyViewModel>();
			_container.RegisterType<INavigationTreeSettingsViewModel,NavigationTreeSettingsViewModel>();
			_container.RegisterType<IMigrationSettingsViewModel, MigrationSettingsViewModel>();
            // Transient helpers registered among the view models; each resolve gets a new
            // instance.
            _container.RegisterType<ICheckNeedUpdateCsp, CheckNeedUpdateCsp>();
		    _container.RegisterType<IChooseExchangePackageContentType, ChooseExchangePackageContentType>();
			_container.RegisterType<IChooseSummaryReportFormatViewModel,ChooseSummaryReportFormatViewModel>();
			_container.RegisterType<ISmsConfirmViewModel, SmsConfirmViewModel>();
			_container.RegisterType<IThemeNotifyViewModel, ThemeNotifyViewModel>();
			_container.RegisterType<INewsViewModel, NewsViewModel>();
			_container.RegisterType<ICompanyImportParamsViewModel, CompanyImportParamsViewModel>();
			_container.RegisterType<IUsersListViewModel, UsersListViewModel>();
			_container.RegisterType<IChoosePackageContentViewModel, ChoosePackageContentViewModel>();
		}

		/// <summary>
		/// Registrations here may resolve only what is already registered: the mode-specific branch
		/// and RegisterNotyfier have run, while the rest of ConfigureContainerCommon has not.
		/// </summary>
		private void ConfigureContainerServices()
		{
			_container.RegisterType<IApplicationDataState, ApplicationState>(new ContainerControlledLifetimeManager());
			// Both interfaces map to ApplicationState with their own singleton registrations, so
			// each may get a separate instance; the start height set here is seen only through
			// IApplicationState.
			_container.RegisterType<IApplicationState, ApplicationState>(new ContainerControlledLifetimeManager());
			// Resolving here creates the IApplicationState singleton; FullPrimaryScreenHeight is
			// WPF's height, in device-independent units, of a full-screen window's client area on
			// the primary monitor.
			_container.Resolve<IApplicationState>().WindowStartHeight = SystemParameters.FullPrimaryScreenHeight;

			var convertersOverrides = new Dictionary<Type, object>();
			// Settings of type IEnumerable<DayOfWeek> are stored through this converter instead of
			// the default conversion.
			convertersOverrides.Add(typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter());
			// The explicit InjectionConstructor fixes both resolved dependencies and passes the
			// same converters dictionary object into the service.
			_container.RegisterType<IApplicationSettingsService, ApplicationSettingsService>(new ContainerControlledLifetimeManager(),
				new InjectionConstructor(new ResolvedParameter<IInfrastructureUoWService>(), new ResolvedParameter<IInfrastructureDalFacade>(), convertersOverrides));

			// Resolved here because the dictionary repository below takes the database root folder
			// as a constructor value read at registration time; changing "inf:DbRootDir" later
			// does not move an existing repository.
			var applicationSettingsService = _container.Resolve<IApplicationSettingsService>();
			// Singleton, so every consumer of IUpdateRequestService shares one instance.
			_container.RegisterType<IUpdateRequestService, UpdateRequestService>(new ContainerControlledLifetimeManager());
			
            // Calendar repository and global commands are singletons shared by every consumer.
            _container.RegisterType<ICalendarRepository, CalendarRepository>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IGlobalCommands, GlobalCommands>(new ContainerControlledLifetimeManager());
			
			// Full namespaces are written out for both the interface and the class.
			_container.RegisterType<Interface.DocumentExport.IDocumentExporterSet, LogicLayer.DocumentExport.DocumentExporterSet>(new ContainerControlledLifetimeManager());

			// Placed between the settings service and the dictionary repository; only
			// registrations happen inside, so the later IDictionaryRepository mapping is still in
			// place before anything resolves IPdfService.
			ConfigureContainerServicesHeavy();

            // Singleton validator shared by every consumer.
            _container.RegisterType<IUschSchematronValidator, UschSchematronValidator>(new ContainerControlledLifetimeManager());

            // Resolved first in PendingActionProcess, which runs after this whole registration
            // chain.
            _container.RegisterType<IPendingActionsService, PendingActionsService>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IDictionaryRepository, DictionariesRepository>(new ContainerControlledLifetimeManager(),
				new InjectionConstructor(applicationSettingsService.GetSetting<string>("inf:DbRootDir")));
			// The dictionary view model factory is a singleton; it is registered right after the
			// repository it sits beside.
			_container.RegisterType<IDictionaryViewModelFactory, DictionaryViewModelFactory>(new ContainerControlledLifetimeManager());

			// The address, region and entity repositories and the tree node service are singletons
			// for the session.
			_container.RegisterType<IKladrRepository, KladrRepository>(new ContainerControlledLifetimeManager());
			_container.RegisterType<ICountryRegionsRepository, CountryRegionsRepository>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ITalmetraEntitiesFactory, TalmetraEntitiesFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<ITreeViewNodeService, TreeViewNodeService>(new ContainerControlledLifetimeManager());

			// Reporting info, CSP update and PDF/A services are singletons.
			_container.RegisterType<IReportingInfoService, ReportingInfoService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IUpdateCspServise, UpdateCspServise>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPdfAService, PdfAService>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// Registers signing, printing, certificate, validation and identifier-factory services;
		/// every mapping here is a singleton except IUserManager.
		/// </summary>
		private void ConfigureContainerServicesHeavy()
		{
			// Singleton session service shared by every consumer.
			_container.RegisterType<IRegisterSessionService, RegisterSessionService>(new ContainerControlledLifetimeManager());
			// PdfService is built with the IDictionaryRepository constructor, so
			// IDictionaryRepository must be registered before the first resolve of IPdfService.
			_container.RegisterType<IPdfService, PdfService>(new ContainerControlledLifetimeManager(),
				new InjectionConstructor(typeof(IDictionaryRepository)));

			// Singleton text printing service.
			_container.RegisterType<IPrintTextService, PrintTextService>(new ContainerControlledLifetimeManager());

            // The print facade is a singleton shared by every consumer.
            _container.RegisterType<IPrintFacade, PrintFacade>(new ContainerControlledLifetimeManager());
			// The empty InjectionConstructor makes Unity use PrintVisualService's parameterless
			// constructor.
			_container.RegisterType<IPrintVisualService, PrintVisualService>(new ContainerControlledLifetimeManager(), new InjectionConstructor());
			// A single crypto service instance is created here at registration, not on first use.
			_container.RegisterInstance<ICryptoService>(new StreamPkcsCryptoService(new WindowsStoreCertificateLocator()));
			// Validation and error-handling services are singletons; the error handler is resolved
			// and subscribed in ConfigureEventHandling.
			_container.RegisterType<IXmlValidationByXsdService, XmlValidationByXsdService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IErrorsHandlerService, ErrorsHandlerService>(new ContainerControlledLifetimeManager());
			// One singleton factory for each of the three identifier kinds.
			_container.RegisterType<IInnFactory, InnFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IOgrnFactory, OgrnFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IOkpoFactory, OkpoFactory>(new ContainerControlledLifetimeManager());
			// Singleton helpers for shell execution, serializable dictionaries and hosted content.
			_container.RegisterType<IShellExecuteHelper, ShellExecuteHelper>(new ContainerControlledLifetimeManager());
			_container.RegisterType<ISerializableDictionaryService, SerializableDictionaryService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IHostContentFactory, HostContentFactory>(new ContainerControlledLifetimeManager());
			// The certificate and error-list view factories are singletons.
			_container.RegisterType<ICertStoreDialogFactory, CertStoreDialogFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IHiddenErrorListViewFactory, HiddenErrorListViewFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IErrorListViewFactory, ErrorListViewFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<INotProcessedListViewFactory, NotProcessedListViewFactory>(new ContainerControlledLifetimeManager());
			// The certificate store, key carrier and crypto routine services are singletons shared
			// by every consumer.
			_container.RegisterType<ICertificateStoreService, CertificateStoreService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IKeyCarrierService, KeyCarrierService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<ICryptoRoutinesService, CryptoRoutinesService>(new ContainerControlledLifetimeManager());
			// The empty InjectionConstructor makes Unity use XsdRepository's parameterless
			// constructor.
			_container.RegisterType<IXsdRepository, XsdRepository>(new ContainerControlledLifetimeManager(), new InjectionConstructor());
			// Singleton certificate checker factory.
			_container.RegisterType<ICertificateCheckerFactory, CertificateCheckerFactory>(new ContainerControlledLifetimeManager());
			// Registered under the closed generic IDocumentImporter<string>, so only that exact
			// type argument resolves to FileDocumentImporter.
			_container.RegisterType<IDocumentImporter<string>, FileDocumentImporter>(new ContainerControlledLifetimeManager());
            // Singleton signature verification service.
            _container.RegisterType<IVerifySignService, VerifySignService>(new ContainerControlledLifetimeManager());
			// Not a singleton: each resolve of IUserManager gives a new instance.
			_container.RegisterType<IUserManager, UserManager>();
		}

		/// <summary>
		/// Registers the data access facade, unit-of-work types, backup manager, synchronization
		/// client and activities set for normal (non-demo) mode.
		/// </summary>
		private void ConfigureContainerNormal()
		{
			// The facade is a singleton, so the settings service, pending actions and company
			// lookup all work through the same facade instance.
			_container.RegisterType<IInfrastructureDalFacade, InfrastructureDalFacade>(new ContainerControlledLifetimeManager());

			// The factory is transient while the unit-of-work service built on it is a singleton.
			_container.RegisterType<IInfrastructureUoWFactory, DAL.Implimentation.Content.UoWFactory.InfrastructureUoWFactory>();
			_container.RegisterType<IInfrastructureUoWService, InfrastructureUoWService>(new ContainerControlledLifetimeManager());
			// Singleton backup manager.
			_container.RegisterType<IDalBackupManager, DalBackupManager>(new ContainerControlledLifetimeManager());

			// Only this branch registers ISynchronizationClientFactory; the demo branch does not.
			_container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<ISyncService, SyncService>(new ContainerControlledLifetimeManager());

			// The three lock and migration singletons sit in a separate method; the demo branch
			// registers the first two the same way and a demo migration service instead of the
			// third.
			ConfigureContainerHeavy();

			// The activities set is a singleton and supplies the restore, backup and update
			// activities used during startup.
			_container.RegisterType<IInfrastructureActivitiesSet, InfrastructureActivitiesSet>(new ContainerControlledLifetimeManager());
			// Transient: each resolve of ICertificateBoxFactory gets a new CertificateBoxFactory.
			_container.RegisterType<ICertificateBoxFactory, CertificateBoxFactory>();

			// The WcfFactory constructor taking the settings service is chosen explicitly.
			_container.RegisterType<IWcfFactory, WcfFactory>(new ContainerControlledLifetimeManager(),
				new InjectionConstructor(typeof (IApplicationSettingsService)));
		}

		/// <summary>
		/// All three registrations here are singletons.
		/// </summary>
		private void ConfigureContainerHeavy()
		{
			// Singleton lock repositories for mail exchange and synchronization.
			_container.RegisterType<IMailExchangeLockRepository, MailExchangeLockService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<ISyncLockRepository, SyncLockRepository>(new ContainerControlledLifetimeManager());
			// Singleton; RegisterViews reads its NeedMigration flag to choose the first page.
			_container.RegisterType<IMigrationService, MigrationService>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// Must register every interface the common part resolves during setup, since
		/// ConfigureContainerCommon, PendingActionProcess and BackupOnStartup run the same way in
		/// both modes.
		/// </summary>
		private void ConfigureContainerDemo()
		{
			// The demo DAL and logic assemblies are not part of this build: demo mode registers the
			// normal implementations, except for migration and certificate boxes.
			_container.RegisterType<IInfrastructureDalFacade, InfrastructureDalFacade>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IInfrastructureUoWFactory, DAL.Implimentation.Content.UoWFactory.InfrastructureUoWFactory>();
			_container.RegisterType<IInfrastructureUoWService, InfrastructureUoWService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IDalBackupManager, DalBackupManager>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IMailExchangeLockRepository, MailExchangeLockService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<ISyncLockRepository, SyncLockRepository>(new ContainerControlledLifetimeManager());
			// The demo migration service replaces MigrationService; RegisterViews reads
			// NeedMigration from whichever one is registered.
			_container.RegisterType<IMigrationService, MigrationServiceDemo>(new ContainerControlledLifetimeManager());
			_container.RegisterType<ISyncService, SyncService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IInfrastructureActivitiesSet, InfrastructureActivitiesSet>(new ContainerControlledLifetimeManager());
			// Transient demo certificate box factory in place of CertificateBoxFactory.
			_container.RegisterType<ICertificateBoxFactory, Module.Services.CertificateBoxDemoFactory>();
			// Unlike the normal branch, no constructor is named, so Unity picks WcfFactory's
			// constructor by its own rule: the one marked for injection, otherwise the one with
			// most parameters.
			_container.RegisterType<IWcfFactory, WcfFactory>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// Runs after pending actions and the startup backup, so neither of them can resolve the
		/// freeze presenter or indicator.
		/// </summary>
		private void ConfigurationFreeze()
		{
			// One class serves two interfaces through two separate singleton registrations.
			_container.RegisterType<IUIThreadSeparatedPresenter,UIThreadSeparatedPresenter>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IUIFreezeIndicator, UIThreadSeparatedPresenter>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// The UI:* settings are read once here, so a region left out because its setting is false
		/// stays empty until RegisterViews runs again.
		/// </summary>
		private void RegisterViews()
		{
			// The same singleton settings service used throughout startup.
			var applicationSettingsService = _container.Resolve<IApplicationSettingsService>();

			// Views are registered as object under a name because Prism's Unity-based navigation
			// resolves the navigation target as object with the requested view name.
			_container.RegisterType<object, MainView>(ViewNames.MainView);
			_container.RegisterType<object, MainPagesView>(ViewNames.MainPagesView);
			_container.RegisterType<object, MainLeftView>(CommonViewNames.MainLeftView);
			_container.RegisterType<object, StaticContentView>(ViewNames.StaticContentView);
			_container.RegisterType<object, ContentView>(CommonViewNames.ContentView);
			_container.RegisterType<object, CenterRegionsView>(ViewNames.CenterRegionsView);
			_container.RegisterType<object, MainRightView>(ViewNames.MainRightView);
			_container.RegisterType<object, PassReportingView>(ViewNames.PassReportingView);
			_container.RegisterType<object, CalendarView>(ViewNames.CalendarView);
			_container.RegisterType<object, ActualReportingView>(ViewNames.ActualReportingView);
			_container.RegisterType<object, ListDocumentsView>(CommonViewNames.ListDocumentsView);
			_container.RegisterType<object, ListDocumentsFilterView>(ViewNames.ListDocumentsFilterView);
			_container.RegisterType<object, DirtyDocumentsListFilterView>(ViewNames.DirtyDocumentsListFilterView);
			_container.RegisterType<object, NavigationTreeView>(CommonViewNames.NavigationTreeView);
			_container.RegisterType<object, ErrorView>(ViewNames.ErrorView);
			_container.RegisterType<object, StartReportingCreationView>(ViewNames.StartReportingCreationView);
			_container.RegisterType<object, SettingsView>(ViewNames.SettingsView);
			_container.RegisterType<object, SettingsNavigationView>(ViewNames.SettingsNavigationView);
			_container.RegisterType<object, CommonSettingsView>(ViewNames.CommonSettingsView);
			_container.RegisterType<object, NetSettingsView>(ViewNames.NetSettingsView);
			_container.RegisterType<object, ProgrammInfoView>(ViewNames.ProgrammInfoView);
			_container.RegisterType<object, UpdateCenterView>(ViewNames.UpdateCenterView);
            _container.RegisterType<object, UpdateCenterUpdatesView>(ViewNames.UpdateCenterUpdatesView);
            _container.RegisterType<object, UpdaterProcessDialogView>(ViewNames.UpdaterProccesDialogView);
            _container.RegisterType<object, UpdateCenterSettingsView>(ViewNames.UpdateCenterSettingsView);
            _container.RegisterType<object, ModulesSettingsView>(ViewNames.ModulesSettingsView);
			_container.RegisterType<object, SessionReportsView>(ViewNames.SessionReportsView);
			_container.RegisterType<object, SummarySentDocumentsListView>(ViewNames.SummarySentDocumentsListView);
			_container.RegisterType<object, StartLetterCreationView>(ViewNames.StartLetterCreationView);
			_container.RegisterType<object, ProgressReportView>(CommonViewNames.ProgressReportView);
			_container.RegisterType<object, ImportReportView>(ViewNames.ImportReportView);
			_container.RegisterType<object, SendClarificationView>(ViewNames.SendClarificationView);
			_container.RegisterType<object, ImportResultsView>(ViewNames.ImportResultsView);
			_container.RegisterType<object, MainHeaderActionsView>(ViewNames.MainHeaderActionsView);
			_container.RegisterType<object, VerificationRequestView>(ViewNames.VerificationRequestView);
			_container.RegisterType<object, TaxationSystemView>(ViewNames.TaxationSystemView);
			_container.RegisterType<object, NDSView>(ViewNames.NDSView);
			_container.RegisterType<object, OtherTaxesView>(ViewNames.OtherTaxesView);
			// Registered as singletons, so every navigation to these view names reuses one view
			// instance with its state.
			_container.RegisterType<object, CompanyReportingSettingsView>(ViewNames.CompanyReportingSettingsView, new ContainerControlledLifetimeManager());
			_container.RegisterType<object, KeyCarrierView>(ViewNames.KeyCarrierView);
			_container.RegisterType<object, CompaniesView>(ViewNames.CompaniesView);
			_container.RegisterType<object, MainCompanyView>(ViewNames.MainCompanyView);
			_container.RegisterType<object, EditCompanyView>(ViewNames.EditCompanyView);
			_container.RegisterType<object, CompaniesListView>(ViewNames.CompaniesListView);
			_container.RegisterType<object, CompaniesFilterView>(ViewNames.CompaniesFilterView);
			_container.RegisterType<object, CompanyCreationTypeView>(ViewNames.CompanyCreationTypeView);
			_container.RegisterType<object, CompanyTypeView>(ViewNames.CompanyTypeView);
			_container.RegisterType<object, ChangesListView>(ViewNames.ChangesListView);
			// The wizard's host view is a singleton, as is its StepsViewModel, while each step
			// view is transient.
			_container.RegisterType<object, StepsView>(ViewNames.CrmRegWizardWithContract_StepsView, new ContainerControlledLifetimeManager());
			_container.RegisterType<object, GreetingsStepView>(ViewNames.CrmRegWizardWithContract_GreetingsStepView);
			_container.RegisterType<object, ContractStepView>(ViewNames.CrmRegWizardWithContract_ContractStepView);
			_container.RegisterType<object, CreateCertificatesStepView>(ViewNames.CrmRegWizardWithContract_CreateCertificatesStepView);
			_container.RegisterType<object, SendRequestsStepView>(ViewNames.CrmRegWizardWithContract_SendRequestsStepView);
			_container.RegisterType<object, PrintStepView>(ViewNames.CrmRegWizardWithContract_PrintStepView);
			_container.RegisterType<object, SetupStepView>(ViewNames.CrmRegWizardWithContract_SetupStepView);
			_container.RegisterType<object, StepsWizardView>(ViewNames.StepsWizardView);
			_container.RegisterType<object, MainCrmRegWizardView>(ViewNames.MainCrmRegWizardView);
			_container.RegisterType<object, DirtyDocumentsListView>(CommonViewNames.DirtyDocumentsListView);
			_container.RegisterType<object, SyncSettingsView>(ViewNames.SyncSettingsView);
			_container.RegisterType<object, CompanySyncView>(ViewNames.CompanySyncView);
			_container.RegisterType<object, CompanyExternalMigrationView>(ViewNames.CompanyExternalMigrationView);
			_container.RegisterType<object, ExternalMigrationSettingsView>(ViewNames.ExternalMigrationSettingsView);
			_container.RegisterType<object, ErrorMessagesView>(CommonViewNames.ErrorMessagesView);
			_container.RegisterType<object, ChooseCspView>(ViewNames.ChooseCspView);
			_container.RegisterType<object, SupportView>(ViewNames.SupportView);
			_container.RegisterType<object, LetterToSupportAttachmentsView>(ViewNames.LetterToSupportAttachmentsView);
			_container.RegisterType<object, MainReportingPageView>(ViewNames.MainReportingPageView);
			_container.RegisterType<object, ReportingManagementView>(CommonViewNames.ReportingManagementView);
			_container.RegisterType<object, ImportChooseCompanyView>(ViewNames.ImportChooseCompanyView);
			_container.RegisterType<object, NavigationTreeSettingsView>(ViewNames.NavigationTreeSettingsView);
			_container.RegisterType<object, MigrationSettingsView>(ViewNames.MigrationSettingsView);
			_container.RegisterType<object, UpdateCspLissiDialogView>(ViewNames.UpdateCspLissiDialogView);
            _container.RegisterType<object, RereleaseCertDialogView>(ViewNames.RereleaseCertDialogView);
            _container.RegisterType<object, UpdateCryptoProDialogView>(ViewNames.UpdateCryptoProDialogView);
            _container.RegisterType<object, UpdateCryptoProRequestDialogView>(ViewNames.UpdateCryptoProRequestDialogView);
            _container.RegisterType<object, UpdateRcspRequestDialogView>(ViewNames.UpdateRcspRequestDialogView);
			_container.RegisterType<object, ChooseSummaryReportFormatView>(CommonViewNames.ChooseSummaryReportFormatView);
			_container.RegisterType<object, UISettingsView>(ViewNames.UISettingsView);
			_container.RegisterType<object, UIStructureSettingsView>(ViewNames.UIStructureSettingsView);
			_container.RegisterType<object, ThemeSettingsView>(ViewNames.ThemeSettingsView);
			_container.RegisterType<object, SmsConfirmView>(ViewNames.SmsConfirmView);
			_container.RegisterType<object, NewsView>(ViewNames.NewsView);
			// Another singleton view: every navigation to this name reuses one instance with its
			// state.
			_container.RegisterType<object, CompanyImportParamsView>(ViewNames.CompanyImportParamsView, new ContainerControlledLifetimeManager());
			_container.RegisterType<object, ChoosePackageContentView>(ViewNames.ChoosePackageContentView);
			// Registered through the RegisterView extension instead of a named object registration
			// like the views above.
			_container.RegisterView<UsersListView>();


			// When a migration is pending, only the migration request view is shown in the main
			// region and the splash is closed here, since the main pages are not navigated to.
			if (_container.Resolve<IMigrationService>().NeedMigration)
			{
				// MigrationRequestView is resolved by its concrete type and added directly; it has
				// no named registration above.
				_regionManager.AddToRegion("inf:MainRegion",
												  _container.Resolve<MigrationRequestView>());
				//Закрываем SplashScreen
				_container.Resolve<ISplashScreenManager>().CloseSplash();
			}
			else
			{
				// Navigation by name relies on the named object registrations above; MainPagesView
				// goes to the main region and MainView to the general page region.
				_regionManager.RequestNavigate("inf:MainRegion", ViewNames.MainPagesView);
				_regionManager.RequestNavigate("inf:GeneralPageRegion", ViewNames.MainView);
				//Инициализация почты в окне
				_regionManager.RegisterViewWithRegion("inf:MainMailRegion",
													  () => _container.Resolve<MainHeaderActionsView>());
			}

			//Компании
			_regionManager.RequestNavigate("inf:CompaniespageRegion", ViewNames.MainCompanyView);

			// RegisterViewWithRegion stores the factory; Prism calls it when a region with that
			// name is created, so these views are built lazily.
			_regionManager.RegisterViewWithRegion("inf:LeftPanelRegion",
												  () => _container.Resolve<MainLeftView>());
			_regionManager.RegisterViewWithRegion("inf:MainPanelRegion",
												  () => _container.Resolve<StaticContentView>());
			

			// The center regions view is placed in the static content panel region.
			_regionManager.RegisterViewWithRegion("inf:StaticContentPanelRegion",
															() => _container.Resolve<CenterRegionsView>());
			//Транзакции и календарь
			if (applicationSettingsService.GetSetting<bool>("UI:MainPage.IsShowTransactions") ||
				applicationSettingsService.GetSetting<bool>("UI:MainPage.IsShowCounters"))
				_regionManager.RegisterViewWithRegion("inf:StaticRightPanelRegion", CreateMainRightView);

			// The expand panel always gets its own MainRightView, whatever the two flags say.
			_regionManager.RegisterViewWithRegion("inf:ExpandPanelRegion", CreateMainRightView);


			// Registered unconditionally, unlike the calendar, companies and actual reporting
			// regions below.
			_regionManager.RegisterViewWithRegion("inf:PassReportingRegion",
													  () => _container.Resolve<PassReportingView>());

			// The calendar region gets a view only when its UI setting is true at this moment.
			if (applicationSettingsService.GetSetting<bool>("UI:MainPage.IsShowCalendar"))
				_regionManager.RegisterViewWithRegion("inf:CalendarRegion",
													  () => _container.Resolve<CalendarView>());

			// Each of these two main-page regions also gets its view only when its own UI setting
			// is true.
			if (applicationSettingsService.GetSetting<bool>("UI:MainPage.IsShowCompanies"))
				_regionManager.RegisterViewWithRegion("inf:CompaniesRegion",
													  () => _container.Resolve<CompaniesView>());
			if (applicationSettingsService.GetSetting<bool>("UI:MainPage.IsShowActualReporting"))
				_regionManager.RegisterViewWithRegion("inf:ActualReportingRegion",
													  () => _container.Resolve<ActualReportingView>());

			// Registered by type rather than by factory, so Prism creates NotifyView itself when
			// the region appears.
			_regionManager.RegisterViewWithRegion("inf:NotifyRegion", typeof (NotifyView));

			// Registered unconditionally.
			_regionManager.RegisterViewWithRegion("inf:CompanyExternalMigrationRegion",
												  () => _container.Resolve<CompanyExternalMigrationView>());

			//инициализация заморозки
			_regionManager.RegisterViewWithRegion("inf:FreezeRegion", () => _container.Resolve<UiThreadSeparatedView>());
			
			// The settings page, its navigation panel and its content area each get their own
			// view.
			_regionManager.RegisterViewWithRegion("inf:SettingsPageRegion",
												  () => _container.Resolve<SettingsView>());

			_regionManager.RegisterViewWithRegion("inf:SettingsNavigationRegion",
												  () => _container.Resolve<SettingsNavigationView>());


			// CommonSettingsView is the view first placed in the settings content region.
			_regionManager.RegisterViewWithRegion("inf:SettingsContentRegion",
												  () => _container.Resolve<CommonSettingsView>());

			// The update center region starts with the updates list view.
			_regionManager.RegisterViewWithRegion("inf:UpdateCenterRegion",
												  () => _container.Resolve<UpdateCenterUpdatesView>());

			// The company desktop starts with the companies list; the filter regions below get
			// their own views.
			_regionManager.RegisterViewWithRegion("inf:CompanyDesktopRegion",
												  () => _container.Resolve<CompaniesListView>());

			_regionManager.RegisterViewWithRegion("inf:CompaniesFilterRegion",
												  () => _container.Resolve<CompaniesFilterView>());

			_regionManager.RegisterViewWithRegion("inf:CompaniesMainFilterRegion",
												  () => _container.Resolve<CompaniesMainFilterView>());

			// The three taxation-related regions each get one view.
			_regionManager.RegisterViewWithRegion("inf:CompaniesTaxationSystemRegion",
												  () => _container.Resolve<TaxationSystemView>());

			_regionManager.RegisterViewWithRegion("inf:CompaniesNDSRegion",
												  () => _container.Resolve<NDSView>());

			_regionManager.RegisterViewWithRegion("inf:CompaniesOtherRegion",
												  () => _container.Resolve<OtherTaxesView>());

			//Отчетность, страницы
			_regionManager.RegisterViewWithRegion("inf:ReportingPageRegion",
												  () => _container.Resolve<MainReportingPageView>());

			// The navigation tree is placed in the reporting connections navigation region.
			_regionManager.RegisterViewWithRegion("inf:ReportingConnectionsNavigationRegion",
												  () => _container.Resolve<NavigationTreeView>());

			// The documents list is placed in the reporting content panel only when its UI setting
			// is true.
			if (applicationSettingsService.GetSetting<bool>("UI:ReportingPage.IsShowDocumentsList"))
				_regionManager.RegisterViewWithRegion("inf:ReportingContentPanelRegion",
													  () => _container.Resolve<ListDocumentsView>());

			// The two filter regions are always registered, even when the documents list is left
			// out.
			_regionManager.RegisterViewWithRegion("inf:DocumentsListFilterRegion",
											() => _container.Resolve<ListDocumentsFilterView>());

			_regionManager.RegisterViewWithRegion("inf:DirtyDocumentsListFilterRegion",
											() => _container.Resolve<DirtyDocumentsListFilterFilterView>());

			// Region name used as it stands.
			_regionManager.RegisterViewWithRegion("inf:REPORTING_MANAGEMENT_REGION",
											() => _container.Resolve<ReportingManagementView>());
		}

		/// <summary>
		/// Handlers are resolved from the container, so the services they depend on must already be
		/// registered; this is why ConfigureContainer runs first.
		/// </summary>
		private void ConfigureEventHandling()
		{
			// Обработчик ошибки приложения
			_eventAggregator.GetEvent<ApplicationErrorEvent>().Subscribe(_container.Resolve<ApplicationErrorEventHandler>(), ThreadOption.UIThread);

			// Обработчик ошибки на приложении
			_eventAggregator.GetEvent<DocumentErrorEvent>().Subscribe(_container.Resolve<DocumentErrorEventHandler>(), ThreadOption.UIThread);

			// Обработчик получения информации об отчетности
			_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Subscribe(_container.Resolve<RequestReportingInfoHandler>());

            // Like the handlers above it, subscribed with Prism's default thread option, so the
            // handler runs on the thread that publishes the event.
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Subscribe(_container.Resolve<TreesCountersChangedEventHandler>());
			
			// The error handler service is a singleton; calling Subscribe hooks it up once during
			// startup.
			var errorHandler = _container.Resolve<IErrorsHandlerService>();
			errorHandler.Subscribe();

            // Each handler below is resolved from the container, so its constructor dependencies
            // must already be registered.
            _eventAggregator.GetEvent<UpdateActivityReqeustEvent>().Subscribe(_container.Resolve<UpdateActivityReqeustEventHandler>());

			_eventAggregator.GetEvent<RequestTaxationSystemEvent>().Subscribe(_container.Resolve<RequestTaxationSystemEventHandler>());

			_eventAggregator.GetEvent<MainPagesLoadedEvent>().Subscribe(_container.Resolve<MainPagesLoadedEventHandler>());

			_eventAggregator.GetEvent<BootstrapperModulesInitializedEvent>().Subscribe(_container.Resolve<BootstrapperModulesInitializedEventHandler>());

			_eventAggregator.GetEvent<ShellViewClosingEvent>().Subscribe(_container.Resolve<ShellViewClosingEventHandler>());

			_eventAggregator.GetEvent<ShellLoadedEvent>().Subscribe(_container.Resolve<ShellLoadedEventHandler>());

            _eventAggregator.GetEvent<ShowDocumentUserEvent>().Subscribe(_container.Resolve<ShowDocumentUserEventHandler>());
		}

		/// <summary>
		/// Resolves the named MainRightView registration; the view is not a singleton, so each
		/// region using this factory gets its own instance.
		/// </summary>
		private object CreateMainRightView()
		{
			// Resolves by the same name used in RegisterViews, so this factory works only when
			// view registration ran.
			return _container.Resolve<MainRightView>(ViewNames.MainRightView);
		}

		/// <summary>
		/// Both NotifyObserver mappings are separate singleton registrations, so IShowTip and
		/// INotifyObserver may resolve to different NotifyObserver objects.
		/// </summary>
		private void RegisterNotyfier()
		{
			// Registered before the mode-specific part and ConfigureContainerCommon, which
			// resolves INotifyIconService and starts it.
			_container.RegisterType<INotifyIconService, NotifyService>(new ContainerControlledLifetimeManager());
			// The notify view model is a singleton shared by every consumer.
			_container.RegisterType<INotifyViewModel, Module.Views.InfrastructureNotifyViewModel>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IShowTip, NotifyObserver>(new ContainerControlledLifetimeManager());
			_container.RegisterType<INotifyObserver, NotifyObserver>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// Runs inside ConfigureContainer, before views and event handlers, so any backup happens
		/// while only the splash screen is up.
		/// </summary>
		private void BackupOnStartup()
		{
			// Same singleton settings service used later in InnerInitialize.
			var appSetting = _container.Resolve<IApplicationSettingsService>();
			appSetting.SaveSetting("inf:RunErrorText", string.Empty);
			// Both flags are read from stored settings each start; with CreateBackupOnAppStart
			// true and UseFileStore false no backup is made.
			var createBackupOnAppStart = appSetting.GetSetting<bool>("inf:CreateBackupOnAppStart");
			var useFileStore = appSetting.GetSetting<bool>("inf:UseFileStore");

			// The non-short-circuit & reads both settings; a backup is made only when both are
			// true.
			if (createBackupOnAppStart & useFileStore)
			{
				// The backup activity comes from the singleton activities set and is run behind
				// the splash screen, which blocks until it ends.
				var backupActiviy = _container.Resolve<IInfrastructureActivitiesSet>().GetBackupActivity();
				_container.Resolve<ISplashScreenManager>().WaitWhileProcessActivity(backupActiviy,
					(ex) =>
						{
							// Like the update check, a failed backup does not stop startup and
							// leaves its message in "inf:RunErrorText".
							appSetting.SaveSetting("inf:RunErrorText", string.Format("Не удалось восстановить резервную копию ({0})", ex.Message));
						});
			}
		}

		#region PendingActions

		/// <summary>
		/// ReportProgress shows the status text once before any pending work; restore actions are
		/// handled before every other kind.
		/// </summary>
		private void PendingActionProcess()
		{
			ReportProgress("Выполнение ожидающих операций...");
			// The five dependencies are resolved up front, so all of them must be registered by
			// both the normal and the demo branch.
			var pendingActionsService = _container.Resolve<IPendingActionsService>();
			var activitiestSet = _container.Resolve<IInfrastructureActivitiesSet>();
			var logger = _container.Resolve<ILoggerFacade>();
			var uowService = _container.Resolve<IInfrastructureUoWService>();
			var facade = _container.Resolve<IInfrastructureDalFacade>();

			// Only RestoreBackup entries are read here; for them Params is passed straight on to
			// the restore activity.
			var actionsBackupRestore = pendingActionsService.GetActionInfoByType(PendingActionType.RestoreBackup);
			foreach (var actionInfo in actionsBackupRestore)
			{
				// The action is removed before the restore runs, so a restore that fails or aborts
				// the process is not attempted again on the next start.
				pendingActionsService.RemoveAction(actionInfo);

				// When several restores are queued, each runs in turn in the order returned, one
				// after another.
				var activitiy = activitiestSet.GetRestoreBackupActivity(actionInfo.Params, false);
                // Runs the restore activity before the loop moves on to the next queued restore.
                ExecuteActivity(activitiy);
			}

			// ActionByParams and ActionByParamsSynch entries are handled the same way here; Union
			// also drops duplicates by the action info's equality, and ToArray takes a snapshot
			// because RemoveAction is called inside the loop.
			var actions = pendingActionsService.GetActionInfoByType(PendingActionType.ActionByParams)
				.Union(pendingActionsService.GetActionInfoByType(PendingActionType.ActionByParamsSynch)).ToArray();
			// For these entries Params holds the ExecutableActionType to run.
			foreach (var actionInfo in actions)
			{
				var actionType = actionInfo.Params;
				// Action types not listed in this switch are left in the pending store untouched
				// and come up again on every start.
				switch (actionType)
				{
					// The move is done once and the entry removed whatever the outcome.
					case ExecutableActionType.MoveSonoDictionary:
						try
						{
							// Built from the executing assembly's CodeBase, a "file:" URI, by
							// cutting a fixed prefix off the directory part; the result is the Tax
							// subfolder of the dictionaries folder beside the program, and
							// SONO.xml is moved from there into the dictionaries folder under the
							// database root.
							var path = Path.Combine(Path.Combine(
								Path.Combine(
									Path.GetDirectoryName(
										Assembly.GetExecutingAssembly().CodeBase).
										Substring("file:\\".Length),
									DictionaryRepository.Properties.Settings.Default.DictionariesFolderName),
								"Tax"), "SONO.xml");

							// The destination root comes from the DAL assembly's default settings,
							// not from the "inf:DbRootDir" value held by the settings service.
							var pathNew = Path.Combine(Path.Combine(Infrastructure.DAL.Properties.Settings.Default.DbRootDir, DictionaryRepository.Properties.Settings.Default.DictionariesFolderName), "SONO.xml");

							// File.Move throws if the source is missing or a file already exists
							// at the destination; either case lands in the catch below.
							File.Move(path, pathNew);
						}
						catch (Exception exception)
						{
							// Only the exception message is logged, at high priority.
							logger.Log(exception.Message, Category.Exception, Priority.High);
						}
						finally
						{
							// The action is removed in finally, so a failed move is logged and
							// never retried on a later start.
							pendingActionsService.RemoveAction(actionInfo);
						}
						// Leaves the switch after the finally block has removed the action.
						break;
					// Refreshes every stored user from the directory, one by one.
					case ExecutableActionType.UpdateUsersFromAD:
						IEnumerable<Infrastructure.DAL.Entities.IUser> users;
						// Users are read in a readonly scope that is closed before any AD update,
						// so each update opens its own scope instead of running inside this one.
						using (uowService.GetReadonlyScope())
						{
							// ToArray reads all results while the readonly scope is still open,
							// since the loop below runs after it closes.
							users = facade
							.Repositories.UserRepository.Query(new UserQuery()).ToArray();
						}
						// IUserManager is transient, so one instance is resolved here and reused
						// for every user in the loop.
						var userManager = _container.Resolve<IUserManager>();
						// A failure on one user is logged as a warning and the loop goes on; the
						// action is removed once all users were tried, whatever the individual
						// outcomes.
						foreach (var user in users)
						{
							try
							{
								userManager.UpdateInfoFromAD(user);
							}
							catch (Exception ex)
							{
								// The warning names the user by SecurityIdentifier so the failing
								// record can be found.
								logger.Log(string.Format("Ошибка обновления пользователя {0}: {1}", user.SecurityIdentifier, ex.Message), Category.Warn, Priority.High);
							}
						}
						// Removed only after the loop, so an exception outside the per-user try
						// would leave the action queued for the next start.
						pendingActionsService.RemoveAction(actionInfo);
						break;
				}
			}
		}

		#endregion

		/// <summary>
		/// The list is read in a normal (non-readonly) scope and stored in the singleton
		/// application state.
		/// </summary>
		private void FillAvailableCompanies()
		{
			var uowServie = _container.Resolve<IInfrastructureUoWService>();
			var dalFacade = _container.Resolve<IInfrastructureDalFacade>();
			var appState = _container.Resolve<IApplicationState>();

			using(uowServie.GetScope())
			{
				// ToList copies the query result before the scope closes, so the state holds a
				// plain list, not a deferred query.
				appState.CompaniesAvailableForCurrentUser = dalFacade.Repositories.CompaniesRepository.
					GetCompaniesAvailableForCurrentUser().ToList();

			}
		}

		/// <summary>
		/// Runs after views and the update check, and every failure inside is caught, so a missing
		/// directory or database problem never stops startup.
		/// </summary>
		private void AddCurrentUserIfNeed()
		{
			try
			{
				var windowsIdentityService = _container.Resolve<IWindowsIdentifyService>();
				var userRepository = _container.Resolve<IInfrastructureDalFacade>().Repositories.UserRepository;
				// The login of the current Windows identity is the key used to look up a stored
				// user.
				var login = windowsIdentityService.GetCurrentUserLogin();
				// When the "OBMENO" setting is on, a newly found user is created without administrator rights.
				var isOBMENO = _container.Resolve<IApplicationSettingsService>().GetSetting<bool>("OBMENO");
				bool exists;
				// The existence check runs in a read-write scope that is not editable by default.
				using(_container.Resolve<IInfrastructureUoWService>().GetReadWriteScope(false))
				{
					 // Only the boolean is needed, so the scope is closed before any directory
					 // lookup or user creation.
					 exists = userRepository.QueryExists(new UserQuery {Login = login});
				}
				// Only a login with no stored user gets a new record; existing users are not
				// refreshed from AD here.
				if (!exists)
				{
					// Directory data is fetched only for a login with no stored user.
					var adInfo = windowsIdentityService.GetUserInfoByLogin(login);
					// The new user is keyed by its SecurityIdentifier; with "OBMENO" false,
					// isAdmin is true.
					var user = userRepository.CreateNew()
									   .SetParams(adInfo.SecurityIdentifier, isAdmin: !isOBMENO)
									   .Done();
					// A new IUserManager instance fills in the remaining user details from the
					// directory.
					_container.Resolve<IUserManager>().UpdateInfoFromAD(user);
				}
			}
			catch (Exception exception)
			{
				// FullMessage is used instead of Message, and the failure is logged as an
				// exception at low priority.
				_container.Resolve<ILoggerFacade>().Log(string.Format("Не удалось получить информацию о пользователе: {0}", exception.FullMessage()),
					Category.Exception, Priority.Low);
			}
		}
	}
}
