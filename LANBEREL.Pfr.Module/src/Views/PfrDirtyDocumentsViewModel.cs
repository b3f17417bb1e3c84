/*
 * Shows one page at a time of the exchanges chosen by the latest
 * PfrDirtyDocumentsFilterChangedEvent. A filter change stores the query, returns to page 1 and
 * recounts all matches, while a page change reloads only that page. Each exchange is wrapped in a
 * DirtyAdapter with its description and a flag. The flag tells whether a known form matches its
 * main document's type and version. Nothing is loaded until the first filter arrives.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Page of the unsent (draft) exchanges that the dirty-documents filter selects.
    /// </summary>
    public class PfrDirtyDocumentsViewModel : WithCommandsViewModel, IPfrDirtyDocumentsViewModel
    {
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IDocumentExchangeInfoService _infoService;
        private readonly IPfrFormInfoRepository _formRepository;

        /// <summary>
        /// Null until the first filter event. Because the query param is a value type, LoadPage can
        /// change its copy without touching the stored filter.
        /// </summary>
        private PfrExchangeQueryParam? _query;
        private NavigationPathInfo _navigationPathInfo;
        private bool _isBusy;
        private int _currentPageNumber = 1;
        private int _totalItemsCount;

        public PfrDirtyDocumentsViewModel(IEventAggregator eventAggregator, IPfrUoWService uowService, IPfrDalFacade dalFacade,
            IDocumentExchangeInfoService infoService, IPfrFormInfoRepository formRepository)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _infoService = infoService;
            _formRepository = formRepository;
            Exchanges = new ObservableCollection<IDirtyAdapter>();
            DialogRequest = new CanCloseUserDialogRequestt();
            DisabledPOPDErrorDialog = new UserDialogRequest();
            SelectionModeDialog = new UserDialogRequest();
            // The subscription is made at construction, so filter events published before this
            // model exists are not received.
            eventAggregator.GetEvent<PfrDirtyDocumentsFilterChangedEvent>().Subscribe(OnFilterChanged);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest DisabledPOPDErrorDialog { get; private set; }

        public UserDialogRequest SelectionModeDialog { get; private set; }

        public ObservableCollection<IDirtyAdapter> Exchanges { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set { _isBusy = value; RaisePropertyChanged(() => IsBusy); }
        }

        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                // Assigning the current page again does nothing, so the same page is not read
                // twice.
                if (_currentPageNumber == value)
                {
                    return;
                }
                _currentPageNumber = value;
                RaisePropertyChanged(() => CurrentPageNumber);
                // A page change keeps the known total and reads only the requested page.
                LoadPage(false);
            }
        }

        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            set { _totalItemsCount = value; RaisePropertyChanged(() => TotalItemsCount); }
        }

        public int ItemsPerPage { get; set; }

        public NavigationPathInfo NavigationPathInfo
        {
            get { return _navigationPathInfo; }
            private set { _navigationPathInfo = value; RaisePropertyChanged(() => NavigationPathInfo); }
        }

        private void OnFilterChanged(PfrDirtyFilterChangedArg arg)
        {
            _query = arg.QueryFilter;
            NavigationPathInfo = new NavigationPathInfo(arg.NavigationPath);
            // The field is set directly rather than through CurrentPageNumber, so the setter's
            // LoadPage(false) does not run with the old count. The change is still raised by hand,
            // and LoadPage(true) then recounts.
            _currentPageNumber = 1;
            RaisePropertyChanged(() => CurrentPageNumber);
            LoadPage(true);
        }

        /// <summary>
        /// Reads the current page; the total is counted again only when the filter changed.
        /// </summary>
        private void LoadPage(bool recalcItemsCount)
        {
            // Without a filter there is nothing to query, and the current page stays as it is.
            if (!_query.HasValue)
            {
                return;
            }
            IsBusy = true;
            try
            {
                // Forms are read once per load, outside the data scope, and then matched in memory
                // against every exchange.
                var forms = _formRepository.GetAll().ToList();
                List<IDirtyAdapter> page;
                using (_uowService.GetReadonlyScope())
                {
                    var rep = _dalFacade.Repositories.ExchangeRepository;
                    // Value returns a copy, so the Take and Skip changes below stay local to this
                    // load.
                    var query = _query.Value;
                    if (recalcItemsCount)
                    {
                        // Both limits are cleared before counting, so the total covers every match
                        // rather than one page.
                        query.TakeCount = query.SkipCount = null;
                        TotalItemsCount = (int)rep.QueryCount(query);
                    }
                    query.TakeCount = ItemsPerPage;
                    // Example: page 3 with 20 items per page skips 40 and takes 20, and page 1
                    // skips 0.
                    query.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;
                    page = rep.Query(query)
                        .Select(e => (IDirtyAdapter)new DirtyAdapter(e, _infoService.GetDescription(e),
                            e.MainDocument != null && forms.Any(f => f.DocumentType == e.MainDocument.DocumentType && f.Version == e.MainDocument.Version)))
                        .ToList();
                }
                // The same collection instance is cleared and refilled after the scope closes, so
                // bindings keep it. An exception thrown earlier skips this step and leaves the old
                // page shown.
                Exchanges.Clear();
                foreach (var item in page)
                {
                    Exchanges.Add(item);
                }
            }
            finally
            {
                // IsBusy is reset even when loading throws. The exception itself is not caught
                // here.
                IsBusy = false;
            }
        }
    }
}
