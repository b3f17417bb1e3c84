/*
 * Runs an update centre screen that checks for and installs updates in five groups: the
 * application, dictionaries, two sets of form templates, and connection data. Commands build
 * activity sets per group through the update request service. They hand each set to the shared
 * activity scheduler, with this view model as the progress report, and start it. The scheduler's
 * events then flow back: activity completions record per-request update counts in the group view
 * models, group completions turn those counts and the group's current state into a final state and
 * text, and the done event clears the scheduler and the busy flags. Protocol lines are appended
 * through the UI dispatcher, so each addition happens on the UI thread whichever thread reports
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Activities;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Infrastructure.Module.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Activities.Entities.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Colletions;

namespace LANBEREL.Infrastructure.Module.Views
{

    /// <summary>
    /// Acts as the report target that every Shedule call receives. Report calls from scheduled
    /// activities land either in the protocol list or in the Exception property.
    /// </summary>
    public class UpdateCenterUpdatesViewModel : WithCommandsViewModel, IUpdateCenterUpdatesViewModel, IShedulProgressReport
    {
        /// <summary>
        /// UI dispatcher assigned in SetupViewModel. AddMessage calls it directly, so no protocol
        /// line can be added before SetupViewModel has run.
        /// </summary>
        Dispatcher dispatcher;

        IApplicationSettingsService _settingsService;
        IUpdateRequestService _updateService;
        IRegionManager _regionManager;
        IHostContentFactory _hostFactory;
        protected readonly IInfrastructureViewFactory _viewFactory;
        IVariableResources _varRes;
        IEventAggregator _eventAggregator;
        IErrorsHandlerService _errorHandlerService;
        bool _isBusy;

        /// <summary>
        /// Shared scheduler that all commands schedule onto. Its four events drive every group
        /// state change, which is why its grouping rule is set in the constructor before any run.
        /// </summary>
        private IUpdateActivityScheduler _scheduler;

        /// <summary>
        /// Protocol lines shown to the user. They are cleared at the start of each run and joined
        /// line by line in CopyToClipboard.
        /// </summary>
        ObservableCollection<IStatusMessage<ProtocolMessageStatus>> _protocolMessages;
        /// <summary>
        /// Holds one view model per group name and is filled once in SetupViewModel. Commands and
        /// handlers index it directly, so every flag that GetGroups returns must have a key here or
        /// indexing throws.
        /// </summary>
        ObservableDictionary<UpdateActivityGroupName, IUpdateActivityGroupViewModel> _updateGroups;
        /// <summary>
        /// Backing field for Exception. Null means no error is pending.
        /// </summary>
        Exception _exception;

        /// <summary>
        /// Set when a stop is requested. Only CheckUpdatesDone clears it, once the scheduler
        /// reports its work done.
        /// </summary>
        bool _isInterupted;

        public UpdateCenterUpdatesViewModel(
            IApplicationSettingsService settingsService,
            IEventAggregator eventAggregator,
            IUpdateRequestService updateService,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            IInfrastructureViewFactory viewFactory,
            IVariableResources varRes,
            IUpdateActivityScheduler scheduler,
            IErrorsHandlerService errorHandlerService)
        {
            _errorHandlerService = errorHandlerService;
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;
            _updateService = updateService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _viewFactory = viewFactory;
            _varRes = varRes;
            _scheduler = scheduler;
            // Groups scheduled activities by their activity group, so the group started and
            // completed events carry an UpdateActivityGroupName that matches the keys of
            // _updateGroups; certificates, settings and connection parameters make the connection group.
            _scheduler.GroupActivitiesBy(s => s.Activity.Group == UpdateActivityGroupName.CertAndSettings
                || s.Activity.Group == UpdateActivityGroupName.ConnectionParams ? UpdateActivityGroupName.Connection : s.Activity.Group);
            // Dialog request raised by the ViewAppUpdateChanges command with a freshly created
            // host.
            AppUpdateChangesDialog = new CanCloseUserDialogRequestt();

            // SetupViewModel must run before ConfigureCommands. It creates the dispatcher, the
            // protocol list and the group dictionary that the commands and event handlers rely on.
            SetupViewModel();
            ConfigureCommands();
        }

        public bool KeepAlive
        {
            get { return true; }
        }

        /// <summary>
        /// Navigation away is never vetoed: the callback is invoked at once with true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);

        }

        /// <summary>
        /// Any navigation request may use this instance.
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

        }
        
        

        public CanCloseUserDialogRequestt AppUpdateChangesDialog { get; private set; }
        
        public string ProgrammName { get; private set; }
        /// <summary>
        /// Stays null when the product version is empty, because SetupViewModel assigns it only for
        /// a non-empty version.
        /// </summary>
        public string ProgrammVersion { get; private set; }
       

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            private set
            {
                // The guard skips the notification when the value does not change; IsInterupted
                // and Exception follow the same pattern.
                if (_isBusy == value)
                    return;

                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsInterupted
        {
            get
            {
                return _isInterupted;
            }
            private set
            {
                if (_isInterupted == value)
                    return;

                _isInterupted = value;
                RaisePropertyChanged(() => IsInterupted);
            }
        }

        Version _newAppVersion;
        /// <summary>
        /// Private, yet it still raises change notification. It is set from a GetAppUpdateInfo
        /// check result and read by ViewAppUpdateChanges. CheckAll, an Application check start and
        /// a successful Application update all clear it. Version overloads ==, so the guard
        /// compares values.
        /// </summary>
        Version NewAppVersion
        {
            get 
            {
                return _newAppVersion;
            }
            set
            {
                if (_newAppVersion == value)
                    return;

                _newAppVersion = value;
                RaisePropertyChanged(() => NewAppVersion);
            }
        }
        bool _hasAppUpdate;
        /// <summary>
        /// Unlike the guarded flags, HasAppUpdate and HasUpdates raise a notification on every set,
        /// even when the value does not change.
        /// </summary>
        public bool HasAppUpdate
        {
            get 
            {
                return _hasAppUpdate;
            }
            private set
            {
                _hasAppUpdate = value;
                RaisePropertyChanged(() => HasAppUpdate);
            }
        }

        public IEnumerable<IStatusMessage<ProtocolMessageStatus>> ProtocolMessages
        {
            get { return _protocolMessages; }
        }

        public IDictionary<UpdateActivityGroupName, IUpdateActivityGroupViewModel> UpdateGroups
        {
            get { return _updateGroups; }
        }

        /// <summary>
        /// Progress text from scheduled activities becomes an Info line in the protocol. The
        /// overload that takes a state drops the state, and ReportHeader also routes through here.
        /// </summary>
        public void ReportProgress(string progress)
        {
            AddMessage(new ProtocolMessage(progress, ProtocolMessageStatus.Info));
        }

        public void ReportProgress(string progress, ProgressReportState progressState)
        {
            ReportProgress(progress);
        }

        void AddMessage(IStatusMessage<ProtocolMessageStatus> message)
        {
            // Invoke waits for the UI thread, and Send is the highest dispatcher priority. The
            // line is therefore already in the collection when AddMessage returns.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() => _protocolMessages.Add(message)));
        }

        public void ReportProgress(int percentage)
        {
        }

        /// <summary>
        /// Errors are stored rather than thrown. The Exception setter raises notifications for both
        /// Exception and HasError.
        /// </summary>
        public void ReportError(Exception ex)
        {
            Exception = ex;
        }

        public void ReportError(string errorMessage)
        {
            // A plain message is wrapped in a new Exception, so HasError becomes true.
            Exception = new Exception(errorMessage);
        }

        public void ReportValidationError(string errorMessage)
        {

        }

        public void AddAdditionalInformation(string key, object value)
        {
        }

        public void ReportHeader(string headerText)
        {
            ReportProgress(headerText);
        }

        public bool HasError
        {
            // Derived from Exception, which is why the Exception setter also notifies HasError.
            get { return Exception.IsNotNull(); }
        }

        public Exception Exception
        {
            get { return _exception; }
            private set
            {
                if (_exception == value)
                    return;

                _exception = value;
                RaisePropertyChanged(() => Exception);
                RaisePropertyChanged(() => HasError);
            }
        }
        public void ClearError()
        {
            // Clearing goes through the setter, so HasError listeners learn that it is false
            // again.
            Exception = null;
        }

        bool _hasUpdates;
        public bool HasUpdates
        {
            get { return _hasUpdates; }
            private set
            {
                _hasUpdates = value;
                RaisePropertyChanged(() => HasUpdates);
            }
        }


        /// <summary>
        /// Creates the protocol list and the group dictionary and subscribes the four scheduler
        /// events. The three group commands are created once and shared by all five group view
        /// models; each command receives the group view model as its parameter, so one instance
        /// serves every group.
        /// </summary>
        void SetupViewModel()
        {
            dispatcher = UIThreadDispatcher.Instance;
            ProgrammName = _varRes.ProductName;

            string version = _varRes.ProductVersion;

            // An empty product version leaves ProgrammVersion unset instead of showing a label
            // with no number.
            if (!String.IsNullOrEmpty(version))
            {
                ProgrammVersion = String.Format("Установленная версия: {0}", version);
            }

            _protocolMessages = new ObservableCollection<IStatusMessage<ProtocolMessageStatus>>();

            // WorkDone ends a run, ActivityCompleted records per-request results, and the two
            // group events write header lines and final group states.
            _scheduler.WorkDone += CheckUpdatesDone;
            _scheduler.ActivityCompleted += UpdateActivityCompleted;
            _scheduler.ActivityGroupStarted += UpdateGroupStarted;
            _scheduler.ActivityGroupCompleted += _scheduler_ActivityGroupCompleted;

            _updateGroups = new ObservableDictionary<UpdateActivityGroupName, IUpdateActivityGroupViewModel>();

            // The command parameter is the group view model that raised it. HandleProcess reads
            // its Group and its Updates from it.
            var checkUpdatesCommand = new DelegateCommand<IUpdateActivityGroupViewModel>(x =>
                HandleProcess(x, UpdateMode.CheckOnly));

            var updateCommand = new DelegateCommand<IUpdateActivityGroupViewModel>(x =>
                HandleProcess(x, UpdateMode.Update));

            var stopCommand = new DelegateCommand<IUpdateActivityGroupViewModel>(x =>
                HandleStopProcess(x));

            _updateGroups.Add(UpdateActivityGroupName.Application, new UpdateActivityGroupViewModel(UpdateActivityGroupName.Application, checkUpdatesCommand, updateCommand, stopCommand));
            _updateGroups.Add(UpdateActivityGroupName.Dictionaries, new UpdateActivityGroupViewModel(UpdateActivityGroupName.Dictionaries, checkUpdatesCommand, updateCommand, stopCommand));
            _updateGroups.Add(UpdateActivityGroupName.FsgsUpdateForms, new UpdateActivityGroupViewModel(UpdateActivityGroupName.FsgsUpdateForms, checkUpdatesCommand, updateCommand, stopCommand));
            _updateGroups.Add(UpdateActivityGroupName.TaxUpdateTemplates, new UpdateActivityGroupViewModel(UpdateActivityGroupName.TaxUpdateTemplates, checkUpdatesCommand, updateCommand, stopCommand));
            _updateGroups.Add(UpdateActivityGroupName.Connection, new UpdateActivityGroupViewModel(UpdateActivityGroupName.Connection, checkUpdatesCommand, updateCommand, stopCommand));
        }

        private void HandleStopProcess(IUpdateActivityGroupViewModel x)
        {
            _scheduler.Stop(x.Group);
            x.UpdateState(ActivityGroupProcessigState.Interupting);
            // All over an empty sequence is true, so if no group reports IsBusy the whole run
            // counts as interrupted. Example: Application and Dictionaries are busy and the user
            // stops Application; Dictionaries is not Interupting yet, so IsInterupted stays false
            // until it is stopped too.
            if(_updateGroups.Where(g => g.Value.IsBusy).All(g => g.Value.State == ActivityGroupProcessigState.Interupting))
            {
                IsInterupted = true;
            }
            
        }

        /// <summary>
        /// Fills the base class's command table by name. Each command resets state before
        /// scheduling and then starts the scheduler.
        /// </summary>
        void ConfigureCommands()
        {
            _commands["CheckAll"] = new DelegateCommand(() =>
            {
                HasUpdates = false;
                // With the version cleared, ViewAppUpdateChanges does nothing until the new check
                // finds a version again.
                NewAppVersion = null;
                _protocolMessages.Clear();
                IsBusy = true;
                var groups = GetGroups();
                foreach (var item in groups.GetIndividualFlags())
                {
                    // Each group gets Checking before the scheduler starts. The group-completed
                    // handler reads that state to tell a check from an update, and
                    // UpdateGroupStarted reads it for the Application group.
                    _updateGroups[item].Reset();
                    _updateGroups[item].UpdateState(ActivityGroupProcessigState.Checking);
                }

                var requests = GetUpdateActivities(groups, UpdateMode.CheckOnly);

                // Passes this as the report target. Start runs what was scheduled, and
                // CheckUpdatesDone later clears the scheduler and the flags.
                _scheduler.Shedule(requests, this);
                _scheduler.Start();

            });

            _commands["CancelAll"] = new DelegateCommand(() =>
            {
                IsInterupted = true;
                // Stops the whole schedule. Busy groups move to Interupting here, and they get
                // Interupted once the scheduler reports their group as Halted.
                _scheduler.Stop();
                foreach (var kvp in _updateGroups.Where(x=> x.Value.IsBusy).Select(x=>x.Value))
                {
                    kvp.UpdateState(ActivityGroupProcessigState.Interupting);
                }
            });

            // Unlike the per-group update, this asks for every request of every group in Update
            // mode, not only those a check counted. NewAppVersion is kept, so the changes view
            // stays available during the update.
            _commands["UpdateAll"] = new DelegateCommand(() =>
            {
                HasUpdates = false;
                _protocolMessages.Clear();
                IsBusy = true;
                
                var groups = GetGroups();

                foreach (var item in groups.GetIndividualFlags())
                {
                    _updateGroups[item].Reset();
                    _updateGroups[item].UpdateState(ActivityGroupProcessigState.Updating);
                }

                var requests = GetUpdateActivities(groups, UpdateMode.Update);
                    
                _scheduler.Shedule(requests, this);
                _scheduler.Start();
            });

            _commands["CopyToClipboard"] = new DelegateCommand(() =>
            {
                // WPF clipboard access needs an STA thread, so the work is invoked on the UI
                // dispatcher through an action built by the error handler service. The last
                // delegate holds the work.
                UIThreadDispatcher.Instance.Invoke( _errorHandlerService.CreateAction<UpdateCenterUpdatesViewModel>(
                    this, "CopyToClipboard",
                    "Скопировать протокол в буфер обмена",
                    "Не удалось скопировать протокол",
                    () => { },
                    () =>
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (var item in _protocolMessages)
                        {
                            sb.AppendLine(item.ToString());
                        }
                        var updateProtocolText = sb.ToString();

                        // With an empty protocol the text is empty, and nothing is written to the
                        // clipboard.
                        if (!String.IsNullOrEmpty(updateProtocolText))
                        {
                            try
                            {
                                Clipboard.SetText(updateProtocolText);
                            }
                            catch (System.Runtime.InteropServices.ExternalException)
                            {
                                // буфер обмена занят другим процессом, пропускаем.
                            }
                        }
                    }));
            });

            _commands["ViewAppUpdateChanges"] = new DelegateCommand(() =>
                {
                    // Needs a version found by a check. Without one the command does nothing.
                    if (_newAppVersion == null)
                        return;
                    var host = _hostFactory.CreateHost();
                    AppUpdateChangesDialog.Raise(host);
                    // The changes list spans from the installed product version to the version the
                    // check found, passed as text.
                    var view = _viewFactory.GetChangesListView(_varRes.ProductVersion, _newAppVersion.ToString());
                    _regionManager.AddToRegion(host.RegionName, view);
                }); 
        }

        /// <summary>
        /// The flags are combined here and split back by GetIndividualFlags in CheckAll, UpdateAll
        /// and GetUpdateActivities. Each flag is a key in _updateGroups.
        /// </summary>
        UpdateActivityGroupName GetGroups()
        {
            return UpdateActivityGroupName.Application
                | UpdateActivityGroupName.TaxUpdateTemplates
                | UpdateActivityGroupName.FsgsUpdateForms
                | UpdateActivityGroupName.Connection
                | UpdateActivityGroupName.Dictionaries;
        }

        /// <summary>
        /// Writes a header line into the protocol when the scheduler starts a group. Group names
        /// without a dictionary entry are ignored. Because of the constructor's grouping rule,
        /// certificate, settings and connection-parameter activities start under Connection.
        /// </summary>
        private void UpdateGroupStarted(object sender, EventArgs<UpdateActivityGroupName> e)
        {
            if(_updateGroups.ContainsKey(e.Data))
                switch (e.Data)
                {
                    case UpdateActivityGroupName.Application:
                        
                        AddMessage(new ProtocolMessage("Программное обеспечение"));
                        // Only a check clears the version. During an update, the version from the
                        // preceding check is kept for the changes view.
                        if(_updateGroups[e.Data].State == ActivityGroupProcessigState.Checking )
                        {
                            NewAppVersion = null;
                        }
                        break;

                    case UpdateActivityGroupName.Connection:
                        AddMessage(new ProtocolMessage("Справочники"));
                        break;

                    case UpdateActivityGroupName.TaxUpdateTemplates:
                        AddMessage(new ProtocolMessage("Шаблоны форм ФНС"));
                        break;

                    case UpdateActivityGroupName.FsgsUpdateForms:
                        AddMessage(new ProtocolMessage("Шаблоны форм ФСГС"));
                        break;

                    case UpdateActivityGroupName.Dictionaries:
                        AddMessage(new ProtocolMessage("Параметры подключений"));
                        break;
                }
        }

        /// <summary>
        /// Sets each group's final text and state from the group result, combined with the state
        /// the run gave the group.
        /// </summary>
        void _scheduler_ActivityGroupCompleted(object sender, ActivityGroupEventArgs e)
        {
            if (_updateGroups.ContainsKey(e.GroupName))
            {
                if (e.Result == ActivityCompleteResult.Error)
                {
                    // The guard keeps a more specific text. A failed GetAppUpdateInfo has already
                    // set the Application group to Error with its own progress text, and this
                    // branch leaves that text in place.
                    if (_updateGroups[e.GroupName].State != ActivityGroupProcessigState.Error)
                    {
                        _updateGroups[e.GroupName].UpdateProgress("Ошибка");
                        _updateGroups[e.GroupName].UpdateState(ActivityGroupProcessigState.Error);
                    }
                }
                else if (e.Result == ActivityCompleteResult.Halted)
                {
                    // Reached after a stop, from either CancelAll or HandleStopProcess. The group
                    // leaves Interupting for its final Interupted state.
                    AddMessage(new ProtocolMessage("Прерывание операции выполнения...", ProtocolMessageStatus.Warning));
                    _updateGroups[e.GroupName].UpdateProgress("Прервано");
                    _updateGroups[e.GroupName].UpdateState(ActivityGroupProcessigState.Interupted);
                }
                else if (e.Result == ActivityCompleteResult.Success)
                {
                    // The state set before the run tells an update apart from a check.
                    if (_updateGroups[e.GroupName].State == ActivityGroupProcessigState.Updating)
                    {
                        _updateGroups[e.GroupName].UpdateProgress("Обновление завершено");
                        _updateGroups[e.GroupName].UpdateState(ActivityGroupProcessigState.Updated);
                        if (e.GroupName == UpdateActivityGroupName.Application)
                        {
                            // After a successful application update there is no pending version,
                            // so ViewAppUpdateChanges does nothing from now on.
                            NewAppVersion = null;
                        }
                    }
                    else
                    {
                        // A check has finished, and any positive count makes the group ready.
                        // Example: Connection Updates {Update: 2, PostServerSettings: 1} shows a
                        // total of 3.
                        if (_updateGroups[e.GroupName].Updates.Any(x => x.Value > 0))
                        {
                            // Application and TaxUpdateTemplates may already be ReadyToUpdate from
                            // the activity handler, with their own version or template text. That
                            // text is not overwritten.
                            if (_updateGroups[e.GroupName].State != ActivityGroupProcessigState.ReadyToUpdate)
                            {
                                _updateGroups[e.GroupName].UpdateProgress(String.Format("Обновлений: {0}", _updateGroups[e.GroupName].Updates.Sum(x => x.Value)));
                                _updateGroups[e.GroupName].UpdateState(ActivityGroupProcessigState.ReadyToUpdate);
                            }
                        }
                        else
                        {
                            // If every count is zero, or no count was recorded at all, there is
                            // nothing to install and the group is shown as Updated.
                            _updateGroups[e.GroupName].UpdateProgress("Обновления не обнаружены");
                            _updateGroups[e.GroupName].UpdateState(ActivityGroupProcessigState.Updated);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Records per-request results in the matching group's Updates dictionary. Those keys later
        /// become the request list of that group's update.
        /// </summary>
        private void UpdateActivityCompleted(object sender, ActivityCompletedEventArgs<IUpdateActivity> e)
        {
            if (e.Result == ActivityCompleteResult.Error && e.Error != null)
            {
                AddMessage(new ProtocolMessage(e.Error.Message, ProtocolMessageStatus.Error));
            }

            // Counts are stored only from check runs that did not fail and found something. A
            // Halted result still passes this test, whereas HasUpdates below needs Success.
            bool fillUpdatesCount = e.Result != ActivityCompleteResult.Error
                && e.Activity.UpdateMode == LANBEREL.Repository.Enums.UpdateMode.CheckOnly
                && e.Activity.UpdatesCount > 0;

            if (e.Result == ActivityCompleteResult.Success && e.Activity.UpdatesCount > 0 && e.Activity.UpdateMode == LANBEREL.Repository.Enums.UpdateMode.CheckOnly)
            {
                HasUpdates = true;
            }
            // The request name decides which group gets the count. Names not listed fall to the
            // default case and record nothing.
            switch (e.Activity.ByRequestName)
            {
                case UpdateRequestNames.ApplicationAudit:
                    break;
                case UpdateRequestNames.DownloadUpdateApp:
                    break;
                case UpdateRequestNames.GetAppUpdateInfo:

                    if (e.Result == ActivityCompleteResult.Error)
                    {
                        _updateGroups[UpdateActivityGroupName.Application].UpdateProgress("Ошибка обновления ПО");
                        _updateGroups[UpdateActivityGroupName.Application].UpdateState(ActivityGroupProcessigState.Error);
                    }
                    else
                    {
                        // The cast assumes every GetAppUpdateInfo activity implements
                        // IAppUpdateActivity; any other type throws InvalidCastException.
                        var updateActivity = (IAppUpdateActivity)e.Activity;

                        if (updateActivity.UpdateMode == UpdateMode.CheckOnly
                            && updateActivity.NeedUpdate)
                        {
                            NewAppVersion = updateActivity.UpdateInfo.Version;
                            HasAppUpdate = true;
                            // The count is stored under GetAppUpdateInfo, so a later per-group
                            // update requests that name again through HandleProcess.
                            _updateGroups[UpdateActivityGroupName.Application].Updates[e.Activity.ByRequestName] = e.Activity.UpdatesCount;
                            _updateGroups[UpdateActivityGroupName.Application].UpdateProgress(String.Format("Доступна версия: {0}", NewAppVersion));
                            _updateGroups[UpdateActivityGroupName.Application].UpdateState(ActivityGroupProcessigState.ReadyToUpdate);
                        }
                        else
                        {
                            // In update mode, or when no newer version is needed, HasAppUpdate
                            // becomes false.
                            HasAppUpdate = false;
                        }
                    }
                    break;
                case UpdateRequestNames.GetVersionDelta:
                    break;
                case UpdateRequestNames.Certificates:
                case UpdateRequestNames.TaxDepartments:
                case UpdateRequestNames.UpdatePostServer:
                case UpdateRequestNames.ConnectionParameters:
                case UpdateRequestNames.UpdatePfrDepartments:
                case UpdateRequestNames.PostServerSettings:
                case UpdateRequestNames.UpdatePribevioCertificate:
                case UpdateRequestNames.UpdateEdoConnectionsSettings:
                case UpdateRequestNames.UpdateSpecialOpeartorSettings:
                case UpdateRequestNames.TrustCertificatesCenters:
                case UpdateRequestNames.UpdateCertificatesFsrar:
                    if (fillUpdatesCount)
                    {
                        // Filed under the request that brings the activity, which the group's update asks again.
                        var request = e.Activity.ByRequestName == UpdateRequestNames.Certificates || e.Activity.ByRequestName == UpdateRequestNames.TaxDepartments ? UpdateRequestNames.Update
                            : e.Activity.ByRequestName == UpdateRequestNames.ConnectionParameters || e.Activity.ByRequestName == UpdateRequestNames.UpdatePfrDepartments ? UpdateRequestNames.PfrAbonents : e.Activity.ByRequestName;
                        int found;
                        _updateGroups[UpdateActivityGroupName.Connection].Updates.TryGetValue(request, out found);
                        // TryGetValue leaves found at 0 for a new key, so counts add up. Example:
                        // Certificates reports 2, then TaxDepartments reports 3, giving
                        // Updates[Update] = 5.
                        _updateGroups[UpdateActivityGroupName.Connection].Updates[request] = found + e.Activity.UpdatesCount;
                    }
                    break;

                case UpdateRequestNames.ТemplateZENDATRA01:
                case UpdateRequestNames.ТemplateZENDATRA02:
                case UpdateRequestNames.ТemplateZENDATRA03:
                case UpdateRequestNames.ТemplateZENDATRA04:
                case UpdateRequestNames.ТemplateZENDATRA05:

                case UpdateRequestNames.ТemplateZENDATRA06:
                case UpdateRequestNames.ТemplateZENDATRA07:
                case UpdateRequestNames.ТemplateZENDATRA08:
                case UpdateRequestNames.ТemplateZENDATRA09:
                case UpdateRequestNames.ТemplateZENDATRA10:

                case UpdateRequestNames.ТemplateZENDATRA11:
                case UpdateRequestNames.ТemplateZENDATRA12:
                case UpdateRequestNames.ТemplateZENDATRA13:
                case UpdateRequestNames.ТemplateZENDATRA14:
                case UpdateRequestNames.ТemplateZENDATRADictionaries:
                case UpdateRequestNames.ТemplateDictionaries:
                case UpdateRequestNames.Tnved:
                    if (fillUpdatesCount)
                    {
                        // The count is assigned rather than summed, so a second completion under
                        // the same name replaces it.
                        _updateGroups[UpdateActivityGroupName.Dictionaries].Updates[e.Activity.ByRequestName] = e.Activity.UpdatesCount;
                    }
                    break;
                case UpdateRequestNames.ТemplateZENDATRACommon:
                    if (fillUpdatesCount)
                    {
                        _updateGroups[UpdateActivityGroupName.TaxUpdateTemplates].Updates[e.Activity.ByRequestName] = e.Activity.UpdatesCount;
                        // Tax templates become ReadyToUpdate as soon as their count arrives,
                        // showing the template total. The group-completed handler then keeps this
                        // text because the state is already ReadyToUpdate.
                        _updateGroups[UpdateActivityGroupName.TaxUpdateTemplates].UpdateProgress(String.Format("Новых шаблонов: {0}", _updateGroups[UpdateActivityGroupName.TaxUpdateTemplates].Updates.Sum(x => x.Value)));
                        _updateGroups[UpdateActivityGroupName.TaxUpdateTemplates].UpdateState(ActivityGroupProcessigState.ReadyToUpdate);
                    }
                    break;

                case UpdateRequestNames.TemplateFTSCommon:
                    if (fillUpdatesCount)
                    {
                        // Only the count is stored here. The group-completed handler then sets the
                        // text and state from the sum.
                        _updateGroups[UpdateActivityGroupName.FsgsUpdateForms].Updates[e.Activity.ByRequestName] = e.Activity.UpdatesCount;
                    }
                    break;

                case UpdateRequestNames.ТemplateUserClassifierContent:
                    // Not gated by fillUpdatesCount: a successful check stores the count even when
                    // it is zero. The key is then present and HandleProcess requests it in an
                    // update, but a zero alone does not make the group ready.
                    if (e.Result == ActivityCompleteResult.Success)
                    {
                        switch (e.Activity.UpdateMode)
                        {
                            case LANBEREL.Repository.Enums.UpdateMode.CheckOnly:
                                _updateGroups[UpdateActivityGroupName.Dictionaries].Updates[e.Activity.ByRequestName] = e.Activity.UpdatesCount;
                                break;
                            case LANBEREL.Repository.Enums.UpdateMode.Update:
                                // A successful update publishes this event through the aggregator
                                // so other subscribers can react.
                                _eventAggregator.GetEvent<UpdateAnalysisCompaniesAvaibleEvent>().Publish(new UpdateAnalysisCompaniesAvaibleEventArg());
                                break;
                        }
                    }
                    else if (e.Result == ActivityCompleteResult.Error && e.Error != null)
                    {
                        AddMessage(new ProtocolMessage(e.Error.Message, ProtocolMessageStatus.Error));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles WorkDone after a full run or a stop. It clears the scheduler before the next
        /// command schedules onto it and drops the busy and interrupted flags.
        /// </summary>
        void CheckUpdatesDone(object sender, EventArgs e)
        {
            _scheduler.Clear();
            IsBusy = false;
            IsInterupted = false;

        }

        void HandleProcess(IUpdateActivityGroupViewModel groupViewModel, LANBEREL.Repository.Enums.UpdateMode mode)
        {
            IsBusy = true;
            // The protocol is cleared even when only one group runs, so lines from other groups'
            // earlier runs disappear.
            _protocolMessages.Clear();

            IEnumerable<IUpdateActivity> requestSet = Enumerable.Empty<IUpdateActivity>();

            if (mode == LANBEREL.Repository.Enums.UpdateMode.CheckOnly)
            {
                // A check schedules only this group's fixed request list, built the same way as in
                // CheckAll.
                requestSet = GetUpdateActivities(groupViewModel.Group, mode);
                groupViewModel.Reset();
                groupViewModel.UpdateState(ActivityGroupProcessigState.Checking);
            }
            else
            {
                // An update asks only for the request names that the last check recorded in this
                // group's Updates, including keys with a zero count. For Connection these are the
                // folded names, such as Update and PfrAbonents.
                var requests = _updateService.RequestSet(UpdateMode.Update);
                foreach (var update in groupViewModel.Updates)
                {
                    requests.Request(update.Key);
                }
                // Updates is read before Reset. The Updating state is set before the scheduler
                // starts, because the group-completed handler needs it to report the update
                // result.
                groupViewModel.Reset();
                groupViewModel.UpdateState(ActivityGroupProcessigState.Updating);
                requestSet = requests.Done();
            }

            _scheduler.Shedule(requestSet, this);
            _scheduler.Start();
        }

        /// <summary>
        /// Maps each group flag to its fixed list of request names on one request set for the given
        /// mode. Done turns the set into the activities the scheduler takes, and flags without a
        /// case add nothing.
        /// </summary>
        IEnumerable<IUpdateActivity> GetUpdateActivities(UpdateActivityGroupName groups, UpdateMode mode)
        {
            var requests = _updateService.RequestSet(mode);
            foreach (var item in groups.GetIndividualFlags())
            {
                switch (item)
                {
                    case UpdateActivityGroupName.Application:
                        requests = requests.Request(UpdateRequestNames.GetAppUpdateInfo);
                        break;
                    case UpdateActivityGroupName.Connection:
                        // Connection asks for Update and PfrAbonents rather than the certificate,
                        // tax department and connection-parameter names its activities report
                        // under. UpdateActivityCompleted folds those names back onto these two
                        // keys.
                        requests = requests
                            .Request(UpdateRequestNames.Update)
                            .Request(UpdateRequestNames.UpdatePostServer)
                            .Request(UpdateRequestNames.PfrAbonents)
                            .Request(UpdateRequestNames.PostServerSettings)
                            .Request(UpdateRequestNames.UpdatePribevioCertificate)
                            .Request(UpdateRequestNames.UpdateEdoConnectionsSettings)
                            .Request(UpdateRequestNames.UpdateSpecialOpeartorSettings)
                            .Request(UpdateRequestNames.TrustCertificatesCenters)
                            .Request(UpdateRequestNames.UpdateCertificatesFsrar);
                        break;
                    case UpdateActivityGroupName.Dictionaries:
                        // The Dictionaries list includes ТemplateUserClassifierContent, whose
                        // completion also publishes an event after a successful update.
                        requests = requests
                            .Request(UpdateRequestNames.ТemplateZENDATRADictionaries)
                            .Request(UpdateRequestNames.ТemplateUserClassifierContent)
                            .Request(UpdateRequestNames.ТemplateZENDATRA14)
                            .Request(UpdateRequestNames.ТemplateZENDATRA11)
                            .Request(UpdateRequestNames.ТemplateZENDATRA10)
                            .Request(UpdateRequestNames.ТemplateZENDATRA09)
                            .Request(UpdateRequestNames.ТemplateZENDATRA04)
                            .Request(UpdateRequestNames.ТemplateZENDATRA03)
                            .Request(UpdateRequestNames.ТemplateZENDATRA08)
                            .Request(UpdateRequestNames.ТemplateZENDATRA07)
                            .Request(UpdateRequestNames.ТemplateZENDATRA05)
                            .Request(UpdateRequestNames.ТemplateZENDATRA01)
                            .Request(UpdateRequestNames.ТemplateZENDATRA06)
                            .Request(UpdateRequestNames.ТemplateZENDATRA12);
                        break;
                    case UpdateActivityGroupName.FsgsUpdateForms:
                        requests = requests.Request(UpdateRequestNames.TemplateFTSCommon);
                        break;
                    case UpdateActivityGroupName.TaxUpdateTemplates:
                        requests = requests.Request(UpdateRequestNames.ТemplateZENDATRACommon);
                        break;
                    default:
                        break;
                }
            }

            // The activities are returned for the scheduler; the caller passes them to Shedule
            // together with this report target.
            return requests.Done();
        }
    }
}
