/*
 * Builds the info request parameters view model over a mocked DAL and module environment, feeds it
 * a chosen set of connections and checks which routes it offers and when its send command may run.
 * The send command is not read from the view model but captured when it registers itself with the
 * global commands, so the test holds the same instance the screen would use.
 */
using System;
using System.Windows.Input;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Views;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxInfoRequestTests
    {
        /// <summary>
        /// The info request's parameters open for a company without an available connection, with
        /// no route to choose.
        /// </summary>
        [Fact]
        public void InfoRequest_ForACompanyWithoutAvailableConnection_OffersNoRoute()
        {
            // An empty connection array makes the connection query return nothing; Assert.Empty
            // also fails on null, so Routes must exist and be empty.
            Assert.Empty(Open(new IConnection[0], Mock.Of<IGlobalCommands>()).Routes);
        }

        /// <summary>
        /// With the only route preselected, the request is sent once a form is chosen; the period
        /// (the screen offers none) is not needed.
        /// </summary>
        [Fact]
        public void InfoRequest_IsSentOnlyOnceAFormIsChosen()
        {
            ICommand send = null;
            var commands = new Mock<IGlobalCommands>();
            // The callback keeps the command registered under this key with true as the third
            // argument; with any other key or flag send stays null and the first CanExecute call
            // throws.
            commands.Setup(c => c.RegisterCommand("inf:SendVerificationRequestCommand", It.IsAny<ICommand>(), true)).Callback((string k, ICommand c, bool m) => send = c);
            var view = Open(new[] { Mock.Of<IConnection>(c => c.Routes == new[] { Mock.Of<ITaxRoute>() }) }, commands.Object);
            // send is read only after this call, so the test relies on navigation having
            // registered the command.
            view.OnNavigatedTo(null);
            Assert.False(send.CanExecute(null));

            // Any mocked form is enough to make CanExecute true; no period is ever set.
            view.SelectedForm = Mock.Of<IReportingInfo>();

            Assert.True(send.CanExecute(null));
        }

        private static TaxInfoRequestParamsViewModel Open(IConnection[] connections, IGlobalCommands commands)
        {
            // DefaultValue.Mock makes every unconfigured member chain return further mocks instead
            // of null, so the constructor's other lookups get usable objects while only the
            // connection query is pinned.
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<ConnectionQueryParam>())).Returns(connections);
            // The company gets a fresh identifier on every call and is handed out through the
            // environment's ReportingCompany parameter.
            var company = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid());
            // Arguments are positional; the sixth is passed null, and the event aggregator is a
            // real one.
            return new TaxInfoRequestParamsViewModel(Mock.Of<IRegionManager>(), dal.Object, new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object,
                Mock.Of<ITaxModuleEnvironment>(e => e.GetParameter(ModuleEnvironmentParams.ReportingCompany) == company), Mock.Of<IFormSchemasFacade>(),
                null, new EventAggregator(), commands, Mock.Of<IGetFormsInfo>());
        }
    }
}
