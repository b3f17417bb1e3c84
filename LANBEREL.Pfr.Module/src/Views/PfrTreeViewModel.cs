/*
 * Drives the PFR branch of a navigation tree for one company. It holds document counters, turns
 * node selection into document-list queries, and coordinates selection with other trees through
 * the event aggregator. SetupViewModel must run first, because it supplies the company and
 * connections that every command, query property, counter load and event handler reads. Selecting
 * a node runs a command from the node-keyed collection; most commands build a
 * PfrExchangeQueryParam over the connections' identifiers, navigate the content regions, publish
 * filter and state events, record State and mark this tree selected. Counters are read from the
 * reporting statistic repository in a background task and announced on the UI thread, both at
 * setup and when recalculation events arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Enums;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Filters;
using Direction = LANBEREL.Infrastructure.DAL.Enums.Direction;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// View model behind one company's PFR tree; the view binds to its counters, Commands,
    /// ContextMenuCommands, IsSelected and State.
    /// </summary>
    internal class PfrTreeViewModel : BaseViewModel, IPfrTreeViewModel
    {
        #region ViewModel Properties

        /// <summary>
        /// Connection list copied in SetupViewModel; every query filter and the error and
        /// not-processed views use the string identifiers of these connections.
        /// </summary>
        private List<IConnection> _connections;
        private NavigationTreeChangedFilter _filterEvent;
        private IRegionManager _regionManager;
        /// <summary>
        /// Node commands keyed by tree node, filled once by RegistrateCommands; OnUpdateNode
        /// indexes it with the node taken from an event.
        /// </summary>
        private CommandCollection<NavigationTreeNodes> _commands;
        private CommandCollection _contextMenuCommands;
        private readonly IEventAggregator _eventAggregator;
        private PfrTreeViewStateChanged _stateChangedEvent;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        protected readonly IPfrReportingStatisticRepository _reportingStatistic;
        private readonly IErrorListViewFactory _errorsViewFactory;
        private readonly INotProcessedListViewFactory _notProcessedListFactory;
        private readonly IDispatcherService _dispatcherService;

        /// <summary>
        /// Counter snapshot written by Setup inside the background task and read through the
        /// getters after the UI-thread continuation raises property changes.
        /// </summary>
        private long _dirtyCount;
        private long _acceptedCount;
        private long _rejectedCount;
        private long _specifications;
        private long _processingCount;
        private long _outgoingCount;
        private long _incomingCount;
        private long _errorCount;
        private long _notProcessedCount;
        private long _attentionDocumentsCount;

        private IApplicationState _appState;

        /// <summary>
        /// Stores dependencies and starts at the Root state; commands and subscriptions are wired
        /// here, but no counters load until SetupViewModel provides a company.
        /// </summary>
        public PfrTreeViewModel(IPfrDalFacade dalFacade, IEventAggregator eventAggregator,
                                IRegionManager regionManager, IPfrUoWService uowService,
                                IApplicationState appState, IPfrReportingStatisticRepository reportingStatistic,
                                IErrorsHandlerService errorsHandlerService,
                                IErrorListViewFactory viewFactory, INotProcessedListViewFactory notProcessedListFactory,
                                IDispatcherService dispatcherService)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _regionManager = regionManager;
            _dalFacade = dalFacade;
            _appState = appState;
            _errorsHandlerService = errorsHandlerService;
            // Root means no node is selected; OnUpdateNode relies on this to skip refreshes when
            // nothing is shown.
            State = NavigationTreeNodes.Root;
            _reportingStatistic = reportingStatistic;
            _errorsViewFactory = viewFactory;
            _notProcessedListFactory = notProcessedListFactory;

            _dirtyFilterEvent = _eventAggregator.GetEvent<PfrDirtyTreeFilterChangedEvent>();
            _dispatcherService = dispatcherService;
            _isBusy = false;

            // Commands are created before events are subscribed, since OnUpdateNode indexes
            // _commands as soon as a selection event arrives.
            RegistrateCommands();
            ConfigurateEvents();
        }

        public long DirtyCount
        {
            get
            {
                return _dirtyCount;
            }
        }

        public long AcceptedCount
        {
            get
            {
                return _acceptedCount;
            }
        }

        public long RejectedCount
        {
            get
            {
                return _rejectedCount;
            }
        }

        public long Specifications
        {
            get
            {
                return _specifications;
            }
        }

        public long ProcessingCount
        {
            get
            {
                return _processingCount;
            }
        }

        public long OutgoingCount
        {
            get
            {
                return _outgoingCount;
            }
        }

        public long IncomingCount
        {
            get
            {
                return _incomingCount;
            }
        }

        public long ErrorCount
        {
            get
            {
                return _errorCount;
            }
        }

        public long NotProcessedCount
        {
            get
            {
                return _notProcessedCount;
            }
        }

        /// <summary>
        /// Callback supplied by the view; HandleGoToRecentReportEvent runs it when navigation goes
        /// to a recent report.
        /// </summary>
        public Action ClearVisualForm { get; set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            set 
            { 
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }
        /// <summary>
        /// Current tree node; set by the command paths and HandleCleanTreeSelection, and compared
        /// with incoming update flags in OnUpdateNode.
        /// </summary>
        public NavigationTreeNodes State { get; protected set; }
        public ICompany Company { get { return _company; } }

        public ModuleType ModuleType { get { return ModuleType.Pfr; } }

        /// <summary>
        /// Materializes the connections once so later queries reuse the same list, then starts an
        /// asynchronous counter load; the counters keep their previous values until the UI-thread
        /// continuation of SetupCounters runs.
        /// </summary>
        public void SetupViewModel(ICompany company, IEnumerable<IConnection> connections)
        {
            _company = company;
            _connections = connections.ToList();
            SetupCounters();
        }

        #endregion

        #region ViewModel Commands

        public CommandCollection<NavigationTreeNodes> Commands
        {
            get { return _commands; }
        }

        public long AttentionDocumentsCount
        {
            get
            {
                return _attentionDocumentsCount;
            }
        }

        /// <summary>
        /// Sum of three report counters, e.g. 5 accepted, 2 rejected and 3 processing give 10; its
        /// change is raised from UpdateAllCounters because it has no field of its own.
        /// </summary>
        public long ReportsCount
        {
            get
            {
                return AcceptedCount + RejectedCount + ProcessingCount;
            }
        }

        /// <summary>
        /// Letters total, e.g. 6 incoming plus 1 outgoing gives 7; IncomingCount already includes
        /// the new incoming letters, as computed in Setup.
        /// </summary>
        public long LettersCount
        {
            get
            {
                return IncomingCount + OutgoingCount;
            }
        }

        public ICommandCollection ContextMenuCommands
        {
            get { return _contextMenuCommands; }
        }

        public event EventHandler CountChanged;

        /// <summary>
        /// Detaches from the node-selection event and drops every CountChanged handler, so the
        /// owner stops receiving counter notifications.
        /// </summary>
        public void Dispose()
        {
            _eventAggregator.GetEvent<PfrTreeNodeSelectionEvent>().Unsubscribe(OnUpdateNode);
            CountChanged = null;
        }

        private bool _isCompanyMode;
        public bool IsCompanyMode
        {
            get { return _isCompanyMode; }
            set
            {
                _isCompanyMode = value;
                RaisePropertyChanged(() => IsCompanyMode);
            }
        }

        private bool _isExpanded;
        private bool _isPublishingClear;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        /// <summary>
        /// Private auto-property set by SetSelected and cleared by HandleCleanTreeSelection; those
        /// methods raise its change notification themselves.
        /// </summary>
        public bool IsSelected { get; private set; }

        /// <summary>
        /// Events cached here are published later by RaiseFilterChanged, RaiseFilterChangedDirty
        /// and SetSelected's callers; handlers that run commands or reset state are subscribed
        /// here.
        /// </summary>
        private void ConfigurateEvents()
        {
            _filterEvent = _eventAggregator.GetEvent<NavigationTreeChangedFilter>();
            _stateChangedEvent = _eventAggregator.GetEvent<PfrTreeViewStateChanged>();

            // Node-selection and company recalculation handlers run on the UI thread because they
            // execute commands and touch bound properties.
            _eventAggregator.GetEvent<PfrTreeNodeSelectionEvent>().Subscribe(OnUpdateNode, ThreadOption.UIThread);
            _eventAggregator.GetEvent<RecalcTreeCounters>().Subscribe(RecalculateTreeCounters, ThreadOption.UIThread);
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Subscribe(UpdateTreeCounters);
            _eventAggregator.GetEvent<GoToRecentReportEvent>().Subscribe(HandleGoToRecentReportEvent);
            // Subscribed without a thread option, so Prism delivers it synchronously on the
            // publisher's thread, which is what lets the _isPublishingClear flag in SetSelected
            // suppress this tree's own handler.
            _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Subscribe(HandleCleanTreeSelection);
        }

		/// <summary>
		/// Resets this tree to no selection; the module type argument is not consulted, so a clear
		/// published by any module resets it.
		/// </summary>
		private void HandleCleanTreeSelection(ModuleType? moduleType)
		{
			// The flag is set only while this tree's own SetSelected publishes, so any other tree's
			// selection, also the PFR tree of another company, clears this tree.
			if (_isPublishingClear)
			{
				return;
			}
			IsSelected = false;
			// Returning State to Root also stops OnUpdateNode refreshes until another node is
			// selected.
			State = NavigationTreeNodes.Root;
			RaisePropertyChanged(() => IsSelected);
			RaisePropertyChanged(() => State);
		}

        private void HandleGoToRecentReportEvent(EventArgs args)
        {
            // Passes an invoker of ClearVisualForm to the IfNotNullExecute extension, so the
            // view-supplied callback is run on recent-report navigation.
            ClearVisualForm.IfNotNullExecute(x => x());
        }

        /// <summary>
        /// Reloads counters for any recalculation request without checking the company; SetViewed
        /// publishes this event after clearing its counters.
        /// </summary>
        private void UpdateTreeCounters(TreesCountersRecalsEvent obj)
        {
            SetupCounters();
        }

        /// <summary>
        /// Reloads only when the event names this tree's company, matched by Identifier.
        /// </summary>
        private void RecalculateTreeCounters(ICompany company)
        {
            if (_company.Identifier == company.Identifier)
            {
                SetupCounters();
            }
        }

        /// <summary>
        /// Ignores events for other companies; for a matching event the counters are reloaded
        /// before the node is handled.
        /// </summary>
        private void OnUpdateNode(PfrTreeNodeSelectionArg arg)
        {
            if (_company.Identifier == arg.CompanyIdentifier)
            {
                SetupCounters();
                switch (arg.Mode)
                {
                    // Select runs the command of the named node, which switches the shown list and
                    // marks this tree selected.
                    case NavigationTreeSelectionMode.Select:
                        _commands[arg.Node].Execute(null);
                        break;
                    case NavigationTreeSelectionMode.Update:
                        // Update re-runs the current node only if something is selected and every
                        // flag bit of State is also set in arg.Node, so one event with a combined
                        // flag value can refresh whichever of several nodes is current.
                        if (State != NavigationTreeNodes.Root && (arg.Node & State) == State)
                        {
                            _commands[State].Execute(null);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Each query property returns a new object, so callers such as SetViewed can change Viewed
        /// on the result without affecting later queries.
        /// </summary>
        private PfrExchangeQueryParam QueryForAccepted
        {
            get
            {
                return new PfrExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                    Statuses = new List<DocumentExchangeStatus>()
                    {
                       DocumentExchangeStatus.Accepted
                    },
                    GetSpecifications = false,
                    GetLetters = false
                };
            }
        }

        /// <summary>
        /// PartlyAccepted documents are grouped with Rejected ones under the rejected node.
        /// </summary>
        private PfrExchangeQueryParam QueryForRejected
        {
            get
            {
                return new PfrExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                    Statuses = new List<DocumentExchangeStatus>()
                    {
                       DocumentExchangeStatus.PartlyAccepted,
                       DocumentExchangeStatus.Rejected
                    },
                    GetSpecifications = false,
                    GetLetters = false
                };
            }
        }

        private PfrExchangeQueryParam QueryForProcessing
        {
            get
            {
                return new PfrExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                    Statuses = new List<DocumentExchangeStatus>()
                    {
                        DocumentExchangeStatus.Prepare,
                        DocumentExchangeStatus.Delivered,
                        DocumentExchangeStatus.Received,
                        DocumentExchangeStatus.@New,
                        DocumentExchangeStatus.Unpacked,
                        DocumentExchangeStatus.Processed
                    },
                    GetLetters = false,
                    GetSpecifications = false
                };
            }
        }

        /// <summary>
        /// Used by the Outgoing node: letters in the Incoming direction, leaving out those in the
        /// created status.
        /// </summary>
        private PfrExchangeQueryParam QueryForOutInfoRequest
        {
            get
            {
                return new PfrExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                    GetLetters = true,
                    GetWithCreatedStatus = false,
                    Direction = Direction.Incoming
                };
            }
        }

        /// <summary>
        /// Used by the Incoming node: letters in the Outgoing direction; the created-status flag is
        /// left at its default.
        /// </summary>
        private PfrExchangeQueryParam QueryForInInfoRequest
        {
            get
            {
                return new PfrExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                    GetLetters = true,
                    Direction = Direction.Outgoing
                };
            }
        }

        /// <summary>
        /// Documents with specifications, leaving out created-status ones; the letters flag keeps
        /// its default.
        /// </summary>
        private PfrExchangeQueryParam QueryForSpecificationRequared
        {
            get
            {
                return new PfrExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                    GetSpecifications = true,
                    GetWithCreatedStatus = false,
                };
            }
        }

        /// <summary>
        /// Fills the node-to-command map and the context menu; the lambdas read _company and
        /// _connections when they run, so they use whatever SetupViewModel last stored.
        /// </summary>
        private void RegistrateCommands()
        {
            _commands = new CommandCollection<NavigationTreeNodes>();

            _commands[NavigationTreeNodes.AcceptedNode] = new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
            {
                RaiseFilterChanged(QueryForAccepted, NavigationTreeNodes.AcceptedNode);
            });
            _commands[NavigationTreeNodes.RejectedNode] = new Microsoft.Practices.Prism.Commands.DelegateCommand(
                () =>
                {
                    RaiseFilterChanged(QueryForRejected, NavigationTreeNodes.RejectedNode);
                });
            _commands[NavigationTreeNodes.ProcessingNode] =
                new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
                {
                    RaiseFilterChanged(QueryForProcessing, NavigationTreeNodes.ProcessingNode);
                });
            _commands[NavigationTreeNodes.Outgoing] = new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
            {
                RaiseFilterChanged(QueryForOutInfoRequest, NavigationTreeNodes.Outgoing);
            });
            _commands[NavigationTreeNodes.Incoming] = new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
                RaiseFilterChanged(QueryForInInfoRequest, NavigationTreeNodes.Incoming));
            _commands[NavigationTreeNodes.SpecificationRequaredNode] =
                new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
                {
                    RaiseFilterChanged(QueryForSpecificationRequared, NavigationTreeNodes.SpecificationRequaredNode);
                });
            // Errors and not-processed nodes get their view from a factory and show it in the
            // existing content region instead of publishing a filter, but still set State and call
            // SetSelected like the filter nodes.
            _commands[NavigationTreeNodes.ErrorNode] = new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
            {
                var res = _errorsViewFactory.GetErrorsView(_company, _connections.Select(c => c.Identifier.ToString()), ModuleType.Pfr, GetNavigationPath(NavigationTreeNodes.ErrorNode));
                _regionManager.NavigateExistView("inf:ReportingContentPanelRegion", res);
                State = NavigationTreeNodes.ErrorNode;
                SetSelected();
            });
            _commands[NavigationTreeNodes.NotProcessedNode] = new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
            {
                var res = _notProcessedListFactory.GetNotProcessedView(_company, _connections.Select(c => c.Identifier.ToString()), ModuleType.Pfr, GetNavigationPath(NavigationTreeNodes.NotProcessedNode));
                _regionManager.NavigateExistView("inf:ReportingContentPanelRegion", res);
                State = NavigationTreeNodes.NotProcessedNode;
                SetSelected();
            });
            // The attention node is the only one that asks for created-status documents and uses
            // the dirty documents view.
            _commands[NavigationTreeNodes.AttentionDocuments] = new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
            {
                var queryFilter = new PfrExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                    GetWithCreatedStatus = true
                };

                RaiseFilterChangedDirty(queryFilter, NavigationTreeNodes.AttentionDocuments);
            });
            _commands[NavigationTreeNodes.AllReports] = new Microsoft.Practices.Prism.Commands.DelegateCommand(
                () =>
                {
                    var queryFilter = new PfrExchangeQueryParam()
                        {
                            RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                            GetWithCreatedStatus = false,
                            GetLetters = false,
                            GetSpecifications = false
                        };

                    RaiseFilterChanged(queryFilter, NavigationTreeNodes.AllReports);
                });
            _commands[NavigationTreeNodes.AllLetters] =
                new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
                    {
                        var queryFilter = new PfrExchangeQueryParam()
                            {
                                RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                                GetWithCreatedStatus = false,
                                GetLetters = true
                            };

                        RaiseFilterChanged(queryFilter, NavigationTreeNodes.AllLetters);
                    });
            // The top node's filter restricts documents only by the connection identifiers.
            _commands[NavigationTreeNodes.None] =
                new Microsoft.Practices.Prism.Commands.DelegateCommand(() =>
                    {
                        var queryFilter = new PfrExchangeQueryParam()
                        {
                            RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                        };

                        RaiseFilterChanged(queryFilter, NavigationTreeNodes.None);
                    });
            // SetViewed can execute only while the company is not archived; the predicate reads
            // _company at evaluation time.
            _contextMenuCommands = new CommandCollection();
            _contextMenuCommands["SetViewed"] =
                new Microsoft.Practices.Prism.Commands.DelegateCommand<NavigationTreeNodes?>(SetViewed,
                                                                                             x =>
                                                                                             !_company.IsArchive);
        }
        /// <summary>
        /// Marks the documents behind a node as viewed, clears the matching counters and then shows
        /// that node's list; a null argument or a node without a case does nothing.
        /// </summary>
        private void SetViewed(NavigationTreeNodes? node)
        {
            if (node == null)
            {
                return;
            }
            // Filter for the None case; every other handled case replaces it with the node's own
            // query.
            var param = new PfrExchangeQueryParam()
            {
                RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList()
            };
            var countersType = new List<CounterType>();
            switch (node.Value)
            {
                case NavigationTreeNodes.AcceptedNode:
                    param = QueryForAccepted;
                    countersType.Add(CounterType.Accepted);
                    break;
                case NavigationTreeNodes.RejectedNode:
                    param = QueryForRejected;
                    countersType.Add(CounterType.Rejected);
                    break;
                case NavigationTreeNodes.SpecificationRequaredNode:
                    param = QueryForSpecificationRequared;
                    countersType.Add(CounterType.Specification);
                    break;
                // Processing documents are marked viewed, but no counter is cleared for them.
                case NavigationTreeNodes.ProcessingNode:
                    param = QueryForProcessing;
                    break;
                case NavigationTreeNodes.Outgoing:
                    param = QueryForOutInfoRequest;
                    countersType.Add(CounterType.OutgoingLettersTotal);
                    countersType.Add(CounterType.OutgoingLettersNew);
                    countersType.Add(CounterType.OutgoingLettersNeedInvestigate);
                    break;
                case NavigationTreeNodes.Incoming:
                    param = QueryForInInfoRequest;
                    countersType.Add(CounterType.IncomingLettersTotal);
                    countersType.Add(CounterType.IncomingLettersNew);
                    break;
                // The top node clears all eight counters that the other cases clear, with a filter
                // limited only by the connections.
                case NavigationTreeNodes.None:
                    countersType.Add(CounterType.Accepted);
                    countersType.Add(CounterType.Rejected);
                    countersType.Add(CounterType.Specification);
                    countersType.Add(CounterType.OutgoingLettersTotal);
                    countersType.Add(CounterType.OutgoingLettersNew);
                    countersType.Add(CounterType.OutgoingLettersNeedInvestigate);
                    countersType.Add(CounterType.IncomingLettersTotal);
                    countersType.Add(CounterType.IncomingLettersNew);
                    param = new PfrExchangeQueryParam()
                    {
                        RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList()
                    };
                    break;
                default:
                    return;
            }
            // Viewed is false only for the repository's SetViewed call, which runs in its own
            // RequiresNew scope and is committed before counters change; it is put back to null
            // before the same filter drives the document list.
            param.Viewed = false;
            using (var ouwScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                _dalFacade.Repositories.ExchangeRepository.SetViewed(param);
                ouwScope.Commit();
            }
            // Counters are cleared only after the commit, so an exception from the write leaves
            // them untouched.
            foreach (var counter in countersType)
            {
                DecrementCounter(counter);
            }
            // Every tree, this one included, reloads its counters on this event; Publish(null)
            // carries no payload.
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            param.Viewed = null;
            RaiseFilterChanged(param, node.Value);
        }

        /// <summary>
        /// Calls DecrementCounter once per unit of the counter's current value, e.g. a value of 3
        /// gives three calls; a value of zero or less makes no call.
        /// </summary>
        private void DecrementCounter(CounterType counter)
        {
            var count = _reportingStatistic.GetCounter(_company, counter);
            for (int i = 0; i < count; i++)
            {
                _reportingStatistic.DecrementCounter(_company, counter);
            }
            
        }
        /// <summary>
        /// Shared path of the filter nodes: shows the document list and its filter view, tells
        /// listeners the new state, publishes the filter with the breadcrumb path and company, and
        /// only then records State and selects this tree.
        /// </summary>
        private void RaiseFilterChanged(PfrExchangeQueryParam queryFilter, NavigationTreeNodes node)
        {
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.PfrDocumentsListView);
            _regionManager.RequestNavigate("pfr:DocumentFilterRegion", ViewNames.DocumentsListFilterView);
            _stateChangedEvent.Publish(node);
            _filterEvent.Publish(new FilterChangedArg(queryFilter,GetNavigationPath(node),_company));
            State = node;
            SetSelected();
        }

        /// <summary>
        /// Same sequence for the attention node, with the dirty list and filter views and an extra
        /// dirty-filter event carrying the connections; State is always set to AttentionDocuments,
        /// while the path comes from the node argument.
        /// </summary>
        private void RaiseFilterChangedDirty(PfrExchangeQueryParam queryFilter, NavigationTreeNodes node)
        {
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.PfrDirtyDocumentsView);
            _regionManager.RequestNavigate("pfr:DirtyDocumentFilterRegion", ViewNames.DirtyDocumentsListFilterView);
			// The path is computed once so both published filter events carry the same text.
			string path = GetNavigationPath(node);
            _dirtyFilterEvent.Publish(new PfrDirtyFilterChangedArg(_connections, queryFilter, path));
            _stateChangedEvent.Publish(NavigationTreeNodes.AttentionDocuments);
            _filterEvent.Publish(new FilterChangedArg(queryFilter, path, _company));
            State = NavigationTreeNodes.AttentionDocuments;
            SetSelected();
        }

        #endregion

        #region Support methods

        /// <summary>
        /// Notifies every counter property, including the computed ReportsCount and LettersCount,
        /// so bindings refresh after Setup wrote the fields.
        /// </summary>
        private void UpdateAllCounters()
        {
            RaisePropertyChanged(() => AcceptedCount);
            RaisePropertyChanged(() => RejectedCount);
            RaisePropertyChanged(() => Specifications);
            RaisePropertyChanged(() => ProcessingCount);
            RaisePropertyChanged(() => OutgoingCount);
            RaisePropertyChanged(() => IncomingCount);
            RaisePropertyChanged(() => DirtyCount);
            RaisePropertyChanged(() => AttentionDocumentsCount);
            RaisePropertyChanged(() => ErrorCount);
            RaisePropertyChanged(() => LettersCount);
            RaisePropertyChanged(() => ReportsCount);
            RaisePropertyChanged(() => NotProcessedCount);
        }

        protected ICompany _company;
        private LANBEREL.Pfr.Module.Events.PfrDirtyTreeFilterChangedEvent _dirtyFilterEvent;
        private bool _isBusy;
        private IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Runs Setup in a task, then a continuation marshals UpdateAllCounters and CountChanged to
        /// the UI thread; both steps are wrapped by the errors handler service's CreateAction with
        /// a step label. The continuation has no condition, so it runs whether or not Setup
        /// completed normally.
        /// </summary>
        private void SetupCounters()
        {
            Task.Factory
                .StartNew(_errorsHandlerService.CreateAction(
                this,
                "SetupCounters",
                "Start Task",
                () =>
                {
                    Setup();
                }))
                .ContinueWith(t =>
                {
                    _dispatcherService.ExecuteInUIThread(
                        _errorsHandlerService.CreateAction(
                            this, "SetupCounters",
                            "Continue Task",
                            () =>
                            {
                                UpdateAllCounters();
                                RaiseCountChanged();
                            })
                        );
                });
        }

        /// <summary>
        /// Notifies owners with empty event args after the counters refresh; Dispose removes all
        /// handlers.
        /// </summary>
        private void RaiseCountChanged()
        {
            if (CountChanged != null)
            {
                CountChanged(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// Reads each counter for the current company; incoming adds new incoming letters to the
        /// incoming total, e.g. 4 total and 2 new give 6. The attention count sums all nine stored
        /// counters, e.g. dirty 1, accepted 5, rejected 2, specifications 1, processing 3, outgoing
        /// 1, incoming 6, errors 0 and not processed 2 give 21.
        /// </summary>
        private void Setup()
        {
            _dirtyCount = _reportingStatistic.GetCounter(_company, CounterType.Dirty);
            _acceptedCount = _reportingStatistic.GetCounter(_company, CounterType.Accepted);
            _rejectedCount = _reportingStatistic.GetCounter(_company, CounterType.Rejected);
            _specifications = _reportingStatistic.GetCounter(_company, CounterType.Specification);
            _processingCount = _reportingStatistic.GetCounter(_company, CounterType.Processing);
            _outgoingCount = _reportingStatistic.GetCounter(_company, CounterType.OutgoingLettersTotal);
            _incomingCount = _reportingStatistic.GetCounter(_company, CounterType.IncomingLettersTotal) + _reportingStatistic.GetCounter(_company, CounterType.IncomingLettersNew);
            _errorCount = _reportingStatistic.GetCounter(_company, CounterType.Error);
            _notProcessedCount = _reportingStatistic.GetCounter(_company, CounterType.NotProcessed);
            _attentionDocumentsCount = _dirtyCount + _rejectedCount + _errorCount + _specifications + _processingCount +
                                       _notProcessedCount + _outgoingCount + _incomingCount + _acceptedCount;
        }
        
        /// <summary>
        /// Builds a slash-separated breadcrumb from the company title and node descriptions. Root
        /// gives only the title, None adds its own description, and AllReports or AllLetters are
        /// added after None; any other node gets None, then its group, then itself, e.g.
        /// title/None/AllLetters/node for a node whose bits lie within AllLetters.
        /// </summary>
        private string GetNavigationPath(NavigationTreeNodes node)
        {
            var sb = new StringBuilder();
            sb.Append(_company.TitleWithComment);
            if (!node.Equals(NavigationTreeNodes.Root))
            {
                sb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.None));
                if (!node.Equals(NavigationTreeNodes.None))
                {
                    if (node.Equals(NavigationTreeNodes.AllReports) || node.Equals(NavigationTreeNodes.AllLetters))
                    {
                        sb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(node));
                    }
                    else
                    {
                        // The group is chosen by flag containment: a node whose bits all lie in
                        // AllLetters goes under letters; otherwise a node within AllReports goes
                        // under reports, except the specification node, which follows None
                        // directly.
                        if ((NavigationTreeNodes.AllLetters & node) == node)
                        {
                            sb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.AllLetters));
                        }
                        else if ((NavigationTreeNodes.AllReports & node) == node && !node.Equals(NavigationTreeNodes.SpecificationRequaredNode))
                        {
                            sb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.AllReports));
                        }
                        sb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(node));
                    }
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Publishes the clear-selection event so other trees drop their selection, announces this
        /// company as selected, then marks this tree selected; State is captured first and written
        /// back after the events, so the node chosen by the caller stays current.
        /// </summary>
        private void SetSelected()
        {
            var node = State;
            // Other trees clear their selection on this event, but this tree's handler ignores
            // it while the flag is set, so this tree keeps its own selection.
            _isPublishingClear = true;
            try
            {
                _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Publish(ModuleType.Pfr);
            }
            finally
            {
                // Resetting in finally keeps the flag from staying set if a subscriber throws,
                // which would make this tree ignore every later clear request.
                _isPublishingClear = false;
            }
			_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(_company);
            IsSelected = true;
            State = node;
            RaisePropertyChanged(() => IsSelected);
            RaisePropertyChanged(() => State);
        }

        #endregion
    }
}
