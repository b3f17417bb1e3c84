using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Infrastructure.Module.Navigation;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// The main company view model.
    /// </summary>
    public class MainCompanyViewModel : WithCommandsViewModel, IMainCompanyViewModel, IRegionMemberLifetime
    {
        #region Fields

        /// <summary>
        /// The region manager.
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// The event aggregator.
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// The application state.
        /// </summary>
        private IApplicationState _applicationState;

        /// <summary>
        /// The container.
        /// </summary>
        protected IUnityContainer _container;

        /// <summary>
        /// The SPS database context.
        /// </summary>
        protected IInfrastructureUoWService _uowService;

        /// <summary>
        /// The dal facade.
        /// </summary>
        protected IInfrastructureDalFacade _dalFacade;

        /// <summary>
        /// The migration service.
        /// </summary>
        protected IMigrationService _migrationService;

        /// <summary>
        /// The selected page part name.
        /// </summary>
        private MainCompanyViewEnums.CompaniesPagePartsNames _selectedPart;

        /// <summary>
        /// The selected target group adapter.
        /// </summary>
        private CompanyGroupAdapter _selectedTargetGroupAdapter;

        /// <summary>
        /// The filter group name text value.
        /// </summary>
        private string _filterGroupNameTextValue;

        /// <summary>
        /// The is group editor mode flag.
        /// </summary>
        private bool _isGroupEditorMode;

        /// <summary>
        /// The can enable group editor mode flag.
        /// </summary>
        private bool _canEnableGroupEditorMode;

        /// <summary>
        /// The company groups.
        /// </summary>
        private IEnumerable<ICompanyGroup> _companyGroups;

        /// <summary>
        /// The company group adapters.
        /// </summary>
        private IEnumerable<CompanyGroupAdapter> _companyGroupAdapters;

        /// <summary>
        /// The companies list view model.
        /// </summary>
        private ICompaniesListViewModel _companiesListViewModel;

        /// <summary>
        /// The is selected all companies flag.
        /// </summary>
        private bool _isSelectedAllCompanies;

        /// <summary>
        /// The duplicate name sufix.
        /// </summary>
        private const string DuplicateNameSuffix = " копия";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MainCompanyViewModel"/> class.
        /// </summary>
        /// <param name="regionManager">
        /// The region manager.
        /// </param>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="uowService">
        /// The SPS database context.
        /// </param>
        /// <param name="dalFacade">
        /// The dal facade.
        /// </param>
        /// <param name="migrationService">
        /// The migration service.
        /// </param>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        /// <param name="applicationState">
        /// The application state.
        /// </param>
        public MainCompanyViewModel(
            IRegionManager regionManager,
            IUnityContainer container,
            IInfrastructureUoWService uowService,
            IInfrastructureDalFacade dalFacade,
            IMigrationService migrationService,
            IEventAggregator eventAggregator,
            IApplicationState applicationState)
        {
            _regionManager = regionManager;
            _container = container;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _migrationService = migrationService;
            _eventAggregator = eventAggregator;
            _applicationState = applicationState;

            ConfigureViewModel();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether keep alive.
        /// </summary>
        public bool KeepAlive => true;

        /// <summary>
        /// Gets or sets the info dialog.
        /// </summary>
        public UserDialogRequest InfoDialog { get; set; }

        /// <summary>
        /// Gets the new group name input dialog.
        /// </summary>
        public UserDialogRequest NewGroupNameInputDialog { get; protected set; }

        /// <summary>
        /// Gets the confirm delete full company group dialog.
        /// </summary>
        public UserDialogRequest ConfirmDeleteFullCompanyGroupDialog { get; protected set; }

        /// <summary>
        /// Gets the confirm delete empty company group dialog.
        /// </summary>
        public UserDialogRequest ConfirmDeleteEmptyCompanyGroupDialog { get; protected set; }

        /// <summary>
        /// Gets or sets the selected page part name.
        /// </summary>
        public MainCompanyViewEnums.CompaniesPagePartsNames SelectedPart
        {
            get { return _selectedPart; }
            set
            {
                _selectedPart = value;
                RaisePropertyChanged(() => SelectedPart);

                // Every assignment navigates, even if the value is unchanged.
                // OnSelectCompaniesPagePart filters out repeated values for the event path.
                NavigateToSelectedPart();
            }
        }

        /// <summary>
        /// Gets or sets the selected target group adapter.
        /// </summary>
        public CompanyGroupAdapter SelectedTargetGroupAdapter
        {
            get
            {
                return _selectedTargetGroupAdapter;
            }

            set
            {
                _selectedTargetGroupAdapter = value;
                RaisePropertyChanged(() => SelectedTargetGroupAdapter);
            }
        }

        /// <summary>
        /// Gets or sets the company group adapters.
        /// </summary>
        public IEnumerable<CompanyGroupAdapter> CompanyGroupAdapters
        {
            get
            {
                return _companyGroupAdapters;
            }

            protected set
            {
                _companyGroupAdapters = value;
                RaisePropertyChanged(() => CompanyGroupAdapters);
            }
        }

        /// <summary>
        /// Gets or sets the filter group name text value.
        /// </summary>
        public string FilterGroupNameTextValue
        {
            get
            {
                return _filterGroupNameTextValue;
            }

            set
            {
                _filterGroupNameTextValue = value;
                FilterGroupsByName();
                RaisePropertyChanged(() => FilterGroupNameTextValue);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is group editor mode.
        /// </summary>
        public bool IsGroupEditorMode
        {
            get
            {
                return _isGroupEditorMode;
            }

            set
            {
                _isGroupEditorMode = value;
                // Before the first ViewCompanies call _companiesListViewModel is null, so only
                // the local flag is set.
                if (_companiesListViewModel != null)
                {
                    _companiesListViewModel.IsGroupEditorMode = value;
                }
                RaisePropertyChanged(() => IsGroupEditorMode);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether can enable group editor mode.
        /// </summary>
        public bool CanEnableGroupEditorMode
        {
            get
            {
                return _canEnableGroupEditorMode;
            }

            set
            {
                _canEnableGroupEditorMode = value;

                // Turning off the permission also leaves editor mode, which keeps the list view
                // model's mode in step with it.
                if (!value)
                {
                    IsGroupEditorMode = false;
                }

                RaisePropertyChanged(() => CanEnableGroupEditorMode);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is selected all companies flag.
        /// </summary>
        public bool IsSelectedAllCompanies
        {
            get
            {
                return _isSelectedAllCompanies;
            }

            set
            {
                _isSelectedAllCompanies = value;
                RaisePropertyChanged(() => IsSelectedAllCompanies);
            }
        }

        #endregion

        #region Commands functions

        /// <summary>
        /// The configuring view model.
        /// </summary>
        private void ConfigureViewModel()
        {
            InfoDialog = new UserDialogRequest();
            ConfirmDeleteFullCompanyGroupDialog = new UserDialogRequest();
            ConfirmDeleteEmptyCompanyGroupDialog = new UserDialogRequest();
            NewGroupNameInputDialog = new UserDialogRequest();

            // This assignment runs while _isGroupEditorMode is still false, so the
            // IsGroupEditorMode setter and its list view model access are not reached.
            CanEnableGroupEditorMode = true;

            SubscribeEvents();
            ConfigureCommands();
            // Groups are loaded after the commands exist, so the adapter bindings can resolve
            // them.
            LoadGroups();
        }

        /// <summary>
        /// The configure view model commands.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["ChangeGroupEditorMode"] = new DelegateCommand(() => { IsGroupEditorMode = !IsGroupEditorMode; });
            _commands["ClearGroupNameFilter"] =
                new DelegateCommand(() => { FilterGroupNameTextValue = string.Empty; });
            _commands["AddNewGroup"] = new DelegateCommand(HandleAddNewGroup);
            // The command parameter must be a non-null adapter, because AdaptedItem is read with
            // no null check.
            _commands["DeleteGroup"] =
                new DelegateCommand<CompanyGroupAdapter>(adapter => { HandleDeleteGroup(adapter.AdaptedItem); });
            _commands["FilterCompaniesByGroup"] = new DelegateCommand<CompanyGroupAdapter>(adapter =>
                {
                    HandleFilterCompaniesByGroup(adapter);
                });
            // The wrapper re-evaluates the can-execute check automatically. The check is false
            // while the list view model or its companies are still null.
            _commands["MoveSelectedCompaniesToGroup"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(
                HandleMoveSelectedCompaniesToGroup,
                () => { return _companiesListViewModel?.Companies?.Any(c => !c.IsArchive && c.IsSelected) == true; }));
            _commands["SelectUnselectAllCompanies"] = new DelegateCommand(HandleSelectUnselectAllCompanies);
        }

        /// <summary>
        /// The handle select unselect all companies.
        /// </summary>
        private void HandleSelectUnselectAllCompanies()
        {
            // The list view model's flag is the source of truth; this view model only mirrors it
            // for binding. The value is applied to every company, archived ones included. Before
            // the first ViewCompanies call there is no list, so nothing is done.
            if (_companiesListViewModel == null)
            {
                return;
            }

            _companiesListViewModel.IsSelectedAllCompanies = !_companiesListViewModel.IsSelectedAllCompanies;
            IsSelectedAllCompanies = _companiesListViewModel.IsSelectedAllCompanies;

            foreach (var companyAdapter in _companiesListViewModel.Companies)
            {
                companyAdapter.IsSelected = _companiesListViewModel.IsSelectedAllCompanies;
            }
        }

        /// <summary>
        /// The handle move selected companies to group.
        /// </summary>
        private void HandleMoveSelectedCompaniesToGroup()
        {
            // If no target group is chosen, nothing is moved and nothing is saved.
            if (SelectedTargetGroupAdapter.IsNull())
            {
                return;
            }

            // All selected companies are moved, including archived ones. The command's can-execute
            // check only requires that at least one non-archived company is selected.
            var companiesToSave =
                _companiesListViewModel.Companies.Where(c => c.IsSelected).Select(c => c.AdaptedCompany)
                    .ToList();

            foreach (var companyItem in companiesToSave)
            {
                companyItem.CompanyGroup = SelectedTargetGroupAdapter.AdaptedItem;
            }

            // Counters are raised before saving because the counts are computed from the in-memory
            // application state, which has already changed above.
            foreach (var companyGroupAdapter in CompanyGroupAdapters)
            {
                companyGroupAdapter.RaiseCounter();
            }

            RaisePropertyChanged(() => CompanyGroupAdapters);
            SaveCompanyRange(companiesToSave);

            // The list is refreshed with the first checked group so that companies which moved out
            // of the current filter disappear from it.
            HandleFilterCompaniesByGroup(_companyGroupAdapters.Where(x => x.IsChecked).FirstOrDefault());
        }

        /// <summary>
        /// The handle filter companies by group.
        /// </summary>
        /// <param name="selectedCompanyGroup">
        /// The selected company group.
        /// </param>
        private void HandleFilterCompaniesByGroup(CompanyGroupAdapter selectedCompanyGroup)
        {
            var selectedGroups = new List<ICompanyGroup>();
            if (selectedCompanyGroup != null)
            {
                selectedGroups.Add(selectedCompanyGroup.AdaptedItem);
            }

            var filterParam = new CompanyFilterChangedArgs(
                    companyName: string.Empty,
                    inn: string.Empty,
                    selectedGroups: selectedGroups,
                    showUngroupedCompanies: false);

            _eventAggregator.GetEvent<CompanyFilterChanged>().Publish(filterParam);
        }

        /// <summary>
        /// The handle add new group.
        /// </summary>
        private void HandleAddNewGroup()
        {
            var command = CommandInfo.GetInfo<string>(
                "utility:OKCommand",
                (name) =>
                {
                    CreateGroup(name);
                });

            var content = string.Empty;
            NewGroupNameInputDialog.Raise(content, command);
        }

        /// <summary>
        /// The handle delete group.
        /// </summary>
        /// <param name="groupToDelete">
        /// The group to delete.
        /// </param>
        private void HandleDeleteGroup(ICompanyGroup groupToDelete)
        {
            // This query is only checked with Any() to pick which dialog to show. DeleteGroup runs
            // its own query again when the user answers.
            var allCompaniesInDeletingGroup =
                _applicationState.CompaniesAvailableForCurrentUser.Where(
                    company => company.CompanyGroup?.Identifier == groupToDelete.Identifier);

            CommandInfo okCommand = CommandInfo.GetInfo(
                    "utility:OKCommand",
                    () =>
                    {
                        DeleteGroup(groupToDelete, true);
                    });

            // Cancel still deletes the group; it only skips archiving. Empty groups offer no
            // cancel command because there is nothing to archive.
            CommandInfo cancelCommand = CommandInfo.GetInfo(
                    "utility:CancelCommand",
                    () =>
                    {
                        DeleteGroup(groupToDelete, false);
                    });

            // A group that holds any company, archived or not, gets the dialog that lets the user
            // choose whether to archive. An empty group gets a plain confirmation.
            if (allCompaniesInDeletingGroup.Any())
            {
                ConfirmDeleteFullCompanyGroupDialog.Raise(okCommand, cancelCommand);
            }
            else
            {
                ConfirmDeleteEmptyCompanyGroupDialog.Raise(okCommand);
            }
        }

        /// <summary>
        /// The delete group.
        /// </summary>
        /// <param name="groupToDelete">
        /// The group to delete.
        /// </param>
        /// <param name="needToArchivateCompanies">
        /// The need to archivate companies.
        /// </param>
        private void DeleteGroup(ICompanyGroup groupToDelete, bool needToArchivateCompanies)
        {
            // Companies are found by matching the group's Identifier. The list is materialized
            // before the loop because the loop clears CompanyGroup, so a lazy query would find
            // nothing after the first pass.
            var companiesInDeletingGroup =
                _applicationState.CompaniesAvailableForCurrentUser.Where(
                    company => company.CompanyGroup?.Identifier == groupToDelete.Identifier)
                    .ToList();
                
                if (companiesInDeletingGroup.Any())
                {
                foreach (var company in companiesInDeletingGroup)
                {
                    // Every company is detached from the group before the group row is removed
                    // below. The save runs even when archiving was declined, so the companies stay
                    // as ungrouped records.
                    company.CompanyGroup = null;
                }

                SaveCompanyRange(companiesInDeletingGroup);

                if (needToArchivateCompanies)
                {
                    // Archiving takes in companies whose RepresentedBy points at a company in the
                    // deleted group, and then the group members themselves. Represented companies
                    // are archived first.
                    var companies =
                        _applicationState.CompaniesAvailableForCurrentUser
                            .Where(
                                c =>
                                companiesInDeletingGroup.Any(d => c.RepresentedBy?.Identifier == d.Identifier))
                            .ToList();

                    var companyToArchivateCompaniesIds = companiesInDeletingGroup.ToList();

                    IEnumerable<string> readonlyCompanies;

                    // The read-only identifiers are fetched once per deletion, not once per
                    // company. Inside the loops they are compared as strings against
                    // Identifier.ToString().
                    using (_uowService.GetReadonlyScope())
                    {
                        readonlyCompanies = _dalFacade.Repositories.CompaniesRepository.GetReadOnlyCompaniesIdentifiers();
                    }

                    foreach (var companyToArchive in companies)
                    {
                        var isCompanyReadOnly = readonlyCompanies.Any(t => t == companyToArchive.Identifier.ToString());
                        // Archiving goes through the list view model's MoveToArchive command, so
                        // the list is updated as it would be for a manual archive. This needs
                        // _companiesListViewModel to be set, which happens only after
                        // ViewCompanies has run at least once.
                        _companiesListViewModel.Commands["MoveToArchive"]
                            .Execute(new CompanyAdapter(companyToArchive, isCompanyReadOnly));
                    }

                    foreach (var companyToArchive in companyToArchivateCompaniesIds)
                    {
                        var isCompanyReadOnly = readonlyCompanies.Any(t => t == companyToArchive.Identifier.ToString());
                        _companiesListViewModel.Commands["MoveToArchive"]
                            .Execute(new CompanyAdapter(companyToArchive, isCompanyReadOnly));
                    }
                }
            }

            // The group is removed in its own scope after the company saves have been committed.
            // If this removal fails, the companies have already been detached.
            using (var scope = _uowService.GetScope())
            {
                _dalFacade.Repositories.CompanyGroupsRepository.Remove(groupToDelete);
                scope.Commit();
            }
                
            // Reloading replaces every adapter. Any name filter or checked state held by the old
            // adapters is lost unless the new adapters restore it.
            LoadGroups();

            // The company filter is reapplied using the first checked group. When no group is
            // checked, the filter is published with an empty group list.
            HandleFilterCompaniesByGroup(_companyGroupAdapters.Where(x => x.IsChecked).FirstOrDefault());

            _eventAggregator.GetEvent<CompanyGroupsChanged>().Publish(null);
        }

        /// <summary>
        /// The save company range.
        /// </summary>
        /// <param name="companiesToSave">
        /// The companies to save.
        /// </param>
        private void SaveCompanyRange(IEnumerable<ICompany> companiesToSave)
        {
            using (var scope = _uowService.GetScope())
            {
                foreach (var companyItem in companiesToSave)
                {
                    _dalFacade.Repositories.CompaniesRepository.Save(companyItem);
                }

                scope.Commit();
            }
        }

        /// <summary>
        /// The filter groups by name.
        /// </summary>
        private void FilterGroupsByName()
        {
            // An empty or whitespace filter restores the full group list from the database.
            if (FilterGroupNameTextValue.IsNullEmptyOrWhiteSpace())
            {
                LoadGroups();
            }
            else
            {
                // The filter narrows the current adapter list rather than the full set of groups.
                // Typing more characters narrows it further, but deleting characters cannot bring
                // groups back until the text is cleared and LoadGroups runs. The match ignores
                // case: for example, "Ab" matches the group "cab".
                CompanyGroupAdapters =
                    CompanyGroupAdapters.Where(
                        groupAdapter =>
                        groupAdapter.AdaptedItem.GroupName.ToLower()
                            .Contains(FilterGroupNameTextValue.ToLower()));
            }
        }

        /// <summary>
        /// The view companies.
        /// </summary>
        /// <param name="isArchive">
        /// The is archive.
        /// </param>
        private void ViewCompanies(bool isArchive)
        {
            // The filter is published with showArchive set to true and every visible group,
            // whatever isArchive is. The navigation parameter below selects archive or active
            // mode.
            _eventAggregator.GetEvent<CompanyFilterChanged>().Publish(
                    new CompanyFilterChangedArgs(
                            companyName: string.Empty,
                            inn: string.Empty,
                            selectedGroups: CompanyGroupAdapters.Select(group => group.AdaptedItem).ToList(),
                            showUngroupedCompanies: true));


            var param = new UriQuery
                            {
                                {
                                    NavigationParamsNames.IsArchiveMode,
                                    isArchive.ToString()
                                },
                            };

            _regionManager.RequestNavigate(
                "inf:CompanyDesktopRegion",
                ViewNames.CompaniesListView,
                param);

            // The list view model is looked up after navigation so that it refers to the view now
            // in the region. Other handlers in this class rely on this field.
            _companiesListViewModel =
                _regionManager.GetViewModel<ICompaniesListViewModel>(
                    "inf:CompanyDesktopRegion");

            // Group editing is only allowed on the active list. Turning it off also clears
            // IsGroupEditorMode.
            CanEnableGroupEditorMode = !isArchive;
        }

        /// <summary>
        /// The handler create new company.
        /// </summary>
        private void HandlerCreateNewCompany()
        {
            // Group editing is disabled even when the migration check then blocks navigation.
            CanEnableGroupEditorMode = false;
            if (_migrationService.NeedMigration)
            {
                InfoDialog.Raise(Text.InfoBanOnAddCompany);
                return;
            }

            _regionManager.RequestNavigate(
                "inf:CompanyDesktopRegion",
                ViewNames.CompanyCreationTypeView);
        }

        /// <summary>
        /// The subscribe events.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<MainCompanyViewEvents.SelectCompaniesPagePartEvent>()
                .Subscribe(OnSelectCompaniesPagePart);
        }

        /// <summary>
        /// The on select companies page part.
        /// </summary>
        /// <param name="arg">
        /// The arg.
        /// </param>
        private void OnSelectCompaniesPagePart(MainCompanyViewEnums.CompaniesPagePartsNames arg)
        {
            // The guard stops the setter from navigating again when the page part is already
            // selected.
            if (arg != SelectedPart)
            {
                SelectedPart = arg;
            }
        }

        /// <summary>
        /// The navigate to selected part.
        /// </summary>
        private void NavigateToSelectedPart()
        {
            switch (_selectedPart)
            {
                case MainCompanyViewEnums.CompaniesPagePartsNames.ActiveCompaniesPart:
                    ViewCompanies(false);
                    break;

                case MainCompanyViewEnums.CompaniesPagePartsNames.ArchiveCompaniesPart:
                    ViewCompanies(true);
                    break;

                case MainCompanyViewEnums.CompaniesPagePartsNames.AddCompanyPart:
                    HandlerCreateNewCompany();
                    break;
            }
        }

        /// <summary>
        /// The load groups.
        /// </summary>
        private void LoadGroups()
        {
            using (_uowService.GetScope())
            {
                _companyGroups = _dalFacade.Repositories.CompanyGroupsRepository.GetAll();

                // The count excludes archived companies and compares identifiers as strings. Each
                // adapter calls this lambda lazily, so RaiseCounter recounts against the current
                // application state.
                Func<ICompanyGroup, int> getCompaniesInGroupCountFunc =
                    group =>
                        _applicationState.CompaniesAvailableForCurrentUser.Count(
                            company =>
                            !company.IsArchive && company.CompanyGroup?.Identifier.ToString()
                            == group.Identifier.ToString());

                // ToList fixes the adapter set, so later filtering works on a stable list instead
                // of re-running the projection.
                CompanyGroupAdapters =
                    _companyGroups.Select(group => new CompanyGroupAdapter(group, () => getCompaniesInGroupCountFunc.Invoke(group))).ToList();
            }
        }

        /// <summary>
        /// The create group.
        /// </summary>
        /// <param name="groupName">
        /// The group name.
        /// </param>
        private void CreateGroup(string groupName)
        {
            // A blank name creates nothing, but the groups are still reloaded and
            // CompanyGroupsChanged is still published.
            if (!groupName.IsNullEmptyOrWhiteSpace())
            {
                // The suffix is appended again until the name is unique among the loaded adapters.
                // For example, with "A" and "A копия" already present, the new name becomes "A
                // копия копия". Only the current, possibly filtered, adapter list is checked.
                while (CompanyGroupAdapters.Any(adapter => adapter.GroupName == groupName))
                {
                    groupName = $"{groupName}{DuplicateNameSuffix}";
                }

                var groupToCreate = new CompanyGroupEntity(groupName);

                using (var scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.CompanyGroupsRepository.Add(groupToCreate);
                    scope.Commit();
                }
            }

            LoadGroups();

            _eventAggregator.GetEvent<CompanyGroupsChanged>().Publish(null);
        }

        #endregion
    }
}
