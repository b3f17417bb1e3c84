/*
 * Shows last year's PFR exchanges and PRIBEVIO documents for a risk-analysis wizard step, keeps a
 * selection of at most one document per period, and lets the user import a PRIBEVIO file.
 * ContextInit stores the year and company and picks the first PFR connection, whose setter starts
 * LoadDocumentsPfr; it then starts LoadDocumentsPribevio. Each load cancels the previous one
 * through its own CancellationTokenSource, runs its queries on a background task inside a
 * unit-of-work scope and fills a cache field. A continuation then narrows the cache to one
 * document per period in automatic mode, counts the periods, builds warnings and hands the list
 * and selection to the UI thread. The Result properties reduce the user's selection in the same
 * way, and ResultPribevioDocFromPreviousYear queries the matching reports from one year further
 * back, using the connection found by the last PRIBEVIO load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Xml;
using FinancialAnalysis.LogicLayer.Entities;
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
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.Repository.Enums;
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
using System.Windows.Forms;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// ViewModel списка документов ПФР и ФСС для анализа рисков. 
    /// </summary>
    public class PribevioPfrRiskAnalysisDocumentListViewModel : WithCommandsViewModel, IWizardContextProvider<PribevioPfrRiskAnalysisDocumentListContext>, INavigationAware, IRegionMemberLifetime
    {

        #region Поля и свойства
        /// <summary>
        /// The {0} placeholder takes the PRIBEVIO registration number, so the dialog only lists files
        /// named "&lt;regnumber&gt;_*_*.xml".
        /// </summary>
        private const string FILTER_PATTERN = "Отчетность (PRIBEVIO-4)|{0}_*_*.xml";

        /// <summary>
        /// Wizard year Y, written by ContextInit and SelectedYear. Both lists load year Y-1 and the
        /// previous-year query loads Y-2. Changing it starts no reload; loads read the field when
        /// they run.
        /// </summary>
        private int _selectedYear;

        /// <summary>
        /// Interaction requests raised to the view: DialogRequest carries dialog hosts,
        /// ConfirmUserRequest a message with OK and Cancel commands, and InfoDialog a plain
        /// message.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; set; }
        public UserDialogRequest ConfirmUserRequest { get; set; }
        public UserDialogRequest InfoDialog { get; set; }

        private IRegionManager _regionManager;
        /// <summary>
        /// Each load kind has one source. A new load cancels the previous source before replacing
        /// it, so a superseded load skips writing its cache once the cancellation is visible.
        /// </summary>
        private CancellationTokenSource _ctsLoadDocumentsPfr;
        private CancellationTokenSource _ctsLoadDocumentsPribevio;

        private IPfrDalFacade _pfrDalFacade;
        private IPfrUoWService _pfrUowService;
        private LANBEREL.Pfr.FormInfrastructure.ReportingPeriod.IReportingPeriodSet _pfrReportingPeriodSet;
        private IReportingPeriodSet _pribevioReportingPeriodSet;

        /// <summary>
        /// Set on the calling thread from SelectedPfrConnection before the PFR task starts.
        /// </summary>
        private bool _pfrConectionNoExist;
        private bool _isBusy;
        
        /// <summary>
        /// Raw load results before automatic-mode filtering. The PfrDocuments and PribevioDocuments
        /// setters write back into these same fields, so after a load they hold the displayed list.
        /// </summary>
        private IEnumerable<DocumentPfrExchangeAdapter> _cachedPfrDocumentsEx;
        private IEnumerable<DocumentPribevioExchangeAdapter> _cachedPribevioDocumentsEx;
        /// <summary>
        /// Connections of the current company, materialised once by the ConnectionsPfr setter.
        /// </summary>
        private IEnumerable<LANBEREL.Pfr.DAL.Entities.IConnection> _pfrConnections;
        private LANBEREL.Pfr.DAL.Entities.IConnection _selectedPfrConnection;
        /// <summary>
        /// Gives the StatementStatus of each PFR exchange when its adapter is built.
        /// </summary>
        private IDocumentStatusDetector _statusDetector;
        private LANBEREL.Infrastructure.DAL.Entities.ICompany _company;
        private IEventAggregator _eventAggregator;
        private IHostContentFactory _hostFactory;

        /// <summary>
        /// Backing fields of the two IsNotAllReportingPriod properties; the PFR getter returns its
        /// field, while the PRIBEVIO getter counts the cache instead.
        /// </summary>
        private bool _isNotAllReportingPriodPribevio;
        private bool _isNotAllReportingPriodPfr;


        private IPribevioActivitiesSet _activitySet;
        private IPribevioDalFacade _pribevioDalFacade;
        private IPribevioUoWService _pribevioUowService;
        /// <summary>
        /// Set by each PRIBEVIO load to the company's first connection, or null when there is none.
        /// The import file filter and the previous-year query read it.
        /// </summary>
        private IConnection _pribevioConnection;
        /// <summary>
        /// Gives the StatementStatus of each PRIBEVIO exchange, both in the list load and in the
        /// previous-year query.
        /// </summary>
        private IExchangeStatusDetector _pribevioStatusDetector;

        /// <summary>
        /// Warnings about periods that have no document, rebuilt by each load in automatic mode.
        /// </summary>
        private IEnumerable<Warning> _warningsForPrf;
        private IEnumerable<Warning> _warningsForPribevio;
        private bool _isAutoModePfr; // true - выбран автоматический режим, false - ручной


        /// <summary>
        /// Non-generic because the continuation assigns either the whole displayed collection in
        /// automatic mode or a one-element array in manual mode.
        /// </summary>
        private IEnumerable _selectedDocumentsPfr;
        private IEnumerable _selectedDocumentsPribevio;
        /// <summary>
        /// Starts true from the constructor, like the PFR flag.
        /// </summary>
        private bool _isAutoModePribevio;
        private bool _pribevioConectionNoExist;

        /// <summary>
        /// Replaced on each previous-year query.
        /// </summary>
        private CancellationTokenSource _ctsLoadDocsPribevioFromPreviousYear;
        /// <summary>
        /// Accumulates documents across the per-period queries of
        /// LoadDocumentsPribevioFromPreviousYear and is the value returned by
        /// ResultPribevioDocFromPreviousYear.
        /// </summary>
        private IEnumerable<IDocument> _docPribevioFromPreviousYear;


        /// <summary>
        /// Чекбокс - режим автомат для ПФР
        /// </summary>
        public bool IsAutoModePfr
        {
            get
            {
                return _isAutoModePfr;
            }
            // There is no equality check, so assigning the same value still reloads. The
            // constructor writes the field directly, so no load starts there.
            set
            {
                _isAutoModePfr = value;
                RaisePropertyChanged(() => IsAutoModePfr);
                // The reload recomputes the selection, so toggling the mode discards whatever the
                // user had picked.
                this.LoadDocumentsPfr();
            }
        }

        /// <summary>
        /// Чекбокс - режим автомат для ФСС
        /// </summary>
        public bool IsAutoModePribevio
        {
            get
            {
                return _isAutoModePribevio;
            }
            set
            {
                _isAutoModePribevio = value;
                RaisePropertyChanged(() => IsAutoModePribevio);
                // Each toggle starts a full PRIBEVIO reload. The _pribevioConnection field is queried again
                // as part of it.
                this.LoadDocumentsPribevio();
            }
        }


        /// <summary>
        /// Выбранные документы ПФР
        /// </summary>
        public IEnumerable SelectedDocumentsPfr
        {
            get
            {
                return _selectedDocumentsPfr;
            }
            // Written both by the view and by the load continuation, which replaces it after every
            // load.
            set
            {
                _selectedDocumentsPfr = value;

                RaisePropertyChanged(() => SelectedDocumentsPfr);
            }
        }

        /// <summary>
        /// Предупреждения для ПФР
        /// </summary>
        public IEnumerable<Warning> WarningsPfr
        {
            get
            {
                return _warningsForPrf;
            }
            // A load assigns an empty sequence at its start and a union with the detector's
            // warnings at its end.
            private set
            {
                // The value goes through With into a new ObservableCollection, so the bound list
                // gets a collection that raises change events.
                _warningsForPrf = value.With(x => new ObservableCollection<Warning>(x));
                RaisePropertyChanged(() => WarningsPfr);
            }
        }

        /// <summary>
        /// Предупреждения для ФСС
        /// </summary>
        public IEnumerable<Warning> WarningsPribevio
        {
            get
            {
                return _warningsForPribevio;
            }
            private set
            {
                _warningsForPribevio = value.With(x => new ObservableCollection<Warning>(x));
                RaisePropertyChanged(() => WarningsPribevio);
            }
        }

        /// <summary>
        /// Подключение для ФСС существует?
        /// </summary>
        public bool PribevioConectionNoExist
        {
            get
            {
                return _pribevioConectionNoExist;
            }
            // Assigned inside the PRIBEVIO background task, and read by the continuation to decide
            // whether to publish anything.
            private set
            {
                _pribevioConectionNoExist = value;
                RaisePropertyChanged(() => PribevioConectionNoExist);
            }
        }

        /// <summary>
        /// Подключение для ПФР существует?
        /// </summary>
        public bool PfrConectionNoExist
        {
            get
            {
                return _pfrConectionNoExist;
            }
            // Assigned by LoadDocumentsPfr before its task starts.
            private set
            {
                _pfrConectionNoExist = value;
                RaisePropertyChanged(() => PfrConectionNoExist);
            }
        }

        /// <summary>
        /// Занят
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            // The PFR load, the PRIBEVIO load and the previous-year query all set and clear this
            // one flag.
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Список документов ПФР для отображения.
        /// </summary>
        public IEnumerable<DocumentPfrExchangeAdapter> PfrDocuments
        {
            get { return _cachedPfrDocumentsEx; }
            // Writing here also replaces the cache field, so a later
            // IsNotAllReportingPriodForPribevio-style count sees the displayed list, not the raw
            // result.
            private set
            {
                _cachedPfrDocumentsEx = value.With(x => new ObservableCollection<DocumentPfrExchangeAdapter>(x));
                RaisePropertyChanged(() => PfrDocuments);
            }
        }

        /// <summary>
        /// Выбранные документы ФСС
        /// </summary>
        public IEnumerable SelectedDocumentsPribevio
        {
            get
            {
                return _selectedDocumentsPribevio;
            }
            // Written by the view and by the PRIBEVIO load continuation. ResultPribevioSelectedDoc
            // and the manual previous-year query read it.
            set
            {
                _selectedDocumentsPribevio = value;

                RaisePropertyChanged(() => SelectedDocumentsPribevio);
            }
        }

        /// <summary>
        /// Drops New documents, groups the rest by period code and keeps one per period via
        /// PfrFirstOrDefaultByPeriodAndDate. SelectedDocumentsPfr must not be null, and Cast throws
        /// if an element is not a DocumentPfrExchangeAdapter. Example: selected non-New documents
        /// with period code A at corrections 0 and 1, and B at 0, give two results, the
        /// correction-1 document for A and the only document for B.
        /// </summary>
        public IEnumerable<DocumentPfrExchangeAdapter> ResultPfrSelectedDocEx
        {
            get { return SelectedDocumentsPfr.Cast<DocumentPfrExchangeAdapter>().ToList()
                            .Where(x => x.Status != StatementStatus.New)   //Только загруженные документы
                            .GroupBy(x => x.DocumentExchange.PeriodCode).Select(g => PfrFirstOrDefaultByPeriodAndDate(g))
                            .Where(x => x != null).Select(x => x);
            } 
        }

        /// <summary>
        /// Drops New documents and documents without a quarter, then keeps one document per
        /// quarter. SelectedDocumentsPribevio must not be null here.
        /// </summary>
        public IEnumerable<DocumentPribevioExchangeAdapter> ResultPribevioSelectedDoc
        {
            // ToList takes a snapshot of the selection, and the filter and grouping run over that
            // snapshot on each enumeration of the result.
            get { return SelectedDocumentsPribevio.Cast<DocumentPribevioExchangeAdapter>().ToList()
                                .Where(x => x.StatementStatus != StatementStatus.New && x.Document.Quart != null)
                                .GroupBy(x => x.Document.Quart).Select(c => PribevioFirstOrDefaultByPeriodAndDate(c)).Where(x => x != null).Select(x => x);
            }
        }

        /// <summary>
        /// Every read runs LoadDocumentsPribevioFromPreviousYear synchronously on the calling thread and
        /// replaces the stored result. Reading it twice queries the repositories twice.
        /// </summary>
        public IEnumerable<IDocument> ResultPribevioDocFromPreviousYear
        {
            // The load sets IsBusy and clears it again before this getter returns.
            get
            {
                _docPribevioFromPreviousYear = new List<IDocument>();
                this.LoadDocumentsPribevioFromPreviousYear();
                return _docPribevioFromPreviousYear;
            }
        }

        /// <summary>
        /// Displayed PRIBEVIO rows. The automatic previous-year query iterates this collection, one
        /// query per row.
        /// </summary>
        public IEnumerable<DocumentPribevioExchangeAdapter> PribevioDocuments
        {
            get { return _cachedPribevioDocumentsEx; }
            private set
            {
                // Writes the cache field as well, so after a load _cachedPribevioDocumentsEx holds
                // the filtered list that IsNotAllReportingPriodForPribevio counts.
                _cachedPribevioDocumentsEx = value.With(x => new ObservableCollection<DocumentPribevioExchangeAdapter>(x));
                RaisePropertyChanged(() => PribevioDocuments);
            }
        }

        /// <summary>
        /// Подключения для пользователя.
        /// </summary>
        public IEnumerable<LANBEREL.Pfr.DAL.Entities.IConnection> ConnectionsPfr
        {
            get { return _pfrConnections; }
            private set
            {
                // ToList runs the query once; a null value makes ToList throw
                // ArgumentNullException.
                _pfrConnections = value.ToList();
                RaisePropertyChanged(() => ConnectionsPfr);
            }
        }

        /// <summary>
        /// Выбранное подключение.
        /// </summary>
        public LANBEREL.Pfr.DAL.Entities.IConnection SelectedPfrConnection
        {
            get { return _selectedPfrConnection; }
            // Every assignment starts a PFR load, including null. With null the load sets
            // PfrConectionNoExist, runs an empty task, and the continuation only clears IsBusy,
            // leaving the old list on screen.
            set
            {
                _selectedPfrConnection = value;
                RaisePropertyChanged(() => SelectedPfrConnection);
                LoadDocumentsPfr();
            }
        }
        #endregion

        #region конструктор

        /// <summary>
        /// Stores the injected services and creates the dialog requests. Nothing loads here,
        /// because both loads need the year and company that ContextInit supplies.
        /// </summary>
        public PribevioPfrRiskAnalysisDocumentListViewModel(
            IPfrDalFacade pfrDalFacade,
            IPfrUoWService pfrUowService,
            IPribevioDalFacade pribevioDalFacade,
            IPribevioUoWService pribevioUowService,
            IRegionManager regionManager,
            LANBEREL.Pfr.FormInfrastructure.ReportingPeriod.IReportingPeriodSet prfReportingPeriodSet,
            IReportingPeriodSet pribevioReportingPeriodSet,
            IDocumentStatusDetector statusDetector,
            IEventAggregator eventAggregator,
            IHostContentFactory hostFactory,
            IPribevioActivitiesSet activitySet,
            IExchangeStatusDetector pribevioStatusDetector)
        {
            _pfrDalFacade = pfrDalFacade;
            _pribevioDalFacade = pribevioDalFacade;
            _pfrUowService = pfrUowService;
            _pribevioUowService = pribevioUowService;
            _regionManager = regionManager;
            _pfrReportingPeriodSet = prfReportingPeriodSet;
            _pribevioReportingPeriodSet = pribevioReportingPeriodSet;
            _statusDetector = statusDetector;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _activitySet = activitySet;
            _pribevioStatusDetector = pribevioStatusDetector;
            // The backing fields are set instead of the properties, whose setters would start
            // loads before ContextInit has run.
            _isAutoModePfr = true;
            _isAutoModePribevio = true;

            // Реализация запросов ко View (Prism Interaction Request).
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmUserRequest = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();

            // Commands must exist before the view binds to them, so they are registered during
            // construction.
            ConfigureCommand();
        }
        #endregion

        /// <summary>
        /// Конфигурация команд модели.
        /// </summary>
        private void ConfigureCommand()
        {
            // DelegateCommand built from an Action alone has no CanExecute condition, so both
            // imports can be invoked at any time, even during a load.
            Commands["ImportPfr"] = new DelegateCommand(this.OmImportPfr);
            Commands["ImportPribevio"] = new DelegateCommand(this.OmImportPribevio);
        }

        /// <summary>
        /// Отработка команды импорта из ПФР.
        /// </summary>
        private void OmImportPfr()
        {
            // A fresh host for the PFR import dialog.
            var host = _hostFactory.CreateHost();
            // The PFR list reloads when the host closes, whether or not the import changed
            // anything.
            host.AfterClose(vm =>
            {
                this.LoadDocumentsPfr();
            });

            // The dialog is raised first, then the event carries the host's region name so its
            // handler can place the import view in that region.
            DialogRequest.Raise(host);
            _eventAggregator.GetEvent<RunImportPfrEvent>().Publish(new RunImportPfrEvent { RegionName = host.RegionName });
        }

        #region Методы для ПФР СЗВ-1

        private UserDialogResult UserConfirm(string message)
        {
            UserDialogResult answer = UserDialogResult.UserReject;
            bool isUserAnswered = false;

            UIThreadDispatcher.Instance.Invoke(
                () => ConfirmUserRequest.Raise(message,
                                               CommandInfo.GetInfo("utility:OKCommand",
                                                                   () =>
                                                                   {
                                                                       answer = UserDialogResult.UserConfirm;
                                                                       isUserAnswered = true;
                                                                   }),
                                               CommandInfo.GetInfo("utility:CancelCommand",
                                                                   () =>
                                                                   {
                                                                       answer = UserDialogResult.UserReject;
                                                                       isUserAnswered = true;
                                                                   })));

            while (!isUserAnswered)
                Thread.Sleep(50);

            return answer;
        }

        #endregion


        /// <summary>
        /// Отработка команды импорта из ФСС.
        /// </summary>
        private void OmImportPribevio()
        {
            // Lets the user pick a file, checks it against the wizard year, then runs the import
            // behind a progress view. CheckFileExists makes the dialog refuse names of files that
            // do not exist.
            OpenFileDialog od = new OpenFileDialog();
            od.CheckFileExists = true;
            // _pribevioConnection is filled in by LoadDocumentsPribevio, so a connection must already have
            // been found before this command runs.
            od.Filter = String.Format(FILTER_PATTERN, _pribevioConnection.RegNumber);

            // Nothing happens when the user cancels the file dialog.
            if (od.ShowDialog() == DialogResult.OK)
            {
                // The activity calls this callback with the candidate connections when it needs
                // one chosen. The callback blocks until the chooser answers and returns the
                // connection, or null when the user cancels.
                var activity = _activitySet.GetCanDocImportActivity(connections =>
                {
                    IConnection selectedConnection = null;

                    // Signalled by whichever chooser callback fires first; the waiting thread then
                    // reads selectedConnection.
                    var waiter = new AutoResetEvent(false);

                    // The chooser view must be created on the UI thread, so the host, the modal
                    // event and the navigation all run inside this dispatcher call.
                    UIThreadDispatcher.Instance.Invoke(() =>
                    {
                        var host = _hostFactory.CreateHost();
                        _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);

                        _regionManager.RequestNavigate(host.RegionName, LANBEREL.Pribevio.Module.Constants.ViewNames.PribevioImportChooseConnectionView);

                        // Single throws unless the navigation left exactly one active view in the
                        // host's region.
                        var view = _regionManager.Regions[host.RegionName].ActiveViews.Single();
                        var viewModel = ((IView<IPribevioImportChooseConnectionViewModel>)view).ViewModel;
                        // The first callback records the chosen connection and releases the
                        // waiter; the second releases it with selectedConnection still null.
                        viewModel.Initialize(connections,
                            connection =>
                            {
                                selectedConnection = connection;
                                waiter.Set();
                            },
                            () =>
                            {
                                waiter.Set();
                            });
                    });

                    // Blocks the thread that invoked the callback until one of the two chooser
                    // callbacks sets the event.
                    waiter.WaitOne();

                    return selectedConnection;
                });


                // The chosen file path is handed to the activity before validation reads it.
                activity.SetImporInfo(od.FileName);

                //Проверка на совместимость выбранного файла.
                if (CheckImportedDocumentCompatibility(activity))
                {
                    // After the import activity finishes, the PRIBEVIO list is reloaded unless the
                    // activity was halted.
                    var map = new Dictionary<IActivity, Action> {{activity.ImportActivity, () =>
                    {
                        // A halted import changes nothing, so the list is reloaded only after an
                        // import that ran to the end.
                        if (!activity.IsHalted)
                        {
                            LoadDocumentsPribevio();
                        }
                    }}};

                    // A second host, this one for the progress view.
                    var host = _hostFactory.CreateHost();
                    DialogRequest.Raise(host);

                    // The progress view is navigated into the host's region after the dialog has
                    // been raised.
                    _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

                    // The map travels with the event, so the reload action stays tied to the
                    // import activity it follows.
                    _eventAggregator.GetEvent<ActivityRunReportingEvent>()
                        .Publish(new ActivityRunReportingEventArg("Импорт документа для анализа", "Данные подготовлены!", map));
                    // Returning here keeps the incompatibility message below from appearing after
                    // a started import.
                    return;
                }

                // Reached when the file is not a PRIBEVIO validation activity, lacks a year or
                // quarter, or is for a year other than Y-1.
                InfoDialog.Raise("Документ не может быть импортирован.");
            }
        }

        /// <summary>
        /// Runs validation synchronously on the calling thread. It returns true only when the
        /// activity is an PRIBEVIO validation activity, the file has both a year and a quarter, and the
        /// year equals _selectedYear minus one, the year that the lists load.
        /// </summary>
        private bool CheckImportedDocumentCompatibility(ICanDocImportActivity<string> activity)
        {
            // Any activity that does not implement IPribevioValidationActivity fails the check
            // without running.
            var pribevioActivity = activity as IPribevioValidationActivity;
            if (pribevioActivity.IsNotNull())
            {
                // Валидация документа.
                activity.Run(new ProgressReportBackground());
                // ValidationResult is read after Run, which fills it.
                IValidationDocumentResult result = pribevioActivity.ValidationResult;

                int year;
                // Both fields must be non-empty; either missing rejects the file.
                if (!result.Year.IsNullEmpty() && !result.Quart.IsNullEmpty())
                {
                    // XmlConvert.ToInt32 throws FormatException for non-numeric year text, and
                    // that exception leaves this method.
                    year = XmlConvert.ToInt32(result.Year);
                    XmlConvert.ToByte(result.Quart);
                }
                else
                {
                    return false;
                }


                // Example: with a wizard year Y, a file for year Y-1 passes, while a file for Y or
                // Y-2 is rejected.
                if (year != _selectedYear - 1)
                    return false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Загрузить документы ПФР.
        /// </summary>
        private void LoadDocumentsPfr()
        {

            // Cancelling prevents a task that has not started yet from running, and skips its
            // continuation. The queries inside the task do not observe the token, so a load
            // already running completes its queries, but keeps its list only if it has not been
            // cancelled.
            if (_ctsLoadDocumentsPfr != null)
            {
                _ctsLoadDocumentsPfr.Cancel();
            }

            // The new source replaces the cancelled one before anything reads the token.
            _ctsLoadDocumentsPfr = new CancellationTokenSource();
            var token = _ctsLoadDocumentsPfr.Token;
            // Set on the calling thread so the view can show progress while the task is queued.
            IsBusy = true;


            // Evaluated once here; the task and the continuation read this property instead of
            // re-reading SelectedPfrConnection.
            PfrConectionNoExist = SelectedPfrConnection == null;

            Task.Factory.StartNew(() =>
            {
                // One ReadUncommitted scope covers every query the task runs.
                using (_pfrUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
                {

                    if (!PfrConectionNoExist)
                    {

                        WarningsPfr = Enumerable.Empty<Warning>();


                        var exchangeRepo = _pfrDalFacade.Repositories.ExchangeRepository;

                        // Both branches leave the cache empty, so the Union below contributes only
                        // the new query result.
                        if (_cachedPfrDocumentsEx == null)
                        {
                            _cachedPfrDocumentsEx = new List<DocumentPfrExchangeAdapter>();
                        }
                        else
                        {
                            _cachedPfrDocumentsEx = Enumerable.Empty<DocumentPfrExchangeAdapter>();
                        }


                        var include = _pfrDalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments;
                        // Only exchanges of year Y-1 that are related to the selected connection's
                        // identifier.
                        var queryParam = new PfrExchangeQueryParam
                        {
                            Year = _selectedYear - 1,
                            RelatedConnectionsIdentifiers = new List<string> { SelectedPfrConnection.Identifier.ToString() },
                        };

                        // Only exchanges whose first transaction's main document type text starts
                        // with "RSV_1" are kept; First throws for an exchange without
                        // transactions. ToArray runs the query while the scope is still open, and
                        // each adapter gets its status from _statusDetector.
                        var loaded = _cachedPfrDocumentsEx.Union(exchangeRepo.Query(queryParam, include)
                            .Where(ex => ex.Transactions.First().MainDocument.DocumentType.ToString().StartsWith("RSV_1"))
                            .Select(a => new DocumentPfrExchangeAdapter(a, a.Type.FriendlyName(), _statusDetector.Get(a))).ToArray());

                        // A load cancelled by a newer one leaves the list to the newer load.
                        if (!token.IsCancellationRequested)
                            _cachedPfrDocumentsEx = loaded;
                    }
                }
            }, _ctsLoadDocumentsPfr.Token).ContinueWith(t =>
            {
                // A cancelled or failed task, or a missing connection, ends the load with only
                // IsBusy cleared; the displayed list and selection stay unchanged.
                if (t.IsCanceled || t.Exception != null || PfrConectionNoExist)
                {
                    IsBusy = false;
                    return;
                }

                // Manual mode shows every loaded document.
                var documents = _cachedPfrDocumentsEx;
                if (IsAutoModePfr)
                {
                    // Automatic mode keeps New documents and one per period code. Example: New
                    // documents with period codes A, A, B give two groups and two rows, which
                    // later counts as not all periods.
                    documents = _cachedPfrDocumentsEx.Where(x => x.Status == StatementStatus.New).GroupBy(x => x.DocumentExchange.PeriodCode)
                                .Select(g => PfrFirstOrDefaultByPeriodAndDate(g)).Where(x => x != null).Select(x => x);
                }
                
                // BeginInvoke queues the UI work and returns, so the continuation does not wait
                // for the list to be shown.
                UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(
                    () =>
                    {

                        // Count enumerates the lazy query, which reruns the grouping and the
                        // per-period selector each time it is enumerated.
                        if (IsAutoModePfr && documents != null)
                        {
                            if (documents.Count() != 4)
                            {
                                // The flag setter also empties _warningsForPrf, so the union below
                                // starts from an empty list.
                                this.IsNotAllReportingPriodForPfr = true;
                            }
                            else
                            {
                                this.IsNotAllReportingPriodForPfr = false;
                            }
                        }

                        // Если отчетность ПФР сгруппирована не по всем кварталам то информируем об этом пользователя
                        if (IsAutoModePfr && IsNotAllReportingPriodForPfr)
                        {
                            // The detector adds one warning for each quarter without a document.
                            var warnings = new PfrAnalysisReportingDetector(documents);
                            var result = warnings.Detect();
                            WarningsPfr = Enumerable.Union(WarningsPfr, result);
                        }

                        // The setter copies the lazy result into an ObservableCollection, which
                        // fixes the displayed rows.
                        PfrDocuments = documents;
                        
                        if (PfrDocuments != null && PfrDocuments.Any())
                        {
                            // Automatic mode selects every row; manual mode selects only the first
                            // one.
                            SelectedDocumentsPfr = IsAutoModePfr ? (PfrDocuments) : new[] { documents.First() };
                        }
                        else
                        {
                            SelectedDocumentsPfr = null;
                        }

                        // Cleared on the UI thread after the list and selection are in place.
                        IsBusy = false;
                    }));

            }, _ctsLoadDocumentsPfr.Token);
        }

        /// <summary>
        /// Загрузить документы ФСС.
        /// </summary>
        private void LoadDocumentsPribevio()
        {
            if (_ctsLoadDocumentsPribevio != null)
            {
                _ctsLoadDocumentsPribevio.Cancel();
            }

            _ctsLoadDocumentsPribevio = new CancellationTokenSource();
            var token = _ctsLoadDocumentsPribevio.Token;
            // Set on the calling thread before the task is queued.
            IsBusy = true;

            Task.Factory.StartNew(() =>
            {
                // PRIBEVIO reads use ReadCommitted isolation, unlike the PFR reads.
                using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
                {
                    // The connection is looked up on every load, so a connection added since the
                    // last load is picked up.
                    var repo = _pribevioDalFacade.Repositories.ConnectionRepository;
                    // Only the company's first PRIBEVIO connection is used. _company must have been set
                    // by ContextInit, or this dereference throws.
                    _pribevioConnection = repo.Query(new PribevioConnectionQueryParam { CompanyIdentifier = _company.Identifier }).FirstOrDefault();
                    // The continuation reads this flag to skip publishing when the company has no
                    // connection.
                    PribevioConectionNoExist = _pribevioConnection.IsNull();

                    if (!PribevioConectionNoExist)
                    {
                        // Cleared at the start so warnings from an earlier load do not remain.
                        WarningsPribevio = Enumerable.Empty<Warning>();

                        LANBEREL.Pribevio.DAL.Repositories.IDocumentRepository docRepo = _pribevioDalFacade.Repositories.DocumentRepository;
                        var exchangeRepo = _pribevioDalFacade.Repositories.ExchangeRepository;

                        // Both branches leave the cache empty before the new results are assigned.
                        if (_cachedPribevioDocumentsEx == null)
                        {
                            _cachedPribevioDocumentsEx = new List<DocumentPribevioExchangeAdapter>();
                        }
                        else
                        {
                            _cachedPribevioDocumentsEx = Enumerable.Empty<DocumentPribevioExchangeAdapter>();
                        }
                        IInclude<IDocument> include = _pribevioDalFacade.Includes.DocumentIncludesSet.LoadContent;
                        var includeDoc = _pribevioDalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments;

                        // Exchanges of year Y-1 related to the company's connection.
                        var queryExParam = new PribevioExchangeQueryParam
                        {
                            RelatedConnections = new List<string> { _pribevioConnection.Identifier.ToString() },
                            Year = _selectedYear - 1,
                        };

                        // Documents of the same connection and year taken straight from the
                        // document repository, with DirtyDocuments set.
                        var queryDocParam = new PribevioDocumentQueryParam
                        {
                            RelatedConnections = new List<string> { _pribevioConnection.Identifier.ToString() },
                            Year = _selectedYear - 1,
                            DirtyDocuments = true,
                        };

                        // The exchange query stays lazy until the ToList below, which runs inside
                        // the scope.
                        var exEx = exchangeRepo.Query(queryExParam, includeDoc);

                        // Each exchange becomes an adapter over the first document of its first
                        // transaction, with its status from _pribevioStatusDetector and the
                        // document type's friendly name as description.
                        var loaded = exEx
                            .Select(a => new DocumentPribevioExchangeAdapter(a.Transactions.FirstOrDefault().Documents.First(), _pribevioStatusDetector.Get(a), a.Transactions.FirstOrDefault().Documents.First().Type.FriendlyName().ToString())).Cast<DocumentPribevioExchangeAdapter>().ToList();
                        // Documents from the document repository get Requirements status.
                        // DirtyDocuments is passed to that query.
                        loaded =
                            loaded.Union((docRepo.Query(queryDocParam, include)
                            .Select(a => new DocumentPribevioExchangeAdapter(a, StatementStatus.Requirements, a.Type.FriendlyName().ToString()))))
                            .ToList();

                        // A load cancelled by a newer one leaves the list to the newer load.
                        if (!token.IsCancellationRequested)
                            _cachedPribevioDocumentsEx = loaded;
                    }
                }
            }, _ctsLoadDocumentsPribevio.Token).ContinueWith(t =>
            {
                // A cancelled or failed task, or a missing connection, ends the load with only
                // IsBusy cleared.
                if (t.IsCanceled || t.Exception != null || PribevioConectionNoExist)
                {
                    IsBusy = false;
                    return;
                }

                // Manual mode shows both the exchange documents and the Requirements documents.
                var documents = _cachedPribevioDocumentsEx;
                if (IsAutoModePribevio)
                {
                    // Automatic mode keeps New documents that have a quarter, one per quarter, so
                    // repository documents (status Requirements) never appear. Example: New
                    // documents for three quarters give three rows and set the flag below.
                    documents = _cachedPribevioDocumentsEx.Where(x => x.StatementStatus == StatementStatus.New && x.Document.Quart != null).GroupBy(x => x.Document.Quart)
                                .Select(c => PribevioFirstOrDefaultByPeriodAndDate(c)).Where(x => x != null).Select(x => x);
                }

                // The list, warnings and selection are applied on the UI thread.
                UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(
                    () =>
                    {
                        if (IsAutoModePribevio && documents != null)
                        {
                            if (documents.Count() != 4)
                            {
                                // The flag setter also empties _warningsForPribevio before the
                                // union below.
                                this.IsNotAllReportingPriodForPribevio = true;
                            }
                            else
                            {
                                this.IsNotAllReportingPriodForPribevio = false;
                            }
                        }

                        // Если отчетность ФСС сгруппирована не по всем кварталам то информируем об этом пользователя
                        if (IsAutoModePribevio && IsNotAllReportingPriodForPribevio)
                        {
                            // One warning per expected PRIBEVIO period with no row.
                            var warnings = new PribevioAnalysisReportingDetector(documents);
                            var result = warnings.Detect();
                            WarningsPribevio = Enumerable.Union(WarningsPribevio, result);
                        }

                        // The setter copies the result into an ObservableCollection and writes it
                        // into the cache field.
                        PribevioDocuments = documents;
                        
                        if (PribevioDocuments != null && PribevioDocuments.Any())
                        {
                            // Automatic mode selects every row; manual mode only the first.
                            SelectedDocumentsPribevio = IsAutoModePribevio ? (PribevioDocuments) : new[] {documents.First()};
                        }
                        else
                        {
                            SelectedDocumentsPribevio = null;
                        }
                    }));

                IsBusy = false;

            }, _ctsLoadDocumentsPribevio.Token);

        }

        /// <summary>
        /// Collects the PRIBEVIO reports from two years before the selected year, for the same periods
        /// as the current documents. It runs synchronously on the calling thread, and the result
        /// ends up as one document per quarter.
        /// </summary>
        private void LoadDocumentsPribevioFromPreviousYear()
        {
            if (_ctsLoadDocsPribevioFromPreviousYear != null)
            {
                _ctsLoadDocsPribevioFromPreviousYear.Cancel();
            }

            _ctsLoadDocsPribevioFromPreviousYear = new CancellationTokenSource();
            // Set and cleared on the calling thread, because this query runs synchronously.
            IsBusy = true;


            // Starts empty; each per-period query below is unioned in.
            _docPribevioFromPreviousYear = Enumerable.Empty<IDocument>();

            using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
            {
                var repo = _pribevioDalFacade.Repositories.ConnectionRepository;

                // Without a connection from the last PRIBEVIO load the result stays empty.
                if (_pribevioConnection != null)
                {
                    // Automatic mode uses every displayed document's period and takes exchanges
                    // whose status is New. PribevioDocuments must not be null here.
                    if (IsAutoModePribevio == true)
                    {
                        var exchangeRepo = _pribevioDalFacade.Repositories.ExchangeRepository;
                        var includeDoc = _pribevioDalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments;
                        // One query per displayed row, so four displayed quarters mean four
                        // exchange queries.
                        foreach (var oneSelectedDocuments in PribevioDocuments)
                        {
                            // Year Y-2, matched by the row's period label as PeriodCode.
                            var queryExParam = new PribevioExchangeQueryParam
                            {
                                RelatedConnections = new List<string> { _pribevioConnection.Identifier.ToString() },
                                Year = _selectedYear - 2,
                                PeriodCode = oneSelectedDocuments.ReportingPeriod,
                            };

                            var doc = exchangeRepo.Query(queryExParam, includeDoc);

                            // Only exchanges with status New are kept, each reduced to the first
                            // document of its first transaction; ToList runs the query inside the
                            // scope.
                            _docPribevioFromPreviousYear = _docPribevioFromPreviousYear.Union(
                                doc.Where(x => _pribevioStatusDetector.Get(x) == StatementStatus.New)
                                        .With(a => a.Select(x => x.Transactions.FirstOrDefault().Documents.First())).ToList());
                        }

                        // One document per quarter, chosen by correction number and then creation
                        // date; documents without a quarter are dropped.
                        _docPribevioFromPreviousYear = _docPribevioFromPreviousYear.Select(x => x).Where(x => x.Quart != null).GroupBy(x => x.Quart)
                            .Select(c => PribevioFirstOrDefaultByPeriodAndDate(c)).Where(x => x != null).Select(x => x);
                    }

                    // Manual mode queries only for the user's selected, non-New documents.
                    if (IsAutoModePribevio == false)
                    {
                        var repoDoc = _pribevioDalFacade.Repositories.DocumentRepository;
                        var exchangeRepo = _pribevioDalFacade.Repositories.ExchangeRepository;
                        var includeCont = _pribevioDalFacade.Includes.DocumentIncludesSet.LoadContent;
                        var includeDoc = _pribevioDalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments;
                        var docFromPrevYear = _docPribevioFromPreviousYear;

                        // ResultPribevioSelectedDoc throws when nothing is selected, because
                        // SelectedDocumentsPribevio is then null.
                        foreach (var oneSelectedDocument in ResultPribevioSelectedDoc)
                        {
                            var exParam = new PribevioExchangeQueryParam
                            {
                                RelatedConnections = new List<string> { _pribevioConnection.Identifier.ToString() },
                                Year = _selectedYear - 2,
                                PeriodCode = oneSelectedDocument.ReportingPeriod,
                            };

                            // Map turns the row's period label into a reporting period and throws
                            // NotSupportedException for a label outside its four cases.
                            var docParam = new PribevioDocumentQueryParam
                            {
                                RelatedConnections = new List<string> { _pribevioConnection.Identifier.ToString() },
                                Year = _selectedYear - 2,
                                DirtyDocuments = true,
                                Period = Map(oneSelectedDocument.ReportingPeriod),
                            };

                            // This local is overwritten on every pass. Only
                            // _docPribevioFromPreviousYear accumulates across the selected documents.
                            docFromPrevYear = repoDoc.Query(docParam, includeCont).ToList();

                            // Exchange documents whose status is anything but New are added to the
                            // repository documents of the same period.
                            docFromPrevYear = docFromPrevYear.Union(exchangeRepo.Query(exParam, includeDoc)
                                .Where(x => _pribevioStatusDetector.Get(x) != StatementStatus.New)
                                        .With(a => a.Select(x => x.Transactions.FirstOrDefault().Documents.First())).ToList());

                            // The union keeps documents gathered for earlier selected rows.
                            _docPribevioFromPreviousYear = _docPribevioFromPreviousYear.Union(docFromPrevYear);
                        }

                        // The same one-per-quarter reduction as the automatic branch.
                        _docPribevioFromPreviousYear = _docPribevioFromPreviousYear.Select(x => x).Where(x => x.Quart != null).GroupBy(x => x.Quart)
                            .Select(c => PribevioFirstOrDefaultByPeriodAndDate(c)).Where(x => x != null).Select(x => x);
                    }
                }
            }

            // Cleared before the result is returned to the property getter.
            IsBusy = false;
        }

        /// <summary>
        /// Picks the document with the highest correction number, compared as a number. It also records
        /// the highest and lowest correction number on the chosen adapter.
        /// </summary>
        private DocumentPfrExchangeAdapter PfrFirstOrDefaultByPeriodAndDate(IEnumerable<DocumentPfrExchangeAdapter> adapters)
        {
            DocumentPfrExchangeAdapter adapter = null;

            // Example: numeric corrections 1, 1 and null sort as 1, 1, null, because null sorts
            // last when descending. Max becomes "1", Min "000", and since the top two tie, the 1
            // with the later CreateDate wins.
            var orderedList = adapters.OrderByDescending(x => x.DocumentExchange.CorrectionNumber);
            adapter = orderedList.FirstOrDefault();
            adapter.MaxCorrectionNumberForPeriod = adapter.CorrectionNumber;
            adapter.MinCorrectionNumberForPeriod = orderedList.LastOrDefault().CorrectionNumber;

            if (adapter != null)
            {
                // Only the first two are compared; ThenByDescending then reorders the whole
                // sequence by date within equal correction numbers.
                var secondAdapter = orderedList.Skip(1).FirstOrDefault();
                if (secondAdapter != null)
                {
                    if (adapter.CorrectionNumber.Equals(secondAdapter.CorrectionNumber))
                    {
                        // When the top two correction numbers are equal, the newest of the tied
                        // documents wins.
                        adapter = orderedList.ThenByDescending(x => x.CreateDate).FirstOrDefault();
                    }
                }
            }

            if (adapter == null)
            {
                adapter = adapters.OrderByDescending(x => x.CreateDate).FirstOrDefault();
            }

            return adapter;
        }

        /// <summary>
        /// Same selection as the PFR version, ordering by Document.CorrectionNumber and breaking a
        /// top tie by CreationDate, with min and max recorded on the first ordered adapter.
        /// </summary>
        private DocumentPribevioExchangeAdapter PribevioFirstOrDefaultByPeriodAndDate(IEnumerable<DocumentPribevioExchangeAdapter> adapters)
        {
            DocumentPribevioExchangeAdapter adapter = null;

            var orderedList = adapters.OrderByDescending(x => x.Document.CorrectionNumber);
            adapter = orderedList.FirstOrDefault();
            adapter.MaxCorrectionNumberForPeriod = adapter.CorrectionNumber;
            adapter.MinCorrectionNumberForPeriod = orderedList.LastOrDefault().CorrectionNumber;

            if (adapter != null)
            {
                var secondAdapter = orderedList.Skip(1).FirstOrDefault();
                if (secondAdapter != null)
                {
                    if (adapter.CorrectionNumber.Equals(secondAdapter.CorrectionNumber))
                    {
                        adapter = orderedList.ThenByDescending(x => x.CreationDate).FirstOrDefault();
                    }
                }
            }

            if (adapter == null)
            {
                adapter = adapters.OrderByDescending(x => x.CreationDate).FirstOrDefault();
            }

            return adapter;
        }

        /// <summary>
        /// Same rule for raw documents: the highest correction number wins, and on a tie with the
        /// runner-up the newest of the tied documents is chosen. No min/max values are recorded.
        /// </summary>
        private IDocument PribevioFirstOrDefaultByPeriodAndDate(IEnumerable<IDocument> documents)
        {
            // Sorting by correction and then creation date in one pass picks the same winner as
            // the tie check above. Example: corrections 2, 2, 1 give the later-created of the two
            // 2s.
            IDocument document = documents.OrderByDescending(x => x.CorrectionNumber).ThenByDescending(x => x.CreationDate).FirstOrDefault();

            if (document == null)
            {
                document = documents.OrderByDescending(x => x.CreationDate).FirstOrDefault();
            }

            return document;
        }

        #region SubEntities

        /// <summary>
        /// One PFR row: the exchange plus a description and status chosen by the caller.
        /// </summary>
        public class DocumentPfrExchangeAdapter : BaseViewModel
        {
            private LANBEREL.Pfr.DAL.Entities.IDocumentExchange _documentEx;
            private string _description;
            private StatementStatus _status; 

            public DocumentPfrExchangeAdapter(LANBEREL.Pfr.DAL.Entities.IDocumentExchange documentEx, string description, StatementStatus status)
            {
                DocumentExchange = documentEx;
                Description = description;
                Status = status;
            }

            /// <summary>
            /// Документ.
            /// </summary>
            [System.ComponentModel.Bindable(false)]
            public LANBEREL.Pfr.DAL.Entities.IDocumentExchange DocumentExchange
            {
                get { return _documentEx; }
                private set
                {
                    _documentEx = value;
                    RaisePropertyChanged(() => DocumentExchange);
                }
            }

            /// <summary>
            /// Описание.
            /// </summary>
            public string Description
            {
                get { return _description; }
                set
                {
                    _description = value;
                    RaisePropertyChanged(() => Description);
                }
            }

            /// <summary>
            /// Дата создания.
            /// </summary>
            public DateTime CreateDate { get { return _documentEx.CreateDate; } }

            /// <summary>
            /// Период сдачи отчетности.
            /// </summary>
            public string ReportingPeriod
            {
                get
                {
                    // An empty period code gives null. Otherwise int.Parse throws FormatException
                    // on non-numeric text, and MapFromPfrQuart throws NotSupportedException for a
                    // value outside the four quarters.
                    if (string.IsNullOrEmpty(_documentEx.PeriodCode))
                        return null;

                    return MapFromPfrQuart((Quarter)int.Parse(_documentEx.PeriodCode))
                           .ToStringValue();
                }
            }

            /// <summary>
            /// Период сдачи отчетности с указанием года.
            /// </summary>
            public string ReportingPeriodWithYear
            {
                get
                {
                    if (string.IsNullOrEmpty(_documentEx.PeriodCode))
                        return null;

                    // Uses MapFromQuart's labels, unlike ReportingPeriod, which uses the
                    // PeriodType label; the output is the label, a space and the year.
                    return string.Format("{0} {1}", MapFromQuart((Quarter)int.Parse(_documentEx.PeriodCode)),
                        _documentEx.Year);
                }
            }

            /// <summary>
            /// Номер корректировки.
            /// </summary>
            public string CorrectionNumber
            {
                get
                {
                    // A missing correction number shows as "000"; others show the plain number, so
                    // correction 1 reads "1". Ordering elsewhere uses the numeric value, not this
                    // text.
                    if (_documentEx.CorrectionNumber == null)
                        return "000";
                    else
                        return _documentEx.CorrectionNumber.Value.ToString();
                }
            }

            /// <summary>
            /// Written by PfrFirstOrDefaultByPeriodAndDate on the adapter it sorts first for a
            /// period.
            /// </summary>
            public string MaxCorrectionNumberForPeriod { get; set; }
            public string MinCorrectionNumberForPeriod { get; set; }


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
        /// Used by ReportingPeriod and by the PFR detector for warning labels; any other quarter
        /// value throws.
        /// </summary>
        private static PeriodType MapFromPfrQuart(Quarter quarter)
        {
            switch (quarter)
            {
                case Quarter.First:
                    return PeriodType.QuaterI;

                case Quarter.Second:
                    return PeriodType.QuaterII;

                case Quarter.Third:
                    return PeriodType.QuaterIII;

                case Quarter.Fourth:
                    return PeriodType.QuaterIV;

                default:
                    throw new NotSupportedException("Неверный период документа");
            }
        }

        /// <summary>
        /// These cumulative labels must match the cases in Map exactly, because Map turns the label
        /// back into an PRIBEVIO reporting period.
        /// </summary>
        private static string MapFromQuart(Quarter quarter)
        {
            switch (quarter)
            {
                case Quarter.First:
                    return "1 квартал";

                case Quarter.Second:
                    return "полугодие";

                case Quarter.Third:
                    return "9 месяцев";

                case Quarter.Fourth:
                    return "год";

                default:
                    throw new NotSupportedException("Неверный период документа");
            }
        }

        /// <summary>
        /// The PFR detector applies this to every group key; a label outside these four cases
        /// throws NotSupportedException and aborts the detection.
        /// </summary>
        private static Quarter MapToQuart(string value)
        {
            switch (value)
            {
                case "I квартал":
                    return Quarter.First;

                case "II квартал":
                    return Quarter.Second;

                case "III квартал":
                    return Quarter.Third;

                case "IV квартал(год)":
                    return Quarter.Fourth;
                default:
                    throw new NotSupportedException("Неверный период");
            }
        }

        /// <summary>
        /// Label to PRIBEVIO period code in months: 3, 6, 9, 12. It returns null if the period set has
        /// no matching code, and throws on an unknown label.
        /// </summary>
        private IReportingPeriod Map(string period)
        {
            // Called by the manual previous-year query with the row's period label.
            switch (period)
            {
                case "1 квартал":
                    return _pribevioReportingPeriodSet.AllPeriods.FirstOrDefault(x => x.PeriodCode == "3");

                case "полугодие":
                    return _pribevioReportingPeriodSet.AllPeriods.FirstOrDefault(x => x.PeriodCode == "6");

                case "9 месяцев":
                    return _pribevioReportingPeriodSet.AllPeriods.FirstOrDefault(x => x.PeriodCode == "9");

                case "год":
                    return _pribevioReportingPeriodSet.AllPeriods.FirstOrDefault(x => x.PeriodCode == "12");

                default:
                    throw new NotSupportedException("Неверный период в документа");
            }
        }

        /// <summary>
        /// A row for one PRIBEVIO document, with the status supplied by the caller rather than read from
        /// the document.
        /// </summary>
        public class DocumentPribevioExchangeAdapter : BaseViewModel
        {


            /// <summary>
            /// Status and description come from the caller, so the same document can appear as New
            /// from an exchange or as Requirements from the repository.
            /// </summary>
            public DocumentPribevioExchangeAdapter(IDocument document, StatementStatus status, string description)
            {
                Document = document;
                Description = description;
                StatementStatus = status;
            }

            /// <summary>
            /// Документ.
            /// </summary>
            [System.ComponentModel.Bindable(false)]
            public IDocument Document
            {
                // Unlike the PFR adapter, these setters raise no change notifications; the values
                // are set once in the constructor.
                get { return _document; }
                private set
                {
                    _document = value;
                }
            }

            /// <summary>
            /// Описание.
            /// </summary>
            public string Description
            {
                get { return _description; }
                set
                {
                    _description = value;
                }
            }

            /// <summary>
            /// Дата создания.
            /// </summary>
            public DateTime CreationDate { get { return _document.CreationDate; } }

            /// <summary>
            /// Номер корректировки.
            /// </summary>
            public string CorrectionNumber
            {
                get
                {
                    if (_document.CorrectionNumber == null)
                        return "000";
                    else
                        return _document.CorrectionNumber.Value.ToString();
                }
            }
            
            /// <summary>
            /// Backing fields for the properties above.
            /// </summary>
            private IDocument _document;
            private string _description;
            private StatementStatus _status;

            public StatementStatus StatementStatus
            {
                get
                {
                    return _status;
                }
                private set
                {
                    _status = value;
                }
            }

            /// <summary>
            /// Период сдачи отчетности.
            /// </summary>
            public string ReportingPeriod
            {
                get
                {
                    if (_document.Quart == null)
                        return null;

                    // This label is compared with PribevioReportingPeriodType labels by the
                    // detector, used as PeriodCode in previous-year queries and passed to Map.
                    return _document.Quart.ToStringValue();
                }
            }

            /// <summary>
            /// Период сдачи отчетности с указанием года.
            /// </summary>
            public string ReportingPeriodWithYear
            {
                get
                {
                    if (_document.Quart == null)
                        return null;

                    // Label, a space, then the document year.
                    return string.Format("{0} {1}", _document.Quart.ToStringValue(), _document.Year);
                }
            }

            /// <summary>
            /// Written by PribevioFirstOrDefaultByPeriodAndDate on the first adapter of a period.
            /// </summary>
            public string MaxCorrectionNumberForPeriod { get; set; }
            public string MinCorrectionNumberForPeriod { get; set; }
        }

        /// <summary>
        /// Checks a PFR row list for the four quarters and returns one warning per missing quarter.
        /// </summary>
        public class PfrAnalysisReportingDetector
        {
            private IEnumerable<DocumentPfrExchangeAdapter> _docEx;

            public PfrAnalysisReportingDetector(IEnumerable<DocumentPfrExchangeAdapter> docEx)
            {
                _docEx = docEx;
            }

            public IEnumerable<Warning> Detect()
            {
                // Groups by the row's period label; each check below maps the key back to a
                // quarter.
                var groupedByPeriod = _docEx.GroupBy(d => d.ReportingPeriod);
                IList<Warning> warnings = new List<Warning>();

                // Отсутствует документ «Форма РСВ-1 ПФР» за I квартал
                if (!groupedByPeriod.Any(x => MapToQuart(x.Key) == Quarter.First))
                {
                    // The description is taken from the first row when any exist, otherwise the
                    // fallback text.
                    warnings.Add(new Warning(MapFromPfrQuart(Quarter.First).ToStringValue(),
                                     _docEx.Count() > 0 ? _docEx.FirstOrDefault().Description : "РСВ-1"));
                }

                // Отсутствует документ «Форма РСВ-1 ПФР» за полугодие
                if (!groupedByPeriod.Any(x => MapToQuart(x.Key) == Quarter.Second))
                {
                    warnings.Add(new Warning(MapFromPfrQuart(Quarter.Second).ToStringValue(),
                                     _docEx.Count() > 0 ? _docEx.FirstOrDefault().Description : "РСВ-1"));
                }

                // Отсутствует документ «Форма РСВ-1 ПФР» за 9 месяцев
                if (!groupedByPeriod.Any(x => MapToQuart(x.Key) == Quarter.Third))
                {
                    warnings.Add(new Warning(MapFromPfrQuart(Quarter.Third).ToStringValue(),
                                     _docEx.Count() > 0 ? _docEx.FirstOrDefault().Description : "РСВ-1"));
                }

                // Fourth-quarter check, same pattern as the three above.
                if (!groupedByPeriod.Any(x => MapToQuart(x.Key) == Quarter.Fourth))
                {
                    warnings.Add(new Warning(MapFromPfrQuart(Quarter.Fourth).ToStringValue(),
                                      _docEx.Count() > 0 ? _docEx.FirstOrDefault().Description : "РСВ-1"));
                }

                // Warnings come back in quarter order. Example: rows for the first, second and
                // fourth quarters give a single warning for the third.
                return warnings;
            }
        }

        /// <summary>
        /// Same check as the PFR detector, but it compares the PRIBEVIO period labels directly instead
        /// of parsing them. The fallback description is "Форма-4 ФСС РФ".
        /// </summary>
        public class PribevioAnalysisReportingDetector
        {
            /// <summary>
            /// Rows to check, as passed in by the PRIBEVIO load.
            /// </summary>
            private IEnumerable<DocumentPribevioExchangeAdapter> _docEx;

            public PribevioAnalysisReportingDetector(IEnumerable<DocumentPribevioExchangeAdapter> docEx)
            {
                _docEx = docEx;
            }

            public IEnumerable<Warning> Detect()
            {
                // Groups by the row's period label, compared directly with each expected label.
                var groupedByPeriod = _docEx.GroupBy(d => d.ReportingPeriod);
                IList<Warning> warnings = new List<Warning>();

                // Отсутствует документ «Форма Форма-4 ФСС» за полугодие
                if (!groupedByPeriod.Any(x => x.Key == PribevioReportingPeriodType.HalfYear.ToStringValue()))
                {
                    warnings.Add(new Warning(PribevioReportingPeriodType.HalfYear.ToStringValue(),
                                     _docEx.Count() > 0 ? _docEx.FirstOrDefault().Description : "Форма-4 ФСС РФ"));
                }

                // Отсутствует документ «Форма Форма-4 ФСС» за 9 месяцев
                if (!groupedByPeriod.Any(x => x.Key == PribevioReportingPeriodType.NineMonths.ToStringValue()))
                {
                    warnings.Add(new Warning(PribevioReportingPeriodType.NineMonths.ToStringValue(),
                                     _docEx.Count() > 0 ? _docEx.FirstOrDefault().Description : "Форма-4 ФСС РФ"));
                }

                // Отсутствует документ «Форма Форма-4 ФСС» за I квартал
                if (!groupedByPeriod.Any(x => x.Key == PribevioReportingPeriodType.OneQuarter.ToStringValue()))
                {
                    warnings.Add(new Warning(PribevioReportingPeriodType.OneQuarter.ToStringValue(),
                                     _docEx.Count() > 0 ? _docEx.FirstOrDefault().Description : "Форма-4 ФСС РФ"));
                }

                if (!groupedByPeriod.Any(x => x.Key == PribevioReportingPeriodType.Year.ToStringValue()))
                {
                    warnings.Add(new Warning(PribevioReportingPeriodType.Year.ToStringValue(),
                                      _docEx.Count() > 0 ? _docEx.FirstOrDefault().Description : "Форма-4 ФСС РФ"));
                }

                // Warnings come back in the order half year, nine months, first quarter, year.
                return warnings;
            }
        }

        /// <summary>
        /// A missing-period warning: Quart holds the period label and Description the document
        /// description.
        /// </summary>
        public class Warning : BaseViewModel
        {
            private string _description;
            private string _quart;

            public Warning(string period, string description)
            {
                _quart = period;
                _description = description;
            }

            public string Quart
            {
                get { return _quart; }
                set
                {
                    _quart = value;
                    RaisePropertyChanged(() => Quart);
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
        }
        #endregion

        /// <summary>
        /// The getter ignores the stored field: it is true only when the cache is non-null and
        /// holds other than four entries. Example: three displayed quarters give true.
        /// </summary>
        public bool IsNotAllReportingPriodForPribevio
        {
            get
            {
                if (_cachedPribevioDocumentsEx != null)
                {
                    if (_cachedPribevioDocumentsEx.Count() != 4)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
                
            }
            set
            {
                _isNotAllReportingPriodPribevio = value;
                RaisePropertyChanged(() => IsNotAllReportingPriodForPribevio);
                // Each assignment empties the PRIBEVIO warnings field without raising a change
                // notification. The union that follows builds on this empty list.
                _warningsForPribevio = new List<Warning>();
            }
        }

        /// <summary>
        /// Unlike the PRIBEVIO flag, the getter returns the value last assigned.
        /// </summary>
        public bool IsNotAllReportingPriodForPfr
        {
            get
            {
                return _isNotAllReportingPriodPfr;
            }
            set
            {
                _isNotAllReportingPriodPfr = value;
                RaisePropertyChanged(() => IsNotAllReportingPriodForPfr);
                // Empties the PFR warnings field without notification; the load's union then
                // builds on this empty list.
                _warningsForPrf = new List<Warning>();
            }
        }

        #region IWizardContextProvider Members

        /// <summary>
        /// Выбранный год.
        /// </summary>
        public int SelectedYear
        {
            // Only stores the year; lists keep their current contents until the next load.
            get { return _selectedYear; }
            set
            {
                _selectedYear = value;
                RaisePropertyChanged(() => SelectedYear);
            }
        }

        /// <summary>
        /// Sets the year and company, then picks the company's first PFR connection. The connection
        /// setter starts the PFR load, and the PRIBEVIO load starts afterwards. The year and company
        /// must be assigned before either load reads them.
        /// </summary>
        public void ContextInit(PribevioPfrRiskAnalysisDocumentListContext context, Action<Exception> onErrorCallback)
        {
            // Year and company are stored before any load starts, because both loads read them.
            _selectedYear = context.Year;
            _company = context.Company;

            // With no company, no PFR connection is chosen and no PFR load starts.
            if (context.Company != null)
            {
                // The connections are read on the calling thread inside a ReadUncommitted scope.
                using (this._pfrUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
                {
                    var repo = _pfrDalFacade.Repositories.ConnectionRepository;
                    var param = new PfrConnectionQueryParam {CompanyIdentifier = _company.Identifier};

                    // ToArray runs the query while the scope is open.
                    ConnectionsPfr = repo.Query(param).ToArray();

                    if (ConnectionsPfr != null)
                    {
                        // Assigning starts the PFR load; its task opens its own scope when it
                        // runs.
                        SelectedPfrConnection = ConnectionsPfr.FirstOrDefault();
                    }
                }
            }

            // The PRIBEVIO load starts after the PFR load has been queued, and also when the
            // company is null.
            LoadDocumentsPribevio();
        }

        #endregion
        #region INavigationAware implementation

        /// <summary>
        /// Определяет, может ли данный экземпляр обработать переход по навигации.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации.</param>
        /// <returns>Истина если может обработать переход по навигации иначе ложь.</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for any navigation request to this
            // view.
            return true;
        }

        /// <summary>
        /// Вызывается при выходе по навигации.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext) { }

        /// <summary>
        /// Вызывается при переходе по навигации.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации.</param>
        public void OnNavigatedTo(NavigationContext navigationContext) { }

        /// <summary>
        /// Получает признак, указывающий нужно ли оставлять данный экземпляр жить после того, как регион, к которому он принадлежит, считается неактивным
        /// </summary>
        public bool KeepAlive { get { return false; } }

        #endregion
    }
}
