/*
 * Filters the companies available to the current user by INN, name and archive state. It publishes
 * the resulting list, together with the chosen mode, in CompanyMainFilterChangedEvent. Typing an
 * INN or a name changes nothing by itself; the filter runs only on the Apply command or whenever
 * SelectedActivityMode is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Фильтр организаций главной страницы по имени, ИНН и активности. Отобранные организации
	/// публикуются в <see cref="CompanyMainFilterChangedEvent"/>.
	/// </summary>
	public class CompaniesMainFilterViewModel : WithCommandsViewModel, ICompaniesMainFilterViewModel
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IApplicationState _applicationState;
		private string _companyName;
		private string _inn;
		private CompanyFilterActivityMode _selectedActivityMode;

		public CompaniesMainFilterViewModel(IEventAggregator eventAggregator, IApplicationState applicationState)
		{
			_eventAggregator = eventAggregator;
			_applicationState = applicationState;
			// Every value of CompanyFilterActivityMode is offered as a choice, in enum order.
			ActivityModes = Enum.GetValues(typeof(CompanyFilterActivityMode)).Cast<CompanyFilterActivityMode>().ToList();
			// Setting the field rather than the property keeps the constructor from running
			// ApplyFilter and publishing.
			_selectedActivityMode = CompanyFilterActivityMode.All;

			Commands["ApplyFilterCommand"] = new DelegateCommand(ApplyFilter);
			Commands["ClearFilterCommand"] = new DelegateCommand(() =>
			{
				// Text is cleared before the mode is set, because setting SelectedActivityMode
				// runs ApplyFilter. That call then sees the empty fields and, under All, publishes
				// every available company.
				CompanyName = string.Empty;
				Inn = string.Empty;
				SelectedActivityMode = CompanyFilterActivityMode.All;
			});
		}

		public string CompanyName
		{
			get { return _companyName; }
			set
			{
				_companyName = value;
				RaisePropertyChanged(() => CompanyName);
			}
		}

		public string Inn
		{
			get { return _inn; }
			set
			{
				_inn = value;
				RaisePropertyChanged(() => Inn);
			}
		}

		public List<CompanyFilterActivityMode> ActivityModes { get; private set; }

		/// <summary>
		/// Смена режима сразу применяет фильтр.
		/// </summary>
		public CompanyFilterActivityMode SelectedActivityMode
		{
			get { return _selectedActivityMode; }
			set
			{
				_selectedActivityMode = value;
				RaisePropertyChanged(() => SelectedActivityMode);
				ApplyFilter();
			}
		}

		private void ApplyFilter()
		{
			// INN matches as a case-sensitive substring, and the name as a current-culture,
			// case-insensitive substring of TitleWithComment. Null values count as empty, so they
			// match only an empty filter; for example, INN filter "77" keeps both "7701" and
			// "1770". All keeps every company, Archive keeps archived ones, and any other mode
			// keeps the non-archived ones.
			var companies = _applicationState.CompaniesAvailableForCurrentUser
				.Where(c => string.IsNullOrEmpty(Inn) || (c.InnString ?? string.Empty).Contains(Inn))
				.Where(c => string.IsNullOrEmpty(CompanyName)
					|| (c.TitleWithComment ?? string.Empty).IndexOf(CompanyName, StringComparison.CurrentCultureIgnoreCase) >= 0)
				.Where(c => SelectedActivityMode == CompanyFilterActivityMode.All
					|| (SelectedActivityMode == CompanyFilterActivityMode.Archive) == c.IsArchive)
				.ToList();
			_eventAggregator.GetEvent<CompanyMainFilterChangedEvent>().Publish(
				new CompanyMainFilterChangedEventArg { Companies = companies, FilterMode = SelectedActivityMode });
		}
	}
}
