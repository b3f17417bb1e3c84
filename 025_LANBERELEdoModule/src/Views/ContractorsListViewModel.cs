using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// List of the EDO contractors with the name, INN, archive and group filters.
    /// </summary>
    public class ContractorsListViewModel : DelayBusyViewModel, IContractorsListViewModel
    {
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private bool _isSelectedAllContractors;
        private string _contractorNameFilterValue;
        private string _innFilterValue;
        private string _filterGroupNameTextValue;
        private bool _showArchivedFilterValue;
        private bool _showActiveFilterValue = true;
        private bool _showUngroupedFilterValue = true;
        private IEnumerable<GroupFilterAdapter> _groupFilterAdapters = new GroupFilterAdapter[0];
        private IEnumerable<GroupAdapter> _groupAdapters = new GroupAdapter[0];
        private GroupAdapter _selectedTargetGroup;

        public ContractorsListViewModel(IEdoDalFacade dalFacade, IEdoUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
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
            _commands["Refresh"] = new DelegateCommand(() => RunBusy(LoadContractors));
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public CanCloseUserDialogRequestt ChooseDialogRequest { get; private set; }
        public UserDialogRequest NewGroupNameInputDialog { get; private set; }
        public UserDialogRequest ConfirmDeleteFullContractorsGroupDialog { get; private set; }
        public UserDialogRequest ConfirmDeleteEmptyContractorsGroupDialog { get; private set; }
        public UserDialogRequest ConfirmDeleteRequest { get; private set; }

        public bool IsGroupEditorMode { get { return false; } }

        public bool IsShownOnlyActiveContractors { get { return ShowActiveFilterValue && !ShowArchivedFilterValue; } }

        public bool IsShownOnlyArchivedContractors { get { return ShowArchivedFilterValue && !ShowActiveFilterValue; } }

        public bool IsSelectedAllContractors
        {
            get { return _isSelectedAllContractors; }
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
                var query = new EdoContractorQueryParam
                {
                    Inn = string.IsNullOrEmpty(InnFilterValue) ? null : InnFilterValue,
                    Name = string.IsNullOrEmpty(ContractorNameFilterValue) ? null : ContractorNameFilterValue,
                    IsArchived = IsShownOnlyArchivedContractors ? true : IsShownOnlyActiveContractors ? false : (bool?)null
                };
                contractors = _dalFacade.Repositories.ContractingPartyRepository.Query(query).ToArray();
                groups = _dalFacade.Repositories.ContractorsGroupRepository.Query(new ContractorGroupQueryParam()).ToArray();
            }

            _groupFilterAdapters = groups.Select(g => new GroupFilterAdapter(g)).ToList();
            _groupAdapters = groups.Select(g => new GroupAdapter(g, () => contractors.Count(c => c.ContractorGroup != null && c.ContractorGroup.Identifier == g.Identifier))).ToList();
            ContractorAdapters.Clear();
            foreach (var contractor in contractors.Where(c => ShowUngroupedFilterValue || c.ContractorGroup != null))
                ContractorAdapters.Add(new ContractorAdapter(contractor));
            RaisePropertyChanged("GroupFilterAdapters");
            RaisePropertyChanged("GroupAdapters");
        }
    }
}
