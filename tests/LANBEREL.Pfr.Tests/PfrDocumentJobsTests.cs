/*
 * Four xUnit tests of the pension module share two loose mocks, the DAL facade and the
 * unit-of-work service. Because both use DefaultValue.Mock, any repository reached through them is
 * itself a mock, which a test fetches with Mock.Get to set up or verify. Each test builds its
 * subject in one of three ways: directly (the save strategy factory, the report search view
 * model), through a container started by ModuleStart, or by reflection over non-public DAL types.
 * It then runs one action and checks mock calls or the data read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.Module;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Tests;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
	/// <summary>
	/// The pension fund's saves and searches on plain input: a document generated into its
	/// exchange, a search for a company without an available connection, and a represented
	/// company whose registration answers with an address another connection has.
	/// </summary>
	public class PfrDocumentJobsTests
	{
		/// <summary>
		/// With DefaultValue.Mock, reading Repositories and its repository properties returns the
		/// same generated mock on each read, so the setups below reach the instance the code under
		/// test uses.
		/// </summary>
		private readonly Mock<IPfrDalFacade> _dal = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
		private readonly Mock<IPfrUoWService> _uow = new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock };

		/// <summary>
		/// A document handed to the generate-new save without its transaction (its related
		/// transaction identifier is not loaded) is saved into the transaction that the reloaded
		/// document names.
		/// </summary>
		[Fact]
		public void GeneratedDocumentIsSavedIntoTheTransactionOfItsReloadedCopy()
		{
			var transactionId = Guid.NewGuid();
			var document = Mock.Of<IDocument>(d => d.Content == new MemoryStream());
			// Only the reloaded copy carries the transaction identifier; the document that is
			// saved has nothing but its content.
			var reloaded = Mock.Of<IDocument>(d => d.RelatedTransactionIdentifier == transactionId);
			var transaction = new Mock<ITransaction>();
			transaction.Setup(t => t.Identifier).Returns(transactionId);
			var exchange = new Mock<IDocumentExchange>();
			exchange.SetupProperty(e => e.SessionIdentifier);
			// A transaction with a random identifier comes first, so the test fails if the
			// strategy takes the first transaction rather than the one matching by identifier.
			exchange.Setup(e => e.Transactions).Returns(new[] { Mock.Of<ITransaction>(t => t.Identifier == Guid.NewGuid()), transaction.Object });
			var repositories = _dal.Object.Repositories;
			Mock.Get(repositories.DocumentRepository).Setup(r => r.Reload(document, It.IsAny<LANBEREL.UnitOfWork.IInclude<IDocument>[]>())).Returns(reloaded);
			// This query answers only when its filter holds the transaction identifier in string
			// form; any other query gets Moq's default result.
			Mock.Get(repositories.ExchangeRepository)
				.Setup(r => r.Query(It.Is<PfrExchangeQueryParam>(q => q.ByRelatedTransactionIdentifier == transactionId.ToString()))).Returns(new[] { exchange.Object });
			var strategy = new PfrDocSaveStrategyFactory(_dal.Object, null, null, null, null).GetStrategy(null, LANBEREL.FormInfrastructure.ViewMode.GenerateNew);

			// The include lists are empty, so the transaction should receive exactly the one
			// document.
			strategy.SaveDocumentWithIncludes(document, new byte[] { 60, 97, 47, 62 }, null, new IDocument[0], new IDocument[0]);

			// Single() throws unless exactly one document was passed, and that one must be the
			// same instance that was saved.
			transaction.Verify(t => t.UpdateDocuments(It.Is<IEnumerable<IDocument>>(d => d.Single() == document)));
			Mock.Get(repositories.ExchangeRepository).Verify(r => r.Save(exchange.Object));
		}

		/// <summary>
		/// The report search of a company that has no available connection finds nothing and says
		/// so, rather than failing on each search.
		/// </summary>
		[Fact]
		public void ReportSearchOfACompanyWithoutAvailableConnectionPublishesAnEmptyResult()
		{
			var environment = new Mock<IPfrModuleEnvironment> { DefaultValue = DefaultValue.Mock };
			// The reporting company is a bare mock with no connections set up.
			environment.Setup(e => e.GetParameter(LANBEREL.Pfr.Module.Constants.ModuleEnvironmentParams.ReportingCompany)).Returns(Mock.Of<ICompany>());
			var events = new EventAggregator();
			IEnumerable<LANBEREL.Infrastructure.Interface.Entities.IDocumentInfo> shown = null;
			// The true argument keeps a strong reference to the lambda, so the subscription
			// survives until the search publishes. If nothing is published, shown stays null and
			// Assert.Empty throws instead of passing.
			events.GetEvent<DisplayDocumentsEvent>().Subscribe(d => shown = d, true);
			var search = new PfrFiltrReportViewModel(null, new Mock<LANBEREL.Pfr.FormInfrastructure.ReportingPeriod.IReportingPeriodSet> { DefaultValue = DefaultValue.Mock }.Object,
				new Mock<LANBEREL.Pfr.FormInfrastructure.Forms.IPfrFormInfoRepository> { DefaultValue = DefaultValue.Mock }.Object,
				environment.Object, _uow.Object, events, _dal.Object, null);

			search.Commands["Search"].Execute(null);

			Assert.Empty(shown);
		}

		/// <summary>
		/// A represented company's connection whose registration answers with an e-mail already
		/// set on another connection is neither saved nor removed when the company is saved.
		/// </summary>
		[Fact]
		public void RepresentedCompanyKeepsItsConnectionWhenTheRegisteredAddressIsTaken()
		{
			var service = new Mock<IAbonentRegService>();
			service.Setup(s => s.RegisterRepresentedPfrAbonent(It.IsAny<PfrRepresentedRegData>()))
				.Returns(new PfrRegResult { IsSuccess = true, Email = "087001@pfr.example" });
			var wcf = new Mock<IWcfFactory>();
			wcf.Setup(w => w.CreateAbonentRegServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<string>(), It.IsAny<bool>(), It.IsAny<CERepEntityType>()))
				.Returns(FakeWcfClients.Client<AbonentRegServiceClient, IAbonentRegService>(service));
			var dispatcher = new Mock<IDispatcherService>();
			// The dispatcher runs each action at once on the calling thread, so UI-thread work has
			// finished before save() returns.
			dispatcher.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(a => a());
			var container = ModuleStart.MainShell().Keep(_dal.Object).Keep(_uow.Object).Keep(dispatcher.Object).Keep(wcf.Object)
				.Initialize(typeof(PfrModule), "ConfigureContainerCommonAfter").Container;
			// SetupAllProperties makes the assignments on the next two lines stick.
			var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock }.SetupAllProperties().Object;
			connection.Identifier = Guid.NewGuid();
			connection.RegistrationNumber = "087-001-123456";
			var connections = Mock.Get(_dal.Object.Repositories.ConnectionRepository);
			// A query with no e-mail finds the card's connection. A query with the registered
			// address finds another connection with a different identifier, which is the
			// address-taken case.
			connections.Setup(r => r.Query(It.Is<PfrConnectionQueryParam>(q => q.Email == null))).Returns(new[] { connection });
			connections.Setup(r => r.Query(It.Is<PfrConnectionQueryParam>(q => q.Email == "087001@pfr.example")))
				.Returns(new[] { Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid()) });
			var card = container.Resolve<IPfrRepresentedCompanyViewModel>();
			Action save = null;
			// The save action arrives through this event once the card is set up. If the event
			// never comes, save stays null and the call below throws.
			container.Resolve<IEventAggregator>().GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => save = e.SaveAction, true);
			// A non-null RepresentedBy makes the loaded company a represented one.
			card.Setup(new CompanyForEditLoadedEvent { Company = Mock.Of<ICompany>(c => c.RepresentedBy == Mock.Of<ICompany>()) });

			save();

			Assert.False(card.ConnectionAdapters.Single().ConnectionRegistered);
			connections.Verify(r => r.Delete(It.IsAny<IConnection>()), Times.Never());
			connections.Verify(r => r.Save(It.IsAny<IConnection>()), Times.Never());
		}

		/// <summary>
		/// Two signatures of one document saved into the file store each read back their own
		/// content.
		/// </summary>
		[Fact]
		public void EachSignatureOfADocumentInTheFileStoreKeepsItsOwnContent()
		{
			// The directory name is a fresh GUID, so runs can't collide; the trailing separator
			// marks the path as a directory.
			var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(root);
			try
			{
				var dal = typeof(LANBEREL.Pfr.DAL.Implementation.Utility.FilePathBuilder).Assembly;
				// Each value array alternates property name and value: { "Identifier", "company" }
				// sets Identifier to "company". The true flag lets non-public constructors be
				// used.
				Func<string, object[], object> row = (name, values) =>
				{
					var type = dal.GetType("LANBEREL.Pfr.DAL.Implementation.Content.DataContext." + name, true);
					var o = Activator.CreateInstance(type, true);
					for (int i = 0; i < values.Length; i += 2)
						type.GetProperty((string)values[i]).SetValue(o, values[i + 1]);
					return o;
				};
				var company = row("Company", new object[] { "Identifier", "company" });
				// Both signatures below share this one document and store.
				var store = row("Store", new object[] { "Connection", row("Connection", new object[] { "Company", company }) });
				var document = row("Document", new object[] { "Identifier", Guid.NewGuid().ToString(), "CreationDate", new DateTime(2015, 3, 1), "Store", store });
				var mapperType = dal.GetType("LANBEREL.Pfr.DAL.Implementation.Mappers.FilestoreSignatureMapper", true);
				var mapper = Activator.CreateInstance(mapperType, new LANBEREL.Pfr.DAL.Implementation.Utility.FilePathBuilder(root), null);
				// ToList runs both mappings to storage now, before any reading starts.
				var rows = new[] { "first", "second" }.Select(text =>
				{
					var signature = new SignatureEntity { Identifier = Guid.NewGuid() };
					// text.Length equals the UTF-8 byte count only because "first" and "second"
					// are ASCII.
					signature.Content.Write(System.Text.Encoding.UTF8.GetBytes(text), 0, text.Length);
					var stored = row("Signature", new object[] { "Document", document, "Store", store });
					mapperType.GetMethod("MapBusinesToStorage").Invoke(mapper, new[] { signature, stored });
					return stored;
				}).ToList();

				// The reads are lazy; they run when Assert.Equal enumerates them, which is still
				// inside the try.
				var read = rows.Select(stored =>
				{
					var signature = new SignatureEntity();
					// Parameter types are given to select the storage-to-business overload taking
					// ISignature.
					mapperType.GetMethod("MapStorageToBusines", new[] { stored.GetType(), typeof(ISignature) }).Invoke(mapper, new[] { stored, signature });
					return new StreamReader(signature.Content).ReadToEnd();
				});

				Assert.Equal(new[] { "first", "second" }, read);
			}
			finally
			{
				// The recursive delete in finally removes the store's files even when an assertion
				// fails.
				Directory.Delete(root, true);
			}
		}
	}
}
