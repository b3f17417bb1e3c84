/*
 * Container view model for the contract wizard. It copies the step type of every StepEvent,
 * whatever that type is, into Step for the steps view, and it answers CloseEvent with a
 * confirmation dialog. Confirming navigates the company desktop region to the company creation
 * type view, and cancelling does nothing.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public class StepsViewModel : WithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest,
        INavigationAware
    {
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;

        private StepType _step;


        public StepsViewModel(IErrorsHandlerService errorsHandlerService, IEventAggregator eventAggregator,
            IRegionManager regionManager)
        {
            if (errorsHandlerService == null) throw new ArgumentNullException("errorsHandlerService");
            if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");

            _errorsHandlerService = errorsHandlerService;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            CloseDialog = new UserDialogRequest();

            ConfigureCommands();
            SubscribeEvents();
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public UserDialogRequest CloseDialog { get; private set; }

        public StepType Step
        {
            get { return _step; }
            set
            {
                // Raises PropertyChanged only when the value actually changes, so repeated events
                // for the same step send no notice.
                if (_step != value)
                {
                    _step = value;
                    RaisePropertyChanged(() => Step);
                }
            }
        }

        private void ConfigureCommands()
        {
        }

        private void SubscribeEvents()
        {
            // Unlike the step view models, this subscription takes every step type.
            _eventAggregator.GetEvent<StepEvent>().Subscribe(s => { Step = s.Type; });
            // Close handling is invoked on the UI dispatcher, so the dialog is raised there
            // whichever thread publishes.
            _eventAggregator.GetEvent<CloseEvent>().Subscribe(
                s => ThreadExtensions.Invoke(UIThreadDispatcher.Instance, () => OnClose(s), DispatcherPriority.Normal));
        }

        private void OnClose(string message)
        {
            // A null or empty payload falls back to the built-in prompt. The step view models send
            // their context's HostRegionName as the payload.
            CloseDialog.Raise(
                message.IsNullEmpty() ? "Завершить работу мастера?" : message,
                CommandInfo.GetInfo("utility:OKCommand",
                    () => _regionManager.RequestNavigate("inf:CompanyDesktopRegion",
                        ViewNames.CompanyCreationTypeView)),
                CommandInfo.GetInfo("utility:CancelCommand", () => { }));
        }

        #region IConfirmNavigationRequest

        public void ConfirmNavigationRequest(NavigationContext navigationContext,
            Action<bool> continuationCallback)
        {
            // Always allows navigation away from the wizard.
            continuationCallback(true);
        }

        #endregion

        #region INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Lets Prism reuse this instance for navigation requests to it.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion
    }
}
