/*
 * Drives the module's server-facing jobs end to end. Each test builds FsgsActivitiesSet, or a
 * single activity or sync client, over Moq mocks of the data facades and services. It sends the
 * program's own WCF clients through FakeWcfClients to mocked service contracts and runs the job
 * with a mocked progress report. It then verifies the contract calls and the state written back to
 * the mocked entities. The shared fields give every test one connection belonging to one company,
 * and tests add their own setups to these before running the job.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Synchronization;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Module.Activities;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.FSGS.LogicLayer.Infrastructure;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using TORDALOR.UpdateServiceProxy;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using TORDALOR.Utility.Common.Archiving;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;
using CounterType = LANBEREL.Fsgs.LogicLayer.Enums.CounterType;
using ContentDTO = LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.ContentDTO;
using IConnection = LANBEREL.Fsgs.DAL.Entities.IConnection;
using ICompany = LANBEREL.Infrastructure.DAL.Entities.ICompany;

namespace LANBEREL.Fsgs.Tests
{
    /// <summary>
    /// The jobs that reach the operator's servers (mail, update and sync servers are hosts we
    /// lack): from the module's activity set through the program's own clients down to the calls
    /// of the service contracts, which fakes serve behind the generated WCF clients.
    /// </summary>
    public class FsgsServerJobsTests
    {
        /// <summary>
        /// DefaultValue.Mock makes unset members return recursive mocks, so deep chains such as
        /// Repositories.ConnectionRepository can be set up in one expression, and calls a test does
        /// not care about return usable objects instead of null.
        /// </summary>
        private readonly Mock<IFsgsDalFacade> _dal = new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IFsgsUoWService> _uow = new Mock<IFsgsUoWService> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IInfrastructureDalFacade> _infrastructure = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// These two are plain mocks whose unset calls return defaults; the tests use them to
        /// verify calls, not to supply data.
        /// </summary>
        private readonly Mock<IFsgsReportingStatisticRepository> _statistic = new Mock<IFsgsReportingStatisticRepository>();
        private readonly Mock<IProgressReport> _progress = new Mock<IProgressReport>();
        private readonly Mock<IConnection> _connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<ICompany> _company = new Mock<ICompany> { DefaultValue = DefaultValue.Mock };

        public FsgsServerJobsTests()
        {
            // xUnit creates a new instance of the class for each test, so every test gets fresh
            // company and connection identifiers.
            _company.Setup(c => c.Identifier).Returns(Guid.NewGuid());
            // SetupAllProperties comes before the specific setups so that those later setups take
            // precedence. The remaining properties, such as LastSyncExchangeNumber, then keep
            // whatever the code under test assigns, and the sync test reads them back.
            _connection.SetupAllProperties();
            _connection.Setup(c => c.Identifier).Returns(Guid.NewGuid());
            _connection.Setup(c => c.Company).Returns(_company.Object);
            _connection.Setup(c => c.Email).Returns("np@example.org");
        }

        /// <summary>
        /// Takes the constructor with the most parameters and fills each parameter with the first
        /// given service assignable to its type, or null when none fits. A test can therefore pass
        /// only the services its activity touches, in any order; if two arguments fit one parameter
        /// type, the earlier one wins.
        /// </summary>
        private static FsgsActivitiesSet ActivitiesSet(params object[] services)
        {
            var constructor = typeof(FsgsActivitiesSet).GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return (FsgsActivitiesSet)constructor.Invoke(constructor.GetParameters()
                .Select(p => services.FirstOrDefault(p.ParameterType.IsInstanceOfType)).ToArray());
        }

        /// <summary>
        /// The program's receive client with its sign-in left out: the sign-in signs the server's
        /// data with the CEO certificate of the "My" store, and Mono's store gives it back without
        /// its private key.
        /// </summary>
        private sealed class SignedIn : IReceiveMailClient
        {
            private readonly IReceiveMailClient _client;
            public SignedIn(IReceiveMailClient client) { _client = client; }
            public bool HaveNewMessages(string email, string thumbprint) => _client.HaveNewMessages(email, thumbprint);
            public int GetNewMessagesCount(string email, string thumbprint) => _client.GetNewMessagesCount(email, thumbprint);
            public bool SupportsDownload => _client.SupportsDownload;
            public void SetTransfer(long transferId) => _client.SetTransfer(transferId);
            public long[] GetTransfers() => _client.GetTransfers();
            public void ReceiveMessage(Stream data, long offset) => _client.ReceiveMessage(data, offset);
            /// <summary>
            /// Answering IsAuthenticated with true and making Authenticate do nothing is what keeps
            /// the sign-in out of the run; every other member forwards unchanged to the wrapped
            /// client.
            /// </summary>
            public bool IsAuthenticated => true;
            public void Authenticate(IConnection connection) { }
            /// <summary>
            /// Dispose is forwarded, so the wrapped client's own cleanup still runs when its user
            /// disposes the wrapper.
            /// </summary>
            public void Dispose() => _client.Dispose();
        }

        [Fact]
        public void MailReceive_DownloadsTheNewTransferIntoTheQueue_AndHandsItToProcessing()
        {
            // The message bytes are only ever compared as a whole: once against the queue item's
            // content and once, through their MD5 hash, against the value given to
            // CompleteTransfer.
            var message = Encoding.UTF8.GetBytes("Subject: протокол\r\n\r\nUEsDBBQ=");
            var info = new Mock<IInfoService>();
            // The new-messages check answers true only for the connection's address; any
            // thumbprint is accepted.
            info.Setup(i => i.HaveNewMessages("np@example.org", It.IsAny<string>())).Returns(true);
            var mail = new Mock<IMsgService>();
            // One active outgoing transfer, id 77, is offered; the test later expects that id to
            // be activated through SetActiveTransfer and stored as the item's RemoteTransferId.
            mail.Setup(m => m.GetActiveTransfers(System.ServiceModel.Description.MessageDirection.Output)).Returns(new[] { 77L });
            // The factory lambda yields a new MemoryStream on each call, so a repeated read never
            // starts from a spent stream. Only offset 0 is set up, and any other offset gets null
            // from the loose mock.
            mail.Setup(m => m.ReceiveMessage(0)).Returns(() => new MemoryStream(message));
            var wcf = new Mock<IWcfFactory>();
            // Each proxy request gets a new generated WCF client whose calls reach the mocked
            // contract, so the program's ClientsRepository runs unchanged on top of it.
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>())).Returns(() => Client<InfoServiceClient, IInfoService>(info));
            wcf.Setup(f => f.CreateMsgServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>())).Returns(() => Client<MsgServiceClient, IMsgService>(mail));
            var settings = new Mock<IFsgsSettingsService>().Object;
            var program = new ClientsRepository(settings, wcf.Object, null);
            var clients = new Mock<IClientsRepository>();
            // The activity asks the mocked repository, which wraps the program's own receive
            // client in SignedIn; the mode is fixed to CryptMode.ToDepartment whatever mode the
            // activity passes.
            clients.Setup(c => c.GetReceiveClient(settings, It.IsAny<CryptMode>())).Returns(() => new SignedIn(program.GetReceiveClient(settings, CryptMode.ToDepartment)));

            // Only a query that asks for connections able to exchange mail returns the connection;
            // any other query gets the mock's default empty result.
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<FsgsConnectionQueryParam>(q => q.CanExchangeMail == true))).Returns(new[] { _connection.Object });
            var item = new Mock<IProcessingQueueItem>();
            item.SetupAllProperties();
            // The activity writes into this fixed MemoryStream, and the cast in the content
            // assertion relies on it being a MemoryStream.
            item.Setup(i => i.Content).Returns(new MemoryStream());
            // The same item is returned both for a newly created queue item and for the
            // not-processed query, so the item the download fills is the one expected in
            // HandleProcessingItems.
            _dal.Setup(d => d.Repositories.ProcessingItemRepository.CreateNew().Done()).Returns(item.Object);
            _dal.Setup(d => d.Repositories.ProcessingItemRepository.Query(It.Is<FsgsProcessingItemQueryParam>(q => q.NotProcessed == true))).Returns(new[] { item.Object });
            var locks = new Mock<IMailExchangeLockRepository>();
            // GraspLock answers true only for the Fsgs module and a timeout argument of 120; the
            // loose mock returns false for any other call, so the test also pins the value the
            // activity passes.
            locks.Setup(l => l.GraspLock(ModuleType.Fsgs, It.IsAny<IMailExchangeLockKey>(), 120)).Returns(true);
            var handler = new Mock<IMessageHandleService>();

            // ActivitiesSet matches these arguments to constructor parameters by type, so their
            // order here does not matter.
            ActivitiesSet(_dal.Object, _uow.Object, settings, clients.Object, locks.Object, handler.Object, _statistic.Object, new EventAggregator(),
                    new Mock<IRegisterSessionService>().Object, new Mock<ILoggerFacade>().Object, _infrastructure.Object)
                .GetMailReceiveAndSendActivity().Run(_progress.Object);

            mail.Verify(m => m.SetActiveTransfer(77));
            Assert.Equal(message, ((MemoryStream)item.Object.Content).ToArray());
            // Moq compares array arguments element by element, so a hash computed afresh over the
            // same bytes matches the one the activity sent.
            mail.Verify(m => m.CompleteTransfer(MD5.Create().ComputeHash(message)));
            // These assertions check each effect of the job but not the order of them: marked
            // Ready, linked to the connection and transfer, saved, counted as not processed,
            // handed to processing, and the lock released.
            Assert.Equal(ProcessingQueueItemStatus.Ready, item.Object.Status);
            Assert.Same(_connection.Object, item.Object.Connection);
            Assert.Equal(77L, item.Object.RemoteTransferId);
            _dal.Verify(d => d.Repositories.ProcessingItemRepository.Save(item.Object));
            _statistic.Verify(s => s.IncrementCounter(_connection.Object, CounterType.NotProcessed));
            handler.Verify(h => h.HandleProcessingItems(item.Object, _progress.Object));
            locks.Verify(l => l.ReleaseLock(ModuleType.Fsgs, It.IsAny<IMailExchangeLockKey>()));
        }

        [Fact]
        public void MailSend_WhoseClientCannotBeMade_ReleasesTheConnectionsLock()
        {
            var clients = new Mock<IClientsRepository>();
            // GetSendClient throws for every settings object and crypt mode, while the lock can
            // still be taken, so the failure comes after GraspLock has succeeded.
            clients.Setup(c => c.GetSendClient(It.IsAny<IFsgsSettingsService>(), It.IsAny<CryptMode>())).Throws(new InvalidOperationException());
            var locks = new Mock<IMailExchangeLockRepository>();
            locks.Setup(l => l.GraspLock(ModuleType.Fsgs, It.IsAny<IMailExchangeLockKey>(), 120)).Returns(true);
            // The activity is built directly rather than through ActivitiesSet, over a Mock.Of
            // exchange whose only set-up member is Connection.
            var send = new LANBEREL.Fsgs.LogicLayer.Activities.SendMailActivity(Mock.Of<IDocumentExchange>(e => e.Connection == _connection.Object), clients.Object, null,
                new Mock<IFsgsSettingsService>().Object, locks.Object, null, new Mock<ILoggerFacade>().Object, _statistic.Object, null, _dal.Object, _uow.Object);

            // The exception must leave Run with its type unchanged, and ReleaseLock must still
            // have been called, so the lock is released on the failure path as well.
            Assert.Throws<InvalidOperationException>(() => send.Run(_progress.Object));
            locks.Verify(l => l.ReleaseLock(ModuleType.Fsgs, It.IsAny<IMailExchangeLockKey>()));
        }

        [Fact]
        public void UpdateForms_DownloadsOnlyTheChangedForm_AndAddsItsUnpackedFilesToTheFormRepository()
        {
            // The local form F1.xml has these bytes and this length. The server lists the same
            // bytes under f1.XML, so the names match only when case is ignored, and the
            // single-download check below expects this form to be skipped.
            var kept = Encoding.UTF8.GetBytes("<form n=\"1\"/>");
            var local = new Mock<IMetaFormSummary>();
            local.Setup(s => s.FileName).Returns("F1.xml");
            local.Setup(s => s.Size).Returns(kept.Length);
            local.Setup(s => s.MetaFormContent).Returns(kept);
            var forms = new Mock<IMetaFormRepository>();
            forms.Setup(f => f.GetMetaFormSummaries()).Returns(new[] { local.Object });
            var added = new Dictionary<string, string>();
            // AddNew records each added file under its name together with its text, so the final
            // assertion sees exactly the files the activity unpacked and added.
            forms.Setup(f => f.AddNew(It.IsAny<Stream>(), It.IsAny<string>())).Callback<Stream, string>((s, n) => added[n] = new StreamReader(s).ReadToEnd());

            // The archive holds one entry, F2.xml. leaveOpen true keeps zip usable after the
            // archive is disposed, and disposing the archive writes its central directory, so
            // zip.Length and zip.ToArray() give a complete archive.
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var entry = new StreamWriter(archive.CreateEntry("F2.xml").Open()))
            {
                entry.Write("<form n=\"2\"/>");
            }
            // No local form summary matches f2.zip; FileSize is the archive's real length.
            var changed = new UpdateExtensionInfo { FileName = "f2.zip", FileSize = zip.Length, FileHash = "new" };
            var extensions = new Mock<IUpdateExtensionsService>();
            extensions.Setup(s => s.GetUpdateExtensions(UpdateExtensionId.Templates)).Returns(new[] { UpdateExtensionInfo.Create("f1.XML", kept.Length, kept), changed });
            // Only offset 0 of the changed entry is served, and it returns the whole archive in
            // one Content.
            extensions.Setup(s => s.GetUpdateExtentsionZipContent(UpdateExtensionId.Templates, changed, 0)).Returns(new UpdateContent { Content = zip.ToArray() });
            var wcf = new Mock<IWcfFactory>();
            wcf.Setup(f => f.CreateUpdateServiceProxy()).Returns(() =>
            {
                // The base contract mock has no setups, because only the extension operations take
                // part in this job.
                var client = Client<UpdateServiceClient, IUpdateService>(new Mock<IUpdateService>());
                // The extension operations are a second contract of the same service, on the client's endpoint.
                typeof(UpdateServiceClient).GetField("_updateExtensions", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client.Proxy, extensions.Object);
                return client;
            });
            // Any connection count query returns 1 instead of the default 0.
            _dal.Setup(d => d.Repositories.ConnectionRepository.QueryCount(It.IsAny<FsgsConnectionQueryParam>())).Returns(1);
            // Moq returns through an out parameter the value the variable held when Setup ran, so
            // the activity receives this lock object and the test can later verify that exact
            // object is released.
            IUpdateLock updateLock = new Mock<IUpdateLock>().Object;
            // GraspLock succeeds for any first argument, but only for
            // UpdateLockType.FsgsTemplates.
            _infrastructure.Setup(i => i.Repositories.UpdateLockRepository.GraspLock(It.IsAny<int>(), UpdateLockType.FsgsTemplates, out updateLock)).Returns(true);

            // Archiver is the program's own, so the downloaded archive is unpacked for real; the
            // activity runs in UpdateMode.Update.
            var update = ActivitiesSet(_dal.Object, _uow.Object, forms.Object, new Archiver(), wcf.Object, new Mock<IFsgsSettingsService>().Object, _infrastructure.Object,
                    new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .GetUpdateFormsActivity(UpdateMode.Update);
            update.Run(_progress.Object);

            // IsHalted being false shows nothing stopped the activity, and the dictionary equality
            // shows that only F2.xml was added, with its text intact.
            Assert.False(update.IsHalted);
            Assert.Equal(new Dictionary<string, string> { { "F2.xml", "<form n=\"2\"/>" } }, added);
            // Times.Once, matched for any entry and offset, proves the matching local form was not
            // downloaded.
            extensions.Verify(s => s.GetUpdateExtentsionZipContent(UpdateExtensionId.Templates, It.IsAny<UpdateExtensionInfo>(), It.IsAny<long>()), Times.Once());
            _infrastructure.Verify(i => i.Repositories.UpdateLockRepository.ReleaseLock(updateLock));
        }

        [Fact]
        public void SyncSendAndReceive_SendsTheUnsyncedExchangeToTheSyncServer_AndSavesTheOneOnlyOnTheServer()
        {
            // The company must allow sync and carry a sync id and a CEO certificate; sync-1 is the
            // account id that the server setups and the sync lock below expect.
            _company.Setup(c => c.IsAllowSync).Returns(true);
            _company.Setup(c => c.SyncIdentifier).Returns("sync-1");
            _company.Setup(c => c.CeoCertificate).Returns(TestCertificates.Rsa("CEO"));
            _connection.Setup(c => c.SyncConnectionIdentifier).Returns("conn-1");
            _connection.Setup(c => c.SyncInfo.LastExchangesSyncDate).Returns(DateTime.Today);
            var server = new Mock<IFsgsSyncWCFService>();
            // Authentication is a round trip: the server hands out random bytes, the client signs
            // them with the SignDelegate below, which always returns the single byte 9, and the
            // test later verifies that byte reached EndAuthenticate.
            server.Setup(s => s.BeginAutheticate(It.IsAny<byte[]>())).Returns(new AuthenticationData { Random = new byte[] { 1, 2, 3 } });
            server.Setup(s => s.CheckCriticalClientVersion(It.IsAny<string>())).Returns(new CheckVersionResult { ClientVersionIsCorrect = true });
            server.Setup(s => s.IsSyncAccountConnectionExist("sync-1", "conn-1")).Returns(true);
            server.Setup(s => s.LeaveOnlyNewExchanges(It.IsAny<string[]>())).Returns(new string[0]);
            // GetConnectionSerialNumber returns 3, and the GetSeveralExchangesFor setup expects 3
            // as its third argument, so the exchanges query only matches if this answer is passed
            // on; a mismatch returns null.
            server.Setup(s => s.GetConnectionSerialNumber("sync-1", "np@example.org")).Returns(3);

            // Sent: an exchange with one transaction carrying one report.
            var report = new Mock<IDocument> { DefaultValue = DefaultValue.Mock };
            // These are the bytes that AppendDocumentContent must receive for the report.
            report.Setup(d => d.Content).Returns(new MemoryStream(Encoding.UTF8.GetBytes("<report/>")));
            report.Setup(d => d.Signatures).Returns(new ISignature[0]);
            var transaction = new Mock<ITransaction> { DefaultValue = DefaultValue.Mock };
            // SetupAllProperties lets IsSynchronized and similar flags keep the values they are
            // assigned; the MIME and zip contents are empty streams.
            transaction.SetupAllProperties();
            transaction.Setup(t => t.MimeContent).Returns(new MemoryStream());
            transaction.Setup(t => t.ZipContent).Returns(new MemoryStream());
            transaction.Setup(t => t.Documents).Returns(new[] { report.Object });
            var sent = new Mock<IDocumentExchange> { DefaultValue = DefaultValue.Mock };
            sent.SetupAllProperties();
            // The StartCreateExchange setup below matches only an ExchangeDTO carrying this
            // identifier in string form.
            sent.Setup(e => e.Identifier).Returns(Guid.NewGuid());
            sent.Setup(e => e.Connection).Returns(_connection.Object);
            sent.Setup(e => e.HistoryRecords).Returns(new IHistoryRecord[0]);
            sent.Setup(e => e.Attributes).Returns(new IDocumentExchangeAttribute[0]);
            sent.Setup(e => e.Transactions).Returns(new[] { transaction.Object });
            // Only a query with NeedSync set yields the sent exchange, and Reload hands back the
            // same object, so flags set after a reload are visible on sent.
            _dal.Setup(d => d.Repositories.ExchangeRepository.Query(It.Is<FsgsExchangeQueryParam>(q => q.NeedSync == true))).Returns(new[] { sent.Object });
            _dal.Setup(d => d.Repositories.ExchangeRepository.Reload(sent.Object, It.IsAny<IInclude<IDocumentExchange>[]>())).Returns(sent.Object);
            // The ids tie the upload together. StartCreateExchange returns 5, the transaction is
            // added to exchange 5 and gets 6, and the document is added to transaction 6 and gets
            // 7. The content appended to 7 is captured, and a call with any other id would not
            // match.
            server.Setup(s => s.StartCreateExchange("sync-1", It.IsAny<ConnectionDTO>(), It.Is<ExchangeDTO>(x => x.Identifier == sent.Object.Identifier.ToString()), It.IsAny<HistoryRecordDTO[]>(), It.IsAny<ExchangeAttributeDTO[]>())).Returns(5);
            server.Setup(s => s.AddTransactionToExchange(5, It.IsAny<TransactionDTO>())).Returns(6);
            server.Setup(s => s.AddDocumentToTransaction(6, It.IsAny<DocumentDTO>())).Returns(7);
            byte[] content = null;
            // The callback keeps the last chunk it is given, so the assertion on the whole report
            // holds only when its bytes arrive in a single call.
            server.Setup(s => s.AppendDocumentContent(7, It.IsAny<byte[]>())).Callback<int, byte[]>((code, bytes) => content = bytes);

            // Received: an exchange the server has and this client lacks.
            var remote = new ExchangeDTO { Identifier = Guid.NewGuid().ToString(), ExchangeID = "ex-9", SerialNumber = 12 };
            // The remote exchange's SerialNumber 12 is the key for its history records and
            // attributes, and also the value expected in LastSyncExchangeNumber afterwards.
            server.Setup(s => s.GetSeveralExchangesFor("sync-1", 1, 3, 40)).Returns(new[] { remote });
            server.Setup(s => s.GetHistoryRecordsForExchange(12)).Returns(new HistoryRecordDTO[0]);
            server.Setup(s => s.GetExchangeAttributes(12)).Returns(new ExchangeAttributeDTO[0]);
            // Every transactions query returns an empty dictionary.
            server.Setup(s => s.GetSeveralTransactionsFor(It.IsAny<string>(), It.IsAny<long?>(), It.IsAny<long?>(), It.IsAny<int>())).Returns(new Dictionary<TransactionDTO, string>());
            var received = new Mock<IDocumentExchange>();
            received.SetupAllProperties();
            // The exchange created from the remote data is this mock; SetupAllProperties lets the
            // test read back its ExchangeID, IsSynchronized and Connection.
            _dal.Setup(d => d.Repositories.ExchangeRepository.CreateNew().Done()).Returns(received.Object);
            // No identifier is reported as already present, so the remote exchange counts as
            // missing on this side.
            _dal.Setup(d => d.Repositories.ExchangeRepository.GetExistingExchangeIdentifiers(It.IsAny<List<string>>())).Returns(new string[0]);

            // The delegate ignores the thumbprint and the data, returns the single byte 9, and
            // gives back no key.
            SignDelegate sign = (string thumbprint, Stream data, out byte[] key) => { key = null; return new byte[] { 9 }; };
            var clients = new Mock<ISynchronizationClientFactory>();
            // Each sync client is the program's own WCFSyncClient over the mocked server, built
            // with the logger and certificate the service asks for.
            clients.Setup(f => f.GetSyncClient(It.IsAny<ILoggerFacade>(), It.IsAny<System.Security.Cryptography.X509Certificates.X509Certificate2>()))
                .Returns<ILoggerFacade, System.Security.Cryptography.X509Certificates.X509Certificate2>((logger, certificate) =>
                    new WCFSyncClient(() => Client<FsgsSyncWCFServiceClient, IFsgsSyncWCFService>(server), sign, logger, certificate, _uow.Object, _dal.Object, _statistic.Object, new Version(1, 0)));
            var locks = new Mock<ISyncLockRepository>();
            // The sync lock is granted only for the Fsgs module and the key sync-1; any other key
            // gets false from the loose mock.
            locks.Setup(l => l.GraspLock(ModuleType.Fsgs, "sync-1", It.IsAny<int>())).Returns(true);
            var sync = new FsgsSyncService(clients.Object, new Mock<IApplicationSettingsService>().Object, _uow.Object, _dal.Object, new Mock<ILoggerFacade>().Object,
                null, new EventAggregator(), _statistic.Object, locks.Object, new Mock<IUserHistoryService>().Object);

            // ActivitiesSet fills the constructor by type with the sync service, the lock
            // repository and the facades, and the activity runs for the shared connection.
            ActivitiesSet(_dal.Object, _uow.Object, sync, locks.Object, _infrastructure.Object)
                .GetReportingReceiveSendSyncActivity(_connection.Object).Run(_progress.Object);

            // The assertions follow both directions. The sent exchange is authenticated, uploaded,
            // closed with EndCreateExchange(5), flagged synchronized and saved. The remote
            // exchange is created with its ExchangeID, flagged, linked and saved. The connection
            // records serial 12 and a success state, and no error is reported.
            server.Verify(s => s.EndAuthenticate(new byte[] { 9 }));
            Assert.Equal("<report/>", Encoding.UTF8.GetString(content));
            server.Verify(s => s.EndCreateExchange(5));
            Assert.True(sent.Object.IsSynchronized);
            _dal.Verify(d => d.Repositories.ExchangeRepository.Save(sent.Object));
            Assert.Equal("ex-9", received.Object.ExchangeID);
            Assert.True(received.Object.IsSynchronized);
            Assert.Same(_connection.Object, received.Object.Connection);
            _dal.Verify(d => d.Repositories.ExchangeRepository.Save(received.Object));
            Assert.Equal(12, _connection.Object.LastSyncExchangeNumber);
            Assert.Equal(SyncStates.Success, _connection.Object.SyncInfo.ExchangesSyncState);
            _progress.Verify(p => p.ReportError(It.IsAny<string>()), Times.Never());
        }

        /// <summary>
        /// A transaction whose download the user halts midway fails and is not marked
        /// synchronized, so its truncated content is not kept as complete.
        /// </summary>
        [Fact]
        public void SyncGetTransaction_HaltedMidDownload_FailsAndLeavesTheTransactionUnsynced()
        {
            var server = new Mock<IFsgsSyncWCFService>();
            // The MIME chunk at offset 0 returns one byte and reports one byte still remaining, so
            // a complete download would need another request.
            server.Setup(s => s.GetTransactionMimeContent(4, 0)).Returns(new ContentDTO { Content = new byte[] { 1 }, RemainingBytesCount = 1 });
            // The zip content at any offset and the list of documents are both empty.
            server.Setup(s => s.GetTransactionZipContent(4, It.IsAny<long>())).Returns(new ContentDTO { Content = new byte[0] });
            server.Setup(s => s.GetDocumentsForTransaction(4)).Returns(new DocumentDTO[0]);
            var transaction = new Mock<ITransaction> { DefaultValue = DefaultValue.Mock };
            transaction.SetupAllProperties();
            transaction.Setup(t => t.MimeContent).Returns(new MemoryStream());
            transaction.Setup(t => t.ZipContent).Returns(new MemoryStream());
            // The client is built directly over the mocked server, and GetTransaction is called
            // without any prior sign-in.
            var client = new WCFSyncClient(() => Client<FsgsSyncWCFServiceClient, IFsgsSyncWCFService>(server), null, new Mock<ILoggerFacade>().Object,
                null, _uow.Object, _dal.Object, _statistic.Object, new Version(1, 0));

            // The third argument is the halt check; because it answers true on every call, the
            // download stops at its first check.
            Assert.False(client.GetTransaction(transaction.Object, 4, () => true, _connection.Object).IsSuccess);
            Assert.False(transaction.Object.IsSynchronized);
        }
    }
}
