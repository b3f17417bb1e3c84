/*
 * View model for picking a company and a reporting module when sending a clarification. Each
 * navigation to it clears the module list, registers the GoBack command and reloads the companies
 * inside a new unit-of-work scope. The company list and the active modules are requested by
 * publishing events whose argument objects the subscribers must fill before Publish returns, since
 * the results are read straight after it. Choosing a company publishes it, then refreshes the
 * modules that can send clarifications and picks the first of them. Choosing a module publishes a
 * navigation event for its clarification filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.UnitOfWork;
namespace LANBEREL.Infrastructure.Module.Views
{
    public class SendClarificationViewModel : WithCommandsViewModel, ISendClarificationViewModel
    {
        private readonly IInfrastructureUoWService _uowService;

        private readonly IInfrastructureDalFacade _dalFacade;

        private readonly IApplicationState _appState;

        private readonly IRegionManager _regionManager;

        private readonly IEventAggregator _eventAggregator;

        private IEnumerable<ShortCompanyInfo> _companies;

        private ShortCompanyInfo _selectedCompany;

        private IEnumerable<ModuleType> _modules;

        private ModuleType _selectedReportingType;

        public SendClarificationViewModel(IInfrastructureUoWService uowService,
                                          IInfrastructureDalFacade dalFacade,
                                          IRegionManager regionManager,
                                          IEventAggregator eventAggregator,
                                          IApplicationState appState)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _appState = appState;
        }

        #region Implementation of IRegionMemberLifetime

        /// <summary>
        /// Prism keeps this instance in the region after navigation away, so the same view model is
        /// reused on return.
        /// </summary>
        public bool KeepAlive { get { return true; } }

        #endregion

        #region Implementation of IConfirmNavigationRequest

        /// <summary>
        /// Navigation away is never blocked or confirmed.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        #endregion

        #region Implementation of INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext) { return true; }

        public void OnNavigatedFrom(NavigationContext navigationContext) { }

        /// <summary>
        /// Lists are rebuilt on every visit, not only on the first.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext) { SetupViewModel(); }

        #endregion

        public IEnumerable<ShortCompanyInfo> Companies
        {
            get { return _companies; }
            private set
            {
                // Reference comparison: assigning the same collection instance raises no change
                // notification.
                if (_companies == value)
                {
                    return;
                }
                _companies = value;
                RaisePropertyChanged(() => Companies);
            }
        }

        public ShortCompanyInfo SelectedCompany
        {
            get { return _selectedCompany; }
            set
            {
                if (_selectedCompany == value)
                {
                    return;
                }
                _selectedCompany = value;
                // Clearing the selection deactivates the clarification region, but the event below
                // is still published, carrying a null company.
                if (_selectedCompany.IsNull())
                {
                    _regionManager.DeactivateRegion("inf:SendClarificationRegion");
                }
                // GetCompany throws if the company is missing from the companies available to the
                // current user.
                _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>()
                        .Publish(new CompanyForReportingSelectedEventArg(GetCompany(_selectedCompany)));
                RaisePropertyChanged(() => SelectedCompany);
                // Runs after the notification; with a null company it returns early and leaves the
                // previous module list in place.
                UpdateAvailableReportingTypes();
            }
        }

        public IEnumerable<ModuleType> Modules
        {
            get { return _modules; }
            private set
            {
                if (_modules == value)
                {
                    return;
                }
                _modules = value;
                RaisePropertyChanged(() => Modules);
            }
        }

        public ModuleType SelectedReportingType
        {
            get { return _selectedReportingType; }
            set
            {
                // No equality check, so assigning the same module again republishes the navigation
                // event.
                _selectedReportingType = value;
                _eventAggregator.GetEvent<NavigateToSendClarificationFilterEvent>().Publish(_selectedReportingType);
                RaisePropertyChanged(() => SelectedReportingType);
            }
        }

        private void SetupViewModel()
        {
            // Starts each visit with no modules until a company is selected.
            Modules = Enumerable.Empty<ModuleType>();
            ConfigureCommands();
            LoadCompaniesList();
        }

        private void ConfigureCommands()
        {
            _commands["GoBack"] = new DelegateCommand(HandleGoBack);
            RaisePropertyChanged(() => Commands);
        }

        private void HandleGoBack()
        {
            // Returns to the reporting list for the application's current company and asks for a
            // refresh.
            _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(new NavigateToReportingRequestedArgs{State = ReportingPartsNames.ReportingList, Company = _appState.CurrentSelectedCompany, WithoutRefresh = false});
        }

        private void LoadCompaniesList()
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
            {
                // Only available, non-archived companies, ordered by title with comment.
                var companies = _dalFacade.Repositories.CompaniesRepository.GetShortInfos(new CompanyQueryParam { IsAvailable = true, IsArchive = false });
                var companiesList = companies.OrderBy(o=>o.TitleWithComment).ToList();
                var requestModulesArg = new RequestCompaniesModulesEventArg(companiesList.Select(c => c.Identifier));
                _eventAggregator.GetEvent<RequestCompaniesModulesEvent>().Publish(requestModulesArg);
                // A company is kept only if it has some module other than OtherEco; a company with
                // no modules is dropped, because Any is false on an empty list.
                Companies = companiesList
                                    .Where(c => requestModulesArg.CompaniesModules[c.Identifier].Any(m => m != ModuleType.OtherEco))
                                    .ToArray();
            }
            // A single remaining company is chosen automatically, but an application-wide current
            // company overrides that: if the list holds only A and the current company is B, the
            // result is null.
            ShortCompanyInfo selected = null;
            if (Companies.Count() == 1)
            {
                selected = Companies.FirstOrDefault();
            }
            if (_appState.CurrentSelectedCompany.IsNotNull())
            {
                selected = Companies.Where(c => c.Identifier == _appState.CurrentSelectedCompany.Identifier).FirstOrDefault();
            }
            // Skips the setter when nothing changes, so no events are published.
            if (SelectedCompany != selected)
            {
                SelectedCompany = selected;
            }
        }

        private void UpdateAvailableReportingTypes()
        {
            if (SelectedCompany.IsNull()) return;
            var eventArgs = new RequestActiveModulesForCompanyEventArgs(GetCompany(_selectedCompany));
            _eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>().Publish(eventArgs);
            // Only modules that allow sending clarifications are offered.
            Modules = eventArgs.ActiveModules.Where(m => m.CanSendClarification).Select(m => m.ModuleType).ToList();
            if (Modules.Count() > 0)
            {
                // Choosing the first module publishes the filter navigation; with none, the
                // previous SelectedReportingType stays as it was.
                SelectedReportingType = Modules.First();
            }
        }

        private ICompany GetCompany(ShortCompanyInfo info)
        {
            // A null info maps to null; a non-null one must be among the user's available
            // companies, or First throws.
            if (info==null) return null;
            return _appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == info.Identifier);
        }

    }
}
