/*
 * Chooses which tax analysis wizard fills the "an:TaxAnalisysPartRegion" region: setting
 * SelectedPart navigates that region to the wizard view for the chosen part. Arriving at this view
 * only marks AccruedTaxes as selected without navigating, and KeepAlive keeps the instance in its
 * region across navigation.
 */
using FinancialAnalysis.Module.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// ViewModel для представления<br/>
    /// <see cref="FinancialAnalysis.Module.Views.TaxAnalysisPartsView"/>
    /// </summary>
    public class TaxAnalysisPartsViewModel : WithCommandsViewModel, INavigationAware, IRegionMemberLifetime
    {
        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        private TaxAnalysisPart _selectedPart;

        public TaxAnalysisPartsViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;

            ConfigureCommands();
        }

        #region UI-properties

        public TaxAnalysisPart SelectedPart
        {
            get { return _selectedPart; }
            set
            {
                // Reselecting the part already chosen returns early, so the wizard already shown
                // is not navigated to again.
                if (_selectedPart == value)
                    return;
                _selectedPart = value;
                // A part value with no case here leaves the region unchanged but still updates the
                // property.
                switch (_selectedPart)
                {
                    case TaxAnalysisPart.AccruedTaxes:
                        _regionManager.NavigateView<TaxAnalysisWizardView>("an:TaxAnalisysPartRegion");
                        break;
                    case TaxAnalysisPart.TransitionToUSN:
                        _regionManager.NavigateView<TransitionToUSNWizardView>("an:TaxAnalisysPartRegion");
                        break;
                    case TaxAnalysisPart.ApplyingENVD:
                        _regionManager.NavigateView<ApplyingENVDWizardView>("an:TaxAnalisysPartRegion");
                        break;
                }
                RaisePropertyChanged(() => SelectedPart);
            }
        }

        #endregion

        #region INavigationAware, IRegionMemberLifetime realisation

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The field is set directly, bypassing the setter, so no region navigation happens;
            // only the bound selection is refreshed to AccruedTaxes.
            _selectedPart = TaxAnalysisPart.AccruedTaxes;
            RaisePropertyChanged(() => SelectedPart);
        }

        /// <summary>
        /// True keeps this view in its region when it is navigated away from.
        /// </summary>
        public bool KeepAlive { get { return true; } }

        #endregion

        private void ConfigureCommands()
        {

        }
    }
}
