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
using LANBEREL.Pribevio.ControlRelationships.Config;
using LANBEREL.Pribevio.ControlRelationships.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Synchronization;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.Module.Activities;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Utility.IO;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using Pribevio.FormInfrastructure.TALMETRA;
using Xunit;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// Reports' jobs started from the activities set that the module registers: the import
    /// analysis, the file import and the check it offers, with the control relations that the
    /// module loads at start-up, and the reporting sync through the fund's sync proxy (a server we
    /// lack); the store and the form configuration stay behind their interfaces.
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
            var path = Report("0.93");
            var files = new Mock<IFileService>();
            files.Setup(f => f.OpenFile(path, false)).Returns(() => File.OpenRead(path));
            var format = Mock.Of<IPribevioTalmetraService>(s => s.Check(It.IsAny<Stream>()) == Mock.Of<ITalmetraResult>(r => r.Errors == new List<ITalmetraError>()));
            var statistic = new Mock<IPribevioReportingStatisticRepository>();
            var progress = new Mock<IProgressReport>();
            var set = PribevioActivities.With(dal.Object, Validation(dal.Object), files.Object, format, statistic.Object,
                Mock.Of<IApplicationSettingsService>(s => s.GetSetting<bool>("inf:EnableCameralChecks") == true),
                new ControlRelationsService(ControlChecksInfoXml.Load("LANBEREL.Pribevio.ControlRelationships.Configuration.ControlCheckConfiguration.xml", Activator.CreateInstance)));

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
            progress.Verify(p => p.ReportValidationError(It.Is<string>(m => m.Contains("обнаружены ошибки камеральных проверок"))), Times.Once());
        }

        [Fact]
        public void ReportImport_OfAFileOfAnotherVersionThanItsPeriodsForm_OffersNoImportAndTellsWhy()
        {
            var dal = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock }.Object;
            var analysis = PribevioActivities.With(dal, Validation(dal)).GetCanDocImportActivity(c => null);
            analysis.SetImporInfo(Report("0.92"));
            analysis.Run(new Mock<IProgressReport>().Object);

            Assert.False(analysis.CanImport);
            Assert.Null(analysis.ImportActivity);
            Assert.Equal(LANBEREL.Resources.Pribevio.Text.ValidationError_InvalidVersionWithoutCorrection, analysis.ImportDescription);
        }

        /// <summary>
        /// The check and the form detector that the module registers, over the fund's form
        /// configuration answering as it does when it holds the 4-ФСС forms and the period's form is
        /// version 0.93 (the repository's configuration holds no forms).
        /// </summary>
        private static ValidationControler Validation(IPribevioDalFacade dal)
        {
            Func<string, IPribevioFormInfo> form = version => Mock.Of<IPribevioFormInfo>(f => f.DocumentType == DocumentType.Pribevio4 && f.PribevioFormType == FormType.Pribevio4 && f.Version == version);
            var periodForm = form("0.93");
            var forms = new Mock<IPribevioFormInfoFacade>();
            forms.Setup(f => f.GetFormByTypeAndVersion(FormType.Pribevio4, It.IsAny<string>())).Returns((FormType type, string version) => form(version));
            forms.Setup(f => f.GetFormByYearAndQuart(new DateTime(2024, 9, 1), FormType.Pribevio4)).Returns(periodForm);
            var schema = "<xs:schema xmlns=\"http://fz122.pribevio.ru\" targetNamespace=\"http://fz122.pribevio.ru\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"/>";
            return new ValidationControler(forms.Object,
                Mock.Of<IFormSchemasFacade>(s => s.GetXSD(periodForm) == new MemoryStream(Encoding.UTF8.GetBytes(schema))),
                new DocumentFormDetector(forms.Object), new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object, dal);
        }

        /// <summary>
        /// A 4-ФСС file for nine months of 2024, of the given format version, whose F4INFO lacks
        /// RATE_MIS (control relation 6).
        /// </summary>
        private static string Report(string version)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "7701000001_2024_09.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"windows-1251\"?>\r\n<?F4FORM version=\"" + version + "\"?>\r\n"
                + "<F4REPORT xmlns=\"http://fz122.pribevio.ru\"><TITLE REG_NUM=\"7701000001\" YEAR_NUM=\"2024\" QUART_NUM=\"09\" CRE_DATE=\"01.10.2024\"/><F4INFO/></F4REPORT>",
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
