/*
 * Holds the reporting year picked in a wizard step: the wizard hands a context carrying the year
 * to ContextInit, which copies it into SelectedYear so the bound view updates.
 */
using System;
using FinancialAnalysis.LogicLayer.Entities;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// Carries the year from the wizard into this step; the year is fixed once the context is
	/// built.
	/// </summary>
	public class PribevioPfrRiskAnalysisReportingYearContext
	{
		public PribevioPfrRiskAnalysisReportingYearContext(int year)
		{
			Year = year;
		}

		public int Year { get; private set; }
	}

	public class PribevioPfrRiskAnalysisReportingYearViewModel : BaseViewModel, IWizardContextProvider<PribevioPfrRiskAnalysisReportingYearContext>, INavigationAware, IRegionMemberLifetime
	{
		private int _selectedYear;
		private IRegionManager _regionManager;


		public PribevioPfrRiskAnalysisReportingYearViewModel(IRegionManager regionManager)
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

		/// <summary>
		/// Returning true lets Prism reuse an existing instance for any navigation request to this
		/// view.
		/// </summary>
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

		/// <summary>
		/// False tells Prism to drop this view from its region once it is navigated away from.
		/// </summary>
		public bool KeepAlive
		{
			get
			{
				return false;
			}
		}

		public void ContextInit(PribevioPfrRiskAnalysisReportingYearContext context, Action<Exception> onErrorCallback)
		{
			SelectedYear = context.Year;
		}
	}
}
