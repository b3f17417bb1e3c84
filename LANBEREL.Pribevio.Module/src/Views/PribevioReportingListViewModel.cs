/*
 * Shows a paged, sortable list of Pribevio reporting information and lets the user open, view,
 * mark as viewed or expand each item. A filter or document-changed event goes to RequestDocuments,
 * which stores the query in _queryCache, resets the page to 1 and starts a load that also recounts
 * the total. A page change reloads only the current page from the same cached query. Each load
 * builds and runs the query on a task from _taskFactory and wraps the results in adapters. The UI
 * update, sorted by creation date, is posted through _runInUI. Column visibility properties read
 * and write per-column flags in a repository, each inside its own unit-of-work scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.Module.Views
{
	using System.Threading;
	using System.Threading.Tasks;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Unity;

	internal class PribevioReportingListViewModel : WithCommandsViewModel, IPribevioReportingListViewModel
	{
		#region Constructors

		/// <summary>
		/// Unity uses this constructor. UI work is posted through the application dispatcher.
		/// </summary>
		[InjectionConstructor]
		public PribevioReportingListViewModel(IEventAggregator eventAggregator, IInfrastructureUoWService uowService,
			IInfrastructureDalFacade infDalFacade, IPribevioUoWService pribevioService, IPribevioDalFacade pribevioDalFacade,
			IReportingInfoUpdatersSet reportingInfoUpdaters, IReportingQueryUpdatersSet reportingQueryUpdaters,
			IErrorsHandlerService errorsService, IHostContentFactory hostFactory, IRegionManager regionManager,
			IApplicationState appState, IFormSchemasFacade formSchemasFacade)
		{
			this._eventAggregator = eventAggregator;
			this._infUowService = uowService;
			this._infDalFacade = infDalFacade;
			this._pribevioUowService = pribevioService;
			this._pribevioDalFacade = pribevioDalFacade;
			this._errorsHandlerService = errorsService;
			this._hostFactory = hostFactory;
			this._regionManager = regionManager;
			this._appState = appState;
			this._formSchemasFacade = formSchemasFacade;

			_reportingInfoUpdaters = reportingInfoUpdaters;
			_reportingQueryUpdaters = reportingQueryUpdaters;
			// By default this forwards every UI update to UIThreadDispatcher.Instance.Invoke; the
			// second constructor replaces it afterwards.
			_runInUI = a => UIThreadDispatcher.Instance.Invoke(a);
			_tokenSource = new CancellationTokenSource();
			// Every load started by UpdateExchangesPerPage shares this factory, so all loads use
			// the same token and the same CustomTaskScheduler instance. LongRunning is passed as
			// the creation option.
			_taskFactory = new TaskFactory<IEnumerable<IReportingInformation>>(_tokenSource.Token, TaskCreationOptions.LongRunning,
														TaskContinuationOptions.LazyCancellation, new CustomTaskScheduler(1, 1));
			_currentPageNumber = 1;

			DialogRequest = new CanCloseUserDialogRequestt();

			// Commands are registered before events are subscribed, so they exist before any event
			// can cause a load.
			this.ConfigureCommands();
			this.SubscribeEvents();
		}

		/// <summary>
		/// Lets the caller supply how work is run on the UI thread, for example running it inline.
		/// The data-access parameters come in a different order than in the Unity constructor and
		/// are reordered when forwarded, so take care when adding arguments.
		/// </summary>
		public PribevioReportingListViewModel(IEventAggregator eventAggregator, IInfrastructureUoWService uowService,
			IInfrastructureDalFacade dalFacade, IPribevioDalFacade pribevioDalFacade, IPribevioUoWService pribevioUowService, IReportingInfoUpdatersSet reportingInfoUpdaters,
			IReportingQueryUpdatersSet reportingQueryUpdaters, IErrorsHandlerService errorsService, IHostContentFactory hostFactory,
			IRegionManager regionManager, IApplicationState appState, IFormSchemasFacade formSchemasFacade, Action<Action> runInUI)
			: this(eventAggregator, uowService, dalFacade, pribevioUowService, pribevioDalFacade, reportingInfoUpdaters, reportingQueryUpdaters, errorsService, hostFactory, regionManager
				  , appState, formSchemasFacade)
		{
			// The chained constructor has already set the dispatcher-based delegate, so this
			// assignment replaces it.
			_runInUI = runInUI;
		}

		#endregion

		#region IConfirmNavigationRequest Members
		/// <summary>
		/// Returning true tells Prism to keep this view model in the region after navigating away,
		/// so the list, page and cached query survive.
		/// </summary>
		public bool KeepAlive
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Navigation away from the list is never blocked; the callback is always given true.
		/// </summary>
		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			continuationCallback(true);
		}
		#endregion

		#region INavigationAware Members
		/// <summary>
		/// Any navigation request to this view reuses the existing instance instead of creating a
		/// new one.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		/// <summary>
		/// Re-raises the column flags so the bindings read them again from the repository, picking
		/// up changes made while the view was inactive.
		/// </summary>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			this.RaisePropertyChanged(() => IsShowDate);
			this.RaisePropertyChanged(() => IsShowDepartment);
			this.RaisePropertyChanged(() => IsShowRegion);
			this.RaisePropertyChanged(() => IsShowName);
			this.RaisePropertyChanged(() => IsShowFileName);
			this.RaisePropertyChanged(() => IsShowPeriod);
			this.RaisePropertyChanged(() => IsShowYear);
			this.RaisePropertyChanged(() => IsShowState);
			this.RaisePropertyChanged(() => IsShowRoute);
		}
		#endregion

		#region Public Properties

		#region Колонки

		/// <summary>
		/// Each column getter opens a read-committed scope and queries the repository on every
		/// read, with no caching. The setter persists the value with SetDisabledColumn, commits,
		/// and then notifies the binding.
		/// </summary>
		public bool IsShowDepartment
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.Department);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.Department, value);
					uow.Commit();
				}
				this.RaisePropertyChanged(() => IsShowDepartment);
			}
		}

		public bool IsShowRegion
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.Region);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.Region, value);
					uow.Commit();
				}
				this.RaisePropertyChanged(() => IsShowRegion);
			}
		}

		public bool IsShowRoute
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.RouteRegNumber);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.RouteRegNumber, value);
					uow.Commit();
				}
				this.RaisePropertyChanged(() => IsShowRoute);
			}
		}

		public bool IsShowName
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.DocName);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.DocName, value);
					uow.Commit();
				}
				this.RaisePropertyChanged(() => IsShowName);
			}
		}

		public bool IsShowFileName
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.FileName);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.FileName, value);
					uow.Commit();
				}
				this.RaisePropertyChanged(() => IsShowFileName);
			}
		}

		public bool IsShowPeriod
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.ReportingPeriod);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.ReportingPeriod, value);
					uow.Commit();
				}
				this.RaisePropertyChanged(() => IsShowPeriod);
			}
		}

		public bool IsShowYear
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.ReportingYear);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.ReportingYear, value);
					uow.Commit();
				}
				this.RaisePropertyChanged(() => IsShowYear);
			}
		}

		/// <summary>
		/// Unlike the other column setters, this one also publishes
		/// PribevioDisabledColumnsChangeEvent after the commit, so other subscribers can react to
		/// the user-login column changing.
		/// </summary>
		public bool IsShowUserLogin
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.UserLogin);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.UserLogin, value);
					uow.Commit();
				}
				this._eventAggregator.GetEvent<PribevioDisabledColumnsChangeEvent>().Publish(new PribevioDisabledColumnsChangeEvent { PribevioColumns = PribevioColumns.UserLogin });
				this.RaisePropertyChanged(() => IsShowUserLogin);
			}
		}

		public bool IsShowState
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.State);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.State, value);
					uow.Commit();
				}
				this.RaisePropertyChanged(() => IsShowState);
			}
		}

		public bool IsShowDate
		{
			get
			{
				using (_pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					return !_pribevioDalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.AllNodes, PribevioColumns.Date);
				}
			}
			set
			{
				using (var uow = _pribevioUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
				{
					_pribevioDalFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(NavigationTreeNodes.AllNodes, PribevioColumns.Date, value);
					uow.Commit();
				}
				this.RaisePropertyChanged(() => IsShowDate);
			}
		}

		#endregion

		/// <summary>
		/// The dialog request used to open a host window for editing or viewing a document before
		/// navigating into its region.
		/// </summary>
		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		/// <summary>
		/// Replaced as a whole by loads and sorts rather than changed in place. Each sort returns a
		/// new list, and assigning it raises the change notification.
		/// </summary>
		public IEnumerable<IPribevioReportingListAdapter> Reports
		{
			get
			{
				return _reports;
			}
			set
			{
				_reports = value;
				this.RaisePropertyChanged(() => Reports);
			}
		}

		/// <summary>
		/// The setter is private. It is set true when a load starts and false inside the UI
		/// callback that shows the results.
		/// </summary>
		public bool IsBusy
		{
			get
			{
				return _isBusy;
			}
			private set
			{
				_isBusy = value;
				this.RaisePropertyChanged(() => IsBusy);
			}
		}

		/// <summary>
		/// The field must be set before sorting, because SortByDescription reads
		/// _isDescriptionSortAsc to pick the direction. The same order holds for the other sort
		/// flags below.
		/// </summary>
		public bool IsDescriptionSortAsc
		{
			get
			{
				return _isDescriptionSortAsc;
			}
			set
			{
				_isDescriptionSortAsc = value;
				this.Reports = this.SortByDescription(this.Reports);
				this.RaisePropertyChanged(() => IsDescriptionSortAsc);
			}
		}

		public bool IsCreatedSortAsc
		{
			get
			{
				return _isCreatedSortAsc;
			}
			set
			{
				_isCreatedSortAsc = value;
				this.Reports = this.SortByCreated(this.Reports);
				this.RaisePropertyChanged(() => IsCreatedSortAsc);
			}
		}

		public bool IsStatusSortAsc
		{
			get
			{
				return _isStatusSortAsc;
			}
			set
			{
				_isStatusSortAsc = value;
				this.Reports = this.SortByStatus(this.Reports);
				this.RaisePropertyChanged(() => IsStatusSortAsc);
			}
		}

		public bool IsPeriodSortAsc
		{
			get
			{
				return this._isPeriodSortAsc;
			}
			set
			{
				this._isPeriodSortAsc = value;
				this.Reports = this.SortByPeriod(this.Reports);
				this.RaisePropertyChanged(() => IsPeriodSortAsc);
			}
		}

		public bool IsYearSortAsc
		{
			get
			{
				return this._isYearSortAsc;
			}
			set
			{
				this._isYearSortAsc = value;
				this.Reports = this.SortByYear(this.Reports);
				this.RaisePropertyChanged(() => this.IsYearSortAsc);
			}
		}

		/// <summary>
		/// Setting the page from the view reloads that page without recounting the total.
		/// RequestDocuments uses SetCurrentPageNumber with false instead, to reset to page 1
		/// without starting a second load.
		/// </summary>
		public int CurrentPageNumber
		{
			get
			{
				return this._currentPageNumber;
			}
			set
			{
				this.SetCurrentPageNumber(value, true);
			}
		}

		private void SetCurrentPageNumber(int value, bool needUpdateExchanges)
		{
			// The field is assigned before the load starts, because the query is built on the
			// task, which reads CurrentPageNumber when it runs.
			if (this._currentPageNumber != value && needUpdateExchanges)
			{
				this._currentPageNumber = value;
				this.UpdateExchangesPerPage(false);
			}
			// Reached in every case, so the value and the notification are applied even when no
			// load happens, as when RequestDocuments resets to page 1.
			this._currentPageNumber = value;
			this.RaisePropertyChanged(() => this.CurrentPageNumber);
		}

		public int TotalItemsCount
		{
			get
			{
				return this._totalItemsCount;
			}
			set
			{
				this._totalItemsCount = value;
				this.RaisePropertyChanged(() => this.TotalItemsCount);
			}
		}

		/// <summary>
		/// Used by CreateReportingInfoToDisplay as both the take count and the page stride.
		/// </summary>
		public int ItemsPerPage
		{
			get
			{
				return this._itemsPerPage;
			}
			set
			{
				this._itemsPerPage = value;
				this.RaisePropertyChanged(() => this.ItemsPerPage);
			}
		}

		/// <summary>
		/// True when no company restriction exists or more than one company is queried. For
		/// example, a filter with exactly one company hides the column. The load fills ForCompanies
		/// when it is null, so after a load the null case no longer applies.
		/// </summary>
		public bool CanShowCompanyName
		{
			get
			{
				return this._queryCache.ForCompanies == null || this._queryCache.ForCompanies.Count > 1;
			}
		}

		public NavigationPathInfo NavigationPathInfo
		{
			get { return _navigationPathInfo; }
			private set
			{
				_navigationPathInfo = value;
				this.RaisePropertyChanged(() => NavigationPathInfo);
			}
		}

		public bool IsShowSettings
		{
			get
			{
				return _isShowSettings;
			}
			set
			{
				_isShowSettings = value;
				this.RaisePropertyChanged(() => IsShowSettings);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Items with the same description keep newest-first order through the CreationDate
		/// tie-break. ToList fixes the order so Reports is not re-sorted lazily on every
		/// enumeration.
		/// </summary>
		private IEnumerable<IPribevioReportingListAdapter> SortByDescription(IEnumerable<IPribevioReportingListAdapter> reports)
		{
			if (this._isDescriptionSortAsc)
			{
				return reports.OrderBy(i => i.Description).ThenByDescending(i => i.CreationDate).ToList();
			}
			return reports.OrderByDescending(i => i.Description).ThenByDescending(i => i.CreationDate).ToList();
		}

		private IEnumerable<IPribevioReportingListAdapter> SortByCreated(IEnumerable<IPribevioReportingListAdapter> reports)
		{
			if (this._isCreatedSortAsc)
			{
				return reports.OrderBy(i => i.CreationDate).ToList();
			}
			return reports.OrderByDescending(i => i.CreationDate).ToList();
		}

		private IEnumerable<IPribevioReportingListAdapter> SortByStatus(IEnumerable<IPribevioReportingListAdapter> reports)
		{
			if (this._isStatusSortAsc)
			{
				return reports.OrderBy(i => i.Status).ThenByDescending(i => i.CreationDate).ToList();
			}
			return reports.OrderByDescending(i => i.Status).ThenByDescending(i => i.CreationDate).ToList();
		}

		private IEnumerable<IPribevioReportingListAdapter> SortByPeriod(IEnumerable<IPribevioReportingListAdapter> reports)
		{
			if (this._isPeriodSortAsc)
			{
				return reports.OrderBy(i => i.Description).ThenByDescending(i => i.CreationDate).ToList();
			}
			return reports.OrderByDescending(i => i.With(p => p.Description)).ThenByDescending(i => i.CreationDate).ToList();
		}

		private IEnumerable<IPribevioReportingListAdapter> SortByYear(IEnumerable<IPribevioReportingListAdapter> reports)
		{
			if (this._isYearSortAsc)
			{
				return reports.OrderBy(i => i.ReportingYear).ThenByDescending(i => i.CreationDate).ToList();
			}
			return reports.OrderByDescending(i => i.ReportingYear).ThenByDescending(i => i.CreationDate).ToList();
		}

		/// <summary>
		/// Commands are stored by key in _commands from WithCommandsViewModel, so the view must
		/// bind to these exact keys.
		/// </summary>
		private void ConfigureCommands()
		{
			this._commands["EditDocumentCommand"] = new DelegateCommand<IPribevioReportingListAdapter>(EditDocument);

			this._commands["ViewDocumentCommand"] = new DelegateCommand<IPribevioReportingListAdapter>(ViewDocument);

			// Only an item that has a viewed action (an exchange; a draft has none) can be marked viewed.
			this._commands["SetViewed"] = new DelegateCommand<IPribevioReportingListAdapter>(HandleSetViewedCommand, arg => arg.AdaptedItem.SetViewedAction != null);

			this._commands["ViewDetails"] = new DelegateCommand<IPribevioReportingListAdapter>(ShowDetails);
		}

		/// <summary>
		/// The adapted item decides how it opens. It calls back with a view name, and the callback
		/// creates a host dialog and navigates the host's region to that view.
		/// </summary>
		private void EditDocument(IPribevioReportingListAdapter arg)
		{
			arg.AdaptedItem.OpenEditAction(viewName =>
			{
				var host = this._hostFactory.CreateHost();
				this.DialogRequest.Raise(host);
				this._regionManager.RequestNavigate(host.RegionName, viewName);
			});
		}

		private void ViewDocument(IPribevioReportingListAdapter arg)
		{
			arg.AdaptedItem.OpenViewAction(viewName =>
			{
				var host = this._hostFactory.CreateHost();
				this.DialogRequest.Raise(host);
				this._regionManager.RequestNavigate(host.RegionName, viewName);
			});
		}

		private void HandleSetViewedCommand(IPribevioReportingListAdapter arg)
		{
			arg.AdaptedItem.SetViewedAction();
		}

		/// <summary>
		/// The three subscriptions are the only entry points that change the list contents or the
		/// viewed flag from outside this view model.
		/// </summary>
		private void SubscribeEvents()
		{
			this._eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(HandleDocumentChangedEvent);

			this._eventAggregator.GetEvent<ReportingFilterChangedEvent>().Subscribe(OnFilterChanged);

			this._eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Subscribe(HandleDocumentViewStateChanged);
		}

		/// <summary>
		/// Matches by comparing the item Identifier's string form with the event's identifier
		/// string. If nothing matches, nothing happens, so events for documents not on the current
		/// page are ignored.
		/// </summary>
		private void HandleDocumentViewStateChanged(DocumentViewStateChangedEvent arg)
		{
			var report =
				this.Reports.FirstOrDefault(
														   d => d.AdaptedItem.Identifier.ToString() == arg.DocumentIdentifier);
			if (report != null)
			{
				report.Viewed = arg.IsViewed;
			}
		}

		/// <summary>
		/// Builds the breadcrumb from the first company's TitleWithComment and the AllNodes
		/// description. If ForCompanies is null, the part before the slash is empty. The query is
		/// then cached, the page is reset to 1 without a load, and one load with a recount follows.
		/// </summary>
		private void RequestDocuments(ReportingInformationQueryParam query)
		{
			this.NavigationPathInfo =
				new NavigationPathInfo(string.Format("{0}/{1}", query.ForCompanies?.First()?.TitleWithComment, NavigationTreeNodes.AllNodes.GetEnumDescriptionFrom()));
			this._queryCache = query;
			this.SetCurrentPageNumber(1, false);
			this.UpdateExchangesPerPage(true);
		}

		/// <summary>
		/// Reloads with the last cached filter, so any document change refreshes from page 1 and
		/// the total is recounted.
		/// </summary>
		private void HandleDocumentChangedEvent(DocumentChangedEventArg arg)
		{
			this.RequestDocuments(this._queryCache);
		}

		private void OnFilterChanged(ReportingInformationQueryParam arg)
		{
			this.RequestDocuments(arg);
		}

		/// <summary>
		/// Clears the selection on every item and removes the details region, but only when a list
		/// exists. Both the region views and the region itself are removed, so the next
		/// ShowDetailsAction can register it again.
		/// </summary>
		private void HideDetails()
		{
			if (_reports != null)
			{
				foreach (var report in _reports)
				{
					report.IsSelected = false;
				}
				const string regionToRemove = "pribevio:ReportDetailsRegion";
				if (_regionManager.Regions.ContainsRegionWithName(regionToRemove))
				{
					this._regionManager.ClearRegionSafely(regionToRemove);
					this._regionManager.Regions.Remove(regionToRemove);
				}
			}
		}

		/// <summary>
		/// Clicking an item toggles its details. The selection is captured before HideDetails
		/// clears it. If the item was already selected, it stays closed. Otherwise it is selected
		/// and asked to fill the details and checks regions.
		/// </summary>
		private void ShowDetails(IPribevioReportingListAdapter adapter)
		{
			bool isDeselectAttempt = adapter.IsSelected;
			HideDetails();
			if (!isDeselectAttempt)
			{
				adapter.IsSelected = true;
				adapter.AdaptedItem.ShowDetailsAction("pribevio:ReportDetailsRegion", "pribevio:ListChecksRegion");
			}
		}

		/// <summary>
		/// recalcItemsCount is true only from RequestDocuments. Page changes pass false, so the
		/// total from the last filter is kept. The work is wrapped by the error handler's
		/// CreateFunction under this method's name and "StartTask".
		/// </summary>
		private void UpdateExchangesPerPage(bool recalcItemsCount)
		{
			this.IsBusy = true;
			this._taskFactory
				.StartNew(this._errorsHandlerService.CreateFunction<PribevioReportingListViewModel, IEnumerable<IReportingInformation>>(this,
					nameof(UpdateExchangesPerPage), "StartTask", () => this.CreateReportingInfoToDisplay(recalcItemsCount).AsEnumerable()))
				.ContinueWith(t =>
				{
					// A cancelled load leaves the current list and IsBusy unchanged.
					if (t.IsCanceled)
					{
						return;
					}
					this.DisplayReportingInfo(t.Result);
				});
		}

		/// <summary>
		/// Everything that touches bound state runs inside _runInUI. New results are always shown
		/// newest or oldest first according to the current created-date flag, whatever column was
		/// sorted before.
		/// </summary>
		private void DisplayReportingInfo(IEnumerable<IReportingInformation> reportingInfoCollection)
		{
			this._runInUI(() =>
			{
				this.RaisePropertyChanged(() => this.CanShowCompanyName);
				this.Reports = this.SortByCreated(reportingInfoCollection.Select(r => new PribevioReportingListAdapter(r)).Cast<IPribevioReportingListAdapter>().ToList());
				this.IsBusy = false;
			});
		}

		/// <summary>
		/// Runs on the background task and changes _queryCache in place, so the cache shared with
		/// the UI carries the forced ordering, company list, module and paging of the last load.
		/// </summary>
		private List<IReportingInformation> CreateReportingInfoToDisplay(bool recalcItemsCount)
		{
			var result = new List<IReportingInformation>();
			using (var infScope = this._infUowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
			{
				IReportingInformationRepository repository = this._infDalFacade.Repositories.ReportingInfoRepository;
				this._queryCache.OrderByCreationDate = OrderBy.Desc;
				// The updaters may return a different query object, so the cache is replaced with
				// whatever they return.
				this._queryCache = this._reportingQueryUpdaters.Update(this._queryCache);
				if (this._queryCache.ForCompanies == null)
				{
					this._queryCache.ForCompanies = this._appState.CompaniesAvailableForCurrentUser.ToList();
				}
				this._queryCache.ForModules = new List<ModuleType> { ModuleType.Pribevio };
				// Take and skip are cleared before counting so the count covers every matching
				// row, not just one page.
				if (recalcItemsCount)
				{
					this._queryCache.TakeCount = null;
					this._queryCache.SkipCount = null;
					this.TotalItemsCount = (int)repository.QueryCount(this._queryCache);
				}
				this._queryCache.TakeCount = this.ItemsPerPage;
				// For example, page 3 with 20 items per page gives skip 40 and take 20, which is
				// rows 41 to 60. On page 1 the skip is 0.
				this._queryCache.SkipCount = (this.CurrentPageNumber - 1) * this.ItemsPerPage;
				result = repository.Query(this._queryCache).ToList();
			}
			// The per-item updaters run after the infrastructure scope is disposed, on the same
			// background task, before the results reach the UI.
			result.ForEach(r => this._reportingInfoUpdaters.Update(r));
			return result;
		}

		private void OpenModal(string viewName)
		{
			var host = this._hostFactory.CreateHost();
			this.DialogRequest.Raise(host);
			this._regionManager.RequestNavigate(host.RegionName, viewName);
		}
 
		#endregion

		/// <summary>
		/// Runs on each loaded item before display; see CreateReportingInfoToDisplay.
		/// </summary>
		private readonly IReportingInfoUpdatersSet _reportingInfoUpdaters;
		/// <summary>
		/// Adjusts the cached query before every count and page query.
		/// </summary>
		private readonly IReportingQueryUpdatersSet _reportingQueryUpdaters;
		private readonly TaskFactory<IEnumerable<IReportingInformation>> _taskFactory;
		private readonly CancellationTokenSource _tokenSource;
		private readonly IInfrastructureUoWService _infUowService;
		private readonly IInfrastructureDalFacade _infDalFacade;
		private readonly IPribevioDalFacade _pribevioDalFacade;
		private readonly IPribevioUoWService _pribevioUowService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IErrorsHandlerService _errorsHandlerService;
		private readonly IHostContentFactory _hostFactory;
		private readonly IRegionManager _regionManager;
		private readonly IApplicationState _appState;
		private IFormSchemasFacade _formSchemasFacade;
		/// <summary>
		/// Starts as an empty list so sorting and HideDetails can run before the first load.
		/// </summary>
		private IEnumerable<IPribevioReportingListAdapter> _reports = new List<IPribevioReportingListAdapter>();
		private NavigationPathInfo _navigationPathInfo;

		#region чтобы не ходить в базу каждый раз при пейджинге
		/// <summary>
		/// Set only by RequestDocuments and changed by every load. It stays null until the first
		/// filter or document event, and CanShowCompanyName and the loads read it.
		/// </summary>
		private ReportingInformationQueryParam _queryCache;
		private readonly Action<Action> _runInUI;
		#endregion

		/// <summary>
		/// Starts at 1 from the constructor. Page numbers are 1-based, as the skip calculation
		/// assumes.
		/// </summary>
		private int _currentPageNumber;
		private int _totalItemsCount;
		private int _itemsPerPage;
		private bool _isDescriptionSortAsc;
		private bool _isCreatedSortAsc;
		private bool _isStatusSortAsc;
		private bool _isPeriodSortAsc;
		private bool _isYearSortAsc;
		private bool _isShowSettings;
		private bool _isBusy;
	}
}
