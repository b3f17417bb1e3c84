/*
 * Lists the returns imported for the step context's company, year and quarter, and hands the ones
 * the user keeps to the step context when it asks for the next step. Each load, started by the
 * constructor, by a route change, by navigation with a changed year or quarter, or after an
 * import, runs on a pool thread. The results go into cached fields, which the UI thread then
 * copies into the bound properties. In auto mode the returns are grouped per KND code, and per
 * month for monthly returns. Missing returns are reported as warnings by the nested detector. In
 * manual mode the user selects returns from a flat list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Region view model for the tax analysis step. It stays in its region and remains a navigation
    /// target until the step context signals completion through OnComplited.
    /// </summary>
    public class ZendatraTaxAnalysisStepViewModel : WithCommandsViewModel, INavigationAware, IRegionMemberLifetime
    {
        #region Constants

        private const string FILTER_PATTERN = "Отчетность (PRIBEVIO-4)|{0}_*_*.xml";

        #endregion

        #region Private fields

        private readonly ISerializableDictionaryService _dicService;
        private readonly IFormSchemasFacade _formsFacade;
        private readonly IDocInfrastructureStatusService _docStatusService;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;

        /// <summary>
        /// Step context shared with the rest of the wizard. Loads read its company, year and
        /// period, and OnNext writes the chosen returns and trading fee back to it.
        /// </summary>
        private IZendatraStepContext _context;
        private bool _isBusy;
        private IEnumerable _selectedDocuments;
        private bool _isTarget;
        /// <summary>
        /// Backs both KeepAlive and the OnNext guard. It is cleared only by OnComplited.
        /// </summary>
        private bool _alive;
        private string _tradingFees;
        private bool _isAutoMode;
        private LANBEREL.Infrastructure.DAL.Entities.ICompany _company;
        /// <summary>
        /// _year and _period are the context values the current data was loaded for. OnNavigatedTo
        /// compares them with the context to decide whether a reload is needed.
        /// </summary>
        private int _year;
        private PeriodType _period;
        private ITaxActivitiesSet _activitySet;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private readonly ITaxAnalyzeImporter _importer;
        private bool _conectionNoExist;
        /// <summary>
        /// Routes of the company's connection. They are filled once, by the first load that finds
        /// any.
        /// </summary>
        private IEnumerable<ITaxRoute> _routes;
        private ITaxRoute _selectedRoute;

        #endregion

        #region Constructors

        /// <summary>
        /// Every service must be stored before Initialize runs, because Initialize starts the first
        /// load, and that load reads _docInfoFactory and the DAL facades.
        /// </summary>
        public ZendatraTaxAnalysisStepViewModel(ITaxUoWService uowService, ITaxDalFacade dalFacade,
            IContextProvider contextProvider, IFormSchemasFacade formsFacade,
            IDocInfrastructureStatusService docStatusService, ISerializableDictionaryService dicService,
            ITaxActivitiesSet activitySet, IEventAggregator eventAggregator, IHostContentFactory hostFactory,
            IRegionManager regionManager, ITaxAnalyzeImporter importer, IDocumentInfoFactory docInfoFactory)
        {
            _formsFacade = formsFacade;
            _docStatusService = docStatusService;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _dicService = dicService;
            _activitySet = activitySet;

            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _importer = importer;
            _regionManager = regionManager;
            _docInfoFactory = docInfoFactory;

            _alive = true;
            _isTarget = true;
            // _isAutoMode starts as false, so this assignment runs the setter's auto branch. The
            // bound lists are set from the cached fields, which are still empty before the first
            // load.
            IsAutoMode = true;
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            // Called last so the context subscriptions, the Import command and the first load all
            // see fully initialised fields.
            Initialize(contextProvider);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Switching mode never reloads. It only swaps which cached result set is bound, so both
        /// modes show data from the same load.
        /// </summary>
        public bool IsAutoMode
        {
            get { return _isAutoMode; }
            set
            {
                // Assigning the current value does nothing, so the bound lists and the selection
                // are not reset.
                if (_isAutoMode == value) return;

                _isAutoMode = value;
                RaisePropertyChanged(() => IsAutoMode);

                if (IsAutoMode)
                {
                    Documents = null;
                    SelectedDocuments = null;
                    AutoDocuments = _cachedAutoDocuments;
                    Warnings = _cachedWarnings;
                }
                else
                {
                    AutoDocuments = null;
                    Warnings = null;
                    Documents = _cachedDocuments;
                    // Manual mode preselects the first cached return, so OnNext has something to
                    // hand on even if the user never touches the list. The list is null when no
                    // connection was found, or before the first load finishes.
                    if (_cachedDocuments != null && _cachedDocuments.Any())
                    {
                        SelectedDocuments = new[] {_cachedDocuments.First()};
                    }
                }
            }
        }

        /// <summary>
        /// The setter wraps the given sequence in a new ObservableCollection, so the bound list is
        /// a snapshot taken when it is assigned.
        /// </summary>
        public IEnumerable<Warning> Warnings
        {
            get { return _warnings; }
            private set
            {
                _warnings = value.With(x => new ObservableCollection<Warning>(x));
                RaisePropertyChanged(() => Warnings);
            }
        }

        /// <summary>
        /// Set on the pool thread by each load. It is true when the company has no connection, and
        /// it stops the continuation from publishing results to the UI.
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

        /// <summary>
        /// Set to true when a load starts and cleared by the load's continuation. It is cleared on
        /// the pool thread on failure, and on the UI thread on success.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Bound in auto mode. Each group holds the returns of one KND code, with one entry per
        /// month for monthly returns, or a single entry otherwise.
        /// </summary>
        public IEnumerable<GroupDocumentsAdapter> AutoDocuments
        {
            get { return _autoDocuments; }
            private set
            {
                _autoDocuments = value.With(x => new ObservableCollection<GroupDocumentsAdapter>(x));
                RaisePropertyChanged(() => AutoDocuments);
            }
        }

        /// <summary>
        /// Bound in manual mode. It holds every matched return for the company, year and route,
        /// without the quarter filter applied to auto mode.
        /// </summary>
        public IEnumerable<SimpleDocumentAdapter> Documents
        {
            get { return _documents; }
            private set
            {
                _documents = value.With(x => new ObservableCollection<SimpleDocumentAdapter>(x));
                RaisePropertyChanged(() => Documents);
            }
        }

        /// <summary>
        /// Written by the view's multi-select. OnNext casts every item to SimpleDocumentAdapter, so
        /// only items from Documents may be placed here.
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

        /// <summary>
        /// Kept as text from the input box. OnNext passes it to the context only when it parses as
        /// an int: for example "150" gives 150, while "1.5" or an empty box leaves the context
        /// unchanged.
        /// </summary>
        public string TradingFees
        {
            get { return _tradingFees; }
            set
            {
                _tradingFees = value;
                RaisePropertyChanged(() => TradingFees);
            }
        }

        public IEnumerable<ITaxRoute> Routes
        {
            get { return _routes; }
            // Protected setter. Loads assign it on the UI thread only while it is still null.
            protected set
            {
                _routes = value;
                RaisePropertyChanged(() => Routes);
            }
        }

        /// <summary>
        /// Every assignment starts a full reload, even when the same route is set again. A null
        /// route makes the next load query all of the connection's routes and pick one return per
        /// KPP.
        /// </summary>
        public ITaxRoute SelectedRoute
        {
            get { return _selectedRoute; }
            set
            {
                _selectedRoute = value;
                RaisePropertyChanged(() => SelectedRoute);
                LoadDocuments();
            }
        }

        /// <summary>
        /// Raised by OmImport to open the host dialog that shows the import progress view.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Simple message dialog, used when none of the chosen files could be imported.
        /// </summary>
        public UserDialogRequest InfoDialog { get; private set; }

        #endregion

        #region INavigationAware implementation

        /// <summary>
        /// Prism reuses this instance for navigation only until OnComplited clears _isTarget.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return _isTarget;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reloads only when the context's year or quarter differs from the snapshot of the last
        /// initialisation. A change of company alone does not trigger a reload here.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (_context.Year != _year || _context.Period != _period)
            {
                // The snapshot must be refreshed first, so a second navigation with the same
                // context does not reload again.
                InitContext();
                LoadDocuments();
            }
        }

        #endregion

        #region IRegionMemberLifetime implementation

        /// <summary>
        /// Read by Prism to decide whether the view stays in the region after it is navigated away
        /// from. OnComplited turns it off so the view can be removed.
        /// </summary>
        public bool KeepAlive
        {
            get { return _alive; }
        }

        #endregion

        #region Private rutine methods

        /// <summary>
        /// Registers the Import command in the command map inherited from WithCommandsViewModel,
        /// where the view binds to it by key.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["Import"] = new DelegateCommand(OmImport);
        }

        /// <summary>
        /// Lets the user pick one or more existing files. The importer first tries them as one
        /// group, and falls back to importing each file alone. The resulting import activities are
        /// run through the shared progress report view, and the returns are reloaded once that view
        /// closes.
        /// </summary>
        private void OmImport()
        {
            var dialog = new OpenFileDialog
            {
                CheckFileExists = true,
                Multiselect = true,
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var data = new Dictionary<IActivity, Action>();
                // The group attempt is all or nothing. If it fails, every file is tried alone, and
                // only the files that succeed are kept.
                var groupImportInfo = _importer.GetImportGroupInfo(dialog.FileNames);
                if (groupImportInfo.IsImportSuccess)
                {
                    // Each activity is stored with a null action, so the progress view only runs
                    // the activities and has no follow-up step for them.
                    data.AddRange(groupImportInfo.ImportActivities.Select(a => new KeyValuePair<IActivity, Action>(a, null)));
                }
                else
                {
                    foreach (var filename in dialog.FileNames)
                    {
                        var importInfo = _importer.GetImportInfo(filename);
                        if (importInfo.IsImportSuccess)
                        {
                            data.Add(importInfo.ImportActivity, null);
                        }
                    }
                }

                // Files that all fail give an empty map, which leads to the info message instead
                // of an empty progress dialog.
                if (data.Count > 0)
                {
                    // The dialog must be raised before the navigation, so the host's region exists
                    // when the progress view is requested into it.
                    BaseCanCloseContent dialogContent = _hostFactory.CreateHost();
                    DialogRequest.Raise(dialogContent);
                    _regionManager.RequestNavigate(dialogContent.RegionName,
                        CommonViewNames.ProgressReportView);
                    // Publishing the event hands the activities to the progress view.
                    // AfterProgressViewClosed reloads the lists so newly imported returns appear.
                    _eventAggregator.GetEvent<ActivityRunReportingEvent>()
                        .Publish(new ActivityRunReportingEventArg("Импорт документа для анализа",
                            "Данные подготовлены!", data)
                        {
                            AfterProgressViewClosed = () => LoadDocuments()
                        });
                }
                else
                {
                    InfoDialog.Raise("Документ не может быть импортирован.");
                }
            }
        }

        /// <summary>
        /// Called by the context when the wizard finishes. KeepAlive and IsNavigationTarget now
        /// return false, and the context reference is dropped, so later OnNext calls are ignored by
        /// the _alive check.
        /// </summary>
        private void OnComplited()
        {
            _alive = false;
            _isTarget = false;
            _context = default(IZendatraStepContext);
        }

        /// <summary>
        /// Called by the context for every step transition. It fills the context with this step's
        /// trading fee and returns before another step moves on.
        /// </summary>
        private void OnNext(TaxAnalysisStep step)
        {
            // Every step's view model receives the same notification, so only this step's value of
            // TaxAnalysisStep is handled. After completion nothing is handled.
            if (!_alive || step != TaxAnalysisStep.ZendatraStep) return;

            int fee;
            if (int.TryParse(TradingFees, out fee)) _context.SetTrading(fee);

            IEnumerable<IDocument> documents = null;
            if (IsAutoMode)
            {
                // In auto mode every document kept for each month or period entry is passed on.
                // After the second pass, that is the single chosen return, or with no route, the
                // return for each KPP.
                documents = AutoDocuments
                    .With(x => x.Select(g => g.Documents)
                               .Select(g => g.SelectMany(d => d.Documents))
                               .Union());
            }
            else
            {
                // Manual mode passes exactly the rows the user selected, in selection order.
                documents = SelectedDocuments
                    .With(x => x.Cast<SimpleDocumentAdapter>().Select(a => a.Document));
            }

            // An empty selection, or an auto-mode list with no returns, leaves any returns the
            // context already holds unchanged.
            if (documents != null && documents.Any()) _context.SetZENDATRA(documents);
        }

        /// <summary>
        /// Subscribing happens before the first load, so a step transition that arrives while the
        /// first load is still running still reaches OnNext.
        /// </summary>
        private void Initialize(IContextProvider contextProvider)
        {
            _context = contextProvider.GetContext<IZendatraStepContext>();
            _context.SubscribeOnNext(OnNext);
            _context.SubscribeOnComplited(OnComplited);

            ConfigureCommands();

            // The snapshot must be taken before LoadDocuments, so OnNavigatedTo compares against
            // the values the first load used.
            InitContext();

            LoadDocuments();
        }

        /// <summary>
        /// Copies the context's company, year and quarter into fields, keeping a record of what the
        /// current data was loaded for.
        /// </summary>
        private void InitContext()
        {
            _company = _context.Company;
            _year = _context.Year;
            _period = _context.Period;
        }

        /// <summary>
        /// Token source of the newest load. Replacing it on each call is how an older load learns
        /// it has been superseded.
        /// </summary>
        private CancellationTokenSource _ctsLoadDocuments;
        private IEnumerable<SimpleDocumentAdapter> _documents;
        /// <summary>
        /// Results of the last finished load for each mode. They outlive a mode switch, so
        /// IsAutoMode can rebind them without querying again.
        /// </summary>
        private IEnumerable<SimpleDocumentAdapter> _cachedDocuments;
        private IEnumerable<GroupDocumentsAdapter> _autoDocuments;
        private IEnumerable<GroupDocumentsAdapter> _cachedAutoDocuments;
        private IEnumerable<Warning> _warnings;
        private IEnumerable<Warning> _cachedWarnings;
        private readonly IDocumentInfoFactory _docInfoFactory;

        /// <summary>
        /// Reloads the returns for the context company, year and quarter, and for the selected
        /// route if there is one. The work runs on a pool thread inside its own new unit-of-work
        /// scope. The results go into the _cached* fields and are then pushed to the bound
        /// properties on the UI thread. A load still running when this is called again is cancelled
        /// first. A load already inside the body still finishes, but it writes the cached fields only
        /// if it has not been cancelled.
        /// </summary>
        private void LoadDocuments()
        {
            // Cancels the previous load before a new source is created, so only the newest load
            // can publish its results.
            if (_ctsLoadDocuments != null)
            {
                _ctsLoadDocuments.Cancel();
            }

            _ctsLoadDocuments = new CancellationTokenSource();
            var token = _ctsLoadDocuments.Token;

            // Set on the calling thread, which in practice is the UI thread, before the work is
            // queued, so the view shows the busy state at once.
            IsBusy = true;

            Task.Factory.StartNew(() =>
            {
                // Maps an Order693 period code to a delivery interval (month, quarter or year) and
                // its index.
                var reportingPeriodSrv = new ReportingPeriodInfoService();

                // Every repository call below shares one new unit-of-work scope, separate from any
                // scope the caller holds. The scope is disposed when the load ends.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireNew))
                {
                    // Only the first connection found for the company is used. With no connection,
                    // the else branch clears the cached results.
                    var connection = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                                                                                        {
                                                                                            CompanyIdentifier =
                                                                                                _context.Company.Identifier
                                                                                        })
                                               .FirstOrDefault();
                    if (connection.IsNotNull())
                    {
                        if (connection.Routes != null &&
                            connection.Routes.Any())
                        {
                            // Routes are filled only once, on the first load that finds them, so a
                            // reload does not reset the user's route choice. The first route is
                            // preselected only when there are two or more routes. Setting it
                            // through the SelectedRoute setter starts a reload with the route
                            // filter.
                            if (Routes == null)
                            {
                                UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                                 {
                                     Routes = connection.Routes;
                                     if (Routes.Skip(1).Any())
                                     {
                                         SelectedRoute = Routes.First();
                                     }
                                 }));
                            }
                        }

                        // Filter shared by both document queries: the connection, the context
                        // year, a fixed list of KND codes and a fixed list of period codes. The
                        // quarter is not part of it and is applied afterwards.
                        var param = new TaxDocumentQueryParam
                                    {
                                        RelatedConnectionsIdentifiers =
                                            new List<string>
                                            {
                                                connection.Identifier.ToString()
                                            },
                                        Year = _context.Year,
                                        KndCollection =
                                            new[]
                                            {
                                                "1151001", "1151006", "1151020", "1151054", "1152017", "1151059",
                                                "1152016", "1152004", "1152011", "1152028", "1152026", "1153005"
                                            },
                                        PeriodCodes =
                                            new[]
                                            {
                                                "01", "02", "03", "13", "20", "21", "25", "35", "36", "37", "51",
                                                "58", "59", "71", "72", "73", "91",
                                                "04", "05", "06", "14", "22", "26", "31", "38", "39", "40", "52",
                                                "54", "60", "61", "62", "74", "75", "76", "92",
                                                "07", "08", "09", "15", "23", "27", "33", "41", "42", "43", "53",
                                                "55", "63", "64", "65", "77", "78", "79", "93",
                                                "10", "11", "12", "16", "24", "28", "34", "44", "45", "46", "56",
                                                "66", "67", "68", "80", "81", "82", "90", "94"
                                            }
                                    };
                        // SelectedRoute is read on the pool thread. A route chosen while this load
                        // runs starts its own load, which supersedes this one.
                        if (SelectedRoute != null)
                        {
                            param.ByTaxRouteIdentifier = SelectedRoute.Identifier;
                        }

                        var docFactory = _docInfoFactory;
                        // Manual-mode list. Every matched return gets its display name from the
                        // document info factory and its statement status. The list is materialised
                        // here, inside the unit-of-work scope.
                        var cachedDocuments =
                            _dalFacade.Repositories.DocumentRepository.Query(param,
                                                                             _dalFacade.Includes.DocumentIncludes
                                                                                       .IncludeTax)
                                      .Select(x =>
                                              {
                                                  var statementStatus = _docStatusService.GetStatementStatusOf(x);
                                                  var description = docFactory.GetName(x);
                                                  return new SimpleDocumentAdapter(x, description, statementStatus);
                                              }).ToArray();

                        // Dictionary of period codes. Its entries' labels name the month entries
                        // of monthly returns.
                        var periodsDic = _dicService.GetDictionaryByName("DocPeriod.xml");
                        var period = _context.Period;
                        // Auto-mode list. The same query is run again, and each return is tagged
                        // with its delivery interval and the quarter that interval falls in. Only
                        // the context's quarter is kept. The returns are grouped by KND; since
                        // every kept item has the same quarter, the quarter in the key does not
                        // split the groups further.
                        var order693Periods =
                            _dalFacade.Repositories.DocumentRepository.Query(param,
                                                                             _dalFacade.Includes.DocumentIncludes
                                                                                       .IncludeTax)
                                      .Select(x =>
                                              {
                                                  var interval = reportingPeriodSrv.GetDeliveryIntervalInfo(
                                                      x.Tax.Order693PeriodCode);
                                                  // For example, a monthly code with index 5 maps to
                                                  // QuaterII, and a yearly code always maps to
                                                  // QuaterIV.
                                                  var quater = GetQuaterType(interval);
                                                  return new {Document = x, Interval = interval, Quarter = quater};
                                              })
                                      .Where(x => x.Quarter == period)
                                      .GroupBy(x => new { Knd = x.Document.Knd, Quater = x.Quarter })
                                      .Select(x =>
                                              {
                                                  // The group is never empty, so its name comes from
                                                  // the first return in it.
                                                  var description = x.FirstOrDefault().With(p => docFactory.GetName(p.Document));
                                                  // The interval type of the first return decides the
                                                  // layout of the whole KND group, so a group whose
                                                  // first return is monthly is split by month index.
                                                  if (x.First().Interval.DeliveryInterval != ReportingDeliveryInterval.Month)
                                                  {
                                                      // Non-monthly returns form one entry, ordered newest
                                                      // first. The entry's status comes from the newest
                                                      // return.
                                                      var groupedDocs = x.OrderByDescending(p => p.Document.CreationDate).Select(p => p.Document).ToArray();
                                                      var statementStatus =
                                                            _docStatusService.GetStatementStatusOf(groupedDocs.First());
                                                      return new GroupDocumentsAdapter(new[]
                                                            {
                                                                new DocumentAdapter(groupedDocs, null, statementStatus)
                                                            }, description);
                                                  }
                                                  else
                                                  {
                                                      // Monthly returns form one entry per month index,
                                                      // each ordered newest first and holding the status
                                                      // of its newest return. Each entry's label is the
                                                      // dictionary label whose key is the period code of
                                                      // the entry's first return.
                                                      return new GroupDocumentsAdapter(x.GroupBy(p => p.Interval.Index)
                                                                                        .Select(g =>
                                                                                                {
                                                                                                    var desc =
                                                                                                        periodsDic.Childs.Where
                                                                                                            (i =>
                                                                                                             i.Key == g.First().Document.Tax.Order693PeriodCode)
                                                                                                                  .FirstOrDefault()
                                                                                                                  .With(
                                                                                                                      i =>
                                                                                                                      i.Label);
                                                                                                    var groupedDocs =
                                                                                                        g.Select(
                                                                                                            p =>
                                                                                                            p.Document)
                                                                                                          .OrderByDescending
                                                                                                            (d =>
                                                                                                             d.CreationDate)
                                                                                                          .ToArray();
                                                                                                    var statementStatus =
                                                                                                        _docStatusService
                                                                                                            .GetStatementStatusOf
                                                                                                            (groupedDocs
                                                                                                                .First());
                                                                                                    return
                                                                                                        new DocumentAdapter
                                                                                                            (groupedDocs,
                                                                                                             desc,
                                                                                                             statementStatus);
                                                                                                })
                                                                                        .ToArray(),
                                                                                    description);
                                                  }
                                              });

                        // Second pass. It narrows each entry to the returns that will be handed
                        // on, and materialises the result with ToArray so the cached value is not
                        // a query run again on the UI thread.
                        order693Periods = order693Periods
                                .Select(x =>
                                {
                                    return new GroupDocumentsAdapter(
                                            x.Documents.Select(a => 
                                            {
                                                var docs = a.Documents;
                                                // With a route chosen, the query already holds one
                                                // route's returns, so a single return is picked for
                                                // the whole entry. An entry with no return that
                                                // passes the status check ends up empty and is
                                                // dropped below.
                                                if (SelectedRoute != null) 
                                                {
                                                    var selected = FirstOrDefaultByCorrectionNumberAndDate(docs);
                                                    docs = selected != null ? new [] { selected } : new IDocument[0];
                                                }
                                                else
                                                {
                                                    // Without a route, one return is picked per KPP
                                                    // string. KPPs where no return passes the check are
                                                    // skipped, so an entry may keep fewer returns than
                                                    // it had KPPs.
                                                    docs = docs.GroupBy(d => d.RelatedRoute.KppString)
                                                                .Select(kppGroup => FirstOrDefaultByCorrectionNumberAndDate(kppGroup))
                                                                .Where(d => d != null)
                                                                .ToArray();
                                                }
                                                // The status is set to Accepted, because every
                                                // return kept by
                                                // FirstOrDefaultByCorrectionNumberAndDate has that
                                                // status.
                                                return new DocumentAdapter(docs, a.Description, StatementStatus.Accepted);
                                            }).Where(a => a.Documents != null && a.Documents.Any()), x.Description);
                                })
                                .Where(x => x.Documents != null && x.Documents.Any())
                                .ToArray();

                        // Warnings are computed from the narrowed auto-mode returns, so a return
                        // that was filtered out counts as missing.
                        var detector = new AnalysisReportingDetector(_formsFacade);
                        var warnings = detector.Detect(order693Periods
                            .Select(x => x.Documents.Select(a => a.Documents)).Union().Union(), _context.Period);

                        // A load cancelled by a newer one leaves the cached fields to the newer load.
                        if (token.IsCancellationRequested) return;
                        // Reached only by a load that found a connection and was not superseded.
                        // It clears a no-connection flag left by an earlier load.
                        ConectionNoExist = false;
                        _cachedDocuments = cachedDocuments;
                        _cachedAutoDocuments = order693Periods;
                        _cachedWarnings = warnings;
                    }
                    else
                    {
                        // The cached results are cleared without checking the token. Setting
                        // ConectionNoExist stops the continuation from binding anything.
                        _cachedDocuments = null;
                        _cachedAutoDocuments = null;
                        _cachedWarnings = null;
                        ConectionNoExist = true;
                    }
                }

            }, _ctsLoadDocuments.Token).ContinueWith(t =>
            {
                // Success publishes nothing to the UI when the load was cancelled or failed, or
                // when ConectionNoExist is set. ConectionNoExist is reset by each load that finds
                // a connection.
                // IsBusy is cleared here on the pool thread.
                if (t.IsCanceled || t.Exception != null || ConectionNoExist)
                {
                    // A failure anywhere in the load, including in the queries or the detector, is
                    // passed to the step context to handle.
                    if (t.Exception != null)
                    {
                        _context.OnException(t.Exception);
                    }
                    // The continuation is tied to the same token. If the load is superseded before
                    // the continuation starts, the continuation is cancelled, and the newer load's
                    // continuation clears IsBusy.
                    IsBusy = false;
                }
                else
                {
                    // Binding happens on the UI thread, using the mode current at that moment, so
                    // a mode switch during the load is respected.
                    UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        if (IsAutoMode)
                        {
                            Documents = null;
                            SelectedDocuments = null;
                            AutoDocuments = _cachedAutoDocuments;
                            Warnings = _cachedWarnings;
                        }
                        else
                        {
                            AutoDocuments = null;
                            Warnings = null;
                            Documents = _cachedDocuments;
                            // _cachedDocuments is not null here, because this branch runs only
                            // after a load that found a connection and wrote the cached fields.
                            if (_cachedDocuments.Any())
                            {
                                SelectedDocuments = new[] { _cachedDocuments.First() };
                            }
                        }
                        IsBusy = false;
                    }));
                }
            },
            _ctsLoadDocuments.Token);
        }

        /// <summary>
        /// Picks the single return that represents a set of returns, or returns null. Only returns
        /// whose statement status is Accepted are considered. Returns with tax data are ranked by
        /// correction number, then by creation date.
        /// </summary>
        private IDocument FirstOrDefaultByCorrectionNumberAndDate(IEnumerable<IDocument> documents) 
        {
            // When two or more Actual returns share the top correction number, the newest of them
            // by creation date is taken. For example, corrections 2, 2 and 1 give the newer of the
            // two number-2 returns.
            var fstDoc = documents.Where(d => d.Tax != null)
                                            .Where(d => _docStatusService.GetStatementStatusOf(d) == StatementStatus.Accepted)
                                            .OrderByDescending(x => x.Tax.CorrectionNumber)
                                            .ThenByDescending(x => x.CreationDate)
                                            .FirstOrDefault();
            
            // Used only when no accepted return has tax data. It then takes the newest accepted
            // return of any kind, and null when there is none.
            if (fstDoc == null) 
            {
                fstDoc = documents.Where(d => _docStatusService.GetStatementStatusOf(d) == StatementStatus.Accepted)
                              .OrderByDescending(x => x.CreationDate).FirstOrDefault();
            }

            return fstDoc;
        }

        /// <summary>
        /// Gives the quarter a delivery interval belongs to. Intervals other than month, quarter
        /// and year throw. Index must have a value for the month and quarter cases.
        /// </summary>
        private PeriodType GetQuaterType(DeliveryIntervalInfo interval)
        {
            switch (interval.DeliveryInterval)
            {
                case ReportingDeliveryInterval.Month:
                    // Months map in threes: 1 to 3 give QuaterI, 4 to 6 QuaterII, 7 to 9
                    // QuaterIII, and 10 and up QuaterIV. Any index below 1 also falls into
                    // QuaterI.
                    if (interval.Index.Value < 4) return PeriodType.QuaterI;
                    if (interval.Index.Value > 3 && interval.Index.Value < 7) return PeriodType.QuaterII;
                    if (interval.Index.Value > 6 && interval.Index.Value < 10) return PeriodType.QuaterIII;
                    if (interval.Index.Value > 9) return PeriodType.QuaterIV;
                    break;
                case ReportingDeliveryInterval.Quarter:
                    // Relies on the PeriodType values equalling the quarter index: for example,
                    // quarter index 2 becomes (PeriodType)2.
                    return (PeriodType) (byte) interval.Index.Value;
                case ReportingDeliveryInterval.Year:
                    // A yearly return is treated as belonging to the last quarter, so it only
                    // appears when the context quarter is QuaterIV.
                    return PeriodType.QuaterIV;
            }
            // Reached for any other interval type. Inside a load, the exception surfaces through
            // the continuation's exception branch.
            throw new NotSupportedException("Delivery interval is not supported");
        }

        #endregion

        /// <summary>
        /// Builds the list of returns missing for the analysis. It checks a fixed set of KND codes
        /// against the given returns, and checks two of those codes month by month.
        /// </summary>
        public class AnalysisReportingDetector
        {
            private readonly IFormSchemasFacade _formsFacade;
            private readonly ReportingPeriodInfoService _reportingPeriodSrv;

            public AnalysisReportingDetector(IFormSchemasFacade formsFacade)
            {
                _formsFacade = formsFacade;
                _reportingPeriodSrv = new ReportingPeriodInfoService();
            }

            /// <summary>
            /// Returns one Warning per missing item, in the order the checks are called. The list
            /// is empty when nothing is missing.
            /// </summary>
            public IEnumerable<Warning> Detect(IEnumerable<IDocument> documents, PeriodType periodType)
            {
                var byKnd = documents.GroupBy(x => x.Knd);
                List<Warning> warnings = new List<Warning>();

                // Adds a warning when no return with this KND is present. The warning's
                // description is the form label, or null when no form info exists.
                Action<string> check = (knd) =>
                {
                    if (byKnd.FirstOrDefault(x => x.Key == knd)
                             .With(x => x.FirstOrDefault()) == null)
                    {
                        warnings.Add(new Warning(knd,
                            _formsFacade.GetFormInfo(knd).With(x => x.Label)));
                    }
                };

                // For KND codes that are filed monthly: a missing KND gives one warning. Otherwise
                // each quarter that has at least one monthly return is checked for every one of
                // its three months. Returns of this KND that are not monthly are ignored here, and
                // quarters with no monthly return give no month warnings.
                Action<string> checkAutoMode = (knd) =>
                {
                    var docsGroup = byKnd.FirstOrDefault(x => x.Key == knd);
                    if (docsGroup == null)
                    {
                        warnings.Add(new Warning(knd,
                            _formsFacade.GetFormInfo(knd).With(x => x.Label)));
                        return;
                    }

                    // Each return's tax data must be present, since its Order693 period code is
                    // read to find the month.
                    var periodGroups = docsGroup.Select(x =>
                                                {
                                                    var interval =
                                                        _reportingPeriodSrv.GetDeliveryIntervalInfo(
                                                            x.Tax.Order693PeriodCode);
                                                    return new {Document = x, Interval = interval};
                                                })
                                                .Where(x =>
                                                       x.Interval.DeliveryInterval == ReportingDeliveryInterval.Month)
                                                .GroupBy(x => GetQuarterByMonthIndex(x.Interval.Index.Value));


                    foreach (var quarterGroup in periodGroups)
                    {
                        var byMonthIndex = quarterGroup.GroupBy(x => x.Interval.Index.Value);

                        // Warns for one month of the quarter being checked. For example, monthly
                        // returns for months 4 and 6 only give one warning for month 5, described
                        // as the form label followed by that month's name in parentheses.
                        Action<int, string> monthCheck = (index, description) =>
                        {
                            var monthGroup = byMonthIndex.FirstOrDefault(x => x.Key == index);

                            if (monthGroup.With(x => x.FirstOrDefault()).With(x => x.Document) == null)
                            {
                                warnings.Add(new Warning(knd, String.Format(
                                    "{0} ({1})", _formsFacade.GetFormInfo(knd).With(x => x.Label),
                                    description)));
                            }
                        };
                        // Quarters are keyed by GetQuarterByMonthIndex, so these four cases cover
                        // every key it can produce.
                        switch (quarterGroup.Key)
                        {
                            case PeriodType.QuaterI:
                                monthCheck(1, "Январь");
                                monthCheck(2, "Февраль");
                                monthCheck(3, "Март");
                                break;
                            case PeriodType.QuaterII:
                                monthCheck(4, "Апрель");
                                monthCheck(5, "Май");
                                monthCheck(6, "Июнь");
                                break;
                            case PeriodType.QuaterIII:
                                monthCheck(7, "Июль");
                                monthCheck(8, "Август");
                                monthCheck(9, "Сентябрь");
                                break;
                            case PeriodType.QuaterIV:
                                monthCheck(10, "Октябрь");
                                monthCheck(11, "Ноябрь");
                                monthCheck(12, "Декабрь");
                                break;
                        }
                    }
                };



                // Each call adds at most one warning, except the month-by-month checks, which can
                // add up to one warning per month in each quarter found.
                check("1151001");
                check("1151006");
                check("1151020");
                checkAutoMode("1151054");
                check("1152017");
                check("1151059");
                check("1152016");
                check("1152004");
                checkAutoMode("1152011");
                // The code checked here depends on the quarter: one KND code is expected in the
                // fourth quarter and another in the other three.
                if (periodType != PeriodType.QuaterIV)
                {
                    check("1152028");
                }
                else
                {
                    check("1152026");
                }
                check("1153005");
                return warnings;
            }

            /// <summary>
            /// Same month-to-quarter mapping as GetQuaterType, used for the month-by-month checks.
            /// </summary>
            private PeriodType GetQuarterByMonthIndex(int index)
            {
                if (index < 4) return PeriodType.QuaterI;
                if (index > 3 && index < 7) return PeriodType.QuaterII;
                if (index > 6 && index < 10) return PeriodType.QuaterIII;
                if (index > 9) return PeriodType.QuaterIV;
                throw new ArgumentOutOfRangeException("month index");
            }
        }

        /// <summary>
        /// Bound item for one missing return. Both values are set once in the constructor and never
        /// change afterwards.
        /// </summary>
        public class Warning: BaseViewModel
        {
            private string _description;
            private string _knd;
            public Warning (string knd, string description) 
            {
                Knd = knd;
                Description = description;
            }
            public string Knd
            {
                get { return _knd; }
                private set 
                { 
                    _knd = value;
                    RaisePropertyChanged(() => Knd);
                }
            }
            public string Description
            {
                get { return _description; }
                private set
                {
                    _description = value;
                    RaisePropertyChanged(() => Description);
                }
            }
        }

        /// <summary>
        /// Bound item for one KND group in auto mode. It holds the group's display name and its
        /// entries.
        /// </summary>
        public class GroupDocumentsAdapter : BaseViewModel
        {
            private IEnumerable<DocumentAdapter> _documents;
            private string _description;
            public GroupDocumentsAdapter(IEnumerable<DocumentAdapter> documents, string description)
            {
                Documents = documents;
                Description = description;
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

            public IEnumerable<DocumentAdapter> Documents
            {
                get { return _documents; }
                private set
                {
                    // Copies the entries into an ObservableCollection, which evaluates any lazy
                    // sequence passed in. A null sequence throws ArgumentNullException.
                    _documents = new ObservableCollection<DocumentAdapter>(value);
                    RaisePropertyChanged(() => Documents);
                }
            }
        }
        /// <summary>
        /// One entry of an auto-mode group: either all returns of a non-monthly KND, or one month's
        /// returns. After the second pass, it holds the returns that will be handed on.
        /// </summary>
        public class DocumentAdapter : BaseViewModel
        {
            private IEnumerable<IDocument> _documents;
            private string _description;
            private StatementStatus _status;

            public DocumentAdapter(IEnumerable<IDocument> documents, string description, StatementStatus status)
            {
                Documents = documents;
                Description = description;
                Status = status;
            }

            /// <summary>
            /// Marked not bindable. OnNext reads the returns directly from this list.
            /// </summary>
            [System.ComponentModel.Bindable(false)]
            public IEnumerable<IDocument> Documents
            {
                get { return _documents; }
                private set
                {
                    _documents = value;
                    RaisePropertyChanged(() => Documents);
                }
            }

            /// <summary>
            /// CheckState and CreateDate read the first return, so an entry must never be empty.
            /// The loads drop empty entries before binding.
            /// </summary>
            public CheckDocumentState CheckState { get { return _documents.First().CheckState; } }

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
                get { return _documents.First().CreationDate; }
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

        /// <summary>
        /// Bound row of the manual-mode list, wrapping one return together with its display name
        /// and statement status.
        /// </summary>
        public class SimpleDocumentAdapter : BaseViewModel
        {
            private IDocument _document;
            private string _description;
            private StatementStatus _status;

            public SimpleDocumentAdapter(IDocument document, string description, StatementStatus status)
            {
                Document = document;
                Description = description;
                Status = status;
            }

            /// <summary>
            /// Marked not bindable. OnNext reads the wrapped return from here for the selected
            /// rows.
            /// </summary>
            [System.ComponentModel.Bindable(false)]
            public IDocument Document
            {
                get { return _document; }
                private set
                {
                    _document = value;
                    RaisePropertyChanged(() => Document);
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
                get { return _document.CreationDate; }
            }

            /// <summary>
            /// Reads through the return's related route, so a return must have a route for this
            /// column to display.
            /// </summary>
            public string Kpp
            {
                get { return _document.RelatedRoute.KppString; }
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
    }
}
