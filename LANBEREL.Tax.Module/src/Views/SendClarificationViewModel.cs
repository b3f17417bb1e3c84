/*
 * Backs a screen that searches the documents of a reporting company's connection and starts a new
 * document as a copy of a chosen one. Navigation, or a company-selected event, sets the reporting
 * company and rebuilds the filter lists: the company's first available connection with its active
 * routes, the creatable forms, and the periods for the selected form. The Search command runs the
 * document query on a background task and replaces Documents, and a new search cancels the one
 * still running. Picking a document copies it through a tax activity and opens the copy in a modal
 * host region, while the sort flags reorder Documents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Repository;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.Interactions;

using LANBEREL.Tax.LogicLayer.Activities;

using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Отправка запроса
    /// </summary>
    public class SendClarificationViewModel : WithCommandsViewModel, ISendClarificationViewModel
    {
        #region Поля
        #region Закрытые поля

        /// <summary>
        /// Drives the progress indicator: set true when a search starts and false when its
        /// continuation publishes the results.
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Direction flags read by the SortBy methods; each flag is changed only through its public
        /// property, which also re-sorts Documents.
        /// </summary>
        private bool _isDescriptionSortAsc;
        private bool _isDateSortAsc;
        private bool _isStatusSortAsc;
        private IEnumerable<IDocumentAdapter> _documents;
        private readonly IDocInfrastructureStatusService _documentStatusService;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IHostContentFactory _hostFactory;
        private readonly IFormSchemasFacade _schemasFacade;
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly ITaxActivitiesSet _taxActivities;
        /// <summary>
        /// Filtered sequence of the connection's active routes; null until the first successful
        /// setup, which together with a null connection keeps Search disabled.
        /// </summary>
        private IEnumerable<ITaxRoute> _routes;
        private ITaxRoute _selectedRoute;
        private IEnumerable<ReportingPeriodAdapter> _reportingPeriods;
        private ReportingPeriodAdapter _selectedReportingPeriod;
        private IEnumerable<TaxSendClarificationFormInfo> _formsCollection;
        private TaxSendClarificationFormInfo _selectedForm;
        private int? _reportingYear;
        private ICompany _reportingCompany;
        /// <summary>
        /// Connection found for the reporting company; null when there is no company or no usable
        /// connection, and CanHandleGoNext then reports false.
        /// </summary>
        private IConnection _connection;
        private readonly ITaxModuleEnvironment _moduleEnvironment;
        /// <summary>
        /// Source for the running search; HandleGoNext cancels the previous one before replacing
        /// it, so an older query cannot overwrite newer results.
        /// </summary>
        private CancellationTokenSource _tokenSourceSearchReports;
        private readonly ICountryRegionsRepository _regionsRep;
        private readonly IReportingPeriodSet _periodsSet;
        private readonly ITaxCompanyFormsRepository _companyForms;

        #endregion
        #endregion
        #region Конструкторы
        public SendClarificationViewModel(
            ITaxActivitiesSet taxActivities,
            IEventAggregator ea,
            IRegionManager regionManager,
            ITaxUoWService uowService,
            ITaxDalFacade dalFacade,
            IHostContentFactory hostFactory,
            IErrorsHandlerService errorsHandlerService,
            IFormSchemasFacade schemasFacade,
            ITaxModuleEnvironment moduleEnvironment,
            IDocumentInfoFactory docInfoFactory,
            IDocInfrastructureStatusService documentStatusService,
            ICountryRegionsRepository regionsRep,
            IReportingPeriodSet periodsSet,
	        ITaxCompanyFormsRepository companyForms)
        {
            // Plain assignment of injected services; nothing is queried here, so the lists stay
            // null until the first navigation or company event.
            _regionManager = regionManager;
            _eventAggregator = ea;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _hostFactory = hostFactory;
            _schemasFacade = schemasFacade;
            _errorsHandlerService = errorsHandlerService;
            _taxActivities = taxActivities;
            _moduleEnvironment = moduleEnvironment;
            _docInfoFactory = docInfoFactory;
            _documentStatusService = documentStatusService;
            _regionsRep = regionsRep;
            _periodsSet = periodsSet;
            _companyForms = companyForms;

            // Dialog requests are created before the commands, so handlers that raise them never
            // meet a null request.
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            // Search becomes usable only after SetupRoutes has filled both _connection and
            // _routes.
            ConfigureCommands();
            SubscribeEvents();
        }

        #endregion

        #region Реализация интерфейса ISendClarificationViewModel

        /// <summary>
        /// Запрос для вывода диалога для подтверждения действия
        /// </summary>
        public UserDialogRequest ConfirmDialog { get; private set; }

        /// <summary>
        /// Запрос для вывода диалога для ошибки при создании документа
        /// </summary>
        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// Оставлять ли объект в памяти после закрытия окна регтона, в котором он находился
        /// </summary>
        public bool KeepAlive
        {
            // Returning true keeps this instance, with its lists and last search results, alive
            // after its region closes.
            get { return true; }
        }

        /// <summary>
        /// Подтвердить запрос на переход из текущей навигации
        /// </summary>
        /// <param name="navigationContext">Контекст навигации</param>
        /// <param name="continuationCallback">Обработчик результата подтверждения</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Leaving the screen is always allowed; no unsaved state is checked.
            continuationCallback(true);
        }


        /// <summary>
        /// гарантирует повторное использование данного представления
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes the region reuse this instance for every navigation instead of
            // creating a new one.
            return true;
        }

        /// <summary>
        /// Обработка шага назад
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {}

        /// <summary>
        /// Срабатывает при каждом переходе к отображению модели, при инициализации окна задач 
        /// и в момент резолвинга/дерезолвинга
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The company comes from the module environment; a value that is not an ICompany
            // becomes null, and SetupViewModel then clears the screen.
            _reportingCompany = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            SetupViewModel();
        }

        /// <summary>
        /// Коллекция сформированных документов
        /// </summary>
        public IEnumerable<IDocumentAdapter> Documents
        {
            get { return _documents; }
            set
            {
                _documents = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        /// <summary>
        /// Коллекция всех маршрутов
        /// </summary>
        public IEnumerable<ITaxRoute> Routes
        {
            get
            {
                return _routes;
            }
            protected set
            {
                _routes = value;
                RaisePropertyChanged(() => Routes);
            }
        }

        /// <summary>
        /// Выбраный маршрут из всех маршрутов
        /// </summary>
        public ITaxRoute SelectedRoute
        {
            get
            {
                return _selectedRoute;
            }
            set
            {
                _selectedRoute = value;
                RaisePropertyChanged(() => SelectedRoute);
            }
        }

        /// <summary>
        /// Коллекция всех доступных отчетных периодов
        /// </summary>
        public IEnumerable<ReportingPeriodAdapter> ReportingPeriods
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

        /// <summary>
        /// Выбранный отчетный период из всех доступных
        /// </summary>
        public ReportingPeriodAdapter SelectedReportingPeriod
        {
            get
            {
                return _selectedReportingPeriod;
            }
            set
            {
                _selectedReportingPeriod = value;
                RaisePropertyChanged(() => SelectedReportingPeriod);
            }
        }

        /// <summary>
        /// Коллекция краткой информации по всем доступным формам
        /// </summary>
        public IEnumerable<TaxSendClarificationFormInfo> FormsCollection
        {
            get { return _formsCollection; }
            private set
            {
                _formsCollection = value;
                RaisePropertyChanged(() => FormsCollection);
            }
        }

        /// <summary>
        /// Выбранная форма из всех доступных форм
        /// </summary>
        public TaxSendClarificationFormInfo SelectedForm
        {
            // Changing the form immediately rebuilds the period list for that form, and only then
            // announces the change, so the periods are ready when bindings react.
            get { return _selectedForm; }
            set
            {
                _selectedForm = value;
                // Clears the chosen period even when the same form is set again; a single
                // available period is selected again automatically.
                SetupReportingPeriods();
                RaisePropertyChanged(() => SelectedForm);
            }
        }

        /// <summary>
        /// Отчетный год
        /// </summary>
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

        /// <summary>
        /// В данный момент осуществляется поиск. Используется для визуализации ProgressBar
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Запрос для диалога подтверждения
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        #endregion

        #region Вспомогательные методы
        #region Команды

        private void ConfigureCommands()
        {
            _commands["SelectEditReport"] = new DelegateCommand<IDocumentAdapter>(SelectEditReportHandler);
            // Search is enabled through CanHandleGoNext and runs HandleGoNext.
            _commands["Search"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext));
        }

        /// <summary>
        /// True only when a connection was found and a route list exists; an empty route list still
        /// counts, because only null is checked.
        /// </summary>
        private bool CanHandleGoNext()
        {
            return _connection.IsNotNull()
                   && _routes.IsNotNull();
        }

        /// <summary>
        /// Starts one asynchronous search per call; IsBusy is raised on the calling thread before
        /// the task starts.
        /// </summary>
        private void HandleGoNext()
        {
            // Cancels a search that is still running so that its continuation, tied to the same
            // token, does not publish stale results.
            if (_tokenSourceSearchReports.IsNotNull())
            {
                _tokenSourceSearchReports.Cancel();
            }

            _tokenSourceSearchReports = new CancellationTokenSource();

            IsBusy = true;

            // The query is wrapped by the errors handler service; the first lambda cancels the
            // current search, clears IsBusy and yields an empty sequence, and the second lambda
            // builds and runs the query.
            Task.Factory
                .StartNew(
                    _errorsHandlerService.CreateFunction(
                        this,
                        "HandleDisplayDocumentsEvent",
                        "Start Task",
                        () =>
                        {
                            _tokenSourceSearchReports.Cancel();
                            IsBusy = false;
                            return Enumerable.Empty<IDocumentAdapter>();
                        },
                        () =>
                        {
                            // Every search is limited to top documents of the current connection;
                            // each filter below is added only when its value is set. For example,
                            // a selected form and year with no period or route give a query with
                            // only KndCollection and Year added.
                            var tx = new TaxDocumentQueryParam
                                     {
                                             RelatedConnectionsIdentifiers =
                                                     new List<string> { _connection.Identifier.ToString() },
                                             IsTopDocument = true
                                     };

                            if (SelectedForm != null)
                            {
                                tx.KndCollection = new[] { SelectedForm.Knd };
                            }

                            if (SelectedReportingPeriod != null)
                            {
                                tx.PeriodCodes = new[] { SelectedReportingPeriod.PeriodCode };
                            }

                            if (ReportingYear.HasValue)
                            {
                                tx.Year = ReportingYear.Value;
                            }

                            if (SelectedRoute.IsNotNull())
                            {
                                tx.ByTaxRouteIdentifier = SelectedRoute.Identifier;
                            }

                            // Related data is eager-loaded (tax, signatures, route), so the
                            // adapters can read it without further queries.
                            var docInc = _dalFacade.Includes.DocumentIncludes;

                            var includes = docInc
                                .IncludeTax
                                .With(docInc.LoadSignatures)
                                .With(docInc.IncludeRoute)
                                .With(docInc.IncludeTax);

                            // The read runs in a read-uncommitted unit-of-work scope, and ToList
                            // below materializes the results before the scope is disposed.
                            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommited))
                            {
                                // After the repository query, dirty documents are dropped and only
                                // tax documents, info requests and XML queries are kept; each
                                // survivor is wrapped in an adapter with its description, status
                                // and whether its form schema has a resource. Results are listed
                                // newest first by send/receive date.
                                return _dalFacade.Repositories.DocumentRepository.Query(tx, includes)
                                    .Where(d => !d.IsDirty && (d.IsTax || d.IsInfoRequest || d.IsXmlQuery))
                                    .Select(
                                            d =>
                                            {
                                                var infos = _docInfoFactory.GetInfoAbout(d);

                                                // A missing form info, or one without a resource,
                                                // just sets hasFormResource to false and the
                                                // document is still listed.
                                                var formInfo = _schemasFacade.GetFormInfo(d.Knd, d.Version);
                                                var hasFormResource = formInfo.IsNotNull()
                                                                   && formInfo.FormResource.IsNotNull();

                                                return new DocumentAdapter(
                                                    d,
                                                    infos.Description,
                                                    infos.Status,
                                                    _documentStatusService,
                                                    _periodsSet.AllPeriods,
                                                    hasFormResource,
                                                    _connection);
                                            })
                                    .Cast<IDocumentAdapter>()
                                    .OrderByDescending(d => d.SendReceiveDate).ToList();
                            }
                        }),
                    _tokenSourceSearchReports.Token,
                    TaskCreationOptions.LongRunning,
                    TaskScheduler.Default)
                .ContinueWith(
                    t =>
                    {
                        // A cancelled search publishes nothing; IsBusy is left to the search that
                        // replaced it.
                        if (t.IsCanceled)
                        {
                            return;
                        }

                        IsBusy = false;

                        // Documents gets a fresh list, so any ordering made earlier by the sort
                        // flags is replaced by the newest-first order.
                        Documents = t.Result.ToList();
                    }, _tokenSourceSearchReports.Token);
        }

        #endregion

        #region Обработчики подписки на события

        private void SubscribeEvents()
        {
            // A company chosen elsewhere in the application rebuilds the screen just as navigation
            // does.
            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>()
                .Subscribe(HandleCompanyForReportingSelected);
        }

        private void HandleCompanyForReportingSelected(CompanyForReportingSelectedEventArg arg)
        {
            _reportingCompany = arg.ReportingCompany;
            SetupViewModel();
        }

        #endregion

        /// <summary>
        /// Forms and periods are loaded only when a usable connection exists, otherwise SetupRoutes
        /// has already cleared the lists. They are read with the current ReportingYear, which is
        /// reset to null only afterwards, and old search results are dropped.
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
        /// Returns whether the screen has a connection to search; the false branches clear every
        /// list so no data from an earlier company stays visible.
        /// </summary>
        private bool SetupRoutes()
        {
            // With no company the screen is emptied and the connection dropped, so search is off.
            if (_reportingCompany.IsNull())
            {
                _connection = null;
                ClearFields();
                return false;
            }

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommited))
            {
                // Only connections marked available for the company are considered, and the first
                // one returned is used.
                _connection = _dalFacade.Repositories
                    .ConnectionRepository.Query(new ConnectionQueryParam
                    {
                        CompanyIdentifiers = new Guid[] { _reportingCompany.Identifier }
                        ,
                            IsAvailable = true
                    }).FirstOrDefault();
                // A connection with no routes is treated like no connection: the lists are cleared
                // and Search stays disabled.
                if (_connection.IsNull() || _connection.Routes.IsNull() || _connection.Routes.Count() == 0)
                {
                    ClearFields();
                    return false;
                }

                // Routes holds a deferred filter over the connection's routes, so Count and First
                // below evaluate it again. If every route is inactive, the list is empty but the
                // method still returns true.
                Routes = _connection.Routes.Where(route => !route.IsNotActive);
            }

            // With exactly one active route, it is chosen for the user; otherwise
            // no route is selected.
            if (Routes.Count() == 1)
            {
                SelectedRoute = Routes.First();
            }
            else
            {
                SelectedRoute = null;
            }

            return true;
        }

        /// <summary>
        /// Empties every list and result set; SelectedRoute, SelectedForm and
        /// SelectedReportingPeriod are left as they are.
        /// </summary>
        private void ClearFields()
        {
            FormsCollection = Enumerable.Empty<TaxSendClarificationFormInfo>();
            ReportingPeriods = Enumerable.Empty<ReportingPeriodAdapter>();
            Routes = Enumerable.Empty<ITaxRoute>();
            ReportingYear = null;
            Documents = Enumerable.Empty<IDocumentAdapter>();
        }

        /// <summary>
        /// Company-specific creatable forms are preferred; when the company has none, all creatable
        /// forms for the year are used instead.
        /// </summary>
        private void SetupFormsCollection()
        {
            var finfos = _companyForms.GetInfosForCreatingByCompany(_reportingCompany, ReportingYear);

            if (!finfos.Any())
            {
                finfos = _schemasFacade.GetAllInfosForCreating(ReportingYear);
            }

            // Each form becomes an entry flagged true, the two fixed entries are added with false,
            // and the result is ordered by Knd. Union drops entries equal to ones already present,
            // as decided by the type's equality.
            FormsCollection = finfos
                .Select(
                    f =>
                    new TaxSendClarificationFormInfo(f.Identifier, f.Label, true))
                .Union(new TaxSendClarificationFormInfo("1166102", "Обращение налогоплательщика", false)).Union(new TaxSendClarificationFormInfo("1166101", "Запрос налогоплательщика", false))
                .OrderBy(f => f.Knd).ToList();
        }

        /// <summary>
        /// Clears the period choice first, so a form change never keeps a period belonging to
        /// another form.
        /// </summary>
        private void SetupReportingPeriods()
        {
            SelectedReportingPeriod = null;
            ReportingPeriods = Enumerable.Empty<ReportingPeriodAdapter>();

            if (SelectedForm.IsNull())
            {
                return;
            }

            // Periods exist only for forms whose IsDeclaration is set; for other forms the list
            // stays empty. The form info is found among all creatable infos for ReportingYear by
            // matching its identifier to the selected Knd.
            if (SelectedForm.IsDeclaration)
            {
                ReportingPeriods = _schemasFacade.GetPeriodsFor(
                    _schemasFacade.GetAllInfosForCreating(ReportingYear)
                        .First(i => i.Identifier == SelectedForm.Knd))
                    .Select(f => new ReportingPeriodAdapter(f))
                    .ToList();
            }

            // A single available period is selected automatically; with several, the user must
            // choose.
            if (ReportingPeriods.Count() == 1)
            {
                SelectedReportingPeriod = ReportingPeriods.First();
            }
        }

        /// <summary>
        /// Decides whether a chosen document may be copied directly, needs confirmation, or is
        /// refused. The action built by the errors handler service is invoked at once, by the
        /// trailing parentheses.
        /// </summary>
        private void SelectEditReportHandler(IDocumentAdapter arg)
        {
            _errorsHandlerService.CreateAction(
                    this,
                    "SelectEditReportHandler",
                    "",
                    () => { },
                    () =>
                    {
                        // Documents with this Knd and version 5.03 are never copied; an error
                        // dialog is shown instead.
                        if (arg.GetAdaptedItem().Knd == "1166101" && arg.GetAdaptedItem().Version == 5.03m)
                        {
                            ErrorDialog.Raise("Формат 5.03 более не актуален. Для создания нового запроса 5.04 воспользуйтесь кнопкой \"Отправить запрос\".");
                            return;
                        }

                        // When the schema is unknown or has no end date, the document is copied
                        // without asking.
                        var info = _schemasFacade.GetFormInfo(arg.GetAdaptedItem().Knd, arg.GetAdaptedItem().Version);

                        if (info != null)
                        {
                            if (info.End.HasValue)
                            {
                                // A schema whose end date has passed needs confirmation: for
                                // example, with End set to yesterday, only the OK command in the
                                // dialog starts the copy, and closing the dialog copies nothing.
                                if (info.End.Value < DateTime.Now)
                                {
                                    ConfirmDialog.Raise(
                                            new[]
                                            {
                                                CommandInfo.GetInfo(
                                                        "utility:OKCommand",
                                                        () =>
                                                        {
                                                            CopyDocument(arg);
                                                        })
                                            });
                                    return;
                                }
                            }
                        }

                        CopyDocument(arg);
                    })();
        }

        /// <summary>
        /// Reloads the document by its identifier with attachments, route, content and tax data,
        /// copies it for the current connection, then opens the first copy.
        /// </summary>
        private void CopyDocument(IDocumentAdapter adapter)
        {
            var tx = new TaxDocumentQueryParam
                     {
                             Identifiers = new[]
                                           {
                                               adapter.GetAdaptedItem()
                                                   .Identifier.ToString()
                                           }
                     };

            // Loading, copying and opening all happen inside one read-uncommitted scope.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommited))
            {
                var includes = _dalFacade.Includes.DocumentIncludes.LoadAttachments
                    .With(_dalFacade.Includes.DocumentIncludes.IncludeRoute)
                    .With(_dalFacade.Includes.DocumentIncludes.IncludeContent)
                    .With(_dalFacade.Includes.DocumentIncludes.IncludeTax);

                var doc = _dalFacade.Repositories.DocumentRepository.Query(tx, includes).FirstOrDefault();

                var copyActivity = _taxActivities.GetCopyDocumentsActivity(doc, _connection, true);
                // Run is called with null, and a null Result means no copy was made, so nothing is
                // opened.
                copyActivity.Run(null);

                if (copyActivity.Result != null)
                {
                    var copy = copyActivity.Result.First();

                    var infos = _docInfoFactory.GetInfoAbout(copy);

                    // The document info decides which view to open and calls OpenModal with that
                    // view's name.
                    infos.Open(OpenModal, false, null);
                }
            }
        }

        /// <summary>
        /// The host is shown through DialogRequest first, and then its region is navigated to the
        /// requested view.
        /// </summary>
        private void OpenModal(string viewName)
        {
            var host = _hostFactory.CreateHost();

            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName, viewName);
        }

        #region Сортировки

        /// <summary>
        /// Orders by description in the chosen direction; documents with equal descriptions stay
        /// newest first.
        /// </summary>
        private IEnumerable<IDocumentAdapter> SortByDescription(IEnumerable<IDocumentAdapter> documents)
        {
            if (_isDescriptionSortAsc)
            {
                return documents
                    .OrderBy(d => d.Description)
                    .ThenByDescending(d => d.SendReceiveDate);
            }

            return documents
                .OrderByDescending(d => d.Description)
                .ThenByDescending(d => d.SendReceiveDate);
        }

        /// <summary>
        /// Orders only by send/receive date, with no tie-breaker.
        /// </summary>
        private IEnumerable<IDocumentAdapter> SortByDate(IEnumerable<IDocumentAdapter> documents)
        {
            if (_isDateSortAsc)
            {
                return documents
                    .OrderBy(d => d.SendReceiveDate);
            }

            return documents
                .OrderByDescending(d => d.SendReceiveDate);
        }

        /// <summary>
        /// Orders by status in the chosen direction; documents with equal status stay newest first.
        /// </summary>
        private IEnumerable<IDocumentAdapter> SortByStatus(IEnumerable<IDocumentAdapter> documents)
        {
            if (_isStatusSortAsc)
            {
                return documents
                    .OrderBy(d => d.Status)
                    .ThenByDescending(d => d.SendReceiveDate);
            }

            return documents
                .OrderByDescending(d => d.Status)
                .ThenByDescending(d => d.SendReceiveDate);
        }

        /// <summary>
        /// Состояние сортировки по описанию
        /// </summary>
        public bool IsDescriptionSortAsc
        {
            get { return _isDescriptionSortAsc; }
            set
            {
                _isDescriptionSortAsc = value;
                // Setting the flag re-sorts the current Documents at once, and Documents then
                // holds a lazily ordered sequence over the previous collection.
                Documents = SortByDescription(Documents);
                RaisePropertyChanged(() => IsDescriptionSortAsc);
            }
        }

        /// <summary>
        /// Состояние сортировки по дате создания
        /// </summary>
        public bool IsCreatedSortAsc
        {
            get { return _isDateSortAsc; }
            set
            {
                _isDateSortAsc = value;
                // Sorts by send/receive date, though the property name speaks of creation.
                Documents = SortByDate(Documents);
                RaisePropertyChanged(() => IsCreatedSortAsc);
            }
        }

        /// <summary>
        /// Состояние сортировки по статусу
        /// </summary>
        public bool IsStatusSortAsc
        {
            get
            {
                return _isStatusSortAsc;
            }
            set
            {
                _isStatusSortAsc = value;
                // True sorts statuses ascending and false descending; either way the order is
                // applied to the current Documents immediately.
                Documents = SortByStatus(Documents);
                RaisePropertyChanged(() => IsStatusSortAsc);
            }
        }

        #endregion

        #endregion
    }
}
