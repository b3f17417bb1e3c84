/*
 * Finds the reporting company's documents in the Unloaded state and opens a chosen one for
 * editing, behind a Prism view. A company can be chosen by navigation or by the company-selected
 * event. Either way the filters are reset, the company's form list is loaded and its first
 * available connection is picked. That connection alone enables the Search command. Search runs
 * the document query on a background task that a newer search cancels, maps each document to an
 * adapter, and shows the list newest first; the sort flags re-sort that list, and the edit command
 * opens a dialog host on the document view and publishes an open-document event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Fsrar.Module.Views
{
    internal class SendClarificationViewModel: WithCommandsViewModel, ISendClarificationViewModel
    {
        /// <summary> Состояние Busy/Idle </summary>
        private bool _isBusy;

        /// <summary> Сортировка по алфавиту (Параметры поиска: Наименование спр.) </summary>
        private bool _isDescriptionSortAsc;

        /// <summary> Сортировка по дате создания (Параметры поиска: Результаты) </summary>
        private bool _isCreatedSortAsc;

        /// <summary> Сортировка по статусу заявки (Параметры поиска: Результаты) </summary>
        private bool _isStatusSortAsc;

        /// <summary> Набор документов </summary>
        private IEnumerable<IDocumentAdapter> _documents;

        /// <summary> Шина событий Prism </summary>
        private IEventAggregator _eventAggregator;

        /// <summary> Менеджер регионов Prism </summary>
        private IRegionManager _regionManager;

        /// <summary> DAL сервис УФ</summary>
        private IFsrarUoWService _uowService;

        /// <summary> DAL Фасад</summary>
        private IFsrarDalFacade _dalFacade;

        /// <summary>
        /// Creates the dialog host content that is raised through DialogRequest and then navigated
        /// to a view.
        /// </summary>
        private IHostContentFactory _hostFactory;

        /// <summary>
        /// Сервис обработки ошибок
        /// </summary>
        private IErrorsHandlerService _errorsHandlerService;

        /// <summary> Текущий год отчетности </summary>
        private int? _reportingYear;

        /// <summary> Выбранная организация </summary>
        private ICompany _reportingCompany;

        /// <summary> Выбранное соединение </summary>
        private IConnection _connection;

        /// <summary> Окружение модуля </summary>
        private IFsrarModuleEnvironment _moduleEnvironment;

        /// <summary> Токен отмены поиска отчета </summary>
        private CancellationTokenSource _tokenSourceSearchReports;

        /// <summary> Периоды (для выпадающего списка) </summary>
        private IEnumerable<PeriodType> _reportingPeriods;

        /// <summary> Выбранный период (для выпадающего списка) </summary>
        private PeriodType? _selectedReportingPeriod;

        /// <summary> Формы (для выпадающего списка) </summary>
        private IEnumerable<IBaseReportingInfo> _formsCollection;

        /// <summary>
        /// Form chosen in the drop-down; Search uses its Identifier as the form code filter when it
        /// is not null.
        /// </summary>
        private IBaseReportingInfo _selectedForm;

        /// <summary>
        /// Локальный репозиторий для хранения сведений о форме
        /// </summary>
        private IFsrarFormInfoRepository _formRepository;

        /// <summary>
        /// Stores the services, then creates DialogRequest before ConfigureCommands and
        /// SubscribeEvents; the company event subscription is made once here, so this instance
        /// reacts to company changes for its whole lifetime.
        /// </summary>
        public SendClarificationViewModel(IEventAggregator ea,
            IRegionManager regionManager,
            IFsrarUoWService uowService,
            IFsrarDalFacade dalFacade,
            IHostContentFactory hostFactory,
            IErrorsHandlerService errorsHandlerService,
            IFsrarModuleEnvironment moduleEnvironment,
            IFsrarFormInfoRepository formRepository)
        {
            _regionManager = regionManager;
            _eventAggregator = ea;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _hostFactory = hostFactory;
            _errorsHandlerService = errorsHandlerService;
            _moduleEnvironment = moduleEnvironment;
            _formRepository = formRepository;

            DialogRequest = new CanCloseUserDialogRequestt();

            ConfigureCommands();
            SubscribeEvents();
        }

        /// <see cref="IRegionMemberLifetime"/>
        public bool KeepAlive
        {
            // Returning true makes the region keep this instance, with its last results and
            // filters, when the view is navigated away from.
            get { return true; }
        }

        /// <see cref="IConfirmNavigationRequest"/>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is never blocked; the callback is invoked at once with true.
            continuationCallback(true);
        }

        /// <see cref="INavigationAware"/>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Any navigation request to this view reuses this instance instead of creating a new
            // one.
            return true;
        }

        /// <see cref="INavigationAware"/>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <see cref="INavigationAware"/>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The company is read from the module environment on each arrival, so one chosen while
            // the view was inactive is picked up; SetupViewModel then clears the previous filters
            // and results.
            _reportingCompany = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            SetupViewModel();
        }

        /// <see cref="ISendClarificationViewModel"/>
        public IEnumerable<IDocumentAdapter> Documents
        {
            get { return _documents; }
            set
            {
                _documents = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        /// <see cref="ISendClarificationViewModel"/>
        public IEnumerable<PeriodType> ReportingPeriods
        {
            get { return _reportingPeriods; }
            protected set
            {
                _reportingPeriods = value;
                RaisePropertyChanged(() => ReportingPeriods);
            }
        }

        /// <summary>
        /// Period filter; when it has a value, Search passes the enum's numeric value as the query
        /// period.
        /// </summary>
        public PeriodType? SelectedReportingPeriod
        {
            get { return _selectedReportingPeriod; }
            set
            {
                _selectedReportingPeriod = value;
                RaisePropertyChanged(() => SelectedReportingPeriod);
            }
        }

        /// <see cref="ISendClarificationViewModel"/>
        public IEnumerable<IBaseReportingInfo> FormsCollection
        {
            get { return _formsCollection; }
            private set
            {
                _formsCollection = value;
                RaisePropertyChanged(() => FormsCollection);
            }
        }

        public IBaseReportingInfo SelectedForm
        {
            get { return _selectedForm; }
            set
            {
                // Setting a form rebuilds the period list before notifying, though
                // SetupReportingPeriods yields the same full set of PeriodType values for every
                // form.
                _selectedForm = value;
                SetupReportingPeriods();
                RaisePropertyChanged(() => SelectedForm);
            }
        }

        /// <see cref="ISendClarificationViewModel"/>
        public int? ReportingYear
        {
            get { return _reportingYear; }

            set
            {
                // Year filter; null means Search does not filter by year.
                _reportingYear = value;
                RaisePropertyChanged(() => ReportingYear);
            }
        }

        /// <see cref="ISendClarificationViewModel"/>
        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                // Set to true when Search starts and back to false when results arrive or the
                // query fails.
                _isBusy = value;

                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Сортировка документов по полю Description
        /// </summary>
        /// <param name="documents">Список документов</param>
        /// <returns>Отсортированный список документов</returns>
        private IEnumerable<IDocumentAdapter> SortByDescription(IEnumerable<IDocumentAdapter> documents)
        {
            
                // Sorts by Description in either direction, with ties broken newest first: A
                // created on day 1, A on day 2 and B sort ascending as A(day 2), A(day 1), B.
                if (_isDescriptionSortAsc)
                {
                    return
                        documents.OrderBy(d => d.Description)
                        .ThenByDescending(d => d.CreationDate);
            }
                else
                {
                    return
                        documents.OrderByDescending(d => d.Description)
                        .ThenByDescending(d => d.CreationDate);
                }
            
        }

        /// <summary>
        /// Сортировка документов по полю CreationDate
        /// </summary>
        /// <param name="documents">Список документов</param>
        /// <returns>Отсортированный список документов</returns>
        private IEnumerable<IDocumentAdapter> SortByCreated(IEnumerable<IDocumentAdapter> documents)
        {
            
                // Orders only by CreationDate, with no secondary key.
                if (_isCreatedSortAsc)
                {
                    return
                        documents.OrderBy(d => d.CreationDate);
                }
                else
                {
                    return 
                        documents.OrderByDescending(d => d.CreationDate);
                }
            
        }

        /// <summary>
        /// Сортировка документов по полю Status
        /// </summary>
        /// <param name="documents">Список документов</param>
        /// <returns>Отсортированный список документов</returns>
        private IEnumerable<IDocumentAdapter> SortByStatus(IEnumerable<IDocumentAdapter> documents)
        {
            
                // Same tie-break as the description sort: documents with equal Status appear
                // newest first.
                if (_isStatusSortAsc)
                {
                    return
                        documents.OrderBy(d => d.Status)
                        .ThenByDescending(d => d.CreationDate);
                }
                else
                {
                    return
                        documents.OrderByDescending(d => d.Status)
                        .ThenByDescending(d => d.CreationDate);
                }
            
        }

        /// <see cref="ISendClarificationViewModel"/>
        public bool IsDescriptionSortAsc
        {
            get { return _isDescriptionSortAsc; }
            set
            {
                // The flag is stored first because SortByDescription reads it; assigning through
                // Documents also raises that property's change notification.
                _isDescriptionSortAsc = value;
                Documents = SortByDescription(Documents);
                RaisePropertyChanged(() => IsDescriptionSortAsc);
            }
        }

        /// <see cref="ISendClarificationViewModel"/>
        public bool IsCreatedSortAsc
        {
            get { return _isCreatedSortAsc; }
            set
            {
                _isCreatedSortAsc = value;
                // Re-sorts whatever Documents currently holds; the next Search replaces this
                // ordering with newest first.
                Documents = SortByCreated(Documents);
                RaisePropertyChanged(() => IsCreatedSortAsc);
            }
        }

        /// <see cref="ISendClarificationViewModel"/>
        public bool IsStatusSortAsc
        {
            get { return _isStatusSortAsc; }
            set
            {
                _isStatusSortAsc = value;
                Documents = SortByStatus(Documents);
                RaisePropertyChanged(() => IsStatusSortAsc);
            }
        }

        /// <see cref="ISendClarificationViewModel"/>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Подготовить команды
        /// </summary>
        private void ConfigureCommands()
        {
            // The edit command receives the clicked document adapter as its parameter; Search is
            // enabled only while CanHandleGoNext finds a connection.
            _commands["SelectEditReport"] = new DelegateCommand<IDocumentAdapter>(SelectEditReportHandler);
            _commands["Search"] = new DelegateCommand(HandleGoNext, CanHandleGoNext);
        }

        /// <see cref="ICommand"/>
        private bool CanHandleGoNext()
        {
            // Search is possible only when SetupViewModel found an available connection;
            // SetupViewModel raises CanExecuteChanged after each lookup so the button state
            // follows.
            return _connection.IsNotNull();
        }

        /// <summary>
        /// Метод обработчик для кнопки “Найти”
        /// </summary>
        private void HandleGoNext()
        {
            // A search still running is cancelled before a new token source replaces it, so its
            // continuation, bound to the old token, does not overwrite the newer results.
            if (_tokenSourceSearchReports.IsNotNull())
            {
                _tokenSourceSearchReports.Cancel();
            }

            _tokenSourceSearchReports = new CancellationTokenSource();

            IsBusy = true;

            // The query runs as a long-running task on the default scheduler, wrapped by the error
            // service; the first delegate passed is the error path, the second the work itself.
            Task.Factory.StartNew(
                _errorsHandlerService.CreateFunction<SendClarificationViewModel, List<IDocumentAdapter>>(this, "HandleDisplayDocumentsEvent", "Start Task",
                    () => //при возникновении ошибки     
                    {
                        // Cancelling the token here means the continuation, registered with the
                        // same token, does not run, so the null result is never read; the busy
                        // flag is cleared here instead.
                        _tokenSourceSearchReports.Cancel();
                        IsBusy = false;
                        return null;
                    },
                    () =>
                    {
                        // The connection filter is always set; form, period and year are added
                        // only when the user chose them.
                        var queryParam = new FsrarDocumentQueryParam
                        {
                            RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() }
                        };

                        if (SelectedForm != null)
                        {
                            queryParam.FormCode = SelectedForm.Identifier;
                        }

                        if (SelectedReportingPeriod.HasValue)
                        {
                            // Convert.ToInt16 on the boxed enum yields its underlying numeric
                            // value as a short.
                            queryParam.Period = Convert.ToInt16(SelectedReportingPeriod);
                        }

                        if (ReportingYear.HasValue)
                        {
                            queryParam.Year = ReportingYear;
                        }

                        using (_uowService.GetReadonlyScope())
                        {
                            // Only unloaded documents are listed, newest first; the mapping runs
                            // inside the read-only scope because ToList forces the query before
                            // the scope is disposed.
                            return _dalFacade.Repositories.DocumentRepository.Query(queryParam)
                                .Where(d => d.State == DocumentState.Unloaded)
                                .Select(d => Map(d)).Cast<IDocumentAdapter>()
                                .OrderByDescending(d => d.CreationDate).ToList();
                        }
                    }),
                _tokenSourceSearchReports.Token,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default
            ).ContinueWith(t =>
                {
                    // A task cancelled before it started has no result to read; the newer search
                    // that cancelled it sets IsBusy itself.
                    if (t.IsCanceled) //если операция прервана - не делаем ничего
                    {
                        return;
                    }

                    IsBusy = false;
                    // ToList copies the result, so later sorts reorder this list rather than
                    // re-running the query.
                    Documents = t.Result.ToList();
                },
                _tokenSourceSearchReports.Token
            );
        }

        /// <summary>
        /// Отображает данные документа в формате IDocumentAdapter
        /// </summary>
        private IDocumentAdapter Map(IDocument doc)
        {
            // Form info is matched by version and by label equal to the document's form name; a
            // document with no match gets hasHtmlForm false.
            IFsrarFormInfo formInfo = _formRepository.GetAll().FirstOrDefault(
                    f => f.ReportingInfo != null && f.Version == doc.ReportInfo.Version &&
                         f.ReportingInfo.Label == doc.ReportInfo.FormName);

            // HTML form availability needs both a matching form info and its FormResource.
            bool hasHtmlForm = formInfo.IsNotNull() && formInfo.FormResource.IsNotNull();

            return new DocumentAdapter(doc, hasHtmlForm);
        }

        /// <summary>
        /// Подписаться на события
        /// </summary>
        private void SubscribeEvents()
        {
            // Company changes published elsewhere reset this view through
            // HandleCompanyForReportingSelected even while it is not the active view.
            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>().Subscribe(HandleCompanyForReportingSelected);
        }

        /// <summary>
        /// Обрабатывает событие выбора организации на основе которой происходит формирование отчётности
        /// </summary>
        private void HandleCompanyForReportingSelected(CompanyForReportingSelectedEventArg arg)
        {
            // Same reset path as OnNavigatedTo, but with the company taken from the event
            // argument.
            _reportingCompany = arg.ReportingCompany;
            SetupViewModel();
        }

        /// <summary>
        /// Установка вспомогательной информации для окна бокового меню (ДО)
        /// </summary>
        private void SetupViewModel()
        {
            // With no reporting company the form list is null and the connection is dropped, so
            // Search is disabled.
            FormsCollection = _reportingCompany != null ? _formRepository.GetInfosForCompany(_reportingCompany.TaxpayerType).OrderBy(f => f.Identifier) : null;
            // Periods are rebuilt and year and results cleared, so filters from the previous
            // company do not carry over.
            SetupReportingPeriods();
            ReportingYear = null;
            Documents = Enumerable.Empty<IDocumentAdapter>();
            // The connection is cleared before the lookup so that a company without an available
            // connection leaves Search disabled.
            _connection = null;

            if (_reportingCompany != null)
            {
                var connectionQueryParam = new FsrarConnectionQueryParam { CompanyIdentifier = _reportingCompany.Identifier, IsAvailable = true };
                using (_uowService.GetReadonlyScope())
                {
                    var connections = _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam);
                    // Only the first available connection of the company is used; with none,
                    // _connection stays null.
                    _connection = connections.Count() > 0 ? connections.FirstOrDefault() : null;
                }
            }

            ((DelegateCommand)_commands["Search"]).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Установка вспомогательной информации для окна бокового меню (после установки формы) (ДО)
        /// </summary>
        private void SetupReportingPeriods()
        {
            // Lists every PeriodType value, ordered by the text ToDescription returns rather than
            // by numeric value.
            ReportingPeriods = Enum.GetValues(typeof(PeriodType)).Cast<PeriodType>().OrderBy(p => p.ToDescription()).ToList();
        }

        /// <summary>
        /// Очищает поля формы
        /// </summary>
        private void ClearFields()
        {
            // Unlike SetupViewModel, this empties the form and period lists instead of setting
            // null or the full set, and leaves the connection untouched.
            FormsCollection = Enumerable.Empty<IBaseReportingInfo>();
            ReportingPeriods = Enumerable.Empty<PeriodType>();
            ReportingYear = null;
            Documents = Enumerable.Empty<IDocumentAdapter>();
        }

        /// <summary>
        /// Обработчик команды выбора отчета
        /// </summary>
        private void SelectEditReportHandler(IDocumentAdapter arg) => _errorsHandlerService.CreateAction(this, "SelectEditReportHandler", "", () =>
        {
        },
        () =>
        {
            // The error path is empty, and the action is built and invoked on each command
            // execution. Form info is matched by form code against the identifier and by version,
            // unlike Map, which matches the form name against the label; with no match
            // SelectedFormInfo is null.
            var formInfo =
                _formRepository.GetAll().FirstOrDefault(
                    f =>
                        f.ReportingInfo != null &&
                         f.ReportingInfo.Identifier == arg.AdaptedItem.ReportInfo.FormCode &&
                         f.Version == arg.AdaptedItem.ReportInfo.Version);

            // A new host is created per document, shown through DialogRequest and navigated to the
            // document view before the event carrying the document is published.
            BaseCanCloseContent host = _hostFactory.CreateHost();
            DialogRequest.Raise(host); _regionManager.RequestNavigate(host.RegionName, "LANBEREL.Fsrar.Module.Views.FsrarDocumentView");
            // The document opens in edit mode with its own period and year and the connection
            // found for the current company.
            _eventAggregator.GetEvent<FsrarOpenDocumentEvent>().Publish(
                new FsrarOpenDocumentEventArg
                {
                    Document = arg.AdaptedItem,
                    Mode = ViewMode.Edit,
                    SelectedPeriod = arg.AdaptedItem.ReportInfo.Period,
                    SelectedYear = arg.AdaptedItem.ReportInfo.Year,
                    Connection = _connection,
                    SelectedFormInfo = formInfo
                });
        }).Invoke();

        /// <summary>
        /// Открыть форму
        /// </summary>
        /// <param name="viewName">Наименование представления</param>
        private void OpenModal(string viewName)
        {
            // Same host-then-navigate sequence as the edit handler, but for any view name and with
            // no event published.
            BaseCanCloseContent host = _hostFactory.CreateHost();

            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName, viewName);
        }
    }
}
