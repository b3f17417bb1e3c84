using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Utility.Log;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.App;
using LANBEREL.Utility.WPF.NotifyIcon;

namespace LANBEREL.Users.Shell
{
    /// <summary>
    /// Bootstrapper of the users program: no main window, only the light modules, which run the
    /// background works and the tray icon.
    /// </summary>
    internal class UsersBootsrapper : BaseBootstrapper
    {
        /// <summary>
        /// The full application is the main shell, whose running copy is found by its name.
        /// </summary>
        public UsersBootsrapper()
            : base("LANBEREL.Infrastructure.Shell")
        {
        }

        protected override DependencyObject CreateShell()
        {
            return null;
        }

        /// <summary>
        /// The light infrastructure module's notify service shows its tips through the observer
        /// that the full program's infrastructure module registers, and the tray icon is handed
        /// to that observer by the same notify view model; the dispatcher service is registered as
        /// the other programs' bootstrappers do.
        /// </summary>
        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();
            Container.RegisterType<IShowTip, NotifyObserver>(new ContainerControlledLifetimeManager());
            Container.RegisterType<INotifyObserver, NotifyObserver>(new ContainerControlledLifetimeManager());
            Container.RegisterType<INotifyViewModel, Infrastructure.Module.Views.InfrastructureNotifyViewModel>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDispatcherService, DispatcherService>();
        }

        protected override ILoggerFacade CreateLogger()
        {
            return new Log4NetLoggerFacade();
        }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            var moduleCatalog = new ModuleCatalog();
            moduleCatalog.AddModule(typeof(Infrastructure.Module.InfrastructureLightModule));
            moduleCatalog.AddModule(typeof(Tax.Module.TaxLightModule), "InfrastructureLightModule");
            moduleCatalog.AddModule(typeof(Fsgs.Module.FsgsLightModule), "InfrastructureLightModule");
            moduleCatalog.AddModule(typeof(Pribevio.Module.PribevioLightModule), "InfrastructureLightModule");
            moduleCatalog.AddModule(typeof(Pfr.Module.PfrLightModule), "InfrastructureLightModule");
            return moduleCatalog;
        }

        protected override void InitializeModules()
        {
            Logger.Log("Начало инициализации модулей...", Category.Info, Priority.Medium);
            base.InitializeModules();
            // The program has no window: its icon in the notification area shows the light
            // modules' tips.
            Container.Resolve<INotifyViewModel>().InitNotify(new ProxyTaskbarIcon(new TaskbarIcon()), null);
            SetCustomAppDomainProperties();
            Logger.Log("Инициализация модулей завершена.", Category.Info, Priority.Medium);
        }

        private void SetCustomAppDomainProperties()
        {
            var dirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            AppDomain.CurrentDomain.SetData("DataDirectory", dirPath);
        }

        private void LoadVisualComponents()
        {
            Application.Current.Resources = Application.Current.Resources.ToFlatDictionary();

            foreach (ThemesInfo themesInfo in ((ApplicationWithThemes)Application.Current).Themes)
            {
                ResourceManagerDesigner.RegistrateTheme(themesInfo.Assembly, themesInfo.Theme);
            }
        }

        public override void Run(bool runWithDefaultConfiguration)
        {
            LoadVisualComponents();
            base.Run(runWithDefaultConfiguration);
        }
    }
}
