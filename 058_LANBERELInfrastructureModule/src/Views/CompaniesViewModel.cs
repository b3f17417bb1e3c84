using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Организации главной страницы. Список берется из доступных пользователю организаций и
	/// заменяется отобранными фильтром главной страницы.
	/// </summary>
	public class CompaniesViewModel : WithCommandsViewModel, ICompaniesViewModel
	{
		private readonly IApplicationState _appState;
		private ICompanyMainPageAdapter _selectedCompany;

		public CompaniesViewModel(IEventAggregator eventAggregator, IApplicationState appState)
		{
			_appState = appState;
			Companies = new ObservableCollection<ICompanyMainPageAdapter>();
			SetCompanies(_appState.CompaniesAvailableForCurrentUser ?? new List<ICompany>());
			eventAggregator.GetEvent<CompanyMainFilterChangedEvent>().Subscribe(arg => SetCompanies(arg.Companies ?? new List<ICompany>()));

			Commands["SelectCompanyCommand"] = new DelegateCommand<ICompanyMainPageAdapter>(adapter =>
			{
				SelectedCompany = adapter;
				_appState.CurrentSelectedCompany = adapter != null ? adapter.Company : null;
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
			Companies.Clear();
			foreach (var company in companies)
			{
				Companies.Add(new CompanyMainPageAdapter(company));
			}
			RaisePropertyChanged(() => IsActiveCompaniesEmpty);
			RaisePropertyChanged(() => IsArchiveCompaniesEmpty);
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

			public int NewMailCount { get; set; }
		}
	}
}
