/*
 * Base view model for one company's FSGS navigation tree. Each node handler sets State, builds a
 * query over the company's connections, points Prism regions at the matching list view, publishes
 * the filter and a readable path, then marks this tree selected and tells the other trees to clear
 * theirs. The constructor caches the aggregator events, subscribes to counter, view-state,
 * recent-report and clean-selection events, and then calls SetupCommands. Initialize stores the
 * company and connections and calls SetupViewModel, so it must run before any handler that reads
 * them. SetViewed marks exchanges as read in a committed unit of work, drains the matching
 * statistic counters and broadcasts a recount before it shows the list. Subclasses supply the
 * commands, the counters and the path segments.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LANBEREL.Fsgs.Module.Views
{
    using LANBEREL.Fsgs.LogicLayer.VisualForms;
    using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
    using LANBEREL.Infrastructure.Interface.Factory;

    internal abstract class BaseFsgsTreeViewModel : WithCommandsViewModel, IFsgsTreeViewModel
    {
        /// <summary>
        /// Backing field for IsBusy; the property setter raises the change notification, a direct
        /// write to this field does not.
        /// </summary>
        protected bool _isBusy;

        /// <summary>
        /// Delegate that hands an action to the UI thread. It defaults to
        /// UIThreadDispatcher.Instance.Invoke and is replaced when the constructor that takes
        /// runInUI is used.
        /// </summary>
        protected readonly Action<Action> _runInUI;

        /// <summary>
        /// Backing field for AttentionDocumentsCount. This class only reads it; after a change,
        /// RaiseCounters tells bindings and CountChanged listeners.
        /// </summary>
        protected long _attentionDocumentsCount;

        /// <summary>
        /// Private list copy of the connections given to Initialize. Error, NotProcessed and Dirty
        /// views read this list instead of a handler's argument.
        /// </summary>
        protected List<IConnection> _connections;

        protected ICompany _company;

        protected ICommandCollection<NavigationTreeNodes> _nodesCommands;

        private bool _isCompanyMode;

        private bool _isExpanded;

        /// <summary>
        /// True only while SetSelected publishes CleanTreeSelectionEvent. The finally block resets
        /// it even if a subscriber throws.
        /// </summary>
        protected bool _isPublishingClear;

        protected readonly IFsgsReportingStatisticRepository _reportingStatistic;

        protected readonly IFsgsUoWService _uowService;

        protected readonly IFsgsDalFacade _dalFacade;

        protected readonly IRegionManager _regionManager;

        protected readonly IEventAggregator _eventAggregator;

        protected readonly LANBEREL.Infrastructure.Interface.Services.IErrorsHandlerService _errorsHandlerService;

        protected readonly IErrorListViewFactory _errorsViewFactory;

        /// <summary>
        /// The three publish-side events below are fetched once in ConfigurateEvents and reused by
        /// every handler.
        /// </summary>
        protected FsgsTreeViewStateChanged _stateChangedEvent;

        protected NavigationTreeChangedFilter _filterEvent;

        protected FsgsDirtyTreeFilterChangedEvent _dirtyFilterEvent;

        protected INotProcessedListViewFactory _notProcessedListViewFactory;

        protected abstract void SetupViewModel();

        protected abstract void AdditionalRaiseCounters();

        protected abstract void SetupCommands();

        public Action ClearVisualForm { get; set; }

        public ICommandCollection<NavigationTreeNodes> NodesCommands
        {
            get
            {
                return _nodesCommands;
            }
        }

        /// <summary>
        /// Runs ConfigurateEvents and then SetupCommands inside the base constructor. A derived
        /// SetupCommands therefore runs before the derived constructor body has assigned any of its
        /// own fields.
        /// </summary>
        public BaseFsgsTreeViewModel(IEventAggregator eventAggregator, IRegionManager regionManager,
            IFsgsDalFacade dalFacade, IFsgsUoWService uowService,
            LANBEREL.Infrastructure.Interface.Services.IErrorsHandlerService errorsHandlerService, IFsgsReportingStatisticRepository reportingStatistic,
            IErrorListViewFactory viewFactory, INotProcessedListViewFactory notProcessedListViewFactory)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _errorsHandlerService = errorsHandlerService;
            _reportingStatistic = reportingStatistic;
            _errorsViewFactory = viewFactory;
            _notProcessedListViewFactory = notProcessedListViewFactory;

            _isBusy = false;
            // Default UI marshalling, set before any handler can run.
            _runInUI = a => UIThreadDispatcher.Instance.Invoke(a);

            ConfigurateEvents();
            SetupCommands();
        }

        /// <summary>
        /// Chains to the main constructor first, so event setup and SetupCommands have already run
        /// with the default dispatcher before runInUI replaces it.
        /// </summary>
        public BaseFsgsTreeViewModel(IEventAggregator eventAggregator, IRegionManager regionManager,
            IFsgsDalFacade dalFacade, IFsgsUoWService uowService, LANBEREL.Infrastructure.Interface.Services.IErrorsHandlerService errorsHandlerService,
            IFsgsReportingStatisticRepository reportingStatistic, IErrorListViewFactory viewFactory,
            INotProcessedListViewFactory notProcessedListViewFactory, Action<Action> runInUI) : this(eventAggregator, regionManager, dalFacade, uowService, errorsHandlerService, reportingStatistic, viewFactory, notProcessedListViewFactory)
        {
            _runInUI = runInUI;
        }

        /// <summary>
        /// Must be called before the node handlers. They build paths from _company and filters from
        /// the connections.
        /// </summary>
        public void Initialize(ICompany company, IEnumerable<IConnection> connections)
        {
            _company = company;
            // ToList takes a snapshot, so later changes to the caller's sequence are not seen by
            // this tree.
            _connections = connections.ToList();
            // Called only after _company and _connections are set, because the subclass fills the
            // view model from them.
            SetupViewModel();
        }

        public long AttentionDocumentsCount
        {
            get
            {
                return _attentionDocumentsCount;
            }
        }

        public event EventHandler CountChanged;

        /// <summary>
        /// Drops only the CountChanged subscribers; after this, RaiseCounters still notifies
        /// bindings but no CountChanged listener.
        /// </summary>
        public void Dispose()
        {
            CountChanged = null;
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public ICompany Company
        {
            get
            {
                return _company;
            }
        }

        public bool IsCompanyMode
        {
            get
            {
                return _isCompanyMode;
            }

            set
            {
                _isCompanyMode = value;
                RaisePropertyChanged(() => IsCompanyMode);
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }

            set
            {
                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        /// <summary>
        /// The private setter raises no notification. SetSelected and HandleCleanTreeSelection
        /// raise PropertyChanged for it themselves.
        /// </summary>
        public bool IsSelected
        {
            get;
            private set;
        }

        /// <summary>
        /// Each handler sets this before calling GetNavigationPathString, and SetSelected keeps its
        /// value across the events it publishes.
        /// </summary>
        public NavigationTreeNodes State
        {
            get;
            protected set;
        }

        public LANBEREL.Repository.Enums.ModuleType ModuleType
        {
            get
            {
                return LANBEREL.Repository.Enums.ModuleType.Fsgs;
            }
        }

        /// <summary>
        /// Passed into every CompoundSpecificationFilterArg this class builds.
        /// </summary>
        protected abstract bool NeedExtendedInfo { get; }

        /// <summary>
        /// Order of notification: the AttentionDocumentsCount binding, then CountChanged listeners,
        /// then the subclass hook.
        /// </summary>
        protected void RaiseCounters()
        {
            RaisePropertyChanged(() => AttentionDocumentsCount);

            // Null check, because with no subscribers (or after Dispose) the event field is null.
            if (CountChanged != null)
                CountChanged(this, new EventArgs());
            AdditionalRaiseCounters();
        }

        /// <summary>
        /// Requests the list view and its filter view in their regions, publishes the selected node
        /// and the filter, and finally makes this tree the selected one.
        /// </summary>
        protected void ShowExchangesList(CompoundSpecificationFilterArg filter, NavigationTreeNodes node)
        {
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.FsgsExchangesListView);
            _regionManager.RequestNavigate("fsgs:ExchangesFilterRegion", ViewNames.FsgsDocumentsListFilterView);
            _stateChangedEvent.Publish(node);
            _filterEvent.Publish(filter);
            SetSelected();
        }

        /// <summary>
        /// Worked example, with T as the company's TitleWithComment: None gives "T"; AllNodes gives
        /// "T/" plus the AllNodes description; any other node gives that same prefix followed by
        /// whatever AppendNavigationPath adds.
        /// </summary>
        protected string GetNavigationPathString(NavigationTreeNodes node)
        {
            var path = new StringBuilder();

            path.Append(_company.TitleWithComment);

            if (!node.Equals(NavigationTreeNodes.None))
            {
                // The AllNodes description is the fixed first segment for every node except None,
                // including nodes that AppendNodePath later places under LetterNodes.
                path.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.AllNodes));

                if (!node.Equals(NavigationTreeNodes.AllNodes))
                {
                    AppendNavigationPath(path, node);
                }
            }

            return path.ToString();
        }

        protected abstract void AppendNavigationPath(StringBuilder path, NavigationTreeNodes node);

        protected void SetSelected()
        {
            // State is saved before the two publishes and written back afterwards. Whatever
            // subscribers do to it during those publishes, this tree ends up on the node it was
            // showing.
            var state = State;
            // The flag makes HandleCleanTreeSelection of this tree return early. Only the other
            // trees clear their selection.
            _isPublishingClear = true;
            try
            {
                // Prism's Subscribe without a ThreadOption runs the handler on the publishing
                // thread, so this tree's own HandleCleanTreeSelection runs inside this call and
                // still sees the flag as true.
                _eventAggregator.GetEvent<CleanTreeSelectionEvent>()
                    .Publish(LANBEREL.Repository.Enums.ModuleType.Fsgs);
            }
            finally
            {
                _isPublishingClear = false;
            }
            // Announces this tree's company as the selected company, after the other trees have
            // cleared.
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>()
                .Publish(_company);

            // The setter of IsSelected is silent, so both change notifications are raised
            // explicitly.
            IsSelected = true;
            State = state;
            RaisePropertyChanged(() => IsSelected);
            RaisePropertyChanged(() => State);
        }

        /// <summary>
        /// Accepted list: only finished reports whose category is ReportAccepted, over the given
        /// connections.
        /// </summary>
        protected void HandleAcceptedCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.AcceptedNode;
            ShowExchangesList(new CompoundSpecificationFilterArg(QueryForAccepted(connections), GetNavigationPathString(State), _company, NeedExtendedInfo), State);
        }

        private FsgsExchangeQueryParam QueryForAccepted(IEnumerable<IConnection> connections)
        {
            // Connection identifiers are compared as strings, via ToString of each Identifier.
            return
                new FsgsExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                    Statuses = new List<DocumentExchangeStatus>() { DocumentExchangeStatus.Done },
                    Categories = new List<DocumentExchangeCategory>() { DocumentExchangeCategory.ReportAccepted },
                    Types = new List<ExchangeType>() { ExchangeType.Report },
                };
        }

        protected void HandleRejectedCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.RejectedNode;
            ShowExchangesList(new CompoundSpecificationFilterArg(QueryForRejected(connections), GetNavigationPathString(State), _company, NeedExtendedInfo), State);
        }

        /// <summary>
        /// Done is in this status list as well. Done exchanges are told apart from the accepted
        /// ones by category: accepted uses only ReportAccepted, and this query uses ReportDeclined,
        /// ReportNeedsSpecification and None.
        /// </summary>
        private FsgsExchangeQueryParam QueryForRejected(IEnumerable<IConnection> connections)
        {
            return
                new FsgsExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                    Statuses = new List<DocumentExchangeStatus>() { DocumentExchangeStatus.Error, DocumentExchangeStatus.Done },
                    Categories = new List<DocumentExchangeCategory>() { DocumentExchangeCategory.ReportDeclined, DocumentExchangeCategory.ReportNeedsSpecification, DocumentExchangeCategory.None },
                    Types = new List<ExchangeType>() { ExchangeType.Report },
                };
        }

        /// <summary>
        /// Processing list: reports in any of the four in-flight statuses, with no category filter.
        /// </summary>
        protected void HandleProcessingCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.ProcessingNode;
            ShowExchangesList(new CompoundSpecificationFilterArg(QueryForProcessing(connections), GetNavigationPathString(State), _company, NeedExtendedInfo), State);
        }

        private FsgsExchangeQueryParam QueryForProcessing(IEnumerable<IConnection> connections)
        {
            // No Categories list here, so in-flight reports of every category are included.
            return
                new FsgsExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                    Statuses = new List<DocumentExchangeStatus>()
                        {
                            DocumentExchangeStatus.Created,
                            DocumentExchangeStatus.Packed,
                            DocumentExchangeStatus.Sended,
                            DocumentExchangeStatus.InProcess,
                        },
                    Types = new List<ExchangeType>() { ExchangeType.Report }
                };
        }

        /// <summary>
        /// Incoming-info list, filtered by exchange type only: FSGS letters and mailings, in any
        /// status.
        /// </summary>
        protected void HandleInInfoCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.InInfoRequestNode;
            ShowExchangesList(new CompoundSpecificationFilterArg(QueryForInInfo(connections), GetNavigationPathString(State), _company, NeedExtendedInfo), State);
        }

        private FsgsExchangeQueryParam QueryForInInfo(IEnumerable<IConnection> connections)
        {
            return new FsgsExchangeQueryParam()
            {
                RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                Types = new List<ExchangeType>() { ExchangeType.FsgsLetter, ExchangeType.Mailing }
            };
        }

        /// <summary>
        /// Outgoing-info list: respondent letters only, in any status.
        /// </summary>
        protected void HandleOutInfoCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.OutInfoRequestNode;
            ShowExchangesList(new CompoundSpecificationFilterArg(QueryForOutInfo(connections), GetNavigationPathString(State), _company, NeedExtendedInfo), State);
        }

        private FsgsExchangeQueryParam QueryForOutInfo(IEnumerable<IConnection> connections)
        {
            return new FsgsExchangeQueryParam()
            {
                RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                Types = new List<ExchangeType>() { ExchangeType.RespondentLetter }
            };
        }

        /// <summary>
        /// Builds a ready view instance through the factory and places it with NavigateExistView
        /// instead of navigating by view name. The identifiers come from the connections given to
        /// Initialize; the connections argument is not read.
        /// </summary>
        protected void HandleErrorsCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.ErrorNode;
            var window = _errorsViewFactory.GetErrorsView(_company, _connections.Select(c => c.Identifier.ToString()), LANBEREL.Repository.Enums.ModuleType.Fsgs ,GetNavigationPathString(NavigationTreeNodes.ErrorNode));
            _regionManager.NavigateExistView("inf:ReportingContentPanelRegion", window);
            SetSelected();
        }

        protected void HandleNotProcessedCommand(IEnumerable<IConnection> connections)
        {
            // Same pattern as the errors view, using the not-processed factory and the connections
            // given to Initialize.
            State = NavigationTreeNodes.NotProcessedNode;
            var window = _notProcessedListViewFactory.GetNotProcessedView(_company, _connections.Select(c => c.Identifier.ToString()), LANBEREL.Repository.Enums.ModuleType.Fsgs, GetNavigationPathString(NavigationTreeNodes.NotProcessedNode));
            _regionManager.NavigateExistView("inf:ReportingContentPanelRegion", window);
            SetSelected();
        }

        /// <summary>
        /// Shares AllNodes as State with HandleAllCommand, but shows the exchanges list of every
        /// report, with no status or category filter.
        /// </summary>
        protected void HandleExchangesCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.AllNodes;
            var query = new FsgsExchangeQueryParam() { RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(), Types = new List<ExchangeType>() { ExchangeType.Report } };
            ShowExchangesList(new CompoundSpecificationFilterArg(query, GetNavigationPathString(State), _company, NeedExtendedInfo), State);
        }

        protected void HandleAllLettersCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.LetterNodes;
            // AllLetters stands in for a type list, so no Types are set on this query.
            var query = new FsgsExchangeQueryParam() { RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(), AllLetters = true };
            ShowExchangesList(new CompoundSpecificationFilterArg(query, GetNavigationPathString(State), _company, NeedExtendedInfo), State);
        }

        /// <summary>
        /// Dirty documents use their own list and filter views and a document query instead of an
        /// exchange query.
        /// </summary>
        protected void HandleDirtyCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.DirtyNode;
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.FsgsDirtyListView);
            _regionManager.RequestNavigate("fsgs:DirtyDocumentFilterRegion", ViewNames.FsgsDirtyListFilterView);
            var query = new FsgsDocumentQueryParam()
            {
                RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                DirtyDocuments = true
            };
            // The query uses the connections argument, while the argument object is given the
            // connections from Initialize; the filter is published before the state event.
            _dirtyFilterEvent.Publish(new FsgsDirtyFilterChangedArg(_connections, query, GetNavigationPathString(NavigationTreeNodes.DirtyNode)));
            _stateChangedEvent.Publish(NavigationTreeNodes.DirtyNode);
            SetSelected();
        }

        /// <summary>
        /// Opens the reporting list for this company with archived items shown. No tree-state or
        /// exchange-filter event is published here, only the documents filter.
        /// </summary>
        protected void HandleAllCommand(IEnumerable<IConnection> connections)
        {
            State = NavigationTreeNodes.AllNodes;
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.FsgsReportingListView);
            _regionManager.RequestNavigate("fsgs:ReportingListFilterRegion", ViewNames.FsgsReportingFilterView);
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(new ReportingFilter()
            {
                Module = this.ModuleType,
                Companies = new List<ICompany>() { _company },
                ShowArchived = true
            });
            SetSelected();
        }

        /// <summary>
        /// Steps: pick a query and counters for the node, mark the matching exchanges as viewed and
        /// commit, drain the counters, broadcast a recount, then show the list. A null node does
        /// nothing.
        /// </summary>
        protected void SetViewed(NavigationTreeNodes? node, IEnumerable<IConnection> connections)
        {
            if (!node.HasValue) return;

            // Default query, replaced in every case that goes on to mark exchanges as viewed.
            var query = new FsgsExchangeQueryParam() { RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList() };
            var counters = new List<CounterType>();
            switch (node.Value)
            {
                case NavigationTreeNodes.AcceptedNode:
                    query = QueryForAccepted(connections);
                    counters.Add(CounterType.Accepted);
                    break;

                case NavigationTreeNodes.RejectedNode:
                    query = QueryForRejected(connections);
                    counters.Add(CounterType.Rejected);
                    break;

                // Processing marks its exchanges as viewed but drops no counter.
                case NavigationTreeNodes.ProcessingNode:
                    query = QueryForProcessing(connections);
                    break;

                case NavigationTreeNodes.OutInfoRequestNode:
                    query = QueryForOutInfo(connections);
                    counters.Add(CounterType.OutInfoRequest);
                    counters.Add(CounterType.RejectedLetters);
                    break;

                case NavigationTreeNodes.InInfoRequestNode:
                    query = QueryForInInfo(connections);
                    counters.Add(CounterType.InComingLetters);
                    counters.Add(CounterType.InComingMalings);
                    break;

                // AllNodes drains all six counters. Its query has no type, status or category
                // filter, so every exchange of the connections is marked.
                case NavigationTreeNodes.AllNodes:
                    counters.Add(CounterType.Accepted);
                    counters.Add(CounterType.Rejected);
                    counters.Add(CounterType.OutInfoRequest);
                    counters.Add(CounterType.RejectedLetters);
                    counters.Add(CounterType.InComingLetters);
                    counters.Add(CounterType.InComingMalings);
                    query = new FsgsExchangeQueryParam() { RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList() };
                    break;

                // Letter, Dirty, Error and any other node leave at once: nothing is marked, no
                // counter changes and no list is shown.
                case NavigationTreeNodes.LetterNodes:
                    return;

                case NavigationTreeNodes.DirtyNode:
                    return;
                case NavigationTreeNodes.ErrorNode:
                    return;
                default:
                    return;
            }
            // The false value is set on the query handed to SetViewed and is cleared again before
            // the same object becomes the list filter.
            query.Viewed = false;
            // If SetViewed throws, Commit is skipped and the using block still disposes the scope.
            using (var scope = _uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.CommintedIsolation))
            {
                _dalFacade.Repositories.ExchangeRepository.SetViewed(query);
                scope.Commit();
            }
            foreach (var counter in counters)
            {
                // Decrements until the counter reads zero or less. For example, a counter at 3
                // takes three DecrementCounterForAllConnections calls. The loop ends only if each
                // call lowers what GetCounter returns.
                while (_reportingStatistic.GetCounter(_company, counter) > 0)
                {
                    _reportingStatistic.DecrementCounterForAllConnections(_company, counter);
                }
            }
            // Every tree subscribed to this event, this one included, runs RecalcCounters.
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            State = node.Value;
            // Null here lets the list show viewed and unviewed exchanges alike, instead of
            // carrying the false used for marking.
            query.Viewed = null;
            ShowExchangesList(new CompoundSpecificationFilterArg(query, GetNavigationPathString(State), _company, NeedExtendedInfo), State);
        }

        /// <summary>
        /// Caches the events this tree publishes and subscribes its handlers. Only
        /// RecalcTreeCounters is delivered on the UI thread; the others run on the publisher's
        /// thread.
        /// </summary>
        private void ConfigurateEvents()
        {
            _stateChangedEvent = _eventAggregator.GetEvent<FsgsTreeViewStateChanged>();
            _dirtyFilterEvent = _eventAggregator.GetEvent<FsgsDirtyTreeFilterChangedEvent>();
            _filterEvent = _eventAggregator.GetEvent<NavigationTreeChangedFilter>();
            _eventAggregator.GetEvent<RecalcTreeCounters>().Subscribe(HandleRecalculateTreeCounters, ThreadOption.UIThread);
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Subscribe(HandleTreesCountersRecals);
            _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Subscribe(HandleDocumentViewStateChanged);
            _eventAggregator.GetEvent<GoToRecentReportEvent>().Subscribe(HandleGoToRecentReportEvent);
            _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Subscribe(HandleCleanTreeSelection);
        }
        private void HandleGoToRecentReportEvent(EventArgs args)
        {
            // Ignores the args and runs the settable ClearVisualForm callback through the
            // IfNotNullExecute extension.
            this.ClearVisualForm.IfNotNullExecute(x => x.Invoke());
        }

        private void HandleRecalculateTreeCounters(ICompany company)
        {
            // Rebuilds the tree only when the event names this tree's company; the
            // null-conditional keeps a null argument from throwing on that side. _company must
            // already be set by Initialize.
            if (this._company.Identifier == company?.Identifier)
            {
                SetupViewModel();
            }
        }

        protected abstract void RecalcCounters();

        private void HandleDocumentViewStateChanged(DocumentViewStateChangedEvent arg)
        {
            // Events from other modules are ignored; only FSGS view changes trigger a recount.
            if (arg.modulType == LANBEREL.Repository.Enums.ModuleType.Fsgs)
            {
                RecalcCounters();
            }
        }

        private void HandleTreesCountersRecals(TreesCountersRecalsEvent arg)
        {
            // The event argument is not read; any publish, including the null one from SetViewed,
            // triggers a recount.
            RecalcCounters();
        }

        /// <summary>
        /// This tree's own publication is ignored, so selecting a node here does not clear this
        /// tree. Any other tree, also the FSGS tree of another company, or null, resets this tree
        /// to Closed and unselected.
        /// </summary>
        private void HandleCleanTreeSelection(LANBEREL.Repository.Enums.ModuleType? arg)
        {
            if (_isPublishingClear) return;
            this.IsSelected = false;
            this.State = NavigationTreeNodes.None;
            RaisePropertyChanged(() => IsSelected);
            RaisePropertyChanged(() => State);
        }

        protected void AppendNodePath(StringBuilder path, NavigationTreeNodes node)
        {
            // The two group nodes each get a single segment: their own description and nothing
            // more.
            if (node.Equals(NavigationTreeNodes.AllNodes) || node.Equals(NavigationTreeNodes.LetterNodes))
            {
                path.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(node));
                return;
            }

            // A node whose bits all lie inside the LetterNodes mask is placed under the LetterNodes
            // segment. Otherwise, if its bits lie inside AllNodes, it goes under AllNodes. Say
            // Letters were 6 and the node 2: then 2 & 6 == 2, so the path gets "/Letters/node".
            // Letters is tested first, so a node that fits both masks goes under Letters.
            if ((((int)node) & ((int)NavigationTreeNodes.LetterNodes)) == (int)node)
                path.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.LetterNodes));
            else if ((((int)node) & ((int)NavigationTreeNodes.AllNodes)) == (int)node)
                path.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.AllNodes));

            // The node's own description is always the last segment, even when neither mask
            // matched and no group segment was added.
            path.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(node));
        }
    }
}
