/*
 * Collects the parameters for creating a new report: connection, form, reporting period, year and,
 * for some document types, a list of workers. Each navigation to the view and each
 * company-selected event rebuilds connections, forms and periods for the current company,
 * auto-selecting any of these lists that has exactly one item. Property setters chain: a new form
 * rebuilds its periods, and a change to form, period, year or connection re-evaluates whether
 * workers may be picked. The globally registered confirm command resolves the form version valid
 * for the chosen period and publishes an open-document event carrying every selection, while
 * report-select events can preset form, year and period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;

using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructureInteraction.Entities;

namespace LANBEREL.Pribevio.Module.Views
{
    public class PribevioReportParamsViewModel : WithCommandsViewModel, IPribevioReportParamsViewModel
    {
        private readonly IPribevioModuleEnvironment _moduleEnvironment;
        private readonly IRegionManager _regionManager;
        private readonly IReportingPeriodSet _reportingPeriodSet;
        private readonly IPribevioFormInfoRepository _formRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioReportingPeriodSheduleRepository _sheduleRep;
        private readonly IPribevioCompanyFormsRepository _companyForms;

        private IPribevioReportingPeriod _selectedPeriod;
        private IEnumerable<IPribevioReportingPeriod> _reportingPeriods;
        private IEnumerable<IReportingInfo> _reportingForms;
        private IReportingInfo _selectedReportingForm;
        /// <summary>
        /// Null until a successful setup or after ClearProperties; the confirm command stays
        /// disabled while it is null.
        /// </summary>
        private int? _reportingYear;
        /// <summary>
        /// Read from the module environment on each navigation and replaced on each
        /// company-selected event; a null company leaves the lists empty.
        /// </summary>
        private ICompany _reportingCompany;
        private readonly IGlobalCommands _globalCommands;

        private IEnumerable<IConnection> _connections;
        private IConnection _selectedConnection;
        private IWorkerSelectionViewModel _workerDicViewModel;
        /// <summary>
        /// Filled only by the worker picker's OK event; reset to null whenever
        /// CanShowWorkersDictionary is set to false.
        /// </summary>
        private IList<IShortWorkerInfo> _selectedWorkers;
        private bool _canShowWorkersDictionary;

        /// <summary>
        /// Last form version resolved by CheckCanShowWorkerDictionary; HandleGoNext resolves its
        /// own rather than reading this field.
        /// </summary>
        private IPribevioFormInfo _selectedForm;

        public PribevioReportParamsViewModel(IRegionManager regionManager, IReportingPeriodSet reportingPeriodSet,
            IPribevioFormInfoRepository formRepository, IEventAggregator eventAggregator, IHostContentFactory hostFactory,
            IPribevioModuleEnvironment moduleEnvironment, IPribevioDalFacade dalFacade, IPribevioUoWService uowService,
            IGlobalCommands globalCommands, IPribevioReportingPeriodSheduleRepository sheduleRep, IPribevioCompanyFormsRepository companyForms)
        {
            _regionManager = regionManager;
            _reportingPeriodSet = reportingPeriodSet;
            _formRepository = formRepository;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _moduleEnvironment = moduleEnvironment;
            _globalCommands = globalCommands;
            _sheduleRep = sheduleRep;
            _companyForms = companyForms;

            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorRequest = new UserDialogRequest();
            WorkerDialogRequest = new CanCloseUserDialogRequestt();
            // Subscriptions are made once per instance here, not on each navigation, so repeated
            // OnNavigatedTo calls do not add duplicate handlers.
            SubscribeEvents();
        }

        /// <summary>
        /// Asks the region to keep this instance when navigated away, so selections are still held
        /// when the view is shown again.
        /// </summary>
        public bool KeepAlive => true;

        /// <summary>
        /// Navigation away is never blocked.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Always true, so navigation to this view reuses this instance rather than creating a new
        /// one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Removes the shared confirm command while the view is not shown; setting the flag
            // false also drops any picked workers.
            _globalCommands.UnregisterCommand("inf:ConfirmReportingCreationCommand");
            CanShowWorkersDictionary = false;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Registered anew on each visit and paired with the unregister in OnNavigatedFrom; its
            // enabled state comes from CanHandleGoNext.
            _globalCommands.RegisterCommand("inf:ConfirmReportingCreationCommand",
                new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext)), true);
            _reportingCompany = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            // Resetting the flag before setup clears workers picked on an earlier visit; setup may
            // turn it on again through the selection setters.
            CanShowWorkersDictionary = false;
            SetupViewModel();
        }

        
        public IEnumerable<IReportingInfo> FormsCollection
        {
            get { return _reportingForms; }
            private set
            {
                _reportingForms = value;
                RaisePropertyChanged(() => FormsCollection);
            }
        }
        
        public IReportingInfo SelectedForm
        {
            get { return _selectedReportingForm; }
            set
            {
                _selectedReportingForm = value;
                RaisePropertyChanged(() => SelectedForm);
                // Periods are rebuilt before the worker check, since rebuilding may select or
                // clear the period that check depends on.
                SetupReportingPeriods();
                CheckCanShowWorkerDictionary();
            }
        }

        public IEnumerable<IPribevioReportingPeriod> ReportingPeriods
        {
            get { return _reportingPeriods; }
            private set
            {
                _reportingPeriods = value;
                RaisePropertyChanged(() => ReportingPeriods);
            }
        }

        public IPribevioReportingPeriod SelectedReportingPeriod
        {
            get { return _selectedPeriod; }
            set
            {
                _selectedPeriod = value;
                RaisePropertyChanged(() => SelectedReportingPeriod);
                CheckCanShowWorkerDictionary();
            }
        }

        public int? ReportingYear
        {
            get { return _reportingYear; }
            set
            {
                _reportingYear = value;
                RaisePropertyChanged(() => ReportingYear);
                CheckCanShowWorkerDictionary();
            }
        }

        public bool CanShowWorkersDictionary
        {
            get { return _canShowWorkersDictionary; }
            private set
            {
                _canShowWorkersDictionary = value;
                RaisePropertyChanged(() => CanShowWorkersDictionary);
                // Hiding the picker discards the chosen workers, so picked workers are kept only
                // while the picker is available.
                if (!value)
                    _selectedWorkers = null;
                // The count is re-notified on every set, since clearing the list drops it to 0.
                RaisePropertyChanged(() => SelectedWorkersCount);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; set; }
        public UserDialogRequest ErrorRequest { get; private set; }
        public CanCloseUserDialogRequestt WorkerDialogRequest { get; private set; }

        public IEnumerable<IConnection> Connections
        {
            get { return _connections; }
            protected set
            {
                _connections = value;
                RaisePropertyChanged(() => Connections);
            }
        }

        public IConnection SelectedConnection
        {
            get { return _selectedConnection; }
            set
            {
                _selectedConnection = value;
                RaisePropertyChanged(() => SelectedConnection);
                CheckCanShowWorkerDictionary();
            }
        }

        private void ConfigureCommands()
        {
            // Replaced on every setup, even when setup finds no company or connection; the command
            // has no can-execute condition of its own.
            Commands["SelectWorkersFromDictionary"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(ShowWorkersDictionary));
            RaisePropertyChanged(() => Commands);
        }

        private void SetupViewModel()
        {
            // When routes fail, ClearProperties has already emptied the lists and year, so nothing
            // is rebuilt; on success the year is reset to the current one, replacing any earlier
            // choice.
            if (SetupRoutes())
            {
                SetupFormsCollection();
                SetupReportingPeriods();
                ReportingYear = DateTime.Now.Year;
            }
            ConfigureCommands();
        }

        private void ShowWorkersDictionary()
        {
            // A new picker view and view model are created on each call and configured with the
            // company's InnString.
            var workerPicker = WorkerSelectionViewFactory.GetWorkerSelectionView();
            _workerDicViewModel = workerPicker.ViewModel;
            _workerDicViewModel.ConfigureViewModel(_reportingCompany.InnString, true);
            BaseCanCloseContent host = _hostFactory.CreateHost();
            WorkerDialogRequest.Raise(host);
            // The OK handler is attached to this picker's view model and removed again in
            // OnCloseDialogWithOKChoice, so each OK is handled once per opened picker.
            _workerDicViewModel.OnCloseDialogWithOKChoice += OnCloseDialogWithOKChoice;
            // The picker is placed in the region named by the host created for this dialog.
            _regionManager.AddToRegion(host.RegionName, workerPicker);
        }

        private void OnCloseDialogWithOKChoice(object sender, CloseWorkerDialogEventArgs e)
        {
            _selectedWorkers = e.SelectedWorkers;
            RaisePropertyChanged(() => SelectedWorkersCount);
            // Unsubscribes so the finished picker no longer holds a reference back to this view
            // model through the event.
            _workerDicViewModel.OnCloseDialogWithOKChoice -= OnCloseDialogWithOKChoice;
        }
        
        /// <summary>
        /// Zero when no workers were picked or the list was cleared.
        /// </summary>
        public int SelectedWorkersCount => _selectedWorkers?.Count ?? 0;

        private bool SetupRoutes()
        {
            // Without a company the lists are emptied and setup stops before any query.
            if (_reportingCompany.IsNull())
            {
                ClearProperties();
                return false;
            }
            // The connection query runs inside a unit-of-work scope opened with the Suppress
            // transaction option; the scope is disposed before the selection logic below.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                var connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                {
                    CompanyIdentifier = _reportingCompany.Identifier, IsAvailable = true
                });
                // Only connections available for the company and not disabled remain; the list is
                // materialized so the Any, Count and First calls below work on one snapshot.
                Connections = connections.Where(c => c.IsDisabled == false)
                    .ToList();
                if (!Connections.Any())
                {
                    ClearProperties();
                    return false;
                }
            }

            // With exactly one connection it is chosen automatically, replacing any previous
            // choice.
            if (Connections.Count() == 1)
            {
                SelectedConnection = Connections.First();
            }
            else if (SelectedConnection.IsNotNull())
            {
                // The list is read anew on each setup, so the choice is kept only when the new
                // list holds the same connection, and then as its fresh copy.
                SelectedConnection = Connections.FirstOrDefault(c => c.Identifier == SelectedConnection.Identifier);
            }
            return true;
        }
        private void CheckCanShowWorkerDictionary()
        {
            // The flag is updated only when connection, period, form and year are all set;
            // otherwise it keeps its last value.
            if (CanHandleGoNext())
            {
                _selectedForm = GetSelectedFormInfo();
                // If no form version covers the period date, the flag also stays as it was.
                if (_selectedForm == null)
                    return;
                // Workers can be picked only for forms whose document type is SubdividionsData or
                // WorkersListData.
                CanShowWorkersDictionary =
                    _selectedForm.DocumentType == DocumentType.SubdividionsData ||
                    _selectedForm.DocumentType == DocumentType.WorkersListData;
            }
        }
        private IPribevioFormInfo GetSelectedFormInfo()
        {
            // Reading Value needs a year; both callers are reached through CanHandleGoNext, one
            // testing it directly and the other being the command it enables.
            return GetFormByPeriod(_selectedReportingForm, _selectedPeriod, _reportingYear.Value);
        }

        private void ClearProperties()
        {
            // Only the lists and the year are reset; the current form, period and connection
            // selections are left in place.
            FormsCollection = Enumerable.Empty<IReportingInfo>();
            ReportingPeriods = Enumerable.Empty<IPribevioReportingPeriod>();
            ReportingYear = null;
        }

        private void SetupFormsCollection()
        {
            if  (_reportingCompany.IsNull())
            {
                FormsCollection = Enumerable.Empty<IReportingInfo>();
                return;
            }
            // Called only after SetupRoutes returned true, so at least one connection exists;
            // forms come from the first connection's company.
            var reportingInfos = _companyForms.GetInfosForCreatingByCompany(_connections.First().Company);
            if (!reportingInfos.Any())
            {
                // When the company has no forms assigned, every form available for creating is
                // offered.
                reportingInfos = _formRepository.GetAllInfosForCreating();
            }
            FormsCollection = reportingInfos
                .ToList();
            //Выбрать форму, если она только одна
            if (FormsCollection.Count() == 1)
                SelectedForm = FormsCollection.First();
            else if (SelectedForm.IsNotNull() && !FormsCollection.Contains(SelectedForm))
                SelectedForm = null;
        }

        private void SetupReportingPeriods()
        {
            // Without a form there are no periods, and the period selection is cleared.
            if (SelectedForm.IsNull())
            {
                ReportingPeriods = Enumerable.Empty<IPribevioReportingPeriod>();
                SelectedReportingPeriod = null;
                return;
            }
            var periods = new List<IPribevioReportingPeriod>();
            // Periods follow the order of the form's period codes; each code is matched by
            // converting both it and the period type to Int32, so code 3 picks the period whose
            // type converts to 3.
            foreach (var periodCode in SelectedForm.PeriodCodes)
            {
                // Single throws if a period code has no matching period, or more than one, in
                // AllPribevioPeriods.
                var period = _reportingPeriodSet.AllPribevioPeriods
                    .Single(p => Convert.ToInt32(p.PeriodType) == Convert.ToInt32(periodCode));
                periods.Add(period);
            }
            ReportingPeriods = periods;
            //Выбрать период, если он только один
            if (ReportingPeriods.Count() == 1)
                SelectedReportingPeriod = ReportingPeriods.First();
            else if (SelectedReportingPeriod.IsNotNull() && !ReportingPeriods.Contains(SelectedReportingPeriod))
                SelectedReportingPeriod = null;
        }

        private void SubscribeEvents()
        {
            // Both handlers act on this instance whether or not its view is shown; the
            // report-select handler ignores events for other modules.
            _eventAggregator.GetEvent<SelectReportParamsEvent>().Subscribe(HandleSelectReport);
            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>()
                .Subscribe(HandleCompanyForReportingSelected);
        }

        private bool CanHandleGoNext()
        {
            // Enables the confirm command; the worker list is optional and not checked.
            return SelectedConnection.IsNotNull() && SelectedReportingPeriod.IsNotNull() &&
                   SelectedForm.IsNotNull() &&
                   ReportingYear.HasValue;
        }

        private void HandleGoNext()
        {
            // The form version is resolved again for the current selections instead of reusing
            // _selectedForm.
            var selectedFormInfo = GetSelectedFormInfo();
            if (selectedFormInfo == null)
            {
                // With no form version valid at the period date, an error message is shown and
                // nothing is opened.
                ErrorRequest.Raise(Text.NoFindFormForPeriod);
                return;
            }

            BaseCanCloseContent host = _hostFactory.CreateHost();
            // Order: the host dialog is raised, its region is navigated to the document view, then
            // the event is published with every selection; SelectedWorkers is null when none were
            // picked.
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.PribevioDocumentView);
            _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Publish(new PribevioOpenDocumentEvent
            {
                SelectedFormInfo = selectedFormInfo,
                Mode = ViewMode.CreateNew,
                SelectedPeriod = SelectedReportingPeriod,
                SelectedYear = _reportingYear,
                Connection = SelectedConnection,
                SelectedWorkers = _selectedWorkers
            });
        }

        private IPribevioFormInfo GetFormByPeriod(IReportingInfo info, IPribevioReportingPeriod period, int year)
        {
            // The schedule is looked up by the period type's hash code rendered as a string, and
            // only its first reporting-month label sets the reference date.
            var shedule = _sheduleRep.GetPeriodShedule(period.PeriodType.GetHashCode().ToString());
            var label = shedule.ReportingMonths.First();
            // A label marked for the next year gives the last day of the given year; otherwise the
            // label's month and day are applied to that year.
            var needDate = label.IsForNextYear
                ? new DateTime(year, 12, 31)
                : new DateTime(year, label.Date.Month, label.Date.Day);

            // Picks the first form whose reporting info has the same identifier and label,
            // starting on or before the reference date and with no end or ending on or after it;
            // null when none matches, so a version with End null and Start before the date
            // qualifies.
            return _formRepository.GetAll().FirstOrDefault(f => f.ReportingInfo != null &&
                                                                f.ReportingInfo.Identifier ==
                                                                info.Identifier &&
                                                                f.Start <= needDate &&
                                                                (f.End == null || f.End >= needDate) &&
                                                                f.Label == info.Label);
            
        }
        
        private void HandleSelectReport(FillReportingCreateParamsEventArgs arg)
        {
            // Events for other modules are ignored.
            if (arg.Module != ModuleType.Pribevio)
            {
                return;
            }
            // Setting the form first rebuilds ReportingPeriods, which the period lookup below
            // searches; an unknown identifier sets the form to null and empties the periods.
            SelectedForm = FormsCollection.Where(f => f.Identifier == arg.ReportIdentifier).FirstOrDefault();
            ReportingYear = arg.Year;
            if (ReportingPeriods != null && !string.IsNullOrEmpty(arg.PeriodCode))
            {
                // The code is parsed as an integer and compared with the period type cast to int,
                // so code "3" picks the period whose type is 3; a non-numeric code throws, and no
                // match clears the selection.
                SelectedReportingPeriod = ReportingPeriods.Where(p => (int) p.PeriodType == int.Parse(arg.PeriodCode))
                    .FirstOrDefault();
            }
        }

        private void HandleCompanyForReportingSelected(CompanyForReportingSelectedEventArg arg)
        {
            // The new company replaces the current one and triggers a full rebuild of connections,
            // forms and periods.
            _reportingCompany = arg.ReportingCompany;
            SetupViewModel();
        }
    }
}
