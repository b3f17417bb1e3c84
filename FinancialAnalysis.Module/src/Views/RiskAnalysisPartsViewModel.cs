/*
 * Chooses which risk-analysis sub-view appears in "an:RiskAnalisysPartRegion" and cleans up when
 * the user leaves the analysis area. Setting SelectedPart raises change notification and then
 * navigates to the view for that part. OnNavigatedTo selects Tax and subscribes to
 * MainPageChangedEvent. Teardown runs through DropNavigation, either on OnNavigatedFrom or when
 * the main page switches to anything other than HeaderPartsNames.AnalisysPart. Teardown clears and
 * removes the wizard step region and unsubscribes.
 */
using System;
using FinancialAnalysis.Module.Enums;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public class RiskAnalysisPartsViewModel : WithCommandsViewModel, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// True from OnNavigatedTo until the first DropNavigation, so teardown runs once even if
        /// both OnNavigatedFrom and a page change arrive.
        /// </summary>
        private bool _isNavigated;

        private RiskAnalysisPart _selectedPart;
        public RiskAnalysisPart SelectedPart
        {
            get { return _selectedPart; }
            set
            {
                // Setting the current value is a no-op: no PropertyChanged and no re-navigation,
                // e.g. assigning Tax while Tax is already selected.
                if (_selectedPart == value)
                    return;
                _selectedPart = value;
                RaisePropertyChanged(() => SelectedPart);
                NavigateTo(_selectedPart);
            }
        }

        public RiskAnalysisPartsViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            ConfigureCommands();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for every navigation request to this
            // view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            if (_isNavigated)
                DropNavigation();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            SelectedPart = RiskAnalysisPart.Tax;
            _isNavigated = true;
            // Pairs with the Unsubscribe in DropNavigation; the handler only acts while
            // _isNavigated is true.
            _eventAggregator.GetEvent<MainPageChangedEvent>().Subscribe(OnPartChanged);
        }

        public bool KeepAlive
        {
            // False makes the region discard this view once it is navigated away from.
            get { return false; }
        }

        private void DropNavigation()
        {
            // Cleared before cleanup so any later OnNavigatedFrom or page-change event skips
            // teardown.
            _isNavigated = false;
            // Guarded so teardown does not fail when the step region was never registered.
            if (_regionManager.Regions.ContainsRegionWithName("an:RiskAnalisysPribevioPrfWizardStepRegion"))
            {
                _regionManager.ClearRegionSafely("an:RiskAnalisysPribevioPrfWizardStepRegion");
                _regionManager.Regions.Remove("an:RiskAnalisysPribevioPrfWizardStepRegion");
            }
            _eventAggregator.GetEvent<MainPageChangedEvent>().Unsubscribe(OnPartChanged);
        }

        private void ConfigureCommands()
        {
        }

        private void OnPartChanged(MainPageChangedEventArg arg)
        {
            // A page change back to the analysis part itself keeps the current navigation alive.
            if (_isNavigated && arg.Page != HeaderPartsNames.AnalisysPart)
                DropNavigation();
        }

        private void NavigateTo(RiskAnalysisPart part)
        {
            // Only Tax and PfrAndPribevio have views; any other value leaves the region unchanged.
            switch (part)
            {
                case RiskAnalysisPart.Tax:
                    _regionManager.NavigateView<TaxRiskAnalysisParametresView>("an:RiskAnalisysPartRegion");
                    break;
                case RiskAnalysisPart.PfrAndPribevio:
                    _regionManager.NavigateView<PribevioPfrRiskAnalysisWizardView>("an:RiskAnalisysPartRegion");
                    break;
            }
        }
    }
}
