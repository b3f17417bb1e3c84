/*
 * Collects the parameters for creating a new tax report: the company, a route from that company's
 * available connection, a year, a form, a period and, for some forms, a list of workers. The
 * property setters cascade into one another. A new year reloads the forms and periods, and a new
 * form reloads the periods and may pin the year list. Every change of route, form, period or year
 * re-checks whether worker selection can be offered. While the view is shown, a globally
 * registered confirm command, gated by CanHandleGoNext, opens a host dialog and publishes
 * ViewDocumentEvent with the chosen parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.WpfFormEngine.Events;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// View model behind the report-parameters screen; it keeps its state between navigations and
    /// also reacts to aggregator events.
    /// </summary>
    public class TaxReportParamsViewModel: WithCommandsViewModel, ITaxReportParamsViewModel
    {
        readonly IRegionManager _regionManager;
        readonly ITaxDalFacade _dalDacade;
        readonly ITaxUoWService _uowService;
        readonly ITaxModuleEnvironment _moduleEnvironment;
        readonly IFormSchemasFacade _formsFacade;
        readonly IEventAggregator _eventAggregator;
        readonly IHostContentFactory _hostFactory;
        readonly IGlobalCommands _globalCommands;
        readonly ITaxCompanyFormsRepository _companyForms;
        IEnumerable<ITaxRoute> _routes;
        IEnumerable<IReportingInfo> _formsCollection;
        IReportingInfo _selectedForm;
        IReportingPeriod _selectedReportingPeriod;
        IEnumerable<IReportingPeriod> _reportingPeriods;
        ICompany _reportingCompany;
        ITaxRoute _selectedRoute;
        int? _reportingYear;
        bool _canShowWorkersDictionary;
        /// <summary>
        /// Workers picked in the worker dialog; discarded whenever CanShowWorkersDictionary is set
        /// to false, and otherwise passed along with ViewDocumentEvent.
        /// </summary>
        IList<IShortWorkerInfo> _selectedWorkers;
        IWorkerSelectionViewModel _workerDicViewModel;

        /// <summary>
        /// KND values of the forms for which the worker dictionary is offered;
        /// CheckCanShowWorkerDictionary compares the resolved form's KND against them.
        /// </summary>
        const string ndfl2Knd = "1151078";
        const string RaschSvKnd = "1151111";
        const string ndfl6_2Knd = "1151100";

        /// <summary>
        /// Last form resolved by CheckCanShowWorkerDictionary or HandleGoNext;
        /// ShowWorkersDictionary reads its KND, so it must be resolved before that command runs.
        /// </summary>
        IFormInfo _formInfo;
        /// <summary>
        /// Holds either the full year window from SetupYears or a single current year; the count of
        /// one is what the SelectedForm and ReportingYear setters test for.
        /// </summary>
        public ObservableCollection<int> Years { get; private set; } = new ObservableCollection<int>();
        public TaxReportParamsViewModel(IRegionManager regionManager, ITaxDalFacade dalDacade,
            ITaxUoWService uowService, ITaxModuleEnvironment moduleEnvironment,
            IFormSchemasFacade formsFacade, IEventAggregator eventAggregator, IHostContentFactory hostFactory,
            IGlobalCommands globalCommands, ITaxCompanyFormsRepository companyForms)
        {
            _regionManager = regionManager;
            _dalDacade = dalDacade;
            _uowService = uowService;
            _moduleEnvironment = moduleEnvironment;
            _formsFacade = formsFacade;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _globalCommands = globalCommands;
            _companyForms = companyForms;
            DialogRequest = new CanCloseUserDialogRequestt();
            WorkerDialogRequest = new CanCloseUserDialogRequestt();
            ErrorRequest = new UserDialogRequest();
            // Subscribing in the constructor means company and report-selection events are handled
            // even while the view is not the active navigation target.
            SubscribeEvents();
            
        }

        /// <summary>
        /// Returning true keeps this instance in its region, so selections survive navigating away
        /// and back.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // The confirm command is only registered while this view is shown; resetting the flag
            // here also drops any selected workers.
            _globalCommands.UnregisterCommand("inf:ConfirmReportingCreationCommand");
            CanShowWorkersDictionary = false;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            // The wrapped command executes HandleGoNext only when CanHandleGoNext reports a
            // complete set of parameters.
            _globalCommands.RegisterCommand("inf:ConfirmReportingCreationCommand",
                new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext)));
            // The as-cast yields null when the parameter is absent or of another type, in which
            // case SetupRoutes clears all lists.
            _reportingCompany = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            
            CanShowWorkersDictionary = false;
            SetupViewModel();
        }
        
        public IEnumerable<ITaxRoute> Routes
        {
            get { return this._routes; }
            protected set
            {
                this._routes = value;
                this.RaisePropertyChanged(() => this.Routes);
            }
        }

        public ITaxRoute SelectedRoute
        {
            get { return this._selectedRoute; }
            set
            {
                this._selectedRoute = value;
                this.RaisePropertyChanged(() => this.SelectedRoute);
                CheckCanShowWorkerDictionary();
            }
        }

        public IEnumerable<IReportingPeriod> ReportingPeriods
        {
            get { return this._reportingPeriods; }
            protected set
            {
                this._reportingPeriods = value;
                this.RaisePropertyChanged(() => this.ReportingPeriods);
            }
        }

        public IReportingPeriod SelectedReportingPeriod
        {
            get { return this._selectedReportingPeriod; }
            set
            {
                this._selectedReportingPeriod = value;
                this.RaisePropertyChanged(() => this.SelectedReportingPeriod);
                CheckCanShowWorkerDictionary();
            }
        }

        public IEnumerable<IReportingInfo> FormsCollection
        {
            get => this._formsCollection;
            private set
            {
                this._formsCollection = value;
                this.RaisePropertyChanged(() => this.FormsCollection);
            }
        }

        /// <summary>
        /// Periods are reloaded before the worker check so that the check sees the new form's
        /// periods. Forms 1150057 and 1150058 restrict the year list to the current year. Setting
        /// ReportingYear while Years holds one entry skips SetupFormsCollection, so the form list
        /// and this selection are not rebuilt. Selecting another form while the list is restricted
        /// restores the full window.
        /// </summary>
        public IReportingInfo SelectedForm
        {
            get => this._selectedForm;
            set
            {
                _selectedForm = value;
                this.RaisePropertyChanged(() => this.SelectedForm);
                SetupReportingPeriods();
                CheckCanShowWorkerDictionary();
                if (_selectedForm != null 
                    && (_selectedForm.Identifier == "1150057" || _selectedForm.Identifier == "1150058"))
                {
                    Years.Clear();
                    Years.Add(DateTime.Now.Year);
                    ReportingYear = Years.Single();
                }
                else if (Years.Count == 1)
                {
                    SetupYears();
                }
                
            }
        }

        /// <summary>
        /// Forms are reloaded only for a real year and only when the full year list is shown. A
        /// null year, as set by ClearProperties, or the pinned single year keeps the current forms.
        /// </summary>
        public int? ReportingYear
        {
            get => _reportingYear;
            set
            {
                _reportingYear = value;
                this.RaisePropertyChanged(() => this.ReportingYear);
                if (value.HasValue && Years.Count > 1)
                {
                    SetupFormsCollection();
                }

                SetupReportingPeriods();
                CheckCanShowWorkerDictionary();
            }
        }
        /// <summary>
        /// Setting false clears the worker selection; SelectedWorkersCount is raised either way so
        /// the bound count stays in step.
        /// </summary>
        public bool CanShowWorkersDictionary
        {
            get { return _canShowWorkersDictionary; }
            private set
            {
                _canShowWorkersDictionary = value;
                this.RaisePropertyChanged(() => this.CanShowWorkersDictionary);
                if (!value)
                {
                    _selectedWorkers = null;
                }
                this.RaisePropertyChanged(() => this.SelectedWorkersCount);
            }
        }
        
        public int SelectedWorkersCount
        {
            get
            {
                return _selectedWorkers != null ? _selectedWorkers.Count : 0;
            }
        }
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public CanCloseUserDialogRequestt WorkerDialogRequest { get; private set; }

        public UserDialogRequest ErrorRequest { get; private set; }

        /// <summary>
        /// Routes must be loaded before the year is set, because setting the year triggers the form
        /// and period loading and the worker check. Commands are configured even when no route is
        /// found.
        /// </summary>
        private void SetupViewModel()
        {
            if (SetupRoutes())
            {
                SetupYears();
                // This assignment loads the forms, because SetupYears has just made the year list
                // longer than one entry.
                ReportingYear = DateTime.Now.Year;
            }
            ConfigureCommands();
        }

        private void ConfigureCommands()
        {
            _commands["SelectWorkersFromDictionary"] = 
                new AutoCanExecuteCommandWrapper(new DelegateCommand(ShowWorkersDictionary));
            this.RaisePropertyChanged(() => Commands);
        }
        
        /// <summary>
        /// Returns false and clears the lists when there is no company, or when the company has no
        /// available connection that has routes. Only the first matching connection is used, and
        /// only its active routes are offered.
        /// </summary>
        private bool SetupRoutes()
        {
            // Reset first so that a route from a previously selected company never survives a
            // company change.
            SelectedRoute = null;
            if (_reportingCompany.IsNull())
            {
                ClearProperties();
                return false;
            }
            using (_uowService.GetScope())
            {
                var queryObj = new ConnectionQueryParam
                {
                    CompanyIdentifier = _reportingCompany.Identifier,
                    IsAvailable = true
                };
                var curConnection = _dalDacade.Repositories.ConnectionRepository.Query(queryObj).FirstOrDefault();

                if (curConnection.IsNull() || curConnection.Routes.IsNull() || curConnection.Routes.Count() == 0)
                {
                    ClearProperties();
                    return false;
                }
                Routes = curConnection.Routes.Where(route => !route.IsNotActive);
            }

            // One active route is auto-selected. If every route is inactive, Routes is empty but
            // the method still returns true.
            if (Routes.Count() == 1)
            {
                SelectedRoute = Routes.First();
            }
            return true;
        }
        
        /// <summary>
        /// Setting ReportingYear to null skips the form reload, because the value has no year, and
        /// it re-runs period loading.
        /// </summary>
        private void ClearProperties()
        {
            FormsCollection = Enumerable.Empty<IReportingInfo>();
            ReportingPeriods = Enumerable.Empty<IReportingPeriod>();
            Routes = Enumerable.Empty<ITaxRoute>();
            ReportingYear = null;
        }

        /// <summary>
        /// Company-specific forms take priority, and the full list for the year is the fallback
        /// when the company has none. The previous selection is re-found by identifier and written
        /// to the backing field, so the setter's period and year side effects do not run again. If
        /// the identifier is not in the new list, the selection becomes null.
        /// </summary>
        private void SetupFormsCollection()
        {
            var forms = _companyForms.GetInfosForCreatingByCompany(_reportingCompany, ReportingYear);
            if (!forms.Any())
                forms = _formsFacade.GetAllInfosForCreating(ReportingYear);
            var selectedFormIdentifier = _selectedForm?.Identifier;
            FormsCollection = forms.OrderBy(f => f.Identifier).ToList();
            if (selectedFormIdentifier != null)
            {
                _selectedForm = FormsCollection.FirstOrDefault(f => f.Identifier == selectedFormIdentifier);
                RaisePropertyChanged(() => SelectedForm);
            }
        }

        /// <summary>
        /// The selected period is always cleared first. A form with exactly one period gets it
        /// auto-selected; with no form the list is emptied.
        /// </summary>
        private void SetupReportingPeriods()
        {
            SelectedReportingPeriod = null;
            if (SelectedForm.IsNull())
            {
                ReportingPeriods = Enumerable.Empty<IReportingPeriod>();
                return;
            }
            ReportingPeriods = ReportingYear.HasValue 
                ? _formsFacade.GetPeriodsFor(SelectedForm, ReportingYear.Value) 
                : _formsFacade.GetPeriodsFor(SelectedForm);
            if (ReportingPeriods.Count() == 1)
            {
                SelectedReportingPeriod = ReportingPeriods.First();
            }
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SelectReportParamsEvent>().Subscribe(HandleSelectReport);
            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>().Subscribe(HandleCompanyForReportingSelected);
        }

        /// <summary>
        /// A newly chosen company rebuilds routes, years and forms from scratch.
        /// </summary>
        private void HandleCompanyForReportingSelected(CompanyForReportingSelectedEventArg arg)
        {
            _reportingCompany = arg.ReportingCompany;
            SetupViewModel();
        }

        /// <summary>
        /// The order matters. The form is looked up in the current FormsCollection, then the year
        /// is set, which reloads the forms and keeps the form if its identifier still exists. The
        /// period is matched last by code, and it becomes null if no period has that code.
        /// </summary>
        private void HandleSelectReport(FillReportingCreateParamsEventArgs arg)
        {
            if (arg.Module != ModuleType.Tax)
                return;
            SelectedForm = FormsCollection.Where(f => f.Identifier == arg.ReportIdentifier).FirstOrDefault();
            ReportingYear = arg.Year;
            if(ReportingPeriods.IsNotNull() && !string.IsNullOrEmpty(arg.PeriodCode))
                SelectedReportingPeriod = ReportingPeriods.Where(p => p.PeriodCode == arg.PeriodCode).FirstOrDefault();
        }

        /// <summary>
        /// The flag is only re-evaluated once all parameters are complete. When they are
        /// incomplete, or no form matches the period, the previous value of the flag is kept.
        /// </summary>
        private void CheckCanShowWorkerDictionary()
        {
            if (CanHandleGoNext())
            {
                // The cast is safe here because CanHandleGoNext has just confirmed ReportingYear
                // has a value.
                _formInfo = _formsFacade.GetFormByPeriod(_selectedForm, _selectedReportingPeriod, (int)_reportingYear, false);
                if (_formInfo == null)
                    return;

                switch (_formInfo.KND)
                {
                    case ndfl2Knd:
                    case RaschSvKnd:
                    case ndfl6_2Knd:
                        CanShowWorkersDictionary = true;
                        break;
                    default:
                        CanShowWorkersDictionary = false;
                        break;
                }
            }
        }

        /// <summary>
        /// A period is required only when the selected form has periods. For example, with
        /// ReportingPeriods empty, a form, a route and a year are enough.
        /// </summary>
        private bool CanHandleGoNext()
        {
            return SelectedForm.IsNotNull() && SelectedRoute.IsNotNull() 
                && (ReportingPeriods.Count() == 0 || SelectedReportingPeriod.IsNotNull()) && ReportingYear.HasValue;
        }
        
        /// <summary>
        /// The year cast relies on the command only executing after CanHandleGoNext succeeded. A
        /// missing form or a form without a visual resource stops the flow with an error dialog
        /// before anything is stored or opened.
        /// </summary>
        private void HandleGoNext() {
            _formInfo = _formsFacade.GetFormByPeriod(SelectedForm, SelectedReportingPeriod, (int)_reportingYear, true);
            if (_formInfo == null) {
                ErrorRequest.Raise(Text.NoFindFormForPeriod);
                return;
            }

            if (_formInfo.FormResource.IsNullEmptyOrWhiteSpace()) {
                ErrorRequest.Raise(Text.NoVisualFormForReport);
                return;
            }        

            // The year and period code are stored in the module environment before the document
            // view is opened.
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.WorkingDocumentYear, _reportingYear);
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.WorkingDocumentPeriod, _selectedReportingPeriod.With(x => x.PeriodCode));

            // The host is shown as a dialog first; the document view is then navigated into the
            // host's region, and the event carries the connection, form, route and selected
            // workers.
            var hostVm = _hostFactory.CreateHost();
            DialogRequest.Raise(hostVm);
            _regionManager.RequestNavigate(hostVm.RegionName, ViewNames.TaxDocumentView);
            _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(new ViewDocumentEventArg(null, ViewMode.New,
                ConnectionForCompany(_reportingCompany), _formInfo, _selectedRoute, false, null) { SelectedWorkers = _selectedWorkers }); 
        }

        /// <summary>
        /// Builds a new worker selection view on each call. Its view model is configured with the
        /// company's InnString, and the OK handler is attached before the view is added to the host
        /// region.
        /// </summary>
        private void ShowWorkersDictionary()
        {
            bool mr1Check = true;
            WorkerSelectionView workerDic;
            switch (_formInfo.KND)
            {
                case ndfl2Knd:
                    mr1Check = true;
                    break;
                default:
                    mr1Check = true;
                    break;
            }
            workerDic = WorkerSelectionViewFactory.GetWorkerSelectionView();
            _workerDicViewModel = workerDic.ViewModel;
            _workerDicViewModel.ConfigureViewModel(_reportingCompany.InnString, mr1Check);
            var hostVm = _hostFactory.CreateHost();
            WorkerDialogRequest.Raise(hostVm);
            _workerDicViewModel.OnCloseDialogWithOKChoice += new CloseWorkerDialogEventHandler(OnCloseDialogWithOKChoice);
            _regionManager.AddToRegion(hostVm.RegionName, workerDic);
        }

        /// <summary>
        /// Only the OK path updates the selection. The handler detaches itself so that the dialog's
        /// view model no longer calls back into this instance.
        /// </summary>
        private void OnCloseDialogWithOKChoice(object sender, CloseWorkerDialogEventArgs e)
        {
            _selectedWorkers = e.SelectedWorkers;
            this.RaisePropertyChanged(() => SelectedWorkersCount);
            _workerDicViewModel.OnCloseDialogWithOKChoice -= OnCloseDialogWithOKChoice;
        }

        /// <summary>
        /// Repeats the connection query used by SetupRoutes and returns null when no available
        /// connection exists.
        /// </summary>
        private IConnection ConnectionForCompany(ICompany company)
        {
            using (_uowService.GetScope())
            {
                var queryObj = new ConnectionQueryParam
                {
                    CompanyIdentifier = company.Identifier,
                    IsAvailable = true
                };
                return _dalDacade.Repositories.ConnectionRepository.Query(queryObj)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Range(Y - 9, 11) for current year Y gives Y - 9 through Y + 1, so the list runs from Y +
        /// 1 down to Y - 9, newest first.
        /// </summary>
        private void SetupYears()
        {
            Years.Clear();
            Years
                .AddRange(Enumerable.Range(DateTime.Now.Year - 9, 11).OrderByDescending(d => d));
        }
    }
}
