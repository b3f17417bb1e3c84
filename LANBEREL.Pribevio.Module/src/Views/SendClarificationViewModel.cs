/*
 * Lists past exchanges for the chosen reporting company and lets the user open an editable copy of
 * one. A company arrives either through navigation or through a company-selected event. Either
 * path finds the company's first available connection and refills the form and period lists, or
 * clears everything when there is none. The search command needs that connection and runs on a
 * background task, and a new search cancels the pending one. The three sort flags re-sort whatever
 * list is currently shown. Opening an exchange copies its main document and shows it in edit mode
 * in a new dialog host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pribevio.Repository;

namespace LANBEREL.Pribevio.Module.Views
{
    public class SendClarificationViewModel : WithCommandsViewModel, ISendClarificationViewModel
    {
        #region Контроллы

        /// <summary>
        /// Set true when a search starts and false in its continuation; notifies only on a real
        /// change.
        /// </summary>
        private bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    RaisePropertyChanged(() => IsBusy);
                }
            }
        }

        #endregion

        #region сортировка
        /// <summary>
        /// All sort directions start as descending.
        /// </summary>
        private bool _isDescriptionSortAsc = false;
        private bool _isCreatedSortAsc = false;
        private bool _isStatusSortAsc = false;

        private IEnumerable<IExchangeAdapter> _exchanges;
        public IEnumerable<IExchangeAdapter> Exchanges
        {
            get { return _exchanges; }
            set
            {
                _exchanges = value;
                RaisePropertyChanged(() => Exchanges);
            }
        }

        /// <summary>
        /// Ties on description are broken newest-first.
        /// </summary>
        IEnumerable<IExchangeAdapter> SortByDescription(IEnumerable<IExchangeAdapter> documents)
        {
            if (_isDescriptionSortAsc)
            {
                return
                    documents
                        .OrderBy(d => d.Description)
                        .ThenByDescending(d => d.CreationDate);
            }
            return
                    documents
                        .OrderByDescending(d => d.Description)
                        .ThenByDescending(d => d.CreationDate);
        }

        /// <summary>
        /// The creation date is the only key here, so there is no tie-breaker.
        /// </summary>
        IEnumerable<IExchangeAdapter> SortByCreated(IEnumerable<IExchangeAdapter> documents)
        {
            if (_isCreatedSortAsc)
            {
                return documents.OrderBy(d => d.CreationDate);
            }

            return documents.OrderByDescending(d => d.CreationDate);
        }

        /// <summary>
        /// Ties on status are broken newest-first.
        /// </summary>
        IEnumerable<IExchangeAdapter> SortByStatus(IEnumerable<IExchangeAdapter> documents)
        {
            if (_isStatusSortAsc)
            {
                return documents.OrderBy(d => d.Status).ThenByDescending(d => d.CreationDate);
            }

            return documents.OrderByDescending(d => d.Status).ThenByDescending(d => d.CreationDate);
        }

        /// <summary>
        /// Exchanges must be non-null before this setter runs, because OrderBy throws on a null
        /// source. Setup and clearing both assign an empty sequence. The new OrderBy replaces any
        /// earlier order, and the result stays a deferred query over the previous list.
        /// </summary>
        public bool IsDescriptionSortAsc
        {
            get
            {
                return _isDescriptionSortAsc;
            }
            set
            {
                _isDescriptionSortAsc = value;
                Exchanges = SortByDescription(Exchanges);
                RaisePropertyChanged(() => IsDescriptionSortAsc);
            }
        }

        public bool IsCreatedSortAsc
        {
            get
            {
                return _isCreatedSortAsc;
            }
            set
            {
                _isCreatedSortAsc = value;
                Exchanges = SortByCreated(Exchanges);
                RaisePropertyChanged(() => IsCreatedSortAsc);
            }
        }

        public bool IsStatusSortAsc
        {
            get
            {
                return _isStatusSortAsc;
            }
            set
            {
                _isStatusSortAsc = value;
                Exchanges = SortByStatus(Exchanges);
                RaisePropertyChanged(() => IsStatusSortAsc);
            }
        }

        #endregion

        /// <summary>
        /// Returning true keeps this instance in its region after navigating away, so the selected
        /// filters and the list survive.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        /// <summary>
        /// Never blocks navigation away from this view.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Lets any navigation to this view reuse the existing instance instead of creating a new
        /// one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// The "as" cast yields null when the parameter is missing or not a company. SetupRoutes
        /// then clears the view.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _reportingCompany = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            SetupViewModel();
        }

        #region ctor

        /// <summary>
        /// Two unit-of-work services are injected and stored separately. The search and document
        /// loading use _uowService, while connection lookup uses _uoWService.
        /// </summary>
        public SendClarificationViewModel(
            IEventAggregator ea, IRegionManager regionManager,
            IPribevioUoWService uowService,
            IPribevioDalFacade dalFacade, IHostContentFactory hostFactory,
            IPribevioFormInfoRepository formRepository, IExchangeSummaryService infoService,
            IPribevioUoWService uoWService, IPribevioModuleEnvironment moduleEnvironment, IReportingPeriodSet reportingPeriodSet,
            IExchangeStatusDetector statusDetector, IErrorsHandlerService errorsHandlerService, IPribevioActivitiesSet pribevioActivities, 
            IPribevioCompanyFormsRepository companyForms, IDocumentSummaryService documentSummaryService
            )
        {
            _regionManager = regionManager;
            _eventAggregator = ea;
            _uowService = uowService;
            _dalFacade = dalFacade;

            _hostFactory = hostFactory;
            _formRepository = formRepository;
            _infoService = infoService;
            _uoWService = uoWService;
            _moduleEnvironment = moduleEnvironment;
            _reportingPeriodSet = reportingPeriodSet;
            _statusDetector = statusDetector;
            _errorsHandlerService = errorsHandlerService;
            _pribevioActivities = pribevioActivities;
            _companyForms = companyForms;
            _documentSummaryService = documentSummaryService;

            // The dialog request must exist before any command runs, because opening a document
            // raises it.
            DialogRequest = new CanCloseUserDialogRequestt();
            SubscribeEvents();
            ConfigureCommands();
        }

        #endregion
       
        #region Свойства
        
        private IErrorsHandlerService _errorsHandlerService;
        private IPribevioActivitiesSet _pribevioActivities;

        //Выбранная компания
        private ICompany _reportingCompany;

        //Соединение ФСС
        private IConnection _connection;

        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        protected IPribevioUoWService _uowService;        
        protected IPribevioDalFacade _dalFacade;
        private IHostContentFactory _hostFactory;

        /// <summary>
        /// Raised with a freshly created host region so the view can display it as a dialog.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        //Выбранная форма отчетности
        private IReportingInfo _selectedReportingForm;
        public IReportingInfo SelectedForm
        {
            get {return _selectedReportingForm;}
            set
            {
                _selectedReportingForm = value;
                RaisePropertyChanged(() => SelectedForm);
            }
        }
        
        //Коллекция всех доступных форм
        private IEnumerable<IReportingInfo> _reportingForms;
        public IEnumerable<IReportingInfo> FormsCollection
        {
            get { return _reportingForms; }
            private set
            {
                _reportingForms = value;
                RaisePropertyChanged(() => FormsCollection);
            }
        }
        
        private IPribevioFormInfoRepository _formRepository;
        private IExchangeSummaryService _infoService;
        private IPribevioUoWService _uoWService;
        private IPribevioModuleEnvironment _moduleEnvironment;

        //Коллекция периодов 
        private IEnumerable<IPribevioReportingPeriod> _reportingPeriods;
        private IReportingPeriodSet _reportingPeriodSet;
        public IEnumerable<IPribevioReportingPeriod> ReportingPeriods
        {
            get { return _reportingPeriods; }
            protected set
            {
                _reportingPeriods = value;
                RaisePropertyChanged(() => ReportingPeriods);
            }
        }

        //Выбранный период
        private IPribevioReportingPeriod _selectedPeriod;
        public IPribevioReportingPeriod SelectedReportingPeriod
        {
            get { return _selectedPeriod; }
            set
            {
                _selectedPeriod = value;
                RaisePropertyChanged(() => SelectedReportingPeriod);
            }
        }

        //Выбранный год
        private int? _reportingYear;
        public int? ReportingYear
        {
            get { return _reportingYear; }
            set
            {
                _reportingYear = value;
                RaisePropertyChanged(() => ReportingYear);
            }
        }

        private IExchangeStatusDetector _statusDetector;

        #endregion

        #region команды

        /// <summary>
        /// SearchReports is enabled only once CanSearchReportsHandler sees a connection, that is,
        /// after SetupRoutes succeeded.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["SelectEditReport"] = new DelegateCommand<IExchangeAdapter>(SelectEditReportHandler);
            _commands["SearchReports"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SearchReportsHandler, CanSearchReportsHandler));
        }

        /// <summary>
        /// Replaced on every search, so only the most recent search keeps an uncancelled token.
        /// </summary>
        private CancellationTokenSource _tokenSourceSearchReports;

        private readonly IPribevioCompanyFormsRepository _companyForms;
        private readonly IDocumentSummaryService _documentSummaryService;

        private bool CanSearchReportsHandler()
        {
            return _connection.IsNotNull();
        }

        /// <summary>
        /// Cancelling the previous token means its continuation never runs, because it was
        /// scheduled with that token. A slower, stale search therefore cannot overwrite newer
        /// results. IsBusy stays true until the newest search completes.
        /// </summary>
        private void SearchReportsHandler()
        {
            if (_tokenSourceSearchReports.IsNotNull()) _tokenSourceSearchReports.Cancel();
            _tokenSourceSearchReports = new CancellationTokenSource();

            IsBusy = true;

            Task
                .Factory
                .StartNew(_errorsHandlerService.CreateFunction<SendClarificationViewModel, List<IExchangeAdapter>>(this, "SearchReportsHandler", "Start Task", () =>
                {
                    List<IExchangeAdapter> exchList;
                    using (_uowService.GetScope())
                    {
                        // Restricts the query to the current connection's identifier and asks for
                        // the newest first.
                        var queryParam = new PribevioExchangeQueryParam()
                        {
                            RelatedConnections = new List<string> { _connection.Identifier.ToString() },
                            OrderByCreationDate = OrderBy.Desc,
                        };

                        // Year and period are filters added only when chosen, so with neither set
                        // every exchange of the connection is returned.
                        if (ReportingYear.HasValue)
                            queryParam.Year = ReportingYear.Value;

                        // The period code is the string form of PeriodType.GetHashCode().
                        if (SelectedReportingPeriod != null)
                            queryParam.PeriodCode = SelectedReportingPeriod.PeriodType.GetHashCode().ToString();
                        
                        // ToList runs the query while the unit-of-work scope is still open.
                        // MapToAdapter returns null for exchanges without a main document, and the
                        // Where drops those.
                        exchList = _dalFacade
                            .Repositories
                            .ExchangeRepository
                            .Query(queryParam)
                            .Select(e => MapToAdapter(e))
                            .Where(a => a != null)
                            .ToList();
                    }
                    return exchList;

                }),
                    _tokenSourceSearchReports.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default
                )
                .ContinueWith(t =>
                    {
                        // A search cancelled before it started leaves IsBusy unchanged, because a
                        // newer search owns it.
                        if (t.IsCanceled)
                            return;

                        IsBusy = false;

                        // Copies the result to a list, which replaces any sorted query previously
                        // shown.
                        Exchanges = t.Result.ToList();
                    }, 
                    _tokenSourceSearchReports.Token
                );
        }

        /// <summary>
        /// Обработчик команды открытия копии документа для редактирования
        /// </summary>
        private void SelectEditReportHandler(IExchangeAdapter arg)
        {
            // Reads the main document of the exchange's first transaction with its connection
            // included. The exchange needs at least one transaction, or First throws. The result
            // is null when the repository finds no match.
            IDocument document;
            using (_uowService.GetScope())
            {
                var docQuery = new PribevioDocumentQueryParam
                {
                    Identifier = arg.AdaptedExchange.Transactions.First().MainDocument.Identifier.ToString()
                };
                document = _dalFacade.Repositories.DocumentRepository.Query(docQuery,
                                                                            _dalFacade.Includes.DocumentIncludesSet.LoadConnection)
                                     .FirstOrDefault();
            }
            
            // CreateAction builds an action that is invoked at once by the trailing call; the
            // first lambda it receives is empty.
            _errorsHandlerService.CreateAction<SendClarificationViewModel>(this, "SelectEditReportHandler", "Begin Thread", 
                () => { }, 
                () =>
                    {
                            // Copies the single document for the current connection with the flag
                            // set to true. Only when a result comes back is the first copy opened
                            // in edit mode.
                            var act = _pribevioActivities.GetCopyDocumentsActivity(new[] { document }, _connection, true);
                            act.Run(new LANBEREL.Repository.ProgressReport.ProgressReportBackground());
                            if (act.Result != null)
                            {
                                // The copy is published only after the dialog host is raised and
                                // navigation to the document view has been requested in the host's
                                // region.
                                var hostRegion = _hostFactory.CreateHost();
                                DialogRequest.Raise(hostRegion);
                                _regionManager.RequestNavigate(hostRegion.RegionName, ViewNames.PribevioDocumentView);

                                _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Publish(
                                new PribevioOpenDocumentEvent
                                {
                                    Document = act.Result.First(),
                                    Mode = ViewMode.Edit,
                                    Connection = _connection
                                });
                            }
                }

            )();
        }

        #endregion

        #region методы

        /// <summary>
        /// Forms and periods are loaded only when a connection was found. On success the year
        /// filter is reset and the list emptied, so results for another company never remain
        /// visible.
        /// </summary>
        private void SetupViewModel()
        {
            if (SetupRoutes())
            {
                SetupFormsCollection();
                SetupReportingPeriods();
                ReportingYear = null;
                Exchanges = Enumerable.Empty<IExchangeAdapter>();
            }
        }

        /// <summary>
        /// Returns true only when a company is set and it has an available connection, taking the
        /// first match. Both failure paths leave _connection null and empty the lists, which also
        /// disables the search command.
        /// </summary>
        private bool SetupRoutes()
        {
            if (_reportingCompany.IsNull())
            {
                _connection = null;
                ClearProperties();
                return false;
            }

            using (_uoWService.GetScope())
            {
                _connection = _dalFacade.Repositories.ConnectionRepository
                    .Query(new PribevioConnectionQueryParam()
                    {
                        CompanyIdentifier = _reportingCompany.Identifier,
                        IsAvailable = true
                    })
                    .FirstOrDefault();

                if (_connection.IsNull())
                {
                    ClearProperties();
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Empties every list and the year, but leaves SelectedForm and SelectedReportingPeriod as
        /// they were.
        /// </summary>
        private void ClearProperties()
        {
            FormsCollection = Enumerable.Empty<IReportingInfo>();
            ReportingPeriods = Enumerable.Empty<IPribevioReportingPeriod>();
            ReportingYear = null;
            Exchanges = Enumerable.Empty<IExchangeAdapter>();
        }

        //Настройка коллекции форм для вывода в комбобокс
        private void SetupFormsCollection()
        {
            // Asks for the forms of the connection's company and falls back to all creatable forms
            // when it has none. When exactly one form results it is preselected.
            if (_reportingCompany.IsNull())
            {
                FormsCollection = Enumerable.Empty<IReportingInfo>();
            }
            else
            {
                var formInfos = _companyForms.GetInfosForCreatingByCompany(_connection.Company);
                if (!(formInfos.Any()))
                {
                    formInfos = _formRepository.GetAllInfosForCreating();
                }

                FormsCollection = formInfos.ToList();
                if (FormsCollection.Count() == 1)
                    SelectedForm = FormsCollection.First();
            }
        }

        //Настройка коллекции периодов
        private void SetupReportingPeriods()
        {
            // The selection is reset before the list is replaced. When the set holds exactly one
            // period, that period becomes selected.
            SelectedReportingPeriod = null;

            ReportingPeriods = _reportingPeriodSet.AllPribevioPeriods;
            if (ReportingPeriods.Count() == 1)
                SelectedReportingPeriod = ReportingPeriods.First();
        }

        //Подписка на события
        private void SubscribeEvents()
        {
            // A company chosen elsewhere in the application re-runs the same setup as navigation
            // does.
            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>()
                .Subscribe(HandleCompanyForReportingSelected);
        }

        private void HandleCompanyForReportingSelected(CompanyForReportingSelectedEventArg arg)
        {
            _reportingCompany = arg.ReportingCompany;
            SetupViewModel();
        }
        /// <summary>
        /// Формирование адаптера документа при загрузке из БД
        /// </summary>
        private IExchangeAdapter MapToAdapter(IDocumentExchange doc)
        {
            var document = doc.Transactions.First().MainDocument;

            if (document.IsNull())
                return null;

            var status = _statusDetector.Get(doc);

            // PRIBEVIO_000013 documents take their name from the summary service; all others show their
            // title.
            string desc = document.FormType == FormType.PRIBEVIO_000013 ? 
                _documentSummaryService.GetProactiveDocName(document) : 
                document.Title;

            return new ExchangeAdapter(doc, desc, status);
        }
        #endregion
    }
}
