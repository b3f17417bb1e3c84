/*
 * Drives the settings section. Setting State chooses which settings page is shown in the
 * inf:SettingsContentRegion region, and State rolls back to the previous part if Prism reports a
 * failed navigation. The view model also registers with the page navigation dispatcher. Leaving
 * the settings header part then publishes an event that asks the settings pages whether anything
 * changed. If something did, a three-button dialog offers discard, close or save, and only discard
 * and save allow the navigation. The external migration flag is read once, at construction.
 */
using System;
using System.Windows;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Events;

using Microsoft.Practices.Unity;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility;

using LANBEREL.Resources;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using Category = Microsoft.Practices.Prism.Logging.Category;


namespace LANBEREL.Infrastructure.Module.Views
{
    public class SettingsNavigationViewModel: BaseViewModel, ISettingsNavigationViewModel
    {
        #region FIELDS
        /// <summary>
        /// Backing field for State. OnNavigate writes it directly so that a rollback does not start
        /// another navigation.
        /// </summary>
        protected SettingsPartsNames _state;
        protected IRegionManager _regionManager;
        protected ILoggerFacade _logger;
        /// <summary>
        /// The part shown before the last change, which OnNavigate restores when navigation fails.
        /// </summary>
        private SettingsPartsNames _lastState;
        private IPageNavigationDispatcher _pagenavigationDispatcher;
        /// <summary>
        /// Publishes the changed-settings query and the discard event to the settings pages.
        /// </summary>
        private EventAggregator _eventAggregator;
        private IApplicationSettingsService _settingsService;
        /// <summary>
        /// Read only in SetupViewModel, so later changes to the setting are not seen by this
        /// instance.
        /// </summary>
        private bool _isActiveExternalMigration;
        #endregion
        #region CTOR
        public SettingsNavigationViewModel(IRegionManager regionManager, ILoggerFacade logger,
                                           IPageNavigationDispatcher pagenavigationDispatcher,
                                           EventAggregator eventAggregator,
                                           IApplicationSettingsService settingsService)
        {
            _regionManager = regionManager;
            _logger = logger;
            _pagenavigationDispatcher = pagenavigationDispatcher;
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;

            ConfigureNavigationDispatcher();
            // Navigates only if UpdateCenterPart differs from _state, which still holds the enum
            // default at this point.
            State = SettingsPartsNames.UpdateCenterPart;
            ConfirmDialog = new UserDialogRequest();

            SetupViewModel();
            _logger.Log("SettingsNavigationViewModel загружена", Category.Debug, Priority.Low);
        }
        private void ConfigureNavigationDispatcher()
        {
            // Registers two callbacks for the settings header part: a check for unsaved changes
            // and the dialog to show. ShowNavigateDialog receives a Func<bool> to call as that
            // check.
            _pagenavigationDispatcher.Register(
                Infrastructure.Interface.Enums.HeaderPartsNames.SettingsPart,
                IsSettingsChangedFunc,
                ShowNavigateDialog);
            _logger.Log("SettingsNavigationViewModel сконфигурировали диспетчер", Category.Debug, Priority.Low);
        }
        #endregion
        #region DIALOGS_METHODS
        private void ShowNavigateDialog(Func<bool> isSettingsChanged)
        {
            // Marshalled to the UI thread through UIThreadDispatcher because it may raise a
            // dialog.
            UIThreadDispatcher.Instance.Invoke(() =>
            {
                if (isSettingsChanged())
                {
                    // Cancel publishes DiscardSettingsChangesEvent with a null payload and then
                    // allows navigation away from settings.
                    var cancell = CommandInfo.GetInfo("utility:CancelCommand", () =>
                    {
                        _eventAggregator.GetEvent<Infrastructure.Interface.Events.DiscardSettingsChangesEvent>()
                                    .Publish(null);
                        _pagenavigationDispatcher.SetNavigationRequest(Infrastructure.Interface.Enums.HeaderPartsNames.SettingsPart, true);
                    });

                    // Close sets no navigation request, so the pending navigation is not allowed.
                    var close = CommandInfo.GetInfo("utility:CloseCommand", () =>
                    {
                    });

                    // OK publishes the same IsSettingChangedEvent query to collect save actions,
                    // runs each one in order, and then allows navigation. A null action list skips
                    // saving but still navigates.
                    var ok = CommandInfo.GetInfo("utility:OKCommand", () =>
                    {
                        var args = new Infrastructure.Interface.Events.IsSettingChangedEventArgs();
                        _eventAggregator.GetEvent<Infrastructure.Interface.Events.IsSettingChangedEvent>()
                            .Publish(args);
                        args.SaveSettingsActions?
                            .Foreach(a => a());
                        _pagenavigationDispatcher.SetNavigationRequest(Infrastructure.Interface.Enums.HeaderPartsNames.SettingsPart, true);
                    });
                    ConfirmDialog.Raise(cancell, close, ok);
                }
                else
                {
                    // With nothing changed, navigation is allowed without showing a dialog.
                    _pagenavigationDispatcher.SetNavigationRequest(Infrastructure.Interface.Enums.HeaderPartsNames.SettingsPart, true);
                }
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Publishes a fresh args object and treats any entry left in ChangedPart as a change. If
        /// two parts report edits, Count is 2 and the result is true.
        /// </summary>
        private bool IsSettingsChangedFunc()
        {
            var args = new Infrastructure.Interface.Events.IsSettingChangedEventArgs();
            _eventAggregator.GetEvent<Infrastructure.Interface.Events.IsSettingChangedEvent>()
                .Publish(args);
            if (args.ChangedPart.Count > 0)
                return true;
            return false;
        }
        #endregion

        #region PROPERTIES
        public UserDialogRequest ConfirmDialog { get; private set; }
        /// <summary>
        /// A snapshot of the inf:ExternalMigrationIsActive setting taken at construction. It raises
        /// no change notification.
        /// </summary>
        public bool IsActiveExternalMigration
        {
            get { return _isActiveExternalMigration; }
        }
        #endregion

        #region Implement Interfaces
        public bool KeepAlive
        {
            get { return false; }
        }
        public void ConfirmNavigationRequest(NavigationContext navigationContext,
            Action<bool> continuationCallback)
        {
            // Always allows leaving, because unsaved changes are handled through the page
            // navigation dispatcher registration.
            continuationCallback(true);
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
            // Each arrival returns to the update center page, which navigates only if State was on
            // another part.
            State = SettingsPartsNames.UpdateCenterPart;
        }
        #endregion

        #region Collections
        public SettingsPartsNames State
        {
            get { return _state; }
            set
            {
                // Setting the same value does nothing, so re-selecting the current part does not
                // navigate again.
                if (_state != value)
                {
                    _lastState = _state;
                    _state = value;
                    RaisePropertyChanged(() => State);
                    string navParamsLogString = Text.SelectSettingsPart.SetParams(StringValueAttribute.GetStringValueFrom(_state));
                    _logger.Log(navParamsLogString, Category.Info, Priority.Medium);
                    // NavigateTo assigns State the same value again, and the equality check above
                    // turns that into a no-op.
                    NavigateTo(_state);
                }
            }
        }

        /// <summary>
        /// Maps each settings part to its view name in the content region. A part with no case
        /// keeps the new State but requests no navigation.
        /// </summary>
        private void NavigateTo(SettingsPartsNames? x)
        {
            if (x == null) return;
            State = x.Value;

            switch (x.Value)
            {
                case SettingsPartsNames.CommonPart:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.CommonSettingsView, OnNavigate);
                    break;
                case SettingsPartsNames.NetPart:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.NetSettingsView, OnNavigate);
                    break;
                case SettingsPartsNames.ModulesPart:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.ModulesSettingsView, OnNavigate);
                    break;
                case SettingsPartsNames.UpdateCenterPart:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.UpdateCenterView, OnNavigate);
                    break;
                case SettingsPartsNames.SessionsReportsPart:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.SessionReportsView, OnNavigate);
                    break;
                case SettingsPartsNames.SummarySentDocumentsList:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.SummarySentDocumentsListView, OnNavigate);
                    break;
                case SettingsPartsNames.ProgrammInfoPart:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.ProgrammInfoView, OnNavigate);
                    break;
                case SettingsPartsNames.SyncPart:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.SyncSettingsView, OnNavigate);
                    break;
                case SettingsPartsNames.ExternalMigrationPart:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.ExternalMigrationSettingsView, OnNavigate);
                    break;
                case SettingsPartsNames.UISettingsPart:
                    _regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.UISettingsView, OnNavigate);
                    break;
            }
        }
        /// <summary>
        /// A null or false result means the navigation failed or was refused. For example, after
        /// moving from NetPart to SyncPart, a refused request puts State back to NetPart, and the
        /// raised change lets the UI reselect it.
        /// </summary>
        private void OnNavigate(Microsoft.Practices.Prism.Regions.NavigationResult obj)
        {
            if (!obj.Result.HasValue || !obj.Result.Value)
            {
                _state = _lastState;
                RaisePropertyChanged(() => State);
            }
        }
        #endregion

        #region KernelSettings

        private void SetupViewModel()
        {
            // Reads the boolean under the key inf:ExternalMigrationIsActive once, when the view
            // model is constructed.
            _isActiveExternalMigration =
                _settingsService.GetSetting<bool>("inf:ExternalMigrationIsActive");
        }
        #endregion

       
    }
}
