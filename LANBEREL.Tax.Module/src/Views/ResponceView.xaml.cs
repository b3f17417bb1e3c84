/*
 * Runs the wizard step that fetches a tax-information reply from the tax office and lets the user
 * view or save it. When the step is navigated to, it announces the step and starts a background
 * thread. That thread builds an XML request from wizard context values, signs and packages it with
 * the connection certificate, and posts it over HTTP. It then unpacks the reply into a name and
 * byte content, and turns any failure into a user-facing error. Commands then open the reply as a
 * temporary file, convert it to PDF through a WCF service, or save it as a report in a new
 * unit-of-work scope before returning to the documents view. IsBusy and ErrorMessage decide which
 * commands are enabled.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;
using System.Reflection;
using System.Threading;
using System.ServiceModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Utility;

using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork;

using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Views.IonOnline;

using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Repository.Enums;

using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.LogicLayer.Services;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Uses _wizardContext, _navigationService, _ionInfoService, _ionPackageService and _commands
    /// from its base class. It overrides the base navigation hooks and the request text builder.
    /// </summary>
    public class ResponceViewModel : BaseRequisitesViewModel, IResponceViewModel
    {
        #region Поля инстанса класса

        protected String _tempResponceFile;

        protected ILoggerFacade _logger;
        protected IEventAggregator _eventAggregator;
        protected ITaxDalFacade _dalFacade;
        protected ITaxUoWService _uowService;
        protected IIonRequestErrorTranslator _translator;
        protected IShellExecuteHelper _externalHelper;
        protected IRegionManager _regionManager;
        protected ITaxReportingStatisticRepository _reportingStatistic;
        protected IWcfFactory _wcfFactory;
        IApplicationSettingsService _settingsService;

        /// <summary>
        /// At most one fetch thread is referenced; each navigation to the step aborts the previous
        /// thread before starting a new one.
        /// </summary>
        protected Thread _workThread;
        protected IIonErrorInfo _errorMessage;

        protected String _reportName;
        /// <summary>
        /// Raw reply bytes. They start as an empty array and are replaced when a fetch succeeds,
        /// then saved or opened by the commands.
        /// </summary>
        protected Byte[] _reportContent;
        protected IonOnlineReportFormat _reportFormat;

        protected Boolean _isBussy;
        #endregion

        #region Конструкторы / инициализаторы / диструкторы

        public ResponceViewModel(ITaxModuleEnvironment environment
            , IIonOnlineInfoService ionInfoService
            , ITaxSettingsService taxSettingsService
            , IIonOnlinePackageService ionPackageService
            , IIonRequestErrorTranslator translator
            , IRegionManager regionManager
            , IShellExecuteHelper externalHelper
            , ITaxDalFacade dalFacade
            , ITaxUoWService uowService
            , IEventAggregator eventAggregator
            , ILoggerFacade logger
            , ITaxReportingStatisticRepository reportingStatistic,
            IWcfFactory wcfFactory, IApplicationSettingsService settingsService)
            : base(environment, ionInfoService, taxSettingsService, ionPackageService)
        {
            IsBusy = false;
            // An empty array rather than null, so the open commands and the save write get a
            // zero-length array before any reply arrives.
            _reportContent = new Byte[0];
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _externalHelper = externalHelper;
            _translator = translator;

            _dalFacade = dalFacade;
            _uowService = uowService;

            _logger = logger;
            _reportingStatistic = reportingStatistic;
            this._wcfFactory = wcfFactory;
            _settingsService = settingsService;
            // Commands are registered last, after every service their handlers use has been
            // assigned.
            ConfigureCommands();
        }

        ~ResponceViewModel()
        {
            // File.Exists returns false for a null path, so nothing is deleted when no temporary
            // path was set.
            if (File.Exists(_tempResponceFile))
                File.Delete(_tempResponceFile);
        }

        #endregion

        #region Свойства класса

        public Boolean IsBusy
        {
            get { return _isBussy; }
            set { _isBussy = value; RaisePropertyChanged(() => IsBusy); }
        }

        public Boolean HasError
        {
            // A null ErrorMessage, or one whose transcription is empty, counts as no error.
            get { return ErrorMessage.IsNotNull() && !ErrorMessage.ErrorTranscription.IsNullEmpty(); }
        }

        public IIonErrorInfo ErrorMessage
        {
            get { return _errorMessage; }
            // HasError is derived from ErrorMessage, so its change is raised as well; GoNext and
            // both open commands depend on it.
            set { _errorMessage = value; RaisePropertyChanged(() => ErrorMessage); RaisePropertyChanged(() => HasError); }
        }

        public String ReportName
        {
            get { return _reportName; }
            set { _reportName = value; RaisePropertyChanged(() => ReportName); }
        }
        #endregion

        #region Переопределённые методы
        protected override void OnNavigatedToInner(NavigationContext navigationContext)
        {
            // The wizard step view model subscribes to this event and switches its Step to the
            // response step.
            _eventAggregator.GetEvent<IonWizardStateChangeEvent>().Publish(IonOnlineWizardsSteps.ResponceStep);

            var dispather = ThreadDispatcher.Instance;
            // Aborts a fetch left over from an earlier visit, so that two threads never write the
            // same report fields.
            if (_workThread.IsNotNull()) _workThread.Abort();
            // The fetch runs off the UI thread, so IsBusy, ReportName and ErrorMessage raise their
            // notifications from the worker thread.
            _workThread = new Thread(() =>
            {
                IsBusy = true;
                try
                {
                    // The selected tax department code is passed on as the tax code that chooses
                    // the service address.
                    var companyKpp = _wizardContext.GetItem<String>(IonOnlineParamNames.SelectedTaxDepartmentCode.ToStringValue());
                    var thumbprint = _wizardContext.GetItem<String>(IonOnlineParamNames.ConnectionCertThumbprint.ToStringValue());
                    var result = GetAbonentDataResponceStream(companyKpp, thumbprint);
                    _reportContent = result.Value;
                    ReportName = result.Key;
                    // Clearing the error after a successful fetch makes HasError false, which
                    // enables GoNext and the open commands.
                    ErrorMessage = null;
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown; the translated message is what the view
                    // shows, and it disables GoNext.
                    ErrorMessage = _translator.TranslateToUserFriendlyMessage(ex);
                }
                // CanExecute depends on IsBusy and HasError, which changed on the worker thread,
                // so the requery is marshalled to the UI thread.
                UIThreadDispatcher.Instance.Invoke(() => CommandManager.InvalidateRequerySuggested(), DispatcherPriority.Normal);
                IsBusy = false;
            });
            _workThread.Start();
            // As a background thread, an unfinished fetch does not keep the process alive on exit.
            _workThread.IsBackground = true;
        }

        /// <summary>
        /// Nothing to load, because the fetch and save read the wizard context directly when they
        /// run.
        /// </summary>
        protected override void SetupViewModelFromWizardContext()
        {
            return;
        }

        protected override void OnNavigatedFromInner(NavigationContext navigationContext)
        {
            // Leaving the step aborts any fetch still in progress.
            if (_workThread.IsNotNull()) _workThread.Abort();
        }

        /// <summary>
        /// Nothing to store, because the step adds no values to the wizard context.
        /// </summary>
        protected override void SetupWizardContextFromViewModel()
        {
            return;
        }

        /// <summary>
        /// Produces the plain-text body that gets signed: a windows-1251 Content-Type header, a
        /// blank line, then a root element holding the PAYER block and a ReportFormat element that
        /// is always Html.
        /// </summary>
        protected override String BuildRequestText()
        {
            var payer = BuildPayerRequest();
            var extra = "<ReportFormat>{0}</ReportFormat>".SetParams(IonOnlineReportFormat.Html.ToStringValue());
            var result = new StringBuilder().AppendLine(@"Content-Type: text/plain;charset=""windows-1251""")
                .AppendLine()
                .AppendLine("<root>")
                .AppendLine(payer)
                .AppendLine(extra)
                .AppendLine("</root>")
                .AppendLine();
            return result.ToString();
        }
        #endregion

        #region Приватные методы

        void ConfigureCommands()
        {
            // Each command is wrapped so its CanExecute is re-evaluated automatically.
            // CancelResponse is built without a predicate, so it is always enabled.
            _commands["GoNext"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext));
            _commands["GoBack"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoBack, CanHandleGoBack));
            _commands["CancelResponse"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCancelResponse));
            _commands["OpenIonOnlineReport"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleOpenIonOnlineReport,
                CanHandleOpenIonOnlineReport));
            _commands["OpenIonOnlineReportInPdf"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleOpenIonOnlineReportInPdf,
                CanHandleOpenIonOnlineReportInPdf));
        }

        #region Загрузка ответа с банка

        Boolean CanHandleGoNext()
        {
            // Saving is possible only after a fetch has finished and left no error.
            return !IsBusy && !HasError;
        }

        void HandleGoNext()
        {
            // IsBusy is set at once, so GoNext and GoBack report disabled while the save runs.
            IsBusy = true;
            try
            {
                IConnection connection;
                // The report is created, saved and committed inside its own newly created scope.
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
                {
                    // The connection is read inside the scope but used after it, for the
                    // statistics counter and the published events.
                    connection = _wizardContext.GetItem<IConnection>(IonOnlineParamNames.Connection.ToStringValue());
                    var year = _wizardContext.GetItem<Int32>(IonOnlineParamNames.ReportYear.ToStringValue());
                    var reportType = _wizardContext.GetItem<IonOnlineServiceType>(IonOnlineParamNames.SelectedServiceType.ToStringValue());
                    var reportFormat = _wizardContext.GetItem<IonOnlineReportFormat>(IonOnlineParamNames.ReportFormat.ToStringValue());
                    var ionReportRepository = _dalFacade.Repositories.IonOnlineReportRepository;
                    var ionReport = ionReportRepository
                        .CreateNew()
                        .ForConnection(connection)
                        .Done();
                    ionReport.CreationDate = DateTime.Now;
                    // The bytes saved are whatever the last successful fetch stored.
                    ionReport.Content.WriteData(_reportContent);
                    ionReport.Name = ReportName;
                    ionReport.Viewed = false;
                    ionReport.ReportFormat = reportFormat;
                    ionReport.ReportType = reportType;
                    ionReport.ReportYear = year;
                    ionReportRepository.Save(ionReport);
                    scope.Commit();
                }

                // Reached only after Commit. An exception anywhere above goes to ErrorMessage and
                // skips the counter, the events and the navigation.
                _reportingStatistic.IncrementCounter(connection.Company, null,
                    CounterType.IonOnlineReportCounter);

                // Asks the documents view to show the target connection, then has the tree
                // counters recalculated for it.
                _eventAggregator.GetEvent<ShowIonOnlineDocumentsEvent>().Publish(new ShowIonOnlineDocumentsEvent()
                {
                    TargetConnection = connection
                });
                _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(connection);
                // Reuses the cancel handler to navigate to the documents view once the save is
                // done.
                HandleCancelResponse();
            }
            catch (Exception ex)
            {
                ErrorMessage = _translator.TranslateToUserFriendlyMessage(ex);
            }

            // Reached on both the success and the error path, because the catch does not rethrow.
            IsBusy = false;
        }

        Boolean CanHandleGoBack()
        { return !IsBusy && _navigationService.With(n => n.Journal).IsNotNull() ? _navigationService.Journal.CanGoBack : false; }

        void HandleGoBack()
        { _navigationService.Journal.GoBack(); }

        void HandleCancelResponse()
        { _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.IonOnlineDocumentsView); }
        #endregion

        #region Открытие ответа

        Boolean CanHandleOpenIonOnlineReport()
        { return !HasError && _reportContent.IsNotNull(); }

        void HandleOpenIonOnlineReport()
        {
            try
            {
                // For a ReportName of report.html, fileName is report and the extension is taken
                // from .html.
                var fileName = Path.GetFileNameWithoutExtension(ReportName);
                var ext = Path.GetExtension(ReportName).SubstringAfter(".");
                _externalHelper.CreateAndOpenTemp(fileName, ext, _reportContent);
            }
            catch (Exception ex)
            {
                // Failures are only logged; ErrorMessage is left unchanged, so the user sees no
                // message.
                _logger.Log(String.Format("{0} : {1}", "ФНС", ex.Message), Category.Exception, Priority.High);
            }
        }

        protected Boolean CanHandleOpenIonOnlineReportInPdf()
        {
            return !HasError && _reportContent.IsNotNull();
        }

        /// <summary>
        /// Sends the reply bytes to the update service for conversion and opens the returned bytes
        /// as a temporary .pdf file named after the report.
        /// </summary>
        protected void HandleOpenIonOnlineReportInPdf()
        {
            try
            {
                // The proxy wrapper is disposed after use, and the channel is opened explicitly
                // before the conversion call.
                using (var pr = _wcfFactory.CreateUpdateServiceProxy())
                {
                    var proxy = pr.Proxy;
                    proxy.Open();
                    var pdfContent = proxy.ConvertFormWordToPdf(_reportContent);


                    var fileName = Path.GetFileNameWithoutExtension(ReportName);
                    _externalHelper.CreateAndOpenTemp(fileName, "pdf", pdfContent);
                }
            }
            catch (Exception ex)
            {
                // As with the plain open, a conversion or opening failure is only logged.
                _logger.Log(String.Format("{0} : {1}", "ФНС", ex.Message), Category.Exception, Priority.High);
            }
        }

        #endregion

        /// <summary>
        /// Concatenates the payer values from the wizard context into a PAYER element, with one
        /// element per line except the dates.
        /// </summary>
        String BuildPayerRequest()
        {
            var inn = _wizardContext.GetItem<string>(IonOnlineParamNames.CompanyInn.ToStringValue());
            var kpp = _wizardContext.GetItem<string>(IonOnlineParamNames.CompanyKpp.ToStringValue());
            var name = _wizardContext.GetItem<string>(IonOnlineParamNames.CompanyName.ToStringValue());
            var serviceType = _wizardContext.GetItem<IonOnlineServiceType>(IonOnlineParamNames.SelectedServiceType.ToStringValue());
            var fromDate = _wizardContext.GetItem<DateTime>(IonOnlineParamNames.ReportingFromDate.ToStringValue());
            var toDate = _wizardContext.GetItem<DateTime>(IonOnlineParamNames.ReportingToDate.ToStringValue());
            var year = _wizardContext.GetItem<Int32>(IonOnlineParamNames.ReportYear.ToStringValue());

            var extraText = BuildExtraRequisitesRequest(serviceType);
            var result = new StringBuilder().AppendLine("<PAYER>")
                .AppendLine("<INN>" + inn + "</INN>")
                .AppendLine("<KPP>" + kpp + "</KPP>")
                .AppendLine("<ReportType>" + serviceType.ToStringValue() + "</ReportType>")
                .AppendLine("<YEAR>" + year + "</YEAR>")
                .Append("<BeginDate>" + fromDate.ToString("dd.MM") + "</BeginDate>")
                .Append("<EndDate>" + toDate.ToString("dd.MM") + "</EndDate>")
                .AppendLine(extraText)
                .AppendLine("</PAYER>");
            return result.ToString();
        }

        /// <summary>
        /// Adds the service-specific elements of the PAYER block, chosen by report type.
        /// </summary>
        String BuildExtraRequisitesRequest(IonOnlineServiceType serviceType)
        {
            var kbkList = _wizardContext.GetItem<IEnumerable<String>>(IonOnlineParamNames.SelectedKBKList.ToStringValue());
            var isPrintableVersion = _wizardContext.GetItem<bool>(IonOnlineParamNames.IsPrintableVersion.ToStringValue());
            var detalizationType = _wizardContext.GetItem<IonOnlineDetalizationType?>(IonOnlineParamNames.SelectedDetalizationType.ToStringValue());
            var usePaymentGrouping = _wizardContext.GetItem<Boolean>(IonOnlineParamNames.UsePaymentGrouping.ToStringValue());

            // FTS065 and FTS004 add only the KBK list. FTS003 adds a payment-grouping flag, 1 or
            // 0, before that list. FTS034 adds a print-version flag and the detalization level.
            // Every other type adds nothing.
            switch (serviceType)
            {
                case IonOnlineServiceType.FTS065:
                    return BuildKBKString(kbkList);
                case IonOnlineServiceType.FTS003:
                    return new StringBuilder().AppendLine("<GROUPPAYMETS>" + (usePaymentGrouping ? "1" : "0") + "</GROUPPAYMETS>")
                        .AppendLine(BuildKBKString(kbkList)).ToString();
                case IonOnlineServiceType.FTS004:
                    return BuildKBKString(kbkList);
                // detalizationType is nullable, and .Value throws for FTS034 when no level is
                // stored. On the fetch thread that exception becomes ErrorMessage.
                case IonOnlineServiceType.FTS034:
                    return new StringBuilder()
                        .AppendLine("<PRINTVERSION>" + (isPrintableVersion ? "1" : "0") + "</PRINTVERSION>")
                        .AppendLine("<DeclarationLevel>" + detalizationType.Value.ToStringValue() + "</DeclarationLevel>").ToString();
                case IonOnlineServiceType.FTS064:
                case IonOnlineServiceType.FTS029:
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Writes one KBK element per line for each code. An empty list yields an empty string, so
        /// no KBK element is sent.
        /// </summary>
        String BuildKBKString(IEnumerable<String> kbkList)
        {
            var textReport = new StringBuilder();
            foreach (var item in kbkList)
                textReport.AppendLine("<KBK>" + item + "</KBK>");
            return textReport.ToString();
        }

        /// <summary>
        /// Sends the request, signed with the connection's certificate, to the information service
        /// of the chosen tax office and returns the reply's name and content.
        /// </summary>
        KeyValuePair<String, Byte[]> GetAbonentDataResponceStream(String taxCode, String thumbprint)
        {
            // Looks up the certificate by thumbprint in the personal (My) store. It both signs the
            // request and unpacks the reply.
            var certificate = LANBEREL.Utility.Crypto.Extensions.X509CertificateExtentions.FindCertificate(thumbprint,
                System.Security.Cryptography.X509Certificates.StoreName.My);
            if (certificate == null)
                throw new Exception("Не найден сертификат " + thumbprint);

            // The tax code selects the host, and the signed package is posted to the root path of
            // that host over plain HTTP.
            var address = _ionInfoService.GetIONOnlineAddressForTax(taxCode);
            var request = _ionPackageService.BuildOutPackage(BuildRequestText(), certificate);
            Byte[] responcePackage;
            using (var client = new System.Net.WebClient())
            {
                // UploadData sends a POST by default. An HTTP error status makes WebClient throw,
                // which the fetch thread turns into ErrorMessage.
                responcePackage = client.UploadData("http://" + address + "/", request);
            }

            String responceName;
            // The reply is unpacked with the same certificate, and its file name comes back
            // through the out parameter to become ReportName.
            var responce = _ionPackageService.GetResponceFromInPackage(responcePackage, certificate, out responceName);
            return new KeyValuePair<String, Byte[]>(responceName, responce);
        }
        #endregion
    }
}
