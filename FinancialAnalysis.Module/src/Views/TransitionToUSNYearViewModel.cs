/*
 * Holds the year picked on the wizard's first step. The wizard seeds SelectedYear through
 * ContextInit and reads it back when moving forward to the parameters step.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using LANBEREL.Utility.MVVM;
using LANBEREL.Repository.Entities;
using System.Linq.Expressions;

namespace FinancialAnalysis.Module.Views
{
    public class TransitionToUSNYearViewModel : BaseViewModel, IWizardContextProvider<TransitionToUSNYearContext>, INavigationAware, IRegionMemberLifetime
    {
        private int _selectedYear;
        private IRegionManager _regionManager;

        public TransitionToUSNYearViewModel(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        /// <summary>
        /// The public setter lets the view write the chosen year. Every set raises a change
        /// notification, even when the value is unchanged.
        /// </summary>
        public int SelectedYear
        {
            get { return _selectedYear; }
            set 
            { 
                _selectedYear = value;
                RaisePropertyChanged(() => SelectedYear);
            }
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
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        #region IWizardContextProvider

        /// <summary>
        /// Only copies the year from the context; the error callback is not invoked.
        /// </summary>
        public void ContextInit(TransitionToUSNYearContext context, Action<Exception> onErrorCallback)
        {
            SelectedYear = context.Year;
        }
        #endregion
    }
}
