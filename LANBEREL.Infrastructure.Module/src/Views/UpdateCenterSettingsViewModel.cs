/*
 * Lets the user edit update-centre settings: the primary and alternative server addresses, how
 * often and in which mode updates are checked, and four daily schedules for automatic updates.
 * SetupViewModel reads every value from the settings service and, for each one, gives
 * WatchForChanges a getter and a save action. The SaveChangedSettings command's CanExecute is then
 * used to ask whether anything is unsaved. Prism navigation and three aggregator events tie this
 * state to the surrounding settings screen. Those events let the screen ask for pending saves,
 * discard edits, or report that the user has left this page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.LogicLayer.Enums;
using LANBEREL.Resources;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// View model for the update-centre settings page. Its lifetime and navigation checks are
    /// handled through the Prism region interfaces, and its persistence through the base settings
    /// class.
    /// </summary>
    public class UpdateCenterSettingsViewModel : BaseSettingsViewModel, IUpdateCenterSettingsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        /// <summary>
        /// Source of every loaded value and target of every save action registered in
        /// SetupViewModel.
        /// </summary>
        private readonly IApplicationSettingsService _settingsService;
        /// <summary>
        /// Used to subscribe to and unsubscribe from the settings-screen events in OnNavigatedTo
        /// and IsNavigationFromHandler.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private string _updateServerHost;
        private int _updateServerPort;
        private string _updateServerAlternativeHost;
        private string _updateServerAlternativePort;
        private int _checkUpdatesInterval;
        /// <summary>
        /// Backing field for UpdatesMode; its setter also drives the dependent checkbox flags and
        /// the interval unit label.
        /// </summary>
        private UpdatesMode _updatesMode;
        private bool _confirmNotificationUpdateCenterOpened;
        private bool _autoCloseUpdateCenter;
        private bool _updateTaxFormsOnRequest;
        private bool _autoUpdateOnStartup;
        /// <summary>
        /// Filled once in SetupViewModel with a materialised list of mode/display-text pairs for
        /// binding.
        /// </summary>
        private IEnumerable<KeyValuePair<UpdatesMode, string>> _updatesModeSource;
        /// <summary>
        /// Text shown as the unit of CheckUpdatesInterval; set from one of the two constants below
        /// depending on the mode.
        /// </summary>
        private string _updateEvery;
        private bool _IsConfirmNotificationCheckBoxEnabled;
        private bool _isAutoCloseUpdateCheckBoxEnabled;
        private bool _isUpdateTaxFormsCheckBoxEnabled;
        private bool _isCheckUpdatesIntervalEnabled;
        private bool _useAutoUpdateKladr;
        private string _updateKladrHour;
        private string _updateKladrMinute;
        private IEnumerable<DayOfWeek> _updateKladrDays;
        private bool _useAutoUpdateDictionaries;
        private string _updateDictionariesHour;
        private string _updateDictionariesMinute;
        private IEnumerable<DayOfWeek> _updateDictionariesDays;
        /// <summary>
        /// Unit labels for the interval: the first is used in Check mode (days), the second in Auto
        /// mode (hours).
        /// </summary>
        const string updateEverySomeDay = "дней";
        const string updateEverySomeHours = "часов";
        /// <summary>
        /// Set once the two long-lived event handlers are subscribed, so repeated OnNavigatedTo
        /// calls do not add them again; cleared in IsNavigationFromHandler.
        /// </summary>
        private bool _isSubscribed;
        private bool _useAutoUpdateTaxTemplates;
        private string _updateTaxTemplatesHour;
        private string _updateTaxTemplatesMinute;
        private IEnumerable<DayOfWeek> _taxTemplatesUpdateDays;
        private bool _useAutoUpdateFsgsForms;
        private string _updateFsgsFormsHour;
        private string _updateFsgsFormsMinute;
        private IEnumerable<DayOfWeek> _fsgsFormsUpdateDays;
        private bool _useAutoUpdateConnectionsSettings;
        private string _updateConnectionsSettingsHour;
        private string _updateConnectionsSettingsMinute;
        private IEnumerable<DayOfWeek> _connectionsSettingsUpdateDays;
        
        /// <summary>
        /// Both services are stored before SetupViewModel runs, because every property load and
        /// save action inside it uses _settingsService.
        /// </summary>
        public UpdateCenterSettingsViewModel(IApplicationSettingsService settingsService, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;
            // Created before setup so ConfirmNavigationRequest always has a dialog request to
            // raise.
            ConfirmDialog = new  UserDialogRequest();
        
            // Loads every stored value and registers the change watchers; the properties hold
            // persisted state from construction onward.
            SetupViewModel();
        }

        #region Обработка закрытия и переключения между настройками

       /// <summary>
       /// Returning false tells the Prism region to remove this instance when the user navigates
       /// away. A later visit therefore gets a fresh view model with values reloaded from storage.
       /// </summary>
       public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

       /// <summary>
       /// Called by Prism before leaving this page. With no unsaved changes, navigation continues
       /// at once. With unsaved changes, a three-choice dialog is raised and navigation waits until
       /// one of the choices invokes the callback.
       /// </summary>
       public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Copies the command into a local so the dialog lambdas below capture and execute the
            // same instance.
            var IsChangeSettings = SaveChangedSettings;

            // CanExecute on the save command serves as the check for unsaved edits; it is called
            // with a null parameter.
            if (IsChangeSettings.CanExecute(null))
            {

                // First choice: continues navigation without saving, so pending edits are left
                // unsaved.
                var commandOk = CommandInfo.GetInfo("utility:CancelCommand", () => continuationCallback(true));

                // Second choice: returns without calling continuationCallback, so navigation does
                // not proceed and the user stays on the page.
                var commandNo = CommandInfo.GetInfo("utility:CloseCommand", () =>
                {
                    return;
                });

                // Third choice: saves the pending changes first, then lets navigation continue.
                var commandCancel = CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    IsChangeSettings.Execute(null);
                    continuationCallback(true);
                });

                // The commands are passed in the order continue-without-saving, stay,
                // save-and-continue; the dialog decides how they are presented.
                ConfirmDialog.Raise(commandOk, commandNo, commandCancel);
            }
            else
            {
                // Nothing to save, so the page is left without any prompt.
                continuationCallback(true);
            }
        }

       /// <summary>
       /// Always true, so Prism reuses an existing instance of this view model when navigating to
       /// this page, if one is still in the region.
       /// </summary>
       public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

       /// <summary>
       /// Intentionally empty; cleanup happens in IsNavigationFromHandler when the screen publishes
       /// its navigated-from event.
       /// </summary>
       public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            
        }

        /// <summary>
        /// Prism calls this on each arrival at the page. It wires up the handlers that let the
        /// surrounding screen query, save or discard this page's changes.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Guarded by _isSubscribed, so arriving twice without leaving does not register
            // HandleChangedSettings or DiscardChangesHandler a second time.
            if (!_isSubscribed)
            {
                _eventAggregator.GetEvent<IsUpdateSettingsChangedEvent>().Subscribe(HandleChangedSettings);
                _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
                _isSubscribed = true;
            }
            // This subscription sits outside the guard and runs on every arrival;
            // IsNavigationFromHandler removes it again.
            _eventAggregator.GetEvent<IsNavigatedFromUpdateSettingsEvent>().Subscribe(IsNavigationFromHandler);
             
        }
      
        #endregion

        #region Params
    
        /// <summary>
        /// Like the other simple settings, the setter skips equal values. A value change raises
        /// PropertyChanged, which WatchForChanges observes through the getter lambda.
        /// </summary>
        public string UpdateServerHost
        {
            get { return _updateServerHost; }
            set
            {
                if (_updateServerHost == value)
                    return;

                _updateServerHost = value;
                RaisePropertyChanged(() => UpdateServerHost);
            }
        }

        /// <summary>
        /// Stored as an int, while the alternative port below is stored and edited as a string.
        /// </summary>
        public int UpdateServerPort
        {
            get { return _updateServerPort; }
            set
            {
                if (_updateServerPort == value)
                    return;

                _updateServerPort = value;
                RaisePropertyChanged(() => UpdateServerPort);
            }
        }

        public string UpdateServerAlternativeHost
        {
            get { return _updateServerAlternativeHost; }
            set
            {
                if (_updateServerAlternativeHost == value)
                    return;

                _updateServerAlternativeHost = value;
                RaisePropertyChanged(() => UpdateServerAlternativeHost);
            }
        }

        /// <summary>
        /// Loaded and saved as a string setting, unlike UpdateServerPort.
        /// </summary>
        public string UpdateServerAlternativePort
        {
            get { return _updateServerAlternativePort; }
            set
            {
                if (_updateServerAlternativePort == value)
                    return;

                _updateServerAlternativePort = value;
                RaisePropertyChanged(() => UpdateServerAlternativePort);
            }
        }

        /// <summary>
        /// Raised by ConfirmNavigationRequest with three commands when the user leaves the page
        /// with unsaved changes.
        /// </summary>
        public UserDialogRequest ConfirmDialog { get; private set; }

        /// <summary>
        /// No equality check, so assigning the same label still raises PropertyChanged.
        /// </summary>
        public string UpdateEvery
        {
            get { return _updateEvery; }
            set
            {
                _updateEvery = value;
                RaisePropertyChanged(() => UpdateEvery);
            }
        }

        /// <summary>
        /// Number of units between checks; UpdateEvery supplies the unit text (hours in Auto, days
        /// in Check). It is enabled in the UI only through IsCheckUpdatesIntervalEnabled.
        /// </summary>
        public int CheckUpdatesInterval
        {
            get { return _checkUpdatesInterval; }
            set
            {
                if (_checkUpdatesInterval == value)
                    return;

                _checkUpdatesInterval = value;
                RaisePropertyChanged(() => CheckUpdatesInterval);
            }
        }

        /// <summary>
        /// The enabled flags below have private setters and are changed only by the UpdatesMode
        /// setter and SetupViewModel, so the mode decides which options the user may edit.
        /// </summary>
        public bool IsConfirmNotificationCheckBoxEnabled
        {
            get { return _IsConfirmNotificationCheckBoxEnabled; }

            private set
            {
                _IsConfirmNotificationCheckBoxEnabled = value;
                RaisePropertyChanged(() => IsConfirmNotificationCheckBoxEnabled);
            }
        }

        public bool IsAutoCloseUpdateCheckBoxEnabled
        {
            get { return _isAutoCloseUpdateCheckBoxEnabled; }
            private set
            {
                _isAutoCloseUpdateCheckBoxEnabled = value;
                RaisePropertyChanged(() => IsAutoCloseUpdateCheckBoxEnabled);
            }
        }
        public bool IsUpdateTaxFormsCheckBoxEnabled
        {
            get { return _isUpdateTaxFormsCheckBoxEnabled; }
            private set
            {
                _isUpdateTaxFormsCheckBoxEnabled = value;
                RaisePropertyChanged(() => IsUpdateTaxFormsCheckBoxEnabled);
            }
        }

        public bool IsCheckUpdatesIntervalEnabled
        {
            get { return _isCheckUpdatesIntervalEnabled; }
            private set
            {
                _isCheckUpdatesIntervalEnabled = value;
                RaisePropertyChanged(() => IsCheckUpdatesIntervalEnabled); 
            }
        }

        /// <summary>
        /// Changing the mode also resets dependent settings and UI enablement. For example,
        /// switching to Auto clears both confirmation options, forces UpdateTaxFormsOnRequest to
        /// true and locks those three checkboxes. It also enables the interval and labels it in
        /// hours.
        /// </summary>
        public UpdatesMode UpdatesMode
        {
            get { return _updatesMode; }
            set
            {
                // The early return also skips the switch, so re-selecting the current mode resets
                // nothing.
                if (_updatesMode == value)
                    return;

                _updatesMode = value;
                // The field is assigned before the switch, so property-changed handlers fired by
                // the dependent assignments already see the new mode.
                switch (value)
                {
                    // Auto: the two notification options are forced off and tax-form updating
                    // forced on, then all three checkboxes are disabled so they stay that way.
                    case UpdatesMode.Auto:
                        ConfirmNotificationUpdateCenterOpened = false;
                        AutoCloseUpdateCenter = false;
                        UpdateTaxFormsOnRequest = true;
                        IsConfirmNotificationCheckBoxEnabled = false;
                        IsAutoCloseUpdateCheckBoxEnabled = false;
                        IsUpdateTaxFormsCheckBoxEnabled = false;
                        IsCheckUpdatesIntervalEnabled = true;
                        UpdateEvery = updateEverySomeHours;
                        break;
                    // Manual: the notification options are forced off and disabled, tax-form
                    // updating stays user-editable with its current value, and the interval is
                    // disabled. UpdateEvery is left unchanged.
                    case UpdatesMode.Manual:
                        ConfirmNotificationUpdateCenterOpened = false;
                        AutoCloseUpdateCenter = false;
                        IsUpdateTaxFormsCheckBoxEnabled = true;
                        IsConfirmNotificationCheckBoxEnabled = false;
                        IsAutoCloseUpdateCheckBoxEnabled = false;
                        IsCheckUpdatesIntervalEnabled = false;
                        break;
                    // Check: no values are forced; the three checkboxes and the interval become
                    // editable, and the interval is counted in days.
                    case UpdatesMode.Check:
                        IsConfirmNotificationCheckBoxEnabled = true;
                        IsAutoCloseUpdateCheckBoxEnabled = true;
                        IsUpdateTaxFormsCheckBoxEnabled = true;
                        IsCheckUpdatesIntervalEnabled = true;
                        UpdateEvery = updateEverySomeDay;
                        break;
                }

                // Raised last so listeners see the mode change only after the dependent values and
                // flags are already consistent.
                RaisePropertyChanged(() => UpdatesMode);
            }
        }

        /// <summary>
        /// Read-only; holds one pair per UpdatesMode value, in the enum's declared order, for a
        /// picker to bind to.
        /// </summary>
        public IEnumerable<KeyValuePair<UpdatesMode, string>> UpdatesModeSource
        {
            get { return _updatesModeSource; }
        }

        public bool ConfirmNotificationUpdateCenterOpened
        {
            get { return _confirmNotificationUpdateCenterOpened; }
            set
            {
                if (_confirmNotificationUpdateCenterOpened == value)
                    return;

                _confirmNotificationUpdateCenterOpened = value;
                RaisePropertyChanged(() => ConfirmNotificationUpdateCenterOpened);
            }
        }

        public bool AutoCloseUpdateCenter
        {
            get { return _autoCloseUpdateCenter; }
            set
            {
                if (_autoCloseUpdateCenter == value)
                    return;

                _autoCloseUpdateCenter = value;
                RaisePropertyChanged(() => AutoCloseUpdateCenter);
            }
        }

        public bool UpdateTaxFormsOnRequest
        {
            get { return _updateTaxFormsOnRequest; }
            set
            {
                if (_updateTaxFormsOnRequest == value)
                    return;

                _updateTaxFormsOnRequest = value;
                RaisePropertyChanged(() => UpdateTaxFormsOnRequest);
            }
        }

        /// <summary>
        /// Follows the same pattern as the other boolean settings: the equality check, then
        /// PropertyChanged for the watcher registered in SetupViewModel.
        /// </summary>
        public bool AutoUpdateOnStartup
        {
            get { return _autoUpdateOnStartup; }
            set
            {
                if (_autoUpdateOnStartup == value)
                    return;

                _autoUpdateOnStartup = value;
                RaisePropertyChanged(() => AutoUpdateOnStartup);
            }
        }
   
       /// <summary>
       /// These four schedule objects are created in SetupViewModel. Each holds an on/off flag,
       /// hour and minute text, and seven day flags, each watched separately.
       /// </summary>
       public IAutoUpdateSettings AutoUpdateDictionariesSettings { get; private set; }    
       public IAutoUpdateSettings AutoUpdateTaxTemplatesSettings { get; private set; }       
       public IAutoUpdateSettings AutoUpdateFsgsFormsSettings { get; private set; }       
       public IAutoUpdateSettings AutoUpdateConnectionsSettings { get; private set; }

        #endregion
        #region SetupViewModel

        /// <summary>
        /// For each setting, the value is loaded before its watcher is registered, so the initial
        /// assignment does not count as a user change. Each save lambda writes back under the same
        /// key it was read from.
        /// </summary>
        private void SetupViewModel()
        {

            // A typical pair: read the stored value through the setter, then register a getter
            // plus a save action with the base class.
            UpdateServerHost = _settingsService.GetSetting<string>("inf:UpdateServerHost");
            WatchForChanges(() => UpdateServerHost, value => _settingsService.SaveSetting("inf:UpdateServerHost", value));

            UpdateServerPort = _settingsService.GetSetting<int>("inf:UpdateServerPort");
            WatchForChanges(() => UpdateServerPort, value => _settingsService.SaveSetting("inf:UpdateServerPort", value));
            
            UpdateServerAlternativeHost = _settingsService.GetSetting<string>("inf:UpdateServerAlternativeHost");
            WatchForChanges(() => UpdateServerAlternativeHost,
                value => _settingsService.SaveSetting("inf:UpdateServerAlternativeHost", value));
            
            UpdateServerAlternativePort = _settingsService.GetSetting<string>("inf:UpdateServerAlternativePort");
            WatchForChanges(() => UpdateServerAlternativePort,
                value => _settingsService.SaveSetting("inf:UpdateServerAlternativePort", value));

            // Hour and minute are stored as ints but edited as strings, so they are converted with
            // ToString on load and parsed again on save.
            AutoUpdateDictionariesSettings = new AutoUpdateSettings
            {
                IsUsed = _settingsService.GetSetting<bool>("inf:UseAutoUpdateDictionaries"),
                Hour = _settingsService.GetSetting<int>("inf:UpdateDictionariesHour").ToString(),
                Minute = _settingsService.GetSetting<int>("inf:UpdateDictionariesMinute").ToString(),
            };
            // Day flags are set from the stored list after construction; their watchers are
            // registered afterwards, so this initial fill saves nothing.
            AutoUpdateDictionariesSettings.FillDays(_settingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:DictionariesUpdateDays"));
            WatchForChanges(() => AutoUpdateDictionariesSettings.IsUsed,
                value => _settingsService.SaveSetting("inf:UseAutoUpdateDictionaries", value));
            // Invalid hour text is not saved; instead the stored hour is written back into the
            // field. For example "7" saves 7, while "25" or "ab" restores the last stored hour.
            // The check has only an upper bound of 23.
            WatchForChanges(() => AutoUpdateDictionariesSettings.Hour,
                value =>
                {
                    int checkValue;
                    // TryParse must succeed before the range check runs; checkValue is the parsed
                    // number that is saved, not the raw text.
                    if (int.TryParse(value, out checkValue) && checkValue <= 23)
                        _settingsService.SaveSetting("inf:UpdateDictionariesHour", checkValue);
                    else
                        AutoUpdateDictionariesSettings.Hour =
                            _settingsService.GetSetting<int>("inf:UpdateDictionariesHour").ToString();
                });
            // Same rule as the hour, with an upper bound of 59: "30" saves 30, "60" restores the
            // stored minute.
            WatchForChanges(() => AutoUpdateDictionariesSettings.Minute,
                value =>
                {
                    int checkValue;
                    // A failed parse leaves checkValue at 0, but the && short-circuits, so that 0
                    // is never saved.
                    if (int.TryParse(value, out checkValue) && checkValue <= 59)
                        _settingsService.SaveSetting("inf:UpdateDictionariesMinute", checkValue);
                    else
                        AutoUpdateDictionariesSettings.Minute =
                            _settingsService.GetSetting<int>("inf:UpdateDictionariesMinute").ToString();
                });
            // Each of the seven day flags has its own watcher, but every one saves the whole set
            // from GetDays() under one key. Toggling any single day rewrites the full list.
            WatchForChanges(() => AutoUpdateDictionariesSettings.Friday,
                value => _settingsService.SaveSetting("inf:DictionariesUpdateDays", AutoUpdateDictionariesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateDictionariesSettings.Monday,
                value => _settingsService.SaveSetting("inf:DictionariesUpdateDays", AutoUpdateDictionariesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateDictionariesSettings.Saturday,
                value => _settingsService.SaveSetting("inf:DictionariesUpdateDays", AutoUpdateDictionariesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateDictionariesSettings.Sunday,
                value => _settingsService.SaveSetting("inf:DictionariesUpdateDays", AutoUpdateDictionariesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateDictionariesSettings.Thursday,
                value => _settingsService.SaveSetting("inf:DictionariesUpdateDays", AutoUpdateDictionariesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateDictionariesSettings.Tuesday,
                value => _settingsService.SaveSetting("inf:DictionariesUpdateDays", AutoUpdateDictionariesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateDictionariesSettings.Wednesday,
                value => _settingsService.SaveSetting("inf:DictionariesUpdateDays", AutoUpdateDictionariesSettings.GetDays()));
            
            // Tax-template schedule: same load, validation and day-saving pattern as the
            // dictionaries schedule, with its own setting keys.
            AutoUpdateTaxTemplatesSettings = new AutoUpdateSettings
            {
                IsUsed = _settingsService.GetSetting<bool>("inf:UseAutoUpdateTaxTemplates"),
                Hour = _settingsService.GetSetting<int>("inf:UpdateTaxTemplatesHour").ToString(),
                Minute = _settingsService.GetSetting<int>("inf:UpdateTaxTemplatesMinute").ToString(),
            };
            AutoUpdateTaxTemplatesSettings.FillDays(_settingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:TaxTemplatesUpdateDays"));
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.IsUsed,
                value => _settingsService.SaveSetting("inf:UseAutoUpdateTaxTemplates", value));
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.Hour,
                value =>
                {
                    int checkValue;
                    if (int.TryParse(value, out checkValue) && checkValue <= 23)
                        _settingsService.SaveSetting("inf:UpdateTaxTemplatesHour", checkValue);
                    else
                        AutoUpdateTaxTemplatesSettings.Hour =
                            _settingsService.GetSetting<int>("inf:UpdateTaxTemplatesHour").ToString();
                });
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.Minute,
                value =>
                {
                    int checkValue;
                    if (int.TryParse(value, out checkValue) && checkValue <= 59)
                        _settingsService.SaveSetting("inf:UpdateTaxTemplatesMinute", checkValue);
                    else
                        AutoUpdateTaxTemplatesSettings.Minute =
                            _settingsService.GetSetting<int>("inf:UpdateTaxTemplatesMinute").ToString();
                });
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.Friday,
                value => _settingsService.SaveSetting("inf:TaxTemplatesUpdateDays", AutoUpdateTaxTemplatesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.Monday,
                value => _settingsService.SaveSetting("inf:TaxTemplatesUpdateDays", AutoUpdateTaxTemplatesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.Saturday,
                value => _settingsService.SaveSetting("inf:TaxTemplatesUpdateDays", AutoUpdateTaxTemplatesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.Sunday,
                value => _settingsService.SaveSetting("inf:TaxTemplatesUpdateDays", AutoUpdateTaxTemplatesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.Thursday,
                value => _settingsService.SaveSetting("inf:TaxTemplatesUpdateDays", AutoUpdateTaxTemplatesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.Tuesday,
                value => _settingsService.SaveSetting("inf:TaxTemplatesUpdateDays", AutoUpdateTaxTemplatesSettings.GetDays()));
            WatchForChanges(() => AutoUpdateTaxTemplatesSettings.Wednesday,
                value => _settingsService.SaveSetting("inf:TaxTemplatesUpdateDays", AutoUpdateTaxTemplatesSettings.GetDays()));

            // FSGS-forms schedule: same pattern, keyed by the FsgsForms settings.
            AutoUpdateFsgsFormsSettings = new AutoUpdateSettings
            {
                IsUsed = _settingsService.GetSetting<bool>("inf:UseAutoUpdateFsgsForms"),
                Hour = _settingsService.GetSetting<int>("inf:UpdateFsgsFormsHour").ToString(),
                Minute = _settingsService.GetSetting<int>("inf:UpdateFsgsFormsMinute").ToString(),
            };
            AutoUpdateFsgsFormsSettings.FillDays(_settingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:FsgsFormsUpdateDays"));
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.IsUsed,
                value => _settingsService.SaveSetting("inf:UseAutoUpdateFsgsForms", value));
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.Hour,
                value =>
                {
                    int checkValue;
                    if (int.TryParse(value, out checkValue) && checkValue <= 23)
                        _settingsService.SaveSetting("inf:UpdateFsgsFormsHour", checkValue);
                    else
                        AutoUpdateFsgsFormsSettings.Hour =
                            _settingsService.GetSetting<int>("inf:UpdateFsgsFormsHour").ToString();
                });
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.Minute,
                value =>
                {
                    int checkValue;
                    if (int.TryParse(value, out checkValue) && checkValue <= 59)
                        _settingsService.SaveSetting("inf:UpdateFsgsFormsMinute", checkValue);
                    else
                        AutoUpdateFsgsFormsSettings.Minute =
                            _settingsService.GetSetting<int>("inf:UpdateFsgsFormsMinute").ToString();
                });
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.Friday,
                value => _settingsService.SaveSetting("inf:FsgsFormsUpdateDays", AutoUpdateFsgsFormsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.Monday,
                value => _settingsService.SaveSetting("inf:FsgsFormsUpdateDays", AutoUpdateFsgsFormsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.Saturday,
                value => _settingsService.SaveSetting("inf:FsgsFormsUpdateDays", AutoUpdateFsgsFormsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.Sunday,
                value => _settingsService.SaveSetting("inf:FsgsFormsUpdateDays", AutoUpdateFsgsFormsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.Thursday,
                value => _settingsService.SaveSetting("inf:FsgsFormsUpdateDays", AutoUpdateFsgsFormsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.Tuesday,
                value => _settingsService.SaveSetting("inf:FsgsFormsUpdateDays", AutoUpdateFsgsFormsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateFsgsFormsSettings.Wednesday,
                value => _settingsService.SaveSetting("inf:FsgsFormsUpdateDays", AutoUpdateFsgsFormsSettings.GetDays()));
            
            // Connection-settings schedule: same pattern, keyed by the ConnectionsSettings
            // settings.
            AutoUpdateConnectionsSettings = new AutoUpdateSettings
            {
                IsUsed = _settingsService.GetSetting<bool>("inf:UseAutoUpdateConnectionsSettings"),
                Hour = _settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsHour").ToString(),
                Minute = _settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsMinute").ToString(),
            };
            AutoUpdateConnectionsSettings.FillDays(_settingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:ConnectionsSettingsUpdateDays"));
            WatchForChanges(() => AutoUpdateConnectionsSettings.IsUsed,
                value => _settingsService.SaveSetting("inf:UseAutoUpdateConnectionsSettings", value));
            WatchForChanges(() => AutoUpdateConnectionsSettings.Hour,
                value =>
                {
                    int checkValue;
                    if (int.TryParse(value, out checkValue) && checkValue <= 23)
                        _settingsService.SaveSetting("inf:UpdateConnectionsSettingsHour", checkValue);
                    else
                        AutoUpdateConnectionsSettings.Hour =
                            _settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsHour").ToString();
                });
            WatchForChanges(() => AutoUpdateConnectionsSettings.Minute,
                value =>
                {
                    int checkValue;
                    if (int.TryParse(value, out checkValue) && checkValue <= 59)
                        _settingsService.SaveSetting("inf:UpdateConnectionsSettingsMinute", checkValue);
                    else
                        AutoUpdateConnectionsSettings.Minute =
                            _settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsMinute").ToString();
                });
            WatchForChanges(() => AutoUpdateConnectionsSettings.Friday,
                value => _settingsService.SaveSetting("inf:ConnectionsSettingsUpdateDays", AutoUpdateConnectionsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateConnectionsSettings.Monday,
                value => _settingsService.SaveSetting("inf:ConnectionsSettingsUpdateDays", AutoUpdateConnectionsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateConnectionsSettings.Saturday,
                value => _settingsService.SaveSetting("inf:ConnectionsSettingsUpdateDays", AutoUpdateConnectionsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateConnectionsSettings.Sunday,
                value => _settingsService.SaveSetting("inf:ConnectionsSettingsUpdateDays", AutoUpdateConnectionsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateConnectionsSettings.Thursday,
                value => _settingsService.SaveSetting("inf:ConnectionsSettingsUpdateDays", AutoUpdateConnectionsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateConnectionsSettings.Tuesday,
                value => _settingsService.SaveSetting("inf:ConnectionsSettingsUpdateDays", AutoUpdateConnectionsSettings.GetDays()));
            WatchForChanges(() => AutoUpdateConnectionsSettings.Wednesday,
                value => _settingsService.SaveSetting("inf:ConnectionsSettingsUpdateDays", AutoUpdateConnectionsSettings.GetDays()));

            // Loaded before the mode, so the UpdatesMode setter below only changes the interval's
            // label and enablement, not its value.
            CheckUpdatesInterval = _settingsService.GetSetting<int>("inf:CheckUpdatesInterval");
            WatchForChanges(() => CheckUpdatesInterval, value => _settingsService.SaveSetting("inf:CheckUpdatesInterval", value));

            // Stored as an int and cast back; it is saved later as (int)value, so both sides use
            // the enum's numeric values.
            UpdatesMode = (UpdatesMode) _settingsService.GetSetting<int>("inf:UpdatesMode");
            // These checks repeat the label and interval flag from the setter. If the stored mode
            // equals the field's default, the setter returns early and its switch never runs.
            if (UpdatesMode == UpdatesMode.Auto)
            {
                UpdateEvery = updateEverySomeHours;
                IsCheckUpdatesIntervalEnabled = true;
            }

            if (UpdatesMode == UpdatesMode.Check)
            {
                UpdateEvery = updateEverySomeDay;
                IsCheckUpdatesIntervalEnabled = true;
            }

            // Manual needs only the interval disabled here; UpdateEvery keeps its previous text in
            // this case.
            if (UpdatesMode == UpdatesMode.Manual)
                IsCheckUpdatesIntervalEnabled = false;

            // Registered after the initial assignment, so loading the mode is not seen as a user
            // change.
            WatchForChanges(() => UpdatesMode, value => _settingsService.SaveSetting("inf:UpdatesMode", (int)value));
            // Each enum value is paired with the text from its StringValueAttribute. ToList runs
            // that lookup once, instead of on every enumeration by the binding.
            _updatesModeSource = Enum.GetValues(typeof(UpdatesMode))
                                     .Cast<UpdatesMode>()
                                     .Select(x => new KeyValuePair<UpdatesMode, string>(x, StringValueAttribute.GetStringValueFrom(x)))
                                     .ToList();

            // Loaded after UpdatesMode, so the stored value replaces anything the mode setter
            // forced during initial load. For example, with Auto loaded, this still restores the
            // persisted flag.
            ConfirmNotificationUpdateCenterOpened = _settingsService.GetSetting<bool>("inf:ConfirmNotificationUpdateCenterOpened");
            WatchForChanges(() => ConfirmNotificationUpdateCenterOpened, value => _settingsService.SaveSetting("inf:ConfirmNotificationUpdateCenterOpened", value));

            AutoCloseUpdateCenter = _settingsService.GetSetting<bool>("inf:AutoCloseUpdateCenter");
            WatchForChanges(() => AutoCloseUpdateCenter, value => _settingsService.SaveSetting("inf:AutoCloseUpdateCenter", value));

            UpdateTaxFormsOnRequest = _settingsService.GetSetting<bool>("inf:UpdateTaxFormsOnRequest");
            WatchForChanges(() => UpdateTaxFormsOnRequest, value => _settingsService.SaveSetting("inf:UpdateTaxFormsOnRequest", value));


            // AutoUpdateOnStartup does not depend on the mode and is loaded and watched like the
            // server settings.
            AutoUpdateOnStartup = _settingsService.GetSetting<bool>("inf:AutoUpdateOnStartup");
            WatchForChanges(() => AutoUpdateOnStartup, value => _settingsService.SaveSetting("inf:AutoUpdateOnStartup", value));
        }

        #endregion SetupViewModel

        #region Обработка событий


        /// <summary>
        /// обработчик, отвечающий за валидацию изменений
        /// </summary>
        private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
        {
            // Reuses the CanExecute check from ConfirmNavigationRequest. If nothing is pending,
            // the argument is left untouched, so this page adds no save action.
            var IsChangeSettings = SaveChangedSettings;
            if (IsChangeSettings.CanExecute(null))
            {
                // Tells the publisher that this page has unsaved changes, so the surrounding
                // screen can prompt or save.
                arg.HasSettingsChanges = true;
                // The save is deferred: it runs only if and when the publisher invokes the
                // collected actions, not during this handler.
                arg.SaveSettingsActions.Add(() =>
                {
                    IsChangeSettings.Execute(null);
                });

            }
        }

        /// <summary>
        /// обработчик, откатывающий все изменения
        /// </summary>
        private void DiscardChangesHandler(DiscardSettingsChangesEvent discardChangesHandler)
        {
            DiscardChanges();
        }

        /// <summary>
        /// обработчик для возврата в глобальные настройки
        /// </summary>
        private void IsNavigationFromHandler(bool value)
        {
            // All three subscriptions are removed, including the one added on every OnNavigatedTo,
            // so this instance stops reacting to the settings-screen events.
            _eventAggregator.GetEvent<IsUpdateSettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
            _eventAggregator.GetEvent<IsNavigatedFromUpdateSettingsEvent>().Unsubscribe(IsNavigationFromHandler);
             // Leaving back to the global settings drops any edits on this page that were not
             // saved.
             DiscardChanges();
                // Cleared so the next OnNavigatedTo subscribes the query and discard handlers
                // again.
                _isSubscribed = false;
        }
        #endregion
    }
}
