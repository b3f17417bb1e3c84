/*
 * Exercises the FSGS activities for file import, connection update, document and exchange removal,
 * and exchange status detection. The mocks are held in fields, and xUnit creates a new class
 * instance for each test, so every test starts from fresh mocks. The constructor routes both
 * GetScope overloads to one scope mock and the DAL's repository set to the document repository
 * mock. Tests then verify commits, saves, deletes, counter changes and history entries on these
 * shared mocks.
 */
using System;
using System.IO;
using System.Text;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using Moq;
using TORDALOR.FSGS.DAL.Enums;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Fsgs.Tests
{
    public class FsgsActivitiesTests
    {
        /// <summary>
        /// A single scope mock is returned by every scope request that is set up, so one Commit
        /// verification covers whichever overload the activity uses.
        /// </summary>
        private readonly Mock<IUnitOfWorkScope> _scope = new Mock<IUnitOfWorkScope>();
        private readonly Mock<IFsgsUoWService> _uow = new Mock<IFsgsUoWService>();
        private readonly Mock<IDocumentRepository> _documents = new Mock<IDocumentRepository>();
        private readonly Mock<IFsgsDalFacade> _dal = new Mock<IFsgsDalFacade>();
        private readonly Mock<IFsgsReportingStatisticRepository> _statistic = new Mock<IFsgsReportingStatisticRepository>();
        private readonly Mock<IUserHistoryService> _history = new Mock<IUserHistoryService>();
        private readonly Mock<IConnection> _connection = new Mock<IConnection>();

        public FsgsActivitiesTests()
        {
            _uow.Setup(u => u.GetScope()).Returns(_scope.Object);
            _uow.Setup(u => u.GetScope(It.IsAny<UnitOfWorkScopeTransactionOptions>())).Returns(_scope.Object);
            var repositories = new Mock<IRepositorySet>();
            repositories.Setup(r => r.DocumentRepository).Returns(_documents.Object);
            _dal.Setup(d => d.Repositories).Returns(repositories.Object);
            // The connection gets a random Guid as its identifier, so code that reads it sees a
            // non-empty value.
            _connection.Setup(c => c.Identifier).Returns(Guid.NewGuid());
        }

        [Fact]
        public void FileImport_SavesTheReportAsADraftWithItsContent()
        {
            var content = new MemoryStream();
            var document = new Mock<IDocument>();
            document.SetupAllProperties();
            document.Setup(d => d.Content).Returns(content);
            var builder = new Mock<IDocumentBuilder>();
            var built = new Mock<LANBEREL.Repository.DAL.Builders.IEntityBuilder<IDocument>>();
            // CreationDate returns the builder itself for chaining; ForConnection returns the
            // final builder only for this test's connection.
            builder.Setup(b => b.CreationDate(It.IsAny<DateTime>())).Returns(builder.Object);
            builder.Setup(b => b.ForConnection(_connection.Object)).Returns(built.Object);
            built.Setup(b => b.Done()).Returns(document.Object);
            _documents.Setup(r => r.CreateNew()).Returns(builder.Object);
            var files = new Mock<IFileService>();
            // OpenFile is stubbed only for this exact path with the flag true, and it yields UTF-8
            // bytes of "<report/>".
            files.Setup(f => f.OpenFile("c:/p1.xml", true)).Returns(new MemoryStream(Encoding.UTF8.GetBytes("<report/>")));
            var identity = new Mock<IWindowsIdentifyService>();
            identity.Setup(i => i.GetCurrentUserLogin()).Returns("user");

            // The four trailing delegates all return null.
            var activity = new FileDocImportActivity(_connection.Object, "c:/p1.xml", "П-1", "P1.xml", "3", 2024, null,
                _uow.Object, _dal.Object, _statistic.Object, identity.Object, files.Object, _history.Object,
                d => null, d => null, (d, c) => null, (d, c) => null);
            activity.Run(new Mock<IProgressReport>().Object);

            Assert.Equal(DocumentType.Report, document.Object.Type);
            Assert.Equal(ContentType.Xml, document.Object.ContentType);
            // IsDirty set to true marks the saved document as a draft, which matches the Dirty
            // counter being incremented below.
            Assert.True(document.Object.IsDirty);
            Assert.Equal("3", document.Object.PeriodCode);
            // The file's bytes must be copied into the document's content stream unchanged.
            Assert.Equal("<report/>", Encoding.UTF8.GetString(content.ToArray()));
            _documents.Verify(r => r.Save(document.Object));
            _scope.Verify(s => s.Commit());
            _statistic.Verify(s => s.IncrementCounter(_connection.Object, CounterType.Dirty));
            _history.Verify(h => h.WriteHistory(UserActionType.ImportDoc, It.IsAny<string>()));
        }

        [Fact]
        public void FileImport_RefreshedAgainAfterItsReportWasSent_OffersNoSend()
        {
            // DefaultValue.Mock lets repositories beyond the document repository resolve to mocks
            // instead of null.
            _dal.DefaultValue = DefaultValue.Mock;
            var builder = new Mock<IDocumentBuilder>();
            var built = new Mock<LANBEREL.Repository.DAL.Builders.IEntityBuilder<IDocument>>();
            builder.Setup(b => b.CreationDate(It.IsAny<DateTime>())).Returns(builder.Object);
            builder.Setup(b => b.ForConnection(_connection.Object)).Returns(built.Object);
            built.Setup(b => b.Done()).Returns(Mock.Of<IDocument>(d => d.Content == new MemoryStream()));
            _documents.Setup(r => r.CreateNew()).Returns(builder.Object);
            var files = Mock.Of<IFileService>(f => f.OpenFile("c:/p1.xml", true) == new MemoryStream());
            // The last delegate returns a send activity that reports IsDocumentSendCorrect as
            // true.
            var sent = Mock.Of<IDocumentSendActivity>(a => a.IsDocumentSendCorrect);
            var activity = new FileDocImportActivity(_connection.Object, "c:/p1.xml", "П-1", "P1.xml", "3", 2024, null,
                _uow.Object, _dal.Object, _statistic.Object, new Mock<IWindowsIdentifyService>().Object, files, _history.Object,
                d => null, d => null, (d, c) => null, (d, c) => sent);
            activity.Run(new Mock<IProgressReport>().Object);

            // RefreshActivities is called twice so that a second refresh after a correct send is
            // covered.
            activity.RefreshActivities();
            activity.RefreshActivities();

            Assert.Null(activity.SendActivity);
        }

        [Fact]
        public void UpdateConnections_ClearsADepartmentTheServerNoLongerNames_AndUpdatesAConnectionWithNone()
        {
            // Mock.Get recovers the repository-set mock wired in the constructor, so its unset
            // repositories return mocks.
            Mock.Get(_dal.Object.Repositories).DefaultValue = DefaultValue.Mock;
            var bound = new Mock<IConnection>().SetupAllProperties();
            bound.Object.Department = Mock.Of<IDepartment>(d => d.RegNumber == "045-001");
            var unbound = new Mock<IConnection>().SetupAllProperties();
            var info = new Mock<IInfoService>();
            // The server returns one abonent with an empty department code and division code "7".
            info.Setup(i => i.SearchFsgsAbonent(It.IsAny<string>())).Returns(new FsgsAbonentSearchResult { Abonents = new[] { new FsgsAbonentInfo { DepartmentCode = "", DivisionCode = "7" } } });
            var wcf = new Mock<IWcfFactory>();
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>())).Returns(() => Client<InfoServiceClient, IInfoService>(info));
            // The read-write scope request with false is routed to the shared scope mock as well.
            _uow.Setup(u => u.GetReadWriteScope(false)).Returns(_scope.Object);

            new UpdateConnectionsActivity(UpdateMode.Update, _uow.Object, _dal.Object, wcf.Object, new Mock<IFsgsSettingsService>().Object, new[] { bound.Object, unbound.Object })
                .Run(new Mock<IProgressReport>().Object);

            Assert.Null(bound.Object.Department);
            Assert.Equal("7", unbound.Object.DepartmentDivisionCode);
            // Because the department code is empty, the department repository is never queried;
            // the bound connection's department is cleared and the unbound one receives only the
            // division code.
            _dal.Verify(d => d.Repositories.DepartmentRepository.Query(It.IsAny<FsgsDepartmentQueryParam>()), Times.Never());
        }

        [Fact]
        public void RemoveDocument_DeletesItAndLowersTheDraftCounter()
        {
            var document = new Mock<IDocument>();
            document.Setup(d => d.FileName).Returns("P1.xml");

            new RemoveDocumentActivity(document.Object, _dal.Object, _uow.Object, _statistic.Object, _connection.Object, _history.Object)
                .Run(new Mock<IProgressReport>().Object);

            _documents.Verify(r => r.Delete(document.Object));
            _scope.Verify(s => s.Commit());
            _statistic.Verify(s => s.DecrementCounter(_connection.Object, CounterType.Dirty));
        }

        [Fact]
        public void RemoveDocument_ChangedByAnotherUser_IsNotDeleted()
        {
            var document = new Mock<IDocument>();
            // SessionIsChanged returning true models another user's change, and it must stop the
            // delete.
            _documents.Setup(r => r.SessionIsChanged(document.Object)).Returns(true);
            var progress = new Mock<IProgressReport>();

            new RemoveDocumentActivity(document.Object, _dal.Object, _uow.Object, _statistic.Object, _connection.Object, _history.Object)
                .Run(progress.Object);

            _documents.Verify(r => r.Delete(It.IsAny<IDocument>()), Times.Never());
            _scope.Verify(s => s.Commit(), Times.Never());
            // The failure is reported through the progress report rather than thrown from Run.
            progress.Verify(p => p.ReportError(It.IsAny<Exception>()));
        }

        [Fact]
        public void RemoveExchange_OfAReport_IsRefusedAndNotDeleted()
        {
            var exchanges = new Mock<IDocumentExchangeRepository>();
            // The exchange repository is added to the repository-set mock so that any Delete call
            // can be verified on it.
            Mock.Get(_dal.Object.Repositories).Setup(r => r.ExchangeRepository).Returns(exchanges.Object);
            var exchange = new Mock<IDocumentExchange>();
            exchange.Setup(e => e.Type).Returns(ExchangeType.Report);

            // Unlike the document case, the refusal escapes Run as an exception, and nothing is
            // deleted or committed.
            Assert.ThrowsAny<Exception>(() => new RemoveExchangeActivity(exchange.Object, _dal.Object, _uow.Object, _statistic.Object, _history.Object)
                .Run(new Mock<IProgressReport>().Object));

            exchanges.Verify(r => r.Delete(It.IsAny<IDocumentExchange>()), Times.Never());
            _scope.Verify(s => s.Commit(), Times.Never());
        }

        [Fact]
        public void StatusDetector_ReceivedExchangeOfAReportIsAccepted()
        {
            var exchange = new Mock<IDocumentExchange>();
            exchange.Setup(e => e.Status).Returns(DocumentExchangeStatus.Done);
            exchange.Setup(e => e.Type).Returns(ExchangeType.Report);

            // A Done exchange of type Report maps to the Accepted statement status.
            Assert.Equal(StatementStatus.Accepted, new ExchangeStatusDetector().Get(exchange.Object));
        }
    }
}
