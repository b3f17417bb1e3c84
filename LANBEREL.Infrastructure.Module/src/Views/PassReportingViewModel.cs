/*
 * View model for the pass reporting screen. It talks to the rest of the application only through
 * the Prism event aggregator. Setting State publishes a header update and a navigation request
 * carrying the new state. The RequestELN command switches the header to pass details and publishes
 * RequestELNEvent. A busy flag is raised when the selected company changes and cleared when a
 * reporting-count change arrives on the UI thread.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class PassReportingViewModel : WithCommandsViewModel, IPassReportingViewModel
    {
        #region Fileds

        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationState _appState;
        private readonly IHostContentFactory _hostFactory;
        private readonly ILoggerFacade _logger;

        private bool _isBusy;
        private ReportingPartsNames _state;
        private bool _isCreationPanelOpen;

        #endregion

        #region Constructor

        public PassReportingViewModel(IEventAggregator eventAggregator,
                                    IApplicationState appState,
                                    IRegionManager regionManager,
                                    IHostContentFactory hostFactory,
                                    ILoggerFacade logger)
        {
            _logger = logger;
            _eventAggregator = eventAggregator;
            _appState = appState;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            DialogRequest = new CanCloseUserDialogRequestt();

            // Subscriptions and commands are set up before the constructor returns, so the
            // instance reacts to events and exposes RequestELN as soon as it is built.
            SubscribeEvents();
            ConfigureCommands();
            _logger.Log("PassReportingView загружена", Category.Debug, Priority.Low);
        }

        #endregion

        #region Properties

        public CanCloseUserDialogRequestt DialogRequest { private set; get; }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                // The equality check skips redundant notifications: two company changes in a row
                // raise PropertyChanged only once, until GetCounters clears the flag.
                if (_isBusy == value)
                    return;
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsCreationPanelOpen
        {
            get { return _isCreationPanelOpen; }
            set
            {
                // Unlike IsBusy, this notifies on every assignment, even of the same value, so
                // OnNavigatedFrom always raises PropertyChanged.
                _isCreationPanelOpen = value;
                RaisePropertyChanged(() => IsCreationPanelOpen);
            }
        }

        public ReportingPartsNames State
        {
            get { return _state; }
            set
            {
                // The field is set before publishing so the navigation args carry the new value;
                // with no equality check, assigning the same state again republishes both events.
                _state = value;
                //отправим на хедер состояние работы с отчетами
                _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(
                    new HeaderNavigationEventArg(HeaderPartsNames.ReportingDetails, false)
                );
                //отправляем во вью что нужно открыть требуемые отчеты
                _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(
                    new NavigateToReportingRequestedArgs {State = _state}
                );
                RaisePropertyChanged(() => State);
            }
        }

        #endregion

        #region Methods

        #region Implementation of IConfirmNavigationRequest

        /// <summary>
        /// Navigation away is always allowed without asking the user; DialogRequest is not
        /// consulted here.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        #endregion

        #region Implementation of INavigationAware

        /// <summary>
        /// Returning true lets Prism reuse this existing instance for every navigation to the view
        /// instead of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Closing the panel on leave means the view is shown again with the panel closed.
            IsCreationPanelOpen = false;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion

        #region Events

        private void SubscribeEvents()
        {
            // ThreadOption.UIThread runs GetCounters on the UI thread; the company subscription
            // uses Prism's default publisher thread.
            _eventAggregator.GetEvent<ChangedReportingCountEvent>().Subscribe(GetCounters, ThreadOption.UIThread);
            //подписываемся на смену компании
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Subscribe(OnCompanyChanged);
        }

        #endregion

        #region Commands

        private void ConfigureCommands()
        {
            // The command is registered under the key RequestELN in the inherited _commands
            // collection.
            _commands["RequestELN"] = new DelegateCommand(HandleRequestELN);
        }

        //вызвано нажатием на кнопку Запрос в ЭЛН в пассе
        //закрыть отчетность и запросить информацию в ЭЛН
        private void HandleRequestELN()
        {
            // The header is switched to PassDetails before RequestELNEvent is published, and the
            // event's payload is a new empty object.
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(
                new HeaderNavigationEventArg(HeaderPartsNames.PassDetails, false)
            );
            _eventAggregator.GetEvent<RequestELNEvent>().Publish(new object());
        }

        void OnCompanyChanged(ICompany obj)
        {
            // The company argument is ignored; the flag stays set until a
            // ChangedReportingCountEvent reaches GetCounters.
            IsBusy = true;
        }

        #endregion

        private void GetCounters(ChangedReportingCountEventArg arg)
        {
            // The argument is not read, so any reporting-count change ends the busy state.
            IsBusy = false;
        }

        #endregion
    }
}
