/*
 * Holds the fields of a documents filter panel as bindable properties: a comment, year, reporting
 * period, region and two hide flags. It also wires ApplyFilter and ClearFilter commands that set
 * IsFilterAccepted before calling the derived hook. Regions come from the RegionCode.xml
 * dictionary, fetched once in the constructor, while the derived class supplies periods through
 * Periods. Whether the panel shows expanded also depends on an application setting read on every
 * get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Base view model of a documents filter panel with a comment and a region: it holds the
    /// filter fields and the ApplyFilter/ClearFilter commands; the derived class builds and
    /// publishes the query.
    /// </summary>
    public abstract class FilterCommentAndRegionViewModel : WithCommandsViewModel, IFilterCommentAndRegionViewModel
    {
        protected readonly IApplicationSettingsService _appSettings;
        private readonly IXmlDictionary _regionsDictionary;
        private bool _onlyNew;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        private string _description;
        private string _comment;
        private StatementStatus _selectedStatus;
        private int? _selectedYear;
        private IReportingPeriod _selectedPeriod;
        /// <summary>
        /// Starts empty rather than null so a list bound to Periods has something to enumerate
        /// before the derived class fills it.
        /// </summary>
        private IEnumerable<IReportingPeriod> _periods = Enumerable.Empty<IReportingPeriod>();
        private IDictionaryBaseEntry _selectedRegion;
        private bool _isNotShowDirty;
        private bool _isNotShowMailing;
        private bool _isFilterExpanded;
        private bool _isFilterAccepted;

        protected FilterCommentAndRegionViewModel(ISerializableDictionaryService dictionariesService, IApplicationSettingsService appSettings)
        {
            _appSettings = appSettings;
            // The dictionary is fetched once, when the view model is built, and kept for
            // RegionsCollection.
            _regionsDictionary = dictionariesService.GetDictionaryByName("RegionCode.xml");
            // The flag changes before the hook runs, so OnApplyFilter and OnClearFilter see the
            // new value.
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

        public bool OnlyNew { get { return _onlyNew; } set { _onlyNew = value; RaisePropertyChanged(() => OnlyNew); } }

        public DateTime? FromDate { get { return _fromDate; } set { _fromDate = value; RaisePropertyChanged(() => FromDate); } }

        public DateTime? ToDate { get { return _toDate; } set { _toDate = value; RaisePropertyChanged(() => ToDate); } }

        public string Description { get { return _description; } set { _description = value; RaisePropertyChanged(() => Description); } }

        public string Comment { get { return _comment; } set { _comment = value; RaisePropertyChanged(() => Comment); } }

        /// <summary>
        /// Not nullable; ClearFilter resets it to StatementStatus.None.
        /// </summary>
        public StatementStatus SelectedStatus { get { return _selectedStatus; } set { _selectedStatus = value; RaisePropertyChanged(() => SelectedStatus); } }

        public int? SelectedYear { get { return _selectedYear; } set { _selectedYear = value; RaisePropertyChanged(() => SelectedYear); } }

        public IReportingPeriod SelectedPeriod { get { return _selectedPeriod; } set { _selectedPeriod = value; RaisePropertyChanged(() => SelectedPeriod); } }

        /// <summary>
        /// Setting a new list leaves SelectedPeriod as it is.
        /// </summary>
        public IEnumerable<IReportingPeriod> Periods { get { return _periods; } set { _periods = value; RaisePropertyChanged(() => Periods); } }

        public IEnumerable<IDictionaryBaseEntry> RegionsCollection
        {
            // Returns the dictionary's Childs on each get; no PropertyChanged is raised for it.
            get { return _regionsDictionary.Childs; }
        }

        public IDictionaryBaseEntry SelectedRegion { get { return _selectedRegion; } set { _selectedRegion = value; RaisePropertyChanged(() => SelectedRegion); } }

        public bool IsNotShowDirty { get { return _isNotShowDirty; } set { _isNotShowDirty = value; RaisePropertyChanged(() => IsNotShowDirty); } }

        public bool IsNotShowMailing { get { return _isNotShowMailing; } set { _isNotShowMailing = value; RaisePropertyChanged(() => IsNotShowMailing); } }

        /// <summary>
        /// The panel stays expanded while folding of filters is turned off (inf:DisableFilterFolding).
        /// </summary>
        public bool IsFilterExpanded { get { return _isFilterExpanded || _appSettings.GetSetting<bool>(SettingsNames.DisableFilterFolding); } set { _isFilterExpanded = value; RaisePropertyChanged(() => IsFilterExpanded); } }

        /// <summary>
        /// Set by the commands; ClearFilter leaves it and IsFilterExpanded untouched.
        /// </summary>
        public bool IsFilterAccepted { get { return _isFilterAccepted; } set { _isFilterAccepted = value; RaisePropertyChanged(() => IsFilterAccepted); } }

        /// <summary>
        /// Resets every filter field of this panel.
        /// </summary>
        protected virtual void ClearFilter()
        {
            // Virtual so a derived panel can also reset its own fields; Periods is not reset, and
            // the ClearFilter command does not call this itself.
            OnlyNew = false;
            FromDate = null;
            ToDate = null;
            Description = null;
            Comment = null;
            // The status is not nullable, so None serves as its cleared value.
            SelectedStatus = StatementStatus.None;
            SelectedYear = null;
            SelectedPeriod = null;
            SelectedRegion = null;
            IsNotShowDirty = false;
            IsNotShowMailing = false;
        }

        protected abstract void OnApplyFilter();

        protected abstract void OnClearFilter();
    }
}
