/*
 * Lets the user pick a company and a reporting module before a report is created. Each navigation
 * to the view reloads the list of available, non-archived companies. It then asks other parts of
 * the program over the event aggregator which modules each company has, and keeps only companies
 * with some module other than RSBU. Choosing a company clears the creation region, requests that
 * company's active modules and selects the first one. That selection publishes the event that
 * navigates to the report parameters. These request events are read right after Publish returns,
 * so the code relies on subscribers filling in the argument during publishing.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using Microsoft.Practices.Prism.Commands;

using LANBEREL.Utility.Extensions;

using LANBEREL.Utility.Extensions.Prism;

using ICompany = LANBEREL.Infrastructure.DAL.Entities.ICompany;
using ModuleType = LANBEREL.Repository.Enums.ModuleType;

#endregion

namespace LANBEREL.Infrastructure.Module.Views {
    public class StartReportingCreationViewModel : WithCommandsViewModel, IStartReportingCreationViewModel {

        #region Interface fields
        /// <summary>
        /// Not readonly: the GlobalCommands property setter can replace it. OnNavigatedFrom uses it
        /// to remove the confirm command when the view is left.
        /// </summary>
        private IGlobalCommands _globalCommands;
        #endregion

        #region Class data fields
        private readonly IInfrastructureUoWService			_uowService;
		private readonly IInfrastructureDalFacade			_dalFacade;
		private readonly IEventAggregator					_eventAggregator;
		private readonly IApplicationState					_appState;
        private readonly IRegionManager                     _regionManager;
        private readonly IHostContentFactory				_hostFactory;
        private IEnumerable<ShortCompanyInfo>               _companies;
        private ShortCompanyInfo                            _selectedCompany;
        private IEnumerable<ModuleType>                     _modules;
        private ModuleType                                  _selectedReportingModule;
        private readonly IApplicationDataState              _appDataState;

        #endregion

        #region Class properties

        /// <summary>
        /// Always true, so the instance is meant to stay alive while the view is inactive.
        /// </summary>
        public bool KeepAlive { get { return true; } }

        #endregion

        #region Class constructors

        public StartReportingCreationViewModel(IEventAggregator					eventAggregator,
                                               IApplicationState                appState,
                                               IInfrastructureUoWService        uowService,
                                               IInfrastructureDalFacade         dalFacade,
                                               IRegionManager                   regionManager,
                                               IHostContentFactory				hostFactory,
                                               IGlobalCommands                  globalCommands,
                                               IApplicationDataState            appDataState) {
            this._uowService    = uowService;
			this._dalFacade     = dalFacade;
			this._eventAggregator = eventAggregator;
			this._appState      = appState;
            this._regionManager = regionManager;
            this._hostFactory	= hostFactory;
            this._globalCommands    = globalCommands;
            this._appDataState      = appDataState;

            // Fills the base class's command table before any binding can look up "GoBack".
            this.ConfigureCommands();

            // The subscription starts at construction, so the handler can run before the first
            // navigation, while Companies and Modules are still null.
            this.SubscribeEvents();
        }

        #endregion

        #region Interface implementation

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback) {
            // Navigation away is never blocked or questioned.
            continuationCallback(true); //Разрешаем навигацию в любом  случае
        }

        /// <summary>
        /// Returning true makes any navigation to this view reuse this instance instead of creating
        /// a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext) {
            this._globalCommands.UnregisterCommand("inf:ConfirmReportingCreationCommand");
        }

        public void OnNavigatedTo(NavigationContext navigationContext) {
            // Companies and modules are rebuilt on every arrival, so returning to the view picks
            // up changes in the database.
            SetupViewModel();
        }

        #endregion

        #region Class properties

        public IEnumerable<ShortCompanyInfo> Companies {
            get { return _companies; }
            private set {
                _companies = value;
                this.RaisePropertyChanged(() => this.Companies);
            }
        }

        public ModuleType SelectedReportingModule {
            get { return _selectedReportingModule; }
            set {
                _selectedReportingModule = value;

                // Publishes on every assignment, even when the value is unchanged, so reselecting
                // the same module navigates again.
                this._eventAggregator.GetEvent<NavigateToReportCreationParamsEvent>().Publish(this._selectedReportingModule);
                this.RaisePropertyChanged(() => SelectedReportingModule);
            }
        }

        public ShortCompanyInfo SelectedCompany {
            get { return _selectedCompany; }
            set {
                // Reference comparison: an equal but distinct instance, such as one from a
                // reloaded list, counts as a change and publishes again.
                if(ReferenceEquals(_selectedCompany, value)) {
                    return;
                }

                _selectedCompany = value;

                this._eventAggregator
                    .GetEvent<CompanyForReportingSelectedEvent>()
                    .Publish(new CompanyForReportingSelectedEventArg(GetCompany(_selectedCompany)));

                this.RaisePropertyChanged(() => SelectedCompany);

                // Runs after the selection event and the property notification, so listeners see
                // the new company before the modules region is rebuilt.
                UpdateAvailableReportingTypes();
            }
        }

        public IEnumerable<ModuleType> Modules {
            get { return _modules; }
            private set {
                _modules = value;
                this.RaisePropertyChanged(() => Modules);
            }
        }

        public IGlobalCommands GlobalCommands {
            get { return _globalCommands; }
            private set {
                _globalCommands = value;
                this.RaisePropertyChanged(() => GlobalCommands);
            }
        }

        #endregion

        #region Private methodss

        /// <summary>
        /// Подготовка VM к страте
        /// </summary>
        private void SetupViewModel() {
            // Resets to an empty sequence rather than null, so the Contains check in
            // HandleFillReportingParams works before any company is chosen.
            Modules = Enumerable.Empty<ModuleType>();
            LoadCompaniesList();
        }


        /// <summary>
        /// Начальная загрузка данных о компаниях из БД
        /// </summary>
        private void LoadCompaniesList() {
            // The query and the ToList below run inside this unit-of-work scope, so the data is
            // materialised before the scope is disposed.
            using(this._uowService.GetScope()) {
                var companiesQuery = this._dalFacade.Repositories.CompaniesRepository.GetShortInfos(new CompanyQueryParam {
                    IsAvailable = true,
                    IsArchive = false
                });

                var allCompanies = companiesQuery.OrderBy(o => o.TitleWithComment).ToList();

                // The argument carries every loaded identifier; its CompaniesModules dictionary is
                // read after publishing.
                var requestModulesArg = new RequestCompaniesModulesEventArg(allCompanies.Select(c => c.Identifier));
                //Получаем перечень доступных компаниий, способных принимать участие в формировании отчетов
                _eventAggregator.GetEvent<RequestCompaniesModulesEvent>().Publish(requestModulesArg);

                // Filters by modules. A company with only RSBU is dropped, one with RSBU plus
                // another module is kept, and one with no modules is dropped. The indexer needs an
                // entry for every identifier.
                Companies = allCompanies.Where(c => requestModulesArg.CompaniesModules[c.Identifier].Any(m => m != ModuleType.RSBU)).ToArray();

                ShortCompanyInfo initialSelection = null;
                // With exactly one eligible company, it is preselected.
                if(Companies.Count() == 1) {
                    initialSelection = Companies.FirstOrDefault();
                }
                // The application's current company overrides the single-company choice. If that
                // company is not in the filtered list, the selection becomes null.
                if(_appState.CurrentSelectedCompany.IsNotNull()) {
                    initialSelection = Companies.Where(c => c.Identifier == _appState.CurrentSelectedCompany.Identifier).FirstOrDefault();
                }
                // Goes through the setter, so the selection event and the module update run even
                // on first load.
                this.SelectedCompany = initialSelection;
            }
        }

        private void SubscribeEvents() {
            this._eventAggregator
                .GetEvent<FillReportingCreateParamsEvent>()
                .Subscribe(this.HandleFillReportingParams);
        }

        private void HandleFillReportingParams(FillReportingCreateParamsEventArgs arg) {
            // Ignores the request until a company list with at least one entry has been loaded.
            if(Companies.IsNotNull() && Companies.Count() > 0) {
                if(arg.IsNotNull()) {
                    // A missing or unmatched company in the argument sets the selection to null,
                    // which clears the region.
                    SelectedCompany = Companies.Where(c => arg.Company != null && c.Identifier == arg.Company.Identifier).FirstOrDefault();
                }
                // The company is set first, so Modules already holds the new company's modules.
                // The module is applied only if that company offers it.
                if(Modules.Contains(arg.Module)) {
                    SelectedReportingModule = arg.Module;
                    // Forwards the same argument onward, but only once a valid module has been
                    // selected.
                    this._eventAggregator.GetEvent<SelectReportParamsEvent>().Publish(arg);
                }
            }
        }

        #region Command handlers

        private void ConfigureCommands() {
            _commands["GoBack"] = new DelegateCommand(this.HandleGoBack);
        }

        private void HandleGoBack() {
            // Returns with the application's current company, not the one picked here, and asks
            // for a refresh.
            _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(new NavigateToReportingRequestedArgs() {
                State = ReportingPartsNames.CreateNew,
                Company = _appState.CurrentSelectedCompany,
                WithoutRefresh = false
            });
        }

        #endregion

        /// <summary>
        /// Создание подчиненных VM, сооветствующих возможным типам отчетности для выбранной компании
        /// </summary>
        private void UpdateAvailableReportingTypes() {
            // The region is cleared before the null check, so deselecting a company also removes
            // the previous child views.
            this._regionManager.ClearRegion("inf:ReportingCreationRegion");
            if(SelectedCompany.IsNull()) {
                return;
            }


            var reqCompanyModules = new RequestActiveModulesForCompanyEventArgs(GetCompany(SelectedCompany));
            _eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>().Publish(reqCompanyModules);
            // ToList keeps a fixed list, so later Count and First calls do not re-enumerate the
            // event result.
            Modules = reqCompanyModules.ActiveModules.Select(m => m.ModuleType).ToList();
            if(Modules.Count() > 0) {
                // If the company has no active modules, SelectedReportingModule keeps its previous
                // value and nothing is published.
                SelectedReportingModule = Modules.First();
            }
        }

        #region Private utility methods

        private ICompany GetCompany(ShortCompanyInfo info) {
            // Looks up the full company by identifier among those available to the current user;
            // null info gives null.
            return info == null ? null : this._appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == info.Identifier);
        }

        #endregion
        #endregion
    }
}
