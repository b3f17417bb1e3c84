/*
 * Sets up the admin program's part of the Prism shell. It fills the Unity container with the data
 * access layers, logic services and view models, and loads every company of the base into the
 * shared application state. It then subscribes the login error handler and attaches the main views
 * to their named regions. Initialize runs these steps in a fixed order because the later steps
 * resolve what ConfigureContainer registers. Registrations with ContainerControlledLifetimeManager
 * give one shared instance per container, while those without one give a new object on each
 * resolve.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.DAL.Implimentation;
using LANBEREL.Admin.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Admin.LogicLayer.Activities;
using LANBEREL.Admin.LogicLayer.Services;
using LANBEREL.Admin.Module.Events;
using LANBEREL.Admin.Module.Views;
using LANBEREL.Admin.Transfer.Services;
using LANBEREL.Admin.LogicLayer.Constants;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Implementation;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Implementation;
using LANBEREL.Fsrar.DAL.Implementation.UoWFactory;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Implementation;
using LANBEREL.Talrefen.DAL.Implementation.UoWFactory;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Implementation;
using LANBEREL.CalviNia.DAL.Implementation.UoWFactory;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation;
using LANBEREL.Edo.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Pribevio.DAL.Implementation;
using LANBEREL.Pribevio.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.Implementation;
using LANBEREL.Services.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Services.DAL.Services;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Implementation;
using LANBEREL.OrgStructure.DAL.Implementation.Content.UoWFactory;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Implementation;
using LANBEREL.Pfr.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Implementation;
using LANBEREL.Tax.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.PresentationLibrary.UserDialogs;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Services;
using LANBEREL.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.DAL;
using LANBEREL.Admin.DAL.Entities;

namespace LANBEREL.Admin.Module
{
    /// <summary>
    /// The attribute gives Prism the module's catalog name, and takes it from the ModuleName
    /// constant so the two cannot differ.
    /// </summary>
    [Module(ModuleName = ModuleName)]
    public class AdminModule : IModule
    {
        #region Const

        public const string ModuleName = "AdminModule";

        #endregion

        #region Fields
       
        /// <summary>
        /// Used only by RegisterViews to attach views to named regions.
        /// </summary>
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// The module both fills this container (ConfigureContainer, RegisterViews) and resolves
        /// from it (FillAvailableCompanies, ConfigureEventHandling and the region view factories).
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Used only to subscribe the login error handler.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
 
        #endregion

        #region Constructors

        /// <summary>
        /// Prism builds the module through the container, which supplies these three arguments.
        /// Nothing is registered until Initialize runs.
        /// </summary>
        public AdminModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAgregator)
        {
            _regionManager = regionManager;
            _container = container;
            _eventAggregator = eventAgregator;
        } 

        #endregion

        #region IModule Members

        /// <summary>
        /// The order matters: FillAvailableCompanies and ConfigureEventHandling resolve interfaces
        /// that are only registered in ConfigureContainer, and Unity cannot resolve an unregistered
        /// interface.
        /// </summary>
        public void Initialize()
        { 
            ConfigureContainer();
            // Runs before the views are attached, so a view model that is built when its region
            // appears already finds the companies in the shared application state.
            FillAvailableCompanies();
            ConfigureEventHandling();
            RegisterViews();
         }

        #endregion

        #region Private methods

        //------------------------------------
        private void ConfigureContainer()
        {
            ConfigureContainerServices();
            ConfigureContainerViewModels();

        }

        //----------------------------
        private void ConfigureContainerViewModels()
        {
            // None of the view models has a lifetime manager, so every resolve gets a new view
            // model, for example one for each view instance that is built.
            _container.RegisterType<IHeaderNavigationViewModel, HeaderNavigationViewModel>();
            _container.RegisterType<IMigrationSettingsViewModel, MigrationSettingsViewModel>(); 
            _container.RegisterType<IAccessSettingsViewModel, AccessSettingsViewModel>();
            _container.RegisterType<IAddUserDialogViewModel, AddUserDialogViewModel>();
            _container.RegisterType<IImportCompaniesViewModel, ImportCompaniesViewModel>();   
            _container.RegisterType<ISqlConnectionStringViewModel, SqlConnectionStringViewModel>();
            _container.RegisterType<IDatabaseCleanupViewModel, DatabaseCleanupViewModel>();   
            _container.RegisterType<ICopyRightsViewModel, CopyRightsViewModel>();
            _container.RegisterType<IUserListViewModel, UserListViewModel>();
            _container.RegisterType<IUserSettingsViewModel, UserSettingsViewModel>();

        }

        /// <summary>
        /// The DALs' mappers find each connection's company among the application's companies, which
        /// the main program fills at its start; the admin program works on every company of the base.
        /// </summary>
        private void FillAvailableCompanies()
        {
            // The query runs inside the scope, and ToList reads all rows before the using block
            // disposes the scope. A lazy sequence would only be read after the scope had closed.
            using (_container.Resolve<IInfrastructureUoWService>().GetScope())
            {
                // ApplicationState is registered as a single instance, so the list stored here is
                // what every later resolve of IApplicationDataState sees.
                _container.Resolve<IApplicationDataState>().CompaniesAvailableForCurrentUser =
                    _container.Resolve<IInfrastructureDalFacade>().Repositories.CompaniesRepository.Query(new CompanyQueryParam()).ToList();
            }
        }

        //----------------------------
        private void ConfigureContainerServices()
        {
            // admin
            _container.RegisterType<IAdminDalFacade, AdminDalFacade>(new ContainerControlledLifetimeManager());
            // Throughout this method the UoW factories have no lifetime manager, so each resolve
            // creates a new factory, while each facade and UoW service is one shared instance per
            // container.
            _container.RegisterType<IAdminUoWFactory, AdminUoWFactory>();
            _container.RegisterType<IAdminUoWService, AdminUoWService>(new ContainerControlledLifetimeManager());

            // infrastructure

            Dictionary<Type, object> ser = new Dictionary<Type, object>
                                        {
                                            { typeof(IEnumerable<DayOfWeek>), new LANBEREL.Infrastructure.DAL.SettingsConverters.DaysOfWeekSettingsConverter() }
                                        };

            // The explicit constructor has three arguments. The UoW service and the DAL facade are
            // resolved from the container when the single instance is first built. The dictionary
            // is passed in as it is, and it maps a setting's value type (here
            // IEnumerable<DayOfWeek>) to the converter object given for it.
            _container.RegisterType<IApplicationSettingsService, ApplicationSettingsService>(new ContainerControlledLifetimeManager(),
                                                                                            new InjectionConstructor(new ResolvedParameter<IInfrastructureUoWService>(),
                                                                                                                    new ResolvedParameter<IInfrastructureDalFacade>(),
                                                                                                                     ser));

            // FillAvailableCompanies writes the company list into this single instance.
            _container.RegisterType<IApplicationDataState, ApplicationState>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IApplicationState, ApplicationState>(new ContainerControlledLifetimeManager());                                                       
            _container.RegisterType<IViewModelErrorsInfo, ViewModelErrorsInfo>();
            _container.RegisterType<BaseKeepAliveCanCloseContent, KeepAliveCanCloseContent>();

            //---
            _container.RegisterType<IInfrastructureDalFacade, InfrastructureDalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IInfrastructureUoWFactory, InfrastructureUoWFactory>();
            _container.RegisterType<IInfrastructureUoWService, InfrastructureUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IInfrastructureDalFacade, InfrastructureDalFacade>(new ContainerControlledLifetimeManager());
            // A single shared factory; AccessSettingsViewModel asks it for a new dialog host each
            // time a user is added.
            _container.RegisterType<IHostContentFactory, HostContentFactory>(new ContainerControlledLifetimeManager());

            // tax, pension fund and statistics data, which the clean-up works on (as the main program registers them)
            _container.RegisterType<ITaxDalFacade, TaxDalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ITaxUoWFactory, TaxUoWFactory>();
            _container.RegisterType<ITaxUoWService, TaxUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPfrDalFacade, PfrDalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPfrUoWFactory, PfrUoWFactory>();
            _container.RegisterType<IPfrUoWService, PfrUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IFsgsDalFacade, FsgsDalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IFsgsUoWFactory, FsgsUoWFactory>();
            _container.RegisterType<IFsgsUoWService, FsgsUoWService>(new ContainerControlledLifetimeManager());
            // each DAL's move of document contents between the database and the file store
            _container.RegisterType<ITaxContentStoreMigration, TaxContentStoreMigration>();
            _container.RegisterType<IPfrContentStoreMigration, PfrContentStoreMigration>();
            _container.RegisterType<IFsgsContentStoreMigration, FsgsContentStoreMigration>();
            _container.RegisterType<IFsrarUoWFactory, FsrarUoWFactory>();
            _container.RegisterType<IFsrarUoWService, FsrarUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IFsrarDalFacade, FsrarDalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IFsrarContentStoreMigration, FsrarContentStoreMigration>();
            _container.RegisterType<ITalrefenUoWFactory, TalrefenUoWFactory>();
            _container.RegisterType<ITalrefenUoWService, TalrefenUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ITalrefenDalFacade, TalrefenDalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ITalrefenContentStoreMigration, TalrefenContentStoreMigration>();
            _container.RegisterType<ICalviNiaUoWFactory, CalviNiaUoWFactory>();
            _container.RegisterType<ICalviNiaUoWService, CalviNiaUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ICalviNiaDalFacade, CalviNiaDalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ICalviNiaContentStoreMigration, CalviNiaContentStoreMigration>();
            _container.RegisterType<IPribevioUoWFactory, PribevioUoWFactory>();
            _container.RegisterType<IPribevioUoWService, PribevioUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPribevioDalFacade, PribevioDalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPribevioContentStoreMigration, PribevioContentStoreMigration>();
            _container.RegisterType<IMessageMimeStrategy, MessageMimeStrategy>();
            _container.RegisterType<IEdoUoWFactory, EdoUoWFactory>();
            _container.RegisterType<IEdoUoWService, EdoUoWService>(new ContainerControlledLifetimeManager());
            // Unlike the other facades, IEdoDalFacade has no lifetime manager, so each resolve
            // creates a new facade.
            _container.RegisterType<IEdoDalFacade, EdoDalFacade>();
            _container.RegisterType<IEdoContentStoreMigration, EdoContentStoreMigration>();
            _container.RegisterType<IInfrastructureContentStoreMigration, InfrastructureContentStoreMigration>();
            _container.RegisterType<IInnFactory, InnFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IOgrnFactory, OgrnFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IOkpoFactory, OkpoFactory>(new ContainerControlledLifetimeManager());
            // The Services DAL's factory class is named plain UoWFactory and comes from the
            // LANBEREL.Services.DAL.Implimentation.Content.UoWFactory namespace imported above.
            _container.RegisterType<IServicesUoWFactory, UoWFactory>();
            _container.RegisterType<IServicesUoWService, ServicesUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IServicesContentStoreMigration, ServicesContentStoreMigration>();
            // org structure (as the main program's org structure module registers it)
            _container.RegisterType<IOrgStructureDalFacade, OrgStructureDalFacade>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IOrgStructureUoWFactory, OrgStructureUoWFactory>();
            _container.RegisterType<IOrgStructureUoWService, OrgStructureUoWService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IOrgStructureContentStoreMigration, OrgStructureContentStoreMigration>();

            // admin logic services
            _container.RegisterType<IAdminActivitiesSet, AdminActivitiesSet>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ITransferService, TransferService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ICleanerService, CleanerService>(new ContainerControlledLifetimeManager());
             
            // These two have no lifetime manager, so each consumer, such as each
            // AccessSettingsViewModel, gets its own instance.
            _container.RegisterType<IWindowsIdentifyService, WindowsIdentifyService>();
            _container.RegisterType<IUserManager, UserManager>(); 
        }

        //------------------------------------
        private void RegisterViews()
        {
            // AddUserDialogView is registered here but is not attached to a region below. It is
            // shown only when AccessSettingsViewModel navigates to it by type inside a dialog
            // host's region.
            _container.RegisterView<HeaderNavigationView>();
            _container.RegisterView<MigrationSettingsView>();
            _container.RegisterView<AccessSettingsView>();
            _container.RegisterView<AddUserDialogView>();
            _container.RegisterView<ImportCompaniesView>();
            _container.RegisterView<SqlConnectionStringView>();
            _container.RegisterView<DatabaseCleanupView>();
            _container.RegisterView<CopyRightsView>();
            _container.RegisterView<UserListView>();
            _container.RegisterView<UserSettingsView>();

            _regionManager.RegisterViewWithRegion(RegionsNames.MAIN_REGION, () => _container.Resolve<HeaderNavigationView>());
            _regionManager.RegisterViewWithRegion(RegionsNames.MIGRATION_SETTINGS_REGION, () => _container.Resolve<MigrationSettingsView>());
            _regionManager.RegisterViewWithRegion(RegionsNames.ACCESS_SETTINGS_REGION, () => _container.Resolve<AccessSettingsView>());
            _regionManager.RegisterViewWithRegion(RegionsNames.IMPORT_COMPANIES_REGION, () => _container.Resolve<ImportCompaniesView>());
            _regionManager.RegisterViewWithRegion(RegionsNames.CLEANUP_DATABASE_REGION, () => _container.Resolve<DatabaseCleanupView>());
            _regionManager.RegisterViewWithRegion(RegionsNames.USER_ACCESS_SETTINGS_REGION, () => _container.Resolve<UserListView>());
        }

        //--------------------------------------
        private void ConfigureEventHandling()
        {
            // ErrorLoginEventHandler is a concrete class, which Unity can build without a
            // registration. It is resolved once, so every published ErrorLoginEvent goes to this
            // single instance.
            _eventAggregator.GetEvent<ErrorLoginEvent>().Subscribe(_container.Resolve<ErrorLoginEventHandler>());
        }

        #endregion
    }
}
