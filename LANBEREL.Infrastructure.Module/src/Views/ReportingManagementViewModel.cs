/*
 * Tracks which part of the reporting area is shown (report creation, creation from a sent report,
 * import, letter, verification request or the report list) and drives Prism region navigation to
 * match. Requests arrive from the State setter, the GoToMainReportingList command and two
 * aggregator events. Most paths update _state and _lastState through SetState before NavigateTo
 * loads the views; the dirty-documents path sets them directly. SetState also decides whether the
 * creation panel is open and may clear the selected company. For the report list, NavigateTo
 * publishes a document filter built from the selected company and the companies it represents.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.WPF;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
using LANBEREL.Infrastructure.DAL.Entities;
using System.Windows;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.Events;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class ReportingManagementViewModel : WithCommandsViewModel, IReportingManagementViewModel
    {
        private readonly ILoggerFacade _logger;

        private readonly IRegionManager _regionManager;

        private readonly IGlobalCommands _globalCommands;

        private readonly IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;

        /// <summary>
        /// _state is the current part; _lastState keeps the previous one so SetState can detect a
        /// repeated selection of the list.
        /// </summary>
        private ReportingPartsNames _state;
        private ReportingPartsNames _lastState;
        private bool _isCreationPanelOpen;

        private readonly IApplicationState _appState;
        private readonly IApplicationSettingsService _settings;
        private bool _isReportListNavigated;

        public ReportingManagementViewModel(IRegionManager regionManager, 
                                          IEventAggregator eventAggregator,
                                          IGlobalCommands globalCommands,
                                          IHostContentFactory hostFactory,
                                          IApplicationState appState,
                                          IApplicationSettingsService settings,
                                          ILoggerFacade logger)
        {
            _logger = logger;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _globalCommands = globalCommands;
            _hostFactory = hostFactory;

            _appState = appState;
            _settings = settings;

            // Starts on the report list without navigating; views load only once a request
            // arrives.
            _state = ReportingPartsNames.ReportingList;


            SubscribeEvents();
            ConfigureComands();

            _logger.Log("ReportingManagementViewModel загружена", Category.Debug, Priority.Low);
        }

        #region IRegionMemberLifetime
        /// <summary>
        /// Kept alive in its region, so _state and the panel flag survive navigating away and back.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }


        #endregion

        #region IConfirmNavigation
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Always approves, so this view model never holds back navigation away from it.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for every navigation request to its
            // view instead of creating a new one.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion

        #region ReportingManagement state


        public bool IsCreationPanelOpen
        {
            get { return _isCreationPanelOpen; }
            set
            {
                _isCreationPanelOpen = value;
                RaisePropertyChanged(() => IsCreationPanelOpen);
            }
        }

        public ReportingPartsNames State
        {
            get
            {
                return _state;
            }
            set
            {

                // The setter counts as an internal call (isOuterCall false). Picking the list
                // again while already on it therefore clears the selected company, and NavigateTo
                // then reads that cleared value: on ReportingList, setting ReportingList gives
                // company null and an unfiltered list.
                SetState(value, false);

                NavigateTo(_state, _appState.CurrentSelectedCompany, true);
            }
        }

        public bool IsReportListNavigated
        {
            get { return _isReportListNavigated; }
            set
            {
                _isReportListNavigated = value;
                RaisePropertyChanged(() => IsReportListNavigated);
            }
        }

        #endregion

        #region Commands

        private void ConfigureComands()
        {
            Commands["GoToMainReportingList"] = new DelegateCommand(GoToMainReportingListCommand);
        }

        private void GoToMainReportingListCommand()
        {
            // Passing a null company yields a null filter, and CleanTreeSelectionEvent then tells
            // the navigation tree to drop its selection.
            SetState(ReportingPartsNames.ReportingList, false);
            NavigateTo(ReportingPartsNames.ReportingList, null, true);
            _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Publish(null);
        }

        #endregion

        #region Event handlers

        private void NavigateTo(ReportingPartsNames? x, ICompany company, bool needRefresh)
        {
            // A null state means there is nothing to navigate to.
            if (x == null)
            {
                return;
            }

            switch (x)
            {
                case ReportingPartsNames.CreateNew:
                    // The global confirm command is unregistered before the creation views are
                    // loaded.
                    _globalCommands.UnregisterCommand("inf:ConfirmReportingCreationCommand");

                    // The outer reporting panel gets the generic content view first, then its
                    // inner content panel gets the start view. CreateFromSent and Import follow
                    // the same two-step order.
                    _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", CommonViewNames.ContentView);

                    _regionManager.RequestNavigate("inf:ContentPanelRegion", ViewNames.StartReportingCreationView);
                    break;
                case ReportingPartsNames.CreateFromSent:

                    _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", CommonViewNames.ContentView);

                    _regionManager.RequestNavigate("inf:ContentPanelRegion", ViewNames.SendClarificationView);

                    break;

                case ReportingPartsNames.Import:

                    _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", CommonViewNames.ContentView);
                    _regionManager.RequestNavigate("inf:ContentPanelRegion", ViewNames.ImportReportView);
                    break;

                case ReportingPartsNames.Letter:
                    _globalCommands.UnregisterCommand("inf:ConfirmLetterCreationCommand");
                    // Letter and request views go straight into the reporting panel, and their
                    // creation sub-region is then cleared of earlier views.
                    _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.StartLetterCreationView);
                    _regionManager.ClearRegion("inf:LetterCreationRegion");
                    break;

                case ReportingPartsNames.Request:
                {
                    _globalCommands.UnregisterCommand("inf:SendVerificationRequestCommand");
                    _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.VerificationRequestView);
                    _regionManager.ClearRegion("inf:VerificationRequestCreationRegion");
                    break;
                }

                case ReportingPartsNames.None:
                    {
                        NavigateDocList();
                        
                        break;
                    }

                case ReportingPartsNames.ReportingList:
                    {
                        NavigateDocList();

                        // Without a refresh, only the list view is navigated and no new filter is
                        // published.
                        if (needRefresh)
                        {
                            // Without a company the filter is null, and that null is still
                            // published.
                            var filter = company == null ? null : new ReportingFilter { Companies = new List<ICompany> { company } };

                            if (filter != null)
                            {
                                // A representative also pulls in every available company whose
                                // RepresentedBy matches its Identifier. Selecting representative R
                                // that represents A and B yields Companies [R, A, B].
                                if (company.RepresentativeMode == RepresentativeModeEnum.Representative)
                                {
                                    filter.Companies.AddRange(_appState.CompaniesAvailableForCurrentUser
                                        .Where(c => c.RepresentedBy != null && c.RepresentedBy.Identifier == company.Identifier));
                                }

                                // Archived documents are included whenever the list is filtered by
                                // company.
                                filter.ShowArchived = true;
                            }

                            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(filter);
                        }
                        break;
                    }
            }
        }


        private void OnNavigate(NavigationResult obj)
        {
            if (obj.Result == null || !obj.Result.Value)
            {
                _state = _lastState;
                RaisePropertyChanged(() => State);
            }
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>()
                            .Subscribe(OnNavigateToReportingRequested);

            _eventAggregator.GetEvent<NavigateToDirtyDocumentsRequestedEvent>()
                            .Subscribe(OnNavigateToDirtyDocumentsRequested);

            _eventAggregator.GetEvent<ShowMainReportListEvent>()
                            .Subscribe(arg => IsReportListNavigated = arg);
        }

        private void OnNavigateToDirtyDocumentsRequested(object obj)
        {

            // Sets None directly and skips SetState, so the ReportingList mapping and the company
            // clearing do not happen here.
            _lastState = _state;

            _state = ReportingPartsNames.None;
            RaisePropertyChanged(() => State);

            // _state is None at this point, so the default branch runs and the creation panel is
            // closed.
            switch (_state)
            {
                case ReportingPartsNames.CreateNew:
                case ReportingPartsNames.CreateFromSent:
                case ReportingPartsNames.Import:
                    _isCreationPanelOpen = true;
                    RaisePropertyChanged(() => IsCreationPanelOpen);
                    break;

                default:
                    _isCreationPanelOpen = false;
                    RaisePropertyChanged(() => IsCreationPanelOpen);
                    break;
            }

            // Only the reporting panel changes; NavigateTo is not called, so no filter is
            // published.
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", CommonViewNames.DirtyDocumentsListView);
        }

        private void OnNavigateToReportingRequested(NavigateToReportingRequestedArgs arg)
        {
            // Event requests count as outer calls, so they never clear the selected company;
            // WithoutRefresh is inverted into needRefresh.
            SetState(arg.State, true);
            NavigateTo(_state, arg.Company, !arg.WithoutRefresh);
        }

        #endregion

        private void SetState(ReportingPartsNames value, bool isOuterCall)
        {
            // _lastState is captured before the overwrite so the ReportingList case can compare
            // the old state with the new one.
            _lastState = _state;
            // None is stored as ReportingList, so after SetState _state is never None.
            _state = value == ReportingPartsNames.None ? ReportingPartsNames.ReportingList : value;
            RaisePropertyChanged(() => State);

            switch (_state)
            {
                case ReportingPartsNames.CreateNew:
                case ReportingPartsNames.CreateFromSent:
                case ReportingPartsNames.Import:
                    // The three creation parts open the panel; every other part closes it.
                    _isCreationPanelOpen = true;
                    break;
                case ReportingPartsNames.ReportingList:
                    var isSameState = _lastState == _state;
                    // The company is cleared only when the list is selected again from inside this
                    // class while already on it. A switch from another part, or an event request,
                    // keeps the company.
                    if (!isOuterCall && isSameState)
                    {
                        _appState.CurrentSelectedCompany = null;
                    }

                    _isCreationPanelOpen = false;

                    break;

                default:
                    _isCreationPanelOpen = false;
                    break;
            }

            // One notification covers every branch, because the switch writes the field directly.
            RaisePropertyChanged(() => IsCreationPanelOpen);
        }

        private void NavigateDocList()
        {
            // When this setting is false, the reporting panel keeps whatever view it already
            // shows.
            var needToNavigateDocList = _settings.GetSetting<bool>("UI:ReportingPage.IsShowDocumentsList");

            if (needToNavigateDocList)
            {
                _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", CommonViewNames.ListDocumentsView);
            }
        }
    }
}
