/*
 * Drives the screen where a user picks a company to start creating a letter. On each navigation to
 * the view it loads available, non-archived companies in a new unit-of-work scope, asks other
 * modules through an event which modules each company has, and keeps those with any module besides
 * Infrastructure. Choosing a company clears the letter-types region, publishes the matching
 * ICompany from application state, and resets the reporting-type index to -1, which in turn clears
 * the letter-creation region. A company-changed event raised elsewhere re-runs that selection on
 * the UI thread, and GoBack requests navigation back to the Letter part of reporting.
 */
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
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class StartLetterCreationViewModel : WithCommandsViewModel, IStartLetterCreationViewModel
    {
        #region Fields

        protected List<ShortCompanyInfo> _companies;
        protected ShortCompanyInfo _selectedCompany;
        protected IInfrastructureUoWService _uowService;

        protected IInfrastructureDalFacade _dalFacade;
        protected IEventAggregator _eventAggregator;

        protected IApplicationState _appState;

        protected IRegionManager _regionManager;
        protected IRegionNavigationService _navigationService;
        protected int _selectedReportingIndex;

        private IHostContentFactory _hostFactory;
        private IGlobalCommands _globalCommands;
        private ILoggerFacade _loger;

        #endregion

        #region .ctor

        public StartLetterCreationViewModel(IEventAggregator eventAggregator,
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
            _globalCommands = globalCommands;

            DialogRequest = new CanCloseUserDialogRequestt();

            SubscribeEvents();
            ConfigureCommands();
        }

        #endregion

        #region INavigationAware, IConfirmNavigationRequest

        /// <summary>
        /// Returning true tells Prism to keep this instance in the region after it is deactivated,
        /// so state such as the selected company survives navigating away and back.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        // INavigationAware

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is never blocked; the callback is invoked at once with true.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Any navigation request to this view reuses the existing instance instead of creating
            // a new one.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Removes the confirm command from the shared global commands while this view is not
            // active.
            _globalCommands.UnregisterCommand("inf:ConfirmLetterCreationCommand");
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _navigationService = navigationContext.NavigationService;
            // The company list is reloaded on every arrival, so changes made elsewhere show up
            // without recreating the view model.
            LoadCompaniesList();
        }

        #endregion

        #region IStartLetterCreationViewModel properties

        public IEnumerable<ShortCompanyInfo> Companies
        {
            get { return _companies; }
            private set
            {
                _companies = value.ToList();
                RaisePropertyChanged(() => Companies);
            }
        }

        public ShortCompanyInfo SelectedCompany
        {
            get { return _selectedCompany; }
            set
            {
                _selectedCompany = value;
                // Runs before the change notification, so letter-type subscribers get the new
                // company before bindings refresh.
                UpdateAvailableReportingTypes();
                RaisePropertyChanged(() => SelectedCompany);
            }
        }

        public int SelectedReportingTypeIndex
        {
            get { return _selectedReportingIndex; }
            set
            {
                _selectedReportingIndex = value;
                // An index of -1 means no reporting type is chosen, so any letter form already
                // shown in the creation region is removed.
                if (_selectedReportingIndex == -1)
                    _regionManager.ClearRegion("inf:LetterCreationRegion");

                RaisePropertyChanged(() => SelectedReportingTypeIndex);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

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

        #region Private methods

        private void SubscribeEvents()
        {
            // UIThread delivery lets the handler set bound properties even when the event is
            // published from a background thread.
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Subscribe(HandleSelectedCompanyChanged, ThreadOption.UIThread);
        }

        private void LoadCompaniesList()
        {
            // RequiresNew gives the repository read its own unit-of-work scope, which is disposed
            // when the using block ends.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                var companies = _dalFacade.Repositories.CompaniesRepository.GetShortInfos
                    (
                            new CompanyQueryParam
                            {
                                IsAvailable = true,
                                IsArchive = false
                            }
                    );
                var orderedCompanies = companies.OrderBy(o => o.TitleWithComment).ToList();
                var requestModulesArg = new RequestCompaniesModulesEventArg(orderedCompanies.Select(c => c.Identifier));
                // Relies on subscribers filling CompaniesModules during Publish, because the
                // filter below reads it straight after this call.
                _eventAggregator.GetEvent<RequestCompaniesModulesEvent>().Publish(requestModulesArg);
                // A company is kept only if at least one of its modules is not Infrastructure; a
                // company listing only Infrastructure is dropped.
                _companies = orderedCompanies
                    .Where(c => requestModulesArg.CompaniesModules[c.Identifier]
                                    .Any(m => m != Repository.Enums.ModuleType.Infrastructure))
                    .ToList();
                RaisePropertyChanged(() => Companies);

                ShortCompanyInfo companyToSelect = null;

                if (_companies.Count() == 1)
                {
                    companyToSelect = _companies.First();
                }
                // A company already selected in application state takes precedence over the
                // single-company default; if that company was filtered out, FirstOrDefault leaves
                // the selection null.
                if (_appState.CurrentSelectedCompany.IsNotNull())
                {
                    companyToSelect = _companies.FirstOrDefault(c => c.Identifier == _appState.CurrentSelectedCompany.Identifier);

                }

                // Reference comparison avoids re-running the setter, which would clear regions and
                // republish the selection event for an unchanged company.
                if (_selectedCompany != companyToSelect)
                    SelectedCompany = companyToSelect;
            }
        }

        private void HandleSelectedCompanyChanged(ICompany obj)
        {
            // With exactly one company it is always chosen, whatever the event carried; otherwise
            // the event's company is matched by Identifier, and null clears the selection.
            SelectedCompany = Companies.Count() == 1
                ? Companies.First()
                : obj != null
                    ? Companies.FirstOrDefault(c => c.Identifier == obj.Identifier)
                    : null;

            UpdateAvailableReportingTypes();
        }

        private void UpdateAvailableReportingTypes()
        {
            // Clearing first removes the letter-type views of the previous company before
            // subscribers react to the new one.
            _regionManager.ClearRegion("inf:LetterTypesRegion");
            _eventAggregator.GetEvent<CompanyForLetterSelectedEvent>().Publish(GetCompany(_selectedCompany));
            // Going through the property, not the field, also clears the letter-creation region
            // and raises the change notification.
            SelectedReportingTypeIndex = -1;
        }

        private void ConfigureCommands()
        {
            _commands["GoBack"] = new DelegateCommand(HandleGoBack);
        }

        private void HandleGoBack()
        {
            // WithoutRefresh asks the reporting side to show the Letter part for the company in
            // application state without reloading its data.
            _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(new NavigateToReportingRequestedArgs
            {
                State = ReportingPartsNames.Letter,
                Company = _appState.CurrentSelectedCompany,
                WithoutRefresh = true
            });
        }

        private ICompany GetCompany(ShortCompanyInfo info)
        {
            if (info == null)
            {
                return null;
            }

            // The selected company must also be in the current user's available companies; First
            // throws InvalidOperationException when no identifier matches.
            return _appState.CompaniesAvailableForCurrentUser
                .First(c => c.Identifier == info.Identifier);
        }
        #endregion
    }
}
