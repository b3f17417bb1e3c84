using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.LogicLayer.Synchronization;
using LANBEREL.Infrastructure.Module;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Activities;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tests;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Moq;
using SPSClientServiceProxy.SPSClientServiceReference;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// A company added on the companies page by its certificate, through the main program's
    /// infrastructure and tax modules. The operator's servers are fakes (the client service knows
    /// the certificate's abonent, the info service its tax connection and that it may not register
    /// itself); the databases are behind the DALs' interfaces. The wizard's and the card's steps
    /// that show WPF hosts can't run under Mono: the test runs around them, from the program's own
    /// code, the import activity the wizard makes with its callback, the wizard's continuation for
    /// after its progress view closes and the card's save; it plays the views (the navigation to
    /// the card and to its tax part, the user's inputs) and the UI thread. The factory of the WPF
    /// hosts is left out (null): no step run here shows a host, and its class, which names WPF's
    /// types, fails to load under Mono once some other tests have run.
    /// </summary>
    public class CompanyByCertificateTests
    {
        [Fact]
        public void ACompanyFoundByItsCertificate_OpensInTheCard_AndIsSavedWithItsTaxConnection()
        {
            var certificate = TestCertificates.Rsa("ООО Ромашка");
            var client = new Mock<SPSClientServiceSoap>();
            client.Setup(s => s.GetAbonentData(It.IsAny<GetAbonentDataRequest>())).Returns(new GetAbonentDataResponse { Body = new GetAbonentDataResponseBody
            {
                GetAbonentDataResult = new AbonentData { INN = "7701000001", OGRN = "1027700000001", FullName = "ООО Ромашка", SOSServerAbonentID = "2AA1234567890" }
            } });
            var info = new Mock<IInfoService>();
            info.Setup(s => s.IsFreeAbonentRegistration(certificate.Thumbprint)).Returns(false);
            info.Setup(s => s.SearchTaxAbonent("2AA1234567890")).Returns(new TaxAbonentSearchResult { Abonents = new[] { new TaxAbonentInfo
            {
                CertificateThumbprint = certificate.Thumbprint, Email = "np@example.org", IsMain = true, Routes = new[] { new InfoServiceProxy.InfoService.TaxRouteInfo { Kpp = "770101001", TaxCode = "7701" } }
            } } });
            var wcf = new Mock<IWcfFactory> { DefaultValue = DefaultValue.Mock };
            wcf.Setup(f => f.CreateSPSClientServiceProxy(It.IsAny<string>(), It.IsAny<int>())).Returns(() => Client<SPSClientServiceSoapClient, SPSClientServiceSoap>(client));
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>())).Returns(() => Client<InfoServiceClient, IInfoService>(info));
            var database = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            database.Setup(f => f.Repositories.SettingsRepository.CreateNew()).Returns(() => new SettingBuilder(new Mock<ISetting>().SetupAllProperties().Object));
            database.Setup(f => f.Repositories.CompaniesRepository.CreateNew()).Returns(() => new CompanyBuilder(new ProxyCompanyEntity((string)null)));
            var connection = new ConnectionEntity();
            var taxDatabase = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            taxDatabase.Setup(d => d.Repositories.ConnectionRepository.CreateNew()).Returns(() => new ConnectionBuilder(connection));
            var uiThread = new Mock<IDispatcherService>();
            uiThread.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(a => a());
            var unitOfWork = new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object;
            // The tax activity set reaches printing, which needs WPF: it hands on the set's import activity.
            var taxActivities = new Mock<ITaxActivitiesSet> { DefaultValue = DefaultValue.Mock };
            var start = ModuleStart.MainShell();
            var container = start.Container;
            start.Keep(database.Object).Keep(unitOfWork).Keep(wcf.Object).Keep(uiThread.Object).Keep<IHostContentFactory>(null).Keep(Mock.Of<ISynchronizationClientFactory>())
                .Keep<IApplicationState>(new ApplicationState(container.Resolve<IEventAggregator>()) { CompaniesAvailableForCurrentUser = new List<ICompany>() })
                .Keep<IApplicationSettingsService>(new ApplicationSettingsService(unitOfWork, database.Object,
                    new Dictionary<Type, object> { { typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter() } }))
                .Keep(taxDatabase.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object).Keep(taxActivities.Object)
                .Initialize(typeof(InfrastructureModule), "ConfigureContainerCommon", "ConfigureContainerServices", "ConfigureContainerServicesHeavy", "ConfigureContainerViewModels")
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter");
            taxActivities.Setup(a => a.GetConnectionImportActivity()).Returns(() => new TaxConnectionImportActivity(
                container.Resolve<ITaxSettingsService>(), wcf.Object, uiThread.Object, container.Resolve<IRegionManager>()));
            // Mono refuses the methods that make the importer one for the program and join the tax
            // module's importer to it: they are made here as the modules make them.
            container.RegisterType<ICompanyImporter, CompanyImporter>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITaxConnectionImporter, TaxConnectionImporter>(new ContainerControlledLifetimeManager());
            container.Resolve<ICompanyImporter>().SetRepConnImporter(container.Resolve<ITaxConnectionImporter>());
            // The card with its constructor that takes the UI thread's runner (WPF's dispatcher is missing).
            var cardType = typeof(InfrastructureModule).Assembly.GetType("LANBEREL.Infrastructure.Module.Views.EditCompanyViewModel");
            var constructor = cardType.GetConstructors().Single(c => c.GetParameters().Any(p => p.ParameterType == typeof(Action<Action>)));
            var card = (INavigationAware)constructor.Invoke(constructor.GetParameters()
                .Select(p => p.ParameterType == typeof(Action<Action>) ? (Action<Action>)(a => a()) : container.Resolve(p.ParameterType, null)).ToArray());
            card.OnNavigatedTo(new NavigationContext(null, new Uri("EditCompanyView", UriKind.Relative)));
            TaxCompanyEditViewModel taxCard = null;
            var opened = new ManualResetEventSlim();
            container.Resolve<IEventAggregator>().GetEvent<CompanyForEditLoadedEvent>().Subscribe(loaded =>
            {
                taxCard = (TaxCompanyEditViewModel)container.Resolve<ITaxCompanyEditViewModel>();
                taxCard.Setup(loaded);
                opened.Set();
            });

            var wizard = container.Resolve<CompanyCreationTypeViewModel>();
            var imported = typeof(CompanyCreationTypeViewModel).GetMethod("OnImportCompleted", BindingFlags.Instance | BindingFlags.NonPublic);
            container.Resolve<IInfrastructureActivitiesSet>().GetCompanyImportActivity(container.Resolve<ICompanyImporter>(), certificate,
                (status, args) => imported.Invoke(wizard, new object[] { status, args }), () => null).Run(new Mock<IProgressReport>().Object);
            var closure = typeof(CompanyCreationTypeViewModel).GetNestedTypes(BindingFlags.NonPublic)
                .Single(t => t.GetField("certificate") != null && t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Any(m => m.Name.StartsWith("<ProcessCompanyAddByCertificate>")));
            var afterProgressClosed = Activator.CreateInstance(closure);
            closure.GetField("certificate").SetValue(afterProgressClosed, certificate);
            closure.GetField("<>4__this").SetValue(afterProgressClosed, wizard);
            closure.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Single(m => m.Name.StartsWith("<ProcessCompanyAddByCertificate>") && m.ReturnType == typeof(void) && m.GetParameters().Length == 0).Invoke(afterProgressClosed, null);
            Assert.True(opened.Wait(TimeSpan.FromSeconds(10)));
            // What the user completes on the cards: the main KPP, and that the head signs for the tax office.
            cardType.GetProperty("MainKpp").SetValue(card, "770101001");
            taxCard.IsCeo = true;
            var saved = new ManualResetEventSlim();
            taxDatabase.Setup(d => d.Repositories.ConnectionRepository.Save(connection)).Callback(saved.Set);
            cardType.GetMethod("RunSaveCompany", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(card, new object[] { false, true, true });

            Assert.True(saved.Wait(TimeSpan.FromSeconds(10)));
            Mock.Get(database.Object.Repositories.CompaniesRepository).Verify(r => r.Save(connection.Company));
            Assert.Equal(new[] { "7701000001", "ООО Ромашка", certificate.Thumbprint }, new[] { connection.Company.InnString, connection.Company.CompanyFullName, connection.Company.CeoCertificateThumbprint });
            Assert.Equal("770101001", connection.Routes.Single(r => r.IsMain).KppString);
        }
    }
}
