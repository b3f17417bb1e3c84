/*
 * Backs a letter-to-support form that collects company, contact, phone, e-mail, message text,
 * attachments and an optional log date range. Sending checks the INN and e-mail format, builds a
 * letter activity plus an optional log-collection activity, and publishes them in an
 * ActivityRunReportingEvent shown in a new dialog host. Contact and phone are read from
 * application settings at construction and written back whenever they change. The company list
 * holds the current user's companies that meet IsNotArchiveAvailable, and a lone company is
 * preselected. Attachments are edited in a separate view whose save callback replaces the list
 * here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Log;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using InfrastructureText = LANBEREL.Resources.Infrastructure.Text;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class SupportViewModel : BaseSettingsViewModel, ISupportViewModel
    {
        private readonly IApplicationState _appState;
        private readonly IWcfFactory _wcfFactory;
        private readonly ILoggerFacade _logger;

        public SupportViewModel(IHostContentFactory hostContentFactory, IRegionManager regionManager,
            IEventAggregator eventAggregator, IApplicationSettingsService settingsService,
            IInfrastructureActivitiesSet infrastructureActivities, IInfrastructureUoWService uowService,
            IInfrastructureDalFacade dalFacade, IErrorsHandlerService errorsHandlerService,
            IUnityContainer container, IVariableResources variableResources, IApplicationState appState,
            IWcfFactory wcfFactory, ILoggerFacade logger)
        {
            _hostFactory = hostContentFactory;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _infrastructureActivities = infrastructureActivities;
            _errorsHandlerService = errorsHandlerService;
            _settingsService = settingsService;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _container = container;
            _variableResources = variableResources;
            _appState = appState;
            _wcfFactory = wcfFactory;
            _logger = logger;
            // Created before SetupViewModel so that LetterAttachmentsCount and the send path
            // always have a list to read.
            _letterAttachments = new List<FileInfo>();
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            // Called after every field is assigned, because it reads the DAL facade, application
            // state and settings service.
            SetupViewModel();
        }

        public int LetterAttachmentsCount
        {
            get { return _letterAttachments.Count; }
        }

        public string Contact
        {
            get { return _contact; }
            set
            {
                _contact = value;
                RaisePropertyChanged(() => Contact);
            }
        }

        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                RaisePropertyChanged(() => Phone);
            }
        }

        public DateTime BeginLog
        {
            get { return _beginLog; }
            set
            {
                _beginLog = value;
                RaisePropertyChanged(() => BeginLog);
            }
        }

        public DateTime EndLog
        {
            get { return _endLog; }
            set
            {
                _endLog = value;
                RaisePropertyChanged(() => EndLog);
            }
        }

        public bool IsAttachLogs
        {
            get { return _isAttachLogs; }
            set
            {
                _isAttachLogs = value;
                RaisePropertyChanged(() => IsAttachLogs);
            }
        }

        public string ProductInfo
        {
            // Starts with a line break, so with a product named X at version 1.0 the result is a
            // new line followed by "X 1.0", which puts it on its own line at the end of Text.
            get { return Environment.NewLine + _variableResources.ProductName + " " + _variableResources.ProductVersion; }
        }

        /// <summary>
        /// A null value stores ProductInfo alone, because string concatenation treats null as
        /// empty.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                // ProductInfo is appended unless the value already ends with it, so setting Text to
                // its own value does not add the product name and version a second time.
                _text = value != null && value.EndsWith(ProductInfo) ? value : value + ProductInfo;
                RaisePropertyChanged(() => Text);
            }
        }

        /// <summary>
        /// Raises no change notification, and its format is checked only when sending, through
        /// IsValidEmail.
        /// </summary>
        public string Email { get; set; }

        public ICompany SelectedCompany
        {
            get { return _selectedCompany; }
            set
            {
                _selectedCompany = value;
                RaisePropertyChanged(() => SelectedCompany);
            }
        }

        public IEnumerable<ICompany> CompanyList
        {
            get { return _companyList; }
            set
            {
                // Setting the property reloads the list from the current user's available
                // companies, and a list with exactly one entry selects that company.
                LoadCompaniesList();

                if (_companyList.Count() == 1)
                {
                    _selectedCompany = _companyList.First();
                }
                RaisePropertyChanged(() => CompanyList);
            }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool IsCERepMode
        {
            // Read from the settings service on every access, so it always reflects the stored
            // setting.
            get { return _settingsService.GetSetting<bool>("inf:IsCERepMode"); }
        }

        #region IView Members

        public CanCloseUserDialogRequestt DialogRequest { get; set; }
        public UserDialogRequest ErrorDialog { get; set; }

        #endregion

        #region IWithCommandsViewModel

        private void ConfigureCommands()
        {
            // The wrapper re-evaluates CanSendLetterToSupport, so the send command stays disabled
            // until every required field is filled.
            _commands["SendLetterToSupport"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(SendToSupport, CanSendLetterToSupport));
            _commands["CloseCommand"] = new DelegateCommand(CloseView);
            _commands["OpenAttachmentsCommand"] = new DelegateCommand(HandleOpenAttachmentsCommand);
        }

        private void SendToSupport()
        {
            // The logger must implement ILogInfo, or this cast throws before anything else runs.
            var logPath = ((ILogInfo)_logger).GetPathToLogs();
            // Runs before the checks below, so it also runs when they stop the send.
            SaveChangedSettings.Execute(null);

            // CanSendLetterToSupport has already required a selected company; this check rejects
            // one with a blank INN.
            if (SelectedCompany.InnString.IsNullEmptyOrWhiteSpace())
            {
                ErrorDialog.Raise(InfrastructureText.LetterToSupportEmptyInn);
                return;
            }

            if (Email.IsValidEmail() == false)
            {
                ErrorDialog.Raise("E-mail имеет некорректный формат");
                return;
            }

            // The message text is followed by a new line and the send time in day.month.year
            // hours:minutes:seconds, 24-hour form.
            string letterText = string.Format("{0}{1}{2}",
                Text, Environment.NewLine, DateTime.Now.ToString(@"dd.MM.yyyy HH:mm:ss"));

            var letterActivity = _infrastructureActivities.GetLetterToSupportActivity(SelectedCompany.InnString, Contact,
                Phone, letterText, Email, _letterAttachments);

            var activitiResultCallbacks = new Dictionary<IActivity, Action>();
            // Logs are collected only when requested, and the callback adds the resulting zip to
            // the attachment list.
            if (IsAttachLogs)
            {
                var logActivity = _infrastructureActivities.GetLogsToSupportActivity(BeginLog, EndLog, logPath);

                activitiResultCallbacks.Add(logActivity, () => _letterAttachments.Add(logActivity.LogsZipInfo));
            }

            activitiResultCallbacks.Add(letterActivity, () =>
            {
                if (letterActivity.IsLetterSendSuccess)
                {
                    // Only a successful send closes the form; CloseView is dispatched to the UI
                    // thread at Send, the dispatcher's highest normal priority.
                    UIThreadDispatcher.Instance.Invoke(CloseView, System.Windows.Threading.DispatcherPriority.Send);
                }
            });

            // The host dialog is raised before navigating its region to the progress report view,
            // which then runs the published activities.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg("Отправка письма", "Письмо успешно отправлено!",
                    activitiResultCallbacks));
        }

        private bool CanSendLetterToSupport()
        {
            // For example, with IsAttachLogs true, a BeginLog of 10:00 and an EndLog of 09:00
            // disable sending; with IsAttachLogs false, the range is ignored.
            return (SelectedCompany.IsNotNull() &&
                   Contact.IsNullEmptyOrWhiteSpace().Not() &&
                   Phone.IsNullEmptyOrWhiteSpace().Not() &&
                   Text.IsNullEmptyOrWhiteSpace().Not() &&
                   Email.IsNullEmptyOrWhiteSpace().Not() &&
                   ((_isAttachLogs && BeginLog <= EndLog) || _isAttachLogs.Not()));
        }

        private void HandleOpenAttachmentsCommand()
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);

            // The view is resolved from the container and added straight to the host region, so
            // its view model can receive the list and save function first.
            var view = _container.Resolve<LetterToSupportAttachmentsView>();

            // The editor gets its own observable collection; the list here changes only when the
            // save function runs.
            view.ViewModel.AttachmentsList = _letterAttachments.ToObservableCollection();
            view.ViewModel.AttachmentsListSaveFunction =
                attaches =>
                {
                    // The saved attachments replace the list, and LetterAttachmentsCount is
                    // re-raised because it has no setter to notify.
                    _letterAttachments = attaches.ToList();
                    RaisePropertyChanged(() => LetterAttachmentsCount);
                };
            _regionManager.AddToRegion(host.RegionName, view);
        }

        #endregion

        private void CloseView()
        {
            // Sends the close request only through the CanCloseDialog flag and its change
            // notification.
            CanCloseDialog = true;
        }


        #region Helper members

        #region SetupViewModel

        private void SetupViewModel()
        {
            // Commands are configured first, then companies, then contact details, which also
            // registers their save-on-change watchers.
            ConfigureCommands();
            LoadCompaniesList();

            (this.Contact, this.Phone) = GetContactInformation();
        }

        private void LoadCompaniesList()
        {
            var archiveCompaniesSpecification = _dalFacade.Specifications.CompaniesSpecifications.IsNotArchiveAvailable;

            _companyList = _appState.CompaniesAvailableForCurrentUser
                .Where(c => archiveCompaniesSpecification.IsSatisfiedBy(c)).ToList();

            // With zero or several companies nothing is preselected, so sending stays disabled
            // until the user picks one.
            if (_companyList.Count() == 1)
            {
                _selectedCompany = _companyList.FirstOrDefault();
            }
        }

        private (string contact, string phone) GetContactInformation()
        {
            // Each value is loaded before its watcher is registered and then saved back under the
            // same settings key on every change.
            Contact = _settingsService.GetSetting<string>("inf:ContactPerson");
            WatchForChanges(() => Contact, (value) => _settingsService.SaveSetting("inf:ContactPerson", value));

            Phone = _settingsService.GetSetting<string>("inf:ContactPhoneNumber");
            WatchForChanges(() => Phone, (value) => _settingsService.SaveSetting("inf:ContactPhoneNumber", value));

            return (Contact, Phone);
        }

        #endregion

        #endregion

        #region Fields

        private string _contact;
        private string _phone;
        private string _text;

        /// <summary>
        /// Replaced by the attachments editor's save function and extended by the log activity's
        /// callback.
        /// </summary>
        private List<FileInfo> _letterAttachments;
        private bool _isAttachLogs;
        private IEnumerable<ICompany> _companyList;

        private IRegionManager _regionManager;
        private IErrorsHandlerService _errorsHandlerService;
        private IApplicationSettingsService _settingsService;
        private IInfrastructureUoWService _uowService;
        private IInfrastructureDalFacade _dalFacade;
        private ICompany _selectedCompany;
        private bool _canClose;
        private IInfrastructureActivitiesSet _infrastructureActivities;

        private IHostContentFactory _hostFactory;
        private IEventAggregator _eventAggregator;
        private IUnityContainer _container;

        private IVariableResources _variableResources;
        /// <summary>
        /// Field initializers run in order, so _beginLog is never later than _endLog and the
        /// default range passes the send check.
        /// </summary>
        private DateTime _beginLog = DateTime.Now;
        private DateTime _endLog = DateTime.Now;

        #endregion
    }
}
