/*
 * Turns the comment-and-region filter of the drafts list into ReportingInformationQueryParam
 * queries and publishes them in DirtyDocumentsListFilterChangedEvent. The base class supplies the
 * fields and the apply and clear hooks that are overridden here. There are two query shapes. One
 * is built from the panel fields and limited to the selected company. The other comes from an
 * external setup event carrying a document, companies and a module.
 */
using System.Collections.Generic;
using System.Linq;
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
	/// <see cref="DirtyDocumentsListFilterChangedEvent"/>, как и фильтр, заданный при переходе к
	/// черновикам (<see cref="SetupDirtyDocumentsListFilterEvent"/>).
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
			_eventAggregator.GetEvent<SetupDirtyDocumentsListFilterEvent>().Subscribe(OnSetupFilter);
		}

		public bool IsBusy
		{
			get { return false; }
		}

		/// <summary>
		/// Returning true lets Prism reuse this instance when the view is navigated to.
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
			// Each arrival resets the panel fields through the base ClearFilter; no query is
			// published here.
			ClearFilter();
		}

		protected override void OnApplyFilter()
		{
			// Archived records are always excluded, and with no region selected RegionCode stays
			// null.
			var query = new ReportingInformationQueryParam
			{
				Comment = Comment,
				RegionCode = SelectedRegion != null ? SelectedRegion.Key : null,
				ShowArchived = false
			};
			// With no company selected, ForCompanies is left as the query created it.
			if (_appState.CurrentSelectedCompany != null)
			{
				query.ForCompanies = new List<ICompany> { _appState.CurrentSelectedCompany };
			}
			_eventAggregator.GetEvent<DirtyDocumentsListFilterChangedEvent>().Publish(query);
		}

		/// <summary>
		/// Фильтр, пришедший извне, заменяет введенный на панели.
		/// </summary>
		private void OnSetupFilter(DirtyDocumentsFilterArg arg)
		{
			// The panel fields are cleared and IsFilterAccepted is set to false. The published
			// query ignores those fields: it holds only the document, companies and module from
			// the argument.
			ClearFilter();
			IsFilterAccepted = false;
			var query = new ReportingInformationQueryParam { Identifier = arg.DocumentIdentifier, ShowArchived = false };
			if (arg.Companies != null)
			{
				query.ForCompanies = arg.Companies.ToList();
			}
			if (arg.Module.HasValue)
			{
				query.ForModules.Add(arg.Module.Value);
			}
			_eventAggregator.GetEvent<DirtyDocumentsListFilterChangedEvent>().Publish(query);
		}

		protected override void OnClearFilter()
		{
			// Clearing and then applying publishes a query with empty fields that is still limited
			// to the selected company, if one is set.
			ClearFilter();
			OnApplyFilter();
		}
	}
}
