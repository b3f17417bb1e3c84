/*
 * Holds the filter for the companies list: INN text, name text, an ungrouped-companies switch and
 * a checkable list of groups. The groups are read once in the constructor and again on every
 * CompanyGroupsChanged event, each time inside a unit-of-work scope. The Apply command publishes
 * the current values in CompanyFilterChanged. The Clear command resets the fields, checks every
 * group and publishes default arguments, so listeners get the same event type either way.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Фильтр списка организаций по ИНН, имени и группам. Применение и сброс публикуют
	/// <see cref="CompanyFilterChanged"/>. Группы перечитываются при их изменении
	/// (<see cref="CompanyGroupsChanged"/>) и показывают число действующих организаций в них.
	/// </summary>
	public class CompaniesFilterViewModel : WithCommandsViewModel, ICompaniesFilterViewModel
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IInfrastructureDalFacade _dalFacade;
		private readonly IInfrastructureUoWService _uowService;
		private readonly IApplicationState _applicationState;
		private IEnumerable<CompanyGroupAdapter> _companyGroupAdapters;
		private string _inn;
		private string _companyName;
		/// <summary>
		/// Starts true, the same value ClearFilter restores.
		/// </summary>
		private bool _showUngroupedFilterValue = true;

		public CompaniesFilterViewModel(IEventAggregator eventAggregator, IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService, IApplicationState applicationState)
		{
			_eventAggregator = eventAggregator;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_applicationState = applicationState;
			// Groups are loaded before subscribing, so the list exists even if no
			// CompanyGroupsChanged event ever arrives; the argument is ignored.
			LoadGroups(null);
			_eventAggregator.GetEvent<CompanyGroupsChanged>().Subscribe(LoadGroups);

			Commands["ApplyFilterCommand"] = new DelegateCommand(ApplyFilter);
			Commands["ClearFilterCommand"] = new DelegateCommand(ClearFilter);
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

		public string CompanyName
		{
			get { return _companyName; }
			set
			{
				_companyName = value;
				RaisePropertyChanged(() => CompanyName);
			}
		}

		public bool ShowUngroupedFilterValue
		{
			get { return _showUngroupedFilterValue; }
			set
			{
				_showUngroupedFilterValue = value;
				RaisePropertyChanged(() => ShowUngroupedFilterValue);
			}
		}

		public IEnumerable<CompanyGroupAdapter> CompanyGroupAdapters
		{
			get { return _companyGroupAdapters; }
			private set
			{
				_companyGroupAdapters = value;
				RaisePropertyChanged(() => CompanyGroupAdapters);
			}
		}

		/// <summary>
		/// Группы с числом действующих организаций в каждой, считаемым, как на странице организаций.
		/// </summary>
		private void LoadGroups(object arg)
		{
			using (_uowService.GetScope())
			{
				// ToList forces the repository read while the scope is still open, and each reload
				// builds fresh adapter objects. Each count is a delegate, so it is computed
				// against CompaniesAvailableForCurrentUser whenever the adapter asks, not at load
				// time. Archived companies and companies without a group are not counted, and
				// identifiers are compared by their string form.
				CompanyGroupAdapters = _dalFacade.Repositories.CompanyGroupsRepository.GetAll()
					.Select(group => new CompanyGroupAdapter(group, () => _applicationState.CompaniesAvailableForCurrentUser.Count(
						company => !company.IsArchive && company.CompanyGroup?.Identifier.ToString() == group.Identifier.ToString()))).ToList();
			}
		}

		private void ApplyFilter()
		{
			// Only groups checked at this moment go into selectedGroups; with none checked, the
			// list is empty rather than null.
			_eventAggregator.GetEvent<CompanyFilterChanged>().Publish(
				new CompanyFilterChangedArgs(
					inn: Inn,
					companyName: CompanyName,
					selectedGroups: CompanyGroupAdapters.Where(g => g.IsChecked).Select(g => g.AdaptedItem).ToList(),
					showUngroupedCompanies: ShowUngroupedFilterValue));
		}

		private void ClearFilter()
		{
			Inn = string.Empty;
			CompanyName = string.Empty;
			ShowUngroupedFilterValue = true;
			// Every group is checked again before the event is published.
			foreach (var group in CompanyGroupAdapters)
			{
				group.IsChecked = true;
			}
			_eventAggregator.GetEvent<CompanyFilterChanged>().Publish(new CompanyFilterChangedArgs());
		}
	}
}
