/*
 * Starts the EDO module with mocked repositories and follows the choice of a counterparty for a
 * new letter. The letter's ChooseContractor command raises OpenChooseAgentHandler, a test
 * subscriber resolves the dialog model and hands it the sender connection, and choosing in the
 * dialog sets the letter's counterparty. The contractor query returns only counterparties with a
 * route to the queried connection, so the dialog's list shows which ones reach the sender.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.Module;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    /// <summary>The counterparty of a new letter, chosen in the dialog that the letter screen opens.</summary>
    public class EdoChooseAgentTests
    {
        /// <summary>
        /// Each counterparty has one active route, to the given connection's identifier.
        /// </summary>
        static IContractingParty Contractor(string title, IConnection routedTo)
        {
            var contractor = new Mock<IContractingParty> { DefaultValue = DefaultValue.Mock };
            contractor.SetupGet(c => c.LegalInfo.Title).Returns(title);
            contractor.SetupGet(c => c.Routes).Returns(new[] { Mock.Of<IContractorRoute>(r => r.ConnectionIdentifier == routedTo.Identifier && r.State == ContractorRouteState.Active) });
            return contractor.Object;
        }

        [Fact]
        public void ChooseDialog_OpenedFromTheLetterScreen_ListsTheSendersCounterparties_AndSetsTheChosenOne()
        {
            var other = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid());
            var sender = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid());
            var contractors = new[] { Contractor("Ромашка", sender), Contractor("Василёк", other), Contractor("Лютик", sender) };
            // The database holds two connections and the counterparties routed to each.
            var dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(f => f.Repositories.ConnectionRepository.Query(It.IsAny<EdoConnectionQueryParam>(), It.IsAny<IInclude<IConnection>[]>())).Returns(new[] { other, sender });
            // The result depends on WithRouteToConnectionIdentifier: only counterparties routed to
            // that connection come back.
            dal.Setup(f => f.Repositories.ContractingPartyRepository.Query(It.IsAny<EdoContractorQueryParam>(), It.IsAny<IInclude<IContractingParty>[]>()))
                .Returns((EdoContractorQueryParam q, IInclude<IContractingParty>[] i) => contractors.Where(c => c.Routes.Any(r => r.ConnectionIdentifier == q.WithRouteToConnectionIdentifier)).ToList());
            var settings = new Mock<IApplicationSettingsService>();
            // This setting reads true, and every other setting reads the mock's default.
            settings.Setup(s => s.GetSetting<bool>("UI:DocumentsPage.IsShowPage")).Returns(true);
            var container = ModuleStart.MainShell()
                .Keep(dal.Object)
                .Keep(new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(settings.Object)
                .Initialize(typeof(EdoModule)).Container;
            var events = container.Resolve<IEventAggregator>();
            // The module's handler makes the dialog's view (WPF's, which Mono lacks) with its model and
            // hands the model the request's connection: that runs here as the handler runs it.
            IChooseAgentDialogModel dialog = null;
            // True keeps the subscriber alive, and the handler runs when the event is published,
            // so dialog is set once the command returns.
            events.GetEvent<OpenChooseAgentHandler>().Subscribe(request =>
            {
                dialog = container.Resolve<IChooseAgentDialogModel>();
                events.GetEvent<SenderConnectionSelectedEvent>().Publish(request.Connection);
            }, true);
            var letter = container.Resolve<ISendMessageViewModel>();
            // The letter screen is put in create mode before the sender is chosen.
            events.GetEvent<ViewMessageEvent>().Publish(new ViewMessageEvent { ViewMode = ViewMode.CreateNew });
            letter.SelectedConnection = sender;

            letter.Commands["ChooseContractor"].Execute(null);
            // Only the first and third counterparties are routed to sender, and they keep their
            // order.
            Assert.Equal(new[] { "Ромашка", "Лютик" }, dialog.ContractingPartiesAdapter.Select(a => a.Name));
            // The dialog's list selects through its binding, as the view's list does.
            dialog.GetType().GetProperty("SelectedContractingPartyAdapter").SetValue(dialog, dialog.ContractingPartiesAdapter.Last());
            dialog.Commands["SelectedCommand"].Execute(null);

            // The third counterparty, selected last in the dialog's list, becomes the letter's
            // counterparty, and with it set Send can run.
            Assert.Same(contractors[2], letter.SelectedContractingParty);
            Assert.True(dialog.CanCloseDialog);
            Assert.True(letter.Commands["Send"].CanExecute(null));
        }
    }
}
