/*
 * Serves as the base for the wizard steps. On each arrival a step takes the region's navigation
 * service and the wizard context stored in the module environment. It then fills itself from that
 * context before running its own arrival hook. KeepAlive is false, so steps are dropped on
 * leaving, and values pass between steps only through the context. A step must call
 * SetupWizardContextFromViewModel itself before it navigates on.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Wizard;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views.IonOnline
{
    /// <summary>
    /// Base of the wizard steps: on arrival the step takes the wizard context kept in the module
    /// environment and fills itself from it; a step writes its values back before moving on.
    /// </summary>
    public abstract class IonOnlineBaseViewModel : WithCommandsViewModel, IIonOnlineBaseViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        protected ITaxModuleEnvironment _environment;
        protected IWizardContext _wizardContext;
        protected IRegionNavigationService _navigationService;

        protected IonOnlineBaseViewModel(ITaxModuleEnvironment environment)
        {
            _environment = environment;
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _navigationService = navigationContext.NavigationService;
            // The cast throws if the stored parameter is of another type, so the context must be
            // placed in the environment before the first step is shown.
            _wizardContext = (IWizardContext)_environment.GetParameter(ModuleEnvironmentParams.IonOnlineWizardContext);
            // Setup runs before the inner hook, so the hook sees fields already filled from the
            // context.
            SetupViewModelFromWizardContext();
            OnNavigatedToInner(navigationContext);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            OnNavigatedFromInner(navigationContext);
        }

        protected abstract void OnNavigatedToInner(NavigationContext navigationContext);

        protected abstract void OnNavigatedFromInner(NavigationContext navigationContext);

        protected abstract void SetupViewModelFromWizardContext();

        protected abstract void SetupWizardContextFromViewModel();
    }
}
