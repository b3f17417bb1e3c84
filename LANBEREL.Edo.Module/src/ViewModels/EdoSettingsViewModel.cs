/*
 * Edits the EDO module settings: primary and alternative server host and port, two certificate
 * selections and the fill mode for the seller's document. SetupViewModel reads each value from
 * IEdoSettingsService and registers it with WatchForChanges together with a callback that writes
 * it back. When the view is left and SaveChangedSettings can execute, the user is asked whether to
 * save first. Subscriptions made in OnNavigatedTo let the settings host collect pending saves or
 * discard them. All of these subscriptions are dropped when IsNavigatedFromModulesSettingsEvent
 * arrives. SetDateAndNumberInDocs opens a progress dialog and publishes the activity that fills
 * document parameters.
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Edo.Module.Views;

namespace LANBEREL.Edo.Module.ViewModels
{
    public class EdoSettingsViewModel : BaseSettingsViewModel, IEdoSettingsViewModel
    {
        private IEdoSettingsService _settingsService;
        private string _serverHost;
        private int _serverPort;
        private string _serverAlternativeHost;
        private int _serverAlternativePort;
        private bool _autoUpdateEdoSellerDoc;
        private bool _manualUpdateEdoSellerDoc;
        protected ICertificateBoxFactory _certBoxFactory;
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;
        protected ICertStoreDialogFactory _certDlgFactory;
        protected ICommand _viewCertCommand;
        protected ICommand _removeCertCommand;
        protected ICommand _choiseCertCommand;
        private IEventAggregator _eventAggregator;
        private readonly IEdoActivitiesSet _activities;
        /// <summary>
        /// Keeps OnNavigatedTo from subscribing the changed-settings and discard handlers twice.
        /// HandleNavigationEvent clears it after unsubscribing them.
        /// </summary>
        private bool _isSubscribed;
        /// <summary>
        /// Запрос диалога подтверждения сохранениия настроек
        /// </summary>
        public UserDialogRequest ConfirmDialog { get; } = new UserDialogRequest();
        /// <summary>
        /// Запрос диалога, используемого для навигации в окне вызова модуля (если используется, то наследник от BaseDialogContent)
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; } = new CanCloseUserDialogRequestt();

        /// <summary>
        /// Every dependency is stored before SetupViewModel runs, because that method uses the
        /// settings service, the certificate box factory and the command table.
        /// </summary>
        public EdoSettingsViewModel(IEdoSettingsService settingsService, IHostContentFactory hostFactory,
            IRegionManager regionManager, ICertStoreDialogFactory certDlgFactory, ICertificateBoxFactory certBoxFactory,
            IEventAggregator eventAggregator, IEdoActivitiesSet activities)
        {
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;
            _hostFactory = hostFactory;
            _certDlgFactory = certDlgFactory;
            _regionManager = regionManager;
            _certBoxFactory = certBoxFactory;
            _activities = activities;
            SetupViewModel();
        }
        #region IRegionMemberLifetime
        /// <summary>
        /// With false, Prism removes this view from its region when it is deactivated, so a later
        /// visit builds a new instance that reloads the settings.
        /// </summary>
        public bool KeepAlive => false;
        #endregion

        #region IConfirmNavigationRequest
        /// <summary>
        /// SaveChangedSettings being executable is taken as the sign of unsaved changes. In that
        /// case, navigation waits on the user's choice in ConfirmDialog; otherwise it continues at
        /// once.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            var command = SaveChangedSettings;
            if (command.CanExecute(null))
            {
                // Cancel lets navigation proceed without running the save.
                var cancelCommand = CommandInfo.GetInfo("utility:CancelCommand",
                    () => { continuationCallback.Invoke(true); });
                // The close choice never calls continuationCallback, so navigation does not go
                // ahead and the user stays on this view.
                var closeCommand = CommandInfo.GetInfo("utility:CloseCommand",
                    () => { });
                var saveCommand = CommandInfo.GetInfo("utility:OKCommand",
                    () =>
                    {
                        // The save runs before the callback, so the settings are written before
                        // the view is left.
                        command.Execute(null);
                        continuationCallback.Invoke(true);
                    });
                //call the request and continue
                ConfirmDialog.Raise(cancelCommand, closeCommand, saveCommand);
            }
            else
            {
                continuationCallback.Invoke(true);
            }
        }
        #endregion

        #region INavigationAware
        /// <summary>
        /// Returning true lets Prism reuse this instance for any navigation request that finds it
        /// in the region.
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
            // Unlike the two guarded subscriptions, this one is made on each call. When its
            // handler fires, it removes all three.
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Subscribe(HandleNavigationEvent);
        }
        #endregion

        #region Server
        public string ServerHost
        {
            get { return _serverHost; }
            set
            {
                // An unchanged value raises no PropertyChanged. The other three server setters
                // follow the same rule.
                if (_serverHost == value) return;
                _serverHost = value;
                RaisePropertyChanged(() => ServerHost);
            }
        }
        public int ServerPort
        {
            get { return _serverPort; }
            set
            {
                if (_serverPort == value) return;
                _serverPort = value;
                RaisePropertyChanged(() => ServerPort);
            }
        }
        public string ServerAlternativeHost
        {
            get { return _serverAlternativeHost; }
            set
            {
                if (_serverAlternativeHost == value) return;
                _serverAlternativeHost = value;
                RaisePropertyChanged(() => ServerAlternativeHost);
            }
        }
        public int ServerAlternativePort
        {
            get { return _serverAlternativePort; }
            set
            {
                if (_serverAlternativePort == value) return;
                _serverAlternativePort = value;
                RaisePropertyChanged(() => ServerAlternativePort);
            }
        }
        public ICertificateBoxViewModel EdoServerSearchCertificateBox { get; private set; }


        public ICertificateBoxViewModel EdoServerCertificateBox { get; private set; }
        #endregion

        #region Сертификаты-подписывальщики
        /// <summary>
        /// Можно ли открыть выбор сертификата для подписания титула
        /// </summary>
        public bool CanCheckSellerDoc
        {
            // True when either fill mode is on. Setting false clears both. Setting true turns on
            // Auto, and Auto's setter then clears Manual: Manual=true, then CanCheckSellerDoc=true
            // gives Auto=true and Manual=false.
            get { return AutoUpdateSellerDocContent || ManualUpdateSellerDocContent; }
            set
            {
                if (!value)
                {
                    AutoUpdateSellerDocContent = false;
                    ManualUpdateSellerDocContent = false;
                }
                else
                {
                    AutoUpdateSellerDocContent = true;
                }
                RaisePropertyChanged(() => CanCheckSellerDoc);
            }
        }
        /// <summary>
        /// Автоматическое заполнение реквизитов титула накладной (УПД/Титул Накладная) из смарт-ключа
        /// если не пустые
        /// </summary>
        public bool AutoUpdateSellerDocContent
        {
            get { return _autoUpdateEdoSellerDoc; }
            set
            {
                // The two modes exclude each other. Turning Auto on first switches Manual off
                // through its setter. That nested call passes false, so it does not call back into
                // this setter. Turning Auto off leaves Manual as it is, so both can be false.
                if (value) ManualUpdateSellerDocContent = false;
                _autoUpdateEdoSellerDoc = value;
                RaisePropertyChanged(() => AutoUpdateSellerDocContent);
            }
        }

        /// <summary>
        /// Дополнительные настройки: дата и номер документов УПД
        /// </summary>
        public bool ManualUpdateSellerDocContent
        {
            get { return _manualUpdateEdoSellerDoc; }
            set
            {
                // Mirrors the Auto setter: turning Manual on clears Auto, and turning it off
                // leaves Auto unchanged.
                if (value) AutoUpdateSellerDocContent = false;
                _manualUpdateEdoSellerDoc = value;
                RaisePropertyChanged(() => ManualUpdateSellerDocContent);
            }
        }
        #endregion
        /// <summary>
        /// Each setting is assigned before its watch is registered. Its save callback writes under
        /// the same key it was read from.
        /// </summary>
        private void SetupViewModel()
        {
            ServerHost = _settingsService.GetSetting<string>("Edo:PostServerHost");
            WatchForChanges(
                () => ServerHost,
                value => _settingsService.SaveSetting("Edo:PostServerHost", value));
            ServerPort = _settingsService.GetSetting<int>("Edo:PostServerWcfPort");
            WatchForChanges(
                () => ServerPort,
                value => _settingsService.SaveSetting("Edo:PostServerWcfPort", value));
            ServerAlternativeHost = _settingsService.GetSetting<string>("Edo:PostServerAlternativeHost");
            WatchForChanges(
                () => ServerAlternativeHost,
                value => _settingsService.SaveSetting("Edo:PostServerAlternativeHost", value));
            ServerAlternativePort = _settingsService.GetSetting<int>("Edo:PostServerAlternativeWcfPort");
            WatchForChanges(
                () => ServerAlternativePort,
                value => _settingsService.SaveSetting("Edo:PostServerAlternativeWcfPort", value));

            // The search certificate box lists the private store. Its thumbprint is kept under a
            // setting key, and a null thumbprint is saved as an empty string.
            EdoServerSearchCertificateBox =
                _certBoxFactory.CreateCertificateBox(_settingsService.GetSetting<string>("Edo:PostServerThumbprint")
                    , StoreType.Private);
            WatchForChanges(
                () => EdoServerSearchCertificateBox.CertificateThumbprint,
                value => _settingsService.SaveSetting("Edo:PostServerThumbprint", (value != null ? value : string.Empty)));

            // The server certificate box lists the public store. Its thumbprint is read and
            // written through the EDOServerThumbprint property rather than a key, with null stored
            // as an empty string.
            EdoServerCertificateBox =
                _certBoxFactory.CreateCertificateBox(_settingsService.EDOServerThumbprint, StoreType.Public);
            WatchForChanges(
                () => EdoServerCertificateBox.CertificateThumbprint,
                value => _settingsService.EDOServerThumbprint = (value != null ? value : string.Empty));

            //Подписание УПД
            AutoUpdateSellerDocContent = _settingsService.GetSetting<bool>("Edo:UpdateContent1115131Auto");
            WatchForChanges(
                () => AutoUpdateSellerDocContent,
                value => _settingsService.SaveSetting("Edo:UpdateContent1115131Auto", value));
            // Auto is loaded first, so if both stored flags are true, assigning Manual=true here
            // sets Auto to false through Manual's setter. That happens after Auto's watch is
            // registered, leaving Auto false and Manual true.
            ManualUpdateSellerDocContent = _settingsService.GetSetting<bool>("Edo:UpdateContent1115131Manual");
            WatchForChanges(
                () => ManualUpdateSellerDocContent,
                value => _settingsService.SaveSetting("Edo:UpdateContent1115131Manual", value));

            // Exposed through the inherited _commands table under this key.
            _commands["SetDateAndNumberInDocsCommand"] = new DelegateCommand(SetDateAndNumberInDocs);

            _isSubscribed = false;
        }

        /// <summary>
        /// Creates a host content, raises DialogRequest to show it, and shows the progress report
        /// view in its region. It then publishes ActivityRunReportingEvent with a start message, a
        /// completion message and the single fill-parameters activity. That activity is mapped to
        /// an empty completion action.
        /// </summary>
        private void SetDateAndNumberInDocs()
        {
            //создадим "обертку", обеспечивающую закрытие
            var content = _hostFactory.CreateHost();
            DialogRequest.Raise(content);

            //регион создать можно, так или иначе. Это не вьюха, а просто значок для реквеста 
            _regionManager.RequestNavigate(content.RegionName, CommonViewNames.ProgressReportView);
            //Вызов мероприятия для заполнения параметров документов
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg("Заполнение параметров документов...","Заполнение завершено",
                    new System.Collections.Generic.Dictionary<LANBEREL.Repository.Activities.IActivity, Action>()
                    {
                        {_activities.GetFillDocsParamsActivity(), () => { } }
                        }));
        }
        /// <summary>
        /// Answers the settings host's query. If there is something to save, it marks the argument
        /// as changed and queues a save action for the publisher to run.
        /// </summary>
        private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
        {
            if (SaveChangedSettings.CanExecute(null))
            {
                arg.HasSettingsChanges = true;
                arg.SaveSettingsActions.Add(() => { SaveChangedSettings.Execute(null); });
            }
        }

        /// <summary>
        /// The bool argument is ignored. Clearing _isSubscribed lets the next OnNavigatedTo
        /// subscribe all handlers again.
        /// </summary>
        private void HandleNavigationEvent(bool obj)
        {
            _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Unsubscribe(HandleNavigationEvent);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
            _isSubscribed = false;
        }

        /// <summary>
        /// Forwards the discard request to the inherited DiscardChanges.
        /// </summary>
        private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            DiscardChanges();
        }


    }
}
