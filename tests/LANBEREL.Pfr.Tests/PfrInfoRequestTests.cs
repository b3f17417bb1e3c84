/*
 * Resolves the request screen from a container built by the module, with the exchange builder
 * factory, activity set, region manager and global commands registered as mocks afterwards. The
 * region's navigation callback stands in for the view by resolving the send details view model and
 * calling OnNavigatedTo. The global commands mock captures the send command that view model
 * registers. The order matters: choosing a connection and then the type triggers navigation, which
 * creates the details whose date and command the test then uses. Executing the command must build
 * the query document, save the exchange and run the send activity.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;
using LANBEREL.Infrastructure.Interface.Constants;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.WPF;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.Module;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
	/// <summary>
	/// The pension fund's request screen, resolved from the module's registrations (the DAL facade,
	/// the unit-of-work service and the region holding the request's entry view are mocks).
	/// </summary>
	public class PfrInfoRequestTests
	{
		/// <summary>
		/// The payments query offered among the request types navigates the request region to the
		/// send details, whose send command makes the account state query on the chosen date for
		/// the chosen connection and sends it through the express send.
		/// </summary>
		[Fact]
		public void PaymentsQueryChosenOnTheRequestScreenIsSentOnItsDate()
		{
			// DefaultValue.Mock makes Repositories and its ExchangeRepository mocks too, which the
			// Mock.Get verification at the end needs.
			var dal = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
			var dispatcher = new Mock<IDispatcherService>();
			// Runs each dispatched action inline, so any UI-thread work finishes before the next
			// statement.
			dispatcher.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(a => a());
			var container = ModuleStart.MainShell().Keep(dal.Object).Keep(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object)
				.Keep(dispatcher.Object).Initialize(typeof(PfrModule), "ConfigureContainerCommonAfter").Container;
			var connection = Mock.Of<IConnection>(c => c.RegistrationNumber == "087-001-123456"
				&& c.MainPfrDepartment == Mock.Of<IPFRDepartment>(d => d.PFRCode == "087001" && d.PackageVersion == PackageVersion.Ver_1_2));
			IDocumentInfo request = null;
			var exchange = Mock.Of<IDocumentExchange>();
			var builder = new Mock<IDocumentExchangeBuilder>();
			builder.Setup(b => b.CreateExchange(It.IsAny<IDocumentInfo>())).Callback<IDocumentInfo>(d => request = d).Returns(exchange);
			// Returns the builder only for this connection, the payments type and Ver_1_2, which
			// the connection's department carries. Any other lookup gets null.
			container.RegisterInstance(Mock.Of<IExchangeBuilderFactory>(f => f.GetBuilder(connection, ExchangeType.PaymentsClarification, PackageVersion.Ver_1_2) == builder.Object));
			var send = new Mock<IExpressSendActivity>();
			container.RegisterInstance(Mock.Of<IPfrActivitiesSet>(a => a.GetExpressSendActivity(exchange, connection) == send.Object));
			var region = new Mock<IRegion>();
			var regions = new Mock<IRegionManager>();
			regions.Setup(m => m.Regions.ContainsRegionWithName("pfr:PfrInfoRequestParamsRegion")).Returns(true);
			regions.Setup(m => m.Regions["pfr:PfrInfoRequestParamsRegion"]).Returns(region.Object);
			IPfrSendDetailsViewModel details = null;
			// The ?? keeps one details view model across repeated navigations. OnNavigatedTo is
			// called by hand because the mocked region shows no view.
			region.Setup(r => r.RequestNavigate(It.Is<Uri>(u => u.OriginalString == ViewNames.PfrSendDetailsView), It.IsAny<Action<NavigationResult>>()))
				.Callback(() => { details = details ?? container.Resolve<IPfrSendDetailsViewModel>(); details.OnNavigatedTo(null); });
			container.RegisterInstance(regions.Object);
			ICommand sendCommand = null;
			var commands = new Mock<IGlobalCommands>();
			commands.Setup(c => c.RegisterCommand(CommandNames.SendVerificationRequestCommand, It.IsAny<ICommand>(), It.IsAny<bool>()))
				.Callback<string, ICommand, bool>((n, c, m) => sendCommand = c);
			container.RegisterInstance(commands.Object);
			var screen = (PfrInfoRequestParamsViewModel)container.Resolve<IPfrInfoRequestParamsViewModel>();

			screen.SelectedConnection = connection;
			Assert.Contains(ExchangeType.PaymentsClarification, screen.Types);
			screen.SelectedType = ExchangeType.PaymentsClarification;
			// details is set only by the navigation the type choice triggers. Without that
			// navigation this line throws NullReferenceException.
			details.SelectedDate = new DateTime(2026, 10, 1);
			sendCommand.Execute(null);

			var query = XDocument.Load(request.DocumentContent).Root;
			// The expected values come from the department's code, the connection's number, a
			// fixed answer code, and the chosen date in yyyy-MM-dd form, in that element order.
			Assert.Equal(new[] { "087001", "087-001-123456", "1", "2026-10-01" },
				new[] { "кодУПФР", "регистрационныйНомерПлательщика", "кодОтвета", "наДату" }.Select(n => (string)query.Element(n)));
			Assert.Equal("запрос.xml", request.OriginalFileName);
			Mock.Get(dal.Object.Repositories.ExchangeRepository).Verify(r => r.Save(exchange));
			send.Verify(a => a.Run(It.IsAny<IProgressReport>()));
		}
	}
}
