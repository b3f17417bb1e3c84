/*
 * Backs one company's branch of the Fsrar navigation tree. It keeps dirty, unloaded and attention
 * counters read from the reporting statistic repository, and opens filtered document lists when a
 * node command runs. Initialize must be called first, because the commands, counters, path string
 * and context menu all read the company and connections it stores. Node commands go through
 * ShowDocuments, which navigates the content regions, publishes the filter for the list and then
 * claims the selection across trees via SetSelected. Counter refreshes run on a background task
 * and are raised on the UI thread; Initialize and several aggregator events trigger them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.Module.Enums;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.LogicLayer.Enums;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Infrastructure.Interface.Events;
using System.Text;


namespace LANBEREL.Fsrar.Module.Views
{
    internal class FsrarTreeViewModel : BaseViewModel, IFsrarTreeViewModel
    {
        #region Fields
        protected ICompany _company;
        protected IEnumerable<IConnection> _connections;
        private bool _isCompanyMode;
        protected bool _isBusy;
        private bool _isExpanded;
        /// <summary>
        /// Set only while SetSelected publishes CleanTreeSelectionEvent. This tree's own handler,
        /// subscribed on the publisher thread, runs inside that Publish call and ignores the
        /// publication.
        /// </summary>
        private bool _isPublishingClear;
        protected ICommandCollection<NavigationTreeNodes> _commands;
        protected CommandCollection _contextMenuCommands;
        /// <summary>
        /// These counters are written on a background task by CalcCounters and are raised to
        /// bindings only afterwards, on the UI thread.
        /// </summary>
        protected long _dirtyCount;
        protected long _unloadedCount;
        /// <summary>
        /// Sum of the dirty and unloaded counters, computed in CalcCounters.
        /// </summary>
        protected long _attensionCount;

        protected IFsrarUoWService _uowService;
        protected IFsrarDalFacade _dalFacade;
        protected IRegionManager _regionManager;
        protected IEventAggregator _eventAggregator;
        protected IFsrarReportingStatisticRepository _reportingStatistic;
        protected IErrorsHandlerService _errorsHandlerService;
        #endregion

        #region .ctor

        public FsrarTreeViewModel(IEventAggregator eventAggregator, IRegionManager regionManager,
                                  IFsrarDalFacade dalFacade, IFsrarUoWService uowService, IFsrarReportingStatisticRepository reportingStatistic,
            IErrorsHandlerService errorsHandlerService)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _errorsHandlerService = errorsHandlerService;
            
            _isBusy = false;

            // Commands and subscriptions exist from construction, before Initialize supplies the
            // company and connections they read.
            SetupCommands();
            ConfigurateEvents();
        }
        #endregion

        #region Properties

        public ICommandCollection ContextMenuCommands { get { return _contextMenuCommands; } }
        public Action ClearVisualForm { get; set; }
        public ICommandCollection<NavigationTreeNodes> Commands { get { return _commands; } }
        public long DirtyCount { get { return _dirtyCount; } }
        public long UnloadedCount { get { return _unloadedCount; } }
        public LANBEREL.Repository.Enums.ModuleType ModuleType
        {
            get { return ModuleType.Fsrar; }
        }
        public long AttentionDocumentsCount { get { return _attensionCount; } }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsSelected { get; private set; }

        public ICompany Company { get { return _company; } }

        public event EventHandler CountChanged;

        /// <summary>
        /// Only the CountChanged subscribers are released here; the aggregator subscriptions made
        /// in ConfigurateEvents are left in place.
        /// </summary>
        public void Dispose()
        {
            CountChanged = null;
        }

        public void Initialize(ICompany company, IEnumerable<IConnection> connections)
        {
            _company = company;
            _connections = connections;

            // Loads counters for the new company at once, but the call returns before they are
            // computed, and IsBusy stays true until the background work ends.
            RefreshCounters();
        }

        public bool IsCompanyMode
        {
            get { return _isCompanyMode; }
            set
            {
                _isCompanyMode = value;
                RaisePropertyChanged(() => IsCompanyMode);
            }
        }
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }

        }

        public NavigationTreeNodes State { get; protected set; }

        #endregion

        #region Events handlers

        protected void SetupCommands()
        {
            // Each node maps to one command: DirtyNode lists documents with IsDirty true,
            // UnloadedNode those with IsDirty false, and AllNodes sends an empty query.
            _commands = new CommandCollection<NavigationTreeNodes>();
            _commands[NavigationTreeNodes.DirtyNode] = new DelegateCommand(
                () => ShowDocuments(new FsrarDocumentQueryParam() { IsDirty = true }, NavigationTreeNodes.DirtyNode));
            _commands[NavigationTreeNodes.UnloadedNode] = new DelegateCommand(
                () => ShowDocuments(new FsrarDocumentQueryParam() { IsDirty = false }, NavigationTreeNodes.UnloadedNode));
            _commands[NavigationTreeNodes.AllNodes] = new DelegateCommand(
                () => ShowDocuments(new FsrarDocumentQueryParam(), NavigationTreeNodes.AllNodes));

            _contextMenuCommands = new CommandCollection();
            // Marking as viewed is offered only for non-archived companies; the check reads
            // _company, which Initialize sets.
            _contextMenuCommands["SetViewed"] = new DelegateCommand<NavigationTreeNodes?>(SetViewed, x => !_company.IsArchive);
        }

        /// <summary>
        /// An empty query means the unfiltered "all documents" list; either way the filter is limited
        /// to this node's connections.
        /// </summary>
        protected void ShowDocuments(FsrarDocumentQueryParam query, NavigationTreeNodes node)
        {
            // State is set first so that SetSelected captures this node.
            State = node;
            // Identifiers are passed as strings, one per connection of this company.
            query.RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList();
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", "LANBEREL.Fsrar.Module.Views.FsrarDocumentsListView");
            _regionManager.RequestNavigate("fsrar:DocumentsFilterRegion", "LANBEREL.Fsrar.Module.Views.FsrarFilterDocumentsListView");
            // Publishing comes after both navigations are requested and carries the connections,
            // the query and the breadcrumb from GetNavigationPathString.
            _eventAggregator.GetEvent<NavigationTreeChangedEvent>().Publish(new FsrarDocumentsFilterChangedEventArg(_connections, query, GetNavigationPathString(node)));
            SetSelected();
        }

        protected void SetViewed(NavigationTreeNodes? node)
        {
            if (!node.HasValue)
            {
                return;
            }

            DocumentState? state = null;
            ICollection<CounterType> reportingTypes = new List<CounterType>();
            
            // Only UnloadedNode and AllNodes mark anything; both target documents in the Unloaded
            // state and the Unloaded counter. DirtyNode and any other value return without
            // changes.
            switch (node.Value)
            {
                case NavigationTreeNodes.UnloadedNode:
                case NavigationTreeNodes.AllNodes:
                    state = DocumentState.Unloaded;
                    reportingTypes.Add(CounterType.Unloaded);
                    break;
                default:
                    return;
            }

            // All connections are updated in one new unit-of-work scope, which is committed once
            // after the loop.
            using (var scope = _uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.New))
            {
                foreach (var connection in _connections)
                {
                    _dalFacade.Repositories.DocumentRepository.SetViewed(connection.Identifier.ToString(), state);
                }
                scope.Commit();
            }

            foreach (var reportingType in reportingTypes)
            {
                var counterValue = _reportingStatistic.GetCounter(_company, reportingType);
                // DecrementCounter is called as many times as the counter currently reads; a
                // counter of 4 gives four calls, one per unit.
                for (int i = 0; i < counterValue; i++)
                {
                    _reportingStatistic.DecrementCounter(_company, reportingType);
                }
            }
            // This tree also subscribes to TreesCountersRecalsEvent, so this publication refreshes
            // its own counters along with those of any other subscribers.
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            // Re-running the node's command reloads the list and re-announces the selection after
            // the change.
            _commands[node.Value].Execute(null);
        }


        #endregion

        #region eventaggregator configurations

        protected void ConfigurateEvents()
        {
            // Company-specific recalculation runs on the UI thread and is filtered by identifier
            // in RecalculateTreeCounters. The next two subscriptions refresh without checking the
            // company, and the second one only reacts for the Fsrar module.
            _eventAggregator.GetEvent<RecalcTreeCounters>().Subscribe(RecalculateTreeCounters, ThreadOption.UIThread);
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Subscribe(
                x => RefreshCounters()
                );
            _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Subscribe(
                arg =>
                    {
                        if (arg.modulType == LANBEREL.Repository.Enums.ModuleType.Fsrar)
                        {
                            RefreshCounters();
                        }
                    });
            _eventAggregator.GetEvent<GoToRecentReportEvent>().Subscribe(HandleGoToRecentReportEvent);
            _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Subscribe(HandleCleanTreeSelection);
        }

        /// <summary>
        /// The event carries the module that just took the selection; only this tree's own
        /// publication is ignored so it keeps its selection, while the trees of other companies drop
        /// theirs.
        /// </summary>
        private void HandleCleanTreeSelection(ModuleType? arg)
        {
            if (_isPublishingClear)
            {
                return;
            }
            IsSelected = false;
            State = NavigationTreeNodes.None;
            RaisePropertyChanged(() => IsSelected);
            RaisePropertyChanged(() => State);
        }

        protected void HandleGoToRecentReportEvent(EventArgs args)
        {
            // ClearVisualForm is a callback assigned from outside; when none is assigned, the
            // event has no effect.
            if (ClearVisualForm != null)
            {
                ClearVisualForm();
            }
        }

        protected void RecalculateTreeCounters(ICompany company)
        {
            // Only the tree whose company matches the event's company refreshes.
            if (company.Identifier == _company.Identifier)
            {
                RefreshCounters();
            }
        }

        protected void RefreshCounters()
        {
            // IsBusy becomes true on the calling thread and is cleared only at the end of the
            // continuation.
            IsBusy = true;
            System.Threading.Tasks.Task.Factory.StartNew(
            _errorsHandlerService.CreateAction(this, "RefreshCounters", "Start Task", () =>
            {
                // CalcCounters runs on a thread-pool task, so the repository reads do not block
                // the caller.
                CalcCounters();
            })).ContinueWith(t => UIThreadDispatcher.Instance.Invoke(
            _errorsHandlerService.CreateAction(this, "RefreshCounters", "Continue Task", () =>
            {
                // ContinueWith without options runs after the task finishes whether or not it
                // faulted, so counters are raised and IsBusy is cleared either way. The raised
                // values are whatever CalcCounters last stored.
                RaiseCounters();
                // Resetting IsBusy is queued as a further dispatcher call at Normal priority from
                // inside the UI-thread action.
                UIThreadDispatcher.Instance.Invoke(() => { IsBusy = false; }, System.Windows.Threading.DispatcherPriority.Normal);
            }))
            );            
        }

        protected void CalcCounters()
        {
            _dirtyCount = _reportingStatistic.GetCounter(_company, CounterType.Dirty);
            _unloadedCount = _reportingStatistic.GetCounter(_company, CounterType.Unloaded);
            // For example, 2 dirty and 5 unloaded documents give an attention count of 7.
            _attensionCount = _dirtyCount + _unloadedCount;
        }

        protected void RaiseCounters()
        {
            RaisePropertyChanged(() => DirtyCount);
            RaisePropertyChanged(() => UnloadedCount);
            RaisePropertyChanged(() => AttentionDocumentsCount);
            // CountChanged is raised after the bindings are notified, on the UI thread, with empty
            // event args.
            if (CountChanged != null)
                CountChanged(this, new EventArgs());
        }

        /// <summary>
        /// Builds the breadcrumb as the company title, then the AllNodes description for any node
        /// except None, then the node's own description unless it is AllNodes. DirtyNode gives
        /// title/all/dirty, AllNodes gives title/all, and None gives the title alone.
        /// </summary>
        protected string GetNavigationPathString(NavigationTreeNodes node)
        {
            StringBuilder pathString = new StringBuilder();
            pathString.Append(_company.TitleWithComment);

            if (!node.Equals(NavigationTreeNodes.None))
            {
                pathString.AppendFormat("/{0}", NavigationTreeNodes.AllNodes.GetEnumDescriptionFrom());
                if (!node.Equals(NavigationTreeNodes.AllNodes))
                {
                    pathString.AppendFormat("/{0}", node.GetEnumDescriptionFrom());
                }
            }

            return pathString.ToString();
        }

        private void SetSelected()
        {
            // State is captured before the publications and written back after them, so the node
            // set by ShowDocuments is the one raised.
            var state = State;

            // The flag is cleared in finally, so an exception from a subscriber does not leave
            // this tree ignoring later clear events.
            _isPublishingClear = true;
            try
            {
                _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Publish(LANBEREL.Repository.Enums.ModuleType.Fsrar);
            }
            finally
            {
                _isPublishingClear = false;
            }
            // The company change is published only after the other trees have been told to clear
            // their selection.
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(_company);
            IsSelected = true;
            State = state;
            RaisePropertyChanged(() => IsSelected);
            RaisePropertyChanged(() => State);
        }
        #endregion
    }
}
