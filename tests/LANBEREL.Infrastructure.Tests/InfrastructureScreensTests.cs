/*
 * Each test resolves screen view models from a container filled by the infrastructure module and
 * drives them as their views would. It then checks the resulting settings, tray balloons,
 * installed certificates, offered fonts and group counts. All tests share one started module, the
 * static list of company groups and the key-carrier service double. A group or setup added by one
 * test is therefore still there in the next. The database facade answers only the calls set up
 * below; its other members return nested default doubles.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using FinancialAnalysis.LogicLayer.USN;
using FinancialAnalysis.Module;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Tests;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF.NotifyIcon;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The infrastructure screens' jobs through the main program's infrastructure module, started
    /// once as the program starts it; the database and the key carriers (a device) are behind
    /// their interfaces, and the screens' views, which need WPF, are played by the tests. Mono
    /// refuses the module's common part, which names WPF types: its registrations are read from
    /// the module's code without their lifetimes, so the application's state and settings service,
    /// which the module makes once, are made here as it makes them.
    /// </summary>
    public class InfrastructureScreensTests
    {
        /// <summary>
        /// Backs the company groups store: GetAll returns a copy of this list and Add appends to
        /// it, so groups added by a test and groups added through the store are both seen.
        /// </summary>
        private static readonly List<ICompanyGroup> Groups = new List<ICompanyGroup>();

        /// <summary>
        /// Static, so a test can set up answers on it after the module has already been started
        /// with its Object.
        /// </summary>
        private static readonly Mock<IKeyCarrierService> KeyCarriers = new Mock<IKeyCarrierService>();

        /// <summary>
        /// Built on the first read of Value and reused after that; Lazy's default mode also makes
        /// that first build thread-safe if tests run in parallel.
        /// </summary>
        private static readonly Lazy<ModuleStart> Started = new Lazy<ModuleStart>(() =>
        {
            // DefaultValue.Mock makes each member without a setup return a nested double instead
            // of null, so the module's other stores can be called without preparation.
            var database = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            // Each CreateNew returns a builder over a fresh setting whose properties all keep
            // their values, so what the settings service writes can be read back.
            database.Setup(f => f.Repositories.SettingsRepository.CreateNew())
                .Returns(() => new SettingBuilder(new Mock<ISetting>().SetupAllProperties().Object));
            database.Setup(f => f.Repositories.CompanyGroupsRepository.GetAll()).Returns(() => Groups.ToList());
            database.Setup(f => f.Repositories.CompanyGroupsRepository.Add(It.IsAny<ICompanyGroup>())).Callback<ICompanyGroup>(Groups.Add);
            // The same unit-of-work service goes into the container and into the settings service
            // built below.
            var unitOfWork = new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object;
            var start = ModuleStart.MainShell();
            // The state and the settings service are built here from the container's event
            // aggregator and the same facade and unit of work. The settings service gets a
            // converter for days-of-week lists. All of them are passed to Keep before Initialize
            // runs the listed configuration methods of InfrastructureModule.
            return start.Keep(database.Object).Keep(unitOfWork).Keep(KeyCarriers.Object)
                .Keep<IApplicationState>(new ApplicationState(start.Container.Resolve<IEventAggregator>()))
                .Keep<IApplicationSettingsService>(new ApplicationSettingsService(unitOfWork, database.Object,
                    new Dictionary<Type, object> { { typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter() } }))
                .Initialize(typeof(InfrastructureModule), "ConfigureContainerCommon", "ConfigureContainerServices", "ConfigureContainerServicesHeavy", "ConfigureContainerViewModels");
        });

        /// <summary>Answers the view model's dialog with the named button, as its view would.</summary>
        private static void Answer(UserDialogRequest dialog, string button, object parameter = null)
        {
            // When the dialog is raised, the command whose Name equals button runs with parameter;
            // Single throws if no command, or more than one, has that name. The handler stays
            // attached, so every later raise gets the same answer.
            dialog.Raised += (sender, e) => ((UserDialogNotification)e.Context).Commands.Single(c => c.Name == button).Command.Execute(parameter);
        }

        [Fact]
        public void TheAnalysisPage_SwitchedOnInTheInterfaceSettings_StartsTheFinancialAnalysisModule()
        {
            var start = Started.Value;
            var settings = start.Container.Resolve<IUIStructureSettingsViewModel>();
            // Answering OK in advance lets the confirmation pass, so the navigation callback
            // should receive true.
            Answer(settings.ConfirmDialog, "utility:OKCommand");
            var left = false;

            settings.UISettings.AnalysisPageSettings.Show = true;
            // The callback reports whether navigation may go on; left stays false if it is never
            // called.
            settings.ConfirmNavigationRequest(null, ok => left = ok);

            Assert.True(left);
            // Show is read again through a newly resolved view model.
            Assert.True(start.Container.Resolve<IUIStructureSettingsViewModel>().UISettings.AnalysisPageSettings.Show);
            // The chart configuration is named by a pack URI, whose scheme the WPF application makes known.
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            // The financial analysis module is initialized on the same started container; the test
            // passes if its registrations include IUsnTransitionService.
            Assert.Contains(typeof(IUsnTransitionService), start.Initialize(typeof(FinancialAnalysisModule)).Registered);
        }

        [Fact]
        public void ANotification_ReachesTheTrayIcon_ThatTheNotifyViewHandsToItsViewModel()
        {
            var start = Started.Value;
            // Set by the tray callback on whichever thread delivers the balloon.
            var shown = new ManualResetEventSlim();
            var tray = new Mock<IShowTipComponent>();
            // Matches only an info balloon whose message contains the text sent below; any other
            // call leaves shown unset.
            tray.Setup(t => t.ShowBalloonTip(It.IsAny<string>(), It.Is<string>(m => m.Contains("Получены ответы")), BalloonIcon.Info))
                .Callback(() => shown.Set());

            // The program's notify view model can't be made here (a field of it is WPF's): its base
            // hands the tray icon to the module's observer.
            new Mock<BaseNotifyViewModel>(start.Container.Resolve<INotifyObserver>(), null, null) { CallBase = true }.Object.InitNotify(tray.Object, null);
            // The icon service is started before the notification is built and sent.
            start.Container.Resolve<INotifyIconService>().Start(true);
            start.Container.Resolve<INotifyIconBuilderFactory>().CreateNotifyBuilder()
                .Status(NotifyIconStatus.Recieved).Message("Получены ответы").Notify();

            // Waits up to ten seconds instead of asserting at once, because the balloon may arrive
            // on another thread.
            Assert.True(shown.Wait(TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void ACertificateChosenOnAKeyCarrier_IsInstalledInThePersonalStore_LinkedToItsContainer()
        {
            // An RSA certificate made by the test helpers; its thumbprint is used to find it in
            // the store.
            var certificate = TestCertificates.Rsa("CN=Key carrier test");
            var info = new CertificateInfo(certificate, 1, "container", "provider");
            // Set on the shared static double, which the started module already holds, so the key
            // carrier view model sees these answers.
            KeyCarriers.Setup(k => k.GetCertsFromKeyCarriers()).Returns(new[] { info });
            KeyCarriers.Setup(k => k.ValidateAttachment(info)).Returns(true);
            var carrier = (KeyCarrierViewModel)Started.Value.Container.Resolve<IKeyCarrierViewModel>();
            // SpinUntil returns false on timeout without throwing; if the store is still empty,
            // the Single call below throws.
            SpinWait.SpinUntil(() => carrier.CertificateInfoStore.Any(), TimeSpan.FromSeconds(10));

            carrier.SelectedRow = carrier.CertificateInfoStore.Single();
            // Runs the selection on the one row, which should install the certificate.
            carrier.Commands["SelectCommand"].Execute(null);

            // Opened read-write because the finally block removes the certificate from the current
            // user's personal store.
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            try
            {
                // validOnly is false, so an untrusted test certificate still counts; exactly one
                // match is expected.
                Assert.Single(store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false));
                KeyCarriers.Verify(k => k.ValidateAttachment(info));
            }
            finally
            {
                // Runs even when an assertion fails, so the test certificate is not left in the
                // user's store.
                store.Remove(certificate);
                store.Close();
            }
        }

        [Fact]
        public void TheThemePage_FindsEachDefaultFontFamilyAmongTheFontsItOffers()
        {
            // The page needs WPF: the fonts it offers are read from its code. The defaults are the
            // declared ones (what a user's saved configuration holds is his).
            List<string> offered;
            // The assembly is read from its file on disk, and the definition is disposed once the
            // scan is done.
            using (var assembly = AssemblyDefinition.ReadAssembly(typeof(InfrastructureModule).Assembly.Location))
            {
                // Single requires exactly one instance constructor. For each construction of a
                // type named FontFamilyAdapter, the instruction just before it is read as a
                // string: this holds only while every adapter is built right after loading a
                // string literal. Otherwise the cast throws or yields null.
                offered = assembly.MainModule.GetType("LANBEREL.Infrastructure.Module.Views.ThemeSettingsViewModel").Methods
                    .Single(m => m.IsConstructor && !m.IsStatic).Body.Instructions
                    .Where(i => i.OpCode == OpCodes.Newobj && ((MethodReference)i.Operand).DeclaringType.Name == "FontFamilyAdapter")
                    .Select(i => (string)i.Previous.Operand).ToList();
            }
            // Takes the default of every setting whose name ends with FontFamily from the Utility
            // settings class.
            var defaults = Utility.Properties.Settings.Default.Properties.Cast<SettingsProperty>()
                .Where(p => p.Name.EndsWith("FontFamily")).Select(p => (string)p.DefaultValue).ToList();

            // Pins the number of font settings at 15, so adding or removing one fails here until
            // this number is changed.
            Assert.Equal(15, defaults.Count);
            // Each default must occur exactly once among the offered fonts; a duplicate fails as
            // well.
            Assert.All(defaults, value => Assert.Single(offered, value));
        }

        [Fact]
        public void TheCompaniesFilter_CountsTheActiveCompaniesOfEachGroup_AfterAGroupIsAddedOnTheCompaniesPage()
        {
            var start = Started.Value;
            // Added straight to the shared list, which GetAll reads.
            var branches = new CompanyGroupEntity("Филиалы");
            Groups.Add(branches);
            // Four companies: two active ones in the group, an archived one in the group, and one
            // whose group is not set.
            start.Container.Resolve<IApplicationState>().CompaniesAvailableForCurrentUser = new List<ICompany>
            {
                Mock.Of<ICompany>(c => c.CompanyGroup == branches), Mock.Of<ICompany>(c => c.CompanyGroup == branches),
                Mock.Of<ICompany>(c => c.CompanyGroup == branches && c.IsArchive), Mock.Of<ICompany>()
            };
            var filter = start.Container.Resolve<ICompaniesFilterViewModel>();
            var page = (MainCompanyViewModel)start.Container.Resolve<IMainCompanyViewModel>();
            // The OK answer passes "Склады" as the parameter, which becomes the new group's name.
            Answer(page.NewGroupNameInputDialog, "utility:OKCommand", "Склады");

            // Raises the name prompt, which the handler above answers.
            page.Commands["AddNewGroup"].Execute(null);

            // Expects the existing group to count 2, leaving out its archived company, and the new
            // group to count 0, in that order.
            Assert.Equal(new[] { "Филиалы 2", "Склады 0" }, filter.CompanyGroupAdapters.Select(g => g.GroupName + " " + g.Count));
        }
    }
}
