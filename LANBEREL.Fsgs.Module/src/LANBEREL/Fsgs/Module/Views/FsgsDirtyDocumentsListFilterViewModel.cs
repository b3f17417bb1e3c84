/*
 * Filter panel for the draft documents list that sits between the tree filter and the list. Events
 * from the tree set the cached connections, navigation path and base query, and each such event is
 * republished unchanged as a documents-filter event. Applying the filter copies the cached base
 * query and overlays the panel's fields; clearing resets the panel and republishes the cached
 * query as it stands. Periods are loaded once at construction, and each navigation to the panel
 * clears the filter and collapses it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingPeriod;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;


namespace LANBEREL.Fsgs.Module.Views
{
    internal class FsgsDirtyDocumentsListFilterViewModel : FilterCommentAndRegionWithoutAllViewModel, IFsgsDirtyDocumentsListFilterViewModel
    {
        private readonly IReportingPeriodSet _reportingPeriodSet;
        private readonly FsgsDirtyDocumentsFilterChangedEvent _filterDirtyChangedEvent;
        private List<IConnection> _connections;
        private FsgsDocumentQueryParam _cacheQuery;
        private string _navigationPath;

        public FsgsDirtyDocumentsListFilterViewModel(
            IReportingPeriodSet reportingPeriodSet,
            IEventAggregator eventAggregator,
            IFsgsDalFacade dalFacade,
            ISerializableDictionaryService dictionariesService,
            IApplicationSettingsService appSettings)
            : base(dictionariesService, appSettings)
        {
            _reportingPeriodSet = reportingPeriodSet;
            _filterDirtyChangedEvent = eventAggregator.GetEvent<FsgsDirtyDocumentsFilterChangedEvent>();
            // The panel has to exist before the tree publishes, otherwise it holds no connections
            // or base query; until the first tree event, _cacheQuery is the default value.
            eventAggregator.GetEvent<FsgsDirtyTreeFilterChangedEvent>().Subscribe(OnTreeFilterChanged);

            InitPeriods();
        }

        /// <summary>
        /// Connections and path are always replaced, but the cached query is kept when the event
        /// carries no query, so an earlier base query survives a tree change without one.
        /// </summary>
        private void OnTreeFilterChanged(FsgsDirtyFilterChangedArg arg)
        {
            _connections = arg.Connections;
            _navigationPath = arg.NavigationPath;
            if (arg.DocumentsQuery != null)
                _cacheQuery = arg.DocumentsQuery.Value;
            // The tree's argument is forwarded as is, so the list reacts to a tree change without
            // the panel's own fields applied.
            _filterDirtyChangedEvent.Publish(arg);
        }

        /// <summary>
        /// The panel fields are layered over the tree's base query; the cached query itself is left
        /// untouched.
        /// </summary>
        protected override void OnApplyFilter()
        {
            PublishFilterChanged(FillQuery(_cacheQuery));
        }

        protected override void OnClearFilter()
        {
            ClearFilter();
            // After ClearFilter the list receives the tree's base query with no panel conditions.
            PublishFilterChanged(_cacheQuery);
        }

        #region INavigationAware members

        private void InitPeriods()
        {
            Periods = _reportingPeriodSet.AllPeriods;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Every navigation to the panel starts from an empty filter, so values from a previous
            // visit are not applied.
            ClearFilter();

            //по-умолчанию фильтр схлопнут
            IsFilterExpanded = false;
        }

        #endregion

        private void PublishFilterChanged(FsgsDocumentQueryParam query)
        {
            _filterDirtyChangedEvent.Publish(new FsgsDirtyFilterChangedArg(_connections, query, _navigationPath));
        }

        /// <summary>
        /// DocumentsQuery is read through .Value, so the query type is a struct and qry is a copy;
        /// editing it does not change _cacheQuery.
        /// </summary>
        private FsgsDocumentQueryParam FillQuery(FsgsDocumentQueryParam query)
        {
            var qry = query;

            if (SelectedPeriod.IsNotNull())
                qry.PeriodCode = SelectedPeriod.PeriodCode;

            // Choosing year Y sets the range from 1 January Y to 31 December Y, the upper bound
            // moved through ToEndDay.
            if (SelectedYear != null)
            {
                qry.CreatedAfterDate = new DateTime((int)SelectedYear, 1, 1);
                qry.CreatedBeforeDate = new DateTime((int)SelectedYear, 12, 31).ToEndDay();
            }

            // These run after the year, so an explicit From or To date replaces the matching year
            // bound; for example a year plus only FromDate keeps the year's end as the upper
            // bound.
            if (FromDate != null) qry.CreatedAfterDate = FromDate;
            if (ToDate != null) qry.CreatedBeforeDate = ToDate.Value.ToEndDay();

            // Empty text fields leave whatever the base query already holds instead of clearing
            // it.
            if (!string.IsNullOrEmpty(Description))
                qry.Description = Description;

            if (!string.IsNullOrEmpty(Comment))
                qry.Comment = Comment;

            if (SelectedRegion != null) qry.RegionCode = SelectedRegion.Key;

            return qry;
        }
    }
}
