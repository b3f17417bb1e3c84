/*
 * Configures startup of the WPF admin application on Prism and Unity. Run first flattens the
 * application resources and registers themes, then hands over to Prism's bootstrap sequence. That
 * sequence builds the log4net logger, a code-built catalog holding only AdminModule, and the
 * container registrations. It then resolves the ShellView window and finally initializes modules
 * while showing the shell.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Admin.Module;
using LANBEREL.Admin.Views;
using LANBEREL.Utility.Statistic;
using LANBEREL.Utility.Log;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.App;
using LANBEREL.Utility.Temp;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Repository;

namespace LANBEREL.Admin.Bootstrapping
{
    class AdminBootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// Set by CreateShell. Prism's Run calls CreateShell before InitializeModules, so
        /// InitializeModules can rely on this being non-null.
        /// </summary>
        Window _shell;

        public AdminBootstrapper()
            :base()
        {	}

        protected override DependencyObject CreateShell()
        {
            // Resolving through the container lets Unity supply ShellView's IShellViewModel
            // constructor argument, which is mapped in ConfigureContainer.
            _shell = Container.Resolve<ShellView>();
            return _shell;
        }

        protected override void ConfigureContainer()
        {
            // ContainerControlledLifetimeManager makes a registration a single shared instance per
            // container; registrations without it create a new object on every resolve.
            Container.RegisterType<IVariableResources, VariableResources>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IShellViewModel, ShellViewModel>();
            Container.RegisterType<IStatisticService, StatisticService>(new ContainerControlledLifetimeManager());

            Container.RegisterType<IFileService, FileService>();

            Container.RegisterType<ICertificateInstaller, CertificateInstaller>();
            Container.RegisterType<IDispatcherService, DispatcherService>();
            // The base call registers Prism's own default services after the custom mappings
            // above.
            base.ConfigureContainer();
        }

        protected override void InitializeModules()
        {
            // The shell is shown from the delegate handed to EnterLeaveSection, which wraps the
            // base module initialization.
            using (new EnterLeaveSection(null, ()=> 
                {
                    _shell.Show();
                }))
            {
                base.InitializeModules();
            }
        }

        protected override ILoggerFacade CreateLogger()
        {
            return new Log4NetLoggerFacade();
        }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            // The catalog is built in code rather than discovered, so AdminModule is the only
            // module InitializeModules loads.
            ModuleCatalog result = new ModuleCatalog();
            result.AddModule(typeof(AdminModule));
            return result;
        }

        private void SetCustomAppDomainProperties()
        {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            AppDomain.CurrentDomain.SetData("DataDirectory", path);
        }

        private void LoadVisualComponents()
        {
            // Replaces the application's resource set with a flattened copy before any theme is
            // registered.
            ResourceDictionary dictionary = Application.Current.Resources.ToFlatDictionary();
            Application.Current.Resources = dictionary;

            // The cast requires the running Application to be this program's App type; any other
            // type throws InvalidCastException here.
            foreach (ThemesInfo item in ((App)Application.Current).Themes)
            {
                ResourceManagerDesigner.RegistrateTheme(item.Assembly, item.Theme);
            }
        }

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            return base.ConfigureRegionAdapterMappings();
        }

        public override void Run(bool runWithDefaultConfiguration)
        {
            // Resources and themes are prepared before base.Run, so they are in place when
            // CreateShell builds the window.
            this.LoadVisualComponents();
            base.Run(runWithDefaultConfiguration);
        }
    }
}
