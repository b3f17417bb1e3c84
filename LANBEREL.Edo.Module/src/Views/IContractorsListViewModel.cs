/*
 * Defines the contractor list. Filters work by name, Inn and group text, by archived, active and
 * ungrouped flags, and by group filter adapters. The list can also move contractors to a target
 * group, and it has dialog requests for choosing, naming a new group and confirming deletions.
 * Deleting a full group and deleting an empty group have separate confirmation dialogs. Column
 * flags control whether name, Inn and group name are shown.
 */
namespace LANBEREL.Edo.Module.Views
{
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public interface IContractorsListViewModel: IDelayBusyViewModel, IWithCommandsViewModel, IFilterViewModel
    {
        CanCloseUserDialogRequestt DialogRequest { get; }
        CanCloseUserDialogRequestt ChooseDialogRequest { get; }
        UserDialogRequest NewGroupNameInputDialog { get; }
        UserDialogRequest ConfirmDeleteFullContractorsGroupDialog { get; }
        UserDialogRequest ConfirmDeleteEmptyContractorsGroupDialog { get; }
        UserDialogRequest ConfirmDeleteRequest { get; }
        bool IsGroupEditorMode { get; }
        bool IsShownOnlyActiveContractors { get; }
        bool IsShownOnlyArchivedContractors { get; }
        /// <summary>
        /// Settable, unlike the active-only and archived-only state flags above it.
        /// </summary>
        bool IsSelectedAllContractors { get; set; }
        string ContractorNameFilterValue { get; set; }
        string InnFilterValue { get; set; }
        string FilterGroupNameTextValue { get; set; }
        bool ShowArchivedFilterValue { get; set; }
        bool ShowActiveFilterValue { get; set; }
        bool ShowUngroupedFilterValue { get; set; }
        IEnumerable<GroupFilterAdapter> GroupFilterAdapters { get; }
        ObservableCollection<IContractorAdapter> ContractorAdapters { get; }
        IEnumerable<GroupAdapter> GroupAdapters { get; }
        GroupAdapter SelectedTargetGroup { get; set; }
        bool IsShowContractorsSettings { get; set; }
        bool IsShowContarctorName { get; set; }
        bool IsShowContractorInn { get; set; }
        bool IsShowContractorGroupName { get; set; }
    }
}
