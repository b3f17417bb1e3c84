/*
 * Edits proxy settings. The constructor loads each proxy value from the application settings
 * service and registers it through WatchForChanges, with a callback that writes it back under the
 * same key. Pending edits are detected through the base SaveChangedSettings command. Its
 * CanExecute serves as the has-changes test both before leaving the page and when
 * IsSettingChangedEvent is published. While the page is shown, it also forwards
 * DiscardSettingsChangesEvent to DiscardChanges. Both subscriptions are made in OnNavigatedTo and
 * removed in OnNavigatedFrom.
 */
using System;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class NetSettingsViewModel : BaseSettingsViewModel, INetSettingsViewModel
    {

        #region fields
        private IApplicationSettingsService _settingsService;

        /// <summary>
        /// Backing fields for the bound proxy properties; each setter below writes here and
        /// notifies only on a real change.
        /// </summary>
        private ProxyUsageType _proxyUsage;
        private string _proxyServerHost;
        private int _proxyServerPort;
        private string _proxyServerLogin;
        private string _proxyServerPass;
        private IEventAggregator _eventAggregator; 
        #endregion

        #region ctor
        public NetSettingsViewModel(IApplicationSettingsService settingsService, IEventAggregator eventAggregator)
        {
            _settingsService = settingsService;
            _eventAggregator = eventAggregator;
            this.ConfirmDialog = new UserDialogRequest();
            // Runs after both services are stored, since SetupViewModel reads and watches every
            // setting through _settingsService.
            this.SetupViewModel();
        } 
        #endregion

        #region UI bindings

        public UserDialogRequest ConfirmDialog { get; private set; }

        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region INavigatable
        /// <summary>
        /// With pending changes a three-choice dialog decides; otherwise navigation continues at
        /// once. Cancel continues without saving. Close answers nothing, so the page stays. OK
        /// executes the save command and then continues.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // The command is captured once, so the OK action executes the same instance whose
            // CanExecute was checked.
            var IsChangeSettings = this.SaveChangedSettings;
            if (IsChangeSettings.CanExecute(null))
            {
                var cancel =
                    CommandInfo.GetInfo(
                        "utility:CancelCommand",
                        () => continuationCallback(true));
                var close =
                    CommandInfo.GetInfo(
                        "utility:CloseCommand",
                        () => { });
                var ok =
                    CommandInfo.GetInfo(
                        "utility:OKCommand",
                        () =>
                        {
                            IsChangeSettings.Execute(null);
                            continuationCallback(true);
                        });

                this.ConfirmDialog.Raise(
                    cancel, close, ok);
            }
            else
                continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Removes both handlers by the same method groups given to Subscribe, so they react
            // only while this page is shown.
            _eventAggregator.GetEvent<IsSettingChangedEvent>().Unsubscribe(IsSettingChangeHandler);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _eventAggregator.GetEvent<IsSettingChangedEvent>().Subscribe(IsSettingChangeHandler);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
        }
        #endregion

        #region ProxyUsageType ProxyUsage
        public ProxyUsageType ProxyUsage
        {
            get
            {
                return this._proxyUsage;
            }
            set
            {
                // Every setter returns early on an equal value, so assigning the same value raises
                // no PropertyChanged. For the string properties the comparison is by content.
                if (this._proxyUsage == value)
                    return;

                this._proxyUsage = value;
                this.RaisePropertyChanged(() => this.ProxyUsage);
            }
        }
        #endregion

        #region string ProxyServerHost
        public string ProxyServerHost
        {
            get
            {
                return this._proxyServerHost;
            }
            set
            {
                if (this._proxyServerHost == value)
                    return;

                this._proxyServerHost = value;
                this.RaisePropertyChanged(() => this.ProxyServerHost);
            }
        }
        #endregion

        #region int ProxyServerPort
        public int ProxyServerPort
        {
            get
            {
                return this._proxyServerPort;
            }
            set
            {
                if (this._proxyServerPort == value)
                    return;

                this._proxyServerPort = value;
                this.RaisePropertyChanged(() => this.ProxyServerPort);
            }
        }
        #endregion

        #region string ProxyServerLogin
        public string ProxyServerLogin
        {
            get
            {
                return this._proxyServerLogin;
            }
            set
            {
                if (this._proxyServerLogin == value)
                    return;

                this._proxyServerLogin = value;
                this.RaisePropertyChanged(() => this.ProxyServerLogin);
            }
        }
        #endregion

        #region string ProxyServerPass
        public string ProxyServerPass
        {
            get
            {
                return this._proxyServerPass;
            }
            set
            {
                if (this._proxyServerPass == value)
                    return;

                this._proxyServerPass = value;
                this.RaisePropertyChanged(() => this.ProxyServerPass);
            }
        }
        #endregion

        #region privates

        private void SetupViewModel()
        {
            #region ProxyUsage
            // The setting is stored as an Int32 and cast to the enum, and the watch callback casts
            // back before saving, so the stored form stays numeric. A stored number with no
            // matching member is still assigned as is.
            this.ProxyUsage = (ProxyUsageType)_settingsService.GetSetting<Int32>("inf:ProxyUsage");
            this.WatchForChanges(() => this.ProxyUsage, value =>
                {
                    _settingsService.SaveSetting("inf:ProxyUsage", (Int32)value);
                });
            #endregion

            #region ProxyServerHost
            // Each property is assigned from storage before WatchForChanges registers it, so the
            // initial load happens before any watch exists for that property.
            this.ProxyServerHost = _settingsService.GetSetting<String>("inf:ProxyServerHost");
            this.WatchForChanges(() => this.ProxyServerHost, value =>
                {
                    _settingsService.SaveSetting("inf:ProxyServerHost", value);
                });
            #endregion

            #region ProxyServerPort
            this.ProxyServerPort = _settingsService.GetSetting<Int32>("inf:ProxyServerPort");
            this.WatchForChanges(() => this.ProxyServerPort, value =>
            {
                    _settingsService.SaveSetting("inf:ProxyServerPort", value);
                });
            #endregion

            #region ProxyServerLogin
            this.ProxyServerLogin = _settingsService.GetSetting<String>("inf:ProxyServerLogin");
            this.WatchForChanges(() => this.ProxyServerLogin, value =>
                {
                    _settingsService.SaveSetting("inf:ProxyServerLogin", value);
                });
            #endregion

            #region ProxyServerPass
            this.ProxyServerPass = _settingsService.GetSetting<String>("inf:ProxyServerPass");
            // The password goes through the same settings service as the other values, under its
            // own key.
            this.WatchForChanges(() => this.ProxyServerPass, value =>
                {
                    _settingsService.SaveSetting("inf:ProxyServerPass", value);
                });
            #endregion            
        }

        #region IsSettingChanged event handling
        /// <summary>
        /// Reports this page to the IsSettingChangedEvent query. When the save command can execute,
        /// CommonPart is marked changed and a deferred action that executes that command is added,
        /// so the caller decides when saving happens.
        /// </summary>
        void IsSettingChangeHandler(IsSettingChangedEventArgs arg)
        {
            var saveCmd = this.SaveChangedSettings;
            if (saveCmd.CanExecute(null))
            {
                arg.ChangedPart.Add(SettingsPartsNames.CommonPart);
                arg.SaveSettingsActions.Add(() => saveCmd.Execute(null));
            }
        }
        #endregion

        #region DiscardSettingsChanges event handling
        /// <summary>
        /// The parameter type is the event class itself, and its value is not used; the handler
        /// only calls DiscardChanges.
        /// </summary>
        void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            this.DiscardChanges();
        }
        #endregion
        #endregion
    }
}
