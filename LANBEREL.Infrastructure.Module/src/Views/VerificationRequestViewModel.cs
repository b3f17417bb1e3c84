/*
 * View model for a screen where the user picks a company and then a module to send a verification
 * request for. Each navigation to it reloads the available, non-archived companies inside a
 * unit-of-work scope. It then asks other parts of the program, through request events, which
 * modules each company has, and keeps only companies with a module other than Reports. Picking a
 * company clears the creation region, refreshes Modules through another request event and resets
 * the chosen module. Picking a module publishes an event that carries the full company. The
 * request type arrives by event into NextActionType, and GoBack publishes navigation to the
 * reporting list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
	public class VerificationRequestViewModel : WithCommandsViewModel, IVerificationRequestViewModel
	{
		protected List<ShortCompanyInfo> _companies;
		protected ShortCompanyInfo _selectedCompany;
		protected IInfrastructureUoWService _uowService;
		protected IInfrastructureDalFacade _dalFacade;
		protected IEventAggregator _eventAggregator;
		protected IApplicationState _appState;
		protected IRegionManager _regionManager;
		protected IHostContentFactory _hostFactory;
		protected IRegionNavigationService _navigationService;
		
		private IEnumerable<ModuleType> _modules;
		private ModuleType? _selectedReportingModule;
		private IGlobalCommands _globalCommands;
		private RequestType? _nextActionType;

		private ILoggerFacade _loger;
		
		public VerificationRequestViewModel(IEventAggregator eventAggregator,
	                                        IApplicationState appState,
	                                        IInfrastructureUoWService uowService,
	                                        IInfrastructureDalFacade dalFacade,
	                                        IRegionManager regionManager,
	                                        IHostContentFactory hostFactory,
	                                        IGlobalCommands globalCommands,
		                                    ILoggerFacade loger)
		{
			_loger = loger;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_eventAggregator = eventAggregator;
			_appState = appState;
			_regionManager = regionManager;
			_hostFactory = hostFactory;
			GlobalCommands = globalCommands;
			// Subscriptions are made once, in the constructor, and stay active for the life of
			// this instance.
			SubscribeEvents();
			ConfigureCommands();
		}

		#region Implementation of IConfirmNavigationRequest

		/// <summary>
		/// Keeps this instance in the region after navigating away, so state and subscriptions
		/// persist between visits.
		/// </summary>
		public bool KeepAlive
		{
			get
			{
				return true;
			}
		}

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			// Leaving the view is always allowed, with no prompt.
			continuationCallback(true);
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// The existing instance is reused for every navigation request to this view.
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// Removes the send-request global command by name when the view is left.
			_globalCommands.UnregisterCommand("inf:SendVerificationRequestCommand");
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			_navigationService = navigationContext.NavigationService;
			// The company list is rebuilt on every visit.
			LoadCompaniesList();
		}
		#endregion

		#region view model specific properties

		public IEnumerable<ShortCompanyInfo> Companies
		{
			get
			{
				return _companies;
			}
		}

		public ShortCompanyInfo SelectedCompany
		{
			get
			{
				return _selectedCompany;
			}
			set
			{
				// Setting the same company again skips the region clear and the module re-request.
				if(_selectedCompany == value)
				{
					return;
				}
				_selectedCompany = value;
				// Runs before the change notification, so Modules is already refreshed and
				// SelectedReportingModule reset when bindings react.
				UpdateAvailableReportingTypes();
				RaisePropertyChanged(() => SelectedCompany);
			}
		}

		public IEnumerable<ModuleType> Modules
		{
			get
			{
				return _modules;
			}
			private set
			{
				_modules = value;
				RaisePropertyChanged(() => Modules);
			}
		}

		public RequestType? NextActionType
		{
			get
			{
				return _nextActionType;
			}
			private set
			{
				_nextActionType = value;
				RaisePropertyChanged(() => NextActionType);
			}
		}

		public ModuleType? SelectedReportingModule
		{
			get
			{
				return _selectedReportingModule;
			}
			set
			{
				_selectedReportingModule = value;
				// No event is published for null, such as the reset done by
				// UpdateAvailableReportingTypes. With no company selected, GetCompany passes null
				// as the company.
				if(_selectedReportingModule.HasValue)
				{
					var eventArgs = new ModuleForVerifyRequestSelectedEventArg(GetCompany(_selectedCompany), _selectedReportingModule.Value);
					_eventAggregator.GetEvent<ModuleForVerifyRequestSelectedEvent>().Publish(eventArgs);
				}
				RaisePropertyChanged(() => SelectedReportingModule);
			}
		} 

		public IGlobalCommands GlobalCommands
		{
			get
			{
				return _globalCommands;
			}
			private set
			{
				_globalCommands = value;
				RaisePropertyChanged(() => GlobalCommands);
			}
		} 

		#endregion

		private void LoadCompaniesList()
		{
			Modules = Enumerable.Empty<ModuleType>();
			// The query and the modules request event are both published while this scope is open.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.WithoutUserProfile))
			{
				var companies = _dalFacade.Repositories.CompaniesRepository.GetShortInfos(new CompanyQueryParam { IsAvailable = true, IsArchive = false });
				var sorted = companies.OrderBy(o => o.TitleWithComment).ToList();

				// Request-response through an event: subscribers fill CompaniesModules on the
				// argument object, and it is read back after Publish returns.
				var requestModulesArg = new RequestCompaniesModulesEventArg(sorted.Select(c => c.Identifier));
				_eventAggregator.GetEvent<RequestCompaniesModulesEvent>().Publish(requestModulesArg);

				// A company with only Reports, or with no modules, is dropped. A company with
				// Reports plus any other module is kept.
				_companies = sorted.Where(c => requestModulesArg.CompaniesModules[c.Identifier].Any(m => m != ModuleType.Reports)).ToList();

				RaisePropertyChanged(() => Companies);
			}

			// A single company is chosen automatically, but a current application company
			// overrides that. If that company was filtered out, FirstOrDefault yields null,
			// leaving nothing selected even when the list has exactly one entry.
			ShortCompanyInfo selectedComp = null;
			if (_companies.Count() == 1)
			{
				selectedComp = _companies.First();
			}
			if (_appState.CurrentSelectedCompany.IsNotNull())
			{
				selectedComp = _companies.FirstOrDefault(c => c.Identifier == _appState.CurrentSelectedCompany.Identifier);
			}
			if (!ReferenceEquals(_selectedCompany, selectedComp))
			{
				SelectedCompany = selectedComp;
			}
		}

		private IEnumerable<ModuleType> RequestModules(ShortCompanyInfo item)
		{
			// Cleared first, so the creation form of a previously chosen module does not remain
			// shown.
			_regionManager.ClearRegion("inf:VerificationRequestCreationRegion");
			
			var requestArgument = new RequestActiveModulesForCompanyEventArgs(GetCompany(item));
			_eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>().Publish(requestArgument);

			// Only modules whose CanSendVerificationRequest is true are offered.
			return requestArgument.ActiveModules.Where(a => a.CanSendVerificationRequest)
								   .Select(m => m.ModuleType)
								   .ToList();
		}

		private void SubscribeEvents()
		{
			// Handled on the UI thread because it changes bound properties.
			_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().
			                 Subscribe(HandleSelectedCompanyChanged, ThreadOption.UIThread);

			_eventAggregator.GetEvent<SelectedRequestTypeEvent>().
							 Subscribe(HandleSelectedRequestTypeEvent);
		}

		private void HandleSelectedCompanyChanged(ICompany obj)
		{
			// Unlike LoadCompaniesList, a single available company wins over the company carried
			// by the event.
			if (this.Companies.Count() == 1)
			{
				this.SelectedCompany = this.Companies.First();
			}
			else if (obj != null)
			{
				this.SelectedCompany = this.Companies.FirstOrDefault(c => c.Identifier == obj.Identifier);
			}
			else
			{
				this.SelectedCompany = null;
			}
			// Runs even when the selection did not change, so modules are requested again and the
			// chosen module is reset on every event.
			UpdateAvailableReportingTypes();
		}

		private void UpdateAvailableReportingTypes()
		{
			if (_selectedCompany.IsNotNull())
			{
				Modules = RequestModules(_selectedCompany);
			}
			else
			{
				Modules = Enumerable.Empty<ModuleType>();
			}
			// Runs even when no company is selected, so the module list is emptied and the chosen
			// module is reset.
			SelectedReportingModule = null;
		}

		/// <summary>
		/// Holds the latest request type announced by event; null clears it.
		/// </summary>
		private void HandleSelectedRequestTypeEvent(RequestType? arg)
		{
			if (arg.HasValue)
			{
				NextActionType = arg.Value;
			}
			else
			{
				NextActionType = null;
			}
		}

		private void ConfigureCommands()
		{
			// Commands are stored in the base class dictionary under the key the view binds to.
			this._commands["GoBack"] = new DelegateCommand(HandleGoBack);
		}

		private void HandleGoBack()
		{
			// Uses the application's current company, not this view's selection, and asks the list
			// not to refresh.
			_eventAggregator.GetEvent<NavigateToReportingRequestedEvent>()
							.Publish(new NavigateToReportingRequestedArgs
							         	{
							         		State = ReportingPartsNames.ReportingList,
							         		Company = _appState.CurrentSelectedCompany,
							         		WithoutRefresh = true
							         	}
							        );
		}

		private ICompany GetCompany(ShortCompanyInfo info)
		{
			if (info == null)
			{
				return null;
			}
			// Null info gives null. A company missing from the current user's available companies
			// makes First throw.
			return this._appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == info.Identifier);
		}
	}
}
