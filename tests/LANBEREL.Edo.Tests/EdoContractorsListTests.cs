/*
 * Drives ContractorsListViewModel and two other view models from the same assembly with mocked
 * data and activities. The constructor loads one counterparty and one group from the repositories
 * into the list. Dialogs are answered by hooking their Raised events before the command that
 * raises them runs, and view models whose views are WPF are created through reflection. The tests
 * then check what the commands ask of the activities set, what reaches the repositories, and how
 * many times the editing scope commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Repository.Activities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    /// <summary>The counterparty list's commands: invite, remove and the group editing.</summary>
    public class EdoContractorsListTests
    {
        /// <summary>
        /// DefaultValue.Mock makes the repositories and their builders mocks, so the builder from
        /// CreateNew can be fetched with Mock.Get to verify SetGroupName.
        /// </summary>
        readonly Mock<IEdoDalFacade> _dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
        readonly Mock<IEdoActivitiesSet> _activities = new Mock<IEdoActivitiesSet>();
        /// <summary>
        /// GetScope hands out this scope, so commits made by edits are counted on it; the group
        /// test expects three.
        /// </summary>
        readonly Mock<IUnitOfWorkScope> _scope = new Mock<IUnitOfWorkScope>();
        /// <summary>
        /// ContractorGroup is set up as a tracked property so moving into a group and out of it can
        /// be read back.
        /// </summary>
        readonly Mock<IContractingParty> _contractor = new Mock<IContractingParty> { DefaultValue = DefaultValue.Mock };
        readonly Mock<IContractorGroup> _group = new Mock<IContractorGroup>();
        readonly ContractorsListViewModel _list;

        public EdoContractorsListTests()
        {
            _contractor.SetupProperty(c => c.ContractorGroup);
            _group.SetupGet(g => g.Identifier).Returns(Guid.NewGuid());
            // The queries return a fresh array on each call holding the same counterparty and
            // group objects, so a reload after an edit sees the same mocks.
            _dal.Setup(f => f.Repositories.ContractingPartyRepository.Query(It.IsAny<EdoContractorQueryParam>())).Returns(() => new[] { _contractor.Object });
            _dal.Setup(f => f.Repositories.ContractorsGroupRepository.Query(It.IsAny<ContractorGroupQueryParam>())).Returns(() => new[] { _group.Object });
            var uow = new Mock<IEdoUoWService>();
            // Reads use a separate read-only scope, which keeps them out of the commit count on
            // _scope.
            uow.Setup(u => u.GetReadonlyScope()).Returns(new Mock<IUnitOfWorkScope>().Object);
            uow.Setup(u => u.GetScope()).Returns(_scope.Object);
            // The progress host's factory makes WPF's controls, which don't run here: it is not handed in.
            _list = new ContractorsListViewModel(_dal.Object, uow.Object, _activities.Object, new EventAggregator(), null, new Mock<IRegionManager>().Object, null, null);
            // Loading fills ContractorAdapters and GroupAdapters, each of which the tests expect
            // to hold exactly one item.
            _list.LoadContractors();
        }

        /// <summary>Answers the next request of <paramref name="request"/> with its first command.</summary>
        static void Answer(UserDialogRequest request, object parameter = null)
        {
            // The handler runs the first command of the notification, as if the user picked the
            // first choice, passing parameter as the chosen value, such as a connection or a group
            // name.
            request.Raised += (s, e) => ((UserDialogNotification)e.Context).Commands.First().Command.Execute(parameter);
        }

        /// <summary>
        /// The exception is swallowed because the command fails once it reaches the progress host,
        /// after the activity has already been requested; only that request is verified.
        /// </summary>
        static void Run(string command, object parameter, ContractorsListViewModel list)
        {
            // The activity is asked for, then shown running in the progress host, which is WPF's.
            try { list.Commands[command].Execute(parameter); }
            catch (Exception) { }
        }

        [Fact]
        public void Counterparty_InvitedThroughTheChosenConnectionAndRemovedOnConfirmation()
        {
            var connection = new Mock<IConnection>().Object;
            var adapter = _list.ContractorAdapters.Single();
            // Inviting asks which connection to use, and the answer passes connection, which must
            // reach the invite request.
            Answer(_list.ChooseDialogRequest, connection);
            // Removing asks for confirmation before it requests the activity.
            Answer(_list.ConfirmDeleteRequest);

            Run("Invite", adapter, _list);
            Run("Remove", adapter, _list);

            _activities.Verify(a => a.GetContractorInviteActivity(_contractor.Object, connection));
            _activities.Verify(a => a.GetContractorRemoveActivity(_contractor.Object));
        }

        [Fact]
        public void Groups_ANewOneIsSaved_CounterpartiesMoveIntoIt_AndDeletingItLeavesThemUngrouped()
        {
            // The name dialog answers "Поставщики", which must reach the new group's builder.
            Answer(_list.NewGroupNameInputDialog, "Поставщики");
            _list.Commands["NewGroup"].Execute(null);
            Mock.Get(_dal.Object.Repositories.ContractorsGroupRepository.CreateNew()).Verify(b => b.SetGroupName("Поставщики"));

            // Only selected counterparties are moved, and the target is the single loaded group.
            _list.ContractorAdapters.Single().IsSelected = true;
            _list.SelectedTargetGroup = _list.GroupAdapters.Single();
            _list.Commands["MoveToGroup"].Execute(null);
            Assert.Same(_group.Object, _contractor.Object.ContractorGroup);
            _dal.Verify(f => f.Repositories.ContractingPartyRepository.Save(_contractor.Object));

            // A group that still holds counterparties must raise the full-group confirmation, not
            // the empty-group one.
            var emptyGroupAsked = false;
            _list.ConfirmDeleteEmptyContractorsGroupDialog.Raised += (s, e) => emptyGroupAsked = true;
            Answer(_list.ConfirmDeleteFullContractorsGroupDialog);
            _list.Commands["DeleteGroup"].Execute(_list.GroupAdapters.Single());
            Assert.False(emptyGroupAsked);
            // Deleting the group clears the counterparty's group rather than deleting the
            // counterparty.
            Assert.Null(_contractor.Object.ContractorGroup);
            _dal.Verify(f => f.Repositories.ContractorsGroupRepository.Delete(_group.Object));
            // Three commits: one each for creating the group, moving into it and deleting it.
            _scope.Verify(s => s.Commit(), Times.Exactly(3));
        }

        /// <summary>
        /// An invitation this company sent names the company as its sender and the counterparty as
        /// its recipient, on its screen and on its row of the exchanges list.
        /// </summary>
        [Fact]
        public void SentInvitation_NamesTheCompanyAsSender_AndTheCounterpartyAsRecipient()
        {
            // Mock.Of with a predicate sets up the connection's identifier and its company's
            // TitleWithComment in one step.
            var connection = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid() && c.Company.TitleWithComment == "ООО Своя");
            _contractor.SetupGet(c => c.LegalInfo.OrganizationName).Returns("ООО Партнёр");
            _contractor.SetupGet(c => c.LegalInfo.PartyLawType).Returns(LawType.Legal);
            // The counterparty holds a route on the invitation's connection.
            _contractor.SetupGet(c => c.Routes).Returns(new[] { Mock.Of<IContractorRoute>(r => r.ConnectionIdentifier == connection.Identifier) });
            var invitation = Mock.Of<IDocument>(d => d.RelatedMessageIdentifier == Guid.NewGuid() && d.Connection == connection && d.AssociateContractingParty == _contractor.Object);
            // The only message found is outgoing, so the invitation counts as sent by this
            // company.
            _dal.Setup(f => f.Repositories.MessageRepository.Query(It.IsAny<EdoMessageQueryParam>())).Returns(new[] { Mock.Of<IMessage>(m => m.Direction == MessageDirection.Out) });
            var events = new EventAggregator();
            // EdoInvitationViewModel is created by reflection with the event aggregator first, and
            // it reacts to ViewMessageEvent published on that same aggregator.
            var screen = (IEdoInvitationViewModel)Activator.CreateInstance(typeof(ContractorsListViewModel).Assembly.GetType("LANBEREL.Edo.Module.Views.EdoInvitationViewModel"),
                events, null, new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object, _dal.Object, _activities.Object, null, null, null);

            events.GetEvent<ViewMessageEvent>().Publish(new ViewMessageEvent { Document = invitation });

            Assert.Equal(new[] { "ООО Своя", "ООО Партнёр" }, new[] { screen.SenderName, screen.RecipientName });
            // For an outgoing exchange, the row puts Кому: before the counterparty's name.
            Assert.Equal("Кому: ООО Партнёр", new ExchangeAdapter(MessageDirection.Out, invitation, new List<IDocumentAdapter>()).ContractingParty);
        }

        /// <summary>
        /// The phone numbers dialog saved with two wrong rows: each row shows its own error, and a
        /// right row none. The dialog's view is WPF's: its view model is made as the container makes it.
        /// </summary>
        [Fact]
        public void Phones_SavedWithTwoWrongRows_EachRowShowsItsOwnError()
        {
            var type = typeof(ContractorsListViewModel).Assembly.GetType("LANBEREL.Edo.Module.Views.PhoneNumbersViewModel");
            var dialog = Activator.CreateInstance(type);
            var saved = false;
            // The dialog starts with no phones and a save callback that sets saved, so saved shows
            // whether Save got past validation.
            type.GetMethod("ConfigureViewModel").Invoke(dialog, new object[] { new IPhoneNumberWithNote[0], new ViewModelErrorsInfo(), (Action<IEnumerable<IPhoneNumberWithNote>>)(p => saved = true) });
            var commands = ((IWithCommandsViewModel)dialog).Commands;
            commands["AddPhone"].Execute(null);
            commands["AddPhone"].Execute(null);
            // rows[2] exists after two AddPhone calls on an empty list, so the dialog holds at
            // least three rows.
            var rows = (IList<IPhoneAdapter>)type.GetProperty("Phones").GetValue(dialog);
            // A 31-digit number on row 0 and a 256-character comment on row 1 are the two wrong
            // rows; row 2 has neither.
            rows[0].PhoneNumber = new string('1', 31);
            rows[1].PhoneNumber = "+7 495 123-45-67";
            rows[1].Comment = new string('x', 256);
            rows[2].PhoneNumber = "+7 495 765-43-21";

            commands["Save"].Execute(null);

            Assert.False(saved);
            // Each row's indexer gives the error for the named property, and each wrong row
            // reports its own.
            Assert.NotEmpty(rows[0]["PhoneNumber"]);
            Assert.NotEmpty(rows[1]["Comment"]);
            Assert.True(string.IsNullOrEmpty(rows[2]["Comment"]));

            // Once row 0 is corrected, a second Save clears its error while row 1 still reports
            // its comment.
            rows[0].PhoneNumber = "+7 495 111-22-33";
            commands["Save"].Execute(null);

            Assert.True(string.IsNullOrEmpty(rows[0]["PhoneNumber"]));
            Assert.NotEmpty(rows[1]["Comment"]);
        }
    }
}
