/*
 * A Prism view model for one wizard step: it loads exchange documents for the company, year and
 * period in a shared step context and shows them in a list. When the context signals the next
 * step, it hands the selected documents back to the context. The constructor gets the context,
 * subscribes to its next and completed notifications, registers the Import command, copies
 * company, year and period, and starts a load. LoadDocuments queries the repositories on a
 * background task, caches the adapted results under a lock, then filters them and publishes
 * Documents and SelectedDocuments on the UI thread. Toggling IsAutoMode refilters the cache;
 * changing the connection, closing the import dialog or returning with another year or period
 * reloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using FinancialAnalysis.Module.Enums;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    public class PfrTaxAnalysisStepViewModel :
        WithCommandsViewModel,
        INavigationAware,
        IRegionMemberLifetime
    {
        /// <summary>
        /// Wraps one exchange with a display description and a status that are fixed when the load
        /// builds it. CreateDate and CorrectionNumber read straight through to the wrapped
        /// exchange, so they raise no change notifications of their own.
        /// </summary>
        public class DocumentExchangeAdapter : BaseViewModel
        {
            private IDocumentExchange _documentEx;
            private string _description;
            private StatementStatus _status;

            public DocumentExchangeAdapter(IDocumentExchange documentEx, string description, StatementStatus status)
            {
                DocumentExchange = documentEx;
                Description = description;
                Status = status;
            }

            /// <summary>
            /// The raw entity is kept out of binding; OnNext and the auto-mode grouping reach it
            /// through this property.
            /// </summary>
            [Bindable(false)]
            public IDocumentExchange DocumentExchange
            {
                get { return _documentEx; }
                private set
                {
                    _documentEx = value;
                    RaisePropertyChanged(() => DocumentExchange);
                }
            }
            public string Description
            {
                get { return _description; }
                set
                {
                    _description = value;
                    RaisePropertyChanged(() => Description);
                }
            }
            public DateTime CreateDate
            {
                get { return _documentEx.CreateDate; }
            }
            public string CorrectionNumber
            {
                get
                {
                    // A missing correction number gives null, so the column stays empty; a value
                    // of 2 becomes "2".
                    return !_documentEx.CorrectionNumber.HasValue ? null : _documentEx.CorrectionNumber.Value.ToString();
                }
            }
            public StatementStatus Status
            {
                get { return _status; }
                private set
                {
                    _status = value;
                    RaisePropertyChanged(() => Status);
                }
            }
        }

        private bool _isBusy;
        /// <summary>
        /// _documentsEx is what the list shows. _cachedDocumentsEx holds the unfiltered result of
        /// the last load that was not cancelled, so switching IsAutoMode can refilter without
        /// another query.
        /// </summary>
        private IEnumerable<DocumentExchangeAdapter> _documentsEx;
        private IEnumerable<DocumentExchangeAdapter> _cachedDocumentsEx;
        private bool _isAutoMode;
        /// <summary>
        /// Untyped because it comes from the list's multi-selection; OnNext casts every item back
        /// to DocumentExchangeAdapter.
        /// </summary>
        private IEnumerable _selectedDocuments;
        private readonly IPfrDalFacade _dalFacade;
        private int _year;
        private bool _isTarget;
        /// <summary>
        /// _alive backs KeepAlive and _isTarget backs IsNavigationTarget; both start true and only
        /// OnComplited clears them.
        /// </summary>
        private bool _alive;
        private readonly IPfrUoWService _uowService;
        private IReportingPeriodSet _reportingPeriodSet;
        private ICompany _company;
        private IPfrStepContext _context;
        private PeriodType _period;
        private readonly IDocumentStatusDetector _statusDetector;
        private readonly IPfrActivitiesSet _activitySet;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private bool _conectionNoExist;
        private IEnumerable<IConnection> _connections;
        /// <summary>
        /// Each LoadDocuments call replaces this source, so only the newest load holds a token that
        /// is not cancelled.
        /// </summary>
        private CancellationTokenSource _ctsLoadDocuments;
        /// <summary>
        /// Makes cancelling an older load and the check-then-write of the cache atomic with respect
        /// to each other, so a load cancelled before its write cannot overwrite the cache.
        /// </summary>
        private readonly object _cacheLock = new object();
        private IConnection _selectedConnection;

        public PfrTaxAnalysisStepViewModel(
            IPfrDalFacade dalFacade,
            IPfrUoWService uowService,
            IReportingPeriodSet reportingPeriodSet,
            IContextProvider contextProvider,
            IDocumentStatusDetector statusDetector,
            IPfrActivitiesSet activitySet,
            IEventAggregator eventAggregator,
            IHostContentFactory hostFactory,
            IRegionManager regionManager)
        {
            _alive = true;
            _isTarget = true;
            // This runs the IsAutoMode setter before any load has filled the cache, so nothing is
            // filtered here.
            IsAutoMode = true;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingPeriodSet = reportingPeriodSet;
            _statusDetector = statusDetector;
            _activitySet = activitySet;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _regionManager = regionManager;

            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmUserRequest = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();

            // Must run after all services are assigned, because it ends by calling LoadDocuments,
            // which uses them.
            Initialize(contextProvider);
        }

        private void Initialize(IContextProvider contextProvider)
        {
            // The context has to be fetched before InitContext copies its company, year and
            // period, and those copies must exist before LoadDocuments queries by them.
            _context = contextProvider.GetContext<IPfrStepContext>();
            _context.SubscribeOnNext(OnNext);
            _context.SubscribeOnComplited(OnComplited);
            ConfigureCommands();
            InitContext();

            LoadDocuments();
        }



        public bool IsAutoMode
        {
            get { return _isAutoMode; }
            set
            {
                _isAutoMode = value;
                RaisePropertyChanged(() => IsAutoMode);

                // In manual mode the whole cache is shown unfiltered.
                IEnumerable<DocumentExchangeAdapter> docuemnts = _cachedDocumentsEx;
                if (IsAutoMode && _cachedDocumentsEx != null)
                {
                    // Auto mode drops documents that are not Accepted, groups the rest by
                    // connection identifier and keeps one per group. For example, accepted
                    // documents with correction 0 and 1 on one connection leave only the
                    // correction 1 document. The query is deferred and runs when the Documents
                    // setter copies it.
                    docuemnts = _cachedDocumentsEx
                        .Where(x => x.Status == StatementStatus.Accepted)
                        .GroupBy(x => x.DocumentExchange.RelatedConnectionIdentifier)
                        .Select(g => FirstOrDefaultByCorrectionNumberAndDate(g))
                        .Where(x => x != null);
                }
                Documents = docuemnts;
                if (Documents != null && Documents.Any())
                {
                    // Auto mode selects every shown document; manual mode selects only the first
                    // document of the cache.
                    SelectedDocuments = IsAutoMode ? Documents : new[] { docuemnts.First() };
                }
                else
                {
                    SelectedDocuments = null;
                }
            }

        }
        /// <summary>
        /// Set when a load finds no connections for the company; the load continuation then stops
        /// without touching the list.
        /// </summary>
        public bool ConectionNoExist
        {
            get { return _conectionNoExist; }
            set
            {
                _conectionNoExist = value;
                RaisePropertyChanged(() => ConectionNoExist);
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }
        public IEnumerable<DocumentExchangeAdapter> Documents
        {
            get { return _documentsEx; }
            private set
            {
                // Copying into an ObservableCollection also runs any deferred filter once, at
                // assignment.
                _documentsEx = value.With(x => new ObservableCollection<DocumentExchangeAdapter>(x));
                RaisePropertyChanged(() => Documents);
            }
        }
        public IEnumerable SelectedDocuments
        {
            get { return _selectedDocuments; }
            set
            {
                _selectedDocuments = value;
                RaisePropertyChanged(() => SelectedDocuments);
            }
        }
        public IEnumerable<IConnection> Connections
        {

            get { return _connections; }
            private set
            {
                // Snapshots the sequence. A load assigns it only while it is still null, so later
                // loads reuse the same list.
                _connections = value.ToList();
                RaisePropertyChanged(() => Connections);
            }
        }

        public IConnection SelectedConnection
        {
            get { return _selectedConnection; }
            set
            {
                _selectedConnection = value;
                RaisePropertyChanged(() => SelectedConnection);
                // Each change reloads. A set connection limits the query to that connection's
                // identifier; null queries every connection.
                LoadDocuments();
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmUserRequest { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }


        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return _isTarget;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Only year and period are compared with the copies taken by the last InitContext, so
            // navigating back with the same values keeps the current list.
            if (_context.Year != _year || _context.Period != _period)
            {
                InitContext();
                LoadDocuments();
            }
        }

        public bool KeepAlive
        {
            get { return _alive; }
        }

        private void ConfigureCommands()
        {
            // Registers the command in the inherited command dictionary under the key "Import".
            _commands["Import"] = new DelegateCommand(OmImport);
        }

        private void OmImport()
        {
           var host = _hostFactory.CreateHost();
            // The reload is registered before the dialog is raised, so documents imported in the
            // dialog show up once it closes.
            host.AfterClose(vm =>LoadDocuments());

            DialogRequest.Raise(host);
            // The event carries the new host's region name, and it is published only after the
            // dialog has been raised.
            _eventAggregator.GetEvent<RunImportPfrEvent>().Publish(new RunImportPfrEvent { RegionName = host.RegionName });
        }

        /// <summary>
        /// Raises an OK/Cancel dialog on the UI thread, then polls every 50 ms until a button
        /// callback sets the flag. OK returns UserConfirm and Cancel returns UserReject. It must
        /// not run on the UI thread, because the wait loop would block the thread that handles the
        /// dialog.
        /// </summary>
        private UserDialogResult UserConfirm(string message)
        {
            var answer = UserDialogResult.UserReject;
            var isUserAnswered = false;
            UIThreadDispatcher.Instance.Invoke(
            () =>
            {
                ConfirmUserRequest.Raise(message,
                    CommandInfo.GetInfo("utility:OKCommand", () =>
                    {
                        answer = UserDialogResult.UserConfirm;
                        isUserAnswered = true;
                    }),
                    CommandInfo.GetInfo("utility:CancelCommand", () =>
                    {
                        answer = UserDialogResult.UserReject;
                        isUserAnswered = true;
                    }));
            });

            while (!isUserAnswered)
                Thread.Sleep(50);

            return answer;
        }

        /// <summary>
        /// Takes a snapshot of the context values; loads and OnNavigatedTo use these copies, not
        /// the live context.
        /// </summary>
        private void InitContext()
        {
            _company = _context.Company;
            _year = _context.Year;
            _period = _context.Period;
        }

        private void OnNext(TaxAnalysisStep step)
        {
            // While the view model is alive, only the PfrStep notification goes past this point.
            if (_alive && step != TaxAnalysisStep.PfrStep) return;
            // The selected adapters are unwrapped to their exchanges. A null or empty selection
            // leaves the context unchanged.
            var documents = SelectedDocuments
                    .With(a => a.Cast<DocumentExchangeAdapter>().Select(x => x.DocumentExchange));

            if (documents != null && documents.Any())
                _context.SetPFR(documents);
        }

        /// <summary>
        /// After completion the context is dropped, and KeepAlive and IsNavigationTarget return
        /// false.
        /// </summary>
        private void OnComplited()
        {
            _alive = false;
            _isTarget = false;
            _context = null;
        }

        private void LoadDocuments()
        {

            // Cancelling the previous token stops a load that has not started yet, and its
            // continuation. A load already running keeps going but writes _cachedDocumentsEx
            // only if it has not been cancelled.
            if (_ctsLoadDocuments != null)
            {
                lock (_cacheLock)
                {
                    _ctsLoadDocuments.Cancel();
                }
            }
            // The token is captured before the task starts, so the lambda tests this load's token
            // even after a later call replaces the source.
            _ctsLoadDocuments = new CancellationTokenSource();
            var token = _ctsLoadDocuments.Token;
            // Set on the caller's thread; the continuation clears it on the failure path or in the
            // UI-thread update.
            IsBusy = true;
            Task.Factory.StartNew(() =>
                                      {
                                          // All repository work, including materialising the
                                          // results with ToArray, happens inside this unit-of-work
                                          // scope.
                                          using (_uowService.GetScope())
                                          {

                                              // Connections are loaded once per view model, on the
                                              // first load; later loads reuse the list.
                                              if (Connections == null)
                                              {
                                                  var connectionRepo = _dalFacade.Repositories.ConnectionRepository;
                                                  Connections = connectionRepo.Query(new PfrConnectionQueryParam { CompanyIdentifier = _company.Identifier }).ToArray();
                                              }
                                              if (Connections.Any())
                                              {

                                                  var exchangeRepo = _dalFacade.Repositories.ExchangeRepository;

                                                  // Filters by the step's year and mapped reporting
                                                  // period, and by connection identifiers as strings:
                                                  // the selected one, or all of them.
                                                  var prm = new PfrExchangeQueryParam
                                                      {
                                                          Year = _year,
                                                          Period = Map(_period),
                                                          RelatedConnectionsIdentifiers = SelectedConnection != null ? new List<string> { SelectedConnection.Identifier.ToString() } : Connections.Select(x => x.Identifier.ToString()).ToList()
                                                      };

                                              

                                                  // This include set is requested so the filter below
                                                  // can read each exchange's first transaction and its
                                                  // main document.
                                                  var include = _dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments;
                                                  // Keeps exchanges whose first transaction's main
                                                  // document type is INFF_1151021, wraps each with its
                                                  // type's friendly name and a detected status, and
                                                  // materialises the array. An exchange with no
                                                  // transactions makes First throw, and that reaches
                                                  // the continuation as the task exception.
                                                  var loaded = exchangeRepo.Query(prm, include)
                                                                                   .Where(
                                                                                       ex =>
                                                                                       ex.Transactions.First().MainDocument.
                                                                                           DocumentType ==
                                                                                       PFRDocumentType.INFF_1151021)
                                                                                   .Select(a => new DocumentExchangeAdapter(
                                                                                       a,
                                                                                       a.Type.FriendlyName(),
                                                                                       _statusDetector.Get(a)))
                                                                                   .ToArray();
                                                  // Checking the token under the same lock used for
                                                  // cancelling means that a load cancelled before this
                                                  // check leaves the cache as it was.
                                                  lock (_cacheLock)
                                                  {
                                                      if (!token.IsCancellationRequested)
                                                          _cachedDocumentsEx = loaded;
                                                  }
                                              }
                                              else
                                              {
                                                  // Set instead of querying exchanges, so the
                                                  // continuation stops early.
                                                  ConectionNoExist = true;
                                              }
                                          }

                                      }, _ctsLoadDocuments.Token)
                .ContinueWith(
                    t =>
                        {
                            // Cancelled, failed and no-connection loads only clear IsBusy; an
                            // exception is also passed to the context's OnException.
                            if (t.IsCanceled || t.Exception != null || ConectionNoExist)
                            {
                                if (t.Exception != null)
                                {
                                    _context.OnException(t.Exception);
                                }
                                IsBusy = false;
                                return;
                            }
                            // Applies the same auto-mode filter as the IsAutoMode setter. It is
                            // built on the worker thread but runs only when the Documents setter
                            // copies it on the UI thread.
                            IEnumerable<DocumentExchangeAdapter> docuemnts = _cachedDocumentsEx;
                            if (IsAutoMode)
                            {
                                docuemnts = _cachedDocumentsEx
                                    .Where(x => x.Status == StatementStatus.Accepted)
                                    .GroupBy(x => x.DocumentExchange.RelatedConnectionIdentifier)
                                    .Select(g => FirstOrDefaultByCorrectionNumberAndDate(g))
                                    .Where(x => x != null);
                            }
                            // Documents, SelectedDocuments and IsBusy are bound properties, so
                            // they are assigned through the dispatcher, and IsBusy is cleared
                            // last.
                            UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal,
                                              (Action)(() =>
                                                       {
                                                           Documents = docuemnts;
                                                           if (Documents != null && Documents.Any())
                                                           {

                                                               SelectedDocuments = IsAutoMode ? Documents : new[] { docuemnts.First() };
                                                           }
                                                           else
                                                           {
                                                               SelectedDocuments = null;
                                                           }
                                                           IsBusy = false;
                                                       }));
                        }, _ctsLoadDocuments.Token);

        }

        /// <summary>
        /// Returns null for an empty sequence; callers drop such results with Where(x =&gt; x !=
        /// null). Example: correction numbers null, 0, 2 and 2 give the newer of the two documents
        /// with 2.
        /// </summary>
        private DocumentExchangeAdapter FirstOrDefaultByCorrectionNumberAndDate(IEnumerable<DocumentExchangeAdapter> adapters)
        {
            // Correction numbers are compared as numbers, and a null correction number sorts last
            // in descending order. If the highest correction number is shared, the newest of the
            // tied documents by create date is taken.
            var docEx = adapters
                                              .OrderByDescending(x => x.DocumentExchange.CorrectionNumber)
                                              .ThenByDescending(x => x.CreateDate)
                                              .FirstOrDefault();
            if (docEx == null)
            {
                docEx = adapters
                        .OrderByDescending(x => x.CreateDate)
                        .FirstOrDefault();
            }
            return docEx;

        }

        /// <summary>
        /// Turns a quarter into the reporting period found by its code: QuaterI "3", QuaterII "6",
        /// QuaterIII "9", QuaterIV "0". It returns null if the set has no such code. Any other
        /// period type throws NotSupportedException, which during a load reaches the continuation
        /// as the task exception.
        /// </summary>
        private IReportingPeriod Map(PeriodType Period)
        {
            switch (Period)
            {
                case (PeriodType.QuaterI):
                    return _reportingPeriodSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == "3");
                case (PeriodType.QuaterII):
                    return _reportingPeriodSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == "6");
                case (PeriodType.QuaterIII):
                    return _reportingPeriodSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == "9");
                case (PeriodType.QuaterIV):
                    return _reportingPeriodSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == "0");
                default:
                    throw new NotSupportedException("Неверный период в документе");
            }
        }

        /// <summary>
        /// Maps each Quarter value one-to-one onto the matching PeriodType; any other value throws
        /// NotSupportedException.
        /// </summary>
        private PeriodType MapFromPfrQuart(Quarter quarter)
        {
            switch (quarter)
            {
                case (Quarter.First):
                    return PeriodType.QuaterI;
                case (Quarter.Second):
                    return PeriodType.QuaterII;
                case (Quarter.Third):
                    return PeriodType.QuaterIII;
                case (Quarter.Fourth):
                    return PeriodType.QuaterIV;
                default:
                    throw new NotSupportedException("Неверный период в документа");
            }
        }
    }
}
