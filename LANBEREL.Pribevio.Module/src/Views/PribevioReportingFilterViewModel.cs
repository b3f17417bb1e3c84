/*
 * Builds the reporting-list query for the fund module and publishes it as
 * ReportingFilterChangedEvent. Outside filter changes arrive through ChangedDocumentsFilterEvent.
 * Each one replaces the shared _query with a fresh query holding the statuses, companies,
 * identifier and the viewed and archive flags, and publishes it at once. Apply and clear call
 * FilterQuery, which writes the locally edited dates, year, period, description and only-new flag
 * onto that same object. This way the outside criteria survive local edits.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.DateTimeExtensions;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Turns the reporting filter the user edits into a ReportingInformationQueryParam for the fund
    /// module and publishes it as ReportingFilterChangedEvent for the list to reload.
    /// </summary>
    internal class PribevioReportingFilterViewModel : BaseDocumentFilterWithoutMaling, IPribevioReportingFilterViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Shared by both paths and published as the same instance each time.
        /// </summary>
        private ReportingInformationQueryParam _query = new ReportingInformationQueryParam();

        public PribevioReportingFilterViewModel(IEventAggregator eventAggregator, IReportingPeriodSet reportingPeriodSet, IApplicationSettingsService appSettings)
            : base(appSettings)
        {
            _eventAggregator = eventAggregator;
            Periods = reportingPeriodSet.AllPeriods;
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Subscribe(HandleDocumentsFilterChangedEvent);
        }

        protected override void OnApplyFilter()
        {
            _eventAggregator.GetEvent<ReportingFilterChangedEvent>().Publish(FilterQuery());
        }

        protected override void OnClearFilter()
        {
            ClearFilter();
            _eventAggregator.GetEvent<ReportingFilterChangedEvent>().Publish(FilterQuery());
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
            // Navigating here clears the local filter and collapses it, but publishes no query.
            ClearFilter();
            IsFilterExpanded = false;
        }

        internal void HandleDocumentsFilterChangedEvent(IReportingFilter arg)
        {
            if (arg == null)
                return;
            // Every outside filter change starts a new query.
            _query = new ReportingInformationQueryParam();
            _query.Statuses = arg.States;
            // When no companies are given, ForCompanies is left as the fresh query has it.
            if (arg.Companies != null)
            {
                _query.ForCompanies = arg.Companies;
            }
            _query.ForModules = new List<ModuleType> { ModuleType.Pribevio };
            _query.Identifier = arg.DocumentIdentifier;
            _query.Viewed = arg.Viewed;
            _query.ShowArchived = arg.ShowArchived;
            // Published without the local dates, period or description; those are written on the
            // next apply or clear.
            _eventAggregator.GetEvent<ReportingFilterChangedEvent>().Publish(_query);
        }

        internal ReportingInformationQueryParam FilterQuery()
        {
            _query.StartDate = FromDate;
            _query.EndDate = ToDate.HasValue ? ToDate.Value.ToEndDay() : (System.DateTime?)null;
            _query.Year = SelectedYear;
            _query.ReportingPeriod = SelectedPeriod;
            _query.Description = Description;
            // Set here too, because a query that was never replaced by an outside change would
            // otherwise carry no module restriction.
            _query.ForModules = new List<ModuleType> { ModuleType.Pribevio };
            // This only ever forces Viewed to false. Unchecking OnlyNew does not restore it, so
            // Viewed stays false on this object until an outside change builds a new query.
            if (OnlyNew)
            {
                _query.Viewed = false;
            }
            return _query;
        }
    }
}
