/*
 * Loads counterparties and groups inside a read-only unit-of-work scope, wraps them in adapters
 * and raises change notifications for the lists the view binds to. The commands stored in
 * _commands lead to inviting, removing, opening the card and editing groups. Every write (new
 * group, group delete, move to group, card save) opens a writable scope, commits it and then calls
 * LoadContractors, which rebuilds all three lists. Invite and remove first ask through a dialog
 * request, and only the OK callback builds the activity and hands it to RunActivity. RunActivity
 * shows a progress host and publishes the activity together with LoadContractors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.Module.Factories;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// List of the EDO contractors with the name, INN, archive and group filters.
    /// </summary>
    public class ContractorsListViewModel : DelayBusyViewModel, IContractorsListViewModel
    {
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private readonly IEdoActivitiesSet _activities;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private readonly IContractorsInfoFactory _contractorsInfoFactory;
        /// <summary>
        /// Only the GroupEditorMode command changes this. IsGroupEditorMode has no setter, so that
        /// command raises the notification itself.
        /// </summary>
        private bool _isGroupEditorMode;
        private bool _isSelectedAllContractors;
        private string _contractorNameFilterValue;
        private string _innFilterValue;
        private string _filterGroupNameTextValue;
        private bool _showArchivedFilterValue;
        /// <summary>
        /// With active on and archived off, the first load asks for non-archived counterparties
        /// only. Ungrouped ones are included.
        /// </summary>
        private bool _showActiveFilterValue = true;
        private bool _showUngroupedFilterValue = true;
        /// <summary>
        /// These start as empty arrays, so bindings see empty lists, not null, before the first
        /// load.
        /// </summary>
        private IEnumerable<GroupFilterAdapter> _groupFilterAdapters = new GroupFilterAdapter[0];
        private IEnumerable<GroupAdapter> _groupAdapters = new GroupAdapter[0];
        /// <summary>
        /// MoveToGroup returns without doing anything while this is null.
        /// </summary>
        private GroupAdapter _selectedTargetGroup;

        public ContractorsListViewModel(IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoActivitiesSet activities,
            IEventAggregator eventAggregator, IHostContentFactory hostFactory, IRegionManager regionManager,
            IUnityContainer container, IContractorsInfoFactory contractorsInfoFactory)
        {
            _container = container;
            _contractorsInfoFactory = contractorsInfoFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _activities = activities;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            // This collection is created once and LoadContractors refills it in place, so the
            // view's binding to it keeps working across reloads.
            ContractorAdapters = new ObservableCollection<IContractorAdapter>();
            DialogRequest = new CanCloseUserDialogRequestt();
            ChooseDialogRequest = new CanCloseUserDialogRequestt();
            NewGroupNameInputDialog = new UserDialogRequest();
            ConfirmDeleteFullContractorsGroupDialog = new UserDialogRequest();
            ConfirmDeleteEmptyContractorsGroupDialog = new UserDialogRequest();
            ConfirmDeleteRequest = new UserDialogRequest();
            IsShowContarctorName = true;
            IsShowContractorInn = true;
            IsShowContractorGroupName = true;
            // Refresh is the only path that goes through RunBusy. Every other reload calls
            // LoadContractors directly.
            _commands["Refresh"] = new DelegateCommand(() => RunBusy(LoadContractors));
            _commands["Invite"] = new DelegateCommand<IContractorAdapter>(Invite);
            _commands["Remove"] = new DelegateCommand<IContractorAdapter>(Remove);
            _commands["OpenCard"] = new DelegateCommand<IContractorAdapter>(OpenCard);
            _commands["GroupEditorMode"] = new DelegateCommand(() => { _isGroupEditorMode = !_isGroupEditorMode; RaisePropertyChanged("IsGroupEditorMode"); });
            _commands["NewGroup"] = new DelegateCommand(NewGroup);
            _commands["DeleteGroup"] = new DelegateCommand<GroupAdapter>(DeleteGroup);
            _commands["MoveToGroup"] = new DelegateCommand(MoveToGroup);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public CanCloseUserDialogRequestt ChooseDialogRequest { get; private set; }
        public UserDialogRequest NewGroupNameInputDialog { get; private set; }
        public UserDialogRequest ConfirmDeleteFullContractorsGroupDialog { get; private set; }
        public UserDialogRequest ConfirmDeleteEmptyContractorsGroupDialog { get; private set; }
        public UserDialogRequest ConfirmDeleteRequest { get; private set; }

        public bool IsGroupEditorMode { get { return _isGroupEditorMode; } }

        /// <summary>
        /// With active on and archived off this is true. With both on or both off, neither this nor
        /// IsShownOnlyArchivedContractors is true.
        /// </summary>
        public bool IsShownOnlyActiveContractors { get { return ShowActiveFilterValue && !ShowArchivedFilterValue; } }

        public bool IsShownOnlyArchivedContractors { get { return ShowArchivedFilterValue && !ShowActiveFilterValue; } }

        public bool IsSelectedAllContractors
        {
            get { return _isSelectedAllContractors; }
            // Only adapters already in the list get the value. Adapters created by a later load
            // are not touched by this setter.
            set
            {
                _isSelectedAllContractors = value;
                foreach (var adapter in ContractorAdapters)
                    adapter.IsSelected = value;
                RaisePropertyChanged("IsSelectedAllContractors");
            }
        }

        public string ContractorNameFilterValue { get { return _contractorNameFilterValue; } set { _contractorNameFilterValue = value; RaisePropertyChanged("ContractorNameFilterValue"); } }
        public string InnFilterValue { get { return _innFilterValue; } set { _innFilterValue = value; RaisePropertyChanged("InnFilterValue"); } }
        public string FilterGroupNameTextValue { get { return _filterGroupNameTextValue; } set { _filterGroupNameTextValue = value; RaisePropertyChanged("FilterGroupNameTextValue"); } }
        public bool ShowArchivedFilterValue { get { return _showArchivedFilterValue; } set { _showArchivedFilterValue = value; RaisePropertyChanged("ShowArchivedFilterValue"); } }
        public bool ShowActiveFilterValue { get { return _showActiveFilterValue; } set { _showActiveFilterValue = value; RaisePropertyChanged("ShowActiveFilterValue"); } }
        public bool ShowUngroupedFilterValue { get { return _showUngroupedFilterValue; } set { _showUngroupedFilterValue = value; RaisePropertyChanged("ShowUngroupedFilterValue"); } }

        public IEnumerable<GroupFilterAdapter> GroupFilterAdapters { get { return _groupFilterAdapters; } }

        public ObservableCollection<IContractorAdapter> ContractorAdapters { get; private set; }

        public IEnumerable<GroupAdapter> GroupAdapters { get { return _groupAdapters; } }

        public GroupAdapter SelectedTargetGroup { get { return _selectedTargetGroup; } set { _selectedTargetGroup = value; RaisePropertyChanged("SelectedTargetGroup"); } }

        public bool IsShowContractorsSettings { get; set; }
        public bool IsShowContarctorName { get; set; }
        public bool IsShowContractorInn { get; set; }
        public bool IsShowContractorGroupName { get; set; }

        /// <summary>
        /// Loads the contractors matching the filters; the archive flag is applied only when just
        /// one of the archived and active filters is set.
        /// </summary>
        public void LoadContractors()
        {
            IContractingParty[] contractors;
            IContractorGroup[] groups;
            using (_uowService.GetReadonlyScope())
            {
                // Empty text filters are passed as null, not as empty strings. IsArchived is true
                // for archived only, false for active only, and null when both or neither filter
                // is set.
                var query = new EdoContractorQueryParam
                {
                    Inn = string.IsNullOrEmpty(InnFilterValue) ? null : InnFilterValue,
                    Name = string.IsNullOrEmpty(ContractorNameFilterValue) ? null : ContractorNameFilterValue,
                    IsArchived = IsShownOnlyArchivedContractors ? true : IsShownOnlyActiveContractors ? false : (bool?)null
                };
                contractors = _dalFacade.Repositories.ContractingPartyRepository.Query(query).ToArray();
                groups = _dalFacade.Repositories.ContractorsGroupRepository.Query(new ContractorGroupQueryParam()).ToArray();
            }

            // Both group lists are replaced by new lists on each load. The fields have no setters,
            // so the notifications further down announce the change.
            _groupFilterAdapters = groups.Select(g => new GroupFilterAdapter(g)).ToList();
            // Count is evaluated later over the contractors array captured here. It counts only
            // counterparties that the current name, INN and archive filters returned. For example,
            // a group with three members where the INN filter matches one shows 1.
            _groupAdapters = groups.Select(g => new GroupAdapter(g, () => contractors.Count(c => c.ContractorGroup != null && c.ContractorGroup.Identifier == g.Identifier))).ToList();
            ContractorAdapters.Clear();
            // The ungrouped filter is applied in memory after the query. Turning it off drops
            // counterparties with no group from the list, but they still appear in the group
            // counts' source array.
            foreach (var contractor in contractors.Where(c => ShowUngroupedFilterValue || c.ContractorGroup != null))
                ContractorAdapters.Add(new ContractorAdapter(contractor));
            // ContractorAdapters notifies through its own collection events. The two swapped lists
            // need these explicit notifications.
            RaisePropertyChanged("GroupFilterAdapters");
            RaisePropertyChanged("GroupAdapters");
        }

        /// <summary>
        /// Invites the counterparty through the connection chosen among the active ones.
        /// </summary>
        private void Invite(IContractorAdapter contractor)
        {
            // Only non-archived connections are offered. They are read in a read-only scope that
            // closes before the dialog opens.
            IConnection[] connections;
            using (_uowService.GetReadonlyScope())
                connections = _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam { IsArchive = false }).ToArray();
            // The invite activity is built only when the user confirms with a chosen connection.
            // Cancelling the dialog builds and runs nothing.
            ChooseDialogRequest.Raise(connections, CommandInfo.GetInfo<IConnection>("utility:OKCommand",
                connection => RunActivity(_activities.GetContractorInviteActivity(contractor.AdaptedItem, connection), "Приглашение", "Приглашение отправлено")));
        }

        private void Remove(IContractorAdapter contractor)
        {
            // The dialog shows the counterparty's name. The remove activity is created only inside
            // the OK callback.
            ConfirmDeleteRequest.Raise(contractor.Name, CommandInfo.GetInfo("utility:OKCommand",
                () => RunActivity(_activities.GetContractorRemoveActivity(contractor.AdaptedItem), "Удаление", "Удаление завершено")));
        }

        /// <summary>
        /// Opens the counterparty's card in a dialog and sets it up once it stands there: only
        /// then are the card's regions, which take the services' panels, in the region manager.
        /// </summary>
        private void OpenCard(IContractorAdapter contractor)
        {
            // The view and its view model are resolved from the container separately, then joined
            // here.
            var view = _container.Resolve<ContractorEditView>();
            view.ViewModel = _container.Resolve<IContractorEditViewModel>();
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, view);
            SetupCard(view.ViewModel, contractor.AdaptedItem);
        }

        /// <summary>
        /// The card's save stores the counterparty, runs the services' panels' saves and reloads
        /// the list; its cancel runs the panels' cancels. The panels join the card through
        /// OpenContractorEvent.
        /// </summary>
        private void SetupCard(IContractorEditViewModel card, IContractingParty contractor)
        {
            // Subscribers to OpenContractorEvent fill these lists through AddSaveAction and
            // AddCancelAction. The card's closures capture the lists, so actions added during the
            // publish still run on a later save or cancel.
            var saveActions = new List<Action>();
            var cancelActions = new List<Action>();
            // The identifier update hook is set to a no-op.
            card.UpdateAbonentIdentifierActions = identifier => { };
            // The card edits its own copy, loaded again, so a cancelled card leaves the row's one as stored.
            using (_uowService.GetReadonlyScope())
                card.Contractor = _dalFacade.Repositories.ContractingPartyRepository.Reload(contractor);
            card.SetupObserver();
            card.SaveAction = party =>
            {
                // The counterparty is committed in its own scope before any panel save runs, and
                // the panel saves run outside it. If Save throws, the scope is left without a
                // commit and the panel saves and the reload are skipped.
                using (var scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.ContractingPartyRepository.Save(party);
                    scope.Commit();
                }
                saveActions.ForEach(save => save());
                // The reload rebuilds every row, so the list shows the saved counterparty.
                LoadContractors();
            };
            card.CancelAction = () => cancelActions.ForEach(cancel => cancel());
            // GetContractorFunc reads card.Contractor each time it is called, so subscribers get
            // info for the card's reloaded copy.
            _eventAggregator.GetEvent<OpenContractorEvent>().Publish(new OpenContractorEventArg
            {
                GetContractorFunc = () => _contractorsInfoFactory.GetInfo(card.Contractor, false),
                AddSaveAction = saveActions.Add,
                AddCancelAction = cancelActions.Add
            });
        }

        private void NewGroup()
        {
            // The entered name is passed to SetGroupName as given. The group is saved and
            // committed before the list is reloaded.
            NewGroupNameInputDialog.Raise(CommandInfo.GetInfo<string>("utility:OKCommand", name =>
            {
                using (var scope = _uowService.GetScope())
                {
                    var repository = _dalFacade.Repositories.ContractorsGroupRepository;
                    repository.Save(repository.CreateNew().SetGroupName(name).Done());
                    scope.Commit();
                }
                LoadContractors();
            }));
        }

        /// <summary>
        /// Deletes the group after the question that fits it; its counterparties stay, without a group.
        /// </summary>
        private void DeleteGroup(GroupAdapter group)
        {
            // The question depends on Count from the last load, which reflects the filters active
            // then.
            var dialog = group.Count > 0 ? ConfirmDeleteFullContractorsGroupDialog : ConfirmDeleteEmptyContractorsGroupDialog;
            dialog.Raise(group.Name, CommandInfo.GetInfo("utility:OKCommand", () =>
            {
                using (var scope = _uowService.GetScope())
                {
                    var contractors = _dalFacade.Repositories.ContractingPartyRepository;
                    // All counterparties are queried without filters and matched by group
                    // identifier in memory. Each member's group is cleared and saved before the
                    // group is deleted, all inside one scope and one commit.
                    foreach (var contractor in contractors.Query(new EdoContractorQueryParam()).Where(c => c.ContractorGroup != null && c.ContractorGroup.Identifier == group.AdaptedItem.Identifier))
                    {
                        contractor.ContractorGroup = null;
                        contractors.Save(contractor);
                    }
                    _dalFacade.Repositories.ContractorsGroupRepository.Delete(group.AdaptedItem);
                    scope.Commit();
                }
                LoadContractors();
            }));
        }

        private void MoveToGroup()
        {
            if (SelectedTargetGroup == null)
                return;
            // Every selected adapter is updated and saved in a single scope, so one Commit covers
            // the whole move.
            using (var scope = _uowService.GetScope())
            {
                // Only rows marked IsSelected move. Hidden counterparties are not in
                // ContractorAdapters and stay where they are.
                foreach (var adapter in ContractorAdapters.Where(a => a.IsSelected))
                {
                    adapter.AdaptedItem.ContractorGroup = SelectedTargetGroup.AdaptedItem;
                    _dalFacade.Repositories.ContractingPartyRepository.Save(adapter.AdaptedItem);
                }
                scope.Commit();
            }
            LoadContractors();
        }

        /// <summary>
        /// Each run opens a new host dialog and points its region at the progress report view
        /// before publishing.
        /// </summary>
        private void RunActivity(IActivity activity, string title, string finished)
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            // The activity is paired with LoadContractors in the dictionary that the event's
            // handler receives with it.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg(title, finished, new Dictionary<IActivity, Action> { { activity, LoadContractors } }));
        }
    }
}
