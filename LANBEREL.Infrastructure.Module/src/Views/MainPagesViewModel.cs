/*
 * Runs the application's top menu. Each page has a boolean selection property, and setting one
 * routes through the page navigation dispatcher, which either runs that page's navigate method or
 * queues it when navigation is not allowed. A navigate method requests region views or publishes
 * module events, updates _appState.SelectedPart, and raises change notifications for its own flag
 * and for IsShowRightPanel. Moving between the main page and most other pages starts two
 * background fetches, reporting info and reporting counts, each on its own task factory. The count
 * result comes back to this class through ChangedReportingCountEvent, which fills the counters and
 * clears IsBusy.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using Microsoft.Practices.Prism.Events;
	using Microsoft.Practices.Prism.Regions;
	using LANBEREL.Infrastructure.DAL.Entities;
	using LANBEREL.Infrastructure.DAL.Services;
	using LANBEREL.Infrastructure.Interface.Entities;
	using LANBEREL.Infrastructure.Interface.Enums;
	using LANBEREL.Infrastructure.Interface.Events;
	using LANBEREL.Infrastructure.Interface.Events.Args;
	using LANBEREL.Infrastructure.Interface.Services;
	using LANBEREL.Infrastructure.Module.Constants;
	using LANBEREL.Infrastructure.Module.Events;
	using LANBEREL.Repository.Enums;
	using LANBEREL.Utility;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.MVVM;
	using LANBEREL.Utility.TPL;

	public class MainPagesViewModel : WithCommandsViewModel, IMainPagesViewModel
	{

		private readonly IRegionManager _regionManager;
		private readonly IEventAggregator _eventAggregator;
		private readonly IApplicationState _appState;

		private IErrorsHandlerService _errorsHandlerService;
		private readonly IApplicationSettingsService _settings;
		
		// Работа под кастомного планировщика

		TaskFactory<GetReportingInfoEventArg> _taskFactory;
		/// <summary>
		/// Its token is the default token of _taskFactory, and GetReportingInfo gives each request
		/// argument a delegate that polls this source's IsCancellationRequested.
		/// </summary>
		CancellationTokenSource _tokenSource;

		/// <summary>
		/// Own factory, scheduler instance and cancellation source for count requests, kept apart
		/// from the reporting-info pair above.
		/// </summary>
		TaskFactory<GetReportingCountEventArg> _countTaskFactory;
		CancellationTokenSource _countTokenSource;

		#region Поля для меню

		/// <summary>
		/// Selection flags for the menu pages. Each navigate method writes only its own flag, and
		/// RestoreNavigationState sets the previous page's flag back to true.
		/// </summary>
		private bool _isMainPageSelected;
		private bool _isReportingPageSelected;
		private bool _isEdoPageSelected;
		private bool _isContractorsCheckPageSelected;
		private bool _isCompaniesPageSelected;
		private bool _isSettingsPageSelected;
		private long _reportingCount;
		private long _edoDocumentsCount;
		/// <summary>
		/// Set to true by OnCompanyChanged and cleared by GetCounters when a count result arrives.
		/// </summary>
		private bool _isBusy;		
		/// <summary>
		/// Becomes true once the delegate from AfterViewLoadAction runs. Before that, a navigate
		/// method requests its views only if its page is already selected.
		/// </summary>
		private bool _isViewLoaded;
		/// <summary>
		/// Set from each header navigation event and read by ReportingNavigate, which passes its
		/// negation as WithoutRefresh and then resets it to true. It starts as false, so a first
		/// reporting navigation that does not come from such an event is sent with WithoutRefresh
		/// true.
		/// </summary>
		private bool _needRefreshData;
		private bool _isRightPanelOpen;
		private bool _isNewMassages;
		private readonly IPageNavigationDispatcher _pageNavigationDispatcher;
		private bool _isAnalisysPageSelected;
		private bool _isServicesPageSelected;

		/// <summary>
		/// Selects the main page through its property setter, so the full dispatcher path runs. It
		/// then creates both task factories, each with its own cancellation source and
		/// CustomTaskScheduler, registers the refresh command and subscribes to events.
		/// </summary>
		public MainPagesViewModel(IRegionManager regionManager,
			IApplicationState appState,
			IEventAggregator eventAggregator,
			IErrorsHandlerService errorsHandlerService,
			IPageNavigationDispatcher pagenavigationDispatcher,
			IApplicationSettingsService settings)
		{
			_pageNavigationDispatcher = pagenavigationDispatcher;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_appState = appState;
			_errorsHandlerService = errorsHandlerService;
			_settings = settings;

			IsMainPageSelected = true;

			_tokenSource = new CancellationTokenSource();
			_taskFactory = new TaskFactory<GetReportingInfoEventArg> (_tokenSource.Token, TaskCreationOptions.LongRunning, TaskContinuationOptions.ExecuteSynchronously,
												  new CustomTaskScheduler(1, 1));

			_countTokenSource = new CancellationTokenSource();
			_countTaskFactory = new TaskFactory<GetReportingCountEventArg>(_countTokenSource.Token, TaskCreationOptions.LongRunning, TaskContinuationOptions.ExecuteSynchronously,
												  new CustomTaskScheduler(1, 1));

			ConfigureCommands();
			SubscribeEvents();
		}

		/// <summary>
		/// Признак выбранного пункта в меню "Главная"
		/// </summary>
		public bool IsMainPageSelected
		{
			get { return _isMainPageSelected; }
			// When navigation is allowed, selecting goes through NavigateAsyncFrom with three
			// things: the current part as origin, the navigate action, and a fallback that
			// restores the origin. Deselecting runs the navigate method at once. When navigation
			// is not allowed, the navigate call is queued with AddPendingAction. Every page
			// property below follows the same shape.
			set
			{
				if (_pageNavigationDispatcher.IsNavigationAllowed)
				{
					if (value)
					{
						// The origin passed as the first argument is read now. The restore lambda
						// instead reads _appState.SelectedPart at the moment it is invoked.
						_pageNavigationDispatcher.NavigateAsyncFrom(_appState.SelectedPart,
							()=>MainPageNavigate(value),
							()=> RestoreNavigationState(_appState.SelectedPart, ()=> RaisePropertyChanged(()=>IsMainPageSelected)));
					}
					else
					{
						MainPageNavigate(value);
					}

				}
				else
				{
					_pageNavigationDispatcher.AddPendingAction(()=>MainPageNavigate(value));
				}

				// Published for any true value, even when the navigation was only queued or is
				// still pending in the dispatcher.
				if (value)
				{
					_eventAggregator.GetEvent<MainPageChangedEvent>().Publish(new MainPageChangedEventArg(HeaderPartsNames.MainPart));
				}
			}
		}

		private void MainPageNavigate(bool value)
		{
			// Views are requested only when selecting and either the page was already selected or
			// the view has loaded. On the constructor's first selection both are false, so no
			// views are requested then.
			if (value && (_isMainPageSelected || _isViewLoaded))
			{
				_regionManager.RequestNavigate("inf:MainPanelRegion", ViewNames.StaticContentView);
				_regionManager.RequestNavigate("inf:PassReportingRegion", ViewNames.PassReportingView);
			}
			_isMainPageSelected = value;

			// Fetches start only when arriving from another part, so reselecting the current main
			// page skips them. SelectedPart still names the previous part here because it is
			// updated below.
			if (_appState.SelectedPart != HeaderPartsNames.MainPart && value)
			{
				GetReportingInfo();
				GetReportingCountEvent();
			}

			if (_isMainPageSelected)
			{
				_appState.SelectedPart = HeaderPartsNames.MainPart;
			}

			// Runs for true and false alike, so any pass through here clears the new-messages
			// marker.
			IsNewMassages = false;
			RaisePropertyChanged(() => IsMainPageSelected);
			// IsShowRightPanel depends on SelectedPart, so every navigate method re-raises it
			// after the part may have changed.
			RaisePropertyChanged(() => IsShowRightPanel);
		}

		/// <summary>
		/// Признак выбранного пункта в меню "Реестр"
		/// </summary>
		public bool IsReportingPageSelected
		{
			get { return _isReportingPageSelected; }
			set
			{
				if (_pageNavigationDispatcher.IsNavigationAllowed)
				{
					if (value)
					{
						_pageNavigationDispatcher.NavigateAsyncFrom(_appState.SelectedPart,
							() => ReportingNavigate(value),
							() => RestoreNavigationState(_appState.SelectedPart, () => RaisePropertyChanged(() => IsReportingPageSelected)));
					}
					else
					{
						ReportingNavigate(value);
					}
				}
				else
				{
					_pageNavigationDispatcher.AddPendingAction(()=>ReportingNavigate(value));
				}

				if (value)
				{
					_eventAggregator.GetEvent<MainPageChangedEvent>().Publish(new MainPageChangedEventArg(HeaderPartsNames.ReportingPart));
				}
			}
		}

		private void ReportingNavigate(bool value)
		{
			if (value && (_isReportingPageSelected || _isViewLoaded))
			{
				// Publishes a reporting-list request for the current company. For example, after a
				// header event with NeedRefreshData false, this call sends WithoutRefresh true.
				// The next statement then resets the flag, so later calls send false.
				_eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(new NavigateToReportingRequestedArgs
				{
					State = ReportingPartsNames.ReportingList,
					Company = _appState.CurrentSelectedCompany,
					WithoutRefresh = !_needRefreshData
				});
			}
			_needRefreshData = true;
			_isReportingPageSelected = value;

			// The other pages start the fetches when leaving the main page. At this point
			// SelectedPart still names the main part.
			if (_appState.SelectedPart == HeaderPartsNames.MainPart && value)
			{
				GetReportingInfo();
				GetReportingCountEvent();
			}

			if (_isReportingPageSelected)
			{
				_appState.SelectedPart = HeaderPartsNames.ReportingPart;
			}

			RaisePropertyChanged(() => IsReportingPageSelected);
			RaisePropertyChanged(() => IsShowRightPanel);
		}

		/// <summary>
		/// Признак выбранного пункта в меню "Документы"
		/// </summary>
		public bool IsEdoPageSelected
		{
			get { return _isEdoPageSelected; }
			set
			{
				if (_pageNavigationDispatcher.IsNavigationAllowed)
				{
					if (value)
					{
						_pageNavigationDispatcher.NavigateAsyncFrom(_appState.SelectedPart,
							() => EdoNavigate(value),
							() => RestoreNavigationState(_appState.SelectedPart, () => RaisePropertyChanged(() => IsEdoPageSelected)));
					}
					else
					{
						EdoNavigate(value);
					}
				}
				else
				{
					_pageNavigationDispatcher.AddPendingAction(()=>EdoNavigate(value));
				}

				if (value)
				{
					_eventAggregator.GetEvent<MainPageChangedEvent>().Publish(new MainPageChangedEventArg(HeaderPartsNames.EdoPart));
				}
			}
		}

		private void EdoNavigate(bool value)
		{
			if (value && (_isEdoPageSelected || _isViewLoaded))
			{
				// The documents page publishes UpdateReportingListEvent with ModuleType.Edo and
				// does not navigate a region itself.
				_eventAggregator.GetEvent<UpdateReportingListEvent>().Publish(ModuleType.Edo);
			}
			_isEdoPageSelected = value;

			if (_appState.SelectedPart == HeaderPartsNames.MainPart && value)
			{
				GetReportingInfo();
				GetReportingCountEvent();
			}

			if (_isEdoPageSelected)
			{
				_appState.SelectedPart = HeaderPartsNames.EdoPart;
			}

			RaisePropertyChanged(() => IsEdoPageSelected);
			RaisePropertyChanged(() => IsShowRightPanel);
		}

		/// <summary>
		/// Признак выбранного пункта в меню "Аналитика"
		/// </summary>
		public bool IsAnalisysPageSelected
		{
			get { return _isAnalisysPageSelected; }
			set
			{
				if (_pageNavigationDispatcher.IsNavigationAllowed)
				{
					if (value)
					{
						_pageNavigationDispatcher.NavigateAsyncFrom(_appState.SelectedPart,
							() => AnalisysNavigate(value),
							() => RestoreNavigationState(_appState.SelectedPart, () => RaisePropertyChanged(() => IsAnalisysPageSelected)));
					}
					else
					{
						AnalisysNavigate(value);
					}
				}
				else
				{
					_pageNavigationDispatcher.AddPendingAction(() => AnalisysNavigate(value));
				}

				if (value)
				{
					_eventAggregator.GetEvent<MainPageChangedEvent>().Publish(new MainPageChangedEventArg(HeaderPartsNames.AnalisysPart));
				}
			}
		}

		/// <summary>
		/// Unlike the other non-main pages, this method starts no reporting fetches.
		/// HandleMainPageNavigationEvent never selects this page.
		/// </summary>
		private void AnalisysNavigate(bool value)
		{
			if (value && (_isAnalisysPageSelected || _isViewLoaded))
			{
				_eventAggregator.GetEvent<UpdateReportingListEvent>().Publish(ModuleType.Analisys);
			}
			_isAnalisysPageSelected = value;

			if (_isAnalisysPageSelected)
			{
				_appState.SelectedPart = HeaderPartsNames.AnalisysPart;
			}

			RaisePropertyChanged(() => IsAnalisysPageSelected);
			RaisePropertyChanged(() => IsShowRightPanel);
		}

		/// <summary>
		/// Признак выбранного пункта в меню "Контрагенты"
		/// </summary>
		public bool IsContractorsCheckPageSelected
		{
			get { return _isContractorsCheckPageSelected; }
			set
			{
				if (_pageNavigationDispatcher.IsNavigationAllowed)
				{
					if (value)
					{
						_pageNavigationDispatcher.NavigateAsyncFrom(_appState.SelectedPart,
							() => ContractorsCheckNavigate(value),
							() => RestoreNavigationState(_appState.SelectedPart, () => RaisePropertyChanged(() => IsContractorsCheckPageSelected)));
					}
					else
					{
						ContractorsCheckNavigate(value);
					}
				}
				else
				{
					_pageNavigationDispatcher.AddPendingAction(()=>ContractorsCheckNavigate(value));
				}

				if (value)
				{
					_eventAggregator.GetEvent<MainPageChangedEvent>().Publish(new MainPageChangedEventArg(HeaderPartsNames.ContractorsCheckPart));
				}
			}
		}

		private void ContractorsCheckNavigate(bool value)
		{
			// Requests no views or module events. It only sets the flag, starts the fetches when
			// leaving the main page, sets SelectedPart and raises notifications.
			_isContractorsCheckPageSelected = value;
			if (_appState.SelectedPart == HeaderPartsNames.MainPart && value)
			{
				GetReportingInfo();
				GetReportingCountEvent();
			}

			if (_isContractorsCheckPageSelected)
			{
				_appState.SelectedPart = HeaderPartsNames.ContractorsCheckPart;
			}

			RaisePropertyChanged(() => IsContractorsCheckPageSelected);
			RaisePropertyChanged(() => IsShowRightPanel);
		}

		/// <summary>
		/// Признак выбранного пункта в меню "Компании"
		/// </summary>
		public bool IsCompaniesPageSelected
		{
			get { return _isCompaniesPageSelected; }
			set
			{
				if (_pageNavigationDispatcher.IsNavigationAllowed)
				{
					if (value)
					{
						_pageNavigationDispatcher.NavigateAsyncFrom(_appState.SelectedPart,
							() => CompaniesNavigate(value),
							() => RestoreNavigationState(_appState.SelectedPart, () => RaisePropertyChanged(() => IsCompaniesPageSelected)));
					}
					else
					{
						CompaniesNavigate(value);
					}
				}
				else
				{
					_pageNavigationDispatcher.AddPendingAction(() => CompaniesNavigate(value));
				}

				if (value)
				{
					_eventAggregator.GetEvent<MainPageChangedEvent>().Publish(new MainPageChangedEventArg(HeaderPartsNames.CompaniesPart));
				}
			}
		}

		private void CompaniesNavigate(bool value)
		{
			if (value && (_isCompaniesPageSelected || _isViewLoaded))
			{
				_regionManager.RequestNavigate("inf:CompaniespageRegion", ViewNames.MainCompanyView);
				// Reads the active view right after RequestNavigate. Single throws unless the
				// companies region has exactly one active view, and that view must implement
				// IView<IMainCompanyViewModel> for its view model to be reached.
				var mainCompanyVM = _regionManager.Regions["inf:CompaniespageRegion"].ActiveViews.Single() as IView<IMainCompanyViewModel>;
				// Every entry to the companies page resets its inner view to the active companies
				// part.
				mainCompanyVM.ViewModel.SelectedPart = MainCompanyViewEnums.CompaniesPagePartsNames.ActiveCompaniesPart;
			}
			_isCompaniesPageSelected = value;

			if (_appState.SelectedPart == HeaderPartsNames.MainPart && value)
			{
				GetReportingInfo();
				GetReportingCountEvent();
			}

			if (_isCompaniesPageSelected)
			{
				_appState.SelectedPart = HeaderPartsNames.CompaniesPart;
			}

			RaisePropertyChanged(() => IsCompaniesPageSelected);
			RaisePropertyChanged(() => IsShowRightPanel);
		}

		/// <summary>
		/// Признак выбранного пункта в меню "Настройки"
		/// </summary>
		public bool IsSettingsPageSelected
		{
			get { return _isSettingsPageSelected; }
			set
			{
				if (_pageNavigationDispatcher.IsNavigationAllowed)
				{
					if (value)
					{
						_pageNavigationDispatcher.NavigateAsyncFrom(_appState.SelectedPart,
							() => SettingsNavigate(value),
							() => RestoreNavigationState(_appState.SelectedPart, () => RaisePropertyChanged(() => IsSettingsPageSelected)));
					}
					else
					{
						SettingsNavigate(value);
					}
				}
				else
				{
					_pageNavigationDispatcher.AddPendingAction(() => SettingsNavigate(value));
				}

				if (value)
				{
					_eventAggregator.GetEvent<MainPageChangedEvent>().Publish(new MainPageChangedEventArg(HeaderPartsNames.SettingsPart));
				}
			}
		}

		private void SettingsNavigate(bool value)
		{
			if (value && (_isSettingsPageSelected || _isViewLoaded))
			{
				_regionManager.RequestNavigate("inf:SettingsNavigationRegion", ViewNames.SettingsNavigationView);

				// Each entry to settings puts the update center back in the content region,
				// whatever content was shown before.
				_regionManager.RequestNavigate("inf:SettingsContentRegion", ViewNames.UpdateCenterView);
			}
			_isSettingsPageSelected = value;

			if (_appState.SelectedPart == HeaderPartsNames.MainPart && value)
			{
				GetReportingInfo();
				GetReportingCountEvent();
			}

			if (_isSettingsPageSelected)
			{
				_appState.SelectedPart = HeaderPartsNames.SettingsPart;
			}

			RaisePropertyChanged(() => IsSettingsPageSelected);
			RaisePropertyChanged(() => IsShowRightPanel);
		}

		/// <summary>
		/// Признак выбранного пункта в меню "Сервисы"
		/// </summary>
		public bool IsServicesPageSelected
		{
			get { return _isServicesPageSelected; }
			set
			{
				if (_pageNavigationDispatcher.IsNavigationAllowed)
				{
					if (value)
					{
						_pageNavigationDispatcher.NavigateAsyncFrom(_appState.SelectedPart,
							() => ServicesNavigate(value),
							() => RestoreNavigationState(_appState.SelectedPart, () => RaisePropertyChanged(() => IsServicesPageSelected)));
					}
					else
					{
						ServicesNavigate(value);
					}
				}
				else
				{
					_pageNavigationDispatcher.AddPendingAction(() => ServicesNavigate(value));
				}

				if (value)
				{
					_eventAggregator.GetEvent<MainPageChangedEvent>().Publish(new MainPageChangedEventArg(HeaderPartsNames.ServicesPart));
				}
			}
		}

		private void ServicesNavigate(bool value)
		{
			// Like the contractors page, this page requests no views or module events.
			_isServicesPageSelected = value;

			if (_appState.SelectedPart == HeaderPartsNames.MainPart && value)
			{
				GetReportingInfo();
				GetReportingCountEvent();
			}

			if (_isServicesPageSelected)
			{
				_appState.SelectedPart = HeaderPartsNames.ServicesPart;
			}

			RaisePropertyChanged(() => IsServicesPageSelected);
			RaisePropertyChanged(() => IsShowRightPanel);
		}

		/// <summary>
		/// Кол-во входящих транзакций 
		/// </summary>    
		public long ReportingCount
		{
			get { return this._reportingCount; }
			set
			{
				// Notifies on every set, even for an equal value. GetCounters fills this from
				// count results.
				this._reportingCount = value;
				this.RaisePropertyChanged(() => ReportingCount);
			}
		}

		/// <summary>
		/// Кол-во входящих транзакций ЭДО
		/// </summary>    
		public long EdoDocumentsCount
		{
			get { return this._edoDocumentsCount; }
			set
			{
				// Filled together with ReportingCount from the same count result.
				this._edoDocumentsCount = value;
				this.RaisePropertyChanged(() => EdoDocumentsCount);
			}
		}

		/// <summary>
		/// Each get returns a new delegate. Invoking it marks the view as loaded, so later navigate
		/// calls request their views, and publishes MainPagesLoadedEvent with a null payload.
		/// </summary>
		public Action AfterViewLoadAction
		{
			get
			{
				return () =>
				{
					_isViewLoaded = true;
					_eventAggregator.GetEvent<MainPagesLoadedEvent>().Publish(null);
				};
			}
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				// Skipping equal values keeps repeated busy or idle signals from raising extra
				// notifications.
				if (_isBusy == value)
				{
					return;
				}

				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		public bool IsNewMassages
		{
			get { return _isNewMassages; }
			private set
			{
				// Set to true only by OnReceiveMessagesComplete. It is cleared by MainPageNavigate
				// and by opening the right panel.
				if (_isNewMassages == value)
				{
					return;
				}

				_isNewMassages = value;
				RaisePropertyChanged(() => IsNewMassages);
			}
		}

		public bool IsRightPanelOpen
		{
			get { return _isRightPanelOpen; }
			set
			{
				if (_isRightPanelOpen == value)
				{
					return;
				}

				_isRightPanelOpen = value;

				// Opening the panel clears the new-messages marker. Every actual change, open or
				// close, is published through SpyAttentionPanelStateEvent before the property
				// notification.
				if (_isRightPanelOpen)
				{
					IsNewMassages = false;
				}
				_eventAggregator.GetEvent<SpyAttentionPanelStateEvent>().Publish(value);
				RaisePropertyChanged(() => IsRightPanelOpen);
			}
		}

		#endregion
		
		/// <summary>
		/// Page visibility is read from settings on each get. This class raises no change
		/// notification for these properties, so a changed setting shows only when a binding reads
		/// the property again.
		/// </summary>
		public bool IsShowReportingPage
		{
			get
			{
				return _settings.GetSetting<bool>("UI:ReportingPage.IsShowPage");
			}
		}

		public bool IsShowDocumentsPage
		{
			get
			{
				return _settings.GetSetting<bool>("UI:DocumentsPage.IsShowPage");
			}
		}

		public bool IsShowAnalysisPage
		{
			get
			{
				return _settings.GetSetting<bool>("UI:AnalysisPage.IsShowPage");
			}
		}

		public bool IsShowContractorsPage
		{
			get
			{
				return _settings.GetSetting<bool>("UI:ContractorsPage.IsShowPage");
			}
		}

		public bool IsShowServicesPage
		{
			get
			{
				return _settings.GetSetting<bool>("UI:ServicesPage.IsShowPage");
			}
		}

		public bool IsShowCompanyPage
        {
			get
			{
				return _settings.GetSetting<bool>("UI:CompaniesPage.IsShowPage");
			}
        }

		public bool IsShowRightPanel
		{
			get
			{
				// For a non-main part, the panel shows when either that page's counters setting or
				// its transactions setting is on. The main part never shows it, and any other part
				// value throws NotImplementedException.
				switch (_appState.SelectedPart)
				{
					case HeaderPartsNames.MainPart:
						return false;
					case HeaderPartsNames.ReportingPart:
						return _settings.GetSetting<bool>("UI:ReportingPage.IsShowCounters") ||
							   _settings.GetSetting<bool>("UI:ReportingPage.IsShowTransactions");
					case HeaderPartsNames.EdoPart:
						return _settings.GetSetting<bool>("UI:DocumentsPage.IsShowCounters") ||
							   _settings.GetSetting<bool>("UI:DocumentsPage.IsShowTransactions");
					case HeaderPartsNames.AnalisysPart:
						return _settings.GetSetting<bool>("UI:AnalysisPage.IsShowCounters") ||
							   _settings.GetSetting<bool>("UI:AnalysisPage.IsShowTransactions");
					case HeaderPartsNames.ContractorsCheckPart:
						return _settings.GetSetting<bool>("UI:ContractorsPage.IsShowCounters") ||
							   _settings.GetSetting<bool>("UI:ContractorsPage.IsShowTransactions");
					case HeaderPartsNames.CompaniesPart:
						return _settings.GetSetting<bool>("UI:CompaniesPage.IsShowCounters") ||
							   _settings.GetSetting<bool>("UI:CompaniesPage.IsShowTransactions");
					case HeaderPartsNames.SettingsPart:
						return _settings.GetSetting<bool>("UI:SettingsPage.IsShowCounters") ||
							   _settings.GetSetting<bool>("UI:SettingsPage.IsShowTransactions");
					case HeaderPartsNames.ServicesPart:
						return _settings.GetSetting<bool>("UI:ServicesPage.IsShowCounters") ||
							   _settings.GetSetting<bool>("UI:ServicesPage.IsShowTransactions");
				}

				throw new NotImplementedException("Неизвестная вкладка");
			}
		}


		private void ConfigureCommands()
		{
			// The command takes the same path as a menu click on the main page, including
			// dispatcher checks and the fetches.
			_commands["RefreshGeneralPage"] = new Microsoft.Practices.Prism.Commands.DelegateCommand(() => IsMainPageSelected = true);
		}

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<HeaderNavigationEvent>().Subscribe(HandleMainPageNavigationEvent);
			// Only this subscription is delivered on the UI thread, where GetCounters sets bound
			// properties. This class also publishes this event itself from the count task's
			// continuation.
			_eventAggregator.GetEvent<ChangedReportingCountEvent>().Subscribe(GetCounters, ThreadOption.UIThread);
			_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Subscribe(OnCompanyChanged);
			_eventAggregator.GetEvent<ReceiveMessagesCompleteEvent>().Subscribe(OnReceiveMessagesComplete);
			_eventAggregator.GetEvent<CloseExpanderEvent>().Subscribe(CloseExpander);
		}

		private void CloseExpander(CloseExpanderEvent obj)
		{
			// Goes through the IsRightPanelOpen setter, so a real close is also published on
			// SpyAttentionPanelStateEvent.
			IsRightPanelOpen = false;
		}

		private void GetCounters(ChangedReportingCountEventArg arg)
		{
			this.ReportingCount = arg.TotalCount;
			this.EdoDocumentsCount = arg.EdoTotalCount;
			// IsBusy, set by OnCompanyChanged, stays true until some ChangedReportingCountEvent
			// arrives, including the one published by GetReportingCountEvent.
			this.IsBusy = false;
		}

		private void HandleMainPageNavigationEvent(HeaderNavigationEventArg arg)
		{
			// Stored before a setter runs, so ReportingNavigate sees this request's value. It is
			// also stored for tabs that never read it.
			_needRefreshData = arg.NeedRefreshData;

			switch (arg.Tab)
			{
				case HeaderPartsNames.MainPart:
					IsMainPageSelected = true;
					break;

				case HeaderPartsNames.ReportingPart:
					IsReportingPageSelected = true;
					break;

				case HeaderPartsNames.EdoPart:
					IsEdoPageSelected = true;
					break;

				case HeaderPartsNames.ContractorsCheckPart:
					IsContractorsCheckPageSelected = true;
					break;

				case HeaderPartsNames.CompaniesPart:
					IsCompaniesPageSelected = true;
					break;

				case HeaderPartsNames.SettingsPart:
					IsSettingsPageSelected = true;
					break;
				case HeaderPartsNames.ServicesPart:
					IsServicesPageSelected = true;
					break;
				// AnalisysPart is matched but selects nothing. Tab values not listed are ignored
				// in the same way.
				case HeaderPartsNames.AnalisysPart:
					break;
			}
		}

		private void OnCompanyChanged(ICompany company)
		{
			IsBusy = true;
		}

		private void OnReceiveMessagesComplete(ReceiveMessagesCompleteEventArg arg)
		{
			// Marks new messages only when the user cannot already see them: off the main page,
			// with the panel closed, and at least one message received.
			if (_appState.SelectedPart != HeaderPartsNames.MainPart && !IsRightPanelOpen && arg.ReceivedCount > 0)
				IsNewMassages = true;
		}

		/// <summary>
		/// On _taskFactory, this builds the company list. It is null without a selected company;
		/// otherwise it holds the selected company plus, in CompanyIsGlava mode, each available
		/// company whose RepresentedBy Identifier matches it. For example, selected A with B and C
		/// represented by A gives [A, B, C].
		/// </summary>
		private void GetReportingInfo()
		{
			_taskFactory.StartNew(_errorsHandlerService.CreateFunction(this, "GetReportingInfo", "Start Task", () =>
			{
				List<ICompany> company = null;
				if (_appState.CurrentSelectedCompany != null)
				{
					company = new[] {_appState.CurrentSelectedCompany}.ToList();
					if (_appState.CurrentSelectedCompany.RepresentativeMode == Repository.Enums.RepresentativeModeEnum.CompanyIsGlava)
					{
						company.AddRange(_appState.CompaniesAvailableForCurrentUser.Where(e => e.RepresentedBy != null && e.RepresentedBy.Identifier == _appState.CurrentSelectedCompany.Identifier));
					}
				}

				// Companies are passed only when a company is selected and SelectedPart is the
				// main part at the time the task body runs. Otherwise the company-less constructor
				// is used.
				var arg = _appState.CurrentSelectedCompany.IsNull() ||
					_appState.SelectedPart != HeaderPartsNames.MainPart
					? new GetReportingInfoEventArg(20, () => _tokenSource.IsCancellationRequested)
					: new GetReportingInfoEventArg(company, 20, () => _tokenSource.IsCancellationRequested);

				// The same argument object is published on GetReportingInfoEvent and then returned
				// as the task result.
				_eventAggregator.GetEvent<GetReportingInfoEvent>().Publish(arg);

				return arg;
			})).ContinueWith(t =>
			{
				// The continuation republishes the result as ChangedReportingInfoEvent unless the
				// task was cancelled.
				if (!t.IsCanceled)
				{
					_eventAggregator.GetEvent<ChangedReportingInfoEvent>().Publish(new ChangedReportingInfoEventArg(t.Result));
				}
			});
		}

		private void GetReportingCountEvent()
		{
			// Builds the same company list as GetReportingInfo. Here the list is passed whenever a
			// company is selected, whatever the selected part.
			_countTaskFactory.StartNew(_errorsHandlerService.CreateFunction(this, "GetReportingCountEvent", "Start Task", () =>
			{
				List<ICompany> company = null;
				if (_appState.CurrentSelectedCompany != null)
				{
					company = new[] { _appState.CurrentSelectedCompany }.ToList();
					if (_appState.CurrentSelectedCompany.RepresentativeMode == Repository.Enums.RepresentativeModeEnum.CompanyIsGlava)
					{
						company.AddRange(_appState.CompaniesAvailableForCurrentUser.Where(e => e.RepresentedBy != null && e.RepresentedBy.Identifier == _appState.CurrentSelectedCompany.Identifier));
					}
				}
				var arg = _appState.CurrentSelectedCompany.IsNull()
					? new GetReportingCountEventArg(() => _countTokenSource.IsCancellationRequested)
					: new GetReportingCountEventArg(company, () => _countTokenSource.IsCancellationRequested);

				_eventAggregator.GetEvent<GetReportingCountEvent>().Publish(arg);

				return arg;
			})).ContinueWith(t =>
			{
				if (!t.IsCanceled)
				{
					// This publication reaches this class's own GetCounters on the UI thread,
					// which updates the counters and clears IsBusy.
					_eventAggregator.GetEvent<ChangedReportingCountEvent>().Publish(new ChangedReportingCountEventArg(t.Result));
				}
			});
		}

		/// <summary>
		/// The fallback given to NavigateAsyncFrom. It sets the previous tab's flag back to true
		/// without navigating and raises its notification, then runs the target's refresh action so
		/// the target control reads its flag again. With AnalisysPart, ServicesPart or any unlisted
		/// previous tab, nothing happens, not even the target refresh.
		/// </summary>
		private void RestoreNavigationState(HeaderPartsNames previousTab, Action targetTabRefreshAction)
		{
			switch (previousTab)
			{
				case HeaderPartsNames.CompaniesPart:
					_isCompaniesPageSelected = true;
					RaisePropertyChanged(() => IsCompaniesPageSelected);
					targetTabRefreshAction();
					break;
				case HeaderPartsNames.EdoPart:
					_isEdoPageSelected = true;
					RaisePropertyChanged(() => IsEdoPageSelected);
					targetTabRefreshAction();
					break;
				case HeaderPartsNames.ContractorsCheckPart:
					_isContractorsCheckPageSelected = true;
					RaisePropertyChanged(() => IsContractorsCheckPageSelected);
					targetTabRefreshAction();
					break;
				case HeaderPartsNames.MainPart:
					_isMainPageSelected = true;
					RaisePropertyChanged(() => IsMainPageSelected);
					targetTabRefreshAction();
					break;
				case HeaderPartsNames.ReportingPart:
					_isReportingPageSelected = true;
					RaisePropertyChanged(() => IsReportingPageSelected);
					targetTabRefreshAction();
					break;
				case HeaderPartsNames.SettingsPart:
					_isSettingsPageSelected = true;
					RaisePropertyChanged(() => IsSettingsPageSelected);
					targetTabRefreshAction();
					break;
				case HeaderPartsNames.AnalisysPart:
					break;
			}
		}
	}
}
