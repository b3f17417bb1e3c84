/*
 * Builds document-list filter queries from the panel's fields and publishes them through
 * DocumentsFilterChangedEvent for whatever displays the documents. The constructor stores its
 * services, creates the two dialog requests, registers commands, subscribes to events and starts
 * an asynchronous period request. FilterQuery builds a new ReportingInformationQueryParam on every
 * read from the inherited filter fields and the local name, Snils, login and requirement-number
 * fields. Applying or clearing the filter, an external ChangedDocumentsFilterEvent and a completed
 * mail exchange each end in one publish. The summary report path loads matching rows in a new
 * unit-of-work scope, runs the updaters over them and passes them to a report-format view shown in
 * a host region.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Repository;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Implements INavigationAware so that Prism region navigation calls OnNavigatedTo, which
    /// clears the inherited filter fields.
    /// </summary>
    internal class ListDocumentsFilterViewMode : FilterCommentAndRegionViewModel, IListDocumentsFilterViewModel, INavigationAware
    {
        #region Fields

        /// <summary>
        /// Backs IsBusy, which is true from the start of RequestPeriods until its continuation runs
        /// on the dispatcher.
        /// </summary>
        private bool _isBusy;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationState _appState;
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly IHostContentFactory _hostFactory;

        private readonly IRegionManager _regionManager;

        private readonly ICreateReportService _createReportService;

        private readonly IVariableResources _variableResources;
        private readonly IShellExecuteHelper _executeHelper;
        private readonly IInfrastructureUoWService _uowService;
        private readonly IInfrastructureDalFacade _dalFacade;
        /// <summary>
        /// Used only in BuildSummaryReport, once per loaded reporting row, after the repository
        /// scope is closed.
        /// </summary>
        private readonly IReportingInfoUpdatersSet _reportingInfoUpdaters;
        /// <summary>
        /// Used only in BuildSummaryReport, to turn the current FilterQuery into the query sent to
        /// the repository.
        /// </summary>
        private readonly IReportingQueryUpdatersSet _reportingQueryUpdaters;
        /// <summary>
        /// Turns the last name, first name, patronymic and Snils fields into worker identifiers for
        /// the query; see GetWorkersIdentifiers.
        /// </summary>
        private readonly IWorkersDictionary _workersDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListDocumentsFilterViewMode"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="appState">The application state.</param>
        /// <param name="errorsHandlerService">The errors handler service.</param>
        /// <param name="dictionariesService">The dictionaries service.</param>
        /// <param name="hostFactory">The host factory.</param>
        /// <param name="regionManager">The region manager.</param>
        /// <param name="createReportService">The report service.</param>
        /// <param name="variableResources">The variable resources.</param>
        /// <param name="executeHelper">The executeHelper.</param>
        /// <param name="uowService">The uow Service.</param>
        /// <param name="dalFacade">The DAL Facade.</param>
        /// <param name="appSettings">The app Settings.</param>
        /// <param name="reportingInfoUpdaters">The reporting Info Updaters.</param>
        /// <param name="reportingQueryUpdaters">The reporting Query Updaters.</param>
        /// <param name="workersDictionary">The work dictionary</param>
        public ListDocumentsFilterViewMode(
            IEventAggregator eventAggregator,
            IApplicationState appState,
            IErrorsHandlerService errorsHandlerService,
            ISerializableDictionaryService dictionariesService,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            ICreateReportService createReportService,
            IVariableResources variableResources,
            IShellExecuteHelper executeHelper,
            IInfrastructureUoWService uowService,
            IInfrastructureDalFacade dalFacade,
            IApplicationSettingsService appSettings,
            IReportingInfoUpdatersSet reportingInfoUpdaters,
            IReportingQueryUpdatersSet reportingQueryUpdaters,
            IWorkersDictionary workersDictionary)
            : base(dictionariesService, appSettings)
        {
            _eventAggregator = eventAggregator;
            _appState = appState;
            _errorsHandlerService = errorsHandlerService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _createReportService = createReportService;
            _variableResources = variableResources;
            _executeHelper = executeHelper;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingInfoUpdaters = reportingInfoUpdaters;
            _reportingQueryUpdaters = reportingQueryUpdaters;
            _workersDictionary = workersDictionary;
            // The dialog requests have private setters, so they are created once here and views
            // bind to these same instances.
            ChooseReportFormatDialog = new CanCloseUserDialogRequestt();
            InfoDialogMessage = new UserDialogRequest();
            // Adds the commands to the inherited _commands dictionary under string keys.
            InnerConfigurateCommands();
            SubscribeEvents();
            // Runs last, after the event subscriptions; it sets IsBusy at once and fills Periods
            // later on the UI thread.
            RequestPeriods();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Not cached: every read opens a unit-of-work scope and asks the repository whether the
        /// UserLogin column is disabled. FilterQuery reads it as well, so each query build makes
        /// this call, and DisabledColumnsChanged raises the change notification for bindings.
        /// </summary>
        public bool IsShowFilterUserLogin
        {
            get
            {
                // RequiresNew gives the check its own scope, which is disposed as soon as the
                // value is returned.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    return !_dalFacade.Repositories.ReportingDisabledColumnsRepository.IsColumnDisabled(Columns.UserLogin);
                }
            }
        }

        private string _userLogin;

        public string UserLogin
        {
            get => _userLogin;
            set
            {
                _userLogin = value;
                RaisePropertyChanged(() => UserLogin);
            }
        }

        private string _firstName;

        public string FirstName
        {
            get => _firstName;
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        private string _lastName;

        public string LastName
        {
            get => _lastName;
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        private string _patronymic;

        public string Patronymic
        {
            get => _patronymic;
            set
            {
                _patronymic = value;
                RaisePropertyChanged(() => Patronymic);
            }
        }

        private string _snils;

        public string Snils
        {
            get => _snils;
            set
            {
                _snils = value;
                RaisePropertyChanged(() => Snils);
            }
        }

        /// <summary>
        /// Auto-property with no change notification, so OnClearFilter raises PropertyChanged for
        /// it by hand.
        /// </summary>
        public string RequirementNumber { get; set; }

        #endregion

        #region Overrides of FilterCommentAndRegionViewModel

        /// <summary>
        /// Does the produce filter action.
        /// </summary>
        protected override void OnApplyFilter()
        {
            // FilterQuery is evaluated now, so the published query reflects the field values at
            // the moment the filter is applied.
            _eventAggregator.GetEvent<DocumentsFilterChangedEvent>().Publish(FilterQuery);
        }

        /// <summary>
        /// Does the clear filter.
        /// </summary>
        protected override void OnClearFilter()
        {
            // The base ClearFilter resets the inherited fields. The local fields are then nulled
            // one by one, and each setter except RequirementNumber raises its own notification.
            ClearFilter();
            UserLogin = null;
            RequirementNumber = null;
            FirstName = null;
            LastName = null;
            Patronymic = null;
            Snils = null;
            // Without this the view would keep showing the old requirement number, because the
            // auto-property setter raises nothing.
            RaisePropertyChanged(() => RequirementNumber);
            // Publishes a query built from the cleared state, so the list is refreshed with only
            // the selected company and the defaults set in FilterQuery.
            _eventAggregator.GetEvent<DocumentsFilterChangedEvent>().Publish(FilterQuery);
        }
        #endregion

        #region Private

        /// <summary>
        /// Configures the commands.
        /// </summary>
        private void InnerConfigurateCommands()
        {
            // Registers both commands in the inherited _commands dictionary; the key names are how
            // they are looked up.
            _commands["BuildSummaryReport"] = new DelegateCommand(BuildSummaryReport);
            _commands["ExportCommand"] = new DelegateCommand(ExportHandle);
        }

        /// <summary>
        /// Launches on Summary report actions.
        /// </summary>
        private void BuildSummaryReport()
        {
            // The query updaters may reshape the filter query before it reaches the repository.
            ReportingInformationQueryParam query = this._reportingQueryUpdaters.Update(this.FilterQuery);
            List<IReportingInformation> information;
            // ToList runs inside the using block, so the query is enumerated while the scope is
            // still open. A deferred enumeration after Dispose would run outside the scope.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                information = _dalFacade.Repositories.ReportingInfoRepository.Query(query).ToList();
            }
            // The return value of Update is ignored, so each row is passed to it only for its
            // effect.
            information.ForEach(i => _reportingInfoUpdaters.Update(i));
            // A row with no ReportingPeriod gets a null period description instead of a
            // NullReferenceException.
            var informationForReport = information
                .Select(r =>
                    new DocumentInfoForReport(r.ModuleType, r.CreationDate, r.CompanyName, r.FileName, r.Description
                                              , r.ReportingPeriod == null ? null : r.ReportingPeriod.Description,
                        r.ReportingYear, r.DepartmentCode, r.Status, r.CorrectionNumber)).ToArray();
            //show option
            var host = _hostFactory.CreateHost();
            // The dialog is raised with the host first. The format view is then navigated into the
            // host's region, and its view model is read from that region, so Configure can only be
            // called after the navigation.
            ChooseReportFormatDialog.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ChooseSummaryReportFormatView);
            var formatSelect = _regionManager.GetViewModel<IChooseSummaryReportFormatViewModel>(host.RegionName);
            formatSelect.Configure(informationForReport);
        }

        /// <summary>
        /// Returning true tells Prism to reuse this instance for every navigation request to the
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Resets only the inherited filter fields; UserLogin, the name fields, Snils and
        /// RequirementNumber keep their values.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            ClearFilter();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        /// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
        public bool IsBusy
        {
            get { return _isBusy; }
            // Private setter: only RequestPeriods changes it, and each change raises
            // PropertyChanged.
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Gets the choose report format dialog.
        /// </summary>
        /// <value>The choose report format dialog.</value>
        public CanCloseUserDialogRequestt ChooseReportFormatDialog { get; private set; }

        /// <summary>
        /// Gets the info dialog message.
        /// </summary>
        /// <value>The info dialog message.</value>
        public UserDialogRequest InfoDialogMessage { get; private set; }

        /// <summary>
        /// Subscribes the events.
        /// </summary>
        private void SubscribeEvents()
        {
            // No ThreadOption is given, so this handler runs on the publisher's thread; the
            // mail-exchange handler below is sent to the UI thread.
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>()
                .Subscribe(HandleDocumentsFilterChangedEvent);
            _eventAggregator.GetEvent<MailExchangeCompleteEvent>()
                .Subscribe(UpdateView, ThreadOption.UIThread);
            _eventAggregator.GetEvent<DisabledColumnsChangeEvent>().Subscribe(DisabledColumnsChanged);
        }

        /// <summary>
        /// Other column changes are ignored; only the UserLogin column changes whether the login
        /// filter is shown.
        /// </summary>
        private void DisabledColumnsChanged(DisabledColumnsChangeEvent obj)
        {
            if (obj.Columns == Columns.UserLogin)
                RaisePropertyChanged(() => IsShowFilterUserLogin);
        }

        /// <summary>
        /// Handles the documents filter changed event.
        /// </summary>
        /// <param name="arg">The arg.</param>
        private void HandleDocumentsFilterChangedEvent(IReportingFilter arg)
        {
            // An incoming filter replaces the panel's state: the inherited fields are cleared, the
            // panel is collapsed and IsFilterAccepted is reset before the new query is published.
            ClearFilter();
            IsFilterExpanded = false;
            IsFilterAccepted = false;
            ReportingInformationQueryParam query;
            // With a non-null filter, the query comes only from the filter's own values. The
            // panel's fields are not used, and ForCompanies is set only when the filter names
            // companies.
            if (arg.IsNotNull())
            {
                query = new ReportingInformationQueryParam
                {
                    Statuses = arg.States
                };
                if (arg.Companies != null)
                {
                    query.ForCompanies = arg.Companies;
                }
                if (arg.Module.HasValue)
                {
                    query.ForModules.Add(arg.Module.Value);
                }
                query.Identifier = arg.DocumentIdentifier;
                query.Viewed = arg.Viewed;
                query.IsIncomingLetters = arg.IsInComingLetters;
                query.IsIncomingMailings = arg.IsInComingMalings;
                query.ShowArchived = arg.ShowArchived;
                query.IsComplaintAnswer = arg.IsComplaintAnswer;
                query.IsNotice = arg.IsNotice;
            }
            else
            {
                // With a null filter, the query is built from the just-cleared fields and the
                // company list is rebuilt. Example: if the selected company A is in
                // ProxyFoundingDocument mode and the available companies are B (RepresentedBy A)
                // and C (RepresentedBy null), ForCompanies becomes [A, B].
                query = this.FilterQuery;
                if (_appState.CurrentSelectedCompany != null)
                {
                    query.ForCompanies = new List<ICompany> { _appState.CurrentSelectedCompany };
                    if (_appState.CurrentSelectedCompany.RepresentativeMode ==
                            RepresentativeModeEnum.ProxyFoundingDocument)
                        query.ForCompanies.AddRange(
                            _appState.CompaniesAvailableForCurrentUser
                                .Where(
                                    e => e.RepresentedBy != null && e.RepresentedBy.Identifier == _appState.CurrentSelectedCompany.Identifier));
                }
            }

            _eventAggregator.GetEvent<DocumentsFilterChangedEvent>()
                .Publish(query);
        }

        private void ExportHandle()
        {
            // Publishes a null payload; the subscribers of GroupExportEvent decide what is
            // exported.
            _eventAggregator.GetEvent<GroupExportEvent>().Publish(null);
        }

        /// <summary>
        /// Refreshes the documents list after the mail exchange completes.
        /// </summary>
        private void UpdateView(MailExchangeCompleteEvent obj)
        {
            // Ignores the panel's fields and publishes only non-archived documents, limited to the
            // selected company when there is one.
            var query = new ReportingInformationQueryParam
            {
                ShowArchived = false
            };
            if (_appState.CurrentSelectedCompany != null)
            {
                query.ForCompanies = new List<ICompany> { _appState.CurrentSelectedCompany };
            }
            _eventAggregator.GetEvent<DocumentsFilterChangedEvent>()
                .Publish(query);
        }

        /// <summary>
        /// Requests the periods.
        /// </summary>
        private void RequestPeriods()
        {
            // Set on the calling thread before the task starts, and cleared only by the
            // continuation.
            IsBusy = true;
            // The work is wrapped by the errors handler service. Publishing RequestPeriodsEvent
            // with a new argument object lets subscribers fill its Periods, and that same object
            // becomes the task result.
            var whenEvent = Task.Factory.StartNew(_errorsHandlerService.CreateFunction(this, "RequestPeriods", "Start Task", () =>
            {
                var e = new RequestPeriodsEventArg();
                _eventAggregator.GetEvent<RequestPeriodsEvent>().Publish(e);
                return e;
            }), TaskCreationOptions.AttachedToParent);
            // Periods and IsBusy raise property notifications for bound controls, so they are set
            // inside ThreadDispatcher.Instance.Invoke rather than on the continuation's own
            // thread.
            whenEvent.ContinueWith(t =>
                    ThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal,
                        _errorsHandlerService.CreateAction(this, "RequestPeriods", "Continue Task", () =>
                        {
                            Periods = t.Result.Periods;
                            IsBusy = false;
                        })));
        }

        /// <summary>
        /// Gets the filter query.
        /// </summary>
        /// <value>The filter query.</value>
        private ReportingInformationQueryParam FilterQuery
        {
            get
            {
                // A new object is built on every read, and Statuses holds only the single
                // SelectedStatus.
                var query = new ReportingInformationQueryParam
                {
                    Statuses = new List<StatementStatus> { SelectedStatus },
                    StartDate = FromDate,
                    Year = SelectedYear,
                    ReportingPeriod = SelectedPeriod,
                    Description = Description,
                    Comment = Comment,
                    RegionCode = SelectedRegion?.Key,
                    RequirementNumber = RequirementNumber,
                    ShowArchived = false
                };
                if (_appState.CurrentSelectedCompany != null)
                {
                    query.ForCompanies = new List<ICompany> { _appState.CurrentSelectedCompany };
                }
                // StartDate is FromDate as is, but EndDate is set only when ToDate has a value and
                // is first passed through ToEndDay.
                if (ToDate.HasValue)
                {
                    query.EndDate = ToDate.Value.ToEndDay();
                }
                // These three flags are only ever set to false, when their checkbox is ticked;
                // otherwise the query property is left untouched.
                if (OnlyNew)
                {
                    query.Viewed = false;
                }
                if (IsNotShowDirty)
                {
                    query.IsShowDirty = false;
                }
                if (IsNotShowMailing)
                {
                    query.IsShowMaling = false;
                }
                // The login filter applies only while the column is enabled, and this check opens
                // its own unit-of-work scope.
                if (IsShowFilterUserLogin)
                {
                    query.UserLogin = UserLogin;
                }

                // The workers dictionary is queried only when at least one of the four name or
                // Snils fields is non-empty; otherwise WorkersIdentifiers is not set.
                if (!string.IsNullOrEmpty(LastName)
                    || !string.IsNullOrEmpty(FirstName)
                    || !string.IsNullOrEmpty(Patronymic)
                    || !string.IsNullOrEmpty(Snils))
                {
                    query.WorkersIdentifiers = GetWorkersIdentifiers(_appState.CurrentSelectedCompany);
                }
                return query;
            }
        }

        /// <summary>
        /// Builds the workers query from the name and Snils fields. With no selected company,
        /// ForCompanyInns is null; otherwise it is a one-item sequence holding that company's
        /// InnString.
        /// </summary>
        private IEnumerable<string> GetWorkersIdentifiers(ICompany company)
        {
            var query = new WorkersDictionaryQueryParam
            {
                Snils = Snils,
                FirstName = FirstName,
                LastName = LastName,
                Patronymic = Patronymic,
                ForCompanyInns = company == null
                    ? null
                    : new List<ICompany> { company }.Select(s => s.InnString),
            };

            // GetWorkersInfo is called now, each time FilterQuery is read with a name or Snils
            // field filled in.
            var inspectors = _workersDictionary.GetWorkersInfo(query);
            // The projection is deferred, so identifiers are taken from the returned workers only
            // when the query's consumer enumerates them.
            return inspectors.Select(w => w.Identifier);
        }
        #endregion
    }
}
