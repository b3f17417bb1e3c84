/*
 * Filter panel that sits between the dirty documents tree and the document list. Tree filter
 * changes arrive by event. Their connections, query and navigation path are cached, and the arg is
 * republished unchanged to the list. Applying copies the panel's fields onto a copy of the cached
 * query and republishes it. Clearing resets the fields and republishes the cached query as the
 * tree sent it.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.Prism;

namespace LANBEREL.Pfr.Module.Views
{
	internal class PfrDirtyDocumentsListFilterViewModel : BaseDocumentFilterWithoutAll, IPfrDirtyDocumentsListFilterViewModel
	{
		private IReportingPeriodSet _reportingPeriodSet;

		private PfrDirtyDocumentsFilterChangedEvent _filterDirtyChangedEvent;

		private List<IConnection> _connections;

		private PfrExchangeQueryParam _cacheQuery;

		private string _navigationPath;

		public PfrDirtyDocumentsListFilterViewModel(IReportingPeriodSet reportingPeriodSet,
			IEventAggregator eventAggregator,
			IPfrDalFacade dalFacade,
			IApplicationSettingsService appSettings) : base(appSettings)
		{
			_reportingPeriodSet = reportingPeriodSet;
			_filterDirtyChangedEvent = eventAggregator.GetEvent<PfrDirtyDocumentsFilterChangedEvent>();
			eventAggregator.GetEvent<PfrDirtyTreeFilterChangedEvent>().Subscribe(OnTreeFilterChanged);

			InitPeriods();
		}

		private void OnTreeFilterChanged(PfrDirtyFilterChangedArg arg)
		{
			// Before any tree event, connections and path are null and the query is its default
			// value, and that is what Apply or Clear would publish.
			_connections = arg.Connections;
			
			// When the tree sends no query, the earlier cached one is kept, while connections and
			// path are always replaced.
			if (arg.QueryFilter.HasValue)
				_cacheQuery = arg.QueryFilter.Value;

			_navigationPath = arg.NavigationPath;

			// Forwarded as is, so the list follows the tree without the panel's own fields
			// applied.
			_filterDirtyChangedEvent.Publish(arg);
		}

		protected override void OnApplyFilter()
		{
			PublishFilterChanged(FillQuery(_cacheQuery));
		}

		protected override void OnClearFilter()
		{
			ClearFilter();
			PublishFilterChanged(_cacheQuery);
		}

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
			// Each arrival resets the panel's fields and collapses it, but publishes nothing.
			this.ClearFilter();
			IsFilterExpanded = false;
		}

		private void PublishFilterChanged(PfrExchangeQueryParam queryFilter)
		{
			_filterDirtyChangedEvent.Publish(new PfrDirtyFilterChangedArg(_connections, queryFilter, _navigationPath));
		}

		private PfrExchangeQueryParam FillQuery(PfrExchangeQueryParam arg)
		{
				// The query is a value type, since it comes out of a Nullable. This is therefore a
				// copy, and the edits below leave _cacheQuery untouched for OnClearFilter.
				var query = arg;
				if (OnlyNew)
				{
					query.Viewed = false;
				}

				if (FromDate.HasValue)
				{
					query.StartAfterDate = FromDate.Value;
				}

				if (ToDate.HasValue)
				{
					// The upper bound passes through ToEndDay, while the lower bound is used as
					// entered.
					query.StartBeforeDate = ToDate.Value.ToEndDay();
				}

				if (SelectedPeriod.IsNotNull())
				{
					query.Period = SelectedPeriod;
				}

				if (SelectedYear.HasValue)
				{
					query.Year = SelectedYear.Value;
				}

				if (!string.IsNullOrEmpty(Description))
				{
					query.Description = Description;
				}

				return query;
		}
	}
}
