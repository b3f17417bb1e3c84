// Replacement for the Unity extensions of Prism 4 (Microsoft.Practices.Prism.UnityExtensions),
// which no registry here serves: the bootstrapper that starts an application on the Unity
// container, and the service locator over that container.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Regions.Behaviors;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    /// <summary>
    /// Starts the application. Run takes these steps in order, each of which a derived
    /// bootstrapper may override: CreateLogger, CreateModuleCatalog, ConfigureModuleCatalog,
    /// CreateContainer, ConfigureContainer, ConfigureServiceLocator,
    /// ConfigureRegionAdapterMappings, ConfigureDefaultRegionBehaviors, CreateShell (the shell gets
    /// the region manager and its regions are registered), InitializeShell, InitializeModules.
    /// </summary>
    public abstract class UnityBootstrapper
    {
        private bool _useDefaultConfiguration = true;

        /// <summary>
        /// The container, made by CreateContainer.
        /// </summary>
        public IUnityContainer Container { get; protected set; }

        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            Run(true);
        }

        /// <summary>
        /// Runs the steps; with <paramref name="runWithDefaultConfiguration"/> the container gets
        /// the framework's services, except those registered already.
        /// </summary>
        public virtual void Run(bool runWithDefaultConfiguration)
        {
            // Compared with Prism 4, this Run has no RegisterFrameworkExceptionTypes step and logs
            // nothing as each step runs.
            _useDefaultConfiguration = runWithDefaultConfiguration;

            Logger = CreateLogger();
            if (Logger == null)
            {
                throw new InvalidOperationException("CreateLogger returned no logger.");
            }

            ModuleCatalog = CreateModuleCatalog();
            if (ModuleCatalog == null)
            {
                throw new InvalidOperationException("CreateModuleCatalog returned no module catalog.");
            }

            ConfigureModuleCatalog();

            Container = CreateContainer();
            if (Container == null)
            {
                throw new InvalidOperationException("CreateContainer returned no container.");
            }

            ConfigureContainer();
            ConfigureServiceLocator();
            ConfigureRegionAdapterMappings();
            ConfigureDefaultRegionBehaviors();

            Shell = CreateShell();
            if (Shell != null)
            {
                RegionManager.SetRegionManager(Shell, Container.Resolve<IRegionManager>());
                RegionManager.UpdateRegions();
                InitializeShell();
            }

            if (Container.IsRegistered(typeof(IModuleManager), null))
            {
                InitializeModules();
            }
        }

        protected virtual ILoggerFacade CreateLogger()
        {
            return new TextLogger();
        }

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        /// <summary>
        /// Registers the logger and the module catalog, and the framework's services as
        /// single instances.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<ILoggerFacade>(Logger);
            Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);

            // Only these eight services are registered by default. Prism 4's ConfigureContainer
            // also registers the region navigation types, such as IRegionNavigationService,
            // IRegionNavigationJournal and their entries, so navigation that relies on them cannot
            // resolve here unless a derived bootstrapper registers them.
            if (_useDefaultConfiguration)
            {
                RegisterTypeIfMissing(typeof(IServiceLocator), typeof(UnityServiceLocatorAdapter));
                RegisterTypeIfMissing(typeof(IModuleInitializer), typeof(ModuleInitializer));
                RegisterTypeIfMissing(typeof(IModuleManager), typeof(ModuleManager));
                RegisterTypeIfMissing(typeof(RegionAdapterMappings), typeof(RegionAdapterMappings));
                RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager));
                RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator));
                RegisterTypeIfMissing(typeof(IRegionViewRegistry), typeof(RegionViewRegistry));
                RegisterTypeIfMissing(typeof(IRegionBehaviorFactory), typeof(RegionBehaviorFactory));
            }
        }

        protected virtual void ConfigureServiceLocator()
        {
            ServiceLocator.SetLocatorProvider(() => Container.Resolve<IServiceLocator>());
        }

        /// <summary>
        /// Selectors, items controls and content controls become regions.
        /// </summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            var mappings = ServiceLocator.Current.GetInstance<RegionAdapterMappings>();
            mappings.RegisterMapping(typeof(Selector), ServiceLocator.Current.GetInstance<SelectorRegionAdapter>());
            mappings.RegisterMapping(typeof(ItemsControl), ServiceLocator.Current.GetInstance<ItemsControlRegionAdapter>());
            mappings.RegisterMapping(typeof(ContentControl), ServiceLocator.Current.GetInstance<ContentControlRegionAdapter>());
            return mappings;
        }

        /// <summary>
        /// Only two default behaviors are added in this stub. Prism 4 also adds the
        /// BindRegionContextToDependencyObject, RegionActiveAware, SyncRegionContextWithHost and
        /// RegionManagerRegistration behaviors, so regions made here lack region context syncing,
        /// active-aware notification and registration with the region manager.
        /// </summary>
        protected virtual IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            var factory = ServiceLocator.Current.GetInstance<IRegionBehaviorFactory>();
            factory.AddIfMissing(AutoPopulateRegionBehavior.BehaviorKey, typeof(AutoPopulateRegionBehavior));
            factory.AddIfMissing(RegionMemberLifetimeBehavior.BehaviorKey, typeof(RegionMemberLifetimeBehavior));
            return factory;
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        protected virtual void InitializeModules()
        {
            Container.Resolve<IModuleManager>().Run();
        }

        private void RegisterTypeIfMissing(Type fromType, Type toType)
        {
            if (Container.IsRegistered(fromType, null))
            {
                Logger.Log("Type " + fromType.Name + " was already registered.", Category.Debug, Priority.Low);
            }
            else
            {
                Container.RegisterType(fromType, toType, null, new ContainerControlledLifetimeManager());
            }
        }
    }

    /// <summary>
    /// The service locator over the Unity container.
    /// </summary>
    public class UnityServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocatorAdapter(IUnityContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _container.ResolveAll(serviceType);
        }
    }
}
