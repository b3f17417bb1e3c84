/*
 * Registers the org-structure module's services, view models and views in the Unity container, and
 * hooks its two list views into named regions. InnerInitialize logs each step and then runs
 * container setup, event-handling setup and view registration. Container setup registers shared
 * services first. It then reads IVariableResources.IsDemoMode to pick demo or normal data-access
 * implementations, and registers the view models last. Only the normal branch registers
 * synchronization and adds the module to ISyncService. AfterLoad gives the regions factories, so
 * the list views are built from the container only when a region asks for them.
 */
namespace LANBEREL.OrgStructure.Module
{
	using Microsoft.Practices.Prism.Events;
	using Microsoft.Practices.Prism.Logging;
	using Microsoft.Practices.Prism.Modularity;
	using Microsoft.Practices.Prism.Regions;
	using Microsoft.Practices.Unity;
	using LANBEREL.Infrastructure.Interface.Modules;
	using LANBEREL.Infrastructure.Interface.Services;
	using LANBEREL.OrgStructure.DAL.Builders;
	using LANBEREL.OrgStructure.DAL.Implementation;
	using LANBEREL.OrgStructure.DAL.Implementation.Content.UoWFactory;
	using LANBEREL.OrgStructure.DAL.ImplementationDemo;
	using LANBEREL.OrgStructure.LogicLayer;
	using LANBEREL.OrgStructure.LogicLayer.Activities;
	using LANBEREL.OrgStructure.LogicLayer.Sync;
	using LANBEREL.OrgStructure.LogicLayer.Zodiac;
	using LANBEREL.OrgStructure.Module.Views;
	using LANBEREL.OrgStructureInteraction;
	using LANBEREL.OrgStructureInteraction.Builders;
	using LANBEREL.Repository;
	using LANBEREL.Repository.Enums;
	using Text = LANBEREL.Resources.Infrastructure.Text;
	using LANBEREL.Utility.Extensions.Prism;
	using LANBEREL.WpfFormEngine.VOC;

	/// <summary>
	/// The main driver class for the entire OrgStructure module.
	/// </summary>
	[Module(ModuleName = "OrgStructureModule", OnDemand = false)]
	public class OrgStructureModule : BusinessModule
	{
		public const string CAPTION = "Орг. структура";

		private IRegionManager _regionManager;
		private IEventAggregator _eventAggregator;
		private ILoggerFacade _logger;

		/// <summary>
		/// Initializes a new instance of the <see cref="OrgStructureModule"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <param name="regionManager">The region manager.</param>
		/// <param name="eventAggregator">The event aggregator.</param>
		/// <param name="logger">The logger.</param>
		public OrgStructureModule(
			IUnityContainer container,
			IRegionManager regionManager,
			IEventAggregator eventAggregator,
			ILoggerFacade logger)
			: base(container)
		{
			_logger = logger;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
		}

		/// <summary>
		/// Returns true in every case, so no runtime condition is checked here.
		/// </summary>
		protected override bool CanRunModule()
		{
			return true;
		}

		/// <summary>
		/// These steps only register types. ConfigureContainer resolves IVariableResources and
		/// ISyncService, so those must already be registered by the host before this runs.
		/// </summary>
		protected override void InnerInitialize()
		{
			this._logger.Log(Text.ModuleInitStart, Category.Info, Priority.Medium);

			this._logger.Log("Конфигурирование контейнера...", Category.Info, Priority.Medium);
			this.ConfigureContainer();

			this._logger.Log("Конфигурирование обработчиков событий...", Category.Info, Priority.Medium);
			this.ConfigureEventHandling();

			this._logger.Log("Конфигурирование представлений...", Category.Info, Priority.Medium);
			this.RegisterViews();
		}

		protected override void AfterLoad()
		{
			// The lambdas are factories. Each view and its constructor dependencies are resolved
			// from the container when the region pulls them, not at this call.
			_regionManager.RegisterViewWithRegion("org:OrgWorkersPartRegion", () => _container.Resolve<OrgStructureWorkersListView>());
			_regionManager.RegisterViewWithRegion("org:OrgDivisionsPartRegion", () => _container.Resolve<OrgStructureDivisionsListView>());
		}

		#region Configurations

		/// <summary>
		/// IsDemoMode is read once at initialization, so a later change does not swap the
		/// registered implementations. If IVariableResources is not registered, Unity's Resolve
		/// throws and initialization stops.
		/// </summary>
		private void ConfigureContainer()
		{
			ConfigureContainerCommonBefore();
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
		/// ContainerControlledLifetimeManager makes these singletons per container, so every view
		/// model shares one module state, one dictionary factory and so on. WorkerInfoBuilder has
		/// no lifetime manager, so it gets Unity's default of a new instance on each resolve.
		/// </summary>
		private void ConfigureContainerCommonBefore()
		{
			_container.RegisterType<IWorkerInfoBuilder, WorkerInfoBuilder>();
			_container.RegisterType<IWorkerPartBuilder, WorkerPartBuilder>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IModuleState, LANBEREL.OrgStructure.LogicLayer.ModuleState>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IZodiacRepository, ZodiacRepository>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IDictionaryFabric, DicFabric>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IOrgStructureActivitiesSet, OrgStructureActivitiesSet>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IWorkersDictionary, WorkersDictionary>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IWorkersFrom2NdflImporterFactory, WorkersFrom2NdflImporterFactory>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// View models are transient, so each resolved view gets a fresh view model. That view
		/// model still shares the singleton services registered above.
		/// </summary>
		private void ConfigureContainerCommonAfter()
		{
			_container.RegisterType<IOrgStructureWorkersListViewModel, OrgStructureWorkersListViewModel>();
			_container.RegisterType<IOrgStructureDivisionsListViewModel, OrgStructureDivisionsListViewModel>();

			_container.RegisterType<IPersonalDataWorkerViewModel, PersonalDataWorkerViewModel>();
			_container.RegisterType<IStaffDataWorkerViewModel, StaffDataWorkerViewModel>();
		}

		/// <summary>
		/// The facade and the UoW service are singletons, but the UoW factory is transient. The
		/// lambda passed to AddModuleSyncService defers resolving the sync service until
		/// ISyncService calls it, and each call returns the same singleton.
		/// </summary>
		private void ConfigureContainerNormal()
		{
			_container.RegisterType<LANBEREL.OrgStructure.DAL.IOrgStructureDalFacade, OrgStructureDalFacade>(new ContainerControlledLifetimeManager());
			_container.RegisterType<LANBEREL.OrgStructure.DAL.IOrgStructureUoWFactory, LANBEREL.OrgStructure.DAL.Implementation.Content.UoWFactory.OrgStructureUoWFactory>();
			_container.RegisterType<LANBEREL.OrgStructure.DAL.UoW.IOrgStructureUoWService, LANBEREL.OrgStructure.DAL.Implementation.OrgStructureUoWService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<ISynchronizationClientFactory, SynchronizationClientFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IOrgStructureSyncService, OrgStructureSyncService>(new ContainerControlledLifetimeManager());
			_container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.OrgStructure, () =>
			{
				return _container.Resolve<IOrgStructureSyncService>();
			});
		}

		/// <summary>
		/// Registers the same three data-access interfaces as the normal branch, but with demo
		/// implementations. No sync client or sync service is registered, and nothing is added to
		/// ISyncService in demo mode.
		/// </summary>
		private void ConfigureContainerDemo()
		{
			_container.RegisterType<LANBEREL.OrgStructure.DAL.IOrgStructureDalFacade, OrgStructureDalFacadeDemo>(new ContainerControlledLifetimeManager());
			_container.RegisterType<LANBEREL.OrgStructure.DAL.IOrgStructureUoWFactory, LANBEREL.OrgStructure.DAL.ImplementationDemo.OrgStructureUoWFactory>();
			_container.RegisterType<LANBEREL.OrgStructure.DAL.UoW.IOrgStructureUoWService, OrgStructureUoWDemoService>(new ContainerControlledLifetimeManager());
		}

		private void ConfigureEventHandling()
		{
		}

		private void RegisterViews()
		{
			_container.RegisterView<OrgStructureWorkersListView>();
			_container.RegisterView<OrgStructureDivisionsListView>();

			_container.RegisterView<PersonalDataWorkerView>();
			_container.RegisterView<StaffDataWorkerView>();
		}

		#endregion //Configurations
	}
}
