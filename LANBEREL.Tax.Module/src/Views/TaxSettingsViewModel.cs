/*
 * Backs the tax module's settings page. Server host, port, alternative endpoint, email, two
 * certificates, tree grouping and several flags are read from the settings services when the view
 * model is built, and each is passed to WatchForChanges with the action that writes it back. While
 * the page is shown, it answers the shared settings-changed query by offering its save, answers
 * the discard event by dropping edits, and asks the user to save before navigating away. The event
 * handlers are attached on navigation in and detached when the navigated-from event arrives.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

using System.ComponentModel;

using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using System.Linq.Expressions;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Tax.Module.Views
{
    public class TaxSettingsViewModel : BaseSettingsViewModel, ITaxSettingsViewModel, INotifyPropertyChanged, IConfirmNavigationRequest
    {
        private ITaxSettingsService _settingsService;
        private string _taxServerHost;
        private int _taxServerPort;
        private string _taxServerAlternativeHost;
        private int _taxServerAlternativePort;
        private string _taxServerEmail;
        private ICertificateBoxFactory _certBoxFactory;
        private IApplicationSettingsService _appSettings;
        private bool _autoAddRouteInImport;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// True while HandleChangedSettings and DiscardChangesHandler are subscribed; OnNavigatedTo
        /// checks it so they are attached once, and HandleNavigationEvent clears it after
        /// unsubscribing.
        /// </summary>
        private bool _isSubscribed;
        /// <summary>
        /// Both enums are stored in settings as ints and cast to and from int in SetupViewModel.
        /// </summary>
        protected TreeGroupMode _treeGroupMode;
        protected InventoryAttachmentSignMode _inventoryAttachmentSignMode;
        private bool _canShowTaxpayerInfoInConfirm;
        private bool _hideDistributions;


        public TaxSettingsViewModel(ITaxSettingsService settingsService, ICertificateBoxFactory certBoxFactory,
            IApplicationSettingsService appSettings, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;
            _appSettings = appSettings;
            _certBoxFactory = certBoxFactory;
            ConfirmDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            // Runs last because it reads through _settingsService and _certBoxFactory, and its
            // save actions use _appSettings and _eventAggregator, all of which are assigned above.
            SetupViewModel();
        }

        public UserDialogRequest ConfirmDialog { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public bool KeepAlive { get { return false; } }

        /// <summary>
        /// Prism calls this before leaving the view. When SaveChangedSettings can execute, the user
        /// gets a three-button dialog; otherwise navigation continues at once.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (SaveChangedSettings.CanExecute(null))
            {
                // Cancel lets navigation proceed without saving the edited values.
                var cancelCommand = CommandInfo.GetInfo("utility:CancelCommand", () =>
                {
                    continuationCallback(true);
                });
                // Close leaves continuationCallback uncalled, so navigation does not go ahead and
                // the page stays open.
                var closeCommand = CommandInfo.GetInfo("utility:CloseCommand", () =>
                {
                });
                // OK saves first and then continues, so the save finishes before the view is left.
                var okCommand = CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    SaveChangedSettings.Execute(null);
                    continuationCallback(true);
                });

                ConfirmDialog.Raise(cancelCommand, closeCommand, okCommand);
            }
            else
            {
                continuationCallback(true);
            }
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation request to the view
        /// instead of creating a new one.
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
            // The guard stops repeated visits to the same instance from adding duplicate handlers
            // for these two events.
            if (!_isSubscribed)
            {
                _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Subscribe(HandleChangedSettings);
                _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
                _isSubscribed = true;
            }
            // This subscription sits outside the guard and runs on every visit;
            // HandleNavigationEvent removes it together with the other two.
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Subscribe(HandleNavigationEvent);
        }

        public string TaxServerHost
        {
            get
            {
                return _taxServerHost;
            }
            set
            {
                // Assigning an equal value returns early, so no PropertyChanged is raised; the
                // port, alternative host, alternative port and email setters do the same.
                if (_taxServerHost == value)
                {
                    return;
                }
                _taxServerHost = value;
                RaisePropertyChanged(() => TaxServerHost);
            }
        }

        public int TaxServerPort
        {
            get
            {
                return _taxServerPort;
            }
            set
            {
                if (_taxServerPort == value)
                {
                    return;
                }
                _taxServerPort = value;
                RaisePropertyChanged(() => TaxServerPort);
            }
        }

        public string TaxServerAlternativeHost
        {
            get
            {
                return _taxServerAlternativeHost;
            }
            set
            {
                if (_taxServerAlternativeHost == value)
                {
                    return;
                }
                _taxServerAlternativeHost = value;
                RaisePropertyChanged(() => TaxServerAlternativeHost);
            }
        }

        public int TaxServerAlternativePort
        {
            get
            {
                return _taxServerAlternativePort;
            }
            set
            {
                if (_taxServerAlternativePort == value)
                {
                    return;
                }
                _taxServerAlternativePort = value;
                RaisePropertyChanged(() => TaxServerAlternativePort);
            }
        }

        public string TaxServerEmail
        {
            get
            {
                return _taxServerEmail;
            }
            set
            {
                if (_taxServerEmail == value)
                {
                    return;
                }
                _taxServerEmail = value;
                RaisePropertyChanged(() => TaxServerEmail);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public TreeGroupMode TreeGroupMode
        {
            get { return _treeGroupMode; }
            // Unlike the server properties, this setter and the ones below raise PropertyChanged
            // even when the value is unchanged.
            set
            {
                _treeGroupMode = value;
                RaisePropertyChanged(() => TreeGroupMode);
            }
        }
        public InventoryAttachmentSignMode InventoryAttachmentSignMode
        {
            get { return _inventoryAttachmentSignMode; }
            set
            {
                _inventoryAttachmentSignMode = value;
                RaisePropertyChanged(() => InventoryAttachmentSignMode);
            }
        }

        public bool AutoAddRouteInImport
        {
            get { return _autoAddRouteInImport;}
            set 
            { 
                _autoAddRouteInImport = value;
                RaisePropertyChanged(() => AutoAddRouteInImport);
            }
        }

        public ICertificateBoxViewModel TaxServerCertificateBox { get; private set; }

        public ICertificateBoxViewModel TaxCryptCertificateBox { get; private set; }

        public bool CanShowTaxpayerInfoInConfirm
        {
            get { return _canShowTaxpayerInfoInConfirm; }
            set 
            {
                _canShowTaxpayerInfoInConfirm = value;
                RaisePropertyChanged(() => CanShowTaxpayerInfoInConfirm);
            }
        }

        /// <summary>
        /// Read once in SetupViewModel and never watched or saved, so the view can only read it.
        /// </summary>
        public bool IsCERepMode { get; private set; }

        public bool HideDistributions
        {
            get { return _hideDistributions; }
            set
            {
                _hideDistributions = value;
                RaisePropertyChanged(() => HideDistributions);
            }
        }

        private void SetupViewModel()
        {
            // Every setting below follows the same pattern: the stored value is read into the
            // property, then WatchForChanges receives the property and the action that writes the
            // value back.
            AutoAddRouteInImport = _settingsService.GetSetting<bool>("tax:AutoAddRouteInImport");
            WatchForChanges(() => AutoAddRouteInImport, (value) => _settingsService.SaveSetting("tax:AutoAddRouteInImport", value));
            TaxServerHost = _settingsService.GetSetting<string>("inf:PostServerHost");
            // A host change is written to two stores, inf:PostServerHost through the tax settings
            // and inf:SosServerHost through the application settings, but only the former is read
            // when loading.
            WatchForChanges(() => TaxServerHost, (value) =>
            {
                _settingsService.SaveSetting("inf:PostServerHost", value);
                _appSettings.SaveSetting("inf:SosServerHost", value);
            });
            // The port, alternative host and alternative port use the same dual write, always
            // loading from the inf:PostServer key.
            TaxServerPort = _settingsService.GetSetting<int>("inf:PostServerWcfPort");
            WatchForChanges(() => TaxServerPort, (value) =>
            {
                _settingsService.SaveSetting("inf:PostServerWcfPort", value);
                _appSettings.SaveSetting("inf:SosServerPort", value);
            });
            TaxServerAlternativeHost = _settingsService.GetSetting<string>("inf:PostServerAlternativeHost");
            WatchForChanges(() => TaxServerAlternativeHost, (value) =>
            {
                _settingsService.SaveSetting("inf:PostServerAlternativeHost", value);
                _appSettings.SaveSetting("inf:SosServerAlternativeHost", value);
            });
            TaxServerAlternativePort = _settingsService.GetSetting<int>("inf:PostServerWcfAlternativePort");
            WatchForChanges(() => TaxServerAlternativePort, (value) =>
            {
                _settingsService.SaveSetting("inf:PostServerWcfAlternativePort", value);
                _appSettings.SaveSetting("inf:SosServerAlternativePort", value);
            });
            TaxServerEmail = _settingsService.GetSetting<string>("tax:PostServerEmail");
            WatchForChanges(() => TaxServerEmail, (value) => _settingsService.SaveSetting("tax:PostServerEmail", value));
            // The box starts from the thumbprint in the tax settings and uses the Root store; a
            // change is saved through _appSettings under the same key name, with a null thumbprint
            // stored as an empty string.
            TaxServerCertificateBox = _certBoxFactory.CreateCertificateBox(_settingsService.GetSetting<string>("inf:SosServerThumbprint"), LANBEREL.Repository.Enums.StoreType.Root);
            WatchForChanges(() => TaxServerCertificateBox.CertificateThumbprint, (value) => _appSettings.SaveSetting("inf:SosServerThumbprint",value == null ? string.Empty : value));


            // Saved back through the tax settings, with a null thumbprint written as an empty
            // string.
            TaxCryptCertificateBox = _certBoxFactory.CreateCertificateBox(_settingsService.GetSetting<string>("tax:GPR3Thumbprint"), LANBEREL.Repository.Enums.StoreType.Root);
            WatchForChanges(() => TaxCryptCertificateBox.CertificateThumbprint, (value) => _settingsService.SaveSetting("tax:GPR3Thumbprint", value == null ? string.Empty : value));

            // The stored int is cast straight to the enum, so an int with no matching member still
            // casts without error.
            TreeGroupMode = (TreeGroupMode)_settingsService.GetSetting<int>("tax:TreeGroupMode");
            WatchForChanges(() => TreeGroupMode, (value) =>
            {
                _settingsService.SaveSetting("tax:TreeGroupMode", (int)value);
                // After the save, ChangeNavigationTreeSettingsEvent is published with empty
                // EventArgs so its subscribers can react to the new grouping.
                _eventAggregator.GetEvent<ChangeNavigationTreeSettingsEvent>().Publish(new EventArgs());
            });

            CanShowTaxpayerInfoInConfirm = _settingsService.GetSetting<bool>("tax:CanShowTaxpayerInfoInConfirm");
            WatchForChanges(() => CanShowTaxpayerInfoInConfirm, (value) => _settingsService.SaveSetting("tax:CanShowTaxpayerInfoInConfirm", value));

            // Starts unsubscribed; the handlers are attached only by OnNavigatedTo.
            _isSubscribed = false;

            IsCERepMode = _settingsService.GetSetting<bool>("inf:IsCERepMode");

            HideDistributions = _settingsService.GetSetting<bool>("tax:HideDistributions");
            WatchForChanges(() => HideDistributions, (value) => _settingsService.SaveSetting("tax:HideDistributions", value));

            // Like TreeGroupMode, stored as an int and cast back to the enum.
            InventoryAttachmentSignMode = (InventoryAttachmentSignMode)_settingsService.GetSetting<int>("tax:InventoryAttachmentSignMode");
            WatchForChanges(() => InventoryAttachmentSignMode, (value) => _settingsService.SaveSetting("tax:InventoryAttachmentSignMode", (int)value));
        }

        /// <summary>
        /// Answers the query broadcast through IsModuleSettingsChangedEvent. When
        /// SaveChangedSettings can execute, it sets HasSettingsChanges and adds a deferred save for
        /// the publisher to run. Otherwise the argument is left untouched, so a true set by another
        /// subscriber is never reset here.
        /// </summary>
        private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
        {
            if (SaveChangedSettings.CanExecute(null))
            {
                arg.HasSettingsChanges = true;
                arg.SaveSettingsActions.Add(() =>
                {
                    SaveChangedSettings.Execute(null);
                });
            }
        }

        /// <summary>
        /// Fires when the settings area is left. It detaches all three handlers and resets
        /// _isSubscribed, so the next OnNavigatedTo subscribes again; the bool payload is ignored.
        /// </summary>
        private void HandleNavigationEvent(bool obj)
        {
            _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
            _eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Unsubscribe(HandleNavigationEvent);

            _isSubscribed = false;
        }

        /// <summary>
        /// Delegates to the base DiscardChanges; the event argument is not read.
        /// </summary>
        private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
        {
            DiscardChanges();
        }
    }
}
