/*
 * Drives the right-hand panel of the main window. It shows per-status document counters, a short
 * list of recent events grouped by day, and commands that open the reporting section filtered to
 * the chosen status. Data arrives only through Prism events: reporting-info and reporting-count
 * events refill the list and counters, a company change blanks them, and a page change reads
 * per-page visibility settings. Navigation goes out the same way: each command switches the header
 * to the reporting part, then publishes a filter or a request, or puts a factory-built view into
 * the reporting content region. The command enable states depend on the counters, so every counter
 * refresh ends by re-raising CanExecuteChanged.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Statistic;
using LANBEREL.Utility.WPF;

#endregion

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// View model for the right panel. Its commands are stored in the base class's _commands map
    /// under the string keys of MainRightViewCommands.
    /// </summary>
    public class MainRightViewModel : WithCommandsViewModel, IMainRightViewModel
    {
        /// <summary>
        /// Backing field for RecentEvents; it stays null until the first reporting-info event
        /// arrives.
        /// </summary>
        private IEnumerable<RecentEventsAdapter> _recentEvents;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Supplies the currently selected company and the companies the user may see. Filters and
        /// view titles are built from it each time a command runs.
        /// </summary>
        private readonly LANBEREL.Infrastructure.Interface.Entities.IApplicationState _appState;
        private readonly IStatisticService _statService;
        private readonly IRegionManager _regionManager;
        private readonly List<IDocumentInfoAdapter> _documents;

        private readonly IApplicationSettingsService _settings;

        private readonly IErrorListViewFactory _errorViewFactory;
        private readonly INotProcessedListViewFactory _notProcessedListFactory;

        #region Counters
        /// <summary>
        /// Last counts received from the reporting-count event; ClearCounters resets them to zero.
        /// The command CanExecute predicates read these fields directly, not the properties.
        /// </summary>
        private long _rejectedCount;
        private long _inProcessingCount;
        private long _toRefinementCount;
        private long _errorsCount;
        private long _notProcessedCount;
        private long _requirementsCount;
        private long _complaintsCount;
        private long _dirtyCount;
        private long _incomingletterssCount;
        private long _malingCount;
        private long _noticeCount;
        #endregion Counters

        /// <summary>
        /// The view can bind the two busy flags to show loading state. A company change sets both;
        /// IsBusy is cleared by the next recent-events update and IsCountersBusy by the next
        /// counters update.
        /// </summary>
        private bool _isBusy;
        private bool _isCountersBusy;
        /// <summary>
        /// Visibility of the two counter blocks and of the "nothing to show" state, recomputed
        /// together in GetCounters.
        /// </summary>
        private bool _isSubBlockTwoViewed;
        private bool _isSubBlockOneViewed;
        private bool _isSubBlocksViewed;

        /// <summary>
        /// Re-raises CanExecuteChanged on every counter-bound command. It is built in
        /// ConfigureCommands as a closure over the local command objects, so it stays null until
        /// that method has run.
        /// </summary>
        private Action _updateCommandsCanExecute;

        /// <summary>
        /// Subscriptions are made before the commands exist, so any handler that fires in between
        /// finds _updateCommandsCanExecute null; the handlers check for that before calling it.
        /// </summary>
        public MainRightViewModel(IEventAggregator eventAggregator,
                                  LANBEREL.Infrastructure.Interface.Entities.IApplicationState appState,
                                  IStatisticService statSvc,
                                  IRegionManager regionManager,
                                  IApplicationSettingsService settings,
                                  IErrorListViewFactory errorViewFactory,
                                  INotProcessedListViewFactory notProcessedListFactory)
        {
            _eventAggregator = eventAggregator;
            _appState = appState;
            _statService = statSvc;
            _regionManager = regionManager;
            _documents = new List<IDocumentInfoAdapter>();
            _settings = settings;
            _errorViewFactory = errorViewFactory;
            _notProcessedListFactory = notProcessedListFactory;
            SubscribeEvents();
            ConfigureCommands();
        }

        #region Properties

        public IEnumerable<RecentEventsAdapter> RecentEvents
        {
            get { return _recentEvents; }
            set
            {
                _recentEvents = value;
                RaisePropertyChanged(() => RecentEvents);
            }
        }

        public long RejectedCount
        {
            get { return _rejectedCount; }
            set
            {
                _rejectedCount = value;
                RaisePropertyChanged(() => RejectedCount);
            }
        }

        public long InProcessingCount
        {
            get { return _inProcessingCount; }
            set
            {
                _inProcessingCount = value;
                RaisePropertyChanged(() => InProcessingCount);
            }
        }

        public long ToRefinementCount
        {
            get { return _toRefinementCount; }
            set
            {
                _toRefinementCount = value;
                RaisePropertyChanged(() => ToRefinementCount);
            }
        }

        public long ErrorsCount
        {
            get { return _errorsCount; }
            set
            {
                _errorsCount = value;
                RaisePropertyChanged(() => ErrorsCount);
            }
        }

        public long NotProcessedCount
        {
            get { return _notProcessedCount; }
            set
            {
                _notProcessedCount = value;
                RaisePropertyChanged(() => NotProcessedCount);
            }
        }

        public long RequirementsCount
        {
            get { return _requirementsCount; }
            set
            {
                _requirementsCount = value;
                RaisePropertyChanged(() => RequirementsCount);
            }
        }

        public long ComplaintsCount
        {
            get { return _complaintsCount; }
            set
            {
                _complaintsCount = value;
                RaisePropertyChanged(() => ComplaintsCount);
            }
        }

        public long DirtyCount
        {
            get { return _dirtyCount; }
            set
            {
                _dirtyCount = value;
                RaisePropertyChanged(() => DirtyCount);
            }
        }

        public long InComingLettersCount
        {
            get { return _incomingletterssCount; }
            set
            {
                _incomingletterssCount = value;
                RaisePropertyChanged(() => InComingLettersCount);
            }
        }

        public long InMalingCount
        {
            get { return _malingCount; }
            set
            {
                _malingCount = value;
                RaisePropertyChanged(() => InMalingCount);
            }
        }

        /// <summary>
        /// Auto-property with no notification in its setter; GetCounters and ClearCounters raise
        /// PropertyChanged for it by hand after assigning it.
        /// </summary>
        public long WaitingComplaintAnswersCount { get; private set; }

        public long InNoticeCount
        {
            get { return _noticeCount; }
            private set
            {
                _noticeCount = value;
                RaisePropertyChanged(() => InNoticeCount);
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

        public bool IsCountersBusy
        {
            get { return _isCountersBusy; }
            private set
            {
                _isCountersBusy = value;
                RaisePropertyChanged(() => IsCountersBusy);
            }
        }

        public bool IsSubBlocksOneViewed
        {
            get { return _isSubBlockOneViewed; }
            set
            {
                _isSubBlockOneViewed = value;
                RaisePropertyChanged(() => IsSubBlocksOneViewed);
            }
        }

        public bool IsSubBlocksTwoViewed
        {
            get { return _isSubBlockTwoViewed; }
            set
            {
                _isSubBlockTwoViewed = value;
                RaisePropertyChanged(() => IsSubBlocksTwoViewed);
            }
        }

        public bool IsSubBlocksViewed
        {
            get { return _isSubBlocksViewed; }
            set
            {
                _isSubBlocksViewed = value;
                RaisePropertyChanged(() => IsSubBlocksViewed);
            }
        }



        /// <summary>
        /// These two flags have plain auto setters; MainPageChangedEventHandler raises their change
        /// notifications itself after setting both.
        /// </summary>
        public bool IsShowCounters { get; private set; }

        public bool IsShowTransactions { get; private set; }




        #endregion Properties

        #region Commands

        /// <summary>
        /// Builds the navigation commands and registers them under their MainRightViewCommands
        /// keys. Each CanExecute requires its counter to be above zero, so a button stays disabled
        /// while its count is 0 and after a company change clears the counts.
        /// </summary>
        private void ConfigureCommands()
        {
            // Rejected, canceled and completed statements are shown together, with the filter's
            // Viewed set to false.
            var goToRejectedDocuments = new DelegateCommand(
                 () => GoToDocuments(new List<StatementStatus>() { StatementStatus.Rejected, StatementStatus.Canceled, StatementStatus.Completed }, false),
                 () => _rejectedCount > 0);

            // Viewed is left at its default of null here, so the filter does not restrict on it.
            var goToProcessingDocuments = new DelegateCommand(
                 () => GoToDocuments(new List<StatementStatus>() { StatementStatus.Accepted, StatementStatus.Inserted }),
                 () => _inProcessingCount > 0);

            var goToSpecificationRequaredDocuments = new DelegateCommand(
                () => GoToDocuments(new List<StatementStatus>() { StatementStatus.SpecificationRequared }, false),
                () => _toRefinementCount > 0);

            var goToErrorDocuments = new DelegateCommand(
                GoToErrors,
                () => _errorsCount > 0);

            // Switches the header to reporting first, then publishes the requirements request with
            // a null payload.
            var goToRequirementDocuments = new DelegateCommand(
                () =>
                    {
                        _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));
                        _eventAggregator.GetEvent<GoToRequirementsEvent>().Publish(null);
                    },
                () => _requirementsCount > 0);

            var goToLettersDocuments = new DelegateCommand(
                () => GoToInComingLetters(false, true),
                () => _incomingletterssCount > 0);

            var goToMalingDocuments = new DelegateCommand(
                () => GoToInComingMaling(false, true),
                () => _malingCount > 0);

            // Builds the company list the same way CreateFilter does. It publishes the navigation
            // request before the filter setup, so the filter is sent after the navigation has been
            // asked for.
            var goToDirtyDocuments = new DelegateCommand(() =>
                {
                    var filterArg = new DirtyDocumentsFilterArg();
                    if (_appState.CurrentSelectedCompany != null)
                    {
                        filterArg.Companies = new List<ICompany> { _appState.CurrentSelectedCompany };
                        if (_appState.CurrentSelectedCompany.RepresentativeMode == RepresentativeModeEnum.Representative)
                        {
                            filterArg.Companies.AddRange(_appState.CompaniesAvailableForCurrentUser.Where(e => e.RepresentedBy != null && e.RepresentedBy.Identifier == _appState.CurrentSelectedCompany.Identifier));
                        }
                    }
                    _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));

                    _eventAggregator.GetEvent<NavigateToDirtyDocumentsRequestedEvent>().Publish(null);
                    _eventAggregator.GetEvent<SetupDirtyDocumentsListFilterEvent>().Publish(filterArg);
                }, () => _dirtyCount > 0);

            var goToNotProcessedDocuments = new DelegateCommand(GoToNotProcessed,
                () => _notProcessedCount > 0);

            // Enabled by WaitingComplaintAnswersCount, not by ComplaintsCount.
            var goToComplaints = new DelegateCommand(GoToComplaints, () => WaitingComplaintAnswersCount > 0);

            var goToNotices = new DelegateCommand(GoToNotices, () => InNoticeCount > 0);


            _commands[MainRightViewCommands.GoToRejectedDocuments] = goToRejectedDocuments;
            _commands[MainRightViewCommands.GoToProcessingDocuments] = goToProcessingDocuments;
            _commands[MainRightViewCommands.GoToSpecificationRequaredDocuments] = goToSpecificationRequaredDocuments;
            _commands[MainRightViewCommands.GoToErrorDocuments] = goToErrorDocuments;
            _commands[MainRightViewCommands.GoToRequirementDocuments] = goToRequirementDocuments;
            _commands[MainRightViewCommands.GoToDirtyDocuments] = goToDirtyDocuments;
            // The only parameterised command. It has no CanExecute predicate and is not refreshed
            // by _updateCommandsCanExecute.
            _commands[MainRightViewCommands.GoToDocument] = new DelegateCommand<IRecentEvent>((x) => GoToDocument(x));
            _commands[MainRightViewCommands.GoToNotProcessedDocuments] = goToNotProcessedDocuments;
            _commands[MainRightViewCommands.GoToLettersDocuments] = goToLettersDocuments;
            _commands[MainRightViewCommands.GoToMalingDocuments] = goToMalingDocuments;

            _commands[MainRightViewCommands.GoToComplaints] = goToComplaints;
            _commands[MainRightViewCommands.GoToNotices] = goToNotices;

            // Called after a company change and after each recent-events or counters update, so
            // the bound buttons re-check their counters.
            _updateCommandsCanExecute = () =>
                {
                    goToRejectedDocuments.RaiseCanExecuteChanged();
                    goToProcessingDocuments.RaiseCanExecuteChanged();
                    goToSpecificationRequaredDocuments.RaiseCanExecuteChanged();
                    goToErrorDocuments.RaiseCanExecuteChanged();
                    goToRequirementDocuments.RaiseCanExecuteChanged();
                    goToDirtyDocuments.RaiseCanExecuteChanged();
                    goToNotProcessedDocuments.RaiseCanExecuteChanged();
                    goToLettersDocuments.RaiseCanExecuteChanged();
                    goToMalingDocuments.RaiseCanExecuteChanged();

                    goToComplaints.RaiseCanExecuteChanged();
                    goToNotices.RaiseCanExecuteChanged();
                };
        }

        /// <summary>
        /// Opens the errors list for the selected company, or for all companies when none is
        /// selected. The title is "&lt;company&gt;/&lt;caption&gt;"; TitleWithComment is used when
        /// a company is set, a fixed caption otherwise. The factory receives the company, which may
        /// be null, plus two nulls. The result is navigated into the reporting content region as an
        /// existing view.
        /// </summary>
        private void GoToErrors()
        {
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));
            string currentCompanyName = _appState.CurrentSelectedCompany != null ? _appState.CurrentSelectedCompany.TitleWithComment : "Все компании";
            var title = string.Format("{0}/{1}", currentCompanyName, "Ошибки");
            var view = _errorViewFactory.GetErrorsView(_appState.CurrentSelectedCompany,
                                                       null,
                                                       null,
                                                       title);
            RegionManagerExtension.NavigateExistView(_regionManager, "inf:ReportingContentPanelRegion", view);
        }

        /// <summary>
        /// Same flow as GoToErrors, but builds the view with the not-processed list factory and
        /// uses its own caption in the title.
        /// </summary>
        private void GoToNotProcessed()
        {
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));
            string currentCompanyName = _appState.CurrentSelectedCompany != null ? _appState.CurrentSelectedCompany.TitleWithComment : "Все компании";
            var title = string.Format("{0}/{1}", currentCompanyName, "Необработанные");
            var view = _notProcessedListFactory.GetNotProcessedView(_appState.CurrentSelectedCompany,
                                                                    null,
                                                                    null,
                                                                    title);
            RegionManagerExtension.NavigateExistView(_regionManager, "inf:ReportingContentPanelRegion", view);
        }

        /// <summary>
        /// A recent event that carries its own NavigateToEventSource delegate handles its
        /// navigation itself. Otherwise the reporting part is opened, a filter narrowed to the
        /// event's document identifier is published, and then the recent-report request follows, so
        /// the filter is already in place when that request arrives.
        /// </summary>
        private void GoToDocument(IRecentEvent recentEvent)
        {
            if (recentEvent.NavigateToEventSource.IsNotNull())
            {
                recentEvent.NavigateToEventSource();
            }
            else
            {
                _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));

                IReportingFilter filter = new ReportingFilter() { DocumentIdentifier = recentEvent.DocumentIdentifier };
                _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(filter);

                _eventAggregator.GetEvent<GoToRecentReportEvent>().Publish(new EventArgs());
            }
        }

        /// <summary>
        /// Passes viewed and the incoming-letters flag into the filter; the command calls it with
        /// false and true.
        /// </summary>
        private void GoToInComingLetters(bool? viewed, bool? isInComingLetters)
        {
            IReportingFilter filter = CreateFilter(viewed);
            filter.IsInComingLetters = isInComingLetters;
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(filter);
        }

        /// <summary>
        /// Same as GoToInComingLetters, but sets IsInComingMalings instead.
        /// </summary>
        private void GoToInComingMaling(bool? viewed, bool? isInComingMaling)
        {
            IReportingFilter filter = CreateFilter(viewed);
            filter.IsInComingMalings = isInComingMaling;
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(filter);
        }

        /// <summary>
        /// Builds the shared base filter. If no company is selected, Companies is not assigned. In
        /// representative mode the filter also includes every available company whose RepresentedBy
        /// matches the selected one. For example, with representative A selected and available
        /// companies B (represented by A) and C (RepresentedBy null), Companies becomes [A, B].
        /// </summary>
        private IReportingFilter CreateFilter(bool? viewed)
        {
            IReportingFilter filter = new ReportingFilter();
            if (_appState.CurrentSelectedCompany != null)
            {
                filter.Companies = new List<ICompany> { _appState.CurrentSelectedCompany };
                if (_appState.CurrentSelectedCompany.RepresentativeMode == RepresentativeModeEnum.Representative)
                {
                    filter.Companies.AddRange(_appState.CompaniesAvailableForCurrentUser.Where(e => e.RepresentedBy != null && e.RepresentedBy.Identifier == _appState.CurrentSelectedCompany.Identifier));
                }
            }
            filter.Viewed = viewed;
            return filter;
        }

        /// <summary>
        /// IsComplaintAnswer is forced to false, which keeps these status lists apart from the
        /// complaint-answer list built in GoToComplaints.
        /// </summary>
        private void GoToDocuments(List<StatementStatus> states, bool? viewed = null)
        {
            IReportingFilter filter = CreateFilter(viewed);
            filter.States = states;
            filter.IsComplaintAnswer = false;
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(filter);
        }

        /// <summary>
        /// Uses the accepted, completed and inserted states with IsComplaintAnswer set to true;
        /// Viewed stays null.
        /// </summary>
        private void GoToComplaints()
        {
            IReportingFilter filter = CreateFilter(null);
            filter.States = new List<StatementStatus>() { StatementStatus.Accepted, StatementStatus.Completed, StatementStatus.Inserted };
            filter.IsComplaintAnswer = true;
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(filter);
        }

        /// <summary>
        /// Sets only IsNotice on top of the company filter; States and Viewed stay at their
        /// CreateFilter values.
        /// </summary>
        private void GoToNotices()
        {
            IReportingFilter filter = CreateFilter(null);
            filter.IsNotice = true;
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart));
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(filter);
        }

        #endregion Commands

        #region Private methods
        /// <summary>
        /// Both reporting updates are delivered on the UI thread because they set properties bound
        /// to the view. The company-change and page-change subscriptions pass no thread option.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<ChangedReportingInfoEvent>().Subscribe(GetRecentEvents, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ChangedReportingCountEvent>().Subscribe(GetCounters, ThreadOption.UIThread);
            // On a company change, both busy flags are raised and the counters are zeroed before
            // fresh data arrives, and the commands are re-evaluated so they all disable.
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Subscribe(e =>
                {
                    IsCountersBusy = IsBusy = true;
                    ClearCounters();
                    if (_updateCommandsCanExecute.IsNotNull())
                    {
                        this._updateCommandsCanExecute();
                    }
                });
            _eventAggregator.GetEvent<MainPageChangedEvent>().Subscribe(MainPageChangedEventHandler);
        }

        /// <summary>
        /// Reads two boolean settings keyed by page and flag, then raises the change notifications
        /// that the auto setters don't. Any page value without a case here throws
        /// NotImplementedException, so a new header part needs a case added.
        /// </summary>
        private void MainPageChangedEventHandler(MainPageChangedEventArg arg)
        {
            switch (arg.Page)
            {
                case HeaderPartsNames.MainPart:
                    IsShowCounters = _settings.GetSetting<bool>("UI:MainPage.IsShowCounters");
                    IsShowTransactions = _settings.GetSetting<bool>("UI:MainPage.IsShowTransactions");
                    break;
                case HeaderPartsNames.ReportingPart:
                    IsShowCounters = _settings.GetSetting<bool>("UI:ReportingPage.IsShowCounters");
                    IsShowTransactions = _settings.GetSetting<bool>("UI:ReportingPage.IsShowTransactions");
                    break;
                case HeaderPartsNames.Document:
                    IsShowCounters = _settings.GetSetting<bool>("UI:DocumentsPage.IsShowCounters");
                    IsShowTransactions = _settings.GetSetting<bool>("UI:DocumentsPage.IsShowTransactions");
                    break;
                case HeaderPartsNames.AnalisysPart:
                    IsShowCounters = _settings.GetSetting<bool>("UI:AnalysisPage.IsShowCounters");
                    IsShowTransactions = _settings.GetSetting<bool>("UI:AnalysisPage.IsShowTransactions");
                    break;
                case HeaderPartsNames.ContractorsCheckPart:
                    IsShowCounters = _settings.GetSetting<bool>("UI:ContractorsPage.IsShowCounters");
                    IsShowTransactions = _settings.GetSetting<bool>("UI:ContractorsPage.IsShowTransactions");
                    break;
                case HeaderPartsNames.CompaniesPart:
                    IsShowCounters = _settings.GetSetting<bool>("UI:CompaniesPage.IsShowCounters");
                    IsShowTransactions = _settings.GetSetting<bool>("UI:CompaniesPage.IsShowTransactions");
                    break;
                case HeaderPartsNames.SettingsPart:
                    IsShowCounters = _settings.GetSetting<bool>("UI:SettingsPage.IsShowCounters");
                    IsShowTransactions = _settings.GetSetting<bool>("UI:SettingsPage.IsShowTransactions");
                    break;
                case HeaderPartsNames.HelpAndSupport:
                    IsShowCounters = _settings.GetSetting<bool>("UI:ServicesPage.IsShowCounters");
                    IsShowTransactions = _settings.GetSetting<bool>("UI:ServicesPage.IsShowTransactions");
                    break;
                default:
                    throw new NotImplementedException("Неизвестная вкладка");
            }
            RaisePropertyChanged(() => IsShowTransactions);
            RaisePropertyChanged(() => IsShowCounters);
        }

        /// <summary>
        /// Takes the first 20 items in the order the event supplies, then groups them by calendar
        /// date, newest date first. Grouping keeps the item order within each day. For example, 12
        /// items sent today and 8 yesterday give two adapters, today's first. Because Take runs
        /// before grouping, the 20 kept are the first 20 in the incoming order, not necessarily the
        /// newest. Receiving data clears IsBusy.
        /// </summary>
        private void GetRecentEvents(ChangedReportingInfoEventArg args)
        {
            RecentEvents = args.Collection.Take(20)
                               .GroupBy(e => e.SendDate.Date).OrderByDescending(g => g.Key)
                               .Select(g =>
                                           new RecentEventsAdapter(g.Key, g.Select(e => Map(e)).ToArray()))
                               .ToArray();

            IsBusy = false;
            if (_updateCommandsCanExecute.IsNotNull())
            {
                this._updateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Copies every count from the event, then derives the block flags from them.
        /// </summary>
        private void GetCounters(ChangedReportingCountEventArg args)
        {
            ErrorsCount = args.ErrorCount;
            InProcessingCount = args.ProcessingCount;
            RejectedCount = args.RejectedCount;
            RequirementsCount = args.RequirementsCount;
            ComplaintsCount = args.ComplaintsCount;
            ToRefinementCount = args.SpecificationRequaredCount;
            DirtyCount = args.DirtyCount;
            NotProcessedCount = args.NotProcessedCount;
            InComingLettersCount = args.ComingLetterssCount;
            InMalingCount = args.ComingMalingCount;
            InNoticeCount = args.NoticeCount;
            this.WaitingComplaintAnswersCount = args.WaitingComplaintAnswersCount;
            this.RaisePropertyChanged(() => WaitingComplaintAnswersCount);

            // Block one shows if any of its six status counts is non-zero; block two covers
            // letters, mailings, requirements, complaints, waiting complaint answers and notices.
            // IsSubBlocksViewed is true only when both blocks are empty. For example, if every
            // count is 0 except RequirementsCount = 3, block one is false, block two is true, and
            // IsSubBlocksViewed is false.
            IsSubBlocksOneViewed = ErrorsCount != 0 || InProcessingCount != 0 || RejectedCount != 0 || ToRefinementCount != 0 || DirtyCount != 0 || NotProcessedCount != 0;
            IsSubBlocksTwoViewed = InComingLettersCount != 0 || InMalingCount != 0 || RequirementsCount != 0 || ComplaintsCount != 0 || WaitingComplaintAnswersCount > 0 || InNoticeCount > 0;
            IsSubBlocksViewed = !IsSubBlocksOneViewed && !IsSubBlocksTwoViewed;
            IsCountersBusy = false;

            if (_updateCommandsCanExecute.IsNotNull())
            {
                this._updateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Zeroes every counter but leaves the sub-block flags as they were; they are recomputed on
        /// the next counters event.
        /// </summary>
        private void ClearCounters()
        {
            ErrorsCount = 0;
            InProcessingCount = 0;
            RejectedCount = 0;
            RequirementsCount = 0;
            ComplaintsCount = 0;
            ToRefinementCount = 0;
            DirtyCount = 0;
            NotProcessedCount = 0;
            InComingLettersCount = 0;
            InMalingCount = 0;
            this.WaitingComplaintAnswersCount = 0;
            InNoticeCount = 0;
            this.RaisePropertyChanged(() => WaitingComplaintAnswersCount);
        }

        /// <summary>
        /// Uses TopDocumentIdentifier as the title when it is non-empty, otherwise the document's
        /// own identifier. For example, a top identifier of X and an own identifier of Y gives X;
        /// an empty top identifier gives Y. The document's own NavigateToDocument delegate is
        /// passed on, which is what GoToDocument later checks. RelatedCompany is read without a
        /// null check.
        /// </summary>
        private IRecentEvent Map(IDocumentInfo info)
        {
            string title = !String.IsNullOrEmpty(info.TopDocumentIdentifier) ? info.TopDocumentIdentifier : info.DocumentIdentifier;
            return new RecentEvent(info.ModuleType, info.SendDate, info.RelatedCompany.TitleWithComment, info.Description, info.DocumentType, title, info.NavigateToDocument);
        }

        #endregion Private methods
    }

    /// <summary>
    /// String keys under which commands are registered in the view model's command map. Each value
    /// equals its constant name.
    /// </summary>
    public static class MainRightViewCommands
    {
        public const string GoToRejectedDocuments = "GoToRejectedDocuments";
        public const string GoToProcessingDocuments = "GoToProcessingDocuments";
        public const string GoToSpecificationRequaredDocuments = "GoToSpecificationRequaredDocuments";
        public const string GoToErrorDocuments = "GoToErrorDocuments";
        public const string GoToRequirementDocuments = "GoToRequirementDocuments";
        public const string GoToDirtyDocuments = "GoToDirtyDocuments";
        public const string GoToDocument = "GoToDocument";
        public const string GoToNotProcessedDocuments = "GoToNotProcessedDocuments";
        public const string GoToLettersDocuments = "GoToLettersDocuments";
        public const string GoToMalingDocuments = "GoToMalingDocuments";
        public const string GoToComplaints = "GoToComplaints";
        public const string GoToNotices = "GoToNotices";
    }
}
