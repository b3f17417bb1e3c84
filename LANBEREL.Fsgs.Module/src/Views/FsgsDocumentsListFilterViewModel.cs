/*
 * Narrows the exchange query sent by the navigation tree with the panel's period, year, date
 * range, description, comment and region, and publishes the result as
 * FsgsDocumentsFilterChangedEvent. Each tree change is stored in _treeFilter and passed on
 * unchanged at once; the panel's fields are merged in only when the filter is applied, and
 * clearing republishes the stored tree filter as it came. Applying and clearing do nothing until a
 * tree filter has arrived, and applying also needs that filter to carry an exchanges query.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.LogicLayer.ReportingPeriod;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Filter panel of the exchanges list: takes the query the tree sends, narrows it by the
    /// panel's fields and hands it to the list.
    /// </summary>
    internal class FsgsDocumentsListFilterViewModel : FilterCommentAndRegionWithoutMalingViewModel, IFsgsDocumentsListFilterViewModel
    {
        private readonly FsgsDocumentsFilterChangedEvent _filterChangedEvent;
        /// <summary>
        /// Last argument from the tree; its navigation path, company and extended-info flag are
        /// copied into every filter this panel publishes.
        /// </summary>
        private CompoundSpecificationFilterArg _treeFilter;

        public FsgsDocumentsListFilterViewModel(
            IReportingPeriodSet reportingPeriodSet,
            IEventAggregator eventAggregator,
            ISerializableDictionaryService dictionariesService,
            IApplicationSettingsService appSettings)
            : base(dictionariesService, appSettings)
        {
            _filterChangedEvent = eventAggregator.GetEvent<FsgsDocumentsFilterChangedEvent>();
            eventAggregator.GetEvent<NavigationTreeChangedFilter>().Subscribe(OnTreeFilterChanged);
            Periods = reportingPeriodSet.AllPeriods;
        }

        private void OnTreeFilterChanged(CompoundSpecificationFilterArg arg)
        {
            _treeFilter = arg;
            _filterChangedEvent.Publish(arg);
        }

        protected override void OnApplyFilter()
        {
            if (_treeFilter == null || !_treeFilter.ContainsExchangesQuery)
                return;
            PublishFilterChanged(FillQuery(_treeFilter.ExchangesQuery.Value));
        }

        protected override void OnClearFilter()
        {
            ClearFilter();
            if (_treeFilter != null)
                _filterChangedEvent.Publish(_treeFilter);
        }

        #region INavigationAware members

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each navigation to this view empties the panel's fields and collapses it, but
            // _treeFilter is kept, so the next apply still has a query to narrow.
            ClearFilter();
            IsFilterExpanded = false;
        }

        #endregion

        private void PublishFilterChanged(FsgsExchangeQueryParam query)
        {
            _filterChangedEvent.Publish(new CompoundSpecificationFilterArg(query, _treeFilter.NavigationPath, _treeFilter.Company, _treeFilter.NeedExtendedInfo));
        }

        private FsgsExchangeQueryParam FillQuery(FsgsExchangeQueryParam query)
        {
            var qry = query;

            if (SelectedPeriod.IsNotNull())
                qry.PeriodCode = SelectedPeriod.PeriodCode;

            // A chosen year sets the whole calendar year, from 1 January to 31 December passed
            // through ToEndDay; FromDate and ToDate are checked after it and override either
            // bound. With year Y and only ToDate set, the range runs from 1 January of Y to ToDate
            // passed through ToEndDay.
            if (SelectedYear != null)
            {
                qry.CreatedAfterDate = new DateTime((int)SelectedYear, 1, 1);
                qry.CreatedBeforeDate = new DateTime((int)SelectedYear, 12, 31).ToEndDay();
            }

            if (FromDate != null) qry.CreatedAfterDate = FromDate;
            if (ToDate != null) qry.CreatedBeforeDate = ToDate.Value.ToEndDay();

            // Empty text fields do not overwrite anything, so the query keeps whatever Description
            // and Comment it already held.
            if (!string.IsNullOrEmpty(Description))
                qry.Description = Description;

            if (!string.IsNullOrEmpty(Comment))
                qry.Comment = Comment;

            if (SelectedRegion != null) qry.RegionCode = SelectedRegion.Key;

            return qry;
        }
    }
}
