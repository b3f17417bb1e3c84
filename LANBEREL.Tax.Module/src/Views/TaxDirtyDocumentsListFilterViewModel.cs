/*
 * View model for the filter panel over the list of dirty tax documents, plus the view that hosts
 * that list. It listens for tree filter changes, keeps the connection and base query they carry,
 * and passes each change on as a documents filter event. Applying the filter copies the panel's
 * fields into the cached base query and publishes the result. Clearing resets the panel and
 * publishes the cached query as it stands.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Tax.Module.Views
{
    internal class TaxDirtyDocumentsListFilterViewModel
        : FilterCommentAndRegionWithoutAllViewModel, ITaxDirtyDocumentsListFilterViewModel, INavigationAware
    {
        private readonly TaxDirtyDocumentsFilterChangedEvent _filterDirtyChangedEvent;
        /// <summary>
        /// Null until the first tree filter event arrives, and published with every filter change.
        /// </summary>
        private IConnection _connection;
        /// <summary>
        /// Base query from the tree. Because QueryFilter is a Nullable of it, this is a value type,
        /// so FillQuery works on a copy. Its scalar fields stay as the tree set them.
        /// </summary>
        private TaxDocumentQueryParam _cacheQuery;
        private readonly IReportingPeriodSet _reportingPeriodSet;

        public TaxDirtyDocumentsListFilterViewModel(
            IReportingPeriodSet reportingPeriodSet,
            IEventAggregator eventAggregator,
            ITaxDalFacade dalFacade,
            ISerializableDictionaryService dictionariesService,
            IApplicationSettingsService appSettings)
            : base(dictionariesService, appSettings)
        {
            _reportingPeriodSet = reportingPeriodSet;
            _filterDirtyChangedEvent = eventAggregator.GetEvent<TaxDirtyDocumentsFilterChangedEvent>();
            // The subscription is the only writer of _connection and _cacheQuery, so Apply before
            // any tree event publishes a default query.
            eventAggregator.GetEvent<TaxDirtyTreeFilterChangedEvent>().Subscribe(OnTreeFilterChanged);

            InitPeriods();
        }

        /// <summary>
        /// A tree event without a QueryFilter keeps the previous cached query but still replaces
        /// the connection.
        /// </summary>
        private void OnTreeFilterChanged(TaxDirtyFilterChangedArg arg)
        {
            _connection = arg.Connection;
            if (arg.QueryFilter.HasValue)
            {
                _cacheQuery = arg.QueryFilter.Value;
            }
            _filterDirtyChangedEvent.Publish(arg);
        }

        protected override void OnApplyFilter()
        {
            PublishFilterChanged(FillQuery(_cacheQuery));
        }

        protected override void OnClearFilter()
        {
            ClearFilter();
            // Publishes the tree's base query with no panel criteria added.
            PublishFilterChanged(_cacheQuery);
        }

        private void InitPeriods()
        {
            Periods = _reportingPeriodSet.AllPeriods;
        }

        #region Implementation of INavigationAware

        /// <summary>
        /// Returning true lets navigation reuse this instance instead of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {}

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Every navigation to the view starts with an empty, collapsed filter.
            ClearFilter();
            IsFilterExpanded = false;
        }

        #endregion

        private void PublishFilterChanged(TaxDocumentQueryParam query)
        {
            _filterDirtyChangedEvent.Publish(new TaxDirtyFilterChangedArg(_connection, query));
        }

        private TaxDocumentQueryParam FillQuery(TaxDocumentQueryParam query)
        {
            // Panel fields are applied only when set. Empty ones leave the base query's values in
            // place.
            var result = query;

            if (OnlyNew)
            {
                result.Viewed = false;
            }


            if (FromDate.HasValue)
            {
                result.CreationDateRestrictions.Add(Relation.GreaterThan, FromDate.Value);
            }

            if (ToDate.HasValue)
            {
                // The upper bound goes through ToEndDay before being added as a strict LessThan
                // restriction.
                result.CreationDateRestrictions.Add(Relation.LessThan, ToDate.Value.ToEndDay());
            }

            if (SelectedPeriod.IsNotNull())
            {
                result.PeriodCodes = new[] {SelectedPeriod.PeriodCode};
            }

            if (SelectedYear.HasValue)
            {
                result.Year = SelectedYear;
            }

            if (!string.IsNullOrEmpty(Description))
            {
                result.Description = Description;
            }

            if (!string.IsNullOrEmpty(Comment))
            {
                result.Comment = Comment;
            }

            if (SelectedRegion != null)
            {
                result.RegionCode = SelectedRegion.Key;
            }

            return result;
        }
    }

    /// <summary>
    /// Представление интерфейса работы с грязными ТД
    /// </summary>
    public partial class TaxDirtyDocumentsView : LANBEREL.Utility.MVVM.BaseView<ITaxDirtyDocumentsViewModel>
    {
        public TaxDirtyDocumentsView(ITaxDirtyDocumentsViewModel viewModel, Infrastructure.Interface.Entities.IApplicationState appState)
            : base(viewModel)
        {
            // Установка количества строк на странице грязных
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 226d) / (80d)));
            // ItemsPerPage is set on the view model before InitializeComponent runs.
            InitializeComponent();
        }
    }
}
