using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Synchronization;
using LANBEREL.Pribevio.Module;
using LANBEREL.Pribevio.Module.Activities;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.Utility.IO;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using Xunit;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// Reports' jobs started from the activities set that the module registers: the import
    /// analysis, the file import and the check it offers, with the control relations that the
    /// module loads at start-up, and the reporting sync through the fund's sync proxy (a server we
    /// lack); the store stays behind its interfaces.
    /// </summary>
    public class ReportJobsTests
    {
        [Fact]
        public void ReportImport_SavesTheFileAsADraftOfItsConnection_AndItsCheckFindsTheBrokenControlRelation()
        {
            var company = Mock.Of<ICompany>();
            var connection = Mock.Of<IConnection>(c => c.Company == company && c.Identifier == Guid.NewGuid());
            var dal = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock };
            Mock.Get(dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.Is<PribevioConnectionQueryParam>(q => q.RegNumber == "7701000001"))).Returns(new[] { connection });
            var documents = Mock.Get(dal.Object.Repositories.DocumentRepository);
            IDocument saved = null;
            documents.Setup(r => r.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false)));
            documents.Setup(r => r.Save(It.IsAny<IDocument>())).Callback<IDocument>(d => saved = d);
            documents.Setup(r => r.Reload(It.IsAny<IDocument>(), It.IsAny<LANBEREL.UnitOfWork.IInclude<IDocument>[]>())).Returns((IDocument d, LANBEREL.UnitOfWork.IInclude<IDocument>[] i) => d);
            var path = Report(2024);
            var files = new Mock<IFileService>();
            files.Setup(f => f.OpenFile(path, false)).Returns(() => File.OpenRead(path));
            var statistic = new Mock<IPribevioReportingStatisticRepository>();
            var progress = new Mock<IProgressReport>();
            var set = Activities(dal.Object, ModuleStart.MainShell().Keep(files.Object).Keep(statistic.Object)
                .Keep(Mock.Of<IApplicationSettingsService>(s => s.GetSetting<bool>("inf:EnableCameralChecks") == true)));

            var analysis = set.GetCanDocImportActivity(c => null);
            analysis.SetImporInfo(path);
            analysis.Run(progress.Object);
            analysis.ImportActivity.Run(progress.Object);
            var check = analysis.ImportActivity.CheckActivity;
            check.Run(progress.Object);

            Assert.True(analysis.CanImport);
            Assert.Equal(ModuleType.Pribevio, analysis.ModuleType);
            Assert.Equal(connection.Identifier, saved.RelatedConnectionIdentifier);
            Assert.Equal(2024, saved.Year);
            Assert.Equal(9, Convert.ToInt32(saved.Quart));
            Assert.Equal("0.93", saved.Version);
            Assert.Equal(FormType.Pribevio4, saved.FormType);
            Assert.True(saved.IsDirty);
            saved.Content.Position = 0;
            Assert.Equal(File.ReadAllText(path), new StreamReader(saved.Content).ReadToEnd());
            statistic.Verify(s => s.IncrementCounter(company, CounterType.Dirty), Times.Once());
            Assert.False(check.IsDocumentValid);
            progress.Verify(p => p.ReportValidationError(It.Is<string>(m => m.Contains("обнаружены ошибки камеральных проверок") && !m.Contains("ФЛК"))), Times.Once());
        }

        [Fact]
        public void ReportImport_OfAVersionWithoutForm_OrForAPeriodBeforeItsFormCameInForce_OffersNoImportAndTellsWhy()
        {
            var analysis = Activities(new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock }.Object, ModuleStart.MainShell()).GetCanDocImportActivity(c => null);
            string Refusal(string report)
            {
                analysis.SetImporInfo(report);
                analysis.Run(new Mock<IProgressReport>().Object);
                Assert.False(analysis.CanImport);
                Assert.Null(analysis.ImportActivity);
                return analysis.ImportDescription;
            }

            Assert.Equal(LANBEREL.Resources.Pribevio.Text.ErrFileFormat, Refusal(Report(2024, "0.94")));
            Assert.Equal(string.Format(LANBEREL.Resources.Pribevio.Text.ValidationError_FormNotFoundByYearAndQuart, 2016, 9), Refusal(Report(2016)));
        }

        /// <summary>
        /// The activities set as the module registers it at start-up, over the fund's form
        /// configuration, schemas, form check and control relations that the program ships, and
        /// the schema repository and validating reader that the infrastructure and tax modules
        /// register; the store stays behind its interfaces, and what the start is given stands in
        /// for the program's own.
        /// </summary>
        private static IPribevioActivitiesSet Activities(IPribevioDalFacade dal, ModuleStart start)
        {
            start.Keep(dal).Keep(new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object).WithFormChecks()
                .Initialize(typeof(PribevioModule));
            return (IPribevioActivitiesSet)start.Container.Resolve(typeof(IPribevioActivitiesSet), null);
        }

        /// <summary>
        /// A 4-ФСС file of the given format version for nine months of the given year, whose F4INFO
        /// lacks RATE_MIS (control relation 6).
        /// </summary>
        private static string Report(int year, string version = "0.93")
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "7701000001_" + year + "_09.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"windows-1251\"?>\r\n<?F4FORM version=\"" + version + "\"?>\r\n"
                + "<F4REPORT xmlns=\"http://fz122.pribevio.ru\"><TITLE REG_NUM=\"7701000001\" YEAR_NUM=\"" + year + "\" QUART_NUM=\"9\" CRE_DATE=\"01.10.2024\"/><F4INFO/></F4REPORT>",
                Encoding.ASCII);
            return path;
        }

        /// <summary>
        /// The fund's sync server is a host we lack (and Mono's WCF, reading the endpoint's
        /// contract, trips over the module's WPF types): the proxy factory the program joins stands
        /// for the proxy and answers as an absent server does.
        /// </summary>
        [Fact]
        public void ReportingSync_OfAConnection_AsksForTheFundSyncProxyAtTheConfiguredServer_AndFreesItsLock()
        {
            var company = Mock.Of<ICompany>(c => c.IsAllowSync == true && c.SyncIdentifier == "sync-1" && c.CeoCertificate == TestCertificates.Rsa("CN=Иванов Иван Иванович"));
            var connection = new Mock<IConnection>();
            connection.SetupGet(c => c.Company).Returns(company);
            connection.As<IConnectionWithSync>().SetupGet(c => c.SyncInfo).Returns(Mock.Of<IConnectionSyncInfo>(i => i.LastExchangesSyncDate == DateTime.Today));
            var settings = Mock.Of<IApplicationSettingsService>(s => s.GetSetting<string>("inf:SyncServerHost") == "sync.example" && s.GetSetting<int>("inf:SyncServerPort") == 8443);
            var locks = Mock.Of<ISyncLockRepository>(l => l.GraspLock(ModuleType.Pribevio, "sync-1", It.IsAny<int>()) == true);
            var wcf = new Mock<IWcfFactory>();
            wcf.Setup(f => f.CreatePribevioSyncServiceProxy(It.IsAny<string>(), It.IsAny<int>())).Throws(new EndpointNotFoundException("Сервер синхронизации недоступен"));
            var dal = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock }.Object;
            var uow = new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object;
            var statistic = new Mock<IPribevioReportingStatisticRepository>().Object;
            var clients = new WCFSynchronizationClientFactory(uow, dal, statistic, settings, Mock.Of<IVariableResources>(r => r.ProductVersion == "1.0.0.0"), wcf.Object);
            var sync = new PribevioSyncService(clients, settings, uow, dal, new Mock<ILoggerFacade>().Object, new Mock<IApplicationState>().Object,
                new EventAggregator(), statistic, locks, new Mock<IUserHistoryService>().Object);

            Assert.Throws<EndpointNotFoundException>(() => PribevioActivities.With(sync, locks).GetReportingReceiveSendSyncActivity(connection.Object).Run(new Mock<IProgressReport>().Object));

            wcf.Verify(f => f.CreatePribevioSyncServiceProxy("sync.example", 8443), Times.Once());
            Mock.Get(locks).Verify(l => l.ReleaseLock(ModuleType.Pribevio, "sync-1"), Times.Once());
        }
    }
}
