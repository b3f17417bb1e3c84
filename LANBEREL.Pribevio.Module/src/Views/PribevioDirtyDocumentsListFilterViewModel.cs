/*
 * Sits between the tree of connections and the drafts list. A tree change stores its connections
 * and, when it carries one, its query, then is passed on unchanged. Applying the filter copies the
 * user's fields into the stored query and publishes it with the same connections. Clearing resets
 * the fields and publishes the stored query alone. Navigating to the view resets the fields and
 * collapses the filter panel.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Combines the tree selection with the user's date, period, year and description filters and
    /// republishes the result for the drafts list.
    /// </summary>
    internal class PribevioDirtyDocumentsListFilterViewModel : BaseDocumentFilterWithoutMaling, IPribevioDirtyDocumentsListFilterViewModel
    {
        private readonly PribevioDirtyDocumentsFilterChangedEvent _filterDirtyChangedEvent;
        private IEnumerable<IConnection> _connections;
        /// <summary>
        /// The query last sent by the tree; it is the base that the user's filters are added to.
        /// </summary>
        private PribevioDocumentQueryParam _cacheQuery;

        public PribevioDirtyDocumentsListFilterViewModel(IReportingPeriodSet reportingPeriodSet, IEventAggregator eventAggregator,
            IApplicationSettingsService appSettings) : base(appSettings)
        {
            _filterDirtyChangedEvent = eventAggregator.GetEvent<PribevioDirtyDocumentsFilterChangedEvent>();
            eventAggregator.GetEvent<PribevioDirtyTreeFilterChangedEvent>().Subscribe(OnTreeFilterChanged);
            Periods = reportingPeriodSet.AllPeriods;
        }

        internal void OnTreeFilterChanged(PribevioDirtyFilterChangedArg arg)
        {
            _connections = arg.Connections;
            // Without a query filter the previously cached query is kept.
            if (arg.QueryFilter.HasValue)
                _cacheQuery = arg.QueryFilter.Value;
            // The tree's own arg goes out as is, so the user's fields are not applied until the
            // filter is applied again.
            _filterDirtyChangedEvent.Publish(arg);
        }

        protected override void OnApplyFilter()
        {
            _filterDirtyChangedEvent.Publish(new PribevioDirtyFilterChangedArg(_connections, FillQuery(_cacheQuery)));
        }

        protected override void OnClearFilter()
        {
            ClearFilter();
            // After clearing, only the tree's query is published, with no user fields in it.
            _filterDirtyChangedEvent.Publish(new PribevioDirtyFilterChangedArg(_connections, _cacheQuery));
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism reuses this instance on every navigation instead of creating a
            // new one.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            ClearFilter();
            IsFilterExpanded = false;
        }

        internal PribevioDocumentQueryParam FillQuery(PribevioDocumentQueryParam query)
        {
            // Each field is written only when the user set it; otherwise the query keeps what the
            // tree gave. An empty description sets nothing.
            if (OnlyNew)
                query.Viewed = false;
            if (FromDate.HasValue)
                query.CreatedAfterDate = FromDate.Value;
            // The end of the given day is used so documents of the whole last day are included.
            if (ToDate.HasValue)
                query.CreatedBeforeDate = ToDate.Value.ToEndDay();
            if (SelectedPeriod.IsNotNull())
                query.Period = SelectedPeriod;
            if (SelectedYear.HasValue)
                query.Year = SelectedYear.Value;
            if (!string.IsNullOrEmpty(Description))
                query.Description = Description;
            return query;
        }
    }
}
