/*
 * Edits the fund module's signing, gateway and certificate settings. For each setting, the
 * constructor reads the value from the settings service under its key and registers, with
 * WatchForChanges, an action that saves it under the same key. The three certificate boxes are
 * built from stored thumbprints, and their thumbprints are watched the same way. The CanExecute of
 * SaveChangedSettings is used as the sign of pending changes: it decides whether leaving asks for
 * confirmation and whether the module reports changes. While the view is shown it subscribes to
 * the settings-area events, so it can report pending changes with a save action, discard edits,
 * and drop those subscriptions once the settings area is left.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Fund module settings: signing confirmations, the fund gateway address and the fund
    /// certificates. Each setting is saved when changed settings are saved.
    /// </summary>
    public class PribevioSettingsViewModel : BaseSettingsViewModel, IPribevioSettingsViewModel
    {
        private readonly IPribevioSettingsService _settingsService;
        private readonly IEventAggregator _eventAggregator;
        private bool _askConfirmationOnSigning;
        private bool _checkPribevioDepartmentCertOnSigning;
        private string _pribevioServerHost;
        private int _pribevioServerPort;
        private string _pribevioServerAlternativeHost;
        private int _pribevioServerAlternativePort;
        private string _pribevioServerEMail;
        /// <summary>
        /// Keeps OnNavigatedTo from subscribing the same handlers twice. HandleNavigationEvent
        /// resets it, so the next visit subscribes again.
        /// </summary>
        private bool _isSubscribed;

        public PribevioSettingsViewModel(IPribevioSettingsService settingsService, ICertificateBoxFactory certBoxFactory, IEventAggregator eventAggregator)
        {
            _settingsService = settingsService;
            _eventAggregator = eventAggregator;
            ConfirmDialog = new UserDialogRequest();

            // Each setting is assigned from storage before its watch is registered. The key passed
            // to GetSetting and to SaveSetting must be the same string, or edits would be written
            // to a key that is never read.
            AskConfirmationOnSigning = _settingsService.GetSetting<bool>("pribevio:AskConfirmationOnSigning");
            WatchForChanges(() => AskConfirmationOnSigning, value => _settingsService.SaveSetting("pribevio:AskConfirmationOnSigning", value));
            CheckPribevioDepartmentCertOnSigning = _settingsService.GetSetting<bool>("pribevio:CheckPribevioDepartmentCertOnSigning");
            WatchForChanges(() => CheckPribevioDepartmentCertOnSigning, value => _settingsService.SaveSetting("pribevio:CheckPribevioDepartmentCertOnSigning", value));
            PribevioServerHost = _settingsService.GetSetting<string>("pribevio:PribevioServerHost");
            WatchForChanges(() => PribevioServerHost, value => _settingsService.SaveSetting("pribevio:PribevioServerHost", value));
            PribevioServerPort = _settingsService.GetSetting<int>("pribevio:PribevioServerPort");
            WatchForChanges(() => PribevioServerPort, value => _settingsService.SaveSetting("pribevio:PribevioServerPort", value));
            PribevioServerAlternativeHost = _settingsService.GetSetting<string>("pribevio:PribevioServerAlternativeHost");
            WatchForChanges(() => PribevioServerAlternativeHost, value => _settingsService.SaveSetting("pribevio:PribevioServerAlternativeHost", value));
            PribevioServerAlternativePort = _settingsService.GetSetting<int>("pribevio:PribevioServerAlternativePort");
            WatchForChanges(() => PribevioServerAlternativePort, value => _settingsService.SaveSetting("pribevio:PribevioServerAlternativePort", value));
            PribevioServerEMail = _settingsService.GetSetting<string>("pribevio:PribevioServerEMail");
            WatchForChanges(() => PribevioServerEMail, value => _settingsService.SaveSetting("pribevio:PribevioServerEMail", value));

            PribevioServerCertificateBox = certBoxFactory.CreateCertificateBox(_settingsService.GetSetting<string>("pribevio:PribevioCertificate"), StoreType.Public);
            // A cleared certificate box saves an empty string instead of null.
            WatchForChanges(() => PribevioServerCertificateBox.CertificateThumbprint, value => _settingsService.SaveSetting("pribevio:PribevioCertificate", value ?? string.Empty));
            PribevioDepartamentCertificateBox = certBoxFactory.CreateCertificateBox(_settingsService.GetSetting<string>("pribevio:PribevioDepartamentCertificate"), StoreType.Public);
            WatchForChanges(() => PribevioDepartamentCertificateBox.CertificateThumbprint, value => _settingsService.SaveSetting("pribevio:PribevioDepartamentCertificate", value ?? string.Empty));
            // This key name differs from the property name. It must stay as it is for stored
            // thumbprints to be found.
            PribevioElnCertificateBox = certBoxFactory.CreateCertificateBox(_settingsService.GetSetting<string>("pribevio:PribevioElnServiceCertificateThumbprint"), StoreType.Public);
            WatchForChanges(() => PribevioElnCertificateBox.CertificateThumbprint, value => _settingsService.SaveSetting("pribevio:PribevioElnServiceCertificateThumbprint", value ?? string.Empty));
        }

        /// <summary>
        /// Raised by ConfirmNavigationRequest with three choices.
        /// </summary>
        public UserDialogRequest ConfirmDialog { get; private set; }

        public bool AskConfirmationOnSigning
        {
            get { return _askConfirmationOnSigning; }
            set { _askConfirmationOnSigning = value; RaisePropertyChanged(() => AskConfirmationOnSigning); }
        }

        public bool CheckPribevioDepartmentCertOnSigning
        {
            get { return _checkPribevioDepartmentCertOnSigning; }
            set { _checkPribevioDepartmentCertOnSigning = value; RaisePropertyChanged(() => CheckPribevioDepartmentCertOnSigning); }
        }

        public string PribevioServerHost
        {
            get { return _pribevioServerHost; }
            set { _pribevioServerHost = value; RaisePropertyChanged(() => PribevioServerHost); }
        }

        public int PribevioServerPort
        {
            get { return _pribevioServerPort; }
            set { _pribevioServerPort = value; RaisePropertyChanged(() => PribevioServerPort); }
        }

        public string PribevioServerAlternativeHost
        {
            get { return _pribevioServerAlternativeHost; }
            set { _pribevioServerAlternativeHost = value; RaisePropertyChanged(() => PribevioServerAlternativeHost); }
        }

        public int PribevioServerAlternativePort
        {
            get { return _pribevioServerAlternativePort; }
            set { _pribevioServerAlternativePort = value; RaisePropertyChanged(() => PribevioServerAlternativePort); }
        }

        public string PribevioServerEMail
        {
            get { return _pribevioServerEMail; }
            set { _pribevioServerEMail = value; RaisePropertyChanged(() => PribevioServerEMail); }
        }

        public ICertificateBoxViewModel PribevioDepartamentCertificateBox { get; private set; }

        public ICertificateBoxViewModel PribevioServerCertificateBox { get; private set; }

        public ICertificateBoxViewModel PribevioElnCertificateBox { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Leaving with unsaved changes asks whether to save them first.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // The save command's CanExecute decides whether to ask. When it is false, navigation
            // goes on at once.
            var save = SaveChangedSettings;
            if (save.CanExecute(null))
            {
                // Cancel leaves without saving. Close keeps the user here, because the callback is
                // never called. OK saves and then leaves.
                ConfirmDialog.Raise(
                    CommandInfo.GetInfo("utility:CancelCommand", () => continuationCallback(true)),
                    CommandInfo.GetInfo("utility:CloseCommand", () => { }),
                    CommandInfo.GetInfo("utility:OKCommand", () => { save.Execute(null); continuationCallback(true); }));
            }
            else
            {
                continuationCallback(true);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // True lets navigation to this view reuse this instance, so the loaded values and
            // pending edits stay.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (!_isSubscribed)
            {
                // Subscribing here rather than in the constructor ties the handlers to visits of
                // the settings area. HandleNavigationEvent removes them again.
                _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Subscribe(HandleChangedSettings);
                _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
                _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Subscribe(HandleNavigationEvent);
                _isSubscribed = true;
            }
        }

        /// <summary>
        /// Several modules may answer the same event argument. This handler only ever sets
        /// HasSettingsChanges to true and appends its save action to the shared list, so a true set
        /// by another module is never cleared.
        /// </summary>
        private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
        {
            if (SaveChangedSettings.CanExecute(null))
            {
                arg.HasSettingsChanges = true;
                arg.SaveSettingsActions.Add(() => SaveChangedSettings.Execute(null));
            }
        }

        /// <summary>
        /// The bool argument is not read. Any notice that the settings area was left removes all
        /// three subscriptions.
        /// </summary>
        private void HandleNavigationEvent(bool obj)
        {
            _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Unsubscribe(HandleNavigationEvent);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
            _isSubscribed = false;
        }

        private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            // Reverts edits through the base class; the event argument is not read.
            DiscardChanges();
        }
    }
}
