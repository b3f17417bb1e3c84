/*
 * Hosts a UI settings screen whose inner region "inf:UISettings" shows either a structure or a
 * theme sub-view. Navigating to it selects the structure part and subscribes to the general
 * settings-changed query, and navigating away unsubscribes. Before leaving, it publishes a
 * UI-settings query so that sub-views can report unsaved changes and their save actions. It then
 * either continues at once or asks the user to confirm. The same query also answers the outer
 * settings-changed event by adding this part's name and save actions to it.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Infrastructure.Module.Views
{
    internal class UISettingsViewModel : BaseViewModel, IUISettingsViewModel
    {
        protected readonly IRegionManager _regionManager;

        protected readonly IEventAggregator _eventAggregator;

        public UserDialogRequest ConfirmDialog { get; } = new UserDialogRequest();

        protected UISettingsPart _currentPart;

        public UISettingsViewModel(IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Setting this notifies bindings and then navigates the inner region to the matching
        /// sub-view. A value other than Structure or Theme throws, but only after the field has
        /// been stored and the change raised.
        /// </summary>
        public UISettingsPart CurrentPart
        {
            get { return _currentPart; }
            set
            {
                _currentPart = value;
                RaisePropertyChanged(() => CurrentPart);

                switch (value)
                {
                    case UISettingsPart.Structure:
                        _regionManager.RequestNavigate("inf:UISettings", ViewNames.UIStructureSettingsView);
                        break;
                    case UISettingsPart.Theme:
                        _regionManager.RequestNavigate("inf:UISettings", ViewNames.ThemeSettingsView);
                        break;
                    default:
                        throw new InvalidOperationException(string.Format(
                            "Некорректное значение раздела настроек UI {0}", value));
                }
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Subscribers fill in this object: HasSettingsChanges and SaveSettingsActions come
            // from them, not from this class.
            var arg = new IsModuleSettingsChangedEventArg();
            _eventAggregator.GetEvent<IsUISettingsChangedEvent>().Publish(arg);

            if (arg.HasSettingsChanges)
            {
                // Cancel and OK share this action. It lets navigation proceed and then clears the
                // inner region, so Cancel leaves changes unsaved. Close does nothing and never
                // calls the callback.
                Action continueNavigateAction = () =>
                {
                    continuationCallback(true);

                    _regionManager.ClearRegionSafely("inf:UISettings");
                };

                CommandInfo cancelCommandInfo = CommandInfo.GetInfo("utility:CancelCommand",
                                                                    continueNavigateAction);
                CommandInfo closeCommandInfo = CommandInfo.GetInfo("utility:CloseCommand", () => { });
                CommandInfo okCommandInfo = CommandInfo.GetInfo("utility:OKCommand",
                                                                () =>
                                                                    {
                                                                        // OK runs every collected save action before letting
                                                                        // navigation continue.
                                                                        arg.SaveSettingsActions.Foreach(a => a());
                                                                        continueNavigateAction();
                                                                    });

                ConfirmDialog.Raise(cancelCommandInfo, closeCommandInfo, okCommandInfo);
            }
            else
            {
                // With no pending changes, navigation goes ahead without a dialog, but the inner
                // region is still cleared.
                continuationCallback(true);

                _regionManager.ClearRegionSafely("inf:UISettings");
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // This pairs with the Subscribe in OnNavigatedTo, so the handler is active only while
            // this view is the navigation target.
            _eventAggregator.GetEvent<IsSettingChangedEvent>().Unsubscribe(IsSettingChangeHandler);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each arrival resets to the structure part, which also navigates the inner region.
            CurrentPart = UISettingsPart.Structure;

            _eventAggregator.GetEvent<IsSettingChangedEvent>().Subscribe(IsSettingChangeHandler);
        }

        /// <summary>
        /// This answers the outer query by asking the UI sub-views through their own event and
        /// passing any changes upward.
        /// </summary>
        private void IsSettingChangeHandler(IsSettingChangedEventArgs arg)
        {
            var isChanged = new IsModuleSettingsChangedEventArg();

            _eventAggregator.GetEvent<IsUISettingsChangedEvent>().Publish(isChanged);

            if (isChanged.HasSettingsChanges)
            {
                arg.ChangedPart.Add(SettingsPartsNames.UISettingsPart);

                var actionList = isChanged.SaveSettingsActions;
                // Save actions are copied only when the list exists, and each one is appended to
                // the outer event's list.
                if (actionList != null)
                {
                    actionList.Foreach(a => arg.SaveSettingsActions.Add(a));
                }
            }
        }
    }
}
