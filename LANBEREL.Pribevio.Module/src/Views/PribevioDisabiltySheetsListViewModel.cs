/*
 * Lists sick-leave sheets one page at a time. Every filter setter and the page-size setter goes
 * through Changed, which returns to page one and reloads at once; the page-number setter reloads
 * without touching the filters. Reload builds a query from the filter fields, counts all matches,
 * then fetches only the current page inside one unit-of-work scope and wraps each sheet in an
 * adapter. A refresh event or the Refresh command reloads with the same filters and page. Opening
 * a sheet shows it in a dialog host in view mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Paged list of sick-leave sheets of all connections, filtered by the fields above the list.
    /// The page is reloaded whenever a filter, the page number or the page size changes.
    /// </summary>
    internal class PribevioDisabiltySheetsListViewModel : WithCommandsViewModel, IPribevioDisabiltySheetsListViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        /// <summary>
        /// Page numbers start at 1; with the default size the first page covers rows 1 to 20.
        /// </summary>
        private int _itemsPerPage = 20;
        private int _currentPageNumber = 1;
        private bool _isBusy;
        private int _totalItemsCount;
        private string _numberFilterValue;
        private string _snilsFilterValue;
        private string _patronymicFilterValue;
        private string _firstNameFilterValue;
        private string _lastNameFilterValue;
        private ConnectionAdapter _connectionFilterValue;
        private DateTime? _startIssueDateFilterValue;
        private DateTime? _endIssueDateFilterValue;
        private DateTime? _startPeriodFilterValue;
        private DateTime? _endPeriodFilterValue;
        private DisabiltySheetState? _stateFilterValue;
        /// <summary>
        /// Replaced as a whole by each reload, never changed in place.
        /// </summary>
        private IEnumerable<DisabiltySheetAdapter> _currentPage = Enumerable.Empty<DisabiltySheetAdapter>();

        public PribevioDisabiltySheetsListViewModel(IEventAggregator eventAggregator, IPribevioUoWService uowService, IPribevioDalFacade dalFacade,
            IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            DialogRequest = new CanCloseUserDialogRequestt();
            // A null row, for example when nothing is selected, keeps the open command disabled.
            _commands["OpenDisabiltySheet"] = new DelegateCommand<DisabiltySheetAdapter>(Open, a => a != null);
            _commands["Refresh"] = new DelegateCommand(Reload);
            // Dispose removes this subscription.
            _eventAggregator.GetEvent<RefreshDisabilitySheetsEvent>().Subscribe(OnRefresh);
            using (_uowService.GetScope())
            {
                // Loaded once and only for connections marked available; later changes to
                // connections are not seen by this instance.
                Connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam { IsAvailable = true })
                    .Select(c => new ConnectionAdapter(c)).ToList();
            }
            // Runs after Connections is set, so the list is filled as soon as the view model
            // exists.
            Reload();
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public IEnumerable<ConnectionAdapter> Connections { get; private set; }

        /// <summary>
        /// ItemsPerPage counts as a filter change: a new size returns to page 1.
        /// </summary>
        public int ItemsPerPage { get { return _itemsPerPage; } set { _itemsPerPage = value; Changed(() => ItemsPerPage); } }
        /// <summary>
        /// False keeps the current filters and page; only the new page is fetched.
        /// </summary>
        public int CurrentPageNumber { get { return _currentPageNumber; } set { _currentPageNumber = value; Changed(() => CurrentPageNumber, false); } }
        public string NumberFilterValue { get { return _numberFilterValue; } set { _numberFilterValue = value; Changed(() => NumberFilterValue); } }
        public string SNILSFilterValue { get { return _snilsFilterValue; } set { _snilsFilterValue = value; Changed(() => SNILSFilterValue); } }
        public string PatronymicFilterValue { get { return _patronymicFilterValue; } set { _patronymicFilterValue = value; Changed(() => PatronymicFilterValue); } }
        public string FirstNameFilterValue { get { return _firstNameFilterValue; } set { _firstNameFilterValue = value; Changed(() => FirstNameFilterValue); } }
        public string LastNameFilterValue { get { return _lastNameFilterValue; } set { _lastNameFilterValue = value; Changed(() => LastNameFilterValue); } }
        public ConnectionAdapter ConnectionFilterValue { get { return _connectionFilterValue; } set { _connectionFilterValue = value; Changed(() => ConnectionFilterValue); } }
        public DateTime? StartIssueDateFilterValue { get { return _startIssueDateFilterValue; } set { _startIssueDateFilterValue = value; Changed(() => StartIssueDateFilterValue); } }
        public DateTime? EndIssueDateFilterValue { get { return _endIssueDateFilterValue; } set { _endIssueDateFilterValue = value; Changed(() => EndIssueDateFilterValue); } }
        public DateTime? StartPeriodFilterValue { get { return _startPeriodFilterValue; } set { _startPeriodFilterValue = value; Changed(() => StartPeriodFilterValue); } }
        public DateTime? EndPeriodFilterValue { get { return _endPeriodFilterValue; } set { _endPeriodFilterValue = value; Changed(() => EndPeriodFilterValue); } }
        public DisabiltySheetState? StateFilterValue { get { return _stateFilterValue; } set { _stateFilterValue = value; Changed(() => StateFilterValue); } }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            private set
            {
                _totalItemsCount = value;
                RaisePropertyChanged(() => TotalItemsCount);
            }
        }

        public IEnumerable<DisabiltySheetAdapter> CurrentPageDisabiltySheets
        {
            get { return _currentPage; }
        }

        /// <summary>
        /// A filter change returns to the first page; a page change keeps the filters.
        /// </summary>
        private void Changed(System.Linq.Expressions.Expression<Func<object>> property, bool toFirstPage = true)
        {
            RaisePropertyChanged(property);
            // Example: on page 3 the user types a SNILS; the page becomes 1 and is announced, then
            // the list reloads. The field is written directly, since the property setter would
            // call Changed and reload a second time.
            if (toFirstPage && _currentPageNumber != 1)
            {
                _currentPageNumber = 1;
                RaisePropertyChanged(() => CurrentPageNumber);
            }
            Reload();
        }

        internal DisabiltySheetQueryParam BuildQuery()
        {
            return new DisabiltySheetQueryParam
            {
                RelatedConnections = _connectionFilterValue == null ? null : new List<DAL.Entities.IConnection> { _connectionFilterValue.AdaptedItem },
                Number = _numberFilterValue,
                WorkerSnils = _snilsFilterValue,
                FirstName = _firstNameFilterValue,
                SecondName = _lastNameFilterValue,
                Patronymic = _patronymicFilterValue,
                IssueAfterDate = _startIssueDateFilterValue,
                IssueBeforeDate = _endIssueDateFilterValue,
                AfterDateDisabilty = _startPeriodFilterValue,
                BeforeDateDisabilty = _endPeriodFilterValue,
                State = _stateFilterValue.HasValue ? new List<DisabiltySheetState> { _stateFilterValue.Value } : null
            };
        }

        private void Reload()
        {
            IsBusy = true;
            try
            {
                var query = BuildQuery();
                using (_uowService.GetScope())
                {
                    var repository = _dalFacade.Repositories.DisabiltySheetRepository;
                    // Counted before skip and take are set, so the total covers every match and
                    // not only the rows of this page.
                    TotalItemsCount = (int)repository.QueryCount(query);
                    // Example: page 3 with 20 per page skips 40 rows and takes 20. Max keeps the
                    // skip at 0 for a page number of 0 or below.
                    query.SkipCount = Math.Max(0, _currentPageNumber - 1) * _itemsPerPage;
                    query.TakeCount = _itemsPerPage;
                    // ToList runs the query before the scope is disposed, so the page is read
                    // while the unit of work is open.
                    _currentPage = repository.Query(query).Select(s => new DisabiltySheetAdapter(s)).ToList();
                }
            }
            finally
            {
                // In finally so the busy flag drops even when the query throws; the exception then
                // leaves without the page notice below.
                IsBusy = false;
            }
            // Raised only after a successful load, once IsBusy is already false.
            RaisePropertyChanged(() => CurrentPageDisabiltySheets);
        }

        private void OnRefresh(object arg)
        {
            // The argument is ignored; the current filters and page are kept.
            Reload();
        }

        private void Open(DisabiltySheetAdapter adapter)
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.PribevioDisabiltySheetView);
            // Sheets always open read-only here, with the connection taken from the sheet itself.
            _eventAggregator.GetEvent<PribevioOpenDisabiltySheetEvent>().Publish(new PribevioOpenDisabiltySheetEvent
            {
                DisabiltySheet = adapter.AdaptedItem,
                Mode = ViewMode.View,
                Connection = adapter.AdaptedItem.Connection
            });
        }

        public void Dispose()
        {
            // Stops reloads on refresh events once the list is no longer used.
            _eventAggregator.GetEvent<RefreshDisabilitySheetsEvent>().Unsubscribe(OnRefresh);
        }
    }
}
