/*
 * Loads the sync server host and port from the settings service at construction and registers each
 * with WatchForChanges, along with a lambda that writes it back under the key it was read from.
 * Between OnNavigatedTo and OnNavigatedFrom the view-model subscribes to two events. The
 * settings-changed event collects this section's name and save action. The discard event runs
 * DiscardChanges. On leaving the view, ConfirmNavigationRequest asks the user what to do whenever
 * the inherited SaveChangedSettings command can execute.
 */
using System;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// View-model for the SyncSettingsView.
    /// </summary>
    internal class SyncSettingsViewModel : BaseSettingsViewModel, ISyncSettingsViewModel
    {
        protected IEventAggregator _eventAggregator;
        protected IApplicationSettingsService _settingsService;
        protected ICertificateBoxFactory _certBoxFactory;
        protected int _syncServerPort;
        protected string _syncServerHost;

        public SyncSettingsViewModel(IEventAggregator eventAggregator,
            IApplicationSettingsService settingsService, ICertificateBoxFactory certBoxFactory)
        {
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;
            _certBoxFactory = certBoxFactory;
            SetupViewModel();
        }

        #region ISettingsViewModel members
        /// <summary>Gets the KeepAlive property.</summary>         
        public bool KeepAlive
        {
            get { return false; }            
        }

        public UserDialogRequest ConfirmDialog { get; private set; }

        public void ConfirmNavigationRequest(
            NavigationContext navigationContext,
            Action<bool> continuationCallback)
        {
            // Whether SaveChangedSettings can execute decides if the dialog is shown. When it
            // cannot, navigation goes ahead at once.
            var isChangeSettings = SaveChangedSettings;
            if (isChangeSettings.CanExecute(null))
            {
                // Cancel lets navigation continue without executing the save command.
                var cancel = CommandInfo.GetInfo(
                    "utility:CancelCommand", () => continuationCallback(true));

                // Close runs an empty action and never calls continuationCallback, so navigation
                // does not go ahead through this choice.
                var close = CommandInfo.GetInfo(
                    "utility:CloseCommand", () => { });

                // OK saves first, then continues, so the settings are written before the view is
                // left.
                var save = CommandInfo.GetInfo(
                    "utility:OKCommand", () =>
                    {
                        isChangeSettings.Execute(null);
                        continuationCallback(true);
                    });

                ConfirmDialog.Raise(new[] { cancel, close, save });
            }
            else
                continuationCallback(true);
        }

        /// <summary>Gets whether is the target navigation.</summary>        
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>Gets the OnNavigatedFrom method.</summary>        
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // These unsubscriptions mirror the subscriptions in OnNavigatedTo, so the view-model
            // stops answering both events once it is navigated away from.
            _eventAggregator.GetEvent<IsSettingChangedEvent>()
                            .Unsubscribe(IsSettingChangeHandler);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>()
                            .Unsubscribe(DiscardChangesHandler);
        }

        /// <summary> Gets the OnNavigatedTo method.</summary>    
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Subscribes again on each navigation to this view. OnNavigatedFrom removes the
            // handlers so they do not accumulate across visits.
            _eventAggregator.GetEvent<IsSettingChangedEvent>()
                            .Subscribe(IsSettingChangeHandler);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>()
                            .Subscribe(DiscardChangesHandler);
        }
        #endregion

        /// <summary>Gets or sets the SyncServerHost property.</summary>         
        public string SyncServerHost
        {
            get { return _syncServerHost; }
            set
            {
                _syncServerHost = value;
                RaisePropertyChanged(() => SyncServerHost);
            }
        }

        /// <summary>Gets or sets the SyncServerPort property.</summary>         
        public int SyncServerPort
        {
            get { return _syncServerPort; }
            set
            {
                _syncServerPort = value;
                RaisePropertyChanged(() => SyncServerPort);
            }
        }

        private void SetupViewModel()
        {            
            ConfirmDialog = new UserDialogRequest();

            // The property is assigned from the stored value before WatchForChanges is called for
            // it. The saver lambda uses the same "inf:SyncServerHost" key.
            SyncServerHost = _settingsService.GetSetting<string>("inf:SyncServerHost");
            WatchForChanges(() => SyncServerHost, value => 
                _settingsService.SaveSetting<string>("inf:SyncServerHost", value));

            // Same pattern as the host: the port is read as an int and saved back with the same
            // "inf:SyncServerPort" key.
            SyncServerPort = _settingsService.GetSetting<int>("inf:SyncServerPort");
            WatchForChanges(() => SyncServerPort, value => 
                _settingsService.SaveSetting<int>("inf:SyncServerPort", value));
        }

        /// <summary>
        /// Answers the settings-changed event by adding to the shared argument lists rather than
        /// saving directly. Nothing is added when the save command cannot execute.
        /// </summary>
        private void IsSettingChangeHandler(IsSettingChangedEventArgs arg)
        {
            var IsChangeSettings = SaveChangedSettings;
            if (IsChangeSettings.CanExecute(null))
            {
                // The section name and its save action are added together, so each entry in
                // ChangedPart has a matching action in SaveSettingsActions.
                arg.ChangedPart.Add(SettingsPartsNames.SyncPart);
                arg.SaveSettingsActions.Add(() => IsChangeSettings.Execute(null));
            }
        }

        /// <summary>
        /// Sends changed settings to initial data.
        /// </summary>
        private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            // DiscardChanges is inherited from BaseSettingsViewModel. The event argument is not
            // used.
            DiscardChanges();                        
        }
    }
}
