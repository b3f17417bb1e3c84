using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Infrastructure.Module.UIParameters;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Настройки структуры интерфейса: сворачивание фильтров и анимация. Изменения сохраняются
    /// командой или при уходе со страницы после подтверждения.
    /// </summary>
    internal class UIStructureSettingsViewModel : BaseViewModel, IUIStructureSettingsViewModel
    {
        private readonly IApplicationSettingsService _settingsService;
        private readonly IEventAggregator _eventAggregator;
        private bool _disableFilterFolding;
        private bool _disableAnimation;

        public UIStructureSettingsViewModel(IApplicationSettingsService settingsService, IEventAggregator eventAggregator)
        {
            _settingsService = settingsService;
            _eventAggregator = eventAggregator;
            UISettings = new UISettings();
            InfoDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            SaveChangedSettings = new DelegateCommand(Save, HasChanges);
            DiscardChanges();
        }

        public IUISettings UISettings { get; private set; }

        public bool DisableFilterFolding
        {
            get { return _disableFilterFolding; }
            set
            {
                _disableFilterFolding = value;
                RaisePropertyChanged(() => DisableFilterFolding);
                SaveChangedSettings.RaiseCanExecuteChanged();
            }
        }

        public bool DisableAnimation
        {
            get { return _disableAnimation; }
            set
            {
                _disableAnimation = value;
                RaisePropertyChanged(() => DisableAnimation);
                SaveChangedSettings.RaiseCanExecuteChanged();
            }
        }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ConfirmDialog { get; private set; }

        /// <summary>
        /// Сохраняет измененные настройки; доступна, пока есть изменения.
        /// </summary>
        public DelegateCommand SaveChangedSettings { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (HasChanges())
            {
                var cancelInfo = CommandInfo.GetInfo("utility:CancelCommand", () => continuationCallback(true));
                var closeInfo = CommandInfo.GetInfo("utility:CloseCommand", () => { });
                var okInfo = CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    Save();
                    continuationCallback(true);
                });
                ConfirmDialog.Raise(cancelInfo, closeInfo, okInfo);
            }
            else
            {
                continuationCallback(true);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _eventAggregator.GetEvent<IsUISettingsChangedEvent>().Subscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
        }

        public void Dispose()
        {
            _eventAggregator.GetEvent<IsUISettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
        }

        private bool HasChanges()
        {
            return _disableFilterFolding != _settingsService.GetSetting<bool>(SettingsNames.DisableFilterFolding)
                || _disableAnimation != _settingsService.GetSetting<bool>(SettingsNames.DisableAnimation);
        }

        private void Save()
        {
            _settingsService.SaveSetting(SettingsNames.DisableFilterFolding, _disableFilterFolding);
            _settingsService.SaveSetting(SettingsNames.DisableAnimation, _disableAnimation);
            SaveChangedSettings.RaiseCanExecuteChanged();
        }

        private void DiscardChanges()
        {
            DisableFilterFolding = _settingsService.GetSetting<bool>(SettingsNames.DisableFilterFolding);
            DisableAnimation = _settingsService.GetSetting<bool>(SettingsNames.DisableAnimation);
        }

        private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
        {
            if (HasChanges())
            {
                arg.HasSettingsChanges = true;
                arg.SaveSettingsActions.Add(Save);
            }
        }

        private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            DiscardChanges();
        }
    }
}
