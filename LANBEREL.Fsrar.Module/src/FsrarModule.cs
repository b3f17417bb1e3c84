/*
 * Initializes the module at startup. InnerInitialize configures the container, subscribes event
 * handlers, registers views and fills the statistic cache, in that order, and then adds the
 * resolved document exporter to the exporter set. Container setup has three stages: common
 * registrations, a demo-or-normal choice of data access and activity implementations based on
 * IVariableResources.IsDemoMode, and common registrations that resolve those implementations
 * straight away. The order matters because later steps resolve types that earlier steps register.
 * Several repositories use ContainerControlledLifetimeManager, so the container keeps one shared
 * instance of each.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.ImplementationDemo;
using LANBEREL.Fsrar.DAL.ImplementationDemo.UoWFactory;
using LANBEREL.Fsrar.DAL.Implementation;
using LANBEREL.Fsrar.DAL.Implementation.UoWFactory;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.FormInfrastructure.Talmetra;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Fsrar.Module.Activities;
using LANBEREL.Fsrar.Module.EventHandling;
using LANBEREL.Fsrar.Module.Factories;
using LANBEREL.Fsrar.Module.ReportingInformationUpdaters;
using LANBEREL.Fsrar.Module.Views;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Fsrar.Transport;
using LANBEREL.Fsrar.Transport.Packaging;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Fsrar;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using EventAggregatorExtensions = LANBEREL.Utility.Extensions.Prism.EventAggregatorExtensions;
using NavigateToReportCreationParamsEvent = LANBEREL.Infrastructure.Interface.Events.NavigateToReportCreationParamsEvent;
using UnityContainerExtensions = Microsoft.Practices.Unity.UnityContainerExtensions;

namespace LANBEREL.Fsrar.Module
{
	/// <summary>
	/// Основной модуль фсрар. 
	/// </summary>
	[Module(ModuleName = "FsrarModule")]
	public class FsrarModule : BusinessModule
	{
		/// <summary> Подпись модуля. 
		/// </summary>
		public const string CAPTION = "ФСРАР";

		readonly IRegionManager _regionManager;
		/// <summary>
		/// Source of every event subscribed in ConfigureEventHandling.
		/// </summary>
		readonly IEventAggregator _eventAggregator;
		/// <summary>
		/// Receives the progress messages written between the initialization steps.
		/// </summary>
		readonly ILoggerFacade _logger;

		#region IModule Members

		/// <summary> Конструктор модуля.
		/// </summary>
		/// <param name="container">Контейнер типов.</param>
		/// <param name="regionManager">Менеджер регионов.</param>
		/// <param name="eventAggregator">Агреггатор событий.</param>
		/// <param name="logger">Регистратор событий.</param>
		public FsrarModule(IUnityContainer container
			, IRegionManager regionManager
			, IEventAggregator eventAggregator
			, ILoggerFacade logger) : base(container)
		{
			_logger = logger;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
		}
		#endregion

		/// <summary> Можно ли запускать модуль.
		/// </summary>
		/// <returns>Да - можно, нет - нельзя.</returns>
		protected override bool CanRunModule()
		{
			// No condition is checked, so the module is always allowed to run.
			return true;
		}

		/// <summary> Внутренний механизм первоначальной инициализации.
		/// </summary>
		protected override void InnerInitialize()
		{
			//начало запуска модуля
			_logger.Log(Text.ModuleInitStart, Category.Info, Priority.Medium);

			//конфигурируем контейнер
			_logger.Log("Конфигурирование контейнера...", Category.Info, Priority.Medium);
			// Must run first, because each later step resolves handlers, views or repositories
			// whose dependencies are registered here.
			ConfigureContainer();

			//конфигурируем обработчики
			_logger.Log("Конфигурирование обработчиков событий...", Category.Info, Priority.Medium);
			// Handlers are resolved at subscription time, so their dependencies, including the
			// mode-specific data access types, must already be registered.
			ConfigureEventHandling();

			//конфигурируем представления
			_logger.Log("Конфигурирование представлений...", Category.Info, Priority.Medium);
			// This step only maps types to keys and constructs no view objects.
			RegisterViews();

			//начали заполняться кеширумые данные
			_logger.Log(Text.StartFillCache, Category.Info, Priority.Medium);
			// Runs last because it resolves the statistic repository, which is a
			// container-controlled singleton. Whatever Init prepares belongs to the same instance
			// that later resolutions return.
			FillCache();

			//регистрируем выгрузку
			_container.Resolve<IDocumentExporterSet>().RegisterExporter(_container.Resolve<IFsrarDocumentExporter>());

		}


		#region Типы для контейнера

		/// <summary>
		/// Runs three stages in a fixed order. The mode switch decides which unit-of-work service,
		/// DAL facade, unit-of-work factory and activities set are registered, and the common-after
		/// stage resolves some of these at once.
		/// </summary>
		void ConfigureContainer()
		{
			ConfigureContainerCommonBefore();

			// Both branches register the same four interfaces with the same lifetimes, so code
			// after this point resolves them without knowing which mode is active.
			if (_container.Resolve<IVariableResources>().IsDemoMode)
				ConfigureContainerDemo();
			else
				ConfigureContainerNormal();

			ConfigureContainerCommonAfter();


		}

		/// <summary> Метод конфигурации, который необходимо выполнить сразу.
		/// </summary>
		void ConfigureContainerCommonBefore()
		{
			// The search-parameter map is loaded once, here, using the assembly that contains
			// SearchParamConfig. The resulting config becomes a fixed constructor argument for
			// every SearchParamService the container builds.
			Assembly searchParamsAssembly = typeof(SearchParamConfig).Assembly;
			_container.RegisterType<ISearchParamService, SearchParamService>(new InjectionConstructor(SearchParamConfig.Load(@"LANBEREL.Fsrar.FormInfrastructure.SearchParams.Configuration.Implementation_Xml.SearchParamMap.xml", searchParamsAssembly)));

			_container.RegisterType<IFileImportersFactory, FileImportersFactory>();
			// The empty InjectionConstructor selects the parameterless constructor, and the
			// lifetime manager makes one instance shared by all resolutions.
			_container.RegisterType<IFsrarFormInfoRepository, FsrarFormInfoRepository>(
				new ContainerControlledLifetimeManager(),
				new InjectionConstructor());

			// The empty InjectionMember array adds no injection settings, so only the lifetime
			// changes from the default transient one.
			_container.RegisterType<IFsrarReportingSheduleRepository, FsrarReportingSheduleRepository>(
				new ContainerControlledLifetimeManager(),
				new InjectionMember[0]
			);

			// ФЛК
			_container.RegisterType<ITalmetraValidatingReaderFactory, TalmetraValidatingReaderFactory>();
			_container.RegisterType<ICheckStrategyFactory, CheckStrategyFactory>();
			_container.RegisterType<IFsrarTalmetraService, FsrarTalmetraService>();
		}

		/// <summary>
		/// Must follow the mode-specific stage, because the tree callback, the updater
		/// registrations and the import activity below resolve mode-dependent types.
		/// </summary>
		void ConfigureContainerCommonAfter()
		{
			_container.RegisterType<IFsrarTreeViewModel, FsrarTreeViewModel>();
			_container.RegisterType<IFsrarCompanyEditViewModel, FsrarCompanyEditViewModel>();
			_container.RegisterType<IFsrarDocumentsListViewModel, FsrarDocumentsListViewModel>();
			_container.RegisterType<IFsrarFilterDocumentsListViewModel, FsrarFilterDocumentsListViewModel>();
			_container.RegisterType<IFsrarSettingsViewModel, FsrarSettingsViewModel>();
			_container.RegisterType<IFsrarDocumentViewModel, FsrarDocumentViewModel>();
			_container.RegisterType<IFsrarXmlDocumentViewModel, FsrarXmlDocumentViewModel>();
			_container.RegisterType<IFsrarReportCreationParamsViewModel, FsrarReportCreationParamsViewModel>();
			_container.RegisterType<IFsrarLicensesSelectingViewModel, FsrarLicensesSelectingViewModel>();
			_container.RegisterType<IFsrarActivityAreasSelectingViewModel, FsrarActivityAreasSelectingViewModel>();
			_container.RegisterType<ISendClarificationViewModel, SendClarificationViewModel>();
			_container.RegisterType<ITalmetraCheckViewModel, TalmetraCheckViewModel>();
			_container.RegisterType<IFsrarDocumentDetailsViewModel, FsrarDocumentDetailsViewModel>();
			_container.RegisterType<IFsrarDocumentCheckViewModel, FsrarDocumentCheckViewModel>();

			_container.RegisterType<ICountersCalculator, CountersCalculator>();
			_container.RegisterType<IFsrarReportingStatisticRepository, FsrarReportingStatisticRepository>(
				new ContainerControlledLifetimeManager(),
				new InjectionMember[0]
			);
			_container.RegisterType<IFsrarTreeViewFactory, FsrarTreeViewFactory>();

			_container.RegisterType<IFsrarDocumentExporter, FsrarDocumentExporter>();

			// Maps a settings value type to its converter. Only IEnumerable<DayOfWeek> values get
			// a converter, and the dictionary is passed as the third constructor argument below.
			var convertersDict = new Dictionary<Type, object>
			                        {
			                        	{typeof (IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter()}
			                        };
			// The first two arguments are resolved from the container when the repository is
			// built. Since the repository is a singleton, it keeps the same dictionary object for
			// its whole life.
			_container.RegisterType<IFsrarSettingsRepository, FsrarSettingsRepository>(
				new ContainerControlledLifetimeManager(),
				new InjectionConstructor(
					new ResolvedParameter<IInfrastructureUoWService>(),
					new ResolvedParameter<IInfrastructureDalFacade>(),
					convertersDict)
			);

			_container.RegisterType<IDocumentParamsCatalogFactory, DocumentParamsCatalogFactory>(
				new ContainerControlledLifetimeManager(),
				new InjectionMember[0]
			);

			_container.RegisterType<IDocumentInfoFactory, DocumentInfoFactory>(
				new ContainerControlledLifetimeManager(),
				new InjectionMember[0]
			);

			_container.RegisterType<IFsrarModuleEnvironment, FsrarModuleEnvironment>(
				new ContainerControlledLifetimeManager(),
				new InjectionMember[0]
			);

			_container.RegisterType<IOrderFillingFactory, OrderFillingFactory>();
			_container.RegisterType<IFsrarViewFactory, FsrarViewFactory>();

			// Настраиваем корневые элементы дерева.
			IFsrarTreeViewFactory fsrarTreeFactory = _container.Resolve<IFsrarTreeViewFactory>();
			// The registered function receives a company and returns a tree root for it, or null
			// when no available connection exists. The tree factory is resolved once, outside the
			// lambda, and captured by it.
			_container.Resolve<ITreeViewNodeService>().RegistrateInfrastructureTreeAddConnectionFunction(company =>
			{
				bool isConnectionFsrar;
				// The existence query runs inside a read-only scope, and that scope is disposed
				// before any tree node is built.
				using (_container.Resolve<IFsrarUoWService>().GetReadonlyScope())
				{

					// Filters on this one company identifier plus IsAvailable = true, so a
					// connection that exists but is not available counts as absent and yields
					// null.
					isConnectionFsrar = _container.Resolve<IFsrarDalFacade>().Repositories.ConnectionRepository.QueryExists(new FsrarConnectionQueryParam()
					{
						CompanyIdentifiers = new List<Guid> { company.Identifier },
						IsAvailable = true,
					});
				}


				if (!isConnectionFsrar)
				{
					return null;
				}

				return fsrarTreeFactory.Create(company);
			}, ModuleType.Fsrar);

			// Фабрика отрисовки форм.
			_container.RegisterType<IFormRendererFactory<IFsrarFormInfo>, FsrarFormRendererFactory>();
			// The empty InjectionConstructor forces PackageFactory's parameterless constructor.
			_container.RegisterType<IPackageFactory, PackageFactory>(new InjectionConstructor());
			_container.RegisterType<ITransportFacade, TransportFacade>();

			// The updater is resolved by its concrete type, not an interface, and added to the set
			// resolved from the container.
			_container.Resolve<IReportingQueryUpdatersSet>().Register(_container.Resolve<ReportingQueryUpdater>());

			_container.Resolve<IReportingInfoUpdatersSet>().Register(_container.Resolve<DocumentInformationUpdater>());

			// Takes the import activity from whichever activities set the demo or normal stage
			// registered. UpdateDocumentImporter repeats this same registration whenever its event
			// is published.
			_container.Resolve<IDocumentImporter<string>>().RegCanImportActivity(_container.Resolve<IFsrarActivitiesSet>().GetCanDocImportActivity());
		}

		void ConfigureContainerNormal()
		{
			// In normal mode the unit-of-work service, DAL facade and activities set are shared
			// single instances. The unit-of-work factory has no lifetime manager, so each resolve
			// creates a new one.
			_container.RegisterType<IFsrarUoWService, FsrarUoWService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IFsrarDalFacade, FsrarDalFacade>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IFsrarUoWFactory, FsrarUoWFactory>();
			_container.RegisterType<IFsrarActivitiesSet, FsrarActivitiesSet>(new ContainerControlledLifetimeManager());
		}

		void ConfigureContainerDemo()
		{
			// Demo mode mirrors the normal registrations, using demo implementations with
			// identical lifetimes.
			_container.RegisterType<IFsrarUoWService, FsrarUoWDemoService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IFsrarDalFacade, FsrarDemoDalFacade>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IFsrarUoWFactory, FsrarDemoUoWFactory>();
			_container.RegisterType<IFsrarActivitiesSet, FsrarDemoActivitiesSet>(new ContainerControlledLifetimeManager());
		}

		#endregion

		#region Обработчики событий

		void ConfigureEventHandling()
		{
			// This handler and the companies-modules handler are subscribed with
			// ThreadOption.BackgroundThread; the other subscriptions pass no thread option.
			EventAggregatorExtensions.Subscribe(_eventAggregator.GetEvent<CompanyForEditLoadedEvent>(), _container.Resolve<CompanyForEditLoadedHandler>(), ThreadOption.BackgroundThread);
			EventAggregatorExtensions.Subscribe(_eventAggregator.GetEvent<UpdateActivityReqeustEvent>(), _container.Resolve<UpdateActivityReqeustEventHandler>());
			EventAggregatorExtensions.Subscribe(_eventAggregator.GetEvent<CompanyForReportingSelectedEvent>(), _container.Resolve<CompanyForReportingSelectedEventHandler>());

			EventAggregatorExtensions.Subscribe(_eventAggregator.GetEvent<NavigateToReportCreationParamsEvent>(), _container.Resolve<NavigateToReportCreationParamsEventHandler>());

			EventAggregatorExtensions.Subscribe(_eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>(), _container.Resolve<RequestActiveModulesForCompanyEventHandler>());
			EventAggregatorExtensions.Subscribe(_eventAggregator.GetEvent<NavigateToSendClarificationFilterEvent>(), _container.Resolve<NavigateToSendClarificationFilterEventHandler>());
			// Subscribed as a method of the module instead of a resolved handler object.
			_eventAggregator.GetEvent<UpdateDocumentImporterEvent>().Subscribe(UpdateDocumentImporter);
			EventAggregatorExtensions.Subscribe(_eventAggregator.GetEvent<RequestCompaniesModulesEvent>(), _container.Resolve<RequestCompaniesModulesEventHandler>(), ThreadOption.BackgroundThread);

			EventAggregatorExtensions.Subscribe(_eventAggregator.GetEvent<GetReportingCountEvent>(), _container.Resolve<GetReportingCountEventHandler>());

		}

		/// <summary>
		/// Ignores the payload. It re-reads the import activity from the current activities set and
		/// registers it again with the string document importer.
		/// </summary>
		void UpdateDocumentImporter(object obj)
		{
			_container.Resolve<IDocumentImporter<string>>().RegCanImportActivity(_container.Resolve<IFsrarActivitiesSet>().GetCanDocImportActivity());
		}
		#endregion

		/// <summary> Регистрация основных представлений.
		/// </summary>
		void RegisterViews()
		{
			// Each view is registered as object under its full type name, so a lookup must use
			// exactly that string as the key to get the view back.
			_container.RegisterType<object, FsrarCompanyEditView>(typeof(FsrarCompanyEditView).ToString());
			_container.RegisterType<object, FsrarDocumentsListView>(typeof(FsrarDocumentsListView).ToString());
			_container.RegisterType<object, FsrarFilterDocumentsListView>(typeof(FsrarFilterDocumentsListView).ToString());
			_container.RegisterType<object, FsrarSettingsView>(typeof(FsrarSettingsView).ToString());
			_container.RegisterType<object, FsrarDocumentView>(typeof(FsrarDocumentView).ToString());
			_container.RegisterType<object, FsrarXmlDocumentView>(typeof(FsrarXmlDocumentView).ToString());
			_container.RegisterType<object, FsrarReportCreationParamsView>(typeof(FsrarReportCreationParamsView).ToString());
			_container.RegisterType<object, SendClarificationView>(typeof(SendClarificationView).ToString());
			_container.RegisterType<object, FsrarDocumentDetailsView>(typeof(FsrarDocumentDetailsView).ToString());

			// Регистрация представлений на интерфейсе.
			_container.RegisterView<FsrarLicensesSelectingView>();
			_container.RegisterView<FsrarActivityAreasSelectingView>();
			_container.RegisterView<FsrarDocumentCheckView>();

		}

		void FillCache()
		{
			// The progress message is reported before Init is called on the singleton statistic
			// repository, so the work Init does is shared by every later resolution.
			ReportProgress("Сбор информации об отчетности...");
			_container.Resolve<IFsrarReportingStatisticRepository>().Init();
		}

	}
}
