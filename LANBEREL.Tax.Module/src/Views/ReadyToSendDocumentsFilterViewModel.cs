/*
 * Combines a tree selection with the user's filter fields into a document query for the
 * ready-to-send list, and publishes the result. A tree-change event supplies the connection and
 * the base query, which are cached and relayed unchanged. Applying the filter writes the user's
 * criteria onto the cached query and publishes it. Clearing resets the fields and publishes the
 * cached query as it is. Each navigation to the view clears the filter and collapses it.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Tax.Module.Views
{
	internal class ReadyToSendDocumentsFilterViewModel : FilterCommentAndRegionViewModel, 
		IReadyToSendDocumentsFilterViewModel, 
		INavigationAware
	{
		#region Поля

		/// <summary>
		/// Used both to relay tree changes and to publish this view's own apply and clear results.
		/// </summary>
		private readonly ReadyToSendDocumentsFilterChangedEvent _readyToSendDocumentsFilterEvent;

		/// <summary>
		/// Until the first tree event arrives, this field is null and _cacheQuery holds its default
		/// value.
		/// </summary>
		private IConnection _connection;
		private TaxDocumentQueryParam _cacheQuery;

		/// <summary>
		/// Договор отчетного периода.
		/// </summary>
		private readonly IReportingPeriodSet _reportingPeriodSet;

		#endregion Поля

		#region Конструктор

		public ReadyToSendDocumentsFilterViewModel(IReportingPeriodSet reportingPeriodSet,
			IEventAggregator eventAggregator, ITaxDalFacade dalFacade, ISerializableDictionaryService dictionariesService, 
			IApplicationSettingsService appSettings): base (dictionariesService, appSettings)
		{
			_reportingPeriodSet = reportingPeriodSet;
			_readyToSendDocumentsFilterEvent = eventAggregator.GetEvent<ReadyToSendDocumentsFilterChangedEvent>();
			// The handler republishes tree changes, so subscribers need only listen to the filter
			// event.
			eventAggregator.GetEvent<ReadyToSendDocumentsTreeFilterChangedEvent>().Subscribe(OnTreeFilterChanged);
			InitPeriods();
		}

		#endregion Конструктор

		#region Методы

		private void OnTreeFilterChanged(ReadyToSendDocumentsFilterChangedArg arg)
		{
			_connection = arg.Connection;

			// An event without a query keeps the earlier cached query, but the connection is
			// replaced in every case.
			if(arg.QueryFilter.HasValue)
			{
				_cacheQuery = arg.QueryFilter.Value;
			}

			_readyToSendDocumentsFilterEvent.Publish(arg);
		}

		protected override void OnApplyFilter()
		{
			PublishFilterChanged(FillQuery(_cacheQuery));
		}

		protected override void OnClearFilter()
		{
			ClearFilter();
			// Publishing the bare cached query removes the user's criteria but keeps the tree
			// selection.
			PublishFilterChanged(_cacheQuery);
		}

		private void InitPeriods()
		{
			Periods = _reportingPeriodSet.AllPeriods;
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Returning true makes Prism reuse this instance for every navigation request.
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

		#endregion Методы

		#region Интерфейс IReadyToSendDocumentsFilterViewModel

		private void PublishFilterChanged(TaxDocumentQueryParam query)
		{
			_readyToSendDocumentsFilterEvent.Publish(new ReadyToSendDocumentsFilterChangedArg(_connection, query));
		}

		private TaxDocumentQueryParam FillQuery(TaxDocumentQueryParam query)
		{
			TaxDocumentQueryParam runQuery = query;

			// Only criteria that are set are written. For example, FromDate set and ToDate null
			// adds only a GreaterThan restriction.
			if(OnlyNew)
			{
				runQuery.Viewed = false;
			}

			if(FromDate != null)
			{
				runQuery.CreationDateRestrictions.Add(LANBEREL.Repository.Enums.Relation.GreaterThan, FromDate.Value);
			}

			if(ToDate != null)
			{
				// ToEndDay moves the upper bound to the end of the chosen day.
				runQuery.CreationDateRestrictions.Add(LANBEREL.Repository.Enums.Relation.LessThan, ToDate.Value.ToEndDay());
			}

			if(SelectedPeriod.IsNotNull())
			{
				runQuery.PeriodCodes = new[] { SelectedPeriod.PeriodCode };
			}

			if(SelectedYear != null)
			{
				runQuery.Year = SelectedYear.Value;
			}

			if(!string.IsNullOrEmpty(Description))
			{
				runQuery.Description = Description;
			}

			if(!string.IsNullOrEmpty(Comment))
			{
				runQuery.Comment = Comment;
			}
			
			if(SelectedRegion != null)
			{
				runQuery.RegionCode = SelectedRegion.Key;
			}

			return runQuery;
		}

		#endregion
	}
}
