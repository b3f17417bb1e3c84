/*
 * Loads the module's settings from the settings service into bindable properties, tracks edits to
 * them and writes each one back under its own "fsgs:" key when the base class saves. The
 * constructor wires the commands and then runs SetupViewModel, which pairs each property with a
 * save callback through WatchForChanges. Through Prism navigation and event aggregator events, the
 * view model asks before leaving with unsaved edits, adds its own save action to a shared
 * settings-changed query, and drops its edits on a discard event. It also opens a folder picker
 * for the templates path and shows a department list inside a dialog host region.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Модель представления конфигурации.
    /// </summary>
    public class FsgsSettingsViewModel : BaseSettingsViewModel, IFsgsSettingsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        /// <summary>
        /// Read once at construction for every setting and used by the save callbacks registered in
        /// SetupViewModel.
        /// </summary>
        protected IFsgsSettingsService _settingsService;

        private ICertificateBoxFactory _certBoxFactory;

        private bool _askConfirmationOnSigning;
        private bool _checkConnectionOnCreateOrSendPackage;
        protected string _metaFormTemplatesPath;
        protected ReportingPeriodMode _periodMode;
        private string _fsgsServerHost;
        private int _fsgsServerPort;
        private string _fsgsServerAlternativeHost;
        private int _fsgsServerAlternativePort;
        private string _fsgsServerEMail;
        private TreeGroupMode _treeGroupMode;
        private IFsgsDepartmentDialogFactory _dialogFactory;
        private IFsgsDalFacade _dalFacade;
        private IFsgsUoWService _uowService;
        private IRegionManager _regionManager;
        private ICertStoreDialogFactory _certDlgFactory;
        private IHostContentFactory _hostFactory;
        /// <summary>
        /// Holds the host most recently created, by the constructor or by DisplayPfrDepartments;
        /// each department dialog gets a fresh one.
        /// </summary>
        private BaseCanCloseContent _sendHost;
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Guards the subscriptions to the settings-changed and discard events so OnNavigatedTo
        /// adds them only once until HandleNavigationEvent clears it.
        /// </summary>
        private bool _isSubscribed;

        public FsgsSettingsViewModel(IFsgsSettingsService settingsService,
                ICertificateBoxFactory certBoxFactory,
            IFsgsUoWService uowService,
            IFsgsDalFacade dalFacade,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            ICertStoreDialogFactory certDlgFactory,
            IViewModelErrorsInfo errorsInfo,
            IEventAggregator eventAggregator,
            IWcfFactory wcfFactory,
            IFsgsDepartmentDialogFactory departmentDialogFactory)
        {
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _regionManager = regionManager;
            _certDlgFactory = certDlgFactory;
            
            _settingsService = settingsService;
            _certBoxFactory = certBoxFactory;
            _hostFactory = hostFactory;
            // A host is created here already, although DisplayPfrDepartments replaces it before
            // each use.
            _sendHost = _hostFactory.CreateHost();

            _settingsService = settingsService;
            _certBoxFactory = certBoxFactory;
            _dialogFactory = departmentDialogFactory;

            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmDialog = new UserDialogRequest();

            // Commands are registered before SetupViewModel loads the values, so they exist by the
            // time the properties raise change notifications.
            ConfigureCommands();
            SetupViewModel();

        }

        public UserDialogRequest ConfirmDialog { get; private set; }
        /// <summary>
        /// With false, Prism removes this view from its region once it is navigated away from, so a
        /// later visit works with a new instance.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // When the base save command can run, there are edits that have not been saved yet,
            // and the user is asked before the navigation goes on.
            var isChangeSettings = this.SaveChangedSettings;

            if (isChangeSettings.CanExecute(null))
            {
                // The choice labelled by "utility:CancelCommand" lets the navigation go on without
                // saving, the "utility:CloseCommand" choice never calls the callback so the
                // navigation stays pending, and the "utility:OKCommand" choice saves first and
                // then continues.
                var save = CommandInfo.GetInfo("utility:CancelCommand", () => continuationCallback(true));
                var discard = CommandInfo.GetInfo("utility:CloseCommand", () => { });
                var cancel = CommandInfo.GetInfo("utility:OKCommand", () => { isChangeSettings.Execute(null); continuationCallback(true); });
                ConfirmDialog.Raise(save, discard, cancel);
            }
            else
                continuationCallback(true);
        }



        /// <summary>
        /// Returning true makes Prism reuse this instance for any navigation request aimed at this
        /// view.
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
            if (!_isSubscribed)
            {
                _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Subscribe(HandleChangedSettings);
                _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);

                _isSubscribed = true;
            }

            // This subscription sits outside the guard, so it is added again on every navigation
            // to the view; HandleNavigationEvent removes it together with the other two.
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Subscribe(HandleNavigationEvent);
        }

        /// <summary>
        /// Answers a shared query from the publisher: when there are unsaved edits it sets the flag
        /// and adds a deferred save, so the publisher can save all modules at once.
        /// </summary>
        private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
        {
            if (SaveChangedSettings.CanExecute(null))
            {
                arg.HasSettingsChanges = true;

                arg.SaveSettingsActions.Add(() =>
                {
                    SaveChangedSettings.Execute(null);
                });
            }
        }

        /// <summary>
        /// Runs when the user leaves the module settings; it removes all three handlers and clears
        /// the flag so the next OnNavigatedTo subscribes again.
        /// </summary>
        private void HandleNavigationEvent(bool obj)
        {
            _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Unsubscribe(HandleNavigationEvent);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
            _isSubscribed = false;
        }

        /// <summary>
        /// Returns the tracked properties to their loaded values through the base class.
        /// </summary>
        private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            base.DiscardChanges();
        }

        #region IUserDiologPannel

        /// <summary>
        /// Gives the interface the InfoDialog held by the base class.
        /// </summary>
        UserDialogRequest IFsgsSettingsViewModel.InfoDialog
        {
            get { return this.InfoDialog; }
        }

        #endregion

        #region Данные для представления
        /// <summary>
        /// Признак необходимости подтверждения при подписании документов.
        /// </summary>
        public bool AskConfirmationOnSigning
        {
            get { return _askConfirmationOnSigning; }
            set
            {
                // The equality guard stops repeated notifications when the same value is set
                // again; the other properties with a guard work the same way.
                if (_askConfirmationOnSigning == value) return;
                _askConfirmationOnSigning = value;
                RaisePropertyChanged(() => AskConfirmationOnSigning);
            }
        }

        /// <summary>
        /// Признак необходимосит проверки соединения с сервером на шаге о создании или отправке отчета.
        /// </summary>
        public bool CheckConnectionOnCreateOrSendPackage
        {
            get { return _checkConnectionOnCreateOrSendPackage; }
            set
            {
                if (_checkConnectionOnCreateOrSendPackage == value) return;
                _checkConnectionOnCreateOrSendPackage = value;
                RaisePropertyChanged(() => CheckConnectionOnCreateOrSendPackage);
            }
        }

        /// <summary>
        /// Путь к шаблонам Mtermform.
        /// </summary>
        public string MetaFormTemplatesPath
        {
            get { return _metaFormTemplatesPath; }
            set
            {
                if (_metaFormTemplatesPath == value) return;
                _metaFormTemplatesPath = value;
                RaisePropertyChanged(() => MetaFormTemplatesPath);
            }
        }


        public ReportingPeriodMode PeriodMode
        {
            get
            {
                return _periodMode;
            }

            // Unlike most setters here, this one has no equality guard, so setting the same value
            // still raises PropertyChanged.
            set
            {
                _periodMode = value;
                RaisePropertyChanged(() => PeriodMode);
            }
        }

        /// <summary>
        /// Адрес сервера Системы, с которым работает СБИС СП.
        /// </summary>
        public string FsgsServerHost
        {
            get { return _fsgsServerHost; }
            set
            {
                if (_fsgsServerHost == value) return;
                _fsgsServerHost = value;
                RaisePropertyChanged(() => FsgsServerHost);
            }
        }

        /// <summary>
        /// Порт сервера Системы, с которым работает СБИС СП.
        /// </summary>
        public int FsgsServerPort
        {
            get { return _fsgsServerPort; }
            set
            {
                if (_fsgsServerPort == value) return;
                _fsgsServerPort = value;
                RaisePropertyChanged(() => FsgsServerPort);
            }
        }

        /// <summary>
        /// Альтернативный адрес сервера Системы, с которым работает СБИС СП.
        /// </summary>
        public string FsgsServerAlternativeHost
        {
            get { return _fsgsServerAlternativeHost; }
            set
            {
                if (_fsgsServerAlternativeHost == value) return;
                _fsgsServerAlternativeHost = value;
                RaisePropertyChanged(() => FsgsServerAlternativeHost);
            }
        }

        /// <summary>
        /// Альтернативный порт сервера Системы, с которым работает СБИС СП.
        /// </summary>
        public int FsgsServerAlternativePort
        {
            get { return _fsgsServerAlternativePort; }
            set
            {
                if (_fsgsServerAlternativePort == value) return;
                _fsgsServerAlternativePort = value;
                RaisePropertyChanged(() => FsgsServerAlternativePort);
            }
        }

        /// <summary>
        /// ЭВВРПУ + Опись файлов.
        /// </summary>
        public string FsgsServerEMail
        {
            get { return _fsgsServerEMail; }
            set
            {
                if (_fsgsServerEMail == value) return;
                _fsgsServerEMail = value;
                RaisePropertyChanged(() => FsgsServerEMail);
            }
        }
        public ICertificateBoxViewModel FsgsServerCertificateBox { get; private set; }

        public TreeGroupMode TreeGroupMode
        {
            get {return _treeGroupMode; }

            // No equality guard here either, so each assignment notifies even when the mode is
            // unchanged.
            set
            {
                _treeGroupMode = value;
                RaisePropertyChanged(() => TreeGroupMode);
            }
        }

        #endregion

        /// <summary>
        /// Команды для View
        /// </summary>
        private void ConfigureCommands()
        {
            // The folder command is wrapped in AutoCanExecuteCommandWrapper, while the department
            // command is stored as a plain DelegateCommand.
            _commands["OpenDialog"] = new AutoCanExecuteCommandWrapper(new Microsoft.Practices.Prism.Commands.DelegateCommand(HandleOpenDialog));
            _commands["DisplayPfrDepartments"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(DisplayPfrDepartments);
        }

        /// <summary>
        /// Settings initialization
        /// </summary>
        private void SetupViewModel()
        {
            // Each property is assigned from the service before WatchForChanges registers it, so
            // the loaded value is already in place when the watch for that property is set up.
            AskConfirmationOnSigning = _settingsService.GetSetting<bool>("fsgs:AskConfirmationOnSigning");
            WatchForChanges(() => AskConfirmationOnSigning, value => _settingsService.SaveSetting("fsgs:AskConfirmationOnSigning", value));

            CheckConnectionOnCreateOrSendPackage = _settingsService.GetSetting<bool>("fsgs:CheckConnectionOnCreateOrSendPackage");
            WatchForChanges(() => CheckConnectionOnCreateOrSendPackage, value => _settingsService.SaveSetting("fsgs:CheckConnectionOnCreateOrSendPackage", value));

            MetaFormTemplatesPath = _settingsService.GetSetting<string>("fsgs:MetaFormTemplatesPath");
            // The override decides what counts as an edit for this path: the value must differ
            // from the original, be non-blank and name an existing directory. For example, a path
            // typed for a folder that does not exist is not treated as a change, so it does not
            // make the save command available.
            WatchForChanges(() => MetaFormTemplatesPath, value => _settingsService.SaveSetting("fsgs:MetaFormTemplatesPath", value)).OverrideWatchChange((string originalValue, string currentValue) => !string.Equals(originalValue, currentValue) && !currentValue.IsNullEmptyOrWhiteSpace() && Directory.Exists(currentValue));

            // The enum is stored as an int, so it is cast on load and cast back to int when saved.
            PeriodMode = (ReportingPeriodMode)_settingsService.GetSetting<int>("fsgs:ReportingPeriodMode");
            WatchForChanges(() => PeriodMode, value => _settingsService.SaveSetting("fsgs:ReportingPeriodMode", (int)value));

            FsgsServerHost = _settingsService.GetSetting<string>("fsgs:FsgsServerHost");
            WatchForChanges(() => FsgsServerHost, value => _settingsService.SaveSetting("fsgs:FsgsServerHost", value));

            FsgsServerPort = _settingsService.GetSetting<int>("fsgs:FsgsServerPort");
            WatchForChanges(() => FsgsServerPort, value => _settingsService.SaveSetting("fsgs:FsgsServerPort", value));

            FsgsServerAlternativeHost = _settingsService.GetSetting<string>("fsgs:FsgsServerAlternativeHost");
            WatchForChanges(() => FsgsServerAlternativeHost, value => _settingsService.SaveSetting("fsgs:FsgsServerAlternativeHost", value));

            FsgsServerAlternativePort = _settingsService.GetSetting<int>("fsgs:FsgsServerAlternativePort");
            WatchForChanges(() => FsgsServerAlternativePort, value => _settingsService.SaveSetting("fsgs:FsgsServerAlternativePort", value));

            FsgsServerEMail = _settingsService.GetSetting<string>("fsgs:FsgsServerEMail");
            WatchForChanges(() => FsgsServerEMail, value => _settingsService.SaveSetting("fsgs:FsgsServerEMail", value));

            // The certificate box starts from the saved thumbprint and opens the public store; its
            // thumbprint, not the box itself, is what gets watched.
            FsgsServerCertificateBox = _certBoxFactory.CreateCertificateBox(_settingsService.GetSetting<string>("fsgs:FsgsCertificate"), StoreType.Public);
            // A null thumbprint is saved as an empty string, so the setting is never written as
            // null.
            WatchForChanges(() => FsgsServerCertificateBox.CertificateThumbprint, value => _settingsService.SaveSetting("fsgs:FsgsCertificate", value == null ? string.Empty : value));
            
            TreeGroupMode = (TreeGroupMode)_settingsService.GetSetting<int>("fsgs:TreeGroupMode");
            // After saving, this callback publishes ChangeNavigationTreeSettingsEvent so the
            // navigation tree can be rebuilt with the new grouping mode.
            WatchForChanges(() => TreeGroupMode, value =>
            {
                _settingsService.SaveSetting("fsgs:TreeGroupMode", (int)value);
                _eventAggregator.GetEvent<ChangeNavigationTreeSettingsEvent>().Publish(new EventArgs());
            });
            
            
            _isSubscribed = false;
        }

        public CanCloseUserDialogRequestt DialogRequest { get; set; }

        /// <summary>
        /// Диалог выбора
        /// </summary>
        private void HandleOpenDialog()
        {
            FolderBrowserDialog _fb = new FolderBrowserDialog();
            // The dialog opens at the current path when there is one; only OK replaces the path,
            // and the new value then goes through the directory check set up in SetupViewModel.
            if (MetaFormTemplatesPath != null) _fb.SelectedPath = MetaFormTemplatesPath;
            if (_fb.ShowDialog() == DialogResult.OK)
                MetaFormTemplatesPath = _fb.SelectedPath;
        }

        /// <summary>
        /// Each call creates a new host and a department view, raises the dialog with that host,
        /// and then registers the view for the host's region name.
        /// </summary>
        private void DisplayPfrDepartments()
        {
            _sendHost = _hostFactory.CreateHost();

            FsgsDepartmentListView departmentView = _dialogFactory.Create(null);

            DialogRequest.Raise(_sendHost);

            // A factory delegate is passed to RegisterViewWithRegion, so Prism adds the view to
            // the host's region by name once that region is present.
            _regionManager.RegisterViewWithRegion(_sendHost.RegionName, () => departmentView);
        }
    }
}
