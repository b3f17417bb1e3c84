/*
 * View model behind the shell window. It gives the window its title, version, window state,
 * enabled flag and the two dialog requests. It builds the named commands "Init",
 * "ExitWithConfirmCommand" and "ExitWithoutConfirmCommand". Both exit paths disable the shell and
 * publish ShellViewClosingEvent. The event carries a callback that publishes a shell state change
 * and ends the process, plus a way for subscribers to show a modal dialog. The view model
 * subscribes to close-request and modal-dialog events on construction, and navigation turns those
 * subscriptions off and on.
 */
namespace LANBEREL.Infrastructure.Shell
{
    using System;
    using System.Linq.Expressions;
    using System.Windows;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Resources.Infrastructure;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Repository;
    using LANBEREL.Utility;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF.Commands;

    /// <summary>
    /// Shell view model
    /// </summary>
    public class ShellViewModel : WithCommandsViewModel, IShellViewModel, INavigationAware
    {
        private IVariableResources _varRes;
        private IEventAggregator _eventAggregator;
        protected ILoggerFacade _logger;
        /// <summary>
        /// The service is fetched through this factory on every read of IsExitOnClose, so the
        /// setting is looked up again each time.
        /// </summary>
        protected readonly Func<IApplicationSettingsService> _getSettingsServiceFunc;

        private WindowState _currentWindowState;
        private bool _isEnabled;
        /// <summary>
        /// Keeps SubscribeEvents and UnsubscribeEvents idempotent, so repeated calls neither
        /// double-subscribe nor unsubscribe twice.
        /// </summary>
        private bool _isSubscribed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellViewModel"/> class.
        /// </summary>
        public ShellViewModel(IVariableResources varRes, IEventAggregator eventAggregator, ILoggerFacade logger, Func<IApplicationSettingsService> getSettingsServiceFunc)
        {
            this._eventAggregator = eventAggregator;
            this._varRes = varRes;
            this._logger = logger;
            this._getSettingsServiceFunc = getSettingsServiceFunc;

            this.CurrentWindowState = WindowState.Maximized;

            this.IsEnabled = true;

            this.DialogRequest = new CanCloseUserDialogRequestt();
            this.CloseRequest = new UserDialogRequest();

            this.ConfigureCommands();

            this.SubscribeEvents();          
        }

        #region IShellViewModel properties

        public string Title
        {
            get
            {
                var productName = _varRes.ProductName;
                // With ProductName "X" and ProductVersion "2.1", the title is "X 2.1", and in demo
                // mode the localized DemoMode text is appended after a space.
                return _varRes.IsDemoMode ? string.Format("{0} {1} {2}", productName, _varRes.ProductVersion, Text.DemoMode) : string.Format("{0} {1}", productName, _varRes.ProductVersion);
            }
        }

        public string Version
        {
            get
            {
                return _varRes.IsDemoMode ? string.Format("{0} {1}", _varRes.ProductVersion, Text.DemoMode) : _varRes.ProductVersion;
            }
        }

        public WindowState CurrentWindowState
        {
            get
            {
                return _currentWindowState;
            }
            set
            {
                this._currentWindowState = value;
                this.RaisePropertyChanged(() => this.CurrentWindowState);
            }
        }

        public bool IsEnabled
        {
            get 
            {
                return _isEnabled; 
            }

            // Set to false while an exit is in progress; only the Cancel and Close choices of the
            // confirm dialog set it back to true.
            private set
            {
                _isEnabled = value;
                this.RaisePropertyChanged(() => this.IsEnabled);
            }
        }

        /// <summary>
        /// Получить значение опции "При закрытии главного окна полностью закрывать программу"
        /// </summary>
        public bool IsExitOnClose
        {
            get
            {
                // The value is read as a bool under the key "inf:IsExitOnClose" from the current
                // settings service.
                return _getSettingsServiceFunc().GetSetting<bool>("inf:IsExitOnClose");
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; set; }

        public UserDialogRequest CloseRequest { get; set; }
        #endregion

        private void ConfigureCommands()
        {
            // Publishes ShellLoadedEvent with a null payload.
            this._commands["Init"] = new DelegateCommand(() => this._eventAggregator.GetEvent<ShellLoadedEvent>().Publish(null));
            this._commands["ExitWithConfirmCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.ExitWithUserConfirm));
            this._commands["ExitWithoutConfirmCommand"] = new DelegateCommand(this.ExitWithoutUserConfirm);
        }

        private void ExitWithoutUserConfirm()
        {
            // The shell stays disabled from here on; this path never re-enables it.
            this.IsEnabled = false;

            var callback = new Action(() =>
                                          {
                                              this._eventAggregator.GetEvent<ChangedShellViewStateEvent>().Publish(new ChangedShellViewStateEventArgs(false, null, true));
                                              // This callback runs only if a ShellViewClosingEvent
                                              // subscriber invokes CloseAction; this view model
                                              // never calls it itself.
                                              Environment.Exit(Environment.ExitCode);
                                          });

            this.RaiseCloseApplicationEvent(callback);
        }

        private void ExitWithUserConfirm()
        {
            this.IsEnabled = false;

            // Confirming does not exit directly; it goes through the same closing event as the
            // unconfirmed path, with a different shell-state payload.
            var confirmCommand = CommandInfo.GetInfo("utility:OKCommand",
                                                     () =>
                                                         {
                                                             var callback = new Action(() =>
                                                                                           {
                                                                                               this._eventAggregator.GetEvent<ChangedShellViewStateEvent>().Publish(new ChangedShellViewStateEventArgs(null, null, true));
                                                                                               Environment.Exit(Environment.ExitCode);
                                                                                           });

                                                             this.RaiseCloseApplicationEvent(callback);
                                                         });

            // Cancel and Close undo the disabling from the start of this method and do nothing
            // else.
            var cancelCommand = CommandInfo.GetInfo("utility:CancelCommand", () => { this.IsEnabled = true; });
            var closeCommand = CommandInfo.GetInfo("utility:CloseCommand", () => { this.IsEnabled = true; });

            // The three commands are handed to CloseRequest; which one runs depends on whatever
            // handles this request.
            this.CloseRequest.Raise(confirmCommand, cancelCommand, closeCommand);
        }

        private void RaiseCloseApplicationEvent(Action beforeCloseAction)
        {
            var eventArgs = new ShellViewClosingEventArgs
            {
                CloseAction = beforeCloseAction,
                ShowModalDialogAction = x => this.DialogRequest.Raise(x),
            };

            this._eventAggregator.GetEvent<ShellViewClosingEvent>().Publish(eventArgs);
        }

        private void SubscribeEvents()
        {
            if (this._isSubscribed)
            {
                return;
            }

            this._eventAggregator.GetEvent<CloseApplicationRequestEvent>().Subscribe(this.HandleCloseApplicationRequestEvent);
            this._eventAggregator.GetEvent<ShowModalDialogEvent>().Subscribe(this.ShowModalDialogEventHandler);
            this._isSubscribed = true;
        }

        private void UnsubscribeEvents()
        {
            if (!this._isSubscribed)
            {
                return;
            }

            this._eventAggregator.GetEvent<CloseApplicationRequestEvent>().Unsubscribe(this.HandleCloseApplicationRequestEvent);
            this._eventAggregator.GetEvent<ShowModalDialogEvent>().Unsubscribe(this.ShowModalDialogEventHandler);
            this._isSubscribed = false;
        }

        private void HandleCloseApplicationRequestEvent(CloseApplicationRequestEventArgs arg)
        {
            // An external close request always exits without asking the user.
            this.ExitWithoutUserConfirm();
        }

        private void ShowModalDialogEventHandler(BaseCanCloseContent content)
        {
            this.DialogRequest.Raise(content);
        }


        #region INavigationAware Members

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Every navigation request may reuse this instance.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            this.SubscribeEvents();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Arriving at this view drops both subscriptions, and OnNavigatedFrom restores them.
            this.UnsubscribeEvents();
        }

        #endregion
    }
}
