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
    /// lack); the store and the file's format validation (its schemas) stay behind their
    /// interfaces.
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
            var validation = new Mock<IValidationControler>();
            validation.Setup(v => v.Validate("4fss.xml", It.IsAny<Func<IEnumerable<IConnection>, IConnection>>())).Returns(Mock.Of<IValidationDocumentResult>(r =>
                r.ListErrors == new List<Exception>() && r.RegNum == "7701000001" && r.DocType == DocumentType.Pribevio4 && r.FormType == FormType.Pribevio4
                && r.Version == "0.93" && r.Year == "2024" && r.Quart == "9"));
            var files = new Mock<IFileService>();
            var report = "<F4REPORT xmlns=\"http://fz122.pribevio.ru\"><TITLE/><F4INFO/></F4REPORT>";
            files.Setup(f => f.OpenFile("4fss.xml", false)).Returns(new MemoryStream(Encoding.UTF8.GetBytes(report)));
            var format = Mock.Of<IPribevioTalmetraService>(s => s.Check(It.IsAny<Stream>()) == Mock.Of<ITalmetraResult>(r => r.Errors == new List<ITalmetraError>()));
            var statistic = new Mock<IPribevioReportingStatisticRepository>();
            var progress = new Mock<IProgressReport>();
            var set = PribevioActivities.With(dal.Object, validation.Object, files.Object, format, statistic.Object,
                Mock.Of<IApplicationSettingsService>(s => s.GetSetting<bool>("inf:EnableCameralChecks") == true),
                new ControlRelationsService(ControlChecksInfoXml.Load("LANBEREL.Pribevio.ControlRelationships.Configuration.ControlCheckConfiguration.xml", Activator.CreateInstance)));

            var analysis = set.GetCanDocImportActivity(c => null);
            analysis.SetImporInfo("4fss.xml");
            analysis.Run(progress.Object);
            analysis.ImportActivity.Run(progress.Object);
            var check = analysis.ImportActivity.CheckActivity;
            check.Run(progress.Object);

            Assert.True(analysis.CanImport);
            Assert.Equal(ModuleType.Pribevio, analysis.ModuleType);
            Assert.Equal(connection.Identifier, saved.RelatedConnectionIdentifier);
            Assert.Equal(2024, saved.Year);
            Assert.Equal(9, Convert.ToInt32(saved.Quart));
            Assert.True(saved.IsDirty);
            saved.Content.Position = 0;
            Assert.Equal(report, new StreamReader(saved.Content).ReadToEnd());
            statistic.Verify(s => s.IncrementCounter(company, CounterType.Dirty), Times.Once());
            Assert.False(check.IsDocumentValid);
            progress.Verify(p => p.ReportValidationError(It.Is<string>(m => m.Contains("обнаружены ошибки камеральных проверок"))), Times.Once());
        }

        [Fact]
        public void ReportImport_OfAFileThatFailsValidation_OffersNoImportAndTellsWhy()
        {
            var validation = new Mock<IValidationControler>();
            validation.Setup(v => v.Validate("4fss.xml", It.IsAny<Func<IEnumerable<IConnection>, IConnection>>())).Returns(Mock.Of<IValidationDocumentResult>(r =>
                r.ListErrors == new List<Exception> { new Exception("Не найден рег. номер"), new Exception("Неверная версия") }));

            var analysis = PribevioActivities.With(validation.Object).GetCanDocImportActivity(c => null);
            analysis.SetImporInfo("4fss.xml");
            analysis.Run(new Mock<IProgressReport>().Object);

            Assert.False(analysis.CanImport);
            Assert.Null(analysis.ImportActivity);
            Assert.Equal("Не найден рег. номер" + Environment.NewLine + "Неверная версия", analysis.ImportDescription);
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
