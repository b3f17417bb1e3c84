/*
 * Base view model for the tray icon: the constructor wires the exit, open and activate commands to
 * abstract handlers. InitNotify registers callbacks with the observer that forward balloon, close
 * and toolbar requests to the given tip component; until it runs, nothing is registered.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Base view model of the tray notification: it forwards the observer's balloon calls to the
    /// tip component handed over by <see cref="InitNotify"/> and offers the open, activate and exit
    /// commands.
    /// </summary>
    public abstract class BaseNotifyViewModel : WithCommandsViewModel, INotifyViewModel
    {
        protected readonly INotifyObserver _observer;
        protected readonly IVariableResources _varRes;
        protected readonly IEventAggregator _baseEventAggregator;
        protected IShowTipComponent _showTip;
        /// <summary>
        /// Stored for derived classes; not called here.
        /// </summary>
        protected Action<TimeSpan> _requestOnClose;

        protected BaseNotifyViewModel(INotifyObserver observer, IVariableResources varRes, IEventAggregator eventAggregator)
        {
            _observer = observer;
            _varRes = varRes;
            _baseEventAggregator = eventAggregator;
            _commands["ExitCommand"] = new DelegateCommand(HandleExitCommand);
            _commands["OpenCommand"] = new DelegateCommand(OnOpen);
            _commands["ActivateCommand"] = new DelegateCommand(OnActivate);
        }

        public virtual string ToolTipText
        {
            get { return _varRes.ProductName; }
        }

        public void InitNotify(IShowTipComponent showTip, Action<TimeSpan> requestOnClose)
        {
            _showTip = showTip;
            _requestOnClose = requestOnClose;
            // The lambdas read _showTip when invoked, not when registered, so a later InitNotify
            // with another component redirects them, and it also registers them with the observer
            // again.
            _observer.RegisterShowBalloonTip((title, message, icon) => _showTip.ShowBalloonTip(title, message, icon));
            _observer.RegisterShowBalloonTipIcon((title, message, icon) => _showTip.ShowBalloonTip(title, message, icon));
            _observer.RegisterCloseBalloon(() => _showTip.CloseBalloon());
            _observer.RegisterDisplayInToolbar(visible => _showTip.SetVisibilityInToolbarTo(visible));
        }

        protected abstract void HandleExitCommand();

        protected abstract void OnOpen();

        protected abstract void OnActivate();

        /// <summary>
        /// Returning true lets the region reuse this instance for every navigation request.
        /// </summary>
        public virtual bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Empty hooks that derived classes may override.
        /// </summary>
        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
    }
}
