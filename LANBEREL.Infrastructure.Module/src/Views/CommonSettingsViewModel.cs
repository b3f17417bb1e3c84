/*
 * Backs a settings screen. It loads mail, import, notification, counter-recalculation, backup and
 * auto-calculation options from the application settings service into bindable properties, and
 * pairs each one with a WatchForChanges callback that writes it back. While the view is active it
 * subscribes to the settings-changed and discard events, so a host can ask whether this page has
 * unsaved changes and run its save action. Named commands open folder pickers, show a user list in
 * a dialog host, start a backup by publishing an activity event, and check a backup archive before
 * restarting the application to restore it. Changing the counter mode or interval also stops or
 * reschedules a periodic background job.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility;
using LANBEREL.Utility.ApplicationArgs;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Log;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Settings values live in private fields behind change-notifying properties. The constructor
    /// calls SetupViewModel, which fills them from the settings service, so the object is fully
    /// loaded when the constructor returns.
    /// </summary>
    public class CommonSettingsViewModel : BaseSettingsViewModel, ICommonSettingsViewModel
    {
        #region privates

        /// <summary>
        /// Source and destination of every setting shown here. Values are read with
        /// GetSetting&lt;T&gt; and written back with SaveSetting from the watch callbacks.
        /// </summary>
        private readonly IApplicationSettingsService _settingsService;
        private readonly ILoggerFacade _logger;
        private readonly IInfrastructureUoWService _uowService;
        private readonly IInfrastructureDalFacade _dalFacade;
        /// <summary>
        /// Background job scheduler. It is used only to stop and restart the periodic
        /// counters-update job when the recalculation mode or interval changes.
        /// </summary>
        private readonly IBackgroundScheduler _sheduler;
        /// <summary>
        /// Supplies the backup, restore-check and counters-update activities run from this view
        /// model.
        /// </summary>
        private IInfrastructureActivitiesSet _activitesSet;
        private IHostContentFactory _hostFactory;
        private IRegionManager _regionManager;
        private IEventAggregator _eventAggregator;
        private IApplicationState _appState;

        private bool _autoCheckMail;
        private int _autoCheckMailInterval;
        private bool _autoExchangeMail;
        private bool _runningMultipleInstancesProgramm;
        private bool _useMultithreadingOnStartup;
        private bool _closeProtocolOnSuccess;
        private bool _useFileStore;
        private bool _enableCameralChecks;
        private string _backupPath;
        private bool _createBackupOnAppStart;
        private bool _createBackupOnAppStop;
        private bool _isRewriteBackup;
        private bool _usePeriodicalBackup;
        private string _periodicalBackupHour;
        private string _periodicalBackupMinute;
        private bool _backupInMonday;
        private bool _backupInTuesday;
        private bool _backupInWednesday;
        private bool _backupInThursday;
        private bool _backupInFriday;
        private bool _backupInSaturday;
        private bool _backupInSunday;
        #endregion

        /// <summary>
        /// Dependencies are stored before SetupViewModel runs, because SetupViewModel reads
        /// _settingsService, _logger, _sheduler and _activitesSet straight away.
        /// </summary>
        public CommonSettingsViewModel(IApplicationSettingsService settingsService,
                                    IEventAggregator eventAggregator,
                                    IInfrastructureActivitiesSet activitesSets,
                                    IHostContentFactory hostFactory,
                                    IRegionManager regionManager,
                                    IApplicationState appState,
                                    IPendingActionsService pendingActionsService, 
                                    ILoggerFacade logger, 
                                    IInfrastructureUoWService uowService,
                                    IInfrastructureDalFacade dalFacade,
                                    IBackgroundScheduler sheduler)
        {
            this._settingsService = settingsService;
            this._hostFactory = hostFactory;
            this._regionManager = regionManager;
            this._eventAggregator = eventAggregator;
            this._activitesSet = activitesSets;
            this._appState = appState;
            this._pendingActionsService = pendingActionsService;
            this._logger = logger;
            this._uowService = uowService;
            this._dalFacade = dalFacade;
            this._sheduler = sheduler;

            // Each dialog request is an interaction the view binds to. Creating them here means
            // these properties are never null once the object is built.
            this.ConfirmDialog = new UserDialogRequest();
            this.RestoreDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
			this.ErrorDialog = new UserDialogRequest();
            this.ConfirmCleanLogsDialog = new UserDialogRequest();

            this.SetupViewModel();
        }

        #region prop'sлд
       
        /// <summary>
        /// Turning automatic checking off also clears AutoExchangeMail, so exchange is not left on
        /// without checking. The clearing happens before this property's own change notification.
        /// </summary>
        public bool AutoCheckMail
        {
            get { return _autoCheckMail; }
            set
            {
                if (_autoCheckMail != value)
                {
                    _autoCheckMail = value;
                    if (!_autoCheckMail)
                        AutoExchangeMail = false;

                    RaisePropertyChanged(() => AutoCheckMail);
                }
            }
        }

        /// <summary>
        /// Shown in minutes. SetupViewModel converts it from and back to the stored value in
        /// seconds.
        /// </summary>
        public int AutoCheckMailInterval
        {
            get { return _autoCheckMailInterval; }
            set
            {
                if (_autoCheckMailInterval != value)
                {
                    _autoCheckMailInterval = value;
                    RaisePropertyChanged(() => AutoCheckMailInterval);
                }
            }
        }

        public bool AutoExchangeMail
        {
            get { return _autoExchangeMail; }
            set
            {
                _autoExchangeMail = value;
                RaisePropertyChanged(() => AutoExchangeMail);
            }
        }

        private bool _isAutoImport;
        public bool IsAutoImport
        {
            get { return _isAutoImport; }
            set
            {
                _isAutoImport = value;
                RaisePropertyChanged(() => IsAutoImport);
            }
        }

        private string _pathToImportFolder;
        public string PathToImportFolder
        {
            get { return _pathToImportFolder; }
            set
            {
                _pathToImportFolder = value;
                RaisePropertyChanged(() => PathToImportFolder);
            }
        }

        private int _autoImportInterval;
        public int AutoImportInterval
        {
            get { return _autoImportInterval; }
            set
            {
                _autoImportInterval = value;
                RaisePropertyChanged(() => AutoImportInterval);
            }
        }

        public bool RunningMultipleInstancesProgramm
        {
            get { return _runningMultipleInstancesProgramm; }
            set
            {
                if (_runningMultipleInstancesProgramm != value)
                {
                    _runningMultipleInstancesProgramm = value;
                    RaisePropertyChanged(() => RunningMultipleInstancesProgramm);
                }
            }
        }

        public bool UseMultithreadingOnStartup
        {
            get { return _useMultithreadingOnStartup; }
            set
            {
                if (_useMultithreadingOnStartup != value)
                {
                    _useMultithreadingOnStartup = value;
                    RaisePropertyChanged(() => UseMultithreadingOnStartup);
                }
            }
        }

        public bool CloseProtocolOnSuccess
        {
            get { return _closeProtocolOnSuccess; }
            set
            {
                if (_closeProtocolOnSuccess != value)
                {
                    _closeProtocolOnSuccess = value;
                    RaisePropertyChanged(() => CloseProtocolOnSuccess);
                }
            }
        }

        public bool EnableCameralChecks
        {
            get { return _enableCameralChecks; }
            set
            {
                if (_enableCameralChecks != value)
                {
                    _enableCameralChecks = value;
                    RaisePropertyChanged(() => EnableCameralChecks);
                }
            }
        }

        private bool _disableAutocalculationDialog;

        /// <summary>
        /// Setting this to true forces EnableAutocalculation and EnableGroupSections off through
        /// their setters, so both raise their notifications. Setting it to false leaves them as
        /// they are.
        /// </summary>
        public bool DisableAutocalculationDialog
        {
            get { return _disableAutocalculationDialog; }
            set
            {
                _disableAutocalculationDialog = value;
                if (value)
                {
                    EnableAutocalculation = false;
                    EnableGroupSections = false;
                }
                RaisePropertyChanged(() => DisableAutocalculationDialog);
            }
        }

        private bool _enableAutocalculation;

        public bool EnableAutocalculation
        {
            get { return _enableAutocalculation; }
            set
            {
                _enableAutocalculation = value;
                RaisePropertyChanged(() => EnableAutocalculation);
            }
        }

        private bool _enableGroupSections;

        public bool EnableGroupSections
        {
            get { return _enableGroupSections; }
            set
            {
                _enableGroupSections = value;
                RaisePropertyChanged(() => EnableGroupSections);
            }
        }

        public bool UseFileStore
        {
            get { return _useFileStore; }
            set
            {
                if (_useFileStore != value)
                {
                    _useFileStore = value;
                    RaisePropertyChanged(() => UseFileStore);
                }
            }
        }

        private bool _allowNotifyAboutNewMessages;
        public bool AllowNotifyAboutNewMessages
        {
            get { return _allowNotifyAboutNewMessages; }
            set
            {
                _allowNotifyAboutNewMessages = value;
                RaisePropertyChanged(() => AllowNotifyAboutNewMessages);
            }
        }

        private int _periodCheckNewsInMinutes;
        public int PeriodCheckNewsInMinutes
        {
            get { return _periodCheckNewsInMinutes; }
            set
            {
                _periodCheckNewsInMinutes = value;
                RaisePropertyChanged(() => PeriodCheckNewsInMinutes);
            }
        }

        /// <summary>
        /// Its backing field _isShowNotifications is protected and declared further down, so
        /// derived classes can set it directly without raising this notification.
        /// </summary>
        public bool IsShowNotifications
        {
            get { return _isShowNotifications; }
            set
            {
                _isShowNotifications = value;
                RaisePropertyChanged(() => IsShowNotifications);
            }
        }

        #endregion

        #region Protected Fields

        protected bool _isShowNotifications;
        /// <summary>
        /// Receives the restore request in StartRestoreBackup before the application restarts.
        /// </summary>
        private IPendingActionsService _pendingActionsService;
        /// <summary>
        /// Log folder reported by the logger, set in SetupViewModel. It stays null when the logger
        /// does not expose one.
        /// </summary>
        private string _pathToLogs;
		

        #endregion

        public UserDialogRequest ConfirmDialog { get; private set; }
        public UserDialogRequest RestoreDialog { get; private set; }
        public UserDialogRequest ConfirmCleanLogsDialog { get; private set; }
        /// <summary>
        /// Fixed at false, so a Prism region that honours IRegionMemberLifetime removes the view
        /// when it is deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Uses SaveChangedSettings.CanExecute as the test for unsaved changes. With none,
        /// navigation continues at once; otherwise the confirm dialog offers three commands.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (SaveChangedSettings.CanExecute(null))
            {
                // Cancel lets the navigation continue without saving anything.
                CommandInfo cancelCommandInfo = CommandInfo.GetInfo("utility:CancelCommand", () =>
                {
                    continuationCallback(true);
                });
                // Close has an empty body, so continuationCallback is never called and the
                // navigation does not proceed.
                CommandInfo closeCommandInfo = CommandInfo.GetInfo("utility:CloseCommand", () =>
                {
                });
                // OK saves first and continues the navigation only after Execute returns.
                CommandInfo saveCommandInfo = CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    SaveChangedSettings.Execute(null);
                    continuationCallback(true);
                });

                // The first argument is the CanExecute result, which is always true on this
                // branch.
                this.ConfirmDialog.Raise(SaveChangedSettings.CanExecute(null), cancelCommandInfo, closeCommandInfo, saveCommandInfo);
            }
            else
                continuationCallback(true);
        }

        /// <summary>
        /// Always true, so an instance still present in the region is reused when this view is
        /// navigated to again.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Unsubscribes the handlers that OnNavigatedTo subscribed. This view model then stops
        /// answering settings-changed and discard events while another view is shown.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            this._eventAggregator.GetEvent<IsSettingChangedEvent>().Unsubscribe(IsSettingChangeHandler);
            this._eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
        }

        /// <summary>
        /// Subscribing here rather than in the constructor limits event handling to the time
        /// between navigating to this view and away from it.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            _eventAggregator.GetEvent<IsSettingChangedEvent>().Subscribe(IsSettingChangeHandler);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);

        }

        #region Реализация ICommonSettingsViewModel

        /// <summary>
        /// Computed on each read. It sums the lengths of files directly in the log folder, leaving
        /// subfolders out, and divides by 1024 * 1024 with integer division, so 3,670,016 bytes
        /// (3.5 MB) reads as 3. Without a known, existing log folder it returns 0.
        /// </summary>
        public int LogSizeInMb
        {
            get
            {
                if (string.IsNullOrEmpty(_pathToLogs) || !Directory.Exists(_pathToLogs))
                    return 0;
                return Convert.ToInt32(new DirectoryInfo(_pathToLogs).GetFiles().Sum(f => f.Length) / (1024 * 1024));
            }
        }
        private bool _isExitOnClose;
        public bool IsExitOnClose
        {
            get { return _isExitOnClose; }
            set
            {
                _isExitOnClose = value;
                RaisePropertyChanged(() => IsExitOnClose);
            }
        }
        
        public bool IsRewriteBackup
        {
            get { return _isRewriteBackup; }
            set
            {
                if (_isRewriteBackup != value)
                {
                    _isRewriteBackup = value;
                    RaisePropertyChanged(() => IsRewriteBackup);
                }
            }
        }

        public bool CreateBackupOnAppStart
        {
            get { return _createBackupOnAppStart; }
            set
            {
                if (_createBackupOnAppStart != value)
                {
                    _createBackupOnAppStart = value;
                    RaisePropertyChanged(() => CreateBackupOnAppStart);
                }
            }
        }

        public bool CreateBackupOnAppStop
        {
            get { return _createBackupOnAppStop; }
            set
            {
                if (_createBackupOnAppStop != value)
                {
                    _createBackupOnAppStop = value;
                    RaisePropertyChanged(() => CreateBackupOnAppStop);
                }
            }
        }

        

        /// <summary>
        /// An empty path is refused while CreateBackupOnAppStart is on: the info dialog is shown
        /// and the field keeps its old value. Paths to folders that do not exist are accepted here;
        /// the WatchForChanges callback in SetupViewModel checks that they exist.
        /// </summary>
        public string BackupPath
        {
            get { return _backupPath; }
            set
            {
                if (value == string.Empty && CreateBackupOnAppStart)
                {
                    InfoDialog.Raise(Text.Backup_NeedPath);
                    return;
                }

                _backupPath = value;
                RaisePropertyChanged(() => BackupPath);
            }
        }
        /// <summary>
        /// Held as the enum in memory and stored as a byte; SetupViewModel casts in both
        /// directions.
        /// </summary>
        private RecalcCountersMode _recalcCountersMode;
        public RecalcCountersMode RecalcCountersMode
        {
            get { return _recalcCountersMode; }
            set
            {
                _recalcCountersMode = value;
                RaisePropertyChanged(() => RecalcCountersMode);
            }
        }
        /// <summary>
        /// Interval in minutes, stored as a byte, so it ranges from 0 to 255. It is multiplied by
        /// 60 when the counters job is scheduled.
        /// </summary>
        private byte _recalcCountersIntervalMinutes;
        public byte RecalcCountersIntervalMinutes
        {
            get { return _recalcCountersIntervalMinutes; }
            set
            {
                _recalcCountersIntervalMinutes = value;
                RaisePropertyChanged(() => RecalcCountersIntervalMinutes);
            }
        }

        /// <summary>
        /// Periodic-backup plan: an enabled flag, hour and minute as text, and one flag per
        /// weekday. SetupViewModel builds it and watches each of its members separately.
        /// </summary>
        public IAutoUpdateSettings AutoBackup { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        #endregion

        /// <summary>
        /// Registers commands by name in the _commands map for the view to bind. The log commands
        /// are added only if a log folder was found, which is why this runs at the end of
        /// SetupViewModel, after _pathToLogs is set.
        /// </summary>
        private void ConfigureCommands()
        {
            this._commands["OpenDialog"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.HandleOpenDialog));
            this._commands["CreateBackup"] = new DelegateCommand(this.HandleCreateBackup);
            this._commands["RestoreBackup"] = new DelegateCommand(this.HandleRestoreBackup);
            this._commands["SelectFolderForImport"] = new DelegateCommand(this.SelectFolderForImport);
            this._commands["UsersListCommand"] = new DelegateCommand(this.ShowUsersList);
            if (!string.IsNullOrEmpty(_pathToLogs) && Directory.Exists(_pathToLogs))
            {
                this._commands["GoToLogsCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.GotoLogsHandle));
                this._commands["CleanLogsCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.CleanLogsHandle));
            }
        }

        /// <summary>
        /// Creates a dialog host, shows it through DialogRequest and navigates the users list into
        /// the host's region. The view model is then looked up from that region, after navigation
        /// has placed the view there, and set up with an empty string.
        /// </summary>
        private void ShowUsersList()
        {
            var host = _hostFactory.CreateHost();
            this.DialogRequest.Raise(host);
            _regionManager.NavigateView<UsersListView>(host.RegionName);
            var vm = _regionManager.GetViewModel<IUsersListViewModel>(host.RegionName);
            vm.Setup(String.Empty);

        }

        /// <summary>
        /// Opens the log folder path with Process.Start. This command exists only when the folder
        /// existed at setup.
        /// </summary>
        private void GotoLogsHandle()
        {
            Process.Start(_pathToLogs);
        }

        /// <summary>
        /// After confirmation, deletes every file directly in the log folder and leaves subfolders
        /// untouched. Each delete is wrapped on its own, so a file that cannot be removed is
        /// skipped and the remaining files are still tried.
        /// </summary>
        private void CleanLogsHandle()
        {
            this.ConfirmCleanLogsDialog.Raise("Вы действительно хотите удалить все логи?",
                                              CommandInfo.GetInfo("utility:OKCommand", () =>
                                                                                          {
                                                                                              foreach (string file in Directory.GetFiles(_pathToLogs))
                                                                                                  try
                                                                                                  {
                                                                                                      File.Delete(file);
                                                                                                  }
                                                                                                  catch
                                                                                                  {
                                                                                                  }
                                                                                              // LogSizeInMb has no backing field, so this
                                                                                              // notification makes bindings read the new size from
                                                                                              // disk.
                                                                                              RaisePropertyChanged(() => LogSizeInMb);
                                                                                              this.InfoDialog.Raise("Очистка завершена");
                                                                                          }));
        }

        /// <summary>
        /// Opens a folder picker at the current import folder, if one is set. The property changes
        /// only when the user confirms with OK, so cancelling keeps the old path.
        /// </summary>
        private void SelectFolderForImport()
        {
            var openDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (!string.IsNullOrEmpty(PathToImportFolder))
                openDialog.SelectedPath = PathToImportFolder;
            if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                PathToImportFolder = openDialog.SelectedPath;
        }

        /// <summary>
        /// Same pattern for the backup folder, except that the chosen path goes through the
        /// BackupPath setter and its empty-path check.
        /// </summary>
        private void HandleOpenDialog()
        {
            var openDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (!string.IsNullOrEmpty(BackupPath))
                openDialog.SelectedPath = BackupPath;
            if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                BackupPath = openDialog.SelectedPath;
        }

        /// <summary>
        /// Shows a dialog host, navigates the progress report view into it and publishes an
        /// ActivityRunReportingEvent describing the backup run. Running the activity is left to
        /// whatever handles that event.
        /// </summary>
        private void HandleCreateBackup()
        {           

            var host = _hostFactory.CreateHost();
            this.DialogRequest.Raise(host);
            
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            // Maps each activity to an action. The only entry is the backup activity, paired with
            // null.
            var activitiesMap = new Dictionary<IActivity, System.Action>()
                                              {
                                                  {this._activitesSet.GetBackupActivity(),null},
                                                  
                                              };
            ActivityRunReportingEventArg args = new ActivityRunReportingEventArg("Создание резервной копии",
                                                                                  "Создание резервной копии завершено", activitiesMap);


            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(args);
        }

        /// <summary>
        /// Restoring happens in two stages. The chosen archive is first checked by a restore-check
        /// activity, and only an archive that passes leads to the confirmation that restarts the
        /// application.
        /// </summary>
        private void HandleRestoreBackup()
        {
            // The filter limits the picker to .zip archives.
            var fileDialog = new System.Windows.Forms.OpenFileDialog { Filter = "Резервная копия (.zip)|*.zip" };

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                    // CanRestore, ErrorText and NeedRestoreWithRenameBD are read only after Run
                    // returns.
                    ICanRestoreActivity restoreActivity = this._activitesSet.GetCanRestoreBackupActivity(fileDialog.FileName, true);
                    restoreActivity.Run(new ProgressReportBackground());

                    if (!restoreActivity.CanRestore)
                    {
                        // A specific error text from the check takes precedence; without one, the
                        // generic Restore_CheckDBFail message is shown.
                        if (restoreActivity.ErrorText != null)
                        {
                            this.InfoDialog.Raise(restoreActivity.ErrorText);
                            return;
                        }
                        this.InfoDialog.Raise(Text.Restore_CheckDBFail);
                        return;
                    }

                    // The OK command captures fileDialog and restoreActivity, so the path and
                    // rename flag it passes on are the ones from this check.
                    this.RestoreDialog.Raise(string.Format("Программа будет перезапущена и восстановлена из каталога {0}", fileDialog.FileName),
                                                                CommandInfo.GetInfo("utility:OKCommand", () =>
                                                                {
                                                                    StartRestoreBackup(fileDialog.FileName, restoreActivity.NeedRestoreWithRenameBD);
                                                                }));
                }
        }

        /// <summary>
        /// Records the restore as a pending action, starts a new instance of the same executable
        /// with the b argument, and only then shuts this instance down. The action is stored before
        /// the launch, so it already exists when the new process starts.
        /// </summary>
        private void StartRestoreBackup(string backupPath, bool needRenameBD)
        {
            // When the check asked for a rename, the payload is the path followed by a question
            // mark and Text.NeedRenameDb; otherwise it is the plain path.
            this._pendingActionsService.AddAction(PendingActionType.RestoreBackup, needRenameBD ? backupPath + "?" + Text.NeedRenameDb : backupPath);

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = System.Windows.Forms.Application.ExecutablePath;
            // The arguments are built by ApplicationCommandArgs from the single argument
            // CommandArgs.b.
            process.StartInfo.Arguments = ApplicationCommandArgs.InitBuilder.AddArg(CommandArgs.b).ToCommandLine();

            process.Start();

            // Hands the current Environment.ExitCode to the application state before Shutdown.
            this._appState.ApplicationExitCode = Environment.ExitCode;
            Application.Current.Shutdown();
        }

        #region Private Methods

        /// <summary>
        /// Answers a settings-changed query. When this page has unsaved changes, it adds the part
        /// name ApplicationState and a save action to the event arguments, and the publisher
        /// decides what to do with them.
        /// </summary>
        private void IsSettingChangeHandler(IsSettingChangedEventArgs arg)
        {
            if (SaveChangedSettings.CanExecute(null))
            {
                arg.ChangedPart.Add(SettingsPartsNames.ApplicationState);
                arg.SaveSettingsActions.Add(() =>
                {
                    SaveChangedSettings.Execute(null);
                });
            }

        }

        /// <summary>
        /// Reverts unsaved edits through DiscardChanges; the event argument itself is not used.
        /// </summary>
        private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            DiscardChanges();
        }

        /// <summary>
        /// Loads each setting and registers a WatchForChanges callback that writes it back, some
        /// with validation or side effects. Order matters in two places: _pathToLogs is set before
        /// ConfigureCommands, and the auto-calculation flags are loaded after
        /// DisableAutocalculationDialog.
        /// </summary>
        private void SetupViewModel()
        {
            this.AutoCheckMail = this._settingsService.GetSetting<bool>(SettingsNames.AutoCheckMail);
            this.WatchForChanges(() => this.AutoCheckMail, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.AutoCheckMail, value);
            });

            // Stored in seconds, shown in minutes with integer division. For example, 300 seconds
            // shows as 5 and is saved back as 5 * 60 = 300; any remainder below a full minute is
            // dropped.
            this.AutoCheckMailInterval = this._settingsService.GetSetting<int>(SettingsNames.AutoCheckMailInterval_Seconds) / 60;
            this.WatchForChanges(() => this.AutoCheckMailInterval, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.AutoCheckMailInterval_Seconds, value * 60);
            });

            this.AutoExchangeMail = this._settingsService.GetSetting<bool>(SettingsNames.AutoExchangeMail);
            this.WatchForChanges(() => this.AutoExchangeMail, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.AutoExchangeMail, value);
            });

            this.RunningMultipleInstancesProgramm = this._settingsService.GetSetting<bool>(SettingsNames.RunningMultipleInstancesProgramm);
            this.WatchForChanges(() => this.RunningMultipleInstancesProgramm, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.RunningMultipleInstancesProgramm, value);
            });

            this.UseMultithreadingOnStartup = this._settingsService.GetSetting<bool>(SettingsNames.UseMultithreadingOnStartup);
            this.WatchForChanges(() => this.UseMultithreadingOnStartup, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.UseMultithreadingOnStartup, value);
            });

            this.CloseProtocolOnSuccess = this._settingsService.GetSetting<bool>(SettingsNames.CloseProtocolOnSuccess);
            this.WatchForChanges(() => this.CloseProtocolOnSuccess, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.CloseProtocolOnSuccess, value);
            });

            this.AllowNotifyAboutNewMessages = this._settingsService.GetSetting<bool>(SettingsNames.AllowNotifyAboutNewMessages);
            this.WatchForChanges(() => this.AllowNotifyAboutNewMessages, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.AllowNotifyAboutNewMessages, value);
            });

            this.PeriodCheckNewsInMinutes = this._settingsService.GetSetting<int>(SettingsNames.PeriodCheckNewsInMinutes);
            this.WatchForChanges(() => this.PeriodCheckNewsInMinutes, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.PeriodCheckNewsInMinutes, value);
            });

            this.EnableCameralChecks = this._settingsService.GetSetting<bool>(SettingsNames.EnableCameralChecks);
            this.WatchForChanges(() => this.EnableCameralChecks, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.EnableCameralChecks, value);
            });

            this.IsAutoImport = this._settingsService.GetSetting<bool>(SettingsNames.IsAutoImport);
            this.WatchForChanges(() => this.IsAutoImport, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.IsAutoImport, value);
            });
            
            this.PathToImportFolder = this._settingsService.GetSetting<string>(SettingsNames.PathToImportFolder);
            this.WatchForChanges(() => this.PathToImportFolder, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.PathToImportFolder, value);
            });

            this.AutoImportInterval = this._settingsService.GetSetting<int>(SettingsNames.AutoImportInterval);
            this.WatchForChanges(() => this.AutoImportInterval, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.AutoImportInterval, value);
            });

            this.IsShowNotifications = this._settingsService.GetSetting<bool>(SettingsNames.IsShowNotifications);
            this.WatchForChanges(() => this.IsShowNotifications, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.IsShowNotifications, value);
            });

            this.RecalcCountersMode = (RecalcCountersMode)this._settingsService.GetSetting<byte>(SettingsNames.RecalcCountersMode);
            this.WatchForChanges(() => this.RecalcCountersMode, value =>
            {
                // Compares with the stored mode rather than the previous property value. A change
                // back to the stored value therefore writes nothing and leaves the job alone.
                var currentMode = (RecalcCountersMode)this._settingsService.GetSetting<byte>(SettingsNames.RecalcCountersMode);
                if (value != currentMode)
                {
                    // Leaving Auto stops the counters job, and entering Auto from another mode
                    // schedules it. A change between two non-Auto modes only saves the mode.
                    if (currentMode == RecalcCountersMode.Auto)
                    {
                        this._sheduler.ShutdownJob(ModuleConstants.CountersUpdateWorkName, string.Empty);
                    }
                    else if (value == RecalcCountersMode.Auto)
                    {
                        // The current interval is converted to seconds and passed as both timing
                        // arguments; 15 minutes gives 900 and 900.
                        int seconds = RecalcCountersIntervalMinutes * 60;
                        this._sheduler.SchedulePeriodicalActivity(ModuleConstants.CountersUpdateWorkName, string.Empty, this._activitesSet.GetUpdateCountersActivity(), seconds,
                                                                  seconds);
                    }
                    this._settingsService.SaveSetting(SettingsNames.RecalcCountersMode, (byte)value);
                }
            });

            this.RecalcCountersIntervalMinutes = this._settingsService.GetSetting<byte>(SettingsNames.RecalcCountersIntervalMinutes);
            this.WatchForChanges(() => this.RecalcCountersIntervalMinutes, value =>
            {
                // Also compared with the stored value, so only a real change reschedules or saves.
                var currentValue = this._settingsService.GetSetting<byte>(SettingsNames.RecalcCountersIntervalMinutes);
                if (value != currentValue)
                {
                    // In Auto mode the job is stopped and scheduled again with the new interval;
                    // for example, 10 minutes reschedules at 600 seconds. Outside Auto only the
                    // value is saved.
                    if (this.RecalcCountersMode == RecalcCountersMode.Auto)
                    {
                        this._sheduler.ShutdownJob(ModuleConstants.CountersUpdateWorkName, string.Empty);
                        var seconds = value * 60;
                        this._sheduler.SchedulePeriodicalActivity(ModuleConstants.CountersUpdateWorkName, string.Empty, this._activitesSet.GetUpdateCountersActivity(), seconds,
                                                                  seconds);
                    }
                    this._settingsService.SaveSetting(SettingsNames.RecalcCountersIntervalMinutes, value);
                }
            });


            this.IsExitOnClose = this._settingsService.GetSetting<bool>(SettingsNames.IsExitOnClose);
            this.WatchForChanges(() => this.IsExitOnClose, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.IsExitOnClose, value);
            });


            // CreateBackupOnAppStart is loaded later, so it is still false during this load and
            // the setter's empty-path check does not apply.
            this.BackupPath = this._settingsService.GetSetting<string>(SettingsNames.BackupPath);
            this.WatchForChanges(() => this.BackupPath, value =>
            {
				// The new path is saved only if the folder exists. Otherwise the user is told, and
				// the property is set back to the stored path.
				if(Directory.Exists(value.ToString()))
					this._settingsService.SaveSetting(SettingsNames.BackupPath, value);
				else
				{
					this.InfoDialog.Raise(Text.Backup_DirectoryNotExist);
					BackupPath = this._settingsService.GetSetting<string>(SettingsNames.BackupPath);
				}
            });

            this.UseFileStore = this._settingsService.GetSetting<bool>(SettingsNames.UseFileStore);

            this.CreateBackupOnAppStart = this._settingsService.GetSetting<bool>(SettingsNames.CreateBackupOnAppStart);
            this.WatchForChanges(() => this.CreateBackupOnAppStart, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.CreateBackupOnAppStart, value);
            });

            this.CreateBackupOnAppStop = this._settingsService.GetSetting<bool>(SettingsNames.CreateBackupOnAppStop);
            this.WatchForChanges(() => this.CreateBackupOnAppStop, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.CreateBackupOnAppStop, value);
            });

            this.IsRewriteBackup = this._settingsService.GetSetting<bool>(SettingsNames.IsRewriteBackup);
            this.WatchForChanges(() => this.IsRewriteBackup, value =>
            {
                this._settingsService.SaveSetting(SettingsNames.IsRewriteBackup, value);
            });

            // Hour and minute are stored as integers but edited as strings. They are converted
            // with ToString here and parsed back in their callbacks.
            AutoBackup = new AutoUpdateSettings
                             {
                                 IsUsed = this._settingsService.GetSetting<bool>(SettingsNames.Use_Periodical_Backup),
                                 Hour = this._settingsService.GetSetting<int>(SettingsNames.Backup_Plan_Hour).ToString(),
								Minute = this._settingsService.GetSetting<int>(SettingsNames.Backup_Plan_Minute).ToString()
                             };
            // FillDays sets the weekday flags from the stored collection of DayOfWeek values.
            AutoBackup.FillDays(this._settingsService.GetSetting<IEnumerable<DayOfWeek>>(SettingsNames.Backup_Plan_Days));
            
            // Each AutoBackup save is passed as an action to ChangeSettingWithNotifyRestart
            // instead of being called directly.
            this.WatchForChanges(() => AutoBackup.IsUsed, value =>
            {
                base.ChangeSettingWithNotifyRestart(()=>this._settingsService.SaveSetting(SettingsNames.Use_Periodical_Backup, value));
            });
            this.WatchForChanges(() => AutoBackup.Hour, value =>
            {
                base.ChangeSettingWithNotifyRestart(() => {
                    int valHour;
                    // Text that parses to an integer no greater than 23 is saved. Anything else,
                    // such as "24" or "ab", is replaced by the stored hour, which also resets what
                    // is displayed.
                    if (int.TryParse(value, out valHour) && valHour <= 23)
                        this._settingsService.SaveSetting(SettingsNames.Backup_Plan_Hour, valHour);
                    else
                        AutoBackup.Hour = this._settingsService.GetSetting<int>(SettingsNames.Backup_Plan_Hour).ToString();
                });
            });
            this.WatchForChanges(() => AutoBackup.Minute, value =>
            {
                base.ChangeSettingWithNotifyRestart(() =>
                {
                    int valHour;
                    // Same rule for minutes with 59 as the upper limit; "60" reverts to the stored
                    // minute.
                    if (int.TryParse(value, out valHour) && valHour <= 59)
                        this._settingsService.SaveSetting(SettingsNames.Backup_Plan_Minute, valHour);
                    else
                        AutoBackup.Minute = this._settingsService.GetSetting<int>(SettingsNames.Backup_Plan_Minute).ToString();
                });
            });
            // Each weekday callback ignores its own value and saves the full set from GetDays, so
            // toggling any one day rewrites the whole stored day list.
            this.WatchForChanges(() => AutoBackup.Friday,value=>{
                base.ChangeSettingWithNotifyRestart(() => this._settingsService.SaveSetting(SettingsNames.Backup_Plan_Days, AutoBackup.GetDays()));    
            });
            this.WatchForChanges(() => AutoBackup.Monday, value =>
            {
                base.ChangeSettingWithNotifyRestart(() => this._settingsService.SaveSetting(SettingsNames.Backup_Plan_Days, AutoBackup.GetDays()));
            });
            this.WatchForChanges(() => AutoBackup.Saturday, value =>
            {
                base.ChangeSettingWithNotifyRestart(() => this._settingsService.SaveSetting(SettingsNames.Backup_Plan_Days, AutoBackup.GetDays()));
            });
            this.WatchForChanges(() => AutoBackup.Sunday, value =>
            {
                base.ChangeSettingWithNotifyRestart(() => this._settingsService.SaveSetting(SettingsNames.Backup_Plan_Days, AutoBackup.GetDays()));
            });
            this.WatchForChanges(() => AutoBackup.Thursday, value =>
            {
                base.ChangeSettingWithNotifyRestart(() => this._settingsService.SaveSetting(SettingsNames.Backup_Plan_Days, AutoBackup.GetDays()));
            });
            this.WatchForChanges(() => AutoBackup.Tuesday, value =>
            {
                base.ChangeSettingWithNotifyRestart(() => this._settingsService.SaveSetting(SettingsNames.Backup_Plan_Days, AutoBackup.GetDays()));
            });
            this.WatchForChanges(() => AutoBackup.Wednesday, value =>
            {
                base.ChangeSettingWithNotifyRestart(() => this._settingsService.SaveSetting(SettingsNames.Backup_Plan_Days, AutoBackup.GetDays()));
            });

            // The log path is known only when the logger also implements ILogInfo. Otherwise
            // _pathToLogs stays null, LogSizeInMb returns 0 and the log commands are not
            // registered.
            if (this._logger is ILogInfo)
            {
                this._pathToLogs = (this._logger as ILogInfo).GetPathToLogs();
            }

            // Loaded before the two flags it controls. If the stored value is true, its setter
            // forces both flags off, but the two loads that follow then assign their stored
            // values.
            DisableAutocalculationDialog = _settingsService.GetSetting<bool>(SettingsNames.DisableAutocalculationDialog);
            WatchForChanges(() => DisableAutocalculationDialog, value =>
                                                                 {
                                                                     _settingsService.SaveSetting(SettingsNames.DisableAutocalculationDialog, value);
                                                                 });

            EnableAutocalculation = _settingsService.GetSetting<bool>(SettingsNames.CalcModule);
            WatchForChanges(() => EnableAutocalculation, value =>
            {
                _settingsService.SaveSetting(SettingsNames.CalcModule, value);
            });

            EnableGroupSections = _settingsService.GetSetting<bool>(SettingsNames.GroupSection);
            WatchForChanges(() => EnableGroupSections, value =>
                                                           {
                                                               _settingsService.SaveSetting(SettingsNames.GroupSection, value);
                                                           });

            // Runs last so that the log commands see the _pathToLogs value set above.
            this.ConfigureCommands();
        }

        #endregion
    }
}
