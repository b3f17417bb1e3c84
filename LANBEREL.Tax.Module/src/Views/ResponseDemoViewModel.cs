/*
 * Runs the response step of the online wizard using demo data. On navigation in, a background task
 * waits a random delay and then fills a fixed demo document as the report, with a timestamped RTF
 * name. Commands let the user save that report to the repository for the wizard's connection, go
 * back in the navigation journal, return to the documents view, or open the content as a temp file
 * or as a PDF converted by a remote service. IsBusy and ErrorMessage control which commands are
 * enabled. A cancellation token source shared by the two navigation handlers stops a pending fill
 * when the view is left or re-entered.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using Entities;
    using Events;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Utility;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Builders;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.LogicLayer.IonOnline;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.Module.Views.IonOnline;
    using LANBEREL.Tax.LogicLayer.ReportingStatistic;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.WPF;
    using LANBEREL.Utility.WPF.Commands;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.IO;
    using LANBEREL.Utility.Extensions;
    using IonOnlineReportRepository = LANBEREL.Tax.DAL.Repositories.IIonOnlineReportRepository;
    using LANBEREL.Infrastructure.Interface;
    using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
    using Enums;
    using DAL.Enums;
    using Repository.Enums;
    using Constants;

    /// <summary>
    /// Works as a wizard step through the base view model's navigation hooks and its _commands
    /// collection, and reads earlier steps' choices from _wizardContext.
    /// </summary>
    public class ResponseDemoViewModel : BaseRequisitesViewModel, IResponceViewModel
    {
        protected ILoggerFacade _logger;
        protected IEventAggregator _eventAggregator;
        protected ITaxDalFacade _dalFacade;
        protected ITaxUoWService _uowService;
        protected IIonRequestErrorTranslator _translator;
        protected IShellExecuteHelper _externalHelper;
        protected IRegionManager _regionManager;
        protected ITaxReportingStatisticRepository _reportingStatistic;
        protected IWcfFactory _wcfFactory;
        private IApplicationSettingsService _settingsService;
        protected string _reportName;
        /// <summary>
        /// Starts as an empty array and is replaced only by FillReport, so the null checks in the
        /// open commands already pass before the demo content arrives.
        /// </summary>
        protected byte[] _reportContent;
        protected IIonErrorInfo _errorMessage;
        protected string _tempResponceFile;
        protected bool _isBussy;
        /// <summary>
        /// Replaced on each navigation in; the previous source is cancelled first so that a delayed
        /// fill from an earlier visit does not run.
        /// </summary>
        protected CancellationTokenSource _cancellationToken;

        public ResponseDemoViewModel(ITaxModuleEnvironment environment,
            IIonOnlineInfoService ionInfoService,
            ITaxSettingsService taxSettingsService,
            IIonOnlinePackageService ionPackageService,
            IIonRequestErrorTranslator translator,
            IRegionManager regionManager,
            IShellExecuteHelper externalHelper,
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            IEventAggregator eventAggregator,
            ILoggerFacade logger,
            ITaxReportingStatisticRepository reportingStatistic,
            IWcfFactory wcfFactory,
            IApplicationSettingsService settingsService)
            : base(environment, ionInfoService, taxSettingsService, ionPackageService)
        {
            IsBusy = false;
            _reportContent = new byte[0];
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _externalHelper = externalHelper;
            _translator = translator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _wcfFactory = wcfFactory;
            _settingsService = settingsService;
            ConfigureCommands();
        }

        ~ResponseDemoViewModel()
        {
            if (File.Exists(_tempResponceFile))
            {
                File.Delete(_tempResponceFile);
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBussy;
            }

            set
            {
                _isBussy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool HasError
        {
            get
            {
                // An error object with an empty transcription does not count as an error, so it
                // does not disable GoNext or the open commands.
                return ErrorMessage.IsNotNull() && ErrorMessage.ErrorTranscription.IsNullEmpty().Not();
            }
        }

        public IIonErrorInfo ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
                // HasError is derived from ErrorMessage, so its change is raised too for bindings
                // that depend on it.
                RaisePropertyChanged(() => HasError);
            }
        }

        public string ReportName
        {
            get
            {
                return _reportName;
            }

            set
            {
                _reportName = value;
                RaisePropertyChanged(() => ReportName);
            }
        }

        protected override void OnNavigatedToInner(NavigationContext navigationContext)
        {
            _eventAggregator.GetEvent<IonWizardStateChangeEvent>().Publish(IonOnlineWizardsSteps.ResponceStep);

            IsBusy = true;
            if (_cancellationToken != null)
            {
                _cancellationToken.Cancel();
            }

            _cancellationToken = new CancellationTokenSource();
            // Random.Next(10) yields 0 to 9, so the wait is 0 to 9000 ms; for example, 4 gives a
            // 4000 ms wait. WaitOne returns early if the token is cancelled during the wait.
            Task.Factory.StartNew(() =>
                _cancellationToken.Token.WaitHandle.WaitOne(new Random().Next(10) * 1000),
                _cancellationToken.Token).ContinueWith(t =>
                {
                    // The fill is skipped when the delay task was cancelled, so leaving the view
                    // does not set a report name or content.
                    if (!t.IsCanceled)
                    {
                        FillReport();
                    }

                    // The continuation runs off the UI thread, so the command re-query is sent
                    // through the dispatcher to refresh button states.
                    UIThreadDispatcher.Instance.Invoke(() => CommandManager.InvalidateRequerySuggested(), System.Windows.Threading.DispatcherPriority.Normal);
                    IsBusy = false;
                }, _cancellationToken.Token);
        }

        protected override void SetupViewModelFromWizardContext()
        {
        }

        protected override void OnNavigatedFromInner(NavigationContext navigationContext)
        {
            if (_cancellationToken != null)
            {
                _cancellationToken.Cancel();
            }
        }

        protected override void SetupWizardContextFromViewModel()
        {
        }

        /// <summary>
        /// The demo step sends nothing, so the request text is empty.
        /// </summary>
        protected override string BuildRequestText()
        {
            return string.Empty;
        }

        private void ConfigureCommands()
        {
            // CancelResponse is built without a CanExecute delegate, so it is always enabled.
            _commands["GoNext"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext));
            _commands["GoBack"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoBack, CanHandleGoBack));
            _commands["CancelResponse"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCancelResponse));
            _commands["OpenIonOnlineReport"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleOpenIonOnlineReport, CanHandleOpenIonOnlineReport));
            _commands["OpenIonOnlineReportInPdf"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleOpenIonOnlineReportInPdf, CanHandleOpenIonOnlineReportInPdf));
        }

        private bool CanHandleGoNext()
        {
            return IsBusy.Not() && HasError.Not();
        }

        private void HandleGoNext()
        {
            // IsBusy is reset at the end on both paths because the catch block does not rethrow.
            IsBusy = true;
            try
            {
                IConnection connection;
                // The report is saved inside a unit-of-work scope and committed only after Save.
                // An exception before Commit leaves the scope without committing.
                using (var scope = _uowService.GetScope())
                {
                    // The connection is declared outside the scope because it is still needed
                    // after the commit for the statistics counter and the documents event.
                    connection = _wizardContext.GetItem<IConnection>(IonOnlineParamNames.Connection.ToStringValue());
                    var reportYear = _wizardContext.GetItem<int>(IonOnlineParamNames.ReportYear.ToStringValue());
                    var serviceType = _wizardContext.GetItem<IonOnlineServiceType>(IonOnlineParamNames.SelectedServiceType.ToStringValue());
                    var reportFormat = _wizardContext.GetItem<IonOnlineReportFormat>(IonOnlineParamNames.ReportFormat.ToStringValue());

                    IonOnlineReportRepository repository = _dalFacade.Repositories.IonOnlineReportRepository;
                    var newDocument = repository.CreateNew()
                        .ForConnection(connection)
                        .Done();

                    // The builder only binds the connection; the rest of the metadata comes from
                    // the wizard context and from this step's report name and content.
                    newDocument.CreationDate = DateTime.Now;
                    newDocument.Content.WriteData(_reportContent);
                    newDocument.Name = ReportName;
                    newDocument.Viewed = false;
                    newDocument.ReportFormat = reportFormat;
                    newDocument.ReportType = serviceType;
                    newDocument.ReportYear = reportYear;

                    repository.Save(newDocument);

                    scope.Commit();
                }

                // The counter is incremented after the commit, so a failed save is not counted. If
                // this call throws, the report stays saved but an error is still shown.
                _reportingStatistic.IncrementCounter(connection.Company, null, CounterType.RfsServices);

                // открываем вкладку - журнал документов для отображения документов
                _eventAggregator.GetEvent<ShowIonOnlineDocumentsEvent>()
                    .Publish(new ShowIonOnlineDocumentsEvent { TargetConnection = connection });

                // After saving, the view navigates to the documents view.
                HandleCancelResponse();
            }
            catch (Exception ex)
            {
                // Any failure in saving, counting or publishing becomes a user-facing error, which
                // disables GoNext when its transcription is not empty.
                ErrorMessage = _translator.TranslateToUserFriendlyMessage(ex);
            }

            IsBusy = false;
        }

        private bool CanHandleGoBack()
        {
            // The journal is checked through With before CanGoBack is read, so a missing
            // navigation service or journal just disables the command.
            return IsBusy.Not() && _navigationService.With(n => n.Journal).IsNotNull() && _navigationService.Journal.CanGoBack;
        }

        private void HandleGoBack()
        {
            _navigationService.Journal.GoBack();
        }

        private void HandleCancelResponse()
        {
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.IonOnlineDocumentsView);
        }

        private bool CanHandleOpenIonOnlineReport()
        {
            // _reportContent starts non-null, so in practice this depends on HasError.
            return HasError.Not() && _reportContent.IsNotNull();
        }

        private void HandleOpenIonOnlineReport()
        {
            try
            {
                // For a name such as Report-<timestamp>.rtf, this gives the base name
                // Report-<timestamp>, and SubstringAfter strips the dot to give the extension rtf.
                var fileName = Path.GetFileNameWithoutExtension(ReportName);
                var extension = Path.GetExtension(ReportName).SubstringAfter(".");

                _externalHelper.CreateAndOpenTemp(fileName, extension, _reportContent);
            }
            catch (Exception ex)
            {
                // Failures here are only logged with a fixed prefix; ErrorMessage is not set, so
                // the wizard state stays unchanged.
                _logger.Log(String.Format("{0} : {1}", "ФНС", ex.Message), Category.Exception, Priority.High);
            }
        }

        protected bool CanHandleOpenIonOnlineReportInPdf()
        {
            return HasError.Not() && _reportContent.IsNotNull();
        }

        protected void HandleOpenIonOnlineReportInPdf()
        {
            try
            {
                // The proxy wrapper is disposed by the using block. The client is opened
                // explicitly before the conversion call.
                using (var proxy = _wcfFactory.CreateUpdateServiceProxy())
                {
                    var client = proxy.Proxy;
                    client.Open();

                    byte[] document = client.ConvertFormWordToPdf(_reportContent);
                    var fileName = Path.GetFileNameWithoutExtension(ReportName);

                    // The converted bytes keep the report's base name but always get the pdf
                    // extension.
                    _externalHelper.CreateAndOpenTemp(fileName, "pdf", document);

                }
            }
            catch (Exception ex)
            {
                _logger.Log(String.Format("{0} : {1}", "ФНС", ex.Message), Category.Exception, Priority.High);
            }
        }

        protected void FillReport()
        {
            // The timestamp uses local time with 14 digits (year to seconds), so names generated
            // within the same second are identical.
            ReportName = String.Format("Report-{0}.rtf", DateTime.Now.ToString("yyyyMMddHHmmss"));
            // The demo document comes from a string resource and is stored as UTF-8 bytes. These
            // bytes are what gets saved and opened.
            _reportContent = Encoding.UTF8.GetBytes(LANBEREL.Resources.Tax.Files.DemoIonDocument);
        }
    }
}
