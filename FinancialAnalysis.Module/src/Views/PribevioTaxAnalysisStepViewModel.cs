/*
 * Builds the list of PRIBEVIO-4 documents for the company, year and period of a tax analysis step,
 * and hands the chosen ones to that step's context. The documents are loaded off the UI thread and
 * published to the UI in two groups: unsent drafts and documents taken from exchanges. In
 * automatic mode one sent document per connection is picked; in manual mode the user's grid
 * selection is used. The context's next-step notification triggers that hand-off, and its
 * completion makes the view model drop out of region reuse. An import command validates an
 * external XML file against the current year and period before running the import with a progress
 * dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using FinancialAnalysis.Module.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.Module;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using ViewNames = LANBEREL.Pribevio.Module.Constants.ViewNames;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// View model for the PRIBEVIO step. It keeps its own copy of company, year and period from the
    /// shared step context, so it can tell when navigation brings a new period.
    /// </summary>
    public class PribevioTaxAnalysisStepViewModel : WithCommandsViewModel, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// Open-file filter: the text before the bar is the label shown to the user, and after it
        /// is a wildcard in which {0} becomes the connection's registration number, so a number R
        /// gives R_*_*.xml.
        /// </summary>
        private const string FILTER_PATTERN = "Отчетность (PRIBEVIO-4)|{0}_*_*.xml";
        private bool _isBusy;
        private IEnumerable<DocumentExchangeAdapter> _documents;
        private IEnumerable _selectedDocuments;
        private int _year;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly IReportingPeriodSet _reportingPeriodSet;
        private ICompany _company;
        private bool _isTarget;
        /// <summary>
        /// Backs KeepAlive. Together with _isTarget it is cleared when the step context completes.
        /// </summary>
        private bool _alive;
        private PeriodType _period;
        private bool _isAutoMode;
        private IPribevioStepContext _context;
        /// <summary>
        /// The automatic-mode selection: one sent document per connection, rebuilt on the UI thread
        /// after each load.
        /// </summary>
        private IEnumerable<DocumentExchangeAdapter> _autoFindedDocuments;
        private readonly IExchangeStatusDetector _statusDetector;
        private readonly IPribevioActivitiesSet _activitySet;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private IConnection _connection;
        /// <summary>
        /// Set by the background load: true when the company has no connection, which also makes
        /// the load's continuation stop early.
        /// </summary>
        private bool _conectionNoExist;
        /// <summary>
        /// Source of the current load's token. Each new load cancels the previous one.
        /// </summary>
        private CancellationTokenSource _ctsLoadDocuments;
        /// <summary>
        /// Written by the background load and read by the UI-thread callback. Both lists are
        /// replaced only by a load that has not been cancelled.
        /// </summary>
        private List<DocumentExchangeAdapter> _dirtyDocAdapted;
        private List<DocumentExchangeAdapter> _exchangesAdapted;

        public PribevioTaxAnalysisStepViewModel(IPribevioDalFacade dalFacade,
                                           IPribevioUoWService uowService,
                                           IReportingPeriodSet reportingPeriodSet,
                                           IContextProvider contextProvider,
                                           IExchangeStatusDetector statusDetector,
                                           IPribevioActivitiesSet activitySet,
                                           IEventAggregator eventAggregator,
                                           IHostContentFactory hostFactory,
                                           IRegionManager regionManager)
        {
            _alive = true;
            _isTarget = true;
            // Automatic selection is the default until the view binds otherwise.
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
            InfoDialog = new UserDialogRequest();

            // Runs last because it starts a document load, which needs the injected services and
            // the dialog requests assigned above.
            Initialize(contextProvider);
        }

        public bool IsAutoMode
        {
            get { return _isAutoMode; }
            set
            {
                _isAutoMode = value;
                RaisePropertyChanged(() => IsAutoMode);
            }
        }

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
            get { return _documents; }
            private set
            {
                // Every assignment wraps the value in a new ObservableCollection, so the grid
                // binds to a copy and later changes to the source sequence are not seen.
                _documents = new ObservableCollection<DocumentExchangeAdapter>(value);
                RaisePropertyChanged(() => Documents);
            }
        }

        /// <summary>
        /// Left untyped so a grid's multi-selection can bind directly. OnNext casts each item to
        /// DocumentExchangeAdapter.
        /// </summary>
        public IEnumerable SelectedDocuments
        {
            get { return _selectedDocuments; }
            set
            {
                _selectedDocuments = value;
                RaisePropertyChanged(() => SelectedDocuments);
            }
        }

        public IEnumerable<DocumentExchangeAdapter> AutoFindedDocuments
        {
            get { return _autoFindedDocuments; }
            private set
            {
                _autoFindedDocuments = value;
                RaisePropertyChanged(() => AutoFindedDocuments);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// Prism reuses this instance for navigation until OnComplited sets the flag to false.
        /// After that a new instance is created.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return _isTarget;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reloads only when the context's year or period changed since the last InitContext. A
        /// change of company alone keeps the current list.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (_context.Year != _year || _context.Period != _period)
            {
                InitContext();
                LoadDocuments();
            }
        }

        /// <summary>
        /// Prism keeps the view in its region while this is true. It becomes false once the step
        /// context completes.
        /// </summary>
        public bool KeepAlive
        {
            get { return _alive; }
        }

        private void ConfigureCommands()
        {
            _commands["Import"] = new DelegateCommand(OmImport);
        }

        /// <summary>
        /// Lets the user pick a file and builds an import activity for it. The file must pass a
        /// validation run that matches the current year and period; only then is the real import
        /// shown with a progress dialog.
        /// </summary>
        private void OmImport()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.CheckFileExists = true;
            // Uses _connection from the last load, so the filter matches files for the company's
            // current connection.
            openFileDialog.Filter = String.Format(FILTER_PATTERN, _connection.RegNumber);

            var result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The callback given to the activity lets the user choose among candidate
                // connections. It blocks its calling thread until the chooser reports a choice or
                // a cancel, and a cancel returns null.
                var activity = _activitySet.GetCanDocImportActivity(connections =>
                {
                    IConnection selectedConnection = null;
                    // Auto-reset: a single Set releases the one WaitOne below.
                    var waiter = new AutoResetEvent(false);
                    UIThreadDispatcher.Instance.Invoke(() =>
                    {
                        var host = _hostFactory.CreateHost();
                        _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                        _regionManager.RequestNavigate(host.RegionName,
                                                       ViewNames.PribevioImportChooseConnectionView);

                        ((IView<IPribevioImportChooseConnectionViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single())
                            .ViewModel
                            .Initialize(connections,
                                        c =>
                                        {
                                            // Choosing stores the connection before releasing the
                                            // wait, so the return below sees it. The cancel
                                            // callback only releases the wait and leaves the
                                            // result null.
                                            selectedConnection = c;
                                            waiter.Set();
                                        },
                                        () => { waiter.Set(); });
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                    waiter.WaitOne();
                    return selectedConnection;
                });
                // The file name must be set before CheckImportedDocumentCompatibility runs the
                // activity.
                activity.SetImporInfo(openFileDialog.FileName);

                // A file whose year or quarter differs from this step's period is rejected with an
                // info dialog. This runs before any import happens.
                if (CheckImportedDocumentCompatibility(activity))
                {
                    // Maps the import activity to what runs after it. The list is reloaded only
                    // when the import was not halted, so a cancelled import leaves the grid as it
                    // was.
                    var actionDictionary = new Dictionary<IActivity, Action>();
                    actionDictionary.Add(activity.ImportActivity, () =>
                    {
                        if (!activity.IsHalted)
                        {
                            LoadDocuments();
                        }
                    });

                    // A new dialog host is raised and the progress view is navigated into its
                    // region. The published event then carries the titles and the completion
                    // actions for that view.
                    var dialog = _hostFactory.CreateHost();

                    DialogRequest.Raise(dialog);
                    _regionManager.RequestNavigate(dialog.RegionName,
                                                   CommonViewNames.ProgressReportView);
                    _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                        new ActivityRunReportingEventArg("Импорт документа для анализа",
                                                         "Данные подготовлены!",
                                                         actionDictionary));
                }
                else
                {
                    InfoDialog.Raise("Документ не может быть импортирован.");
                }
            }
        }

        /// <summary>
        /// Returns true only when the activity also implements IPribevioValidationActivity and its
        /// validation result names both a year and a quarter. That year must equal _year, and the
        /// quarter, mapped to a PeriodType, must equal _period. Any other activity returns false.
        /// </summary>
        private bool CheckImportedDocumentCompatibility(ICanDocImportActivity<string> activity)
        {
            var validation = activity as IPribevioValidationActivity;
            if (validation.IsNotNull())
            {
                // The activity is run here with a background progress report so that
                // ValidationResult is filled before it is read.
                activity.Run(new ProgressReportBackground());
                var validationResult = validation.ValidationResult;
                int year;
                PribevioReportingPeriodType quart;
                if (!validationResult.Year.IsNullEmpty() && !validationResult.Quart.IsNullEmpty())
                {
                    // XmlConvert throws on text that is not a plain integer, so a malformed year
                    // or quarter raises an exception instead of returning false.
                    year = XmlConvert.ToInt32(validationResult.Year);
                    // Quarter values outside the four known ones make MapFromPribevioQuart throw
                    // instead of returning false.
                    quart = (PribevioReportingPeriodType)XmlConvert.ToByte(validationResult.Quart);
                }
                else
                {
                    return false;
                }
                // For example, a half-year file maps to QuaterII and passes only when this step is
                // for QuaterII of the same year.
                if (year != _year || MapFromPribevioQuart(quart) != _period)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Subscribes to the step context before the first load. OnNext and OnComplited then follow
        /// the step's lifecycle for as long as the context lives.
        /// </summary>
        private void Initialize(IContextProvider contextProvider)
        {
            _context = contextProvider.GetContext<IPribevioStepContext>();
            _context.SubscribeOnNext(OnNext);
            _context.SubscribeOnComplited(OnComplited);
            ConfigureCommands();
            InitContext();
            LoadDocuments();
        }

        /// <summary>
        /// Caches company, year and period so OnNavigatedTo can detect changes and the background
        /// load reads a stable snapshot.
        /// </summary>
        private void InitContext()
        {
            _company = _context.Company;
            _year = _context.Year;
            _period = _context.Period;
        }

        /// <summary>
        /// Called when the step flow moves on. The guard returns early for other steps while the
        /// view model is alive.
        /// </summary>
        private void OnNext(TaxAnalysisStep step)
        {
            if (_alive && step != TaxAnalysisStep.PribevioStep)
            {
                return;
            }
            // Manual mode passes the grid selection, and automatic mode passes the auto-found set.
            // When the active mode has nothing, SetPRIBEVIO is not called at all.
            if (!IsAutoMode && SelectedDocuments.IsNotNull() && SelectedDocuments.Cast<object>().Count() > 0)
            {
                _context.SetPRIBEVIO(SelectedDocuments.Cast<DocumentExchangeAdapter>().Select(a => a.Document));
            }
            else if (IsAutoMode && AutoFindedDocuments.IsNotNull() && AutoFindedDocuments.Any())
            {
                _context.SetPRIBEVIO(_autoFindedDocuments.Select(a => a.Document));
            }
        }

        /// <summary>
        /// After completion the view model is dropped from region reuse and no longer holds the
        /// context.
        /// </summary>
        private void OnComplited()
        {
            _alive = false;
            _isTarget = false;
            _context = null;
        }

        /// <summary>
        /// Queries the connection, drafts and exchanges inside one unit-of-work scope on a worker
        /// task. A continuation then reports errors, and the UI dispatcher rebuilds Documents and
        /// AutoFindedDocuments.
        /// </summary>
        private void LoadDocuments()
        {
            // Cancels the previous load so a late result cannot overwrite the documents for a
            // newer year or period. A body already running finishes its queries, but keeps its
            // lists only if it has not been cancelled.
            if (_ctsLoadDocuments != null)
            {
                _ctsLoadDocuments.Cancel();
            }
            _ctsLoadDocuments = new CancellationTokenSource();
            var token = _ctsLoadDocuments.Token;
            // Cleared in the continuation: on the early-exit path, or once the UI update is
            // queued, which can be before that update runs.
            IsBusy = true;
            Task
                .Factory
                .StartNew(() =>
                {
                    // No transaction is requested; the scope only groups the read queries.
                    using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.None))
                    {
                        var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                        // Only the first connection for the company is used. If there is none,
                        // only the flag below is set.
                        _connection = connectionRepository.Query(new PribevioConnectionQueryParam{CompanyIdentifier = _company.Identifier}).FirstOrDefault();
                        if (_connection.IsNotNull())
                        {
                            var documentRepository = _dalFacade.Repositories.DocumentRepository;
                            var exchangeRepository = _dalFacade.Repositories.ExchangeRepository;

                            // Exchanges are filtered by the period code from Map, for example "6"
                            // for QuaterII.
                            var paramOfExchange = new PribevioExchangeQueryParam
                            {
                                RelatedConnections = new List<string> { _connection.Identifier.ToString() },
                                Year = _year,
                                PeriodCode = this.Map(_period).PeriodCode,
                            };

                            // Unsent drafts of type Pribevio4 for the same connection, year and
                            // period.
                            var paramOfDIRTYDocument = new PribevioDocumentQueryParam
                            {
                                RelatedConnections = new List<string> { _connection.Identifier.ToString() },
                                Year = _year,
                                Period = Map(_period),
                                Type = DocumentType.Pribevio4,
                                DirtyDocuments = true,
                            };

                            var includeSet = _dalFacade.Includes.DocumentIncludesSet.LoadContent;
                            var includeExchangeSet =
                                _dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments;

                            // Drafts have no exchange, so each gets the NonExisent status and its
                            // type's friendly name as description.
                            var dirtyDocAdapted = documentRepository.Query(paramOfDIRTYDocument, includeSet).Select(a => new DocumentExchangeAdapter(a, StatementStatus.NonExisent,
                                                                            a.Type
                                                                            .FriendlyName())).Cast<DocumentExchangeAdapter>().ToList();

                            var docs = exchangeRepository.Query(paramOfExchange,includeExchangeSet);

                            // Each exchange is shown through the first document of its first
                            // transaction. Its status comes from the detector, so only exchanges
                            // that reach Sent can enter automatic selection.
                            var exchangesAdapted = docs.Select(a => new DocumentExchangeAdapter(a.Transactions.FirstOrDefault().Documents.First(),
                                                                            _statusDetector.Get(a),
                                                                            a.Transactions.FirstOrDefault().Documents.First().Type
                                                                            .FriendlyName())).Cast<DocumentExchangeAdapter>().ToList();

                            // A load cancelled by a newer one leaves the lists to the newer load.
                            if (!token.IsCancellationRequested)
                            {
                                ConectionNoExist = false;
                                _dirtyDocAdapted = dirtyDocAdapted;
                                _exchangesAdapted = exchangesAdapted;
                            }
                        }
                        else
                        {
                            // Set outside the cancellation check, so the continuation skips the UI
                            // update whenever no connection was found.
                            ConectionNoExist = true;
                        }
                    }
                }, _ctsLoadDocuments.Token)
                .ContinueWith(t =>
                {
                    // Exits early on cancellation, fault, or a missing connection, leaving
                    // Documents unchanged.
                    if (t.IsCanceled || t.Exception.IsNotNull() || ConectionNoExist)
                    {
                        if (t.Exception.IsNotNull())
                        {
                            // Faults are passed to the step context for reporting.
                            _context.OnException(t.Exception);
                        }
                        IsBusy = false;
                        return;
                    }

                   
                    // Documents and AutoFindedDocuments are bound properties, so they are rebuilt
                    // on the UI thread.
                    UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                    {
                        if (_exchangesAdapted != null && _dirtyDocAdapted != null)
                        {
                            // Exchange documents come first, then drafts. Union drops entries that
                            // the adapter's default equality treats as equal.
                            Documents = _exchangesAdapted.Union(_dirtyDocAdapted);
                        }
                        else
                        {
                            Documents = _dirtyDocAdapted ?? null;  
                        }    

                        // Automatic mode keeps one document per connection, chosen only among
                        // documents whose status is Sent.
                        AutoFindedDocuments = Documents?.Where(d => d.StatementStatus == StatementStatus.Sent)
                        .GroupBy(g => g.Document.RelatedConnectionIdentifier)
                        .Select(c => FirstOrDefaultByCorrectionNumberAndDate(c))
                        .Where(x => x!=null);
                    }));
                    IsBusy = false;
                }, _ctsLoadDocuments.Token);
        }

        /// <summary>
        /// Maps a quarter to the reporting period with the matching code: QuaterI to "3", QuaterII
        /// to "6", QuaterIII to "9", QuaterIV to "12". Any other PeriodType throws. When no period
        /// in the set has the code, null is returned.
        /// </summary>
        private IReportingPeriod Map(PeriodType Period)
        {
            switch (Period)
            {
                case PeriodType.QuaterI:
                    return _reportingPeriodSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == "3");
                case PeriodType.QuaterII:
                    return _reportingPeriodSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == "6");
                case PeriodType.QuaterIII:
                    return _reportingPeriodSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == "9");
                case PeriodType.QuaterIV:
                    return _reportingPeriodSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == "12");
                default:
                    throw new NotSupportedException("Неверный период в документа");
            }
        }

        /// <summary>
        /// Maps the period stated in an imported file to a quarter. Each cumulative span counts as
        /// the quarter it ends in, so NineMonths becomes QuaterIII.
        /// </summary>
        private PeriodType MapFromPribevioQuart(PribevioReportingPeriodType quart)
        {
            switch (quart)
            {
                case PribevioReportingPeriodType.OneQuarter:
                    return PeriodType.QuaterI;
                case PribevioReportingPeriodType.HalfYear:
                    return PeriodType.QuaterII;
                case PribevioReportingPeriodType.NineMonths:
                    return PeriodType.QuaterIII;
                case PribevioReportingPeriodType.Year:
                    return PeriodType.QuaterIV;
                default:
                    throw new NotSupportedException("Неверный период в документа");
            }
        }

        /// <summary>
        /// Picks the document with the highest correction number. When the top two share that
        /// number, the newest of those by creation date wins instead. For example, corrections 2
        /// created 1 March, 2 created 5 March and 1 created 9 March give the one created 5 March.
        /// With 2, 1 and 1, the 2 wins no matter what the dates are.
        /// </summary>
        private DocumentExchangeAdapter FirstOrDefaultByCorrectionNumberAndDate(IEnumerable<DocumentExchangeAdapter> adapters)
        {
            // CorrectionNumber is nullable, and in a descending sort documents without one come
            // after all numbered ones.
            var adapter = adapters.OrderByDescending(x => x.Document.CorrectionNumber)
                                        .ThenByDescending(x => x.Document.CreationDate)
                                        .FirstOrDefault();

            return adapter ?? adapters
                                .OrderByDescending(x => x.Document.CreationDate)
                                .FirstOrDefault();
        }

        /// <summary>
        /// One grid row. Display values go into the row adapter's indexer at construction, and the
        /// typed properties serve code such as the automatic selection.
        /// </summary>
        public class DocumentExchangeAdapter : RowAdapter
        {
            private IDocument _document;
            private string _description;
            private StatementStatus _status;

            public DocumentExchangeAdapter(IDocument document, StatementStatus status, string description)
            {
                Document = document;
                Description = description;
                StatementStatus = status;

                // These column values are captured once. Setting Description later does not change
                // the "Description" column.
                this["Description"] = description;
                this["ReportingYear"] = document.Year;
                this["StatementStatus"] = StatementStatus;
                this["CorrectionNumber"] = document.CorrectionNumber;
                this["CreateDate"] = document.CreationDate;
            }

            /// <summary>
            /// Excluded from data binding so the raw document is not offered as a column.
            /// </summary>
            [System.ComponentModel.Bindable(false)]
            public IDocument Document
            {
                get { return _document; }
                private set { _document = value; }
            }

            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            public DateTime CreationDate
            {
                get { return _document.CreationDate; }
            }

            /// <summary>
            /// Returns the number as text, or null when the document has none, so the cell stays
            /// empty.
            /// </summary>
            public string CorrectionNumber
            {
                get
                {
                    if (!_document.CorrectionNumber.HasValue)
                    {
                        return null;
                    }

                    return _document.CorrectionNumber.Value.ToString();
                }
            }

            /// <summary>
            /// Fixed at construction: NonExisent for drafts, or the detector's result for
            /// exchanges.
            /// </summary>
            public StatementStatus StatementStatus
            {
                get { return _status; }
                private set { _status = value; }
            }
        }
    }
}
