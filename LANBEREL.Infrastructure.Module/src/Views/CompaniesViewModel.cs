/*
 * Maintains the main page's company list as adapters that carry a new-mail count. The list starts
 * from the user's available companies and is rebuilt by SetCompanies when the main filter
 * publishes a selection, when new-mail counts change, or when a company edit completes. _companies
 * keeps the last source list, so a count update can rebuild without filtering again. Selecting a
 * company, or all companies, writes through to CurrentSelectedCompany in the application state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Организации главной страницы. Список берется из доступных пользователю организаций и
	/// заменяется отобранными фильтром главной страницы; изменения организаций и числа их новых
	/// писем отражаются в нем, а порядок задается настройкой UI:MainPage.CompaniesSortMode.
	/// </summary>
	public class CompaniesViewModel : WithCommandsViewModel, ICompaniesViewModel
	{
		private readonly IApplicationState _appState;
		private readonly IApplicationSettingsService _settings;
		private ICompanyMainPageAdapter _selectedCompany;
		private List<ICompany> _companies;
		/// <summary>
		/// Keyed by company identifier; it starts empty, so every count is 0 until the first
		/// CompanyNewMailCountChangedEvent.
		/// </summary>
		private IDictionary<Guid, int> _newMailCounts = new Dictionary<Guid, int>();

		public CompaniesViewModel(IEventAggregator eventAggregator, IApplicationState appState, IApplicationSettingsService settings)
		{
			_appState = appState;
			_settings = settings;
			Companies = new ObservableCollection<ICompanyMainPageAdapter>();
			// A null list, from the state here or from the filter event below, is replaced by an
			// empty one so that SetCompanies can always enumerate it.
			SetCompanies(_appState.CompaniesAvailableForCurrentUser ?? new List<ICompany>());
			eventAggregator.GetEvent<CompanyMainFilterChangedEvent>().Subscribe(arg => SetCompanies(arg.Companies ?? new List<ICompany>()));
			eventAggregator.GetEvent<CompanyNewMailCountChangedEvent>().Subscribe(counts =>
			{
				_newMailCounts = counts;
				// Rebuilds from the last source list, so only the counts change and the filtered
				// selection stays as it was.
				SetCompanies(_companies);
			});
			eventAggregator.GetEvent<CompanyEditCompleteEvent>().Subscribe(OnCompanyEditComplete);

			Commands["SelectCompanyCommand"] = new DelegateCommand<ICompanyMainPageAdapter>(adapter =>
			{
				SelectedCompany = adapter;
				_appState.CurrentSelectedCompany = adapter != null ? adapter.Company : null;
				// CanSelectAllCompanies reads the application state, not SelectedCompany, so it is
				// raised after the state has been written.
				RaisePropertyChanged(() => CanSelectAllCompanies);
			});
			Commands["SelectAllCompaniesCommand"] = new DelegateCommand(() =>
			{
				SelectedCompany = null;
				_appState.CurrentSelectedCompany = null;
				RaisePropertyChanged(() => CanSelectAllCompanies);
			});
		}

		public ObservableCollection<ICompanyMainPageAdapter> Companies { get; private set; }

		public bool IsActiveCompaniesEmpty
		{
			// Also true when the list is empty; both emptiness flags are raised again at the end
			// of every rebuild.
			get { return !Companies.Any(c => !c.Company.IsArchive); }
		}

		public bool IsArchiveCompaniesEmpty
		{
			get { return !Companies.Any(c => c.Company.IsArchive); }
		}

		public ICompanyMainPageAdapter SelectedCompany
		{
			get { return _selectedCompany; }
			private set
			{
				_selectedCompany = value;
				RaisePropertyChanged(() => SelectedCompany);
			}
		}

		/// <summary>
		/// "Все организации" можно выбрать, когда выбрана одна организация.
		/// </summary>
		public bool CanSelectAllCompanies
		{
			get { return _appState.CurrentSelectedCompany != null; }
		}

		private void SetCompanies(IEnumerable<ICompany> companies)
		{
			// The source is copied first, so later edits work on a private list. The bound
			// collection is then cleared and refilled rather than replaced, so it stays the same
			// instance.
			_companies = companies.ToList();
			Companies.Clear();
			var adapters = _companies.Select(company =>
			{
				int count;
				// Companies with no entry in _newMailCounts get 0.
				return new CompanyMainPageAdapter(company) { NewMailCount = _newMailCounts.TryGetValue(company.Identifier, out count) ? count : 0 };
			});
			// The sort setting is read on every rebuild; values other than these two keep the
			// source order.
			switch ((CompaniesSortMode)_settings.GetSetting<int>(SettingsNames.UISettings.MainPage.CompaniesSortMode))
			{
				case CompaniesSortMode.ByName:
					adapters = adapters.OrderBy(a => a.Company.TitleWithComment);
					break;
				case CompaniesSortMode.ByHasNewMessages:
					// Sorting a bool in descending order puts companies with new mail first, and
					// the sort is stable, so each half keeps source order. For example, counts 0,
					// 3, 0, 1 give the company with 3, then the one with 1, then the two zeros.
					adapters = adapters.OrderByDescending(a => a.NewMailCount > 0);
					break;
			}
			foreach (var adapter in adapters)
			{
				Companies.Add(adapter);
			}
			RaisePropertyChanged(() => IsActiveCompaniesEmpty);
			RaisePropertyChanged(() => IsArchiveCompaniesEmpty);
		}

		/// <summary>
		/// Измененная организация заменяет прежнюю в списке, новая добавляется, удаленная убирается.
		/// </summary>
		private void OnCompanyEditComplete(CompanyEditCompleteEventArgs arg)
		{
			// Events without a company leave the list untouched.
			if (arg.Company == null)
			{
				return;
			}
			var companies = _companies.ToList();
			var index = companies.FindIndex(c => c.Identifier == arg.Company.Identifier);
			if (index >= 0)
			{
				companies.RemoveAt(index);
			}
			// && binds tighter than ||, so Create always inserts, Edit only replaces a company
			// already listed, and other modes only remove. For example, [A, B, C] with B edited
			// gives [A, B', C]; a created D gives [A, B, C, D]; a created company that is already
			// listed is replaced in place.
			if (arg.WorkMode == WorkMode.Create || arg.WorkMode == WorkMode.Edit && index >= 0)
			{
				companies.Insert(index >= 0 ? index : companies.Count, arg.Company);
			}
			SetCompanies(companies);
		}

		/// <summary>
		/// Организация в списке главной страницы.
		/// </summary>
		private class CompanyMainPageAdapter : ICompanyMainPageAdapter
		{
			public CompanyMainPageAdapter(ICompany company)
			{
				Company = company;
			}

			public ICompany Company { get; private set; }

			/// <summary>
			/// Set once when the adapter is built; a count change produces new adapters rather than
			/// updating this one.
			/// </summary>
			public int NewMailCount { get; set; }
		}
	}
}
