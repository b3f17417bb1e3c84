/*
 * Exercises the pension-fund logic layer without a server. It covers parsing report and protocol
 * XML, package validation rules, choosing a message handler, the mail-processing and mail-sending
 * activities, draft removal and a failed export. Each test instance creates its own temporary
 * folder in the constructor and deletes it with all its contents in Dispose; File writes the XML
 * files that the validators and specifications read from there. The database, units of work and
 * services are Moq mocks. The commit checks work because GetScope is set up to return one scope
 * mock whose Commit calls are counted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility;
using LANBEREL.Pfr.LogicLayer.Entities.Message;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Pfr.LogicLayer.Entities.RSV2015;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pfr;
using Microsoft.Practices.Prism.Logging;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test and disposes it afterwards, so every test starts
    /// with an empty folder of its own.
    /// </summary>
    public class LogicLayerTests : IDisposable
    {
        /// <summary>
        /// The sender registration number passed to the package validator in Validate.
        /// </summary>
        private const string RegNumber = "087-001-123456";
        /// <summary>
        /// The GUID in the name keeps instances that run in parallel, or a run that follows an
        /// earlier one, from sharing a folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pfr-tests-" + Guid.NewGuid().ToString("N"));

        public LogicLayerTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Deletes recursively, because File leaves subfolders behind and a non-recursive
            // Delete throws on a folder that is not empty.
            Directory.Delete(_dir, true);
        }

        private IDocumentInfo File(string name, PFRDocumentType type, string xml = "<ФайлПФР/>")
        {
            // Each file gets its own GUID subfolder. That way two files of one name, as in the
            // duplicate-name test, can both exist on disk.
            var path = Path.Combine(_dir, Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, xml, Encoding.UTF8);
            // The document info is built from the written path and the given type, with null
            // passed to the factory's constructor.
            return new DocumentInfoFactory(null).CreateDocumentInfo(path, type);
        }

        private static bool Validate(IEnumerable<IDocumentInfo> files, List<string> errors, out IncorrectPackException error)
        {
            // Builds a validator with CheckerMode.None that answers every question with UserReject
            // and adds each error message to the caller's list. Tests read the messages from that
            // list.
            var validator = new PackValidationService().GetValidator(RegNumber, CheckerMode.None, q => UserDialogResult.UserReject, errors.Add);
            return validator.Validate(files, out error);
        }

        [Fact]
        public void ImportedReportFileIsParsedIntoItsEntities()
        {
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><ФайлПФР><ИмяФайла>PFR-700-Y-2015-ORG-087-001-123456-DCK-00001-DPT-000000-DCK-00000.XML</ИмяФайла>" +
                      "<ЗаголовокФайла><ПрограммаПодготовкиДанных><Версия>1.0</Версия></ПрограммаПодготовкиДанных></ЗаголовокФайла></ФайлПФР>";

            // Create parses the stream into the report entity, whose properties carry the Russian
            // element names checked below.
            var report = RSV12015_0700_01.Create(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            Assert.Equal("PFR-700-Y-2015-ORG-087-001-123456-DCK-00001-DPT-000000-DCK-00000.XML", report.ИмяФайла);
            Assert.Equal("1.0", report.ЗаголовокФайла.ПрограммаПодготовкиДанных.Версия);
        }

        [Fact]
        public void MalformedReportFileIsRefused()
        {
            // The input stops inside an unclosed ИмяФайла element. Create must report this as an
            // InvalidOperationException rather than return a partial report.
            Assert.Throws<InvalidOperationException>(() =>
                RSV12015_0700_01.Create(new MemoryStream(Encoding.UTF8.GetBytes("<ФайлПФР><ИмяФайла>"))));
        }

        [Fact]
        public void PackageWithoutDocumentsFailsTheCheckWithItsMessage()
        {
            var errors = new List<string>();
            IncorrectPackException error;

            // Zero documents fails the check and yields exactly one message, the resource text for
            // an exchange with no documents.
            Assert.False(Validate(new IDocumentInfo[0], errors, out error));
            Assert.Equal(new[] { Text.ErrNoDocumentsForDocumentExchange }, errors);
        }

        [Fact]
        public void PackageWithTwoFilesOfOneNameFailsTheCheck()
        {
            var errors = new List<string>();
            IncorrectPackException error;
            // The two files have different paths but the same name, so the failure comes from the
            // names alone.
            var files = new[] { File("PFR-1.XML", PFRDocumentType.SZV_M), File("PFR-1.XML", PFRDocumentType.SZV_M) };

            // The duplicate name fails the check, sets the out exception and reports exactly one
            // message.
            Assert.False(Validate(files, errors, out error));
            Assert.NotNull(error);
            Assert.Single(errors);
        }

        /// <summary>
        /// An SZV-6-4 file with a cancelling and an initial entry needs RSV-1 in its package.
        /// </summary>
        [Fact]
        public void Szv64WithAnEntryThatDoesNotCancelNeedsRsv1()
        {
            // The {0} slot takes the entry type. One entry built below cancels and the other is an
            // initial entry.
            const string entry = "<СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_О_СТРАХОВЫХ_ВЗНОСАХ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ><ТипСведений>{0}</ТипСведений></СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_О_СТРАХОВЫХ_ВЗНОСАХ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ>";
            var szv64 = File("PFR-SZV64.XML", PFRDocumentType.SZV_6_4_ADV_6_5, "<ФайлПФР><ПачкаВходящихДокументов>" +
                string.Format(entry, "ОТМЕНЯЮЩАЯ") + string.Format(entry, "ИСХОДНАЯ") + "</ПачкаВходящихДокументов></ФайлПФР>");

            // The specification checks the SZV-6-4 file on its own, with no RSV-1 in the set and
            // every question rejected. It must not be satisfied.
            Assert.False(new CorrectSendSZV64(q => UserDialogResult.UserReject).SatisfiedBy(new[] { szv64 }));
        }

        /// <summary>
        /// A payer's identity document number read from a report file is written back with its
        /// leading zeros.
        /// </summary>
        [Fact]
        public void IdentityDocumentNumberKeepsItsLeadingZeros()
        {
            // A round trip through XmlSerializer. If the number were held as a numeric value, the
            // leading 0 would be lost on the way back, and the assertion checks that "012345"
            // comes back intact.
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипДокумент));
            var document = serializer.Deserialize(new StringReader("<Документ><НомерУдостоверяющего>012345</НомерУдостоверяющего></Документ>"));
            var written = new StringWriter();

            serializer.Serialize(written, document);

            Assert.Contains("<НомерУдостоверяющего>012345</НомерУдостоверяющего>", written.ToString());
        }

        [Fact]
        public void ReceivedProtocolNamesTheConfirmedDocuments()
        {
            var xml = "<протокол><датаВремяОтправки>2015-02-01T10:00:00+03:00</датаВремяОтправки><являетсяПоложительным>true</являетсяПоложительным>" +
                      "<подтверждениеПолучения><описаниеПачек><пачка><идентификаторДокумента>42</идентификаторДокумента><имяФайла>PFR-1.XML</имяФайла></пачка></описаниеПачек></подтверждениеПолучения></протокол>";

            // Each пачка under описаниеПачек becomes one pack with its document ID and file name,
            // and являетсяПоложительным becomes Success.
            var protocol = MiscUtil.DeserializeXml<ProtocolInformationXml>(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            Assert.True(protocol.Success);
            var pack = protocol.Confirm.Packs.Single();
            Assert.Equal("42", pack.DocumentID);
            Assert.Equal("PFR-1.XML", pack.FileName);
        }

        [Fact]
        public void MessageOfATypeWithoutHandlerGetsNoHandler()
        {
            // Every dependency is null, and the one delegate returns null. The test passes only if
            // choosing a handler for a Declaration transaction uses none of them and returns null.
            var factory = new TypedHandlersFactory(null, null, null, null, null, null, null, null, null, null, null, () => null, null);
            var transaction = new Mock<ITransaction>();
            transaction.Setup(t => t.Type).Returns(TransactionType.Declaration);
            var package = new EDOPackage(TransactionType.Declaration);

            Assert.Null(factory.CreateTypedHandler(Mock.Of<IDocumentExchange>(), transaction.Object, package, Mock.Of<IProcessingQueueItem>()));
        }

        /// <summary>
        /// Mail processed for a connection that can exchange mail is kept: the connection's unit of
        /// work is committed.
        /// </summary>
        [Fact]
        public void ProcessedMailOfAConnectionIsCommitted()
        {
            var dal = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
            // DefaultValue.Mock already makes Repositories.ConnectionRepository a mock. Mock.Get
            // fetches that same mock so its Query can be set up.
            Mock.Get(dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.IsAny<PfrConnectionQueryParam>()))
                .Returns(new[] { Mock.Of<IConnection>(c => c.CanExchangeMail && c.Identifier == Guid.NewGuid()) });
            var scope = new Mock<LANBEREL.UnitOfWork.IUnitOfWorkScope>();
            var uow = new Mock<IPfrUoWService>();
            // Every transaction option returns the same scope mock, so Commit calls from all
            // scopes the activity opens are counted together.
            uow.Setup(u => u.GetScope(It.IsAny<LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions>())).Returns(scope.Object);

            new ProcessAllMailActivity(dal.Object, uow.Object, Mock.Of<IMessageHandleService>(), Mock.Of<LANBEREL.Repository.Activities.IActivity>())
                .Run(Mock.Of<IProgressReport>());

            // One connection leads to exactly one commit. A second commit or none fails the test.
            scope.Verify(s => s.Commit(), Times.Once());
        }

        /// <summary>
        /// An exchange sent for a connection that can exchange mail keeps its sent state: the
        /// exchange's unit of work is committed.
        /// </summary>
        [Fact]
        public void SentExchangeOfAConnectionIsCommitted()
        {
            var dal = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
            Mock.Get(dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.IsAny<PfrConnectionQueryParam>()))
                .Returns(new[] { Mock.Of<IConnection>(c => c.CanExchangeMail && c.Identifier == Guid.NewGuid()) });
            Mock.Get(dal.Object.Repositories.ExchangeRepository).Setup(r => r.Query(It.IsAny<PfrExchangeQueryParam>()))
                .Returns(new[] { Mock.Of<IDocumentExchange>() });
            var scope = new Mock<LANBEREL.UnitOfWork.IUnitOfWorkScope>();
            var uow = new Mock<IPfrUoWService>();
            uow.Setup(u => u.GetScope(It.IsAny<LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions>())).Returns(scope.Object);
            var send = new Mock<LANBEREL.Repository.Activities.IActivity>();
            var activities = new Mock<IPfrActivitiesSet> { DefaultValue = DefaultValue.Mock };
            // The setup matches only when the third argument is false. Any other call returns the
            // default mock instead of the send activity that is verified below.
            activities.Setup(a => a.GetSendActivity(It.IsAny<IDocumentExchange>(), It.IsAny<IConnection>(), false)).Returns(send.Object);

            new SendAllMailActivity(dal.Object, uow.Object, activities.Object, Mock.Of<IRegisterSessionService>(), Mock.Of<ILoggerFacade>(), false)
                .Run(Mock.Of<IProgressReport>());

            // Shows that the exchange from the repository reached the send activity, which was
            // run.
            send.Verify(a => a.Run(It.IsAny<IProgressReport>()));
            scope.Verify(s => s.Commit(), Times.Once());
        }

        /// <summary>
        /// A draft removed (as from its details) is removed without an error and leaves the
        /// drafts count.
        /// </summary>
        [Fact]
        public void RemovedDraftIsCountedOutOfTheDrafts()
        {
            var company = Mock.Of<ICompany>();
            var draft = new Mock<IDocumentExchange> { DefaultValue = DefaultValue.Mock };
            // A Created status with an Outgoing direction marks the exchange as a draft for the
            // removal activity.
            draft.Setup(e => e.Status).Returns(DocumentExchangeStatus.Created);
            draft.Setup(e => e.Direction).Returns(Direction.Outgoing);
            // The single transaction has no documents and one main document mock.
            draft.Setup(e => e.Transactions).Returns(new[] { Mock.Of<ITransaction>(t => t.Documents == new IDocument[0] && t.MainDocument == Mock.Of<IDocument>()) });
            var counters = new Mock<IPfrReportingStatisticRepository>();
            var progress = new Mock<IProgressReport>();

            new RemoveExchangeActivity(draft.Object, new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock }.Object,
                new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object, counters.Object,
                Mock.Of<IConnection>(c => c.Company == company), Mock.Of<IUserHistoryService>()).Run(progress.Object);

            // Removal must not pass any exception to the progress report.
            progress.Verify(p => p.ReportError(It.IsAny<Exception>()), Times.Never());
            // The Dirty counter is decremented for the company taken from the connection mock.
            counters.Verify(c => c.DecrementCounter(company, CounterType.Dirty));
        }

        /// <summary>
        /// An export into the chosen folder that fails (here the exchange is gone) is reported as
        /// failed, not as a successful export of nothing.
        /// </summary>
        [Fact]
        public void FailedExportIntoTheChosenFolderIsReportedAsFailed()
        {
            var dialog = new Mock<LANBEREL.Utility.Services.IDialogService>();
            // The folder dialog answers OK with the test folder, so the export gets past folder
            // selection.
            dialog.Setup(d => d.ExecuteSelectFolderDialog())
                .Returns(new LANBEREL.Utility.Services.Pair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.OK, _dir));
            var exporter = new PfrDocumentExporter(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object,
                new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock }.Object, Mock.Of<LANBEREL.Utility.IO.IFileService>(), dialog.Object,
                Mock.Of<Microsoft.Practices.Prism.Logging.ILoggerFacade>());

            // A new GUID matches no exchange in the mocked data layer. The export must come back
            // as unsuccessful rather than as a successful export of nothing.
            Assert.False(exporter.Export(Guid.NewGuid()).IsSuccess);
        }
    }
}
