/*
 * View model for the document-list filter panel. While the view is navigated to, it listens for
 * navigation-tree filter changes, finished mail exchanges, disabled-column changes and tree state
 * changes. It caches the last query, navigation path and company from the tree and republishes
 * them through PfrDocumentsFilterChangedEvent. Applying the filter layers the form's fields onto
 * the cached query through FillQuery and FillStatuses, while clearing republishes the cached query
 * unchanged. The summary report command runs the same filled query in a read-only scope and opens
 * a modal dialog to choose the report format.
 */
#region

using LANBEREL.Pfr.Module.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using ReportingPeriod = LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Repository.Constants;

#endregion

namespace LANBEREL.Pfr.Module.Views
{
	/// <summary>
	/// ViewModel для фильтра модуля "Почта ПФР"
	/// </summary>
	internal class PfrDocumentsListFilterViewModel : BaseDocumentFilterWithoutMaling, IPfrDocumentsListFilterViewModel,
		IConfirmNavigationRequest, IRegionMemberLifetime
	{
		private ReportingPeriod.IReportingPeriodSet _reportingPeriodSet;
		private IPfrDalFacade _dalFacade;
		private IPfrUoWService _uowService;
		/// <summary>
		/// Last query received from the navigation tree. It is the base for FillQuery and is
		/// republished as-is after a clear or a finished mail exchange. Until the first tree event
		/// arrives it holds its default value.
		/// </summary>
		private PfrExchangeQueryParam _cacheQuery;
		/// <summary>
		/// Fetched once in the constructor; every publish goes through this instance.
		/// </summary>
		private PfrDocumentsFilterChangedEvent _filterChangedEvent;
		private IEventAggregator _eventAggregator;
		private readonly IHostContentFactory _hostFactory;
		private readonly IRegionManager _regionManager;
		private readonly IDocumentExchangeInfoService _documentExchangeInfoService;
		private readonly IDocumentStatusDetector _stateDetector;

		#region Reporting Tree
		/// <summary>
		/// The navigation path and company come from the last tree event and travel with every
		/// publish; _company also supplies the report title.
		/// </summary>
		private string _navigationPath;
		protected ICompany _company;
		/// <summary>
		/// Current tree node; it is the key for the disabled-columns lookup behind
		/// IsShowFilterUserLogin.
		/// </summary>
		private NavigationTreeNodes _state;
		private string _userLogin;

		#endregion

		public PfrDocumentsListFilterViewModel(ReportingPeriod.IReportingPeriodSet reportingPeriodSet, IEventAggregator eventAggregator,
			IPfrDalFacade dalFacade, IPfrUoWService uowService, IApplicationSettingsService appSettings, IHostContentFactory hostFactory, 
			IRegionManager regionManager, 
			IDocumentExchangeInfoService documentExchangeInfoService, IDocumentStatusDetector stateDetector)
			: base(appSettings)
		{
			_reportingPeriodSet = reportingPeriodSet;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_eventAggregator = eventAggregator;
			_filterChangedEvent = eventAggregator.GetEvent<PfrDocumentsFilterChangedEvent>();
			_regionManager = regionManager;
			_hostFactory = hostFactory;
			_documentExchangeInfoService = documentExchangeInfoService;
			_stateDetector = stateDetector;
			// Periods and commands are set up here, but no events are subscribed until
			// OnNavigatedTo.
			InitPeriods();
			ConfigureInnerCommands();
		}

		public bool IsShowFilterUserLogin
		{
			get
			{
				// Each read opens its own read-only scope and queries the repository. The field is
				// visible unless the UserLogin column is disabled for the current tree node.
				using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly)) {
					return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PfrColumns.UserLogin);
				}
			}
		}

		public NavigationTreeNodes State
		{
			get
			{
				return _state;
			}
			private set 
			{
				_state = value;
				RaisePropertyChanged(() => State);
			}
		}

		public string UserLogin
		{
			get
			{
				return _userLogin;
			}
			set
			{
				_userLogin = value;
				RaisePropertyChanged(() => UserLogin);
			}
		}

		/// <summary>
		/// Обновляем список документов
		/// </summary>
		/// <param name="obj"></param>
		private void UpdateView(MailExchangeCompleteEvent obj)
		{
			// Republishes the cached tree query rather than a filled one, so the reloaded list
			// does not reapply the form's fields.
			PublishFilterChanged(_cacheQuery, _navigationPath, _company);
		}

		/// <summary>
		/// Инициализируем отчетные периоды для комбобоксов
		/// </summary>
		private void InitPeriods()
		{
			this.Periods = _reportingPeriodSet.AllPeriods;
		}

		/// <summary>
		/// Обработка Фильтра
		/// </summary>
		/// <param name="arg"></param>
		private void OnTreeFilterChanged(FilterChangedArg arg)
		{
			// The cached query is replaced only when the event carries one. Path and company are
			// always overwritten, and the result is published at once without the form's fields.
			if (arg.QueryFilter.HasValue) {
				_cacheQuery = arg.QueryFilter.Value;
			}
			_navigationPath = arg.NavigationPath;
			_company = arg.Company;
			PublishFilterChanged(_cacheQuery, _navigationPath, _company);
		}

		/// <summary>
		/// Публикация события FilterChanged
		/// </summary>
		/// <param name="queryFilter"></param>
		private void PublishFilterChanged(PfrExchangeQueryParam queryFilter, string navigationPath, ICompany company)
		{
			_filterChangedEvent.Publish(new FilterChangedArg(queryFilter, navigationPath, company));
		}

		private void SubscribeEvents()
		{
			// Removing the two navigation-bound handlers first keeps a repeated OnNavigatedTo on
			// this kept-alive instance from registering them twice.
			UnsubscribeEvents();
			_eventAggregator.GetEvent<NavigationTreeChangedFilter>().Subscribe(OnTreeFilterChanged);
			// UIThread dispatches UpdateView on the UI thread whatever thread publishes the event.
			_eventAggregator.GetEvent<MailExchangeCompleteEvent>().Subscribe(UpdateView, ThreadOption.UIThread);
			_eventAggregator.GetEvent<PfrDisabledColumnsChangeEvent>().Subscribe(PfrDisabledColumnsChanged);
			_eventAggregator.GetEvent<PfrTreeViewStateChanged>().Subscribe(OnNavigationTreeStateChanged);
		}

		private void UnsubscribeEvents()
		{
			_eventAggregator.GetEvent<NavigationTreeChangedFilter>().Unsubscribe(OnTreeFilterChanged);
			_eventAggregator.GetEvent<MailExchangeCompleteEvent>().Unsubscribe(UpdateView);
		}

		private void PfrDisabledColumnsChanged(PfrDisabledColumnsChangeEvent obj)
		{
			// Of the disabled columns, only UserLogin affects this filter, so only its change
			// refreshes the visibility flag.
			if (obj.PfrColumns == PfrColumns.UserLogin) {
				RaisePropertyChanged(() => IsShowFilterUserLogin);
			}
		}

		private void OnNavigationTreeStateChanged(NavigationTreeNodes arg)
		{
			// The visibility flag depends on the tree node, so a new State needs a new
			// IsShowFilterUserLogin notification.
			State = arg;
			RaisePropertyChanged(() => IsShowFilterUserLogin);
		}

		#region IConfirmNavigationRequest Members
		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			// Navigation away is always confirmed without asking.
			continuationCallback(true);
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// Detaches the tree and mail-exchange handlers so a view that is no longer shown stops
			// republishing.
			UnsubscribeEvents();
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			SubscribeEvents();
			// Resets the form without publishing; the list next changes when a tree event arrives.
			this.ClearFilter();
			UserLogin = null;
			IsFilterExpanded = false;
			IsFilterAccepted = false;
		}

		/// <summary>
		/// With IsNavigationTarget also returning true, the region keeps and reuses one instance,
		/// so state such as the cached query survives navigating away.
		/// </summary>
		public bool KeepAlive
		{
			get
			{
				return true;
			}
		}
		#endregion

		protected override void OnApplyFilter()
		{
			// Only form fields that are set override the cached query; the others keep the tree's
			// values.
			PublishFilterChanged(FillQuery(_cacheQuery), _navigationPath, _company);
		}

		protected override void OnClearFilter()
		{
			ClearFilter();
			UserLogin = null;
			// Publishing the cached tree query drops the form's filters from the list.
			PublishFilterChanged(_cacheQuery, _navigationPath, _company);
		}

		private PfrExchangeQueryParam FillQuery(PfrExchangeQueryParam arg)
		{
			var query = arg;

			// Unchecked OnlyNew does not set Viewed to true; the query keeps whatever Viewed the
			// tree gave it.
			if (OnlyNew) {
				query.Viewed = false;
			}
			if (FromDate.HasValue) {
				query.StartAfterDate = FromDate.Value;
			}
			if (ToDate.HasValue) {
				// ToDate goes through ToEndDay before becoming the upper bound, while FromDate is
				// used as-is.
				query.StartBeforeDate = ToDate.Value.ToEndDay();
			}
			if (SelectedPeriod.IsNotNull()) {
				query.Period = SelectedPeriod;
			}
			if (SelectedYear.HasValue) {
				query.Year = SelectedYear.Value;
			}
			if (!string.IsNullOrEmpty(Description)) {
				query.Description = Description;
			}
			if (IsNotShowDirty) {
				query.GetWithCreatedStatus = false;
			}

			// The login filter applies only while the column is visible; reading
			// IsShowFilterUserLogin here opens a read scope.
			if (IsShowFilterUserLogin && !string.IsNullOrEmpty(this.UserLogin)) {
				query.UserLogin = this.UserLogin;
			}

			query = FillStatuses(query);
				
			return query;
		}

		private PfrExchangeQueryParam FillStatuses(PfrExchangeQueryParam query)
		{
			// For example, NotSent yields Statuses = [Queued]. All lists six statuses and leaves
			// out New, Queued and Rejected. HasNotBeenSent, ApprovedKAL and RejectedKAL set
			// ReturnEmpty instead, and Skip or any value not listed leaves the query unchanged.
			switch (SelectedStatus) {
				case StatementStatus.Skip:
					break;
				case StatementStatus.All: 
					query.Statuses = 
						new List<DocumentExchangeStatus>(){DocumentExchangeStatus.Confirmed, 
						                                   DocumentExchangeStatus.Processed, 
						                                   DocumentExchangeStatus.Error, 
						                                   DocumentExchangeStatus.PacketSended,
						                                   DocumentExchangeStatus.Checking, 
						                                   DocumentExchangeStatus.Deleted};
					break;
				case StatementStatus.NotApproved: 
					query.Statuses = new List<DocumentExchangeStatus>(){DocumentExchangeStatus.New};
					break;
				case StatementStatus.NotSent:
					query.Statuses = new List<DocumentExchangeStatus>(){DocumentExchangeStatus.Queued};
					break;
				case StatementStatus.Rejected:
					query.Statuses = new List<DocumentExchangeStatus>(){DocumentExchangeStatus.Error, DocumentExchangeStatus.Rejected};
					break;
				case StatementStatus.HasNotBeenSent:
					query.ReturnEmpty = true;
					break;
				case StatementStatus.ApprovedKAL:
					query.ReturnEmpty = true;
					break;
				case StatementStatus.RejectedKAL:
					query.ReturnEmpty = true;
					break;
			}
			return query;
		}

		#region BuildSummaryReport

		private void ConfigureInnerCommands()
		{
			// Stored in the base class's Commands dictionary under this key.
			this.Commands["BuildSummaryReportCommand"] = new DelegateCommand(BuildSummaryReportHandler);
		}

		private void BuildSummaryReportHandler()
		{
            IEnumerable<DocumentInfoForReport> list;
            // ToArray runs the query and builds every row while the read-only scope is still open.
            using (_uowService.GetReadonlyScope()) {
                // A period description is looked up only when the period code, the year and the
                // main document are all present. Every row gets the same company title.
                list = _dalFacade.Repositories.ExchangeRepository.Query(FillQuery(_cacheQuery))
                                 .Select((exchange) =>
                                             new DocumentInfoForReport(
                                                 ModuleType.Pfr,
                                                 exchange.CreateDateLocal,
                                                 _company.TitleWithComment,
                                                 exchange.MainDocument?.FileName,
                                                 _documentExchangeInfoService.GetDescription(exchange),
                                                 string.IsNullOrEmpty(exchange.PeriodCode) || 
                                                 !exchange.Year.HasValue || exchange.MainDocument == null
                                                    ? null
                                                    : _documentExchangeInfoService
                                                          .GetPeriod(exchange.MainDocument.DocumentType, exchange.PeriodCode, exchange.Year.Value)
                                                 ?.Description,
                                                 exchange.Type == ExchangeType.NPF
                                                     ? null
                                                     : exchange.Year,
                                                 exchange.ForDepartmentCode,
                                                 _stateDetector.Get(exchange),
                                                 exchange.CorrectionNumber))
                                 .ToArray();
            }

            // Creates a dialog host and shows it modally through the event aggregator. It then
            // navigates the host's region to the format chooser and configures the chooser's view
            // model from that region with the rows.
            var host = _hostFactory.CreateHost();
		    _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ChooseSummaryReportFormatView);
            _regionManager.GetViewModel<IChooseSummaryReportFormatViewModel>(host.RegionName).Configure(list);
        }

		#endregion
	}
}
