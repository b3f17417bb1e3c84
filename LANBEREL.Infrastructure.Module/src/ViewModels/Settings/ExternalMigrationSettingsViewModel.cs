using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Resources;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Module.Views;

namespace LANBEREL.Infrastructure.Module.ViewModels.Settings {
  /// <summary>
  /// Settings view model for the host and port of the external migration server. Edits are watched
  /// and saved through the settings service only when the save command runs.
  /// </summary>
  internal class ExternalMigrationSettingsViewModel : BaseSettingsViewModel, IExternalMigrationSettingsViewModel {
    // Агрегатор событий
    protected IEventAggregator _eventAggregator;
    // Сервис настроек
    protected IApplicationSettingsService _settingsService;
    // Универсальный сервис для вызова окна работы с сертификатами.
    protected ICertificateBoxFactory _certBoxFactory;

    protected int _serverPort;
    protected string _serverHost;

    public ExternalMigrationSettingsViewModel(IEventAggregator eventAggregator, IApplicationSettingsService settingsService, ICertificateBoxFactory certBoxFactory) {
      _eventAggregator = eventAggregator;
      _settingsService = settingsService;
      _certBoxFactory = certBoxFactory;
      SetupViewModel();
    }

    public UserDialogRequest ConfirmDialog { get; private set; }

    /// <summary>
    /// Returning false means the region does not keep this view model when navigating away. A new
    /// instance is created and reloads its values on the next visit.
    /// </summary>
    public bool KeepAlive {
      get { return false; }
    }

    /// <summary>
    /// Метод, вызываемый при попытке перехода на другой вью
    /// </summary>
    /// <param name="navigationContext">Контекст запроса навигации</param>
    /// <param name="continuationCallback">Действие возврата (если передать false, навигация прекращается)</param>
    public void ConfirmNavigationRequest(NavigationContext navigationContext, System.Action<bool> continuationCallback) {
      // The confirmation dialog appears only when there are unsaved changes. Otherwise navigation
      // continues at once.
      var IsChangeSettings = SaveChangedSettings;
      if (IsChangeSettings.CanExecute(null)) {
        // Cancel goes on with the navigation and drops the changes. Close does nothing and never
        // calls the callback, so navigation stays pending. OK saves first and then continues.
        var Cancel = CommandInfo.GetInfo("utility:CancelCommand", () => continuationCallback(true));
        var Close = CommandInfo.GetInfo("utility:CloseCommand", () => { });
        var OK = CommandInfo.GetInfo("utility:OKCommand", () => {
          IsChangeSettings.Execute(null);
          continuationCallback(true);
        });
        ConfirmDialog.Raise(Cancel, Close, OK);
      }
      // Если сохранять настройки не нужно, просто продолжаем выполнение
      else
        continuationCallback(true);
    }

    /// <summary>
    /// Метод, определяющий, может ли этот экземпляр быть использован для навигации.
    /// </summary>
    /// <param name="navigationContext">Контекст навигации.</param>
    /// <returns>
    /// <see langword="true"/> Если этот экземпляр аккуратно обработан для навигации.
    /// В противном случае <see langword="false"/>.
    /// </returns>
    public bool IsNavigationTarget(NavigationContext navigationContext) {
      return true;
    }

    /// <summary>
    /// В навигации на другой вью перед удалением текущего
    /// </summary>
    /// <param name="navigationContext">Контекст навигации</param>
    public void OnNavigatedFrom(NavigationContext navigationContext) {
      // Отписаться от событий
      _eventAggregator.GetEvent<IsSettingChangedEvent>().Unsubscribe(IsSettingChangeHandler);
      // The subscriptions made in OnNavigatedTo must be removed here. Otherwise handlers on this
      // instance would keep answering settings events after the view has gone.
      _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
    }

    /// <summary>
    /// В выборе вью той же модели через навигацию
    /// </summary>
    /// <param name="navigationContext">Контекст навигации</param>
    public void OnNavigatedTo(NavigationContext navigationContext) {
      // Подписаться на IsSettingChangedEvent
      _eventAggregator.GetEvent<IsSettingChangedEvent>().Subscribe(IsSettingChangeHandler);
      // Подписаться на DiscardSettingsChangesEvent
      _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
    }

    /// <summary>
    /// Хост сервера репликации
    /// </summary>
    public string ServerHost {
      get { return _serverHost; }
      // The value is not compared before the change is raised, so setting the same value again
      // still raises a notification.
      set { _serverHost = value; RaisePropertyChanged(() => ServerHost); }
    }

    /// <summary>
    /// Порт сервера репликации
    /// </summary>
    public int ServerPort {
      get { return _serverPort; }
      // Zero is what comes back when the port setting is missing.
      set { _serverPort = value; RaisePropertyChanged(() => ServerPort); }
    }

    /// <summary>
    /// Настроить ViewModel
    /// </summary>
    private void SetupViewModel() {
      // ConfirmDialog has to exist before navigation can ask for confirmation. That is why it is
      // created at the start of setup.
      ConfirmDialog = new UserDialogRequest();

      // The initial value is loaded before WatchForChanges is called, so loading it is not counted
      // as a user edit that needs saving.
      ServerHost = _settingsService.GetSetting<string>("inf:ExternalMigrationServerHost");
      WatchForChanges(() => ServerHost, value => _settingsService.SaveSetting("inf:ExternalMigrationServerHost", value));

      ServerPort = _settingsService.GetSetting<int>("inf:ExternalMigrationServerPort");
      WatchForChanges(() => ServerPort, value => _settingsService.SaveSetting("inf:ExternalMigrationServerPort", value));
    }

    /// <summary>
    /// Установить настройки из вкладки  в объект
    /// </summary>
    /// <param name="arg"></param>
    private void IsSettingChangeHandler(IsSettingChangedEventArgs arg) {
      var IsChangeSettings = SaveChangedSettings;
      if (IsChangeSettings.CanExecute(null)) {
        // Reports this tab as changed and adds its save action, but only when there are unsaved
        // edits. When nothing has changed, the event arguments are left untouched.
        arg.ChangedPart.Add(SettingsPartsNames.UISettingsPart);
        // Действия при сохранении
        arg.SaveSettingsActions.Add(() => {
          IsChangeSettings.Execute(null);
        });
      }
    }
    private void DiscardChangesHandler(DiscardSettingsChangesEvent arg) {
      DiscardChanges();
    }
  }
}
