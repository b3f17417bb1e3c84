/*
 * Shows one page of FSGS reporting records and lets the user sort them, show or hide columns and
 * open items. A ReportingFilterChangedEvent or DocumentChangedEvent reaches RequestDocuments,
 * which caches the query, resets to page 1 and calls UpdateExchangesPerPage. That method runs
 * CreateReportingInfoToDisplay as a task on _taskFactory, wraps each record in an
 * FsgsReportingInfoAdapter with its region name, and DisplayReportingInfo hands the list to the UI
 * thread. _queryCache, CurrentPageNumber and ItemsPerPage are shared between the UI thread and
 * that task. A query must have been cached before paging or a document change triggers a load.
 */
namespace LANBEREL.Fsgs.Module.Views
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using Infrastructure.DAL;
	using Infrastructure.DAL.Entities;
	using Infrastructure.DAL.Facade;
	using Infrastructure.DAL.Repositories;
	using Infrastructure.DAL.Services;
	using Infrastructure.Interface.Entities;
	using Infrastructure.Interface.Entities.ReportingInformationUpdate;
	using Infrastructure.Interface.Events;
	using Infrastructure.Interface.Services;
	using Infrastructure.LogicLayer.Services;
	using JetBrains.Annotations;
	using LogicLayer.Services;
	using DAL.Facade;
	using Events;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.Events;
	using Microsoft.Practices.Prism.Regions;
   using Microsoft.Practices.Unity;
   using Infrastructure.Interface.ControlViews;
	using global::LANBEREL.Repository.DAL.Entities;
	using global::LANBEREL.Repository.Enums;
	using global::LANBEREL.Fsgs.Repository.Enums;
	using Services;
   using UnitOfWork;
	using Utility;
	using Utility.Extensions.Prism;
	using Utility.Interactions;
	using Utility.MVVM;
	using Utility.Reflection;
	using Utility.TPL;
	using Utility.WPF;

	/// <summary>
	///     View-model for displaying <see cref="IFsgsReportingInfoAdapter" /> item collection.
	/// </summary>
	internal class FsgsReportingListViewModel : WithCommandsViewModel, IFsgsReportingListViewModel
	{
		/// <summary>
		/// Applied to each loaded IReportingInformation after the database scope has closed.
		/// </summary>
		[NotNull]
		private readonly IReportingInfoUpdatersSet _reportingInfoUpdaters;

		/// <summary>
		/// Runs on the cached query before each load, and its return value replaces _queryCache.
		/// </summary>
		[NotNull]
		private readonly IReportingQueryUpdatersSet _reportingQueryUpdaters;

		/// <summary>
		/// Produces the background load tasks with the token, creation options and scheduler set in
		/// the constructor.
		/// </summary>
		[NotNull]
		private readonly TaskFactory<IEnumerable<IReportingInformation>> _taskFactory;

		/// <summary>
		/// Its token is handed to every task _taskFactory starts, and the load continuation returns
		/// early when its task reports IsCanceled.
		/// </summary>
		[NotNull]
		private readonly CancellationTokenSource _tokenSource;

		/// <summary>
		/// Unit of work for the reporting database; each load opens a ReadUncommitted scope on it.
		/// </summary>
		[NotNull]
		private readonly IInfrastructureUoWService _uowService;

      [NotNull]
      private readonly IInfrastructureDalFacade _infDalFacade;

      /// <summary>
      /// Unit of work around the column-visibility reads and writes of the IsShow properties.
      /// </summary>
      [NotNull]
      private readonly IFsgsUoWService _fsgsUoWService;

      [NotNull]
      private readonly IFsgsDalFacade _fsgsDalFacade;

		[NotNull]
		private readonly IEventAggregator _eventAggregator;

      [NotNull]
      private readonly IApplicationSettingsService _settingsService;

		[NotNull]
		private readonly IErrorsHandlerService _errorsHandlerService;

		[NotNull]
		private readonly IHostContentFactory _hostFactory;

		[NotNull]
		private readonly IRegionManager _regionManager;

		/// <summary>
		/// Looked up once per loaded record in the load continuation, outside any unit-of-work
		/// scope.
		/// </summary>
		[NotNull]
		private readonly IFsgsCountryRegionsRepository _regionsRep;


		/// <summary>
		/// Runs an action on the UI thread; the second constructor can replace the default
		/// dispatcher call with another runner.
		/// </summary>
		[NotNull]
		private readonly Action<Action> _runInUI;

		/// <summary>
		/// Supplies the companies used when a query names none.
		/// </summary>
		[NotNull]
		private readonly IApplicationState _appState;

      /// <summary>
      /// Starts as an empty list, not null, so sorting and view-state handling can enumerate it
      /// before the first load.
      /// </summary>
      private IEnumerable<IFsgsReportingInfoAdapter> _reports = new List<IFsgsReportingInfoAdapter>();
		private IFsgsReportingInfoAdapter _selectedReport;

		private NavigationPathInfo _navigationPathInfo;

		/// <summary>
		/// Null until RequestDocuments first runs; both the UI thread and the load task read and
		/// write it.
		/// </summary>
		private ReportingInformationQueryParam _queryCache;

		/// <summary>
		/// One-based; page 3 with 20 items per page skips 40 rows.
		/// </summary>
		private int _currentPageNumber = 1;
		/// <summary>
		/// Recomputed only by loads started with recalcItemsCount true.
		/// </summary>
		private int _totalItemsCount;
		/// <summary>
		/// Changing it does not reload; the next load reads it for TakeCount and SkipCount.
		/// </summary>
		private int _itemsPerPage;

		/// <summary>
		/// Direction of the matching sort: true is ascending; setting a flag re-sorts Reports at
		/// once.
		/// </summary>
		private bool _isDescriptionSortAsc;
		private bool _isCreatedSortAsc;
		private bool _isStatusSortAsc;
		private bool _isDepartmentSortAsc;
		private bool _isRegionSortAsc;
		private bool _isPeriodSortAsc;
		private bool _isYearSortAsc;

		private bool _isShowSettings;
      private bool _isBusy;

      private IDictionary<string, string> _regionsNamesDictionary;


		/// <summary>
		/// Constructor the Unity container uses. Every field is assigned before ConfigureCommands
		/// and SubscribeEvents, so a handler that runs at once finds all services set.
		/// </summary>
		[InjectionConstructor]
		public FsgsReportingListViewModel(
			[NotNull] IEventAggregator eventAggregator,
			[NotNull] IInfrastructureUoWService uowService,
         [NotNull] IInfrastructureDalFacade dalFacade, 
			[NotNull] IFsgsUoWService fsgsService,
         [NotNull] IFsgsDalFacade fsgsDalFacade,
			[NotNull] IReportingInfoUpdatersSet reportingInfoUpdaters,
			[NotNull] IReportingQueryUpdatersSet reportingQueryUpdaters,
			[NotNull] IErrorsHandlerService errorsService,
         [NotNull] IApplicationSettingsService settingsService,
			[NotNull] IHostContentFactory hostFactory,
			[NotNull] IRegionManager regionManager,
			[NotNull] IFsgsCountryRegionsRepository regionsRep,
			[NotNull] IApplicationState appState)
		{
			_eventAggregator = eventAggregator;
			_uowService = uowService;
         _infDalFacade = dalFacade;
			_fsgsUoWService = fsgsService;
         _fsgsDalFacade = fsgsDalFacade;
			_errorsHandlerService = errorsService;
         _settingsService = settingsService;
			_hostFactory = hostFactory;
			_regionManager = regionManager;
			_regionsRep = regionsRep;
			_appState = appState;
			_reportingInfoUpdaters = reportingInfoUpdaters;
			_reportingQueryUpdaters = reportingQueryUpdaters;

			// Default UI runner; the second constructor overwrites it.
			_runInUI = a => UIThreadDispatcher.Instance.Invoke(a);

			_tokenSource = new CancellationTokenSource();
			// The shared token lets a cancel on _tokenSource reach every queued load.
			_taskFactory = new TaskFactory<IEnumerable<IReportingInformation>>(
				_tokenSource.Token,
				TaskCreationOptions.LongRunning,
				TaskContinuationOptions.ExecuteSynchronously,
				new CustomTaskScheduler(1, 1));

			DialogRequest = new CanCloseUserDialogRequestt();
			ConfigureCommands();
			SubscribeEvents();
		}

		/// <summary>
		/// Chains to the injection constructor, then replaces the UI runner with the one passed in.
		/// </summary>
		public FsgsReportingListViewModel(
			[NotNull] IEventAggregator eventAggregator,
			[NotNull] IInfrastructureUoWService uowService,
         [NotNull] IInfrastructureDalFacade dalFacade, 
			[NotNull] IFsgsUoWService fsgsService,
         [NotNull] IFsgsDalFacade fsgsDalFacade,
			[NotNull] IReportingInfoUpdatersSet reportingInfoUpdaters,
			[NotNull] IReportingQueryUpdatersSet reportingQueryUpdaters,
			[NotNull] IErrorsHandlerService errorsService,
         [NotNull] IApplicationSettingsService settingsService,
			[NotNull] IHostContentFactory hostFactory,
			[NotNull] IRegionManager regionManager,
			[NotNull] IFsgsCountryRegionsRepository regionsRep,
         [NotNull] IApplicationState appState,
         [NotNull] Action<Action> runInUI)
         : this(eventAggregator, uowService, dalFacade, fsgsService, fsgsDalFacade, reportingInfoUpdaters, reportingQueryUpdaters, errorsService, settingsService, hostFactory, regionManager, regionsRep,
            appState)
		{
			_runInUI = runInUI;
		}

		/// <summary>
		/// Prism keeps this instance alive when the view is navigated away from, so the loaded page
		/// and sort state survive.
		/// </summary>
		public bool KeepAlive
		{
			get { return true; }
		}

		/// <summary>
		/// Always lets navigation away proceed.
		/// </summary>
		public void ConfirmNavigationRequest(NavigationContext navigationContext,
			Action<bool> continuationCallback)
		{
			continuationCallback(true);
		}

		/// <summary>
		/// Prism reuses this instance for every navigation request to this view.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{ }

		/// <summary>
		/// The IsShow getters re-read storage on each call, so raising these makes the view pick up
		/// visibility changed while it was away.
		/// </summary>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			RaisePropertyChanged(() => IsShowDate);
			RaisePropertyChanged(() => IsShowDepartment);
			RaisePropertyChanged(() => IsShowRegion);
			RaisePropertyChanged(() => IsShowName);
         RaisePropertyChanged(() => IsShowFileName);
			RaisePropertyChanged(() => IsShowPeriod);
			RaisePropertyChanged(() => IsShowYear);
			RaisePropertyChanged(() => IsShowState);
			RaisePropertyChanged(() => IsShowRoute);
         RaisePropertyChanged(() => IsShowUserLogin);
		}

		#region [  Свойства для видимости колонок  ]

		/// <summary>
		/// Each IsShow property has the same shape: the getter negates IsColumnDisabled for the
		/// statements-list node. The setter passes value to SetDisabledColumn, commits, then raises
		/// the change so the getter's fresh read sees the committed row.
		/// </summary>
		public bool IsShowDepartment
		{
			get
			{
				using (_fsgsUoWService.GetScope())
				{
					return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.Department);
				}
			}
			set
			{
				using (var scope = _fsgsUoWService.GetScope())
				{
					_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
							FsgsColumns.Department, value);

					// Commits inside the scope, before the change notification opens a new scope
					// to read the value back.
					scope.Commit();
				}

				RaisePropertyChanged(() => IsShowDepartment);
			}
		}

		public bool IsShowRegion
		{
			get
			{
				using (_fsgsUoWService.GetScope())
				{
					return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.Region);
				}
			}
			set
			{
				using (var scope = _fsgsUoWService.GetScope())
				{
					_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
							FsgsColumns.Region, value);

					scope.Commit();
				}

				RaisePropertyChanged(() => IsShowRegion);
			}
		}

		public bool IsShowRoute
		{
			get
			{
				using (_fsgsUoWService.GetScope())
				{
					return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.RouteRegNumber);
				}
			}
			set
			{
				using (var scope = _fsgsUoWService.GetScope())
				{
					_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
							FsgsColumns.RouteRegNumber, value);

					scope.Commit();
				}

				RaisePropertyChanged(() => IsShowRoute);
			}
		}

		public bool IsShowName
		{
			get
			{
				using (_fsgsUoWService.GetScope())
				{
					return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.DocName);
				}
			}
			set
			{
				using (var scope = _fsgsUoWService.GetScope())
				{
					_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
							FsgsColumns.DocName, value);

					scope.Commit();
				}

				RaisePropertyChanged(() => IsShowName);
			}
		}

      public bool IsShowFileName
      {
         get
         {
            using (_fsgsUoWService.GetScope())
            {
               return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
                  .IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.FileName);
            }
         }
         set
         {
            using (var scope = _fsgsUoWService.GetScope())
            {
               _fsgsDalFacade.Repositories.DisabledColumnsRepository
                  .SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
                     FsgsColumns.FileName, value);

               scope.Commit();
            }

            RaisePropertyChanged(() => IsShowFileName);
         }
      }

		public bool IsShowPeriod
		{
			get
			{
				using (_fsgsUoWService.GetScope())
				{
					return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.ReportingPeriod);
				}
			}
			set
			{
				using (var scope = _fsgsUoWService.GetScope())
				{
					_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
							FsgsColumns.ReportingPeriod, value);

					scope.Commit();
				}

				RaisePropertyChanged(() => IsShowPeriod);
			}
		}

		public bool IsShowYear
		{
			get
			{
				using (_fsgsUoWService.GetScope())
				{
					return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.ReportingYear);
				}
			}
			set
			{
				using (var scope = _fsgsUoWService.GetScope())
				{
					_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
							FsgsColumns.ReportingYear, value);
					scope.Commit();
				}

				RaisePropertyChanged(() => IsShowYear);
			}
		}

		/// <summary>
		/// The only column property that also publishes FsgsDisabledColumnsChangeEvent.
		/// </summary>
		public bool IsShowUserLogin
		{
			get
			{
				using (_fsgsUoWService.GetScope())
				{
					return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.UserLogin);
				}
			}
			set
			{
				using (var scope = _fsgsUoWService.GetScope())
				{
					_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
							FsgsColumns.UserLogin, value);

					scope.Commit();
				}

				// Tells other subscribers which column changed, after the change is committed.
				_eventAggregator.GetEvent<FsgsDisabledColumnsChangeEvent>().Publish(new FsgsDisabledColumnsChangeEvent()
				{
					FsgsColumns = FsgsColumns.UserLogin
				});

				RaisePropertyChanged(() => IsShowUserLogin);
			}
		}

		public bool IsShowState
		{
			get
			{
				using (_fsgsUoWService.GetScope())
				{
					return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.State);
				}
			}
			set
			{
				using (var scope = _fsgsUoWService.GetScope())
				{
					_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
							FsgsColumns.State, value);

					scope.Commit();
				}

				RaisePropertyChanged(() => IsShowState);
			}
		}

		public bool IsShowDate
		{
			get
			{
				using (_fsgsUoWService.GetScope())
				{
					return !_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList, FsgsColumns.Date);
				}
			}
			set
			{
				using (var scope = _fsgsUoWService.GetScope())
				{
					_fsgsDalFacade.Repositories.DisabledColumnsRepository
						.SetDisabledColumn(NavigationTreeNodes.RepReportingStatementsList,
							FsgsColumns.Date, value);

					scope.Commit();
				}

				RaisePropertyChanged(() => IsShowDate);
			}
		}

		#endregion

		/// <summary>
		/// Raised with a freshly created host before navigating a view into that host's region.
		/// </summary>
		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		/// <summary>
		/// Always replaced as a whole: loads and sort setters assign new lists rather than changing
		/// items in place.
		/// </summary>
		public IEnumerable<IFsgsReportingInfoAdapter> Reports
		{
			get { return _reports; }
			set
			{
				_reports = value;
				RaisePropertyChanged(() => Reports);
			}
		}

		/// <summary>
		///     Gets or sets an item in <see cref="Reports" /> collection which is currently selected.
		/// </summary>
		public IFsgsReportingInfoAdapter SelectedReporting
		{
			get { return _selectedReport; }
			set
			{
				// Reassigning the same adapter instance raises no change notification.
				if (ReferenceEquals(_selectedReport, value))
				{
					return;
				}

				_selectedReport = value;
				RaisePropertyChanged(() => SelectedReporting);
			}
		}

		/// <summary>
		///     Признак, что контрол занят подгрузкой, обработкой и тд
		/// </summary>
		public bool IsBusy
		{
			get { return _isBusy; }
			// Set true on the thread that starts a load; cleared only in DisplayReportingInfo on
			// the UI thread, so a canceled load leaves it true.
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		#region [  Sorting Properties  ]

		/// <summary>
		/// Each sort setter stores the direction and re-sorts only the loaded page in memory; it
		/// issues no new query. With 20 items on page 2, only those 20 are reordered.
		/// </summary>
		public bool IsDescriptionSortAsc
		{
			get { return _isDescriptionSortAsc; }
			set
			{
				_isDescriptionSortAsc = value;
				Reports = SortByDescription(Reports);
				RaisePropertyChanged(() => IsDescriptionSortAsc);
			}
		}

		public bool IsCreatedSortAsc
		{
			get { return _isCreatedSortAsc; }
			set
			{
				_isCreatedSortAsc = value;
				Reports = SortByCreated(Reports);
				RaisePropertyChanged(() => IsCreatedSortAsc);
			}
		}

		public bool IsStatusSortAsc
		{
			get { return _isStatusSortAsc; }
			set
			{
				_isStatusSortAsc = value;
				Reports = SortByStatus(Reports);
				RaisePropertyChanged(() => IsStatusSortAsc);
			}
		}

		public bool IsDepartmentSortAsc
		{
			get { return _isDepartmentSortAsc; }
			set
			{
				_isDepartmentSortAsc = value;
				Reports = SortByDepartment(Reports);
				RaisePropertyChanged(() => IsDepartmentSortAsc);
			}
		}

		public bool IsRegionSortAsc
		{
			get { return _isRegionSortAsc; }
			set
			{
				_isRegionSortAsc = value;
				Reports = SortByRegion(Reports);
				RaisePropertyChanged(() => IsRegionSortAsc);
			}
		}

		public bool IsPeriodSortAsc
		{
			get { return _isPeriodSortAsc; }
			set
			{
				_isPeriodSortAsc = value;
				Reports = SortByPeriod(Reports);
				RaisePropertyChanged(() => IsPeriodSortAsc);
			}
		}

		public bool IsYearSortAsc
		{
			get { return _isYearSortAsc; }
			set
			{
				_isYearSortAsc = value;
				Reports = SortByYear(Reports);
				RaisePropertyChanged(() => IsYearSortAsc);
			}
		}

		#endregion

		#region [  Pager Properties  ]

		public int CurrentPageNumber
		{
			get { return _currentPageNumber; }
			set
			{
				SetCurrentPageNumber(value, true);
			}
		}

		/// <summary>
		/// With needUpdateExchanges false, the page is only stored and announced. RequestDocuments
		/// uses this to avoid a second load. From the setter, moving from page 3 to 4 loads page 4
		/// without a recount, and setting 3 again loads nothing.
		/// </summary>
		private void SetCurrentPageNumber(int value, bool needUpdateExchanges)
		{
			if ((_currentPageNumber != value) && needUpdateExchanges)
			{
				// Stored first: the background load reads CurrentPageNumber.
				_currentPageNumber = value;
				UpdateExchangesPerPage(false);
			}

			_currentPageNumber = value;
			RaisePropertyChanged(() => CurrentPageNumber);
		}

		public int TotalItemsCount
		{
			get { return _totalItemsCount; }
			set
			{
				_totalItemsCount = value;
				RaisePropertyChanged(() => TotalItemsCount);
			}
		}

		public int ItemsPerPage
		{
			get { return _itemsPerPage; }
			set
			{
				_itemsPerPage = value;
				RaisePropertyChanged(() => ItemsPerPage);
			}
		}

		#endregion

		/// <summary>
		/// True with no company filter or with more than one company. A load fills a missing
		/// company list with the user's companies, so after a load it is false only when one
		/// company applies. It reads _queryCache and needs a cached query.
		/// </summary>
		public bool CanShowCompanyName
		{
			get { return _queryCache.ForCompanies == null || _queryCache.ForCompanies.Count > 1; }
		}

		/// <summary>
		///     Путь навигации.
		/// </summary>
		public NavigationPathInfo NavigationPathInfo
		{
			get { return _navigationPathInfo; }
			private set
			{
				_navigationPathInfo = value;
				RaisePropertyChanged(() => NavigationPathInfo);
			}
		}

		public bool IsShowSettings
		{
			get { return _isShowSettings; }
			set
			{
				_isShowSettings = value;
				RaisePropertyChanged(() => IsShowSettings);
			}
		}


		/// <summary>
		/// Each sort helper orders by its key in the chosen direction, puts equal keys newest
		/// first, and returns a materialized list so Reports is not a deferred query. SortByCreated
		/// has no tie-break.
		/// </summary>
		IEnumerable<IFsgsReportingInfoAdapter> SortByDescription(IEnumerable<IFsgsReportingInfoAdapter> reports)
		{
			if (_isDescriptionSortAsc)
				return reports.OrderBy(i => i.Description).ThenByDescending(i => i.CreationDate).ToList();

			return reports.OrderByDescending(i => i.Description).ThenByDescending(i => i.CreationDate).ToList();
		}

		IEnumerable<IFsgsReportingInfoAdapter> SortByCreated(IEnumerable<IFsgsReportingInfoAdapter> reports)
		{
			if (_isCreatedSortAsc)
				return reports.OrderBy(i => i.CreationDate).ToList();

			return reports.OrderByDescending(i => i.CreationDate).ToList();
		}

		IEnumerable<IFsgsReportingInfoAdapter> SortByStatus(IEnumerable<IFsgsReportingInfoAdapter> reports)
		{
			if (_isStatusSortAsc)
				return reports.OrderBy(i => i.Status).ThenByDescending(i => i.CreationDate).ToList();

			return reports.OrderByDescending(i => i.Status).ThenByDescending(i => i.CreationDate).ToList();
		}

		IEnumerable<IFsgsReportingInfoAdapter> SortByDepartment(IEnumerable<IFsgsReportingInfoAdapter> reports)
		{
			if (_isDepartmentSortAsc)
				return reports.OrderBy(i => i.DepartmentCode).ThenByDescending(i => i.CreationDate).ToList();

			return reports.OrderByDescending(i => i.DepartmentCode).ThenByDescending(i => i.CreationDate).ToList();
		}

		IEnumerable<IFsgsReportingInfoAdapter> SortByRegion(IEnumerable<IFsgsReportingInfoAdapter> reports)
		{
			if (_isRegionSortAsc)
				return reports.OrderBy(i => i.RegionName).ThenByDescending(i => i.CreationDate).ToList();

			return reports.OrderByDescending(i => i.RegionName).ThenByDescending(i => i.CreationDate).ToList();
		}

		IEnumerable<IFsgsReportingInfoAdapter> SortByPeriod(IEnumerable<IFsgsReportingInfoAdapter> reports)
		{
			if (_isPeriodSortAsc)
				return reports.OrderBy(i => i.ReportingPeriodName).ThenByDescending(i => i.CreationDate).ToList();

			return reports.OrderByDescending(i => i.ReportingPeriodName).ThenByDescending(i => i.CreationDate).ToList();
		}

		IEnumerable<IFsgsReportingInfoAdapter> SortByYear(IEnumerable<IFsgsReportingInfoAdapter> reports)
		{
			if (_isYearSortAsc)
				return reports.OrderBy(i => i.ReportingYear).ThenByDescending(i => i.CreationDate).ToList();

			return reports.OrderByDescending(i => i.ReportingYear).ThenByDescending(i => i.CreationDate).ToList();
		}

		private void ConfigureCommands()
		{
			// Commands are looked up by these string keys; each receives the row adapter as its
			// parameter.
			Commands["EditDocumentCommand"] = new DelegateCommand<IFsgsReportingInfoAdapter>(EditDocument);
			Commands["ViewDocumentCommand"] = new DelegateCommand<IFsgsReportingInfoAdapter>(ViewDocument);
			// Only an item that has a viewed action (an exchange; a draft has none) can be marked viewed.
			Commands["SetViewed"] = new DelegateCommand<IFsgsReportingInfoAdapter>(HandleSetViewedCommand, arg => arg.AdaptedItem.SetViewedAction != null);
			Commands["ViewDetails"] = new DelegateCommand<IFsgsReportingInfoAdapter>(ShowDetails);
		}

		/// <summary>
		/// The item's OpenEditAction chooses the view name. The callback creates a host, raises the
		/// dialog request with it, then navigates into the host's region.
		/// </summary>
		private void EditDocument(IFsgsReportingInfoAdapter arg)
		{
			arg.AdaptedItem.OpenEditAction(viewName =>
			{
				var mContext = _hostFactory.CreateHost();
				DialogRequest.Raise(mContext);
				_regionManager.RequestNavigate(mContext.RegionName, viewName);
			});
		}

		/// <summary>
		/// Same host, dialog and navigate steps as EditDocument, driven by the item's
		/// OpenViewAction.
		/// </summary>
		private void ViewDocument(IFsgsReportingInfoAdapter arg)
		{
			var val = arg.Status;

			arg.AdaptedItem.OpenViewAction.Invoke(delegate(string viewName)
			{
				var mContext = _hostFactory.CreateHost();
				DialogRequest.Raise(mContext);
				_regionManager.RequestNavigate(mContext.RegionName, viewName);
			});
		}

		private void HandleSetViewedCommand(IFsgsReportingInfoAdapter arg)
		{
			arg.AdaptedItem.SetViewedAction();
		}

		/// <summary>
		/// Deselects every row, then clears and unregisters the details region if it exists, so no
		/// earlier details view stays in it.
		/// </summary>
		private void HideDetails()
		{
			if (_reports != null)
			{
				foreach (var item in _reports)
				{
					item.IsSelected = false;
				}

				// The region that ShowDetailsAction below shows the details in.
				var regionName = "fsgs:ReportDetailsRegion";
				if (_regionManager.Regions.ContainsRegionWithName(regionName))
				{
					_regionManager.ClearRegionSafely(regionName);
					_regionManager.Regions.Remove(regionName);
				}
			}
		}

		/// <summary>
		/// Works as a toggle. Selection is read before HideDetails resets it: clicking an already
		/// selected row only hides details, while clicking another row deselects all and shows
		/// details for that one.
		/// </summary>
		private void ShowDetails(IFsgsReportingInfoAdapter adapter)
		{
			var saveSelection = adapter.IsSelected;
			HideDetails();
			if (!saveSelection)
			{
				adapter.IsSelected = true;
				adapter.AdaptedItem.ShowDetailsAction(
					"fsgs:ReportDetailsRegion",
					"fsgs:ReportsListCheckRegion");
			}
		}

		/// <summary>
		/// Subscribed with Prism's default options, so each handler runs on the thread that
		/// publishes the event.
		/// </summary>
		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(HandleDocumentChangedEvent);
			_eventAggregator.GetEvent<ReportingFilterChangedEvent>().Subscribe(OnFilterChanged);
			_eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Subscribe(HandleDocumentViewStateChanged);
		}

		/// <summary>
		/// Matches the event's identifier against each adapter's identifier rendered as a string;
		/// no match leaves Reports unchanged.
		/// </summary>
		private void HandleDocumentViewStateChanged(DocumentViewStateChangedEvent arg)
		{
			var mIFsgsReportingInfoAdapter = Reports.FirstOrDefault(d => d.AdaptedItem.Identifier.ToString() == arg.DocumentIdentifier);

			if (mIFsgsReportingInfoAdapter != null)
			{
				mIFsgsReportingInfoAdapter.Viewed = arg.IsViewed;
			}
		}

		/// <summary>
		/// Builds the breadcrumb from the first company's title, which is empty when no companies
		/// are named, and the list node's description. The query becomes the cache, the page is
		/// reset without a load, and one load then runs with a recount. The query object itself is
		/// cached, and the load later sets fields on it.
		/// </summary>
		private void RequestDocuments(ReportingInformationQueryParam query)
		{
			NavigationPathInfo = new NavigationPathInfo(
				string.Format("{0}/{1}",
					query.ForCompanies?.First()?.TitleWithComment,
               NavigationTreeNodes.RepReportingStatementsList.GetEnumDescriptionFrom()));

			_queryCache = query;
			SetCurrentPageNumber(1, false);
			UpdateExchangesPerPage(true);
			// Announces a null selected company, then asks the tree to recount for the first
			// company, or for null.
			_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
			// Пересчитать счетчики у дерева
			_eventAggregator.GetEvent<RecalcTreeCounters>().Publish(query.ForCompanies?.First());
		}

		/// <summary>
		/// Reloads from page 1 with the last cached query, which must already exist.
		/// </summary>
		private void HandleDocumentChangedEvent(DocumentChangedEventArg arg)
		{
			RequestDocuments(_queryCache);
		}

		private void OnFilterChanged(ReportingInformationQueryParam arg)
		{
			RequestDocuments(arg);
		}

		/// <summary>
		/// Returns at once, before any data arrives. The load runs through the error handler's
		/// wrapper on _taskFactory. The continuation maps each record to an adapter with its region
		/// name and passes the list to DisplayReportingInfo.
		/// </summary>
		private void UpdateExchangesPerPage(bool recalcItemsCount)
		{
			IsBusy = true;
			_taskFactory.StartNew(
				_errorsHandlerService.CreateFunction(this, "UpdateExchangesPerPage", "StartTask",
					() => CreateReportingInfoToDisplay(recalcItemsCount)
						.AsEnumerable()))
				.ContinueWith(t =>
				{
					if (t.IsCanceled)
					{
						return;
					}
					DisplayReportingInfo(t.Result.Select(r =>
						new FsgsReportingInfoAdapter(
							r, _regionsRep.GetRegionName(r.RegionCode)))
						.Cast<IFsgsReportingInfoAdapter>()
						.ToList());
				});
		}
		
		/// <summary>
		/// The notification for CanShowCompanyName is raised here because the load may have filled
		/// the company list. Results are always sorted by creation date; with _isCreatedSortAsc at
		/// its default false, newest come first, and other sort flags are not reapplied.
		/// </summary>
		private void DisplayReportingInfo(IEnumerable<IFsgsReportingInfoAdapter> reportingInfoCollection)
		{
			_runInUI(() =>
			{
				RaisePropertyChanged(() => CanShowCompanyName);
				Reports = SortByCreated(reportingInfoCollection);
				IsBusy = false;
			});
		}

		/// <summary>
		/// Prepares the cached query, optionally counts every match, then fetches one page.
		/// </summary>
		private List<IReportingInformation> CreateReportingInfoToDisplay(bool recalcItemsCount)
		{
			var result = new List<IReportingInformation>();

			using (_uowService.GetScope(System.Data.IsolationLevel.ReadUncommitted))
			{
				IReportingInformationRepository repo = _infDalFacade.Repositories.ReportingInfoRepository;

				// Forces newest-first order in the database before the query updaters run, so the
				// page boundaries follow creation date.
				_queryCache.OrderByCreationDate = OrderBy.Desc;
				_queryCache = _reportingQueryUpdaters.Update(_queryCache);
				if (_queryCache.ForCompanies == null)
				{
					_queryCache.ForCompanies = _appState.CompaniesAvailableForCurrentUser.ToList();
				}
				// Restricts every load to the FSGS module.
				_queryCache.ForModules = new[] { ModuleType.Fsgs }.ToList();


				if (recalcItemsCount)
				{
					// Take and skip are cleared so the count covers all matches and not one page.
					_queryCache.TakeCount = null;
					_queryCache.SkipCount = null;
					TotalItemsCount = (int) repo.QueryCount(_queryCache);
				}
				_queryCache.TakeCount = ItemsPerPage;
				// Page 3 with ItemsPerPage 20 gives SkipCount 40 and TakeCount 20.
				_queryCache.SkipCount = (CurrentPageNumber - 1)*(ItemsPerPage);
				result = repo.Query(_queryCache).ToList();
			}

			// Record updaters run after the scope is disposed and before the records reach the
			// continuation.
			result.ForEach(r => _reportingInfoUpdaters.Update(r));

			return result;
		}

		/// <summary>
		/// Uses the same host, dialog and navigate steps as the edit and view callbacks.
		/// </summary>
		[UsedImplicitly]
		private void OpenModal(string viewName)
		{
			var mContext = _hostFactory.CreateHost();
			DialogRequest.Raise(mContext);
			_regionManager.RequestNavigate(mContext.RegionName, viewName);
		}
	}
}
