/*
 * Keeps the navigation path for the selected analysis node and tears down the wizard's step
 * regions when the user leaves. AnalisysNodeChanged is subscribed for the object's whole lifetime,
 * and each event replaces NavigationPathInfo and the stored company. Prism navigation turns
 * cleanup on and off: OnNavigatedTo sets _isNavigated and starts listening to
 * MainPageChangedEvent. Leaving the view, or switching the main page away from the analysis part,
 * runs DropNavigation, which clears the regions and stops that listening.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using FinancialAnalysis.Module.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Constants;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions.Prism;

namespace FinancialAnalysis.Module.Views
{
    internal class AnalysisWizardViewModel : BaseViewModel, IAnalysisWizardViewModel
    {
        private NavigationPathInfo _navigationPathInfo;
        public AnalysisWizardViewModel(IEventAggregator eventAggregator,
                                       IRegionManager regionManager)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;

            SubscribeEvents();
        }
        /// <summary>
        /// Raises a property change on every set so bindings refresh; only OnNodeChanged assigns
        /// it, building it from the event's path.
        /// </summary>
        public NavigationPathInfo NavigationPathInfo
        {
            get
            {
                return _navigationPathInfo;
            }
            private set
            {
                _navigationPathInfo = value; RaisePropertyChanged(() => NavigationPathInfo);
            }
        }

        private IEventAggregator _eventAggregator;
        private ICompany _company;
        /// <summary>
        /// True from OnNavigatedTo until DropNavigation runs, so cleanup happens at most once per
        /// navigation.
        /// </summary>
        private bool _isNavigated;
        private IRegionManager _regionManager;
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<AnalisysNodeChanged>().Subscribe(OnNodeChanged);
        }

        /// <summary>
        /// Switching to the analysis part itself is ignored, so the wizard regions survive while
        /// the user stays there.
        /// </summary>
        private void OnPartChanged(MainPageChangedEventArg arg)
        {
            if (_isNavigated
                && arg.Page != HeaderPartsNames.AnalisysPart)
            {
                DropNavigation();
            }
        }

        private void OnNodeChanged(AnalisysNodeChangedArg arg)
        {
            _company = arg.Company;

            // построение пути от начала СПО до выбранного объекта (выбранная организация, документ и тп)

            NavigationPathInfo = new NavigationPathInfo(arg.Path);
        }

        /// <summary>
        /// The two step regions are emptied and also unregistered, so the manager can register them
        /// again when their views are rebuilt. The part region is only emptied and stays
        /// registered. The unsubscribe undoes the subscription made in OnNavigatedTo.
        /// </summary>
        private void DropNavigation()
        {
            _isNavigated = false;

            if (_regionManager.Regions.ContainsRegionWithName("an:TransitionToUSNStepRegion"))
            {
                _regionManager.ClearRegionSafely("an:TransitionToUSNStepRegion");

                _regionManager.Regions.Remove("an:TransitionToUSNStepRegion");
            }
            if (_regionManager.Regions.ContainsRegionWithName("an:ApplyingENVDStepRegion"))
            {
                _regionManager.ClearRegionSafely("an:ApplyingENVDStepRegion");

                _regionManager.Regions.Remove("an:ApplyingENVDStepRegion");
            }
            if (_regionManager.Regions.ContainsRegionWithName("an:TaxAnalisysPartRegion"))
            {
                _regionManager.ClearRegionSafely("an:TaxAnalisysPartRegion");
            }

            _eventAggregator.GetEvent<MainPageChangedEvent>().Unsubscribe(OnPartChanged);
        }
        #region INavigationAware Members
        /// <summary>
        /// Returning true here and from IsNavigationTarget makes Prism reuse this instance on every
        /// navigation to it rather than creating a new one.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            if (_isNavigated)
            {
                DropNavigation();
            }
        }

        /// <summary>
        /// Pairs with DropNavigation, which resets the flag and removes this subscription.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _isNavigated = true;
            _eventAggregator.GetEvent<MainPageChangedEvent>().Subscribe(OnPartChanged);
        }

        #endregion
    }
}
