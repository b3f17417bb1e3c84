/*
 * Holds the fields of a document filter panel and its two commands, leaving the building and
 * publishing of the query to derived classes. ApplyFilter marks the filter as accepted, and
 * ClearFilter marks it as not accepted, before calling the derived handler, so the handler already
 * sees the new flag. Every property raises PropertyChanged on each set, even when the value does
 * not change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Базовая модель панели фильтра документов (без признака рассылок): хранит поля фильтра и
    /// команды ApplyFilter/ClearFilter; запрос строит и публикует производный класс.
    /// </summary>
    internal abstract class BaseDocumentFilterWithoutMaling : WithCommandsViewModel
    {
        /// <summary>
        /// Kept for derived filters; this class does not read it.
        /// </summary>
        protected readonly IApplicationSettingsService _appSettings;
        private bool _onlyNew;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        private string _description;
        private StatementStatus _selectedStatus;
        private int? _selectedYear;
        private IReportingPeriod _selectedPeriod;
        /// <summary>
        /// Starts empty rather than null, so a bound list has something to show before periods are
        /// loaded.
        /// </summary>
        private IEnumerable<IReportingPeriod> _periods = Enumerable.Empty<IReportingPeriod>();
        private bool _isNotShowDirty;
        private bool _isFilterExpanded;
        private bool _isFilterAccepted;

        protected BaseDocumentFilterWithoutMaling(IApplicationSettingsService appSettings)
        {
            _appSettings = appSettings;
            _commands["ApplyFilter"] = new DelegateCommand(() =>
            {
                IsFilterAccepted = true;
                OnApplyFilter();
            });
            // The ClearFilter command only resets the accepted flag and calls OnClearFilter; it
            // does not call the ClearFilter method itself, so resetting the fields is up to the
            // derived handler.
            _commands["ClearFilter"] = new DelegateCommand(() =>
            {
                IsFilterAccepted = false;
                OnClearFilter();
            });
        }

        public bool OnlyNew { get { return _onlyNew; } set { _onlyNew = value; RaisePropertyChanged(() => OnlyNew); } }

        public DateTime? FromDate { get { return _fromDate; } set { _fromDate = value; RaisePropertyChanged(() => FromDate); } }

        public DateTime? ToDate { get { return _toDate; } set { _toDate = value; RaisePropertyChanged(() => ToDate); } }

        public string Description { get { return _description; } set { _description = value; RaisePropertyChanged(() => Description); } }

        public StatementStatus SelectedStatus { get { return _selectedStatus; } set { _selectedStatus = value; RaisePropertyChanged(() => SelectedStatus); } }

        public int? SelectedYear { get { return _selectedYear; } set { _selectedYear = value; RaisePropertyChanged(() => SelectedYear); } }

        public IReportingPeriod SelectedPeriod { get { return _selectedPeriod; } set { _selectedPeriod = value; RaisePropertyChanged(() => SelectedPeriod); } }

        public IEnumerable<IReportingPeriod> Periods { get { return _periods; } set { _periods = value; RaisePropertyChanged(() => Periods); } }

        public bool IsNotShowDirty { get { return _isNotShowDirty; } set { _isNotShowDirty = value; RaisePropertyChanged(() => IsNotShowDirty); } }

        public bool IsFilterExpanded { get { return _isFilterExpanded; } set { _isFilterExpanded = value; RaisePropertyChanged(() => IsFilterExpanded); } }

        public bool IsFilterAccepted { get { return _isFilterAccepted; } set { _isFilterAccepted = value; RaisePropertyChanged(() => IsFilterAccepted); } }

        /// <summary>
        /// Сбрасывает все поля фильтра.
        /// </summary>
        protected virtual void ClearFilter()
        {
            OnlyNew = false;
            FromDate = null;
            ToDate = null;
            Description = null;
            // StatementStatus.None, not null, is the reset value for the status.
            SelectedStatus = StatementStatus.None;
            SelectedYear = null;
            SelectedPeriod = null;
            IsNotShowDirty = false;
        }

        protected abstract void OnApplyFilter();

        protected abstract void OnClearFilter();
    }

    /// <summary>
    /// Базовая модель панели фильтра черновиков.
    /// </summary>
    internal abstract class BaseDocumentFilterWithoutAll : BaseDocumentFilterWithoutMaling
    {
        /// <summary>
        /// Adds nothing to its base; it only forwards the settings service.
        /// </summary>
        protected BaseDocumentFilterWithoutAll(IApplicationSettingsService appSettings)
            : base(appSettings)
        {
        }
    }
}
