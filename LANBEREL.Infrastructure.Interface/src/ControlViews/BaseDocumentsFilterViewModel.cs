/*
 * Holds the shared fields of a documents filter panel as bindable properties and wires two
 * commands. Each command sets IsFilterAccepted and then calls the derived OnApplyFilter or
 * OnClearFilter hook, so the hook already sees the new flag.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Base view model of a documents list filter panel: it holds the filter fields and the
    /// Apply/Clear commands; the derived class builds and publishes the query.
    /// </summary>
    public abstract class BaseDocumentsFilterViewModel : WithCommandsViewModel
    {
        protected BaseDocumentsFilterViewModel(IApplicationSettingsService appSettings)
        {
            _appSettings = appSettings;
            // Order matters: the flag changes before the hook runs, so OnApplyFilter sees it as
            // true and OnClearFilter as false.
            _commands["ApplyFilter"] = new DelegateCommand(() =>
            {
                IsFilterAccepted = true;
                OnApplyFilter();
            });
            _commands["ClearFilter"] = new DelegateCommand(() =>
            {
                IsFilterAccepted = false;
                OnClearFilter();
            });
        }

        /// <summary>
        /// Each setter raises PropertyChanged even when the value did not change.
        /// </summary>
        public bool OnlyNew { get { return _onlyNew; } set { _onlyNew = value; RaisePropertyChanged(() => OnlyNew); } }

        /// <summary>
        /// The dates are stored as given; nothing here checks that FromDate is not after ToDate.
        /// </summary>
        public DateTime? FromDate { get { return _fromDate; } set { _fromDate = value; RaisePropertyChanged(() => FromDate); } }

        public DateTime? ToDate { get { return _toDate; } set { _toDate = value; RaisePropertyChanged(() => ToDate); } }

        public string Description { get { return _description; } set { _description = value; RaisePropertyChanged(() => Description); } }

        /// <summary>
        /// Null means that no status is chosen.
        /// </summary>
        public StatementStatus? SelectedStatus { get { return _selectedStatus; } set { _selectedStatus = value; RaisePropertyChanged(() => SelectedStatus); } }

        public bool IsFilterExpanded { get { return _isFilterExpanded; } set { _isFilterExpanded = value; RaisePropertyChanged(() => IsFilterExpanded); } }

        public bool IsFilterAccepted { get { return _isFilterAccepted; } set { _isFilterAccepted = value; RaisePropertyChanged(() => IsFilterAccepted); } }

        /// <summary>
        /// Resets every filter field.
        /// </summary>
        protected void ClearFilter()
        {
            // The ClearFilter command does not call this method itself; a derived OnClearFilter
            // has to, and IsFilterExpanded and IsFilterAccepted are left untouched.
            OnlyNew = false;
            FromDate = null;
            ToDate = null;
            Description = null;
            SelectedStatus = null;
        }

        protected abstract void OnApplyFilter();

        protected abstract void OnClearFilter();

        /// <summary>
        /// Not read here; kept for derived classes.
        /// </summary>
        protected readonly IApplicationSettingsService _appSettings;
        private bool _onlyNew;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        private string _description;
        private StatementStatus? _selectedStatus;
        private bool _isFilterExpanded;
        private bool _isFilterAccepted;
    }
}
