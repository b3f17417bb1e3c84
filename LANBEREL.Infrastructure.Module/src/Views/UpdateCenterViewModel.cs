/*
 * Prism view model for the update center page, which switches its "inf:UpdateCenterRegion" between
 * an updates view and a settings view. When navigated to, it selects the updates part and
 * subscribes to the general settings-changed event; it unsubscribes when navigated away from. A
 * State change logs the selected part and requests navigation, and a failed navigation restores
 * the previous state. Before leaving, it publishes IsUpdateSettingsChangedEvent with a shared args
 * object that collects pending changes, and asks the user through ConfirmDialog when any exist.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Resources;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using Category = Microsoft.Practices.Prism.Logging.Category;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class UpdateCenterViewModel : BaseViewModel, IUpdateCenterViewModel
    {
        protected UpdateCenterPartsNames _state;
        protected IRegionManager _regionManager;
        protected ILoggerFacade _logger;
        /// <summary>
        /// The previous State, restored by OnNavigate when a sub-navigation fails.
        /// </summary>
        UpdateCenterPartsNames _lastState;
        IEventAggregator _eventAggregator;


        public UpdateCenterViewModel(IRegionManager regionManager, ILoggerFacade logger, IEventAggregator eventAggregator)
        {
            _regionManager = regionManager;
            _logger = logger;
            _eventAggregator = eventAggregator;
            ConfirmDialog = new UserDialogRequest();
        }

        public UserDialogRequest ConfirmDialog { get; private set; }

        #region IRegionMemberLifetime Members

        /// <summary>
        /// Returning true keeps this instance in the region after navigating away, so State
        /// survives.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        #endregion

        #region Implementation of IConfirmNavigationRequest

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Subscribers are expected to fill HasSettingsChanges and SaveSettingsActions on this
            // shared object; both are read after Publish returns.
            var args = new IsModuleSettingsChangedEventArg();
            _eventAggregator.GetEvent<IsUpdateSettingsChangedEvent>().Publish(args);

            if (args.HasSettingsChanges)
            {
                // Lets navigation proceed, then announces that the update settings were left.
                Action continueNavigateAction = () =>
                {
                    continuationCallback(true);
                    _eventAggregator.GetEvent<IsNavigatedFromUpdateSettingsEvent>().Publish(true);
                };
                // Cancel discards the changes but still navigates. Close calls nothing, so
                // continuationCallback is never invoked and navigation does not continue.
                CommandInfo cancel = CommandInfo.GetInfo("utility:CancelCommand", continueNavigateAction);
                CommandInfo close = CommandInfo.GetInfo("utility:CloseCommand", () => { });
                CommandInfo apply = CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    var settings = args.SaveSettingsActions;
                    // Collected save actions run in order before navigating; a null list is
                    // skipped.
                    settings?.Foreach(a => a());
                    continueNavigateAction();
                });
                ConfirmDialog.Raise(cancel, close, apply);
            }
            else
            {
                continuationCallback(true);
                _eventAggregator.GetEvent<IsNavigatedFromUpdateSettingsEvent>().Publish(true);
            }
        }

        #endregion Implementation of IConfirmNavigationRequest

        #region Implementation of INavigationAware

        /// <summary>
        /// Returning true makes the region reuse this one instance for every navigation to the
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            //Все равно мы не имеем право на разночтение этой вьюмодели в других контекстах.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Pairs with the Subscribe in OnNavigatedTo, so the handler does not run while the
            // page is away.
            _eventAggregator.GetEvent<IsSettingChangedEvent>().Unsubscribe(IsSettingChangeHandler);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            //load initial tabs and set default state to update
            State = UpdateCenterPartsNames.UpdatesPart;
            // If State was already UpdatesPart, the setter returns early without navigating, so
            // this call makes sure the updates view is shown. When State did change, navigation is
            // requested twice.
            _regionManager.RequestNavigate("inf:UpdateCenterRegion", ViewNames.UpdateCenterUpdatesView);

            _eventAggregator.GetEvent<IsSettingChangedEvent>().Subscribe(IsSettingChangeHandler);
        }

        #endregion Implementation of INavigationAware

        public UpdateCenterPartsNames State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    // Saved before overwriting, so OnNavigate can revert to it.
                    _lastState = _state;
                    _state = value;
                    RaisePropertyChanged(() => State);
                    string message = Resources.Infrastructure.Text.SelectSettingsPart.SetParams(_state.GetStringValueFrom());
                    _logger.Log(message, Category.Info, Priority.Medium);
                    // Parts other than the two handled cases request no navigation.
                    NavigateTo(_state);
                }
            }
        }

        private void NavigateTo(UpdateCenterPartsNames state)
        {
            switch (state)
            {
                case UpdateCenterPartsNames.UpdatesPart:
                    _regionManager.RequestNavigate("inf:UpdateCenterRegion", ViewNames.UpdateCenterUpdatesView, OnNavigate);
                    break;
                case UpdateCenterPartsNames.SettingsPart:
                    _regionManager.RequestNavigate("inf:UpdateCenterRegion", ViewNames.UpdateCenterSettingsView, OnNavigate);
                    break;
            }
        }

        private void OnNavigate(NavigationResult obj)
        {
            // A null or false result counts as failure. _state is restored directly, bypassing the
            // setter so that it neither logs nor navigates again; the notification lets bound
            // selectors move back.
            if (obj.Result == null || !obj.Result.Value)
            {
                _state = _lastState;
                RaisePropertyChanged(() => State);
            }
        }

        /// <summary>
        /// Relays a general settings-changed query: it asks the update settings subscribers and
        /// merges their answer into the caller's args.
        /// </summary>
        private void IsSettingChangeHandler(IsSettingChangedEventArgs arg)
        {
            var args = new IsModuleSettingsChangedEventArg { };
            _eventAggregator.GetEvent<IsUpdateSettingsChangedEvent>().Publish(args);

            if (args.HasSettingsChanges)
            {
                // Marks the update center as changed and appends its save actions, so the caller
                // can run them together with other parts' actions.
                arg.ChangedPart.Add(SettingsPartsNames.UpdateCenterPart);
                var settings = args.SaveSettingsActions;
                settings?.Foreach(a => { arg.SaveSettingsActions.Add(a); });
            }
        }
    }
}
