/*
 * Holds the year and period chosen on the main step of a tax-analysis wizard, and writes them into
 * a shared step context when that context reports that the main step is moving on. The constructor
 * gets the context from the provider and subscribes to its next and completion notifications. When
 * the context completes, the view model drops the context and turns off both navigation reuse and
 * keep-alive, so any later next notification is ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using FinancialAnalysis.Module.Constants;
using FinancialAnalysis.Module.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;


namespace FinancialAnalysis.Module.Views
{
	internal class MainTaxAnalysisStepViewModel : BaseViewModel, IMainTaxAnalysisStepViewModel
	{
		private PeriodType _selectedPeriod;
		private int _selectedYear;
		private IMainStepContext _context;
		private IRegionManager _regionManager;
		private bool _isTarget;
		private bool _alive;

		public MainTaxAnalysisStepViewModel(IRegionManager regionManager, IContextProvider contextProvider)
		{
			_alive = true;
			_isTarget = true;
			// The defaults are the first quarter and the current year from the system clock, so
			// the step is usable before the user picks anything.
			_selectedPeriod = PeriodType.QuaterI;
			_selectedYear = DateTime.Now.Year;
			_regionManager = regionManager;
			InitContext(contextProvider.GetContext<IMainStepContext>());
		}

		public IEnumerable<PeriodType> Periods
		{
			get
			{
				return Enum.GetValues(typeof(PeriodType)).Cast<PeriodType>();
			}
		}

		public PeriodType SelectedPeriod
		{
			get
			{
				return _selectedPeriod;
			}
			set
			{
				_selectedPeriod = value;
				RaisePropertyChanged(() => SelectedPeriod);
			}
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

		#region regio INavigation members

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return _isTarget;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		#endregion

		#region regio IRegionAware

		public bool KeepAlive
		{
			get
			{
				return _alive;
			}
		}

		#endregion

		private void InitContext(IMainStepContext Context)
		{
			// Subscribing only when the instance differs keeps the same handlers from being
			// registered twice on one context.
			if(_context != Context)
			{
				_context = Context;
				_context.SubscribeOnNext(OnNext);
				_context.SubscribeOnComplited(OnComplited);
			}
		}

		private void OnComplited()
		{
			_alive = false;
			_isTarget = false;
			_context = null;
		}

		private void OnNext(TaxAnalysisStep step)
		{
			// After completion, _context is null; checking _alive first stops the assignments
			// below from dereferencing it. Notifications for any step other than the main step are
			// ignored.
			if(!_alive || step != TaxAnalysisStep.MainStep)
				return;
			_context.Year = _selectedYear;
			_context.Period = _selectedPeriod;
		}
	}
}
