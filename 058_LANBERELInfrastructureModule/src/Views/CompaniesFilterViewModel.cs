using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Фильтр списка организаций по ИНН, имени и группам. Применение и сброс публикуют
	/// <see cref="CompanyFilterChanged"/>.
	/// </summary>
	public class CompaniesFilterViewModel : WithCommandsViewModel, ICompaniesFilterViewModel
	{
		private readonly IEventAggregator _eventAggregator;
		private string _inn;
		private string _companyName;
		private bool _showUngroupedFilterValue = true;

		public CompaniesFilterViewModel(IEventAggregator eventAggregator, IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService)
		{
			_eventAggregator = eventAggregator;
			using (uowService.GetScope())
			{
				CompanyGroupAdapters = dalFacade.Repositories.CompanyGroupsRepository.GetAll()
					.Select(group => new CompanyGroupAdapter(group, () => 0)).ToList();
			}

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

		public IEnumerable<CompanyGroupAdapter> CompanyGroupAdapters { get; private set; }

		private void ApplyFilter()
		{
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
			foreach (var group in CompanyGroupAdapters)
			{
				group.IsChecked = true;
			}
			_eventAggregator.GetEvent<CompanyFilterChanged>().Publish(new CompanyFilterChangedArgs());
		}
	}
}
