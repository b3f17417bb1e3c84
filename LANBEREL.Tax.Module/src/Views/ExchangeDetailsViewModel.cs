/*
 * Shows the exchange history of the document selected elsewhere. Each TaxDocumentSelectedEvent
 * reloads that document and its related non-attachment documents on a worker thread, then turns
 * them into date-ordered events on the UI thread. Each event opens its document in a dialog host
 * through Open. The two commands open the comment or status view for the current document through
 * ShowForDocument. The subscription made in the constructor lasts until Dispose removes it.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.Module.Constants;
    using LANBEREL.Tax.Module.Events;
    using LANBEREL.Tax.Module.Views.ExchangeDetailsViewUtil;
    using LANBEREL.Tax.Module.Views.TaxDocumentViewUtility;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;

    /// <summary>
    /// Details of the exchange of the selected document: the document and the documents related
    /// to it, in date order; each can be opened, and comments and status changes are offered.
    /// </summary>
    public class ExchangeDetailsViewModel : WithCommandsViewModel, IExchangeDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IDocumentInfoFactory _infoFactory;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private readonly ITaxModuleEnvironment _moduleEnvironment;
        private readonly IDispatcherService _dispatcherService;
        private IDocument _document;
        /// <summary>
        /// Starts empty, so the list can bind before any document is selected.
        /// </summary>
        private IEnumerable<IExchangeEventAdapter> _exchangeEvents = Enumerable.Empty<IExchangeEventAdapter>();
        private bool _isBusy;
        private bool _isShowSender;

        public ExchangeDetailsViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade,
            IDocumentInfoFactory infoFactory, IHostContentFactory hostFactory, IRegionManager regionManager,
            ITaxModuleEnvironment moduleEnvironment, IDispatcherService dispatcherService)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _infoFactory = infoFactory;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _moduleEnvironment = moduleEnvironment;
            _dispatcherService = dispatcherService;

            // DialogRequest is created once and raised by Open and by ShowForDocument for every
            // host they open.
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmCopyDialog = new UserDialogRequest();
            AdditionalActions = new ObservableCollection<IAdditionalActionAdapter>();

            // AddComment is enabled whenever a document is set, and ChangeStatus only while
            // IsCanChangeStatus holds; both act on the document loaded last.
            _commands["AddComment"] = new DelegateCommand(() => ShowForDocument(ViewNames.ExchangeCommentView), () => IsDocumentSet);
            _commands["ChangeStatus"] = new DelegateCommand(() => ShowForDocument(ViewNames.ChangeExchangeStatusView), () => IsCanChangeStatus);

            _eventAggregator.GetEvent<TaxDocumentSelectedEvent>().Subscribe(SetDocument);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmCopyDialog { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsDocumentSet
        {
            get { return _document != null; }
        }

        public DateTime CreationDate
        {
            // Without a document this returns the default DateTime, not null.
            get { return _document?.CreationDate ?? default(DateTime); }
        }

        public IEnumerable<IExchangeEventAdapter> ExchangeEvents
        {
            get { return _exchangeEvents; }
            private set
            {
                _exchangeEvents = value;
                RaisePropertyChanged(() => ExchangeEvents);
            }
        }

        /// <summary>
        /// The status of a sent document that is not a plain document can be changed by hand.
        /// </summary>
        public bool IsCanChangeStatus
        {
            // A record that is not a plain document and has a sent date qualifies; a plain
            // document, or one never sent, does not.
            get { return _document != null && !_document.IsDocument && _document.SentReceiveDate != null; }
        }

        public bool IsShowSender
        {
            get { return _isShowSender; }
            set
            {
                _isShowSender = value;
                RaisePropertyChanged(() => IsShowSender);
            }
        }

        public ObservableCollection<IAdditionalActionAdapter> AdditionalActions { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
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
        }

        public void Dispose()
        {
            // Removes the handler added in the constructor, so later selections no longer reload
            // this view model.
            _eventAggregator.GetEvent<TaxDocumentSelectedEvent>().Unsubscribe(SetDocument);
        }

        private void SetDocument(IDocument document)
        {
            // Set before the work is queued, and cleared by the continuation once the load ends,
            // whether or not it failed.
            IsBusy = true;
            Task.Factory.StartNew(() =>
            {
                IDocument reloaded;
                List<IDocument> related;
                // Repository reads run in a unit of work scope with the transaction suppressed,
                // and the scope closes before any UI work begins.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                {
                    var includes = _dalFacade.Includes.DocumentIncludes;
                    var repository = _dalFacade.Repositories.DocumentRepository;
                    // The selected document is reloaded with its route and history, so the
                    // instance kept is not the one the event passed.
                    reloaded = repository.Reload(document, includes.IncludeRoute.With(includes.IncludeHistory));
                    // Related documents are looked up for the reloaded instance, and attachments
                    // are left out.
                    related = repository.Query(new TaxDocumentQueryParam { RelatedForDocument = reloaded, IsAttachment = false }, includes.IncludeRoute).ToList();
                }

                // The selected document is placed first before sorting; because OrderBy is stable,
                // a related document with the same date stays after it.
                var events = new[] { reloaded }.Concat(related)
                    .Select(d => (IExchangeEventAdapter)new ExchangeEventAdapter(d, _infoFactory.GetInfoAbout(d), Open))
                    .OrderBy(e => e.Date)
                    .ToList();

                // The document, the events and their change notifications are set together on the
                // UI thread, so the bound properties change at the same moment.
                _dispatcherService.ExecuteInUIThread(() =>
                {
                    _document = reloaded;
                    ExchangeEvents = events;
                    RaisePropertyChanged(() => IsDocumentSet);
                    RaisePropertyChanged(() => CreationDate);
                    RaisePropertyChanged(() => IsCanChangeStatus);
                });
            }).ContinueWith(t => IsBusy = false);
        }

        private void Open(IDocumentInfo info)
        {
            // The callback opens a dialog host and navigates its region to the view name that the
            // document info passes in.
            info.Open(viewName =>
            {
                var host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, viewName);
            }, true, null);
        }

        /// <summary>
        /// The comment and status views read the document from the module environment.
        /// </summary>
        private void ShowForDocument(string viewName)
        {
            // Both parameters are added before navigation, so they are in place when the view
            // reads them; the history record is supplied as a factory that returns null.
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.HistoryRecordToView, () => null);
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.DetailedExchange, _document);
            // Same host steps as Open: create the host, show it in the dialog, then navigate its
            // region.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, viewName);
        }
    }
}
