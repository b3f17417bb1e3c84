/*
 * Tracks which step of the registration wizard is current and shows error messages, driven by
 * events from the event aggregator. Subscriptions to StepEvent and ErrorEvent are made when the
 * view is navigated to and removed when it is navigated away from, so the handlers run only while
 * the wizard is shown. A StepEvent payload replaces CurrentStep and raises a change notification.
 * An ErrorEvent message is logged and then raised through ErrorDialog on the UI thread.
 */
using System;
using System.Windows.Threading;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public class StepsWizardViewModel : BaseViewModel, IStepsWizardViewModel, INavigationAware
    {
        private IEventAggregator _eventAggregator;
        private StepType _currentStep;
        private IRegionManager _regionManager;
        private ILoggerFacade _logger;

        public StepsWizardViewModel(IEventAggregator eventAggregator,
                                    IRegionManager regionManager,
                                    ILoggerFacade logger)
            : base()
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _logger = logger;

            // Both dialog requests exist from construction, so bindings to them never see null.
            CloseDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
        }

        public UserDialogRequest CloseDialog
        {
            get;
            private set;
        }

        /// <summary>
        /// Returning false means region navigation creates a new instance instead of reusing this
        /// one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) { return false; }
        public void OnNavigatedFrom(NavigationContext navigationContext) { UnsubscribeEvent(); }
        public void OnNavigatedTo(NavigationContext navigationContext) { SubscribeEvent(); }

        public UserDialogRequest ErrorDialog
        {
            get;
            private set;
        }

        public StepType CurrentStep
        {
            get { return _currentStep; }
            private set
            {
                _currentStep = value;
                RaisePropertyChanged(() => CurrentStep);
            }
        }

        private void SubscribeEvent()
        {
            _eventAggregator.GetEvent<StepEvent>().Subscribe(StepHandler);
            _eventAggregator.GetEvent<ErrorEvent>().Subscribe(HandleErrorEvent);
        }

        private void UnsubscribeEvent()
        {
            // Must mirror SubscribeEvent handler for handler; a handler left subscribed would keep
            // reacting after the wizard is navigated away from.
            _eventAggregator.GetEvent<StepEvent>().Unsubscribe(StepHandler);
            _eventAggregator.GetEvent<ErrorEvent>().Unsubscribe(HandleErrorEvent);
        }

        private void HandleErrorEvent(string errMessage)
        {
            // The message is logged first, so it is recorded before any dialog is shown.
            _logger.Log(errMessage, Category.Exception, Priority.Medium);
            // The raise goes through the UI thread dispatcher, so the dialog request fires on the
            // UI thread whatever thread published the event.
            UIThreadDispatcher.Instance.Invoke(() => ErrorDialog.Raise(errMessage), DispatcherPriority.Normal);
        }

        private void StepHandler(StepEvent.Payload arg)
        {
            CurrentStep = arg.Type;
        }
    }
}
