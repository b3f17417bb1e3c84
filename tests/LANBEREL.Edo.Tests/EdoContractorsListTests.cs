/*
 * Exercises the counterparty list view model's commands with the repositories and the activities
 * set mocked, checking what each command asks for and saves. The constructor loads one contractor
 * and one group into the list before every test. Answer replies to a dialog request by executing
 * the first command of the raised notification with a chosen parameter. Run executes commands
 * whose progress display cannot run here. Commits are counted on the scope that GetScope hands
 * out; the read-only scope used for loading is a separate mock.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Repository.Activities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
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
        readonly Mock<IEdoDalFacade> _dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
        readonly Mock<IEdoActivitiesSet> _activities = new Mock<IEdoActivitiesSet>();
        readonly Mock<IUnitOfWorkScope> _scope = new Mock<IUnitOfWorkScope>();
        /// <summary>
        /// SetupProperty in the constructor lets ContractorGroup keep assignments, so moving into
        /// and out of a group can be read back.
        /// </summary>
        readonly Mock<IContractingParty> _contractor = new Mock<IContractingParty> { DefaultValue = DefaultValue.Mock };
        readonly Mock<IContractorGroup> _group = new Mock<IContractorGroup>();
        readonly ContractorsListViewModel _list;

        public EdoContractorsListTests()
        {
            _contractor.SetupProperty(c => c.ContractorGroup);
            _group.SetupGet(g => g.Identifier).Returns(Guid.NewGuid());
            // Returning through a lambda builds a fresh one-element array on each query, so every
            // reload sees the same single contractor.
            _dal.Setup(f => f.Repositories.ContractingPartyRepository.Query(It.IsAny<EdoContractorQueryParam>())).Returns(() => new[] { _contractor.Object });
            _dal.Setup(f => f.Repositories.ContractorsGroupRepository.Query(It.IsAny<ContractorGroupQueryParam>())).Returns(() => new[] { _group.Object });
            var uow = new Mock<IEdoUoWService>();
            uow.Setup(u => u.GetReadonlyScope()).Returns(new Mock<IUnitOfWorkScope>().Object);
            uow.Setup(u => u.GetScope()).Returns(_scope.Object);
            // The progress host's factory makes WPF's controls, which don't run here: it is not handed in.
            _list = new ContractorsListViewModel(_dal.Object, uow.Object, _activities.Object, new EventAggregator(), null, new Mock<IRegionManager>().Object, null, null);
            // Loading fills ContractorAdapters and GroupAdapters, each with the single item from
            // its query, which the tests take with Single.
            _list.LoadContractors();
        }

        /// <summary>Answers the next request of <paramref name="request"/> with its first command.</summary>
        static void Answer(UserDialogRequest request, object parameter = null)
        {
            // The dialog's first command stands for the user's choice, and the parameter reaches
            // it as the chosen value, such as a connection or a group name.
            request.Raised += (s, e) => ((UserDialogNotification)e.Context).Commands.First().Command.Execute(parameter);
        }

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
            // The chosen connection is handed to the invite command; the delete confirmation is
            // accepted with no parameter.
            Answer(_list.ChooseDialogRequest, connection);
            Answer(_list.ConfirmDeleteRequest);

            Run("Invite", adapter, _list);
            Run("Remove", adapter, _list);

            // Only the requests to the activities set are checked, because running the activities
            // needs the progress host.
            _activities.Verify(a => a.GetContractorInviteActivity(_contractor.Object, connection));
            _activities.Verify(a => a.GetContractorRemoveActivity(_contractor.Object));
        }

        [Fact]
        public void Groups_ANewOneIsSaved_CounterpartiesMoveIntoIt_AndDeletingItLeavesThemUngrouped()
        {
            // With the name input answered, NewGroup names the builder from the group repository's
            // CreateNew with that text.
            Answer(_list.NewGroupNameInputDialog, "Поставщики");
            _list.Commands["NewGroup"].Execute(null);
            Mock.Get(_dal.Object.Repositories.ContractorsGroupRepository.CreateNew()).Verify(b => b.SetGroupName("Поставщики"));

            // Only selected adapters are moved into SelectedTargetGroup.
            _list.ContractorAdapters.Single().IsSelected = true;
            _list.SelectedTargetGroup = _list.GroupAdapters.Single();
            _list.Commands["MoveToGroup"].Execute(null);
            Assert.Same(_group.Object, _contractor.Object.ContractorGroup);
            _dal.Verify(f => f.Repositories.ContractingPartyRepository.Save(_contractor.Object));

            var emptyGroupAsked = false;
            // The contractor is in the group, so only the dialog for a non-empty group should be
            // raised.
            _list.ConfirmDeleteEmptyContractorsGroupDialog.Raised += (s, e) => emptyGroupAsked = true;
            Answer(_list.ConfirmDeleteFullContractorsGroupDialog);
            _list.Commands["DeleteGroup"].Execute(_list.GroupAdapters.Single());
            Assert.False(emptyGroupAsked);
            Assert.Null(_contractor.Object.ContractorGroup);
            _dal.Verify(f => f.Repositories.ContractorsGroupRepository.Delete(_group.Object));
            // Creating the group, moving the contractor and deleting the group give three commits
            // in all on the read-write scope.
            _scope.Verify(s => s.Commit(), Times.Exactly(3));
        }
    }
}
