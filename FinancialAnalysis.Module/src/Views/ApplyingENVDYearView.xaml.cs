/*
 * Holds the year chosen in a wizard step. ApplyingENVDYearContext carries the starting year, and
 * ContextInit copies it into SelectedYear, which notifies bindings and can then be changed by the
 * view. The view model does nothing on navigation.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using FinancialAnalysis.LogicLayer.Entities;

namespace FinancialAnalysis.Module.Views
{
    public class ApplyingENVDYearContext
    {
        public ApplyingENVDYearContext(int year)
        {
            Year = year;
        }

        public int Year { get; private set; }
    }

    public class ApplyingENVDYearViewModel : BaseViewModel, IWizardContextProvider<ApplyingENVDYearContext>, INavigationAware, IRegionMemberLifetime
    {
        private int _selectedYear;
        private IRegionManager _regionManager;

        public ApplyingENVDYearViewModel(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public int SelectedYear
        {
            get
            {
                return _selectedYear;
            }
            set
            {
                _selectedYear = value;
                RaisePropertyChanged(() => SelectedYear);
            }
        }

        #region INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion

        #region IRegionMemberLifetime

        /// <summary>
        /// False makes Prism drop this view from its region once it is deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Runs synchronously and never invokes onErrorCallback.
        /// </summary>
        public void ContextInit(ApplyingENVDYearContext context, Action<Exception> onErrorCallback)
        {
            SelectedYear = context.Year;
        }
    }
}
