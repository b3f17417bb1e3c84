/*
 * View model for a screen that lists past document exchanges and starts a clarification from a
 * chosen one. Each navigation to it rereads the reporting company from the module environment,
 * loads that company's available connections, and refills the form list, periods and year. The
 * Search command runs HandleDisplayDocumentsEvent on a background task to fill Documents. The
 * SelectEditReport command copies the chosen exchange, opens a hosted document view and publishes
 * a CreateExchangeEvent for it. A SelectReportParamsEvent from the Pfr module can preset the form,
 * year and period.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Views.PfrReportCreationParamsViewAdapters;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pfr.Module.Views
{
    public partial class SendClarificationViewModel : WithCommandsViewModel, ISendClarificationViewModel
    {
        private IPfrActivitiesSet _pfrActivities;
        private readonly IPfrFormInfoRepository _formRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IHostContentFactory _hostFactory;
        private readonly IPfrModuleEnvironment _moduleEnvironment;
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly IReportingPeriodSet _reportingPeriodSet;
        private readonly IDocumentExchangeInfoService _docSummarySvc;
        private readonly IPFRExchangeMainDocumentSeeker _seeker;
        private readonly IPfrCompanyFormsRepository _companyForms;

        /// <summary>
        /// Company taken from the module environment on each OnNavigatedTo; null leaves the screen
        /// empty and the search disabled.
        /// </summary>
        private ICompany _reportingCompany;

        /// <summary>
        /// Available connections of the reporting company, loaded by SetupRoutes. They enable the
        /// Search command and are used to find the connection of a selected exchange.
        /// </summary>
        private IEnumerable<IConnection> _connections;
        private IEnumerable<IDocumentAdapter> _documents;
        private bool _isBusy;
        /// <summary>
        /// Direction flags for the three sort columns; each setter re-sorts the current Documents
        /// by its own key.
        /// </summary>
        private bool _isDescriptionSortAsc;
        private bool _isCreatedSortAsc;
        private bool _isStatusSortAsc;
        private IEnumerable<IPfrReportingPeriod> _reportingPeriods;
        private IPfrReportingPeriod _selectedPeriod;
        private int? _reportingYear;
        private IEnumerable<IPfrReportingInfo> _reportingForms;
        private IPfrReportingInfo _selectedReportingForm;
        /// <summary>
        /// Token source of the most recent search. A new search cancels it so the older result
        /// never overwrites Documents.
        /// </summary>
        private CancellationTokenSource _tokenSourceSearchReports;
        private readonly IPfrCodesRepository _codesRep;
        private readonly IDispatcherService _dispatcherService;
        private MonthAdapter? _selectedReportingMonth;
        private IEnumerable<MonthAdapter> _reportingMonths;

        public SendClarificationViewModel(
            IPfrActivitiesSet pfrActivities,
            IEventAggregator ea,
            IRegionManager regionManager,
            IPfrUoWService uowService,
            IPfrDalFacade dalFacade,
            IHostContentFactory hostFactory,
            IPfrModuleEnvironment moduleEnvironment,
            IPfrFormInfoRepository formRepository,
            IErrorsHandlerService errorsHandlerService,
            IReportingPeriodSet reportingPeriodSet,
            IDocumentExchangeInfoService docSummarySvc,
            IPFRExchangeMainDocumentSeeker seeker,
            IPfrCodesRepository codesRep,
            IPfrCompanyFormsRepository companyForms,
            IDispatcherService dispatcherService)
        {
            _regionManager = regionManager;
            _eventAggregator = ea;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _hostFactory = hostFactory;
            _moduleEnvironment = moduleEnvironment;
            _formRepository = formRepository;
            _errorsHandlerService = errorsHandlerService;
            _reportingPeriodSet = reportingPeriodSet;
            _docSummarySvc = docSummarySvc;
            _seeker = seeker;
            _pfrActivities = pfrActivities;
            _codesRep = codesRep;
            _companyForms = companyForms;
            _dispatcherService = dispatcherService;
            // Dialog requests and commands are made before events are subscribed, so a
            // SelectReportParamsEvent handled at once finds them in place.
            DialogRequest = new CanCloseUserDialogRequestt();
            DialogRequestMain = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            ConfigureCommands();
            SubscribeEvents();
        }

        /// <summary>
        /// True keeps this instance alive in its region after navigating away, so its state is kept
        /// between visits.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return true;
            }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback.Invoke(true);
        }

        /// <summary>
        /// Any navigation to this view reuses the existing instance instead of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The company is read on every arrival because it can change between visits; the cast
            // gives null for any non-ICompany value.
            _reportingCompany = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            SetupViewModel();
        }

        public IEnumerable<IDocumentAdapter> Documents
        {
            get
            {
                return _documents;
            }
            set
            {
                _documents = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        public IEnumerable<IPfrReportingPeriod> ReportingPeriods
        {
            get
            {
                return _reportingPeriods;
            }
            protected set
            {
                _reportingPeriods = value;
                RaisePropertyChanged(() => ReportingPeriods);
            }
        }

        public IPfrReportingPeriod SelectedReportingPeriod
        {
            get
            {
                return _selectedPeriod;
            }
            set
            {
                _selectedPeriod = value;
                RaisePropertyChanged(() => SelectedReportingPeriod);
            }
        }

        /// <summary>
        /// Looks the selected form up again in the full form repository by Identifier and uses that
        /// entry's flag; false when nothing is selected or no entry matches.
        /// </summary>
        public bool IsMonthlyReport
        {
            get
            {
                if (SelectedForm == null)
                {
                    return false;
                }
                var selectedForm = _formRepository.GetAll().FirstOrDefault(f => f.ReportingInfo.Identifier == SelectedForm.Identifier);
                if (selectedForm == null)
                {
                    return false;
                }
                return selectedForm.ReportingInfo.IsMonthlyReport;
            }
        }

        public MonthAdapter? SelectedReportingMonth
        {
            get
            {
                return _selectedReportingMonth;
            }
            set
            {
                _selectedReportingMonth = value;
                RaisePropertyChanged(() => SelectedReportingMonth);
            }
        }

        /// <summary>
        /// Built on first read: numbers 1 to 12 paired with month names of the current culture, so
        /// 1 becomes "January" under an English culture. The query is not materialized, so each
        /// enumeration yields new adapters.
        /// </summary>
        public IEnumerable<MonthAdapter> ReportingMonths
        {
            get
            {
                if (_reportingMonths.IsNull())
                {
                    _reportingMonths = Enumerable.Range(1, 12).Select(n => new MonthAdapter { Description = DateTimeFormatInfo.CurrentInfo.GetMonthName(n), Number = n });
                }
                return _reportingMonths;
            }
        }

        public int? ReportingYear
        {
            get
            {
                return _reportingYear;
            }
            set
            {
                _reportingYear = value;
                RaisePropertyChanged(() => ReportingYear);
            }
        }

        public IEnumerable<IPfrReportingInfo> FormsCollection
        {
            get
            {
                return _reportingForms;
            }
            private set
            {
                _reportingForms = value;
                RaisePropertyChanged(() => FormsCollection);
            }
        }

        /// <summary>
        /// Changing the form also refreshes IsMonthlyReport bindings and rebuilds the period list
        /// for it.
        /// </summary>
        public IPfrReportingInfo SelectedForm
        {
            get
            {
                return _selectedReportingForm;
            }
            set
            {
                _selectedReportingForm = value;
                RaisePropertyChanged(() => SelectedForm);
                RaisePropertyChanged(() => IsMonthlyReport);
                SetupReportingPeriods();
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            private set
            {
                // Skips the notification when the value is unchanged.
                if (_isBusy == value)
                {
                    return;
                }
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public CanCloseUserDialogRequestt DialogRequestMain { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// Forms and periods are rebuilt only when a company with at least one available connection
        /// exists; otherwise SetupRoutes has already cleared everything.
        /// </summary>
        private void SetupViewModel()
        {
            if (SetupRoutes())
            {
                SetupFormsCollection();
                SetupReportingPeriods();
                ReportingYear = null;
                Documents = Enumerable.Empty<IDocumentAdapter>();
            }
        }

        /// <summary>
        /// Returns true only when a reporting company is set and it has at least one available
        /// connection, filling _connections as a side effect.
        /// </summary>
        private bool SetupRoutes()
        {
            if (_reportingCompany.IsNull())
            {
                _connections = null;
                ClearProperties();
                return false;
            }
            // ToList runs the query inside the suppressed-transaction scope, so the list stays
            // usable after the scope is disposed.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                _connections = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam { CompanyIdentifier = _reportingCompany.Identifier, IsAvailable = true }).ToList();
                if (!_connections.Any())
                {
                    ClearProperties();
                    return false;
                }
            }
            return true;
        }

        private void ClearProperties()
        {
            FormsCollection = Enumerable.Empty<IPfrReportingInfo>();
            ReportingPeriods = Enumerable.Empty<IPfrReportingPeriod>();
            ReportingYear = null;
            Documents = Enumerable.Empty<IDocumentAdapter>();
        }

        /// <summary>
        /// Uses the company's own creatable forms, falling back to every creatable form when the
        /// company has none, then drops entries with an empty label.
        /// </summary>
        private void SetupFormsCollection()
        {
            if (_reportingCompany.IsNull())
            {
                FormsCollection = Enumerable.Empty<IPfrReportingInfo>();
            }
            else
            {
                var availableReportInfos = _companyForms.GetInfosForCreatingByCompany(_reportingCompany);
                if (!availableReportInfos.Any())
                {
                    availableReportInfos = _formRepository.GetAllInfosForCreating();
                }
                FormsCollection = availableReportInfos
                    .Where(e => !string.IsNullOrEmpty(e.Label))
                    .ToList();
            }
        }

        /// <summary>
        /// With no form, the period list and selection are cleared. With a non-monthly form, it
        /// keeps the periods whose numeric PeriodType, written as a string, is in the form's
        /// PeriodCodes; for example a type with value 3 matches the code "3". A monthly form leaves
        /// the list and selection as they were.
        /// </summary>
        private void SetupReportingPeriods()
        {
            if (SelectedForm.IsNull())
            {
                ReportingPeriods = Enumerable.Empty<IPfrReportingPeriod>();
                SelectedReportingPeriod = null;
            }
            else
            {
                if (!IsMonthlyReport)
                {
                    List<string> periodForSelectedForm = SelectedForm.PeriodCodes;
                    ReportingPeriods = _reportingPeriodSet.AllPfrPeriods.Where(n => periodForSelectedForm.Any(t => t == ((int)n.PeriodType).ToString()));
                    // A single matching period is selected automatically.
                    if (ReportingPeriods.Count() == 1)
                    {
                        SelectedReportingPeriod = ReportingPeriods.First();
                    }
                }
            }
        }

        private void ConfigureCommands()
        {
            // The edit command gets the clicked document adapter as its parameter.
            _commands["SelectEditReport"] = new DelegateCommand<IDocumentAdapter>(SelectEditReportHandler);
            // Search can run only while CanHandleGoSearch holds, that is while the company has
            // available connections.
            _commands["Search"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleGoSearch, CanHandleGoSearch));
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SelectReportParamsEvent>().Subscribe(HandleSelectReport);
        }

        /// <summary>
        /// Presets the screen from an external request; requests for other modules are ignored.
        /// </summary>
        private void HandleSelectReport(FillReportingCreateParamsEventArgs arg)
        {
            if (arg.Module != ModuleType.Pfr)
            {
                return;
            }
            // The form is matched by its identifier text containing the requested identifier.
            // Setting SelectedForm rebuilds ReportingPeriods, so this must come before the period
            // lookup below.
            SelectedForm = FormsCollection.Where(f => f.Identifier.ToString().Contains(arg.ReportIdentifier)).FirstOrDefault();
            ReportingYear = arg.Year;
            if (ReportingPeriods.IsNotNull())
            {
                // The period is matched by comparing its numeric PeriodType, as a string, with the
                // requested code.
                SelectedReportingPeriod = ReportingPeriods.Where(p => ((int)p.PeriodType).ToString() == arg.PeriodCode).FirstOrDefault();
            }
        }

        private bool CanHandleGoSearch()
        {
            return _connections != null && _connections.Any();
        }

        /// <summary>
        /// Cancels any running search, then loads documents on a long-running background task.
        /// HandleDisplayDocumentsEvent is wrapped by the error handler service.
        /// </summary>
        private void HandleGoSearch()
        {
            if (_tokenSourceSearchReports.IsNotNull())
            {
                _tokenSourceSearchReports.Cancel();
            }
            _tokenSourceSearchReports = new CancellationTokenSource();
            IsBusy = true;
            Task.Factory.StartNew(
                _errorsHandlerService.CreateFunction<SendClarificationViewModel, List<IDocumentAdapter>>(this, "HandleDisplayDocumentsEvent", "Start Task", HandleDisplayDocumentsEvent),
                _tokenSourceSearchReports.Token,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default)
                .ContinueWith(t =>
                {
                    if (t.IsCanceled)
                    {
                        return;
                    }
                    IsBusy = false;
                    Documents = t.Result.ToList();
                }, _tokenSourceSearchReports.Token);
        }

        /// <summary>
        /// Returns null when the exchange has no period code or no year; otherwise the summary
        /// service resolves the period from the main document type, code and year.
        /// </summary>
        private IReportingPeriod GetPeriod(IDocumentExchange exchange)
        {
            if (string.IsNullOrEmpty(exchange.PeriodCode) || !exchange.Year.HasValue)
            {
                return null;
            }
            return _docSummarySvc.GetPeriod(exchange.MainDocument.DocumentType, exchange.PeriodCode, exchange.Year.Value);
        }

        /// <summary>
        /// Reloads the exchange by the identifier of the chosen adapter, finds its connection among
        /// _connections and copies its documents into a new exchange, all in a
        /// suppressed-transaction scope.
        /// </summary>
        private void SelectEditReportHandler(IDocumentAdapter arg)
        {
            _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany);
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                var exchange = _dalFacade.Repositories.ExchangeRepository.Query(new PfrExchangeQueryParam() { Identifier = arg.GetAdaptedItem().Identifier.ToString() }).FirstOrDefault();
                var connection = _connections.First(c => c.Identifier == exchange.RelatedConnectionIdentifier);
                var copyDocumentActivity = _pfrActivities.GetCopyDocumentsActivity(exchange, connection, true);
                // Runs synchronously on the calling thread, reporting progress to a background
                // reporter.
                copyDocumentActivity.Run(new ProgressReportBackground());
                // When the copy produced no exchange, nothing further happens.
                if (copyDocumentActivity.Exchange != null)
                {
                    var document = _seeker.GetMainDocument(copyDocumentActivity.Exchange, _formRepository);
                    // Without a main document no form can be shown, so an error dialog is raised
                    // and no host is opened.
                    if (document.IsNull())
                    {
                        ErrorDialog.Raise("Для выбранного документооборота недоступна отправка уточнений.");
                        return;
                    }
                    // The host dialog is raised first so its region exists before navigation
                    // targets the document view inside it.
                    var host = _hostFactory.CreateHost();
                    DialogRequest.Raise(host);
                    _regionManager.RequestNavigate(host.RegionName, ViewNames.PfrDocumentView);
                    // The form description is chosen by matching both document type and version of
                    // the main document; it is null when none matches.
                    var formInfo = _formRepository.GetAll()
                        .FirstOrDefault(x => x.DocumentType == document.DocumentType && x.Version == document.Version);
                    var eventArgs = new CreateExchangeEventArgs(LANBEREL.FormInfrastructure.ViewMode.View, formInfo, copyDocumentActivity.Exchange, connection);
                    // Publishing is marshalled to the UI thread and wrapped by the error handler,
                    // so subscribers that touch the opened view run there.
                    _dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "SelectEditReportHandler", "Begin Thread", () => _eventAggregator.GetEvent<CreateExchangeEvent>().Publish(eventArgs)));
                }
            }
        }

        /// <summary>
        /// Orders by description in the chosen direction; ties go newest first by creation date.
        /// </summary>
        private IEnumerable<IDocumentAdapter> SortByDescription(IEnumerable<IDocumentAdapter> documents)
        {
            return _isDescriptionSortAsc
                ? documents.OrderBy(d => d.Description).ThenByDescending(d => d.CreationDate)
                : documents.OrderByDescending(d => d.Description).ThenByDescending(d => d.CreationDate);
        }

        /// <summary>
        /// Orders only by creation date, in the chosen direction.
        /// </summary>
        private IEnumerable<IDocumentAdapter> SortByCreated(IEnumerable<IDocumentAdapter> documents)
        {
            return _isCreatedSortAsc
                ? documents.OrderBy(d => d.CreationDate)
                : documents.OrderByDescending(d => d.CreationDate);
        }

        /// <summary>
        /// Orders by status in the chosen direction; ties go newest first by creation date.
        /// </summary>
        private IEnumerable<IDocumentAdapter> SortByStatus(IEnumerable<IDocumentAdapter> documents)
        {
            return _isStatusSortAsc
                ? documents.OrderBy(d => d.Status).ThenByDescending(d => d.CreationDate)
                : documents.OrderByDescending(d => d.Status).ThenByDescending(d => d.CreationDate);
        }

        public bool IsDescriptionSortAsc
        {
            get
            {
                return _isDescriptionSortAsc;
            }
            // The new direction is stored before sorting, since SortByDescription reads the field.
            // Documents is replaced by a lazy ordered query over its previous value.
            set
            {
                _isDescriptionSortAsc = value;
                Documents = SortByDescription(Documents);
                RaisePropertyChanged(() => IsDescriptionSortAsc);
            }
        }

        public bool IsCreatedSortAsc
        {
            get
            {
                return _isCreatedSortAsc;
            }
            // Same pattern as the description sort: store the direction, then re-sort Documents by
            // creation date.
            set
            {
                _isCreatedSortAsc = value;
                Documents = SortByCreated(Documents);
                RaisePropertyChanged(() => IsCreatedSortAsc);
            }
        }

        public bool IsStatusSortAsc
        {
            get
            {
                return _isStatusSortAsc;
            }
            // Same pattern: store the direction, then re-sort Documents by status with newest
            // entries first among ties.
            set
            {
                _isStatusSortAsc = value;
                Documents = SortByStatus(Documents);
                RaisePropertyChanged(() => IsStatusSortAsc);
            }
        }
    }
}
