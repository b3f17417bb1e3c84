/*
 * Keeps the document list's filter in step with the navigation tree and the filter panel. A
 * NavigationTreeChangedFilter message caches its query, company and path and republishes them at
 * once as CalviNiaDocumentsFilterChangedEvent. Applying the panel publishes the cached query with
 * the panel's values merged in. Clearing resets the panel and publishes the cached query. The
 * subscription is made in the constructor, so it lasts as long as the instance.
 */
namespace LANBEREL.CalviNia.Module.Views
{
    using System;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.ControlViews;
    using LANBEREL.CalviNia.DAL.Enums;
    using LANBEREL.CalviNia.DAL.QueryObjects;
    using LANBEREL.CalviNia.Module.Events;
    using LANBEREL.Utility.Extensions.DateTimeExtensions;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Enums;

    internal class CalviNiaFilterDocumentsListViewModel : BaseDocumentsFilterViewModel, ICalviNiaFilterDocumentsListViewModel
    {
        #region Constructor

        public CalviNiaFilterDocumentsListViewModel(IEventAggregator eventAggregator, IApplicationSettingsService appSettings)
            : base(appSettings)
        {
            this._eventAggregator = eventAggregator;

            SubscribeEvents();
        }

        #endregion

        protected IEventAggregator _eventAggregator;
        protected CalviNiaDocumentQueryParam _queryCache;
        protected ICompany _company;
        protected string _navigatePath;

        #region INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext) {}

        /// <summary>
        /// Arriving here resets the panel and collapses it, but publishes nothing; the list keeps
        /// whatever filter was last sent.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            ClearFilter();
            IsFilterExpanded = false;
            IsFilterAccepted = false;
        }

        #endregion
        #region Filter logic – in derived classes

        protected override void OnApplyFilter()
        {
            // Uses the query, company and path cached from the last tree change; before any tree
            // message they are all null.
            PublishFilterEvent(_company, FillDocumentQuery(_queryCache), _navigatePath);
        }

        protected override void OnClearFilter()
        {
            ClearFilter();
            PublishFilterEvent(_company, _queryCache, _navigatePath);
        }

        #endregion
        #region Subscription

        protected void SubscribeEvents()
        {
            _eventAggregator.GetEvent<NavigationTreeChangedFilter>().Subscribe(NavigationTreeChangedHandle);
        }

        /// <summary>
        /// The tree's selection becomes the new base filter and is forwarded unchanged, without the
        /// panel's values.
        /// </summary>
        protected void NavigationTreeChangedHandle(CalviNiaFilterChangedArg arg)
        {
            _queryCache = arg.QueryFilter;
            _company = arg.Company;
            _navigatePath = arg.NavigationPath;
            PublishFilterEvent(_company, _queryCache, _navigatePath);
        }

        #endregion

        #region Helper methods

        protected void PublishFilterEvent(ICompany company, CalviNiaDocumentQueryParam query, string navigationPath)
        {
            _eventAggregator.GetEvent<CalviNiaDocumentsFilterChangedEvent>()
                .Publish(new CalviNiaFilterChangedArg(query, navigationPath, company));
        }

        /// <summary>
        /// Each panel value overrides the query only when it is set; an unset date, an empty
        /// description or OnlyNew off leave the query's existing value.
        /// </summary>
        protected CalviNiaDocumentQueryParam FillDocumentQuery(CalviNiaDocumentQueryParam query)
        {
            CalviNiaDocumentQueryParam newQueryParam = query;

            if (OnlyNew)
            {
                newQueryParam.Viewed = false;
            }

            if (FromDate != null)
            {
                newQueryParam.CreatedAfter = FromDate.Value;
            }

            if (ToDate != null)
            {
                newQueryParam.CreatedBefore = ToDate.Value.ToEndDay();
            }

            if (!string.IsNullOrEmpty(Description))
            {
                newQueryParam.Description = Description;
            }

            // Dirty maps to IsDirty true and Current to false. The seven listed send-related
            // statuses set ReturnEmpty. Any other status leaves IsDirty and ReturnEmpty as the
            // query had them.
            switch (SelectedStatus)
            {
                case StatementStatus.Dirty:
                    newQueryParam.IsDirty = true;
                    break;
                case StatementStatus.Current:
                    newQueryParam.IsDirty = false;
                    break;
                case StatementStatus.NotSent:
                case StatementStatus.Sent:
                case StatementStatus.Processing:
                case StatementStatus.Adopted:
                case StatementStatus.Rejected:
                case StatementStatus.Paused:
                case StatementStatus.Error:
                    newQueryParam.ReturnEmpty = true;
                    break;
            }

            return newQueryParam;
        }

        #endregion
    }
}
