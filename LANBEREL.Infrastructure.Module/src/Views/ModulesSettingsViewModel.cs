/*
 * Hosts the modules settings page. On arrival it selects the tax part and subscribes to
 * IsSettingChangedEvent. Each change of State logs the choice and sends the inner settings region
 * to the matching view, and State is put back if that navigation fails. ConfirmNavigationRequest
 * and IsSettingChangeHandler both poll the child settings views the same way: they publish a fresh
 * IsModuleSettingsChangedEventArg, then read back whether anything changed and which save actions
 * to run. The subscription made in OnNavigatedTo is removed in OnNavigatedFrom, so the handler
 * answers only while this page is shown.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    using System;
    using Constants;
    using Infrastructure.DAL.Services;
    using Interface;
    using Interface.Events;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Resources.Infrastructure;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.Reflection;
    using Category = Microsoft.Practices.Prism.Logging.Category;

    public class ModulesSettingsViewModel : BaseViewModel, IModulesSettingsViewModel
    {
        #region fields

        /// <summary>
        /// _state is the selected part. _lastState keeps the part selected before it, so OnNavigate
        /// can restore it when the region refuses the new view.
        /// </summary>
        protected ModulesSettingsPartsNames _state;
        private ModulesSettingsPartsNames _lastState;
        protected IRegionManager _regionManager;
        protected ILoggerFacade _logger;
        private IEventAggregator _eventAggregator;

        private readonly IApplicationSettingsService _appSettings;

        #endregion

        #region ctor
        public ModulesSettingsViewModel(
                            IRegionManager regionManager
                            , ILoggerFacade logger
                            , IEventAggregator eventAggregator
                            , IApplicationSettingsService appSettings)
        {
            _eventAggregator = eventAggregator;
            _appSettings = appSettings;
            _regionManager = regionManager;
            _logger = logger;
            ConfirmDialog = new UserDialogRequest();
        }

        #endregion

        #region UI bindings
        public UserDialogRequest ConfirmDialog { get; private set; }

        #endregion

        #region INavigatable

        /// <summary>
        /// Returning false means, under Prism's region-member lifetime, that the view is not kept
        /// in its region after navigating away.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Asks the child views for unsaved changes. With none, navigation continues at once and
        /// IsNavigatedFromModulesSettingsEvent is published. With changes, a three-choice dialog
        /// decides, and the method returns before that publish, so the event is not raised on the
        /// dialog path.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Subscribers fill this argument during Publish, so HasSettingsChanges and
            // SaveSettingsActions are read only after the call returns.
            var settingsChangedEventArg = new IsModuleSettingsChangedEventArg();
            _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Publish(settingsChangedEventArg);
            if (settingsChangedEventArg.HasSettingsChanges)
            {
                // Cancel lets navigation proceed without running any save action, so the pending
                // changes are not applied.
                var cancel =
                    CommandInfo.GetInfo(
                        "utility:CancelCommand",
                        () => continuationCallback(true));
                // Close never calls continuationCallback, so the navigation request gets no answer
                // and the page stays.
                var close =
                    CommandInfo.GetInfo(
                        "utility:CloseCommand",
                        () => { });
                // OK runs every collected save action in list order, skipping them if the list is
                // null, and then lets navigation proceed.
                var ok =
                    CommandInfo.GetInfo(
                        "utility:OKCommand",
                        () =>
                        {
                            var saveActions = settingsChangedEventArg.SaveSettingsActions;
                            if (saveActions != null)
                                saveActions.Foreach(a => a());
                            continuationCallback(true);
                        });

                this.ConfirmDialog.Raise(
                    cancel, close, ok);
                return;
            }

            continuationCallback(true);
            _eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Publish(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Uses the same method group given to Subscribe in OnNavigatedTo, so the handler is
            // registered only between arrival and departure.
            _eventAggregator.GetEvent<IsSettingChangedEvent>().Unsubscribe(IsSettingChangeHandler);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The setter navigates only when the value differs from the current one. The explicit
            // request below therefore still shows the tax view when State already equals TaxPart.
            // When State did change, both the setter and this line request that view.
            State = ModulesSettingsPartsNames.TaxPart;
            _regionManager.RequestNavigate("inf:ModulesSettingsRegion", ViewNames.TaxSettingsView);
            _eventAggregator.GetEvent<IsSettingChangedEvent>().Subscribe(IsSettingChangeHandler);
        }
        #endregion

        #region ModulesSettingsPartsNames ModulesSettingsState

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public ModulesSettingsPartsNames State
        {
            get
            {
                return this._state;
            }
            set
            {
                // Equal values return early, with no notification, log or navigation. Example:
                // going from TaxPart to PfrPart sets _lastState to TaxPart, logs the choice and
                // requests the Pfr settings view.
                if (this._state != value)
                {
                    this._lastState = this._state;
                    this._state = value;
                    RaisePropertyChanged(() => this.State);
                    // The log text is the localized template filled with the string attribute
                    // value of the new part.
                    string message = Text.SelectSettingsPart.SetParams(StringValueAttribute.GetStringValueFrom(_state));
                    this._logger.Log(
                                    message,
                                    Category.Info,
                                    Priority.Medium);

                    this.NavigateTo(this._state);
                }
            }
        }

        /// <summary>
        /// Признак показа страницы ЭДО
        /// </summary>
        public bool IsEdoEnabled
        {
            // Read from the settings service on every get and never announced through
            // PropertyChanged, so bindings see a new value only when they re-read it.
            get { return _appSettings.GetSetting<bool>("UI:DocumentsPage.IsShowPage"); }
        }

        /// <summary>
        /// Maps each part to its view in the inner region and passes OnNavigate as the callback. A
        /// value without a case still changes State but requests nothing, so no callback puts it
        /// back.
        /// </summary>
        private void NavigateTo(ModulesSettingsPartsNames state)
        {
            switch (state)
            {
                case ModulesSettingsPartsNames.PribevioPart:
                    _regionManager.RequestNavigate("inf:ModulesSettingsRegion", ViewNames.PribevioSettingsView, this.OnNavigate);
                    break;

                case ModulesSettingsPartsNames.FsgsPart:
                    _regionManager.RequestNavigate("inf:ModulesSettingsRegion", ViewNames.FsgsSettingsView, this.OnNavigate);
                    break;

                case ModulesSettingsPartsNames.PfrPart:
                    _regionManager.RequestNavigate("inf:ModulesSettingsRegion", ViewNames.PfrSettingsView, this.OnNavigate);
                    break;

                case ModulesSettingsPartsNames.TaxPart:
                    _regionManager.RequestNavigate("inf:ModulesSettingsRegion", ViewNames.TaxSettingsView, this.OnNavigate);
                    break;

                case ModulesSettingsPartsNames.ContractorsCheckPart:
                    _regionManager.RequestNavigate("inf:ModulesSettingsRegion", ViewNames.ContractorsCheckSettingsView, this.OnNavigate);
                    break;

                case ModulesSettingsPartsNames.EdoPart:
                    _regionManager.RequestNavigate("inf:ModulesSettingsRegion", ViewNames.EdoSettingsView, this.OnNavigate);
                    break;

                case ModulesSettingsPartsNames.FsrarPart:
                    _regionManager.RequestNavigate("inf:ModulesSettingsRegion", ViewNames.FsrarSettingsView, this.OnNavigate);
                    break;
            }
        }

        private void OnNavigate(NavigationResult obj)
        {
            // A null or false result counts as failure. _state is set directly rather than through
            // State, so the revert does not log or navigate again. The notification still pushes
            // the old part back to bindings. Example: if PfrPart is refused after TaxPart, State
            // ends at TaxPart.
            if (!obj.Result.HasValue || !obj.Result.Value)
            {
                _state = this._lastState;
                RaisePropertyChanged(() => this.State);
            }
        }

        #endregion

        #region eventAggregator
        /// <summary>
        /// Answers the IsSettingChangedEvent query by polling the child views. When something
        /// changed, it marks ModulesPart as changed and copies each child save action into the
        /// outer argument, so the caller can run them later. Nothing is added when there are no
        /// changes, and no actions are added when the list is null.
        /// </summary>
        private void IsSettingChangeHandler(IsSettingChangedEventArgs arg)
        {
            var settingsChangedEventArg = new IsModuleSettingsChangedEventArg();
            _eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Publish(settingsChangedEventArg);
            if (settingsChangedEventArg.HasSettingsChanges)
            {
                arg.ChangedPart.Add(SettingsPartsNames.ModulesPart);
                var saveActions = settingsChangedEventArg.SaveSettingsActions;
                if (saveActions != null)
                    saveActions.Foreach(a => arg.SaveSettingsActions.Add(a));
            }

        }
        #endregion
    }
}
