/*
 * View model behind the shell window, exposing two string-keyed commands and two dialog requests
 * the view reacts to. "Init" publishes an ErrorLoginEvent whose Message callback, when a
 * subscriber invokes it with text, raises NotRunRequest. That request offers only a close action,
 * which ends the process. "ExitRequest" disables the view and raises CloseRequest with confirm and
 * cancel actions: confirming ends the process, cancelling re-enables the view.
 */
using System.Windows;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Admin.Module;
using LANBEREL.Admin.Module.Events;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using System;

namespace LANBEREL.Admin.Views
{
    public class ShellViewModel : BaseViewModel, IShellViewModel
    {
        ICommandCollection _commands;
        public ICommandCollection Commands { get { return _commands; } }

        bool _isEnabled;
        /// <summary>
        /// Raises change notification on every set, so bindings follow the disable and re-enable
        /// done by ExitRequest.
        /// </summary>
        public bool IsEnabled 
        { 
            get { return _isEnabled; }
            private set
            {
                this._isEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        /// <summary>
        /// Raised only through the Init command's callback; its single command exits the
        /// application.
        /// </summary>
        public UserDialogRequest NotRunRequest { get; } = new UserDialogRequest();
        public UserDialogRequest CloseRequest { get; private set; }

        IEventAggregator _eventAggregator;
        IRegionManager _regionManager;
        public ShellViewModel(
            IRegionManager regionManager,
            IEventAggregator eventAggregator
            )
            :base()
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            IsEnabled = true;
            CloseRequest = new UserDialogRequest();

            ConfigureCommands();
        }

        private void ConfigureCommands()
        {
            _commands = new CommandCollection();

            _commands["Init"] = new DelegateCommand(
                () => 
                {
                    // The event carries a callback instead of text, so the subscriber supplies the
                    // message and decides when the not-run dialog appears.
                    _eventAggregator.GetEvent<ErrorLoginEvent>().Publish(new ErrorLoginEvent()
                    {
                        Message = new Action<string>((message)=> 
                            {
                                this.NotRunRequest.Raise(message, CommandInfo.GetInfo("utility:CloseCommand", ()=> 
                                    {
                                        // Environment.Exit terminates the whole process at once,
                                        // using the current Environment.ExitCode value.
                                        Environment.Exit(Environment.ExitCode);
                                        return;
                                    })); 
                                return;
                            })
                    });
                    return;
                });

            _commands["ExitRequest"] = new DelegateCommand(
                () =>
                {
                    // Disabling first blocks further interaction while confirmation is pending;
                    // the cancel action below restores it.
                    IsEnabled = false;
                    CloseRequest.Raise(CommandInfo.GetInfo("utility:OKCommand", ()=> 
                                {
                                    Environment.Exit(Environment.ExitCode);
                                    return;
                                }), 
                               CommandInfo.GetInfo("utility:CancelCommand", ()=> 
                                {
                                    IsEnabled = true;
                                    return;
                                }));
                    return; 
                });
        }
    }
}
