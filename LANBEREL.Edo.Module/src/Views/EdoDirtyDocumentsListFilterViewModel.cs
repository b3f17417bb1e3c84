/*
 * Narrows the dirty documents query of the selected connection by creation dates. The class
 * subscribes to the same event it publishes. An incoming event stores the connection and the base
 * query and clears the dates, while Apply republishes a copy of the base query with date bounds. A
 * flag keeps its own publish from being taken as a new base.
 */
using System;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Keeps the query of the dirty documents of the selected connection and publishes it again
    /// narrowed to the chosen creation dates.
    /// </summary>
    public class EdoDirtyDocumentsListFilterViewModel : WithCommandsViewModel, IEdoDirtyDocumentsListFilterViewModel
    {
        private readonly EdoDirtyDocumentsFilterChangedEvent _filterEvent;
        private IConnection _connection;
        private EdoDocumentQueryParam? _baseQuery;
        /// <summary>
        /// True only while Apply publishes, so OnFilterChanged can ignore the echo of this
        /// instance's own event.
        /// </summary>
        private bool _publishing;
        private DateTime? _startDate;
        private DateTime? _endDate;

        public EdoDirtyDocumentsListFilterViewModel(IEventAggregator eventAggregator)
        {
            _filterEvent = eventAggregator.GetEvent<EdoDirtyDocumentsFilterChangedEvent>();
            _filterEvent.Subscribe(OnFilterChanged);
            _commands["Apply"] = new DelegateCommand(Apply, () => _baseQuery.HasValue);
            _commands["Clear"] = new DelegateCommand(() => { StartDate = null; EndDate = null; Apply(); }, () => _baseQuery.HasValue);
        }

        public DateTime? StartDate
        {
            get { return _startDate; }
            set { _startDate = value; RaisePropertyChanged("StartDate"); }
        }

        public DateTime? EndDate
        {
            get { return _endDate; }
            set { _endDate = value; RaisePropertyChanged("EndDate"); }
        }

        private void OnFilterChanged(EdoDirtyFilterChangedArg arg)
        {
            // Without this check, the narrowed query would replace the base query and the dates
            // just chosen would be cleared.
            if (_publishing)
                return;
            _connection = arg.Connection;
            _baseQuery = arg.QueryFilter;
            StartDate = null;
            EndDate = null;
        }

        private void Apply()
        {
            if (!_baseQuery.HasValue)
                return;
            // The query is a value type, so this copy can be narrowed without changing _baseQuery,
            // and a later Apply starts again from the unnarrowed base.
            var query = _baseQuery.Value;
            query.CreateAfterDate = StartDate;
            // The end date is inclusive: day D at 14:30 becomes the midnight that starts D+1, so
            // documents from all of day D are kept.
            query.CreateBeforeDate = EndDate.HasValue ? EndDate.Value.Date.AddDays(1) : (DateTime?)null;
            _publishing = true;
            try
            {
                _filterEvent.Publish(new EdoDirtyFilterChangedArg(_connection, query));
            }
            finally
            {
                // The flag is reset in finally so that a throwing subscriber cannot leave later
                // incoming events ignored.
                _publishing = false;
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
