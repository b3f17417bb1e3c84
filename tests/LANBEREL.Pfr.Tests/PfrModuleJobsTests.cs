/*
 * Exercises the module's jobs against mocked data access. The tests cover importing a report file
 * and checking it as a package, handling received notices through the typed handler factory,
 * importing an information collection form through the module's activity set, handling a queue
 * item that holds only a plain reply, and sending an exchange through the mail client factory.
 * xUnit builds a new instance for each fact, so every test gets its own temporary directory,
 * created in the constructor and deleted in Dispose. Errors reported to the shared progress mock
 * are gathered in _errors, so most tests assert on failures by counting them instead of catching
 * exceptions. Helpers write report files, fake received documents and sent exchanges, and stub the
 * connection repository for one known company.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.DocFlow.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service;
using LANBEREL.Pfr.LogicLayer.Entities.Message;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Module;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using TORDALOR.Utility.Misc;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
	/// <summary>
	/// The module's jobs, each from the activity as PfrActivitiesSet makes it, with the services
	/// PfrModule registers for it; the DAL facade and the unit-of-work service stay mocks (SQL
	/// Server is a host we lack).
	/// </summary>
	public class PfrModuleJobsTests : IDisposable
	{
		/// <summary>
		/// Kept with dashes. SzvM strips them for the file name, so 087-001-123456 becomes
		/// 087001123456 there.
		/// </summary>
		private const string RegNumber = "087-001-123456";
		/// <summary>
		/// The Guid in "N" form has no hyphens, and it keeps parallel or repeated test instances
		/// from sharing a directory.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "pfr-jobs-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// DefaultValue.Mock returns mocks for Repositories and each repository, so helpers can
		/// Mock.Get a repository and add setups that the code under test then sees.
		/// </summary>
		private readonly Mock<IPfrDalFacade> _dal = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
		private readonly Mock<IPfrUoWService> _uow = new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock };
		private readonly List<Exception> _errors = new List<Exception>();
		private readonly IProgressReport _progress;

		public PfrModuleJobsTests()
		{
			Directory.CreateDirectory(_dir);
			var progress = new Mock<IProgressReport>();
			// Every ReportError call appends its exception, so a test can assert that no error or
			// an exact number of errors was reported.
			progress.Setup(p => p.ReportError(It.IsAny<Exception>())).Callback<Exception>(_errors.Add);
			_progress = progress.Object;
		}

		public void Dispose()
		{
			// Recursive delete also removes the report and body files the tests write into the
			// directory.
			Directory.Delete(_dir, true);
		}

		private ImportFileActivity Import(params string[] files)
		{
			// Real parsing and document-info services over the mocked DAL and unit of work, so
			// only storage is faked.
			return new ImportFileActivity(files, new DocumentParsingService(new RegNumberSearcherFactory()), new DocumentInfoFactory(null), _dal.Object, _uow.Object);
		}

		private void HasCompany(string regNumber)
		{
			var connection = new Mock<IConnection>();
			connection.Setup(c => c.RegistrationNumber).Returns(regNumber);
			var connections = Mock.Get(_dal.Object.Repositories.ConnectionRepository);
			// Both setups match only this number with IsAvailable true, so a file with any other
			// number finds no available connection.
			connections.Setup(r => r.QueryCount(It.Is<PfrConnectionQueryParam>(q => q.RegNumber == regNumber && q.IsAvailable == true))).Returns(1);
			connections.Setup(r => r.Query(It.Is<PfrConnectionQueryParam>(q => q.RegNumber == regNumber && q.IsAvailable == true))).Returns(new[] { connection.Object });
		}

		internal static string SzvM(string dir, string regNumber)
		{
			// The name embeds the number without dashes plus a fresh Guid, so two files written
			// for the same number never collide.
			var path = Path.Combine(dir, string.Format("ПФР_{0}_087001_СЗВ-М_20170210_{1}.xml", regNumber.Replace("-", ""), Guid.NewGuid()));
			// Well-formed report whose number and period elements are what the first test expects
			// the parser to read back.
			File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><ЭДПФР xmlns=\"http://пф.рф/СЗВ-М/2017-01-01\"><СЗВ-М>" +
				"<Страхователь><РегНомер>" + regNumber + "</РегНомер></Страхователь>" +
				"<ОтчетныйПериод><Месяц>01</Месяц><КалендарныйГод>2017</КалендарныйГод></ОтчетныйПериод></СЗВ-М></ЭДПФР>", Encoding.UTF8);
			return path;
		}

		[Fact]
		public void ImportedReportFileIsParsedAndPassesThePackageCheck()
		{
			HasCompany(RegNumber);

			var import = Import(SzvM(_dir, RegNumber));
			import.Run(_progress);

			Assert.Empty(_errors);
			var document = import.ImportedDocuments.Single();
			Assert.Equal(PFRDocumentType.SZV_M, document.PFRDocumentType);
			Assert.Equal(RegNumber, document.RegNumber);
			Assert.Equal("2017", document.Year);
			Assert.Equal("01", document.PeriodCode);

			// The question callback answers UserReject to anything asked, and the check must still
			// pass with no errors reported.
			var check = new CheckDocumentsAsPackageActivity(import.ImportedDocuments, new PackValidationService(), q => UserDialogResult.UserReject, _dal.Object, _uow.Object);
			check.Run(_progress);

			Assert.Empty(_errors);
			Assert.True(check.IsDocumentValid);
		}

		[Fact]
		public void ImportedReportOfAnUnknownCompanyOrMalformedIsLeftOut()
		{
			var malformed = Path.Combine(_dir, "ПФР_087001123456_087001_СЗВ-М_20170210_" + Guid.NewGuid() + ".xml");
			// Truncated XML that cannot be parsed.
			File.WriteAllText(malformed, "<ЭДПФР><СЗВ-М>");

			// No HasCompany here, so the well-formed file fails on its unknown number and the
			// malformed one fails to parse. Each is reported, giving two errors and no imported
			// documents.
			var import = Import(SzvM(_dir, RegNumber), malformed);
			import.Run(_progress);

			Assert.Empty(import.ImportedDocuments);
			Assert.Equal(2, _errors.Count);
		}

		private static IDocument Received(string fileName)
		{
			var document = new Mock<IDocument>();
			// SetupAllProperties makes properties keep assigned values, so what the handler writes
			// to FileName and DocumentType can be read back.
			document.SetupAllProperties();
			document.Object.FileName = fileName;
			return document.Object;
		}

		/// <summary>A received EDO notice of <paramref name="type"/> for a sent exchange, handled by the handler the factory picks.</summary>
		private static void HandleNotice(TransactionType type, IDocumentExchange exchange, IDocument received, params string[] packageFiles)
		{
			var transaction = new Mock<ITransaction>();
			transaction.Setup(t => t.Type).Returns(type);
			transaction.Setup(t => t.Documents).Returns(new[] { received });
			// Every package file is an SZV_M protocol named from the arguments. The handler gives
			// the received document the type of the file whose name matches.
			var package = new EDOPackage(type);
			package.Files.AddRange(packageFiles.Select(name =>
				new EDOPackageFile(ContentType.Xml, DocumentType.Protocol, PFRDocumentType.SZV_M, null) { Name = name }));
			// Only the status updater and its configuration are real. Every other dependency is
			// null or a lambda returning null.
			var factory = new TypedHandlersFactory(null, new StatusUpdater(new ExchangeConfiguration()), null, null, null, null, null, null, null, null, null, () => null, null);

			// The factory picks the handler from the transaction's type, and HandleTransaction
			// runs it on the single received document.
			factory.CreateTypedHandler(exchange, transaction.Object, package, Mock.Of<IProcessingQueueItem>()).HandleTransaction();
		}

		private static IDocumentExchange SentExchange()
		{
			var exchange = new Mock<IDocumentExchange>();
			exchange.SetupAllProperties();
			// PacketSended is the starting state. A delivery notice is expected to move it to
			// TicketSended.
			exchange.Object.Status = DocumentExchangeStatus.PacketSended;
			return exchange.Object;
		}

		[Fact]
		public void ReceivedDeliveryNoticeTypesItsDocumentAndMarksTheExchangeTicketSent()
		{
			var exchange = SentExchange();
			// Handling strips the trailing .gz.enc, so PFR-1.XML.gz.enc is expected to come out as
			// PFR-1.XML.
			var notice = Received("PFR-1.XML.gz.enc");

			HandleNotice(TransactionType.DeliveryNotice, exchange, notice, "PFR-1.XML.gz.enc");

			Assert.Equal(PFRDocumentType.SZV_M, notice.DocumentType);
			Assert.Equal("PFR-1.XML", notice.FileName);
			Assert.Equal(DocumentExchangeStatus.TicketSended, exchange.Status);
		}

		[Fact]
		public void ReceivedNoticeWithoutItsDocumentInThePackageLeavesTheExchangeAsItWas()
		{
			var exchange = SentExchange();

			// The package holds only PFR-2, so no file matches the received name.
			// Assert.Throws<Exception> demands that exact type, not a subclass.
			var error = Assert.Throws<Exception>(() => HandleNotice(TransactionType.DeliveryNotice, exchange, Received("PFR-1.XML.gz.enc"), "PFR-2.XML.gz.enc"));

			Assert.Contains("PFR-1.XML.gz.enc", error.Message);
			// The throw comes before any status change, so the exchange is still PacketSended.
			Assert.Equal(DocumentExchangeStatus.PacketSended, exchange.Status);
		}

		/// <summary>
		/// An information collection form goes, from the activity set the module registers, to an
		/// exchange of its own kind: a body with the form's theme beside the form, under the
		/// connection's number, marked with the form's letter kind.
		/// </summary>
		[Fact]
		public void InformationCollectionFormIsImportedAsALetterOfItsKind()
		{
			var container = ModuleStart.MainShell()
				.Keep(_dal.Object)
				.Keep(_uow.Object)
				.Initialize(typeof(PfrModule))
				.Container;
			var builder = new Mock<IDocumentExchangeBuilder> { DefaultValue = DefaultValue.Mock };
			// SetupAllProperties lets Subject and AdditionalInfo keep what the activity assigns.
			// AdditionalInfo is preset with an empty dictionary so the activity has one to write
			// the letter kind into.
			builder.SetupAllProperties();
			builder.Object.AdditionalInfo = new Dictionary<AdditionalDocFlowParams, object>();
			IDocumentInfo[] created = null;
			var exchange = new Mock<IDocumentExchange> { DefaultValue = DefaultValue.Mock };
			exchange.Setup(e => e.Transactions).Returns(new[] { new Mock<ITransaction> { DefaultValue = DefaultValue.Mock }.Object });
			// Captures the documents the activity passes in, in order, for the assertions on the
			// body and the form.
			builder.Setup(b => b.CreateExchange(It.IsAny<IDocumentInfo[]>())).Callback<IDocumentInfo[]>(d => created = d).Returns(exchange.Object);
			var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
			connection.Setup(c => c.RegistrationNumber).Returns(RegNumber);
			var builders = new Mock<IExchangeBuilderFactory>();
			// Any package version matches, but only for this connection and the form exchange
			// type.
			builders.Setup(f => f.GetBuilder(connection.Object, ExchangeType.PFRInformationCollectionForm, It.IsAny<PackageVersion>())).Returns(builder.Object);
			container.RegisterInstance(builders.Object);
			// The file is an SZV-M report, but it is typed here as the wages information form.
			var form = new DocumentInfoFactory(null).CreateDocumentInfo(SzvM(_dir, RegNumber), PFRDocumentType.OperativeInformationCollectionOnWages);

			var import = container.Resolve<LANBEREL.Pfr.Module.Activities.PfrActivitiesSet>().GetImportExchangeActivity(connection.Object, new[] { form }, null);
			import.Run(_progress);

			Assert.Empty(_errors);
			Assert.IsType<InformationCollectionFormImportExchangeActivity>(import);
			Assert.Equal("Информация о заработной плате", builder.Object.Subject);
			Assert.Equal(PFRLetterKind.EMInformationCollectionOnWages, builder.Object.AdditionalInfo[AdditionalDocFlowParams.PFRLetterKind]);
			// The body comes first and the form second.
			Assert.Equal(new[] { PFRDocumentType.FormIVSPRM, PFRDocumentType.OperativeInformationCollectionOnWages }, created.Select(d => d.PFRDocumentType).ToArray());
			// The body file is read in code page 1251, and its text equals the subject.
			Assert.Equal("Информация о заработной плате", File.ReadAllText(created[0].FilePath, Encoding.GetEncoding(1251)));
			Assert.Equal(RegNumber, created[1].RegNumber);
			Mock.Get(_dal.Object.Repositories.ExchangeRepository).Verify(r => r.Save(exchange.Object));
		}

		/// <summary>
		/// A received message without its package (the server's plain-text reply) is no message of
		/// the exchange: the handling service keeps its queue item in error with the reply's text and
		/// moves it from the not-processed counter to the errors.
		/// </summary>
		[Fact]
		public void ReceivedMessageWithoutItsPackageStaysInTheQueueAsAnError()
		{
			var item = new Mock<IProcessingQueueItem> { DefaultValue = DefaultValue.Mock };
			item.SetupAllProperties();
			// A plain-text MIME part holding only the server's reply, with no package.
			item.Setup(i => i.Content).Returns(new MemoryStream(Encoding.ASCII.GetBytes(
				"Content-Type: text/plain; charset=us-ascii\r\n\r\nMailbox is blocked\r\n")));
			item.Object.Status = ProcessingStatus.New;
			var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
			var queue = Mock.Get(_dal.Object.Repositories.ProcessingQueueItemRepository);
			// Reload returns the same item, so status and note changes made by the service stay
			// visible on item.Object.
			queue.Setup(r => r.Reload(item.Object, It.IsAny<IInclude<IProcessingQueueItem>[]>())).Returns(item.Object);
			Mock.Get(_dal.Object.Repositories.ConnectionRepository)
				.Setup(r => r.Query(It.IsAny<PfrConnectionQueryParam>())).Returns(new[] { connection.Object });
			var statistic = new Mock<IPfrReportingStatisticRepository>();
			var service = new MessageHandleService(new StatusUpdater(new ExchangeConfiguration()), _dal.Object, _uow.Object, null, new ExchangeConfiguration(),
				null, null, statistic.Object, null, null, Mock.Of<ILoggerFacade>());
			var reported = new List<Exception>();
			service.ErrorEncounted += (sender, e) => reported.Add(e.Exception);

			// Nothing comes back from a queue of one item that could not be handled.
			Assert.Empty(service.HandleProcessingItems(new[] { item.Object }));

			Assert.Equal(ProcessingStatus.Error, item.Object.Status);
			Assert.Contains("Mailbox is blocked", item.Object.Note);
			Assert.Single(reported);
			queue.Verify(r => r.Save(item.Object));
			// The item stays in the queue: it is saved with its error but never deleted.
			queue.Verify(r => r.Delete(item.Object), Times.Never());
			statistic.Verify(s => s.DecrementCounter(connection.Object.Company, CounterType.NotProcessed));
			statistic.Verify(s => s.IncrementCounter(connection.Object.Company, CounterType.Error));
		}

		/// <summary>
		/// Sending (the operator's message server is a host we lack) goes from the send activity
		/// the activity set makes, through the mail client factory, to the message service proxy
		/// of the server the settings name for the connection's crypt mode; the mailbox is then
		/// authenticated with the director's certificate, whose absence stops the send.
		/// </summary>
		[Fact]
		public void SentExchangeReachesTheMessageServiceOfItsServerAndStopsWithoutTheDirectorsCertificate()
		{
			var settings = new Mock<IPfrSettingsService>();
			settings.Setup(x => x.GetSetting<string>("pfr:PfrServerHost")).Returns("pfr-server.example");
			settings.Setup(x => x.GetSetting<int>("pfr:PfrServerPort")).Returns(4443);
			var wcf = new Mock<IWcfFactory>();
			// Any arguments get a mock helper, and the verification below then checks which host
			// and port were asked for.
			wcf.Setup(w => w.CreateMsgServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>()))
				.Returns(Mock.Of<IWCFProxyHelper<MsgServiceClient, IMsgService>>());
			var company = new Mock<ICompany>();
			var connection = new Mock<IConnection>();
			connection.Setup(c => c.Company).Returns(company.Object);
			connection.Setup(c => c.CryptMode).Returns(CryptMode.ToTransporter);
			var transaction = new Mock<ITransaction> { DefaultValue = DefaultValue.Mock };
			var exchange = new Mock<IDocumentExchange>();
			exchange.Setup(e => e.Transactions).Returns(new[] { transaction.Object });
			exchange.Setup(e => e.ReadyToSendTransactions).Returns(new[] { transaction.Object });
			var locks = new Mock<IMailExchangeLockRepository>();
			// Granting the lock lets the send proceed to the mailbox authentication, where it
			// stops.
			locks.Setup(l => l.GraspLock(ModuleType.Pfr, It.IsAny<IMailExchangeLockKey>(), It.IsAny<int>())).Returns(true);
			var sessions = new Mock<IRegisterSessionService>();
			var clients = new MailClientFactory(settings.Object, null, _dal.Object, _uow.Object, null, wcf.Object, Mock.Of<ILoggerFacade>(), null);

			new MailSendActivity(exchange.Object, connection.Object, _dal.Object, locks.Object, clients, sessions.Object, Mock.Of<ILoggerFacade>(),
				Mock.Of<LANBEREL.Repository.Activities.IActivity>()).Run(_progress);

			wcf.Verify(w => w.CreateMsgServiceProxy("pfr-server.example", 4443, It.IsAny<string>(), It.IsAny<int?>()));
			// The connection mock has no director's certificate, and the only reported error is an
			// ArgumentException.
			Assert.IsType<ArgumentException>(_errors.Single());
			// The send session is registered even though the send stopped.
			sessions.Verify(x => x.Registrate(It.IsAny<DateTime>(), It.IsAny<DateTime>(), It.IsAny<Guid>(), It.IsAny<string>(), ModuleType.Pfr, SessionMode.Send));
			// The lock is released after the failure, so a later send can take it.
			locks.Verify(l => l.ReleaseLock(ModuleType.Pfr, It.IsAny<IMailExchangeLockKey>()));
		}
	}
}
