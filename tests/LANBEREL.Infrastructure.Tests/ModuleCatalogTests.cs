/*
 * Runs a ModuleCatalogWithLoadInfo through Prism's ModuleManager over a Unity container and checks
 * what each load info reports afterwards. Every nested module records its name in the shared
 * static Initialized list. Run builds the container and the manager, starts them, then polls the
 * load infos until they settle. Tests that assert on Initialized clear it first, so it holds only
 * the modules of that test's catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Modules;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The main shell's start from its module catalog on: the catalog with load infos, the
    /// module manager initializing the modules (each on its own thread), and each module reporting
    /// its state.
    /// </summary>
    public class ModuleCatalogTests
    {
        /// <summary>
        /// Shared by all modules and tests in the class. Writes take the lock because a module may
        /// add its name from whichever thread initializes it.
        /// </summary>
        private static readonly List<string> Initialized = new List<string>();

        /// <summary>
        /// Registers the invariant culture as IFormatProvider in the container it was given. The
        /// first test resolves that registration from the container Run returns.
        /// </summary>
        public class CoreModule : BusinessModule
        {
            public CoreModule(IUnityContainer container) : base(container) { }
            protected override bool CanRunModule() { return true; }
            protected override void InnerInitialize()
            {
                lock (Initialized) Initialized.Add("Core");
                _container.RegisterInstance<IFormatProvider>(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Named by the first test as depending on CoreModule, so it can only be initialized after
        /// Core.
        /// </summary>
        public class DomainModule : BusinessModule
        {
            public DomainModule(IUnityContainer container) : base(container) { }
            protected override bool CanRunModule() { return true; }
            protected override void InnerInitialize()
            {
                lock (Initialized) Initialized.Add("Domain");
            }
        }

        /// <summary>A plain Prism module (as the form engine's), which reports no state of its own.</summary>
        public class PlainModule : IModule
        {
            public void Initialize() { lock (Initialized) Initialized.Add("Plain"); }
        }

        /// <summary>
        /// Throws from InnerInitialize. The exception should end up on its load info, with State
        /// Error and the same Message, instead of escaping Run.
        /// </summary>
        public class FailingModule : BusinessModule
        {
            public FailingModule(IUnityContainer container) : base(container) { }
            protected override bool CanRunModule() { return true; }
            protected override void InnerInitialize() { throw new InvalidOperationException("no database"); }
        }

        /// <summary>
        /// CanRunModule returns false, so InnerInitialize must not run and "Disabled" never reaches
        /// Initialized.
        /// </summary>
        public class DisabledModule : BusinessModule
        {
            public DisabledModule(IUnityContainer container) : base(container) { }
            protected override bool CanRunModule() { return false; }
            protected override void InnerInitialize() { lock (Initialized) Initialized.Add("Disabled"); }
        }

        /// <summary>
        /// Runs the catalog's modules the way the bootstrapper does and waits, as the shell does,
        /// until every module is loaded, skipped or one has failed.
        /// </summary>
        private static IUnityContainer Run(ModuleCatalogWithLoadInfo catalog)
        {
            var container = new UnityContainer();
            var logger = new TextLogger(System.IO.TextWriter.Null);
            container.RegisterInstance<IModuleCatalog>(catalog);
            var locator = new UnityServiceLocatorAdapter(container);
            // Run starts loading and can return before the modules have finished, which is why the
            // wait loop follows.
            new ModuleManager(new ModuleInitializer(locator, logger), catalog, logger).Run();

            var modules = catalog.AllLoadInfos.ToArray();
            var deadline = DateTime.Now.AddSeconds(10);
            // Keeps sleeping while any module is neither Complete nor Disabled. It stops at the
            // first Error or after ten seconds: with one module Complete and one in any other
            // state it waits, but one Error ends the wait even if others are pending. Reaching the
            // deadline returns silently and leaves the asserts to fail.
            while (modules.Any(m => m.State != ModuleState.Complete && m.State != ModuleState.Disabled)
                   && modules.All(m => m.State != ModuleState.Error) && DateTime.Now < deadline)
            {
                Thread.Sleep(10);
            }
            return container;
        }

        [Fact]
        public void Catalog_InitializesItsModules_AndReportsThemLoaded()
        {
            lock (Initialized) Initialized.Clear();
            var catalog = new ModuleCatalogWithLoadInfo();
            // DomainModule is added first but depends on CoreModule. The names are sorted before
            // comparison, so only which modules ran is checked, not their order.
            catalog.AddModule(typeof(DomainModule), "ФНС", new[] { "CoreModule" });
            catalog.AddModule(typeof(CoreModule), "Инфраструктура");
            catalog.AddModule(typeof(PlainModule), "Формы XAML");

            var container = Run(catalog);

            // AllLoadInfos follows the order of the AddModule calls, not initialization order.
            // Name is the display name given as the second argument.
            Assert.Equal(new[] { "ФНС", "Инфраструктура", "Формы XAML" }, catalog.AllLoadInfos.Select(i => i.Name));
            Assert.All(catalog.AllLoadInfos, i => Assert.Equal(ModuleState.Complete, i.State));
            Assert.Equal(new[] { "Core", "Domain", "Plain" }, Initialized.OrderBy(n => n));
            Assert.Same(System.Globalization.CultureInfo.InvariantCulture, container.Resolve<IFormatProvider>());
            Assert.NotNull(catalog.GetLoadInfo("DomainModule").AfterLoadAction);
        }

        [Fact]
        public void FailingModule_IsReportedWithItsError()
        {
            var catalog = new ModuleCatalogWithLoadInfo();
            catalog.AddModule(typeof(FailingModule), "ПФР");

            Run(catalog);

            // A load info is looked up by the module type's name, not by its display name.
            var info = catalog.GetLoadInfo("FailingModule");
            Assert.Equal(ModuleState.Error, info.State);
            Assert.Equal("no database", info.Exception.Message);
        }

        [Fact]
        public void ModuleThatMayNotRun_IsDisabled_WithoutRegisteringAnything()
        {
            lock (Initialized) Initialized.Clear();
            var catalog = new ModuleCatalogWithLoadInfo();
            catalog.AddModule(typeof(DisabledModule), "РосТруд");

            Run(catalog);

            Assert.Equal(ModuleState.Disabled, catalog.GetLoadInfo("DisabledModule").State);
            Assert.DoesNotContain("Disabled", Initialized);
        }
    }
}
