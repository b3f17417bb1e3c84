/*
 * Builds the time-ordered list of upcoming reporting deadlines and calendar events for the
 * selected company, or for the user's non-archived companies when none is selected, and lets the
 * user jump from a deadline into report creation. The constructor sets up commands and event
 * subscriptions, then loads at once; a change of selected company, a finished company edit or a
 * document status change reload it. Loading runs as a background task: it reads tax parameters,
 * asks subscribers of RequestNextReportsEvent for report deadlines, queries the calendar
 * repository for simple events, then sorts and assigns the result on the UI thread. IsBusy is
 * raised before each background task and cleared in its continuation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.Calendar;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Statistic;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
	public class ActualReportingViewModel : WithCommandsViewModel, IActualReportingViewModel
	{
		private IEnumerable<ActualEventAdapter> _actualEvents;
	    private readonly IInfrastructureDalFacade _dalFacade;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationState _appState;
        private readonly IStatisticService _statService;
        private IUnitOfWorkService _uowService;
        private readonly IRegionManager _regionManager;
	    private readonly IErrorsHandlerService _errorsHandlerService;
		private readonly ICalendarRepository _calendarRepository;
        private readonly IDispatcherService _dispatcherService;
        /// <summary>
        /// Each task factory gets its own cancellation source and its own scheduler instance, so
        /// report loading and the go-to-creation task are queued apart; continuations skip UI
        /// updates when their task ends canceled.
        /// </summary>
        private TaskFactory<IEnumerable<ActualEventAdapter>> _nextReportTaskFactory;
        private CancellationTokenSource _nextReportTokenSource;
        private CancellationTokenSource _goToCreationTokenSource;
        private TaskFactory<FormExistEventArg> _goToCreationTaskFactory;
        private bool _isSelectedCompany;
	    private bool _isBusy;

        public ActualReportingViewModel(IEventAggregator eventAggregator, IApplicationState appState, IStatisticService statSvc, IInfrastructureDalFacade dalFacade,
			IInfrastructureUoWService uowService, IRegionManager regionManager, IErrorsHandlerService errorsHandlerService, ICalendarRepository calendarRepository, 
			IDispatcherService dispatcherService)
		{
			_eventAggregator = eventAggregator;
			_appState = appState;
			_statService = statSvc;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_regionManager = regionManager;
			_calendarRepository = calendarRepository;
		    _errorsHandlerService = errorsHandlerService;
            _dispatcherService = dispatcherService;
            _nextReportTokenSource = new CancellationTokenSource();
            _nextReportTaskFactory = new TaskFactory<IEnumerable<ActualEventAdapter>>(_nextReportTokenSource.Token, TaskCreationOptions.LongRunning, TaskContinuationOptions.ExecuteSynchronously, 
                new CustomTaskScheduler(1, 1));
            _goToCreationTokenSource = new CancellationTokenSource();
            _goToCreationTaskFactory = new TaskFactory<FormExistEventArg>(_goToCreationTokenSource.Token, TaskCreationOptions.LongRunning, TaskContinuationOptions.ExecuteSynchronously,
                new CustomTaskScheduler(1, 1));
            ConfigureCommands();
            SubscribeEvents();
            RefreshData();
		}

        /// <summary>
        /// Bound by the view to show progress; the setter raises change notification only when the
        /// value really changes.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            private set
            {
                if (_isBusy == value)
                    return;

                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

	    /// <summary>
	    /// Compared by reference, so each refresh, which builds a new list, always raises change
	    /// notification.
	    /// </summary>
	    public IEnumerable<ActualEventAdapter> ActualEvents
	    {
	        get { return _actualEvents; }
	        set
	        {
	            if (_actualEvents == value)
	                return;
	            _actualEvents = value;
	            RaisePropertyChanged(() => ActualEvents);
	        }
	    }

	    public bool IsSelectedCompany
		{
			get
			{
				return _isSelectedCompany;
			}
			private set
			{
				if (_isSelectedCompany == value)
					return;

				_isSelectedCompany = value;
				RaisePropertyChanged(() => IsSelectedCompany);
			}
		}

	    /// <summary>
	    /// Every subscribed event triggers the same full reload through RefreshData, so edits or
	    /// status changes elsewhere show up here.
	    /// </summary>
	    private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>()
                                                    .Subscribe(x => RefreshData());

            _eventAggregator.GetEvent<CompanyEditCompleteEvent>()
                .Subscribe(x => RefreshData());

            _eventAggregator.GetEvent<ChangeDocumentStatusEvent>()
                .Subscribe(x => RefreshData());
        }

        private void ConfigureCommands()
        {
            // The command parameter is the report identifier of the clicked entry, matched against
            // ActualReportingAdapter entries in GoToCreatingReport.
            _commands["GoToCreatingReport"] = new DelegateCommand<string>(x => GoToCreatingReport(x));
        }

	    private void GoToCreatingReport(string docId)
	    {
	        // Only reporting entries carry a report identifier; plain calendar entries in
	        // ActualEvents are skipped by the type test.
	        var reportingInfo = (ActualReportingAdapter)ActualEvents.FirstOrDefault(r => r is ActualReportingAdapter && ((ActualReportingAdapter)r).ReportIdentifier == docId);
            UIThreadDispatcher.Instance.Invoke(() => IsBusy = true, System.Windows.Threading.DispatcherPriority.Normal);
            _goToCreationTaskFactory.StartNew(_errorsHandlerService.CreateFunction(this, "GoToCreatingReport", "Start Task", () =>
                {
                    // The argument is read back after publishing: subscribers of FormExistEvent
                    // set IsFormExist on it, and the continuation uses that value to choose where
                    // to navigate.
                    var e = new FormExistEventArg(
                                    reportingInfo.Companies.First(),
                                    reportingInfo.ReportIdentifier,
                                    reportingInfo.Module);
                    _eventAggregator.GetEvent<FormExistEvent>().Publish(e);
                    return e;
                })).ContinueWith(t =>
            {
                // Navigation and the IsBusy reset run on the UI thread, since they touch bound
                // properties and view regions.
                if (!t.IsCanceled)
                {
                    UIThreadDispatcher.Instance.Invoke(_errorsHandlerService.CreateAction(this, "GoToCreatingReport", "Continue task", () =>
                    {
                        _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(Interface.Enums.HeaderPartsNames.ReportingPart, false));
                        // If a form for this report already exists, the user goes to the reporting
                        // list with creation parameters prefilled from the deadline, using its
                        // first company, identifier, module and period code.
                        if (t.Result.IsFormExist)
                        {
                            _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(new NavigateToReportingRequestedArgs{State = Interface.Enums.ReportingPartsNames.ReportingList});
                            _eventAggregator.GetEvent<FillReportingCreateParamsEvent>().Publish(new FillReportingCreateParamsEventArgs(
                                                                reportingInfo.Module,
                                                                reportingInfo.ReportIdentifier,
                                                                reportingInfo.Companies.First())
                            {
                                // A deadline early next year belongs to this year's period.
                                Year = Math.Min(reportingInfo.Date.Year, DateTime.Now.Year),
                                PeriodCode = reportingInfo.PeriodCode
                            });
                        }
                        else
                        {
                            // Without an existing form, the user goes to the create-new screen,
                            // and the registered GoBack action returns the header to the main
                            // part.
                            _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(new NavigateToReportingRequestedArgs{State = Interface.Enums.ReportingPartsNames.CreateNew});
                            _eventAggregator.GetEvent<GoBackEvent>().Publish(new GoBackEventArgs
                            {
                                GoBack = () => _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(Interface.Enums.HeaderPartsNames.MainPart, true))
                            });
                        }
                        IsBusy = false;
                    }), System.Windows.Threading.DispatcherPriority.Normal);
                }
            });
        }

	    private void RefreshData()
		{
            // The flag reflects whether any company is selected; the loading steps below also
            // branch on this selection.
            IsSelectedCompany = _appState.CurrentSelectedCompany.IsNotNull();

            RequestNextReports();
		}

        /// <summary>
        /// Collects both kinds of entries off the UI thread and hands one sorted list back to the
        /// UI thread.
        /// </summary>
        private void RequestNextReports()
        {
            _dispatcherService.ExecuteInUIThread(() => IsBusy = true);
            _nextReportTaskFactory.StartNew(_errorsHandlerService.CreateFunction(this, "RequestNextReports", "Start Task", () =>
            {
                var reports = new List<ActualEventAdapter>();

                var taxParams = GetTaxParams();
                // The window runs from now to one month and one day ahead; for example, if it is
                // now the 15th at 10:00, entries up to the 16th of next month before 10:00 are
                // taken.
                var toDate = DateTime.Now.AddMonths(1).AddDays(1);
                reports.AddRange(GetReportingEvents(toDate, taxParams));
                reports.AddRange(GetSimpleEvents(toDate, taxParams));
               return reports;
            })).ContinueWith(t =>
            {
                if (!t.IsCanceled)
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        // Reporting deadlines and calendar events are merged into one list sorted
                        // by date.
                        ActualEvents = t.Result.OrderBy(r => r.Date).ToList();
                        IsBusy = false;
                    });
            });
        }

	    private IEnumerable<ITaxParams> GetTaxParams()
	    {
            // Tax parameters are only read here, so the scope is opened without a transaction.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction))
            {
                var query = new TaxParamsQuery();

                // With a company selected, only its parameters are queried; otherwise parameters
                // of all non-archived companies are loaded.
                if (_appState.CurrentSelectedCompany != null) { query.CompanyIdentifier = _appState.CurrentSelectedCompany.Identifier; }
                else query.ForArchiveCompany = false;

                var taxParams = _dalFacade.Repositories.TaxparamsRepository.Query(query)
                    .ToArray();
                // When the selected company has no stored parameters, a new parameter object is
                // built for it so the later suitability checks still have an entry for that
                // company.
                if (taxParams.Any() == false && _appState.CurrentSelectedCompany != null)
                {
                    var param = _dalFacade.Repositories.TaxparamsRepository.CreateNew()
                        .ForCompany(_appState.CurrentSelectedCompany)
                        .Done();
                    taxParams.Add(param);
                }
                
                return taxParams;
            }
        }

	    /// <summary>
	    /// Returns one entry per deadline that falls inside the window and applies to at least one
	    /// company, listing only those companies.
	    /// </summary>
	    private IEnumerable<ActualEventAdapter> GetReportingEvents(DateTime toDate, IEnumerable<ITaxParams> taxParams)
	    {
	        var request = new RequestNextReportsArg(_appState.CurrentSelectedCompany);
            // Subscribers fill request.Reports while the event is published; this method reads
            // only what they added.
            _eventAggregator.GetEvent<RequestNextReportsEvent>().Publish(request);

		    var reports = new List<ActualEventAdapter>();

			foreach (var report in request.Reports)
			{
			    // Deadlines already past or at or after toDate are dropped.
			    if (report.NextDate < DateTime.Now || report.NextDate >= toDate)
			        continue;
			    // A company without loaded tax parameters is checked against a newly built default
			    // parameter object for that company, so it still gets a suitability decision.
			    var companies = report.CompaniesNeedReport.Where(c =>
			    {
			        var param = taxParams.FirstOrDefault(p => p.CompanyIdentifier == c.Identifier);
			        return report.IsSuitableFor(c.TaxpayerType, param ?? _dalFacade.Repositories.TaxparamsRepository.CreateNew().ForCompany(c).Done());
			    }).ToArray();
			    if (companies.Any())
			    {
			        reports.Add(new ActualReportingAdapter(report.NextDate,
			            report.Name,
			            companies,
			            report.ReportIdentifier,
			            report.Module,
			            report.PeriodCode));
			    }
			}
			
			return reports;
		}

        /// <summary>
        /// Returns calendar events in the window, each listing the companies for which it is both
        /// not disabled and matches that company's own tax system and taxpayer type.
        /// </summary>
        private IEnumerable<ActualEventAdapter> GetSimpleEvents(DateTime toDate, IEnumerable<ITaxParams> taxParams)
        {
            var forCompanies = _appState.CurrentSelectedCompany != null
                ? new[] {_appState.CurrentSelectedCompany}
                : _appState.CompaniesAvailableForCurrentUser.Where(c => !c.IsArchive).ToArray();

            // The repository query uses the tax systems and taxpayer types of all companies
            // together; the per-company match is done afterwards in the return statement.
            var taxSystems = taxParams.Select(s => s.CreateTaxSystem()).ToList();
            var taxpayerTypes = forCompanies.Select(c => c.TaxpayerType).ToArray();

            var calendarEvents = _calendarRepository.GetAllForDataRange(DateTime.Now, toDate,
                CalendarEventSpecificationSet.Instance.GetForTaxSystems(taxSystems, taxpayerTypes))
                .OfType<SimpleCalendarEvent>().ToArray();

            var request = new RequestDisabledReportingEventArg(forCompanies.Select(c => c.Identifier).ToArray());
            _eventAggregator.GetEvent<RequestDisabledReportingEvent>().Publish(request);
            // Subscribers fill DisabledReports with groups of company-to-report-identifier pairs;
            // these are flattened, grouped by company identifier and merged, so each company maps
            // to all its disabled report identifiers.
            var disabledCompaniesReports = request.DisabledReports.SelectMany(t => t).GroupBy(g => g.Key).ToDictionary(x => x.Key, x => x.SelectMany(c => c.Value));

            // An event is kept when it is enabled for at least one company; a company without tax
            // parameters is matched using a new default TaxParamsEntity. For example, if company X
            // disabled report "A" and company Y did not, an event tied to "A" is kept and lists
            // only Y, provided Y's tax system matches.
            return calendarEvents.Where(r => IsEventEnabled(forCompanies, disabledCompaniesReports, r)).Select(e =>
                new ActualEventAdapter(e.Date, e.Description, forCompanies.Where(c => IsEventEnabled(new[] { c }, disabledCompaniesReports, e) &
                       (CalendarEventSpecificationSet.Instance.GetForTaxSystems(new[] { (taxParams.FirstOrDefault(p => p.CompanyIdentifier == c.Identifier) ?? new TaxParamsEntity()).CreateTaxSystem() }, new[] { c.TaxpayerType })).IsSatisfiedBy(e)))).ToArray();
        }

        /// <summary>
        /// True when the event has no related reports, or when some related report is not disabled
        /// for some company. For example, with related reports "A" and "B" and one company that
        /// disabled only "A", "B" keeps the event enabled; if that company disabled both, the
        /// result is false.
        /// </summary>
        private bool IsEventEnabled(IEnumerable<ICompany> forCompanies, Dictionary<Guid, IEnumerable<string>> disabledCompaniesReports, SimpleCalendarEvent calendarEvent)
        {
            return calendarEvent.RelatedReportsIdentifiers == null || !calendarEvent.RelatedReportsIdentifiers.Any() ||
                   calendarEvent.RelatedReportsIdentifiers.Any(i=>forCompanies.Any(c => !disabledCompaniesReports.ContainsKey(c.Identifier) || !disabledCompaniesReports[c.Identifier].Contains(i)));
        }
	}
}
