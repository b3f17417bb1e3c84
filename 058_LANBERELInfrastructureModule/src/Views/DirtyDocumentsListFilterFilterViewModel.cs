using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Фильтр списка черновиков по комментарию и региону; применение и сброс публикуют
	/// <see cref="DirtyDocumentsListFilterChangedEvent"/>.
	/// </summary>
	internal class DirtyDocumentsListFilterFilterViewModel : FilterCommentAndRegionViewModel, IDirtyDocumentsListFilterFilterViewModel
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IApplicationState _appState;

		public DirtyDocumentsListFilterFilterViewModel(
			IEventAggregator eventAggregator,
			IApplicationState appState,
			ISerializableDictionaryService dictionariesService,
			IApplicationSettingsService appSettings)
			: base(dictionariesService, appSettings)
		{
			_eventAggregator = eventAggregator;
			_appState = appState;
		}

		public bool IsBusy
		{
			get { return false; }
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
			ClearFilter();
		}

		protected override void OnApplyFilter()
		{
			var query = new ReportingInformationQueryParam
			{
				Comment = Comment,
				RegionCode = SelectedRegion != null ? SelectedRegion.Key : null,
				ShowArchived = false
			};
			if (_appState.CurrentSelectedCompany != null)
			{
				query.ForCompanies = new List<ICompany> { _appState.CurrentSelectedCompany };
			}
			_eventAggregator.GetEvent<DirtyDocumentsListFilterChangedEvent>().Publish(query);
		}

		protected override void OnClearFilter()
		{
			ClearFilter();
			OnApplyFilter();
		}
	}
}
