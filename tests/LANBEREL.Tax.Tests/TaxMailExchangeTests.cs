/*
 * Runs the tax activity set's mail send and receive activities against a real MailClientFactory
 * whose WCF proxies are fakes over Moq service mocks, and checks what reaches the message service
 * and what is saved. The constructor puts two test certificates into the current user's stores,
 * wires the DAL, unit of work, settings, lock and mail client mocks, and builds the activity set
 * by reflection; Dispose removes the same certificates. Every client the factory makes passes
 * through SignedIn, which sets its private sign-in flag from _signedIn. SendOne and ReceiveOne set
 * up the repositories and service for one message, run an activity, and return what went out or
 * what was saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Activities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using Xunit;
using CounterType = LANBEREL.Tax.Repository.Enums.CounterType;
using MailExchangeMode = LANBEREL.Tax.Repository.Enums.MailExchangeMode;
using IConnection = LANBEREL.Tax.DAL.Entities.IConnection;
using SessionMode = LANBEREL.Repository.Enums.SessionMode;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// Mail exchange of the tax module as the module joins it: the send and receive activities of
    /// the activity set, the mail client factory and the WCF mail client, down to the calls of the
    /// message service contract, which a fake serves. The sign-in checks the server's answer with
    /// the post server's certificate ("AddressBook" store, put there by the tests) and then signs
    /// the server's data with the CEO certificate from the "My" store; Mono's store hands that
    /// certificate back without its private key, so the exchange tests start the clients signed in.
    /// </summary>
    public class TaxMailExchangeTests : IDisposable
    {
        /// <summary>
        /// This is the connection's address. The service setups for BeginAutheticate and
        /// HaveNewMessages match calls on this same constant, so they only answer for this
        /// connection.
        /// </summary>
        private const string Email = "np@example.org";
        private static readonly X509Certificate2 Ceo = TestCertificates.Rsa("CEO");
        private static readonly X509Certificate2 PostServer = TestCertificates.Rsa("POST");
        /// <summary>
        /// The same bytes serve as the transfer body that is sent and as the stream that is
        /// received. The tests compare the bytes sent or stored with them, and compare their MD5
        /// with what CompleteTransfer gets.
        /// </summary>
        private static readonly byte[] Packed = Encoding.UTF8.GetBytes("Subject: ФНС:1.0-декларация\r\n\r\nUEsDBBQ=");

        /// <summary>
        /// xUnit makes a new instance of the class for each test, so all these mocks and the
        /// activity set are fresh every test and the setups of one test don't reach another.
        /// </summary>
        private readonly Mock<IMsgService> _service = new Mock<IMsgService>();
        private readonly Mock<IInfoService> _info = new Mock<IInfoService>();
        private readonly Mock<IConnection> _connection = new Mock<IConnection>();
        private readonly Mock<ICompany> _company = new Mock<ICompany>();
        private readonly Mock<ITaxDalFacade> _dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<ITaxUoWService> _uow = new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IUnitOfWorkScope> _writeScope = new Mock<IUnitOfWorkScope>();
        private readonly Mock<IMessageRepository> _messages = new Mock<IMessageRepository>();
        private readonly Mock<ITransferRepository> _transfers = new Mock<ITransferRepository>();
        private readonly Mock<IDocumentRepository> _documents = new Mock<IDocumentRepository>();
        private readonly Mock<ITaxReportingStatisticRepository> _statistic = new Mock<ITaxReportingStatisticRepository>();
        private readonly Mock<IRegisterSessionService> _sessions = new Mock<IRegisterSessionService>();
        private readonly Mock<IProgressReport> _progress = new Mock<IProgressReport>();
        /// <summary>
        /// These copies are made from the raw certificate data alone, so they carry no private key.
        /// Dispose removes these same objects from the stores.
        /// </summary>
        private readonly X509Certificate2 _storedCeo = new X509Certificate2(Ceo.RawData);
        private readonly X509Certificate2 _storedServer = new X509Certificate2(PostServer.RawData);
        private readonly Mock<IMailExchangeLockRepository> _locks = new Mock<IMailExchangeLockRepository>();
        private readonly TaxActivitiesSet _activities;
        /// <summary>
        /// This defaults to true. The certificate test sets it to false before its run, so that the
        /// clients made after that point have to sign in.
        /// </summary>
        private bool _signedIn = true;

        public TaxMailExchangeTests()
        {
            Store("My", s => s.Add(_storedCeo));
            Store("AddressBook", s => s.Add(_storedServer));

            _company.Setup(c => c.Identifier).Returns(Guid.NewGuid());
            _connection.Setup(c => c.Identifier).Returns(Guid.NewGuid());
            _connection.Setup(c => c.Company).Returns(_company.Object);
            _connection.Setup(c => c.Email).Returns(Email);
            _connection.Setup(c => c.CeoCertificateThumbprint).Returns(Ceo.Thumbprint);
            _connection.Setup(c => c.CanExchangeMail).Returns(true);
            // The connection query returns the one mocked connection for any parameter, so each
            // run works on exactly this connection.
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<ConnectionQueryParam>())).Returns(new[] { _connection.Object });
            _dal.Setup(d => d.Repositories.MessageRepository).Returns(_messages.Object);
            _dal.Setup(d => d.Repositories.TransferRepository).Returns(_transfers.Object);
            _dal.Setup(d => d.Repositories.DocumentRepository).Returns(_documents.Object);
            // The setup is matched on the argument false. A call with true would get a
            // DefaultValue.Mock scope instead, whose Commit the receive tests would not see.
            _uow.Setup(u => u.GetReadWriteScope(false)).Returns(_writeScope.Object);

            var wcf = new Mock<IWcfFactory>();
            // Returns takes a lambda, so every proxy request builds a fresh fake client over the
            // same service mock. Only the configured host and port match; other arguments get null
            // from this mock.
            wcf.Setup(f => f.CreateMsgServiceProxy("mail.example.org", 443, It.IsAny<string>(), It.IsAny<int?>())).Returns(() => Client<MsgServiceClient, IMsgService>(_service));
            wcf.Setup(f => f.CreateInfoServiceProxy("mail.example.org", 443, It.IsAny<string>(), It.IsAny<int?>())).Returns(() => Client<InfoServiceClient, IInfoService>(_info));
            var settings = new Mock<ITaxSettingsService>();
            settings.Setup(s => s.SosServerHost).Returns("mail.example.org");
            settings.Setup(s => s.SosServerPort).Returns(443);
            // The thumbprint is that of the post server certificate that the constructor stored in
            // AddressBook.
            settings.Setup(s => s.GetSetting<string>(SettingsNames.SosServerThumbprint)).Returns(PostServer.Thumbprint);
            // The lock is granted only for the tax module with 120 as its third argument. Other
            // arguments get false, Moq's default.
            _locks.Setup(l => l.GraspLock(ModuleType.Tax, It.IsAny<IMailExchangeLockKey>(), 120)).Returns(true);
            var factory = new MailClientFactory(settings.Object, wcf.Object, new CryptInfoFactory());
            var mailClients = new Mock<IMailClientFactory>();
            // The mocked factory hands each client made by the real factory to SignedIn. The
            // activities therefore use real WCF mail clients whose sign-in flag the test controls.
            mailClients.Setup(f => f.CreateWcfClient(It.IsAny<IConnection>(), It.IsAny<MailExchangeMode>()))
                .Returns<IConnection, MailExchangeMode>((connection, mode) => SignedIn(factory.CreateWcfClient(connection, mode)));

            // ActivitiesSet matches these services to the constructor's parameters by type, so
            // their order only matters where two of them fit one parameter.
            _activities = ActivitiesSet(_uow.Object, _dal.Object, new EventAggregator(), _locks.Object, settings.Object, new Mock<ILoggerFacade>().Object,
                mailClients.Object, _sessions.Object, _statistic.Object,
                new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object, new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object);
        }

        public void Dispose()
        {
            Store("My", s => s.Remove(_storedCeo));
            Store("AddressBook", s => s.Remove(_storedServer));
        }

        private static void Store(string name, Action<X509Store> action)
        {
            var store = new X509Store(name, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            action(store);
            store.Close();
        }

        private IMailClient SignedIn(IMailClient client)
        {
            // The field is private to the client type, so it is found by name. If the field
            // doesn't exist, GetField yields null and this line throws.
            client.GetType().GetField("_isAuthDone", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client, _signedIn);
            return client;
        }

        private static TaxActivitiesSet ActivitiesSet(params object[] services)
        {
            // Single requires exactly one constructor marked with InjectionConstructor; none or
            // several fail here.
            var constructor = typeof(TaxActivitiesSet).GetConstructors().Single(c => c.IsDefined(typeof(InjectionConstructorAttribute), false));
            // Each parameter takes the first service that is an instance of its type. A parameter
            // that no service fits gets null.
            return (TaxActivitiesSet)constructor.Invoke(constructor.GetParameters()
                .Select(p => services.FirstOrDefault(p.ParameterType.IsInstanceOfType)).ToArray());
        }

        private static byte[] Md5(byte[] content)
        {
            using (var md5 = MD5.Create())
                return md5.ComputeHash(content);
        }

        private static byte[] ReadAll(Stream stream)
        {
            // This copies from the stream's current position to its end, so a stream already read
            // to its end gives an empty array.
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            return copy.ToArray();
        }

        private byte[] SendOne(MessageEntity message, TransferEntity transfer, IDocument document)
        {
            transfer.Content.Write(Packed, 0, Packed.Length);
            // As the repository does: a transfer whose message carries none of the excluded flags.
            _transfers.Setup(r => r.Query(It.IsAny<TaxTransferQueryParam>(), It.IsAny<IInclude<ITransfer>[]>()))
                .Returns<TaxTransferQueryParam, IInclude<ITransfer>[]>((q, i) => (message.Flags & (int)q.WithMessageFlags.First) == 0 ? new[] { transfer } : new ITransfer[0]);
            // Only a query for this message's identifier returns it; other message queries get
            // Moq's default.
            _messages.Setup(r => r.Query(It.Is<TaxMessageQueryParam>(q => q.Identifier == message.Identifier.ToString()))).Returns(new[] { message });
            // The document returned here is the one the send test then checks for a send date and
            // a SaveAfterSend call.
            _documents.Setup(r => r.GetTopDocumentFor(message, true)).Returns(document);
            // Remote transfer id 77 is what the send test expects in SetActiveTransfer and in
            // transfer.RemoteTransferId.
            _service.Setup(s => s.CreateTransfer()).Returns(77);
            byte[] sent = null;
            // The stream is read inside the callback. If SendMessage is never called, sent stays
            // null, which the certificate test asserts.
            _service.Setup(s => s.SendMessage(It.IsAny<Stream>())).Callback<Stream>(s => sent = ReadAll(s));

            var activity = _activities.GetMailSendAllActivity();
            // The company is null here. The connection query is mocked for any parameter, so the
            // run still finds the one connection.
            activity.ForCompany(null);
            activity.Run(_progress.Object);
            return sent;
        }

        [Fact]
        public void PackedMessage_IsSentThroughTheMessageServiceAndMarkedSynchronized()
        {
            var message = new MessageEntity { Identifier = Guid.NewGuid(), Direction = Direction.Outgoing, Flags = (int)MessageFlags.SendReady };
            var transfer = new TransferEntity { RelatedMessageIdentifier = message.Identifier, Direction = Direction.Outgoing, SenderEmail = Email, RecipientEmail = "tax@example.org" };
            var document = new DocumentEntity(false, null) { Name = "NO_NDS.xml", ContentType = DocumentContentType.DeclarationXml };

            var sent = SendOne(message, transfer, document);

            _service.Verify(s => s.SetActiveTransfer(77));
            Assert.Equal(Packed, sent);
            _service.Verify(s => s.CompleteTransfer(Md5(Packed)));
            Assert.Equal(77, transfer.RemoteTransferId);
            _transfers.Verify(r => r.Save(transfer));
            // Assert.Equal on the whole flag value means SendReady must be cleared and
            // Synchronized must be the only flag left.
            Assert.Equal((int)MessageFlags.Synchronized, message.Flags);
            Assert.NotNull(document.SentReceiveDate);
            _documents.Verify(r => r.SaveAfterSend(document, message, transfer));
            _statistic.Verify(r => r.IncrementCounter(_company.Object, document.RelatedRoute, CounterType.Sent));
            _progress.Verify(p => p.ReportError(It.IsAny<Exception>()), Times.Never());
        }

        [Fact]
        public void TransferCutOffAfterItsStart_IsResumedByTheNextRun()
        {
            var message = new MessageEntity { Identifier = Guid.NewGuid(), Direction = Direction.Outgoing, Flags = (int)MessageFlags.SendReady };
            var transfer = new TransferEntity { RelatedMessageIdentifier = message.Identifier, Direction = Direction.Outgoing };
            // The first CompleteTransfer throws and the second passes. CreateTransfer answers 77
            // in both runs, and Times.Once below requires the second run to reuse the started
            // transfer rather than create another.
            _service.SetupSequence(s => s.CompleteTransfer(It.IsAny<byte[]>())).Throws(new CommunicationException("connection lost")).Pass();

            // Record.Exception catches whatever the first run throws, so the test goes on whether
            // or not the failure escapes Run.
            Record.Exception(() => SendOne(message, transfer, new DocumentEntity(false, null)));
            SendOne(message, transfer, new DocumentEntity(false, null));

            _service.Verify(s => s.CreateTransfer(), Times.Once());
            _service.Verify(s => s.CompleteTransfer(It.IsAny<byte[]>()), Times.Exactly(2));
            Assert.Equal((int)MessageFlags.Synchronized, message.Flags);
        }

        [Fact]
        public void ServerAnswerNotSignedByThePostServer_StopsTheSendBeforeAnythingGoesOut()
        {
            // Clearing the flag makes clients made from here on start signed out, so this run has
            // to go through BeginAutheticate.
            _signedIn = false;
            // The answer is signed with the CEO certificate over the client's random bytes, not by
            // the post server, so the check against the stored post server certificate must reject
            // it.
            _service.Setup(s => s.BeginAutheticate(Email, It.IsAny<byte[]>())).Returns<string, byte[]>((upn, random) =>
            {
                var signature = new MemoryStream();
                CMS.Sign(Ceo, new MemoryStream(random), signature, true);
                return new ServerAuthInfo { Random = new byte[] { 7, 7 }, Signature = signature.ToArray() };
            });
            var message = new MessageEntity { Identifier = Guid.NewGuid(), Direction = Direction.Outgoing, Flags = (int)MessageFlags.SendReady };
            var transfer = new TransferEntity { RelatedMessageIdentifier = message.Identifier, Direction = Direction.Outgoing };

            Assert.Null(SendOne(message, transfer, new DocumentEntity(false, null)));

            // The run must reach BeginAutheticate exactly twice and never call EndAuthenticate.
            _service.Verify(s => s.BeginAutheticate(Email, It.IsAny<byte[]>()), Times.Exactly(2));
            _service.Verify(s => s.EndAuthenticate(It.IsAny<byte[]>(), It.IsAny<byte[]>()), Times.Never());
            // Flags stay SendReady, the remote id stays 0 and SaveAfterSend is never called. The
            // certificate error goes to the progress report, and the mail lock is still released.
            Assert.Equal((int)MessageFlags.SendReady, message.Flags);
            Assert.Equal(0, transfer.RemoteTransferId);
            _documents.Verify(r => r.SaveAfterSend(It.IsAny<IDocument>(), It.IsAny<IMessage>(), It.IsAny<ITransfer>()), Times.Never());
            _progress.Verify(p => p.ReportError(It.IsAny<ServerCertificateErrorException>()));
            _locks.Verify(l => l.ReleaseLock(ModuleType.Tax, It.IsAny<IMailExchangeLockKey>()));
        }

        private IMessage ReceiveOne(Stream fromServer)
        {
            // One active transfer, 5, is offered, and ReceiveMessage(0) returns the stream the
            // caller passed in.
            _info.Setup(s => s.HaveNewMessages(Email, Ceo.Thumbprint)).Returns(true);
            _service.Setup(s => s.GetActiveTransfers(MessageDirection.Output)).Returns(new long[] { 5 });
            _service.Setup(s => s.ReceiveMessage(0)).Returns(fromServer);
            // Each call builds a new builder over a fresh entity with a new identifier.
            _messages.Setup(r => r.CreateNew()).Returns(() => new MessageBuilder(new MessageEntity { Identifier = Guid.NewGuid() }));
            IMessage saved = null;
            // saved keeps the last message passed to Save and stays null when the run saves
            // nothing.
            _messages.Setup(r => r.Save(It.IsAny<IMessage>())).Callback<IMessage>(m => saved = m);

            var activity = _activities.GetMailReceiveAllActivity();
            activity.ForCompany(null);
            activity.Run(_progress.Object);
            return saved;
        }

        [Fact]
        public void MessageOfTheServer_IsStoredAsReceivedForProcessing()
        {
            var saved = ReceiveOne(new MemoryStream(Packed));

            // Content is read through the content entity interface, and the stored bytes must
            // equal those served.
            Assert.Equal(Packed, ReadAll(((LANBEREL.Repository.DAL.Entities.IContentEntity)saved).Content));
            Assert.Equal(Direction.Incoming, saved.Direction);
            Assert.Equal((int)MessageFlags.Received, saved.Flags);
            Assert.Same(_connection.Object, saved.RelatedConnection);
            // The commit, the confirmation of transfer 5 with the MD5 of the received bytes, and
            // the received counter with a null route all have to happen for a stored message.
            _writeScope.Verify(s => s.Commit());
            _service.Verify(s => s.SetActiveTransfer(5));
            _service.Verify(s => s.CompleteTransfer(Md5(Packed)));
            _statistic.Verify(r => r.IncrementCounter(_company.Object, null, CounterType.DocumentsReceived));
        }

        [Fact]
        public void ServiceFailingMidReceive_LeavesNothingSavedOrConfirmed()
        {
            var broken = new Mock<Stream>();
            // The first Read returns 3 and the second throws, so the failure comes part way
            // through reading the server's stream.
            broken.SetupSequence(s => s.Read(It.IsAny<byte[]>(), 0, It.IsAny<int>()))
                .Returns(3)
                .Throws(new CommunicationException("connection lost"));

            Assert.Null(ReceiveOne(broken.Object));

            _writeScope.Verify(s => s.Commit(), Times.Never());
            _service.Verify(s => s.CompleteTransfer(It.IsAny<byte[]>()), Times.Never());
            _statistic.Verify(r => r.IncrementCounter(It.IsAny<ICompany>(), It.IsAny<ITaxRoute>(), It.IsAny<CounterType>()), Times.Never());
            _progress.Verify(p => p.ReportError(It.Is<CommunicationException>(e => e.Message == "connection lost")));
            // A receive session is still registered for the company, even though nothing was
            // saved.
            _sessions.Verify(s => s.Registrate(It.IsAny<DateTime>(), It.IsAny<DateTime>(), _company.Object.Identifier, It.IsAny<string>(), ModuleType.Tax, SessionMode.Receive));
        }
    }
}
