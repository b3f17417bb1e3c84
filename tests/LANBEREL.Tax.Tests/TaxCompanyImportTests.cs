/*
 * Imports a company by its certificate through the tax module's container and checks the
 * connection that gets saved. CompanyImporter gets the company's parameters for the certificate,
 * and the tax connection importer joined to it searches the info service by the abonent ID taken
 * from those parameters. The company edit view model, set up for an import, then publishes a save
 * action whose run writes the connection through the DAL. The importer must be joined before
 * Import runs, and the event must be subscribed before Setup so the published actions are caught.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer;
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
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// A company imported by its certificate: the company importer runs the tax module's connection
    /// import (the info service is a fake: the server is a host we lack), and the company's tax card,
    /// opened for the import, saves the connection it found.
    /// </summary>
    public class TaxCompanyImportTests
    {
        [Fact]
        public void ImportedCompany_KeepsTheTaxConnectionFoundByItsCertificate()
        {
            var certificate = TestCertificates.Rsa("CN=Иванов");
            var company = Mock.Of<ICompany>();
            var parameters = Mock.Of<IGetCompanyParametersActivity>(a => a.Company == company && a.CompositCompanyAndModul == new CompositCompanyAndModulEventArgs()
                && a.AdditionalParams == new Dictionary<string, string> { { "SOSServerAbonentID", "2AA1234567890" } });
            // Parameters are set up only for this certificate, so the import has to pass the same
            // certificate object on to the activity set.
            var importer = new CompanyImporter(Mock.Of<IInfrastructureActivitiesSet>(s => s.GetCompanyParametersActivity(certificate) == parameters));
            var info = new Mock<IInfoService>();
            // The search key must equal the SOSServerAbonentID parameter. The one main abonent
            // found has two routes, whose tax codes 7701 and 7702 the test expects in this order
            // on the saved connection.
            info.Setup(s => s.SearchTaxAbonent("2AA1234567890")).Returns(new TaxAbonentSearchResult { Abonents = new[] { new TaxAbonentInfo
            {
                CertificateThumbprint = certificate.Thumbprint, Email = "np@example.org", IsMain = true,
                Routes = new[] { new InfoServiceProxy.InfoService.TaxRouteInfo { Kpp = "770101001", TaxCode = "7701" }, new InfoServiceProxy.InfoService.TaxRouteInfo { Kpp = "770201001", TaxCode = "7702" } }
            } } });
            var wcf = new Mock<IWcfFactory> { DefaultValue = DefaultValue.Mock };
            // The lambda form makes a new client over the same info mock on every proxy request.
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>())).Returns(() => Client<InfoServiceClient, IInfoService>(info));
            var connection = new ConnectionEntity();
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            // Every builder wraps the one connection entity, so whatever the import sets on it
            // lands on the object the asserts read.
            dal.Setup(d => d.Repositories.ConnectionRepository.CreateNew()).Returns(() => new ConnectionBuilder(connection));
            // The activity set reaches printing, which needs WPF: it hands on the set's import activity.
            var activities = new Mock<ITaxActivitiesSet> { DefaultValue = DefaultValue.Mock };
            var start = ModuleStart.MainShell().WithInfrastructureSettings().Keep(dal.Object).Keep(wcf.Object).Keep<ICompanyImporter>(importer)
                .Keep(activities.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object);
            // The lambda only runs when the activity is asked for, after Initialize has filled the
            // container that the settings service and region manager are resolved from.
            activities.Setup(a => a.GetConnectionImportActivity()).Returns(() => new TaxConnectionImportActivity(
                start.Container.Resolve<ITaxSettingsService>(), wcf.Object, Mock.Of<IDispatcherService>(), start.Container.Resolve<IRegionManager>()));
            // Mono refuses the module's ConfigurerCommonAfter, which names its views: its registrations
            // are made by their types, and its joins of the importer are made here as it makes them.
            start.Initialize(typeof(TaxModule), "ConfigurerCommonAfter");
            // With ContainerControlledLifetimeManager the connection importer is a single
            // instance, so the one handed to the importer is the one any later resolve returns.
            start.Container.RegisterType<ITaxConnectionImporter, TaxConnectionImporter>(new ContainerControlledLifetimeManager());
            importer.SetRepConnImporter(start.Container.Resolve<ITaxConnectionImporter>());
            // Status stays null unless the import calls back, and the Success assert then fails.
            ImportCompanyStatus? status = null;
            importer.Import(certificate, new Mock<IProgressReport>().Object, (s, a) => status = s, () => "region");
            SetModuleEditingCompanyActionEvent actions = null;
            start.Container.Resolve<IEventAggregator>().GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => actions = e);

            start.Container.Resolve<ITaxCompanyEditViewModel>().Setup(new CompanyForEditLoadedEvent
            {
                Company = company, IsImport = true, ChangeObserver = new PropertyChangeObserver(() => { })
            });
            // If the view model published no action, actions is still null and this call throws.
            actions.SaveAction();

            Assert.Equal(ImportCompanyStatus.Success, status);
            dal.Verify(d => d.Repositories.ConnectionRepository.Save(connection));
            Assert.Equal(new[] { "7701", "7702" }, connection.Routes.Select(r => r.TaxCode));
            Assert.True(connection.Routes.First().IsMain);
            Assert.Equal("np@example.org", connection.Email);
            // The abonent ID that was searched by is kept on the connection as its Order693Guid.
            Assert.Equal("2AA1234567890", connection.Order693Guid);
        }
    }
}
