using System;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.FormInfrastructure;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.Module;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
	/// <summary>
	/// The pension fund's screens, each resolved from the module's registrations; the DAL facade
	/// and the unit-of-work service stay mocks (SQL Server is a host we lack).
	/// </summary>
	public class PfrScreensJobsTests
	{
		private const string RegNumber = "087-001-123456";
		private readonly Mock<IPfrDalFacade> _dal = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
		private readonly Mock<IPfrUoWService> _uow = new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock };

		private ModuleStart Start()
		{
			var dispatcher = new Mock<IDispatcherService>();
			dispatcher.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(a => a());
			return ModuleStart.MainShell().Keep(_dal.Object).Keep(_uow.Object).Keep(dispatcher.Object);
		}

		private static IConnection Connection()
		{
			var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
			connection.SetupAllProperties();
			connection.Object.RegistrationNumber = RegNumber;
			return connection.Object;
		}

		/// <summary>
		/// A request letter (here the EVD layout request) opened for creation, as the report
		/// parameters screen opens it, is saved as a new letter exchange whose subject carries the
		/// connection's number, the SNILS and the area code.
		/// </summary>
		[Fact]
		public void RequestLetterOpenedForCreationIsSavedAsANewLetter()
		{
			var container = Start().Initialize(typeof(PfrModule), "ConfigureContainerCommonAfter").Container;
			var connection = Connection();
			var builder = new Mock<LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.IDocumentExchangeBuilder> { DefaultValue = DefaultValue.Mock };
			builder.SetupAllProperties();
			var exchange = new Mock<IDocumentExchange> { DefaultValue = DefaultValue.Mock };
			builder.Setup(b => b.CreateExchange(It.IsAny<IDocumentInfo[]>())).Returns(exchange.Object);
			var builders = new Mock<IExchangeBuilderFactory>();
			builders.Setup(f => f.GetBuilder(connection, ExchangeType.Letter, It.IsAny<PackageVersion>())).Returns(builder.Object);
			container.RegisterInstance(builders.Object);
			var letter = container.Resolve<ILayotEDVViewModel>();

			container.Resolve<IEventAggregator>().GetEvent<CreateExchangeEvent>().Publish(new CreateExchangeEventArgs(ViewMode.Create, null, connection));
			letter.Snils = "112-233-445 95";
			letter.AreaCode = "1234567";
			letter.BodyText = "Прошу предоставить макет ЭВД";

			Assert.True(((PfrRequestLetterViewModel)letter).SaveExchange());
			Assert.Equal("Макет_ЭВД_" + RegNumber + "_112-233-445 95_1234567", builder.Object.Subject);
			Mock.Get(_dal.Object.Repositories.ExchangeRepository).Verify(r => r.Save(exchange.Object));
		}

		/// <summary>
		/// A draft's details send it, once the send is confirmed, through the express send of the
		/// draft's connection.
		/// </summary>
		[Fact]
		public void DraftIsSentFromItsDetailsAfterTheConfirmation()
		{
			var container = Start().Initialize(typeof(PfrModule), "ConfigureContainerCommonAfter").Container;
			var connection = Connection();
			var draft = new Mock<IDocumentExchange>();
			draft.Setup(e => e.RelatedConnectionIdentifier).Returns(Guid.NewGuid());
			Mock.Get(_dal.Object.Repositories.ConnectionRepository)
				.Setup(r => r.Query(It.Is<PfrConnectionQueryParam>(q => q.ConnectionIdentifiers.Single() == draft.Object.RelatedConnectionIdentifier)))
				.Returns(new[] { connection });
			var send = new Mock<IExpressSendActivity>();
			var activities = new Mock<IPfrActivitiesSet>();
			activities.Setup(a => a.GetExpressSendActivity(draft.Object, connection)).Returns(send.Object);
			container.RegisterInstance(activities.Object);
			var details = container.Resolve<IPfrDirtyDetailsViewModel>();
			details.SetExchange(draft.Object);
			var confirmations = 0;
			details.ConfirmSendDialog.Raised += (s, e) =>
			{
				confirmations++;
				((UserDialogNotification)e.Context).Commands.Single(c => c.Name == "utility:OKCommand").Command.Execute(null);
			};

			details.Commands["Send"].Execute(null);

			Assert.Equal(1, confirmations);
			send.Verify(a => a.Run(It.IsAny<IProgressReport>()));
		}

		/// <summary>
		/// A draft letter opened from its details opens editable in the letter editor with its
		/// body, and saving writes the edited body into the draft's own exchange.
		/// </summary>
		[Fact]
		public void DraftLetterOpenedFromItsDetailsIsEditedAndSavedIntoItsExchange()
		{
			var container = Start().Initialize(typeof(PfrModule), "ConfigureContainerCommonAfter").Container;
			var content = new MemoryStream();
			content.Write(Encoding.GetEncoding(1251).GetBytes("Черновик"), 0, 8);
			content.Position = 0;
			var body = Mock.Of<IDocument>(d => d.DocumentType == PFRDocumentType.OPFR_MAIL_BODY && d.Content == content);
			var draft = new Mock<IDocumentExchange> { DefaultValue = DefaultValue.Mock };
			draft.Setup(e => e.Status).Returns(DocumentExchangeStatus.Created);
			draft.Setup(e => e.Type).Returns(ExchangeType.Letter);
			draft.Setup(e => e.Transactions).Returns(new[] { Mock.Of<ITransaction>(t => t.Documents == new[] { body } && t.MainDocument == body) });
			draft.Setup(e => e.HistoryRecords).Returns(new[] { Mock.Of<IPfrHistoryRecord>(h => h.Action == DocumentExchangeHistoryAction.FirstOpen) });
			var exchanges = Mock.Get(_dal.Object.Repositories.ExchangeRepository);
			exchanges.Setup(r => r.Reload(draft.Object)).Returns(draft.Object);
			Mock.Get(_dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.IsAny<PfrConnectionQueryParam>())).Returns(new[] { Connection() });
			// The details open the editor in the reporting panel; WPF doesn't run here, so the
			// editor's model stands for its view.
			var editor = (WriteMailViewModel)container.Resolve<IWriteMailViewModel>();
			var details = container.Resolve<IPfrDirtyDetailsViewModel>();
			details.SetExchange(draft.Object);

			details.Commands["Edit"].Execute(null);
			Assert.True(editor.CanEdit);
			editor.BodyText = "Исправлено";
			editor.Commands["SaveCommand"].Execute(null);

			Assert.Equal("Исправлено", Encoding.GetEncoding(1251).GetString(content.ToArray()));
			exchanges.Verify(r => r.Save(draft.Object));
		}

		/// <summary>
		/// A company import runs the module's connection import (the info service, a host we lack,
		/// answers for the director's certificate); the company card in import mode takes the
		/// imported connection, and saving the company saves it.
		/// </summary>
		[Fact]
		public void CompanyImportKeepsThePensionFundConnection()
		{
			var department = Mock.Of<IPFRDepartment>(d => d.PFRCode == "087001");
			var info = new Mock<IInfoService>();
			info.Setup(s => s.SearchPfrAbonentByCert(It.IsAny<string>())).Returns(new PfrAbonentSearchResult
			{
				Abonents = new[] { new PfrAbonentInfo { RegNumber = RegNumber, Email = "087001@pfr.example", DepartmentCode = "087001" } }
			});
			var wcf = new Mock<IWcfFactory>();
			wcf.Setup(w => w.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>()))
				.Returns(FakeWcfClients.Client<InfoServiceClient, IInfoService>(info));
			var container = Start().Keep(wcf.Object).Initialize(typeof(PfrModule), "ConfigureContainerCommonAfter").Container;
			var repositories = _dal.Object.Repositories;
			Mock.Get(repositories.PFRDepartmentRepository)
				.Setup(r => r.Query(It.Is<PfrDepartmentQueryParam>(q => q.RegNumber == "087001"))).Returns(new[] { department });
			Mock.Get(repositories.ConnectionRepository).Setup(r => r.CreateNew())
				.Returns(() => new ConnectionBuilder(new Mock<IConnection> { DefaultValue = DefaultValue.Mock }.SetupAllProperties().Object));
			var import = container.Resolve<IPfrConnectionImporter>().ImportActivity;
			import.Configure(TestCertificates.Rsa("CN=Director"), false, null, null);
			import.Run(new ProgressReportBackground());
			var card = container.Resolve<IPfrCompanyEditViewModel>();
			Action save = null;
			container.Resolve<IEventAggregator>().GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => save = e.SaveAction, true);

			card.Setup(new CompanyForEditLoadedEvent { Company = Mock.Of<ICompany>(), IsImport = true });
			save();

			var connection = card.ConnectionAdapters.Single().AdaptedItem;
			Assert.True(card.ConnectionIsNeeded);
			Assert.Equal(RegNumber, connection.RegistrationNumber);
			Assert.Equal("087001@pfr.example", connection.Email);
			Assert.Same(department, connection.MainPfrDepartment);
			Mock.Get(repositories.ConnectionRepository).Verify(r => r.Save(connection));
		}

		/// <summary>
		/// The errors list of a company with two connections asks the module for its messages (the
		/// module subscribes its handler, made by the container, to the list's request): both of
		/// its failed queue items are listed, each to be hidden from the list.
		/// </summary>
		[Fact]
		public void ErrorsListOfACompanyListsItsTwoFailedQueueItems()
		{
			var container = Start().Initialize(typeof(PfrModule), "ConfigureContainerCommonAfter").Container;
			var company = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid());
			var connections = new[] { Connection(), Connection() };
			Mock.Get(_dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.IsAny<PfrConnectionQueryParam>())).Returns(connections);
			var items = new[] { Mock.Of<IProcessingQueueItem>(i => i.Note == "Пакет не расшифрован"), Mock.Of<IProcessingQueueItem>(i => i.Note == "Пакет не подписан") };
			Mock.Get(_dal.Object.Repositories.ProcessingQueueItemRepository)
				.Setup(r => r.Query(It.Is<PfrProcessingItemQueryParam>(q => q.Status == ProcessingStatus.Completed))).Returns(items);
			var request = new GetMessagesEventArg(company, ShowStateMessagesEnum.ShowError, LANBEREL.Repository.Enums.ModuleType.Pfr, null);

			container.Resolve<LANBEREL.Pfr.Module.EventHandlers.GetErrorMessagesHandler>().Handle(request);

			Assert.Equal(items.Select(i => i.Note), request.Messages.Select(m => m.Title));
			Assert.All(request.Messages, m => Assert.True(m.CanHide));
		}

		/// <summary>
		/// A reporting-list record whose department code starts with its region's pension fund
		/// number shows that region's code and the name of that same region.
		/// </summary>
		[Fact]
		public void ReportingRecordNamesTheRegionOfItsDepartmentCode()
		{
			var container = Start().Initialize(typeof(PfrModule), "ConfigureContainerCommonAfter").Container;
			container.RegisterInstance(Mock.Of<IPfrCodesRepository>(c => c.GetRegionCode("087") == "11"));
			container.RegisterInstance(Mock.Of<LANBEREL.Infrastructure.LogicLayer.Services.ICountryRegionsRepository>(r =>
				r.GetRegionName("11") == "Республика Коми" && r.GetRegionName("77") == "Москва"));
			var record = new ReportingInformationEntity { Type = (int)ExchangeType.Letter, DepartmentCode = "087-001", RegionCode = "77" };

			container.Resolve<LANBEREL.Pfr.Module.ReportingInformationUpdaters.ExchangeInformationUpdater>().Update(record);

			Assert.Equal("11", record.RegionCode);
			Assert.Equal("Республика Коми", record.RegionName);
		}
	}
}
