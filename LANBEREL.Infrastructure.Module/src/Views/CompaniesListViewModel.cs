/*
 * Shows the current user's companies as a paged, sorted and filtered list of CompanyAdapter rows,
 * and lets the user edit, archive, restore or delete them. Companies from application state are
 * cached once in _companiesCash and narrowed by ApplyFilter. GetPagesForCompanies then splits them
 * into numbered pages that keep each representative together with its filials. ReloadCompanyAsync
 * runs this work on a background task under a lock and copies the chosen page into Companies on
 * the UI thread. Property setters and the filter and edit-complete events all lead into
 * ReloadCompanyAsync, while archive and delete actions save through unit-of-work scopes and
 * publish events so other views refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Infrastructure.Module.Navigation;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Specifications;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
namespace LANBEREL.Infrastructure.Module.Views
{
	public class CompaniesListViewModel : WithCommandsViewModel, ICompaniesListViewModel
	{
		#region Fields
		/// <summary>
		/// The list the view binds to. It holds only the current page, is cleared and refilled on
		/// the UI thread by ReloadCompanyAsync, and is edited in place by FindAndRemoveAdapter.
		/// </summary>
		public ObservableCollection<CompanyAdapter> Companies { get; } =
			new ObservableCollection<CompanyAdapter>();
		/// <summary>
		/// The confirmation prompt for removing a plain company or filial. RemoveCompanyHandler
		/// chooses between this and the representative prompt by RepresentativeMode.
		/// </summary>
		private const string removeConfirmString =
			"Данная операция является необратимой, все документообороты будут удалены без возможности восстановления. Продолжить выполнение?";
		private const string representativeRemoveConfirmString =
			"Внимание, вместе с компанией УП также будут удалены все зависимые компании. Данная операция является необратимой, все документообороты будут удалены без возможности восстановления. Продолжить выполнение?";
		private readonly ILoggerFacade _logger;
		protected IInfrastructureUoWService _uowService;
		protected IInfrastructureDalFacade _dalFacade;
		protected IRegionManager _regionManager;
		protected IEventAggregator _eventAggregator;
		protected IApplicationState _appState;
		protected IHostContentFactory _hostFactory;
		protected IInfrastructureActivitiesSet _activitiesSet;
		protected IRegionNavigationService _navigationService;
		private readonly IDispatcherService _dispatcherService;
		protected bool _isArchiveMode;
		protected bool _isActive;
		private bool _isGroupEditorMode;

		private bool _isShowSettings;
		/// <summary>
		/// Page numbers are 1-based and match the keys of _pagedCompanies. Several places set the
		/// field directly instead of the property so that no second reload starts.
		/// </summary>
		private int _currentPageNumber;
		private int _totalItemsCount;
		/// <summary>
		/// Page capacity in rows. In GetPagesForCompanies a representative and each of its placed
		/// filials count as one row each.
		/// </summary>
		private int _itemsPerPage;
		private bool _isBusy;
		/// <summary>
		/// Guards the cache and page dictionary while LoadCompanies runs on a pool thread.
		/// </summary>
		private readonly object _syncObject = new object();
		private IApplicationSettingsService _settings;
		/// <summary>
		/// Token of the most recent reload. It is cancelled when a newer reload starts, so an older
		/// continuation does not overwrite Companies.
		/// </summary>
		private CancellationTokenSource _tokenSource;
		private IErrorsHandlerService _errorsService;
		/// <summary>
		/// The sort setters keep at most one of these two orders set; the constructor starts with
		/// the name order.
		/// </summary>
		private OrderBy? _sortByNameOrder;
		private OrderBy? _sortByInnOrder;
		private CompanyFilter _companyFilter;
		/// <summary>
		/// Companies eligible for display in both archive modes. It is filled only when empty, and
		/// the archive split happens later in GetPagesForCompanies.
		/// </summary>
		private List<ICompany> _companiesCash;
		/// <summary>
		/// Maps a page number to its adapters, rebuilt by GetPagesForCompanies.
		/// </summary>
		private IDictionary<int, List<CompanyAdapter>> _pagedCompanies;
		#endregion
		#region Constructors
		/// <summary>
		/// Collections and the filter are created before SubscribeEvents, so an event handled right
		/// away finds them ready. No load starts here; one begins when a bound property changes or
		/// an event arrives.
		/// </summary>
		public CompaniesListViewModel(
			IRegionManager regionManager,
			IEventAggregator eventAggregator,
			IInfrastructureUoWService uowService,
			IInfrastructureDalFacade dalFacade,
			IApplicationState appState,
			IApplicationSettingsService settings,
			IErrorsHandlerService errorsService,
			IHostContentFactory hostFactory,
			IInfrastructureActivitiesSet activitiesSet,
			ILoggerFacade logger,
			IDispatcherService dispatcherService)
		{
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_errorsService = errorsService;
			_hostFactory = hostFactory;
			_activitiesSet = activitiesSet;
			_settings = settings;
			_logger = logger;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_appState = appState;
			_dispatcherService = dispatcherService;
			_currentPageNumber = 1;
			_sortByNameOrder = OrderBy.Desc;
			InfoDialog = new UserDialogRequest();
			_companiesCash = new List<ICompany>();
			_pagedCompanies = new Dictionary<int, List<CompanyAdapter>>();
			_companyFilter = new CompanyFilter();
			SubscribeEvents();
			ConfigureCommands();
			EditCompanyDialog = new CanCloseUserDialogRequestt();
			UpdateAnalysisDialog = new CanCloseUserDialogRequestt();
			ConfirmDeleteRequest = new UserDialogRequest();
			RemoveCompanyRequest = new CanCloseUserDialogRequestt();
			_logger.Log("CompaniesListViewModel загружена", Category.Debug, Priority.Low);
		}
		#endregion
		#region INavigationAware Members

		public void ConfirmNavigationRequest(NavigationContext navigationContext,
			Action<bool> continuationCallback)
		{
			// Navigation away from this view is always allowed.
			continuationCallback(true);
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Answers true for every request, so the region reuses this instance instead of
			// creating a new view model.
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		/// <summary>
		/// The navigation service is kept for GoBack. The archive mode is read from the navigation
		/// parameters before the selected page part is announced, so the event reflects the new
		/// mode.
		/// </summary>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			_navigationService = navigationContext.NavigationService;
			SetupViewMode(navigationContext);
			_eventAggregator.GetEvent<MainCompanyViewEvents.SelectCompaniesPagePartEvent>().Publish(IsArchiveMode ? MainCompanyViewEnums.CompaniesPagePartsNames.ArchiveCompaniesPart : MainCompanyViewEnums.CompaniesPagePartsNames.ActiveCompaniesPart);
		}

		#endregion
		#region Properties
		public bool KeepAlive
		{
			get { return true; }
		}
		/// <summary>
		/// Changing the mode resets to page 1 and rebuilds the pages, because GetPagesForCompanies
		/// keeps only companies whose IsArchive equals this value. Change notification is raised
		/// even when the value is unchanged.
		/// </summary>
		public bool IsArchiveMode
		{
			get
			{
				return _isArchiveMode;
			}
			set
			{
				if (_isArchiveMode != value)
				{
					_isArchiveMode = value;
					_currentPageNumber = 1;
					ReloadCompanyAsync(needReformPages: true);
				}
				RaisePropertyChanged(() => IsArchiveMode);
			}
		}
		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}
		/// <summary>
		/// A page change reloads without rebuilding the pages; LoadCompanies only takes another
		/// slice of _pagedCompanies.
		/// </summary>
		public int CurrentPageNumber
		{
			get
			{
				return _currentPageNumber;
			}
			set
			{
				if (_currentPageNumber != value)
				{
					_currentPageNumber = value;
					ReloadCompanyAsync();
					RaisePropertyChanged(() => CurrentPageNumber);
				}
			}
		}
		public int TotalItemsCount
		{
			get { return _totalItemsCount; }
			// Set from LoadCompanies on the loading thread. Equal values raise no notification.
			private set
			{
				if (_totalItemsCount == value)
				{
					return;
				}
				_totalItemsCount = value;
				RaisePropertyChanged(() => TotalItemsCount);
			}
		}
		public int ItemsPerPage
		{
			get { return _itemsPerPage; }
			// The reload runs without needReformPages. The new size shapes the pages only when the
			// cache is still empty or a later reload rebuilds them.
			set
			{
				_itemsPerPage = value;
				ReloadCompanyAsync();
				RaisePropertyChanged(() => ItemsPerPage);
			}
		}
		public OrderBy? SortByNameOrder
		{
			get { return _sortByNameOrder; }
			// Setting the name order clears the INN order so that only one key applies. The pages
			// are then rebuilt here before the reload shows page 1. CurrentPageNumber is raised by
			// hand because only the field was reset.
			set
			{
				_sortByInnOrder = null;
				_sortByNameOrder = value;
				_currentPageNumber = 1;
				_pagedCompanies = GetPagesForCompanies(_companiesCash);
				ReloadCompanyAsync();
				RaisePropertyChanged(() => SortByNameOrder);
				RaisePropertyChanged(() => CurrentPageNumber);
			}
		}

		public OrderBy? SortByInnOrder
		{
			get { return _sortByInnOrder; }
			// This mirrors SortByNameOrder: it clears the name order, rebuilds the pages and
			// returns to page 1.
			set
			{
				_sortByNameOrder = null;
				_sortByInnOrder = value;
				_currentPageNumber = 1;
				_pagedCompanies = GetPagesForCompanies(_companiesCash);
				ReloadCompanyAsync();
				RaisePropertyChanged(() => SortByInnOrder);
				RaisePropertyChanged(() => CurrentPageNumber);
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
		/// This column flag and the ones after it are not stored in the view model. Each get and
		/// set goes to the settings service under its own key, so the values persist between
		/// sessions.
		/// </summary>
		public bool IsShowName
		{
			get { return _settings.GetSetting<bool>("UI:CompaniesPage.IsShowName"); }
			set
			{
				_settings.SaveSetting("UI:CompaniesPage.IsShowName", value);
				RaisePropertyChanged(() => IsShowName);
			}
		}
		public bool IsShowSigner
		{
			get { return _settings.GetSetting<bool>("UI:CompaniesPage.IsShowSigner"); }
			set
			{
				_settings.SaveSetting("UI:CompaniesPage.IsShowSigner", value);
				RaisePropertyChanged(() => IsShowSigner);
			}
		}

		public bool IsShowInn
		{
			get { return _settings.GetSetting<bool>("UI:CompaniesPage.IsShowInn"); }
			set
			{
				_settings.SaveSetting("UI:CompaniesPage.IsShowInn", value);
				RaisePropertyChanged(() => IsShowInn);
			}
		}
		public bool IsShowGroupName
		{
			get { return _settings.GetSetting<bool>("UI:CompaniesPage.IsShowGroup"); }
			set
			{
				_settings.SaveSetting("UI:CompaniesPage.IsShowGroup", value);
				RaisePropertyChanged(() => IsShowGroupName);
			}
		}
		public bool IsShowComment
		{
			get { return _settings.GetSetting<bool>("UI:CompaniesPage.IsShowComment"); }
			set
			{
				_settings.SaveSetting("UI:CompaniesPage.IsShowComment", value);
				RaisePropertyChanged(() => IsShowComment);
			}
		}
		#endregion
		#region Interactions
		/// <summary>
		/// Interaction requests raised for the view to show dialogs. The two CanClose requests
		/// receive a host whose region then displays the progress view.
		/// </summary>
		public UserDialogRequest InfoDialog { get; private set; }
		public CanCloseUserDialogRequestt EditCompanyDialog { get; private set; }
		public CanCloseUserDialogRequestt UpdateAnalysisDialog { get; private set; }
		public UserDialogRequest ConfirmDeleteRequest { get; private set; }

		public CanCloseUserDialogRequestt RemoveCompanyRequest { get; private set; }
		#endregion

		public bool IsGroupEditorMode
		{
			get
			{
				return _isGroupEditorMode;
			}
			set
			{
				_isGroupEditorMode = value;
				RaisePropertyChanged(() => IsGroupEditorMode);
			}
		}
		/// <summary>
		/// A plain auto-property with no change notification.
		/// </summary>
		public bool IsSelectedAllCompanies { get; set; }

		#region Methods
		#region SubscribeEvents
		/// <summary>
		/// Both subscriptions last for the life of this kept-alive instance.
		/// </summary>
		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<CompanyFilterChanged>().Subscribe(HandleCompanyFilterChanged);
			_eventAggregator.GetEvent<CompanyEditCompleteEvent>()
				.Subscribe(HandleCompanyEditCompleteEvent);
		}
		/// <summary>
		/// The cache is updated before the rebuild so that the new pages contain the edit. A null
		/// company only forces a rebuild. Delete notifications sent by
		/// ConfigureRemoveActivitiForCompany also end here.
		/// </summary>
		private void HandleCompanyEditCompleteEvent(CompanyEditCompleteEventArgs arg)
		{
			if (arg.Company != null)
			{
				UpdateCompanyCash(arg.Company, arg.WorkMode);
			}
			ReloadCompanyAsync(needReformPages: true);
		}
		/// <summary>
		/// Going through the CurrentPageNumber property starts a reload if the page was not already
		/// 1. The later ReloadCompanyAsync call cancels that run's token and rebuilds the pages
		/// with the new filter.
		/// </summary>
		private void HandleCompanyFilterChanged(CompanyFilterChangedArgs filterArgs)
		{
			CurrentPageNumber = 1;
			_companyFilter = new CompanyFilter(filterArgs.Inn, filterArgs.CompanyName,
				filterArgs.SelectedGroups, filterArgs.ShowUngroupedFilterValue);
			ReloadCompanyAsync(needApplyFilter: true);
		}
		#endregion



		#region ConfigureCommands
		/// <summary>
		/// Registers handlers under the names the view binds its commands to.
		/// </summary>
		private void ConfigureCommands()
		{
			_commands["EditCompany"] = new DelegateCommand<CompanyAdapter>(
				EditCompanyHandler);
			_commands["MoveToArchive"] = new DelegateCommand<CompanyAdapter>(
				MoveToArchiveHandler);
			_commands["RestoreFromArchive"] = new DelegateCommand<CompanyAdapter>(
				RestoreFromArchiveHandler);
			_commands["GoBack"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(GoBackHandler, CanGoBack));
			_commands["RemoveCompanyCommand"] = new DelegateCommand<CompanyAdapter>(RemoveCompanyHandler);
		}
		/// <summary>
		/// Runs only after the user confirms. It opens a host showing the progress view and builds
		/// a dictionary of activities to run. For a representative, the activities of every
		/// dependent filial are added before the company's own.
		/// </summary>
		private void RemoveCompanyHandler(CompanyAdapter company)
		{
			var isRepresentative = company.AdaptedCompany.RepresentativeMode == RepresentativeModeEnum.Representative;
			ConfirmDeleteRequest.Raise(isRepresentative ? representativeRemoveConfirmString : removeConfirmString, CommandInfo.GetInfo("utility:OKCommand", () =>
			{
				var activities = new Dictionary<IActivity, Action>();
				var host = _hostFactory.CreateHost();
				RemoveCompanyRequest.Raise(host);
				_regionManager.RequestNavigate(host.RegionName,
						CommonViewNames.ProgressReportView);

				if (isRepresentative)
				{
					// Filials are looked up among all companies available to the user, not in the
					// page cache, so archived filials are included too.
					var filials = _appState.CompaniesAvailableForCurrentUser.Where(c => c.RepresentedBy != null && c.RepresentedBy.Identifier == company.AdaptedCompany.Identifier).ToArray();
					foreach (var filial in filials)
					{
						// A fresh activity list is requested for each company, because ForCompany
						// binds every activity in it to a single company.
						var activity = GetRemoveConnectionActivity();
						activities.AddRange(ConfigureRemoveActivitiForCompany(filial, activity));
					}
				}
				var companyActivities = GetRemoveConnectionActivity();
				activities.AddRange(ConfigureRemoveActivitiForCompany(company.AdaptedCompany, companyActivities));
				_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Удаление", "Удаление завершено", activities));
			}));
		}

		/// <summary>
		/// Обрабатывает активность удаления компании.
		/// </summary>
		/// <param name="company"></param>
		/// <param name="removeConnectionActivities"></param>
		private Dictionary<IActivity, Action> ConfigureRemoveActivitiForCompany(ICompany company, IList<IForCompanyActivity> removeConnectionActivities)
		{
			// Connection-removal activities get no-op callbacks. The callback of the
			// company-removal activity publishes a Delete edit-complete event on the UI thread,
			// which removes the company from the cache and rebuilds the pages.
			var dictionary = new Dictionary<IActivity, Action>();
			foreach (var removeConnectionActivity in removeConnectionActivities)
			{
				removeConnectionActivity.ForCompany(company);
				dictionary.Add(removeConnectionActivity, () => { });
			}

			//1. RemoveCompanyActivity
			dictionary.Add(_activitiesSet.GetRemoveCompanyActivity(company),
				() =>
				{
					_dispatcherService.ExecuteInUIThread(
						() =>
						{
							_eventAggregator.GetEvent<CompanyEditCompleteEvent>()
								.Publish(new CompanyEditCompleteEventArgs(company, WorkMode.Delete));
						});
				});
			return dictionary;
		}

		/// <summary>
		/// Subscribers to RemoveCompanyEvent add their activities to the list they receive. The
		/// result holds whatever was added by the time Publish returns, and is empty if nothing
		/// subscribed.
		/// </summary>
		private IList<IForCompanyActivity> GetRemoveConnectionActivity()
		{
			var removeConnectionActivities = new List<IForCompanyActivity>();
			_eventAggregator.GetEvent<RemoveCompanyEvent>().Publish(removeConnectionActivities);
			return removeConnectionActivities;
		}

		private void GoBackHandler()
		{
			if (_navigationService.Journal.CanGoBack)
			{
				_navigationService.Journal.GoBack();
			}
		}
		private bool CanGoBack()
		{
			// Back navigation is offered only in archive mode, and only after OnNavigatedTo has
			// stored a navigation service.
			if (_navigationService.IsNull() || !IsArchiveMode)
			{
				return false;
			}
			return _navigationService.Journal.CanGoBack;
		}
		/// <summary>
		/// Navigates the region to the editor first, then publishes the company so the editor can
		/// load it.
		/// </summary>
		private void EditCompanyHandler(CompanyAdapter company)
		{
			if (company.IsNotNull())
			{
				_regionManager.RequestNavigate("inf:CompaniespageRegion",
				ViewNames.EditCompanyView);
				_eventAggregator.GetEvent<CompanyEditEvent>().Publish(new CompositCompanyAndModulEventArgs
				{
					Company = company.AdaptedCompany,
					TaxpayerType = company.AdaptedCompany.TaxpayerType
				});
			}
		}
		private void RestoreFromArchiveHandler(CompanyAdapter company)
		{
			// A company can be restored only if it has no representative or its representative is
			// active. The counters are refreshed in both branches.
			if (company.AdaptedCompany.RepresentedBy is null || !company.AdaptedCompany.RepresentedBy.IsArchive)
			{
				BaseArchiveHandler(company.AdaptedCompany, c => { c.IsArchive = false; });
			}
			else
			{
				InfoDialog.Raise(Text.DontHaveActiveRepresentative);
			}
			UpdateCounters();
		}
		private void UpdateCounters()
		{
			//Обновление лэйблов DocumentTypesPage
			_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
		}
		private void MoveToArchiveHandler(CompanyAdapter companyAdapter)
		{
			var company = companyAdapter.AdaptedCompany;

			// Counts active companies whose representative is this company. For a company that
			// represents no one the count is 0, so archiving goes ahead.
			long representativeActiveFilialsQuantity = 0;
			using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Always))
			{
				var param = new CompanyQueryParam
				{
					RepresentativeIdentifier = company.Identifier.ToString(),
					IsArchive = false
				};
				representativeActiveFilialsQuantity = _dalFacade.Repositories.CompaniesRepository.QueryCount(param);
			}

			if (representativeActiveFilialsQuantity == 0)
			{
				BaseArchiveHandler(company, c => { c.IsArchive = true; });
			}
			else
			{
				InfoDialog.Raise(Text.CantArchiveRepresentative);
			}
			UpdateCounters();
		}
		/// <summary>
		/// Works on the cached instance with the same Identifier, not on the object passed in. If
		/// no such instance is cached, it returns before saving or publishing anything. The save
		/// runs in its own new transaction, and the cache and page rows are updated only after
		/// commit.
		/// </summary>
		private void BaseArchiveHandler(ICompany company, Action<ICompany> modify)
		{
			ICompany actualCompany = null;
			using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
			{
				actualCompany = _companiesCash.FirstOrDefault(c => c.Identifier == company.Identifier);
				if (actualCompany.IsNull()) { return; }
				// The group is cleared on both archiving and restoring.
				actualCompany.CompanyGroup = null;
				modify(actualCompany);
				_dalFacade.Repositories.CompaniesRepository.Save(actualCompany);
				scope.Commit();
			}

			UpdateCompanyCash(actualCompany, WorkMode.Edit);
			// The row leaves the visible page because the company now belongs to the other mode.
			// The pages themselves are not rebuilt here.
			FindAndRemoveAdapter(actualCompany);

			// Copies the new archive flag onto the user's list of available companies when
			// restrictions apply, otherwise onto the passed instance.
			if (_appState.UseCurrentUserRestrictions)
			{
				var acceptableCompany = _appState.CompaniesAvailableForCurrentUser.FirstOrDefault(c => c.Identifier == actualCompany.Identifier);
				if (acceptableCompany != null)
				{
					acceptableCompany.IsArchive = actualCompany.IsArchive;
				}
			}
			else
			{
				company.IsArchive = actualCompany.IsArchive;
			}

			// Only a company that was just restored triggers the analysis update, and only when
			// the analysis page setting is on.
			if (_settings.GetSetting<bool>("UI:AnalysisPage.IsShowPage") && !actualCompany.IsArchive)
			{
				var host = _hostFactory.CreateHost();
				UpdateAnalysisDialog.Raise(host);
				_regionManager.RequestNavigate(host.RegionName,
					CommonViewNames.ProgressReportView);
				var updateActivity = _activitiesSet.GetUpdateAnalysisAvaibleActivityForCompany(actualCompany);
				var dictionary = new Dictionary<IActivity, Action> { { updateActivity, () => { } } };
				_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Аналитика", "Обновление параметров завершено!", dictionary));
			}
			//обновляем лэйблы документов и статусы рбс
			_eventAggregator.GetEvent<CompanyArchiveStateChangedEvent>().Publish(actualCompany);
		}

		/// <summary>
		/// A missing or empty parameter means active mode. TryParse leaves false for text it cannot
		/// read, so "True" gives archive mode and "yes" gives active mode.
		/// </summary>
		private void SetupViewMode(NavigationContext navigationContext)
		{
			var isArchiveParam =
			navigationContext.Parameters[NavigationParamsNames.IsArchiveMode];
			if (isArchiveParam.IsNullEmpty())
			{
				IsArchiveMode = false;
				return;
			}

			var isArchive = false;
			bool.TryParse(isArchiveParam, out isArchive);
			IsArchiveMode = isArchive;
		}
		#endregion
		#region Services

		#region loadCompany
		/// <summary>
		/// Both flags reduce to one LoadCompanies argument, since either one requires rebuilding
		/// the pages. Cancelling the old token stops that run's continuation, so only the newest
		/// result reaches Companies.
		/// </summary>
		private void ReloadCompanyAsync(bool needApplyFilter = false, bool needReformPages = false)
		{
			IsBusy = true;
			_logger.Log("Начинаем загружать компании", Category.Debug, Priority.Low);
			if (_tokenSource != null)
			{
				_tokenSource.Cancel();
			}
			_tokenSource = new CancellationTokenSource();
			// The loading delegate goes through the errors service wrapper under the name
			// UpdateCompaniesPerPage before it is scheduled.
			Task.Factory.StartNew(
				_errorsService.CreateFunction(
				this,
				"UpdateCompaniesPerPage",
				() =>
				{
					_logger.Log("Получение списка компаний...", Category.Debug, Priority.Low);
					return LoadCompanies(needApplyFilter || needReformPages);
				}),
				_tokenSource.Token)
				.ContinueWith(t =>
				{
					_logger.Log("Список компаний получен.", Category.Debug, Priority.Low);
					if (t.IsCanceled)
					{
						return;
					}
					// Companies is bound to the view, so it is changed only on the UI thread.
					_dispatcherService.ExecuteInUIThread(() =>
					{
						Companies.Clear();
						Companies.AddRange(t.Result);
					});
					IsBusy = false;
					_logger.Log("Список компаний установлен.", Category.Debug, Priority.Low);
				}, _tokenSource.Token);
		}
		/// <summary>
		/// The lock serialises overlapping reloads. The first call fills the cache: plain companies
		/// that meet the availability specification, and for each representative either the
		/// representative with its qualifying filials, or the representative alone if it meets the
		/// specification itself.
		/// </summary>
		private IEnumerable<CompanyAdapter> LoadCompanies(bool needReformPages)
		{
			lock (_syncObject)
			{
				// при первоначальной инициализации кэшируем компании для пользователя
				if (_companiesCash.Count == 0)
				{
					_logger.Log("Заполнение кэша списка компаний...", Category.Debug, Priority.Low);
					var companiesSpecification = _dalFacade.Specifications.CompaniesSpecifications.AllAvailableCompanies;
					var cachedCompanies = _appState.CompaniesAvailableForCurrentUser.Where(c => companiesSpecification.IsSatisfiedBy(c) && c.RepresentativeMode == RepresentativeModeEnum.None).ToList();

					foreach (var representative in _appState.CompaniesAvailableForCurrentUser.Where(c => c.RepresentativeMode == RepresentativeModeEnum.Representative))
					{
						var filials = _appState.CompaniesAvailableForCurrentUser.Where
						(x => x.RepresentedBy != null && x.RepresentedBy.Identifier == representative.Identifier && companiesSpecification.IsSatisfiedBy(x));

						if (filials != null && filials.Any())
						{
							cachedCompanies.AddRange(new ICompany[] { representative }.Concat(filials));
						}
						else
						{
							if (companiesSpecification.IsSatisfiedBy(representative))
							{
								cachedCompanies.Add(representative);
							}
						}
					}
					_companiesCash = cachedCompanies;
					var filteredCompanies = ApplyFilter(_companiesCash);
					_pagedCompanies = GetPagesForCompanies(filteredCompanies);
				}

				_logger.Log("Фильтрация списка компаний...", Category.Debug, Priority.Low);
				if (needReformPages)
				{
					UpdatePages();
				}
				_logger.Log("Получение общего кол-ва компаний...", Category.Debug, Priority.Low);
				//Получаем общее количество компаний
				TotalItemsCount = _pagedCompanies.Sum(c => c.Value.Count);

				//проверяем что компании есть
				if (TotalItemsCount == 0)
				{
					return new List<CompanyAdapter>();
				}
				// Page keys start at 1, matching CurrentPageNumber. A page that no longer exists
				// after the pages were rebuilt (its last company removed) gives way to the last one.
				if (!_pagedCompanies.ContainsKey(CurrentPageNumber))
				{
					_currentPageNumber = _pagedCompanies.Keys.Max();
					RaisePropertyChanged(() => CurrentPageNumber);
				}
				// ToList returns a copy, so the UI never holds the list stored in _pagedCompanies.
				var companies = _pagedCompanies[CurrentPageNumber].ToList();
				_logger.Log("Возврат списка компаний...", Category.Debug, Priority.Low);
				return companies;
			}
		}

		/// <summary>
		/// Keeps only companies in the current archive mode. Plain companies and representatives
		/// form the top-level queue, and filials stay in a separate list. A representative outside
		/// this mode that still has filials in it is added to the queue, so those filials get a
		/// heading row.
		/// </summary>
		private IDictionary<int, List<CompanyAdapter>> GetPagesForCompanies(IList<ICompany> companies)
		{
			var pagedCompanies = new Dictionary<int, List<CompanyAdapter>>();
			var usualAndRepresentative = companies.Where(c => (c.RepresentativeMode == RepresentativeModeEnum.None || c.RepresentativeMode == RepresentativeModeEnum.Representative)).Where(c => c.IsArchive == IsArchiveMode).ToList();
			usualAndRepresentative = SortCompanies(usualAndRepresentative).ToList();
			var filials = companies.Where(c => c.RepresentativeMode == RepresentativeModeEnum.Filial).Where(c => c.IsArchive == IsArchiveMode).ToList();
			filials = SortCompanies(filials).ToList();
			foreach (var item in filials.Where(c => !usualAndRepresentative.Any(u => u.Identifier == c.RepresentedBy.Identifier)).ToList().GroupBy(c => c.RepresentedBy.Identifier))
			{
				usualAndRepresentative.Add(item.First().RepresentedBy);
			}
			int pageCount = 1;
			int countInPage = 0;
			List<ICompany> foreignFilials = new List<ICompany>();
			IEnumerable<string> identifiers;
			using (var scope = _uowService.GetReadonlyScope())
			{
				// Read-only identifiers are fetched once per rebuild and used to set each
				// adapter's flag.
				identifiers = _dalFacade.Repositories.CompaniesRepository.GetReadOnlyCompaniesIdentifiers();
			}
			// Pages are filled until the queue is empty. For example, with ItemsPerPage 3,
			// representative R with F1–F4, and plain company A sorted after R: page 1 is R,F1,F2;
			// page 2 is R,F3,F4; page 3 is A.
			while (usualAndRepresentative.Count > 0)
			{
				var pageCompaies = new List<CompanyAdapter>();
				var usedCompanies = new List<ICompany>();
				foreach (var company in usualAndRepresentative)
				{
					var isBudgetFilial = identifiers.Any(t => t == company.Identifier.ToString());
					if (countInPage >= ItemsPerPage)
					{
						break;
					}
					switch (company.RepresentativeMode)
					{
						case RepresentativeModeEnum.None:
							{
								pageCompaies.Add(new CompanyAdapter(company, isBudgetFilial));
								usedCompanies.Add(company);
								countInPage++;
								break;
							}
						// The representative takes one row, then as many of its filials as still
						// fit. If some are left over, it is queued again so it heads the rest on
						// the next page.
						case RepresentativeModeEnum.Representative:
							{
								countInPage++;
								var filialsInCompany = filials.Where(c => c.RepresentedBy.Identifier == company.Identifier);
								int filialsCount = filialsInCompany.Count();
								int countToAdd = ItemsPerPage - countInPage;
								var filialsInCompanyToAdd = filialsInCompany.Take(countToAdd);
								var addedFilialsCount = filialsInCompanyToAdd.Count();
								countInPage += addedFilialsCount;
								pageCompaies.Add(new CompanyAdapter(company, isBudgetFilial));
								foreach (var filialInCompany in filialsInCompanyToAdd)
								{
									pageCompaies.Add(new CompanyAdapter(filialInCompany, isBudgetFilial));
								}
								usedCompanies.Add(company);
								usedCompanies.AddRange(filialsInCompanyToAdd);
								if (addedFilialsCount < filialsCount)
								{
									foreignFilials.Add(company);
								}
								break;
							}
						case RepresentativeModeEnum.Filial:
							{
								break;
							}
					}
				}
				pagedCompanies.Add(pageCount, pageCompaies);
				pageCount++;
				countInPage = 0;
				//отгрузка отработанных компаний
				usualAndRepresentative = usualAndRepresentative.Except(usedCompanies).ToList();
				filials = filials.Except(usedCompanies).ToList();
				usualAndRepresentative.AddRange(foreignFilials);
				usualAndRepresentative = SortCompanies(usualAndRepresentative).ToList();
				foreignFilials.Clear();
			}
			return pagedCompanies;
		}

		private void UpdatePages()
		{
			// Rebuilds from the filtered cache, so filter and archive mode both apply.
			_pagedCompanies = GetPagesForCompanies(ApplyFilter(_companiesCash));
		}
		#endregion
		#region updateCompaniesCash
		/// <summary>
		/// Edit and Create replace the cached entry with the same Identifier, or add it if none
		/// exists. For a representative, cached filials are pointed at the new instance so grouping
		/// and filtering see its current data. Delete removes the given instance; other modes
		/// change nothing.
		/// </summary>
		private void UpdateCompanyCash(ICompany company, WorkMode workMode)
		{
			switch (workMode)
			{
				case WorkMode.Edit:
				case WorkMode.Create:
				{
						var oldCompany = _companiesCash.FirstOrDefault(
							c => c.Identifier == company.Identifier);
						if (oldCompany != null)
						{
							_companiesCash.Replace(oldCompany, company);
							if (company.RepresentativeMode == RepresentativeModeEnum.Representative)
							{
								foreach (var filial in _companiesCash.Where(c => c.RepresentedBy != null && c.RepresentedBy.Identifier == company.Identifier).ToList())
								{
									filial.RepresentedBy = company;
								}
							}

						}
						else
						{
							_companiesCash.Add(company);
						}
						break;
					}
				case WorkMode.Delete:
					{
						_companiesCash.Remove(company);
						break;
					}
			}
		}

		/// <summary>
		/// Handles only the first row with the company's Identifier. A representative that still
		/// has filials among the user's companies keeps its row, refreshed with a new adapter; any
		/// other match is removed.
		/// </summary>
		private void FindAndRemoveAdapter(ICompany updatedCompany)
		{
			var oldCompanyIdentifier = updatedCompany.Identifier;
			IEnumerable<string> identifiers;
			using (var scope = _uowService.GetReadonlyScope())
			{
				identifiers = _dalFacade.Repositories.CompaniesRepository.GetReadOnlyCompaniesIdentifiers();
			}
			var isBudgetCompany = identifiers.Any(t => t == updatedCompany.Identifier.ToString());
			for (int i = 0; i < Companies.Count; i++)
			{
				if (Companies[i].AdaptedCompany.Identifier == oldCompanyIdentifier)
				{
					if (updatedCompany.RepresentativeMode == RepresentativeModeEnum.Representative)
					{
						bool isThereFilialsInCurrentPage = _appState.CompaniesAvailableForCurrentUser.Any(c => c.RepresentedBy != null && c.RepresentedBy.Identifier == oldCompanyIdentifier);
						if (isThereFilialsInCurrentPage)
						{
							Companies[i] = new CompanyAdapter(updatedCompany, isBudgetCompany);
							RaisePropertyChanged(() => Companies);
							break;
						}
					}
					Companies.Remove(Companies[i]);
					break;
				}
			}
		}
		#endregion

		/// <summary>
		/// A clear filter returns the input list itself. Otherwise a set is built from the
		/// ungrouped companies, when requested, plus the companies of each selected group,
		/// including filials whose representative is in that group. A null entry adds every
		/// company. INN and name then only narrow that set, so with no group chosen and ungrouped
		/// off the result is empty.
		/// </summary>
		private IList<ICompany> ApplyFilter(List<ICompany> companies)
		{
			var filteredCompanies = new List<ICompany>();
			var inn = _companyFilter.Inn;
			var cName = _companyFilter.CompanyName;
			var showUngrouped = _companyFilter.ShowUngroupedFilterValue;
			if (_companyFilter.IsClearFilter)
			{
				return companies;
			}

			if (showUngrouped)
			{
				filteredCompanies = companies.Where(company => company.CompanyGroup == null).ToList();
			}
			foreach (var selectedCompanyGroup in _companyFilter.SelectedCompanyGroups)
			{
				List<ICompany> companiesToFilter = companies;
				if (selectedCompanyGroup.IsNotNull())
				{
					companiesToFilter = companies.Where(
					company => company.CompanyGroup?.Identifier.ToString() == selectedCompanyGroup.Identifier.ToString()
							|| companies.SingleOrDefault(c => company.RepresentedBy?.Identifier.ToString() == c.Identifier.ToString())?.CompanyGroup?.Identifier.ToString() == selectedCompanyGroup.Identifier.ToString()).ToList();
				}

				foreach (var company in companiesToFilter)
				{
					filteredCompanies.Add(company);
				}
			}
			if (inn.IsNotNullEmptyOrWhiteSpace())
			{
				filteredCompanies = filteredCompanies.Where(c => c.InnString.Contains(inn)).ToList();
			}
			if (cName.IsNotNullEmptyOrWhiteSpace())
			{
				// Title matching ignores case by lowering both sides; INN matching above is a
				// plain substring test.
				filteredCompanies = filteredCompanies.Where(c => c.Title.ToLower().Contains(cName.ToLower())).ToList();
			}
			return filteredCompanies;
		}

		/// <summary>
		/// Returns null when companies is null or no sort key is set. Title is used when a name
		/// order is set, otherwise InnString. INN is compared as text, so "10" sorts before "9".
		/// </summary>
		private IEnumerable<ICompany> SortCompanies(IEnumerable<ICompany> companies)
		{
			//Документация https://msdn.microsoft.com/en-us/library/bb513716.aspx 
			if (companies.IsNull() || (!SortByNameOrder.HasValue && !SortByInnOrder.HasValue))
			{
				return null;
			}

			IEnumerable<ICompany> sortedCompanies = new List<ICompany>();
			if (SortByNameOrder.HasValue)
			{
				sortedCompanies = SortByNameOrder.Value == OrderBy.Desc ? companies.OrderBy(c => c.Title) : companies.OrderByDescending(c => c.Title);
			}
			else
			{
				sortedCompanies = SortByInnOrder.Value == OrderBy.Desc ? companies.OrderBy(c => c.InnString) : companies.OrderByDescending(c => c.InnString);
			}
			return sortedCompanies;
		}
		#endregion
		#endregion
	}
}
