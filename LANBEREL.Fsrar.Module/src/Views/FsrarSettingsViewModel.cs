/*
 * Holds the module's two certificate thumbprint settings, which are edited through certificate
 * boxes, and ties their saving to Prism navigation. The constructor loads each thumbprint from the
 * settings repository and registers a watcher that passes new values to SaveSetting. Leaving the
 * page asks what to do with unsaved changes. While the page is shown, the view model answers the
 * module-settings-changed event with a save action. It drops its subscriptions when the modules
 * settings page is left.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Настройки модуля ФСРАР: сертификаты ФСРАР и удостоверяющего центра. Изменения сохраняются
    /// командой сохранения настроек или при уходе со страницы настроек модулей.
    /// </summary>
    internal class FsrarSettingsViewModel : BaseSettingsViewModel, IFsrarSettingsViewModel
    {
        private readonly IFsrarSettingsRepository _settings;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True while HandleChangedSettings is subscribed, so repeated visits don't add it twice;
        /// it is cleared when the subscriptions are dropped.
        /// </summary>
        private bool _isSubscribed;

        public FsrarSettingsViewModel(IFsrarSettingsRepository settings, ICertificateBoxFactory certBoxFactory, IEventAggregator eventAggregator)
        {
            _settings = settings;
            _eventAggregator = eventAggregator;
            ConfirmDialog = new UserDialogRequest();

            FsrarCertificateBox = certBoxFactory.CreateCertificateBox(_settings.GetSetting<string>(FsrarSettingsNames.FsrarCertificateThumbprint), StoreType.Public);
            // A cleared certificate is stored as an empty string, never as null.
            WatchForChanges(() => FsrarCertificateBox.CertificateThumbprint, value => _settings.SaveSetting(FsrarSettingsNames.FsrarCertificateThumbprint, value ?? string.Empty));

            AuthorityCertificateBox = certBoxFactory.CreateCertificateBox(_settings.GetSetting<string>(FsrarSettingsNames.AuthorityCertificateThumbprint), StoreType.Public);
            WatchForChanges(() => AuthorityCertificateBox.CertificateThumbprint, value => _settings.SaveSetting(FsrarSettingsNames.AuthorityCertificateThumbprint, value ?? string.Empty));
        }

        public ICertificateBoxViewModel FsrarCertificateBox { get; private set; }

        public ICertificateBoxViewModel AuthorityCertificateBox { get; private set; }

        public UserDialogRequest ConfirmDialog { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// With unsaved changes the user chooses to leave without saving, to stay, or to save and
        /// leave.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Read once, so the dialog's save choice runs the same instance whose CanExecute was
            // checked.
            var saveChanges = SaveChangedSettings;
            // CanExecute serves as the unsaved-changes test; with nothing to save, navigation goes
            // on at once without the dialog.
            if (saveChanges.CanExecute(null))
            {
                // Leave and save call the continuation with true; stay never calls it, so
                // navigation does not go on.
                var leave = CommandInfo.GetInfo("utility:CancelCommand", () => continuationCallback(true));
                var stay = CommandInfo.GetInfo("utility:CloseCommand", () => { });
                var save = CommandInfo.GetInfo("utility:OKCommand", () => { saveChanges.Execute(null); continuationCallback(true); });
                ConfirmDialog.Raise(leave, stay, save);
            }
            else
                continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism reuses this instance when navigating to the view rather than
            // creating another.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The changed-settings handler is added at most once across visits, while the
            // navigated-from handler is subscribed on every visit.
            if (!_isSubscribed)
            {
                _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Subscribe(HandleChangedSettings);
                _isSubscribed = true;
            }
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Subscribe(HandleNavigationEvent);
        }

        /// <summary>
        /// Answers the shared changed-settings query: when the save command can run, it flags the
        /// argument as having changes and appends an action that runs the save command.
        /// </summary>
        private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
        {
            if (SaveChangedSettings.CanExecute(null))
            {
                arg.HasSettingsChanges = true;
                arg.SaveSettingsActions.Add(() => SaveChangedSettings.Execute(null));
            }
        }

        private void HandleNavigationEvent(bool obj)
        {
            // Leaving the modules settings page drops both handlers and clears the flag, so the
            // next OnNavigatedTo subscribes again; the bool argument is not used.
            _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Unsubscribe(HandleNavigationEvent);
            _isSubscribed = false;
        }
    }
}
