/*
 * Combines the query that the navigation tree publishes with the user's filter fields and
 * republishes the result for the document list. A tree change stores the query, connections and
 * path and republishes them at once without filter fields; applying the filter runs the stored
 * query through FillDocumentQuery, and clearing republishes the stored query. Every published
 * event carries the last connections and path, so a tree change must arrive before a filter is
 * applied.
 */
namespace LANBEREL.Fsrar.Module.Views
{
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Fsrar.DAL.Entities;
    using LANBEREL.Fsrar.DAL.QueryObjects;
    using LANBEREL.Fsrar.Module.Events;
    using LANBEREL.Infrastructure.DAL.Enums;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.ControlViews;
    using LANBEREL.Utility.Extensions.DateTimeExtensions;

    /// <summary>
    /// Фильтр документов: хранит последний запрос, подключения и путь из дерева навигации и
    /// публикует их вместе с условиями фильтра.
    /// </summary>
    internal class FsrarFilterDocumentsListViewModel : BaseDocumentsFilterViewModel, IFsrarFilterDocumentsListViewModel, INavigationAware
    {
        protected IEventAggregator _eventAggregator;
        protected FsrarDocumentQueryParam _queryCache;
        protected IEnumerable<IConnection> _connections;
        protected string _navigatePath;

        public FsrarFilterDocumentsListViewModel(IEventAggregator eventAggregator, IApplicationSettingsService appSettings)
            : base(appSettings)
        {
            _eventAggregator = eventAggregator;
            // This subscription is the only place that sets _queryCache, _connections and
            // _navigatePath.
            _eventAggregator.GetEvent<NavigationTreeChangedEvent>().Subscribe(NavigationTreeChangedHandle);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets a Prism region reuse this existing instance for every navigation
            // request instead of creating another one.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext) {}

        /// <summary>
        /// Every navigation here resets the filter and collapses it.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Nothing is published here, so the list keeps its last query until the tree or a
            // filter button publishes again.
            ClearFilter();
            IsFilterExpanded = false;
            IsFilterAccepted = false;
        }

        protected override void OnApplyFilter()
        {
            PublishFilterEvent(FillDocumentQuery(_queryCache));
        }

        protected override void OnClearFilter()
        {
            ClearFilter();
            // The stored tree query is sent as it is, so the list drops the filter conditions but
            // keeps the tree's selection.
            PublishFilterEvent(_queryCache);
        }

        protected void NavigationTreeChangedHandle(FsrarDocumentsFilterChangedEventArg arg)
        {
            _queryCache = arg.QueryFilter;
            _connections = arg.Connections;
            _navigatePath = arg.NavigationPath;
            PublishFilterEvent(_queryCache);
        }

        protected void PublishFilterEvent(FsrarDocumentQueryParam query)
        {
            _eventAggregator.GetEvent<FsrarDocumentsFilterChangedEvent>()
                .Publish(new FsrarDocumentsFilterChangedEventArg(_connections, query, _navigatePath));
        }

        /// <summary>
        /// Adds the filter fields to a copy of the tree query; a sending status, which these
        /// documents never have, asks for an empty result.
        /// </summary>
        protected FsrarDocumentQueryParam FillDocumentQuery(FsrarDocumentQueryParam query)
        {
            FsrarDocumentQueryParam newQueryParam = query;

            // Each field adds a condition only when set; for example, with OnlyNew on and only
            // ToDate given, the query gains Viewed = false and a CreatedBefore bound passed
            // through ToEndDay, while CreatedAfter and Description stay as the tree set them.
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

            // Dirty and Current map to IsDirty true and false; any status not listed here leaves
            // IsDirty and ReturnEmpty untouched.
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
    }
}
