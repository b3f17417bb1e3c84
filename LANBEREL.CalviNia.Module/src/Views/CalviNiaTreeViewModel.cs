/*
 * Navigation-tree node for one company in the CalviNia module: it holds that company's
 * dirty-document counters and turns node selections into region navigation and filter events.
 * Commands and event handlers read the company and connection list that SetupViewModel stores, so
 * SetupViewModel has to be called before they fire. Counters are read on a background task, pushed
 * to bindings on the UI thread, and then CountChanged is raised. Choosing a node runs a registered
 * command that sets State, navigates two regions, publishes the state and filter, tells other
 * trees to clear their selection and marks this one selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.LogicLayer.Enums;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;
using LANBEREL.CalviNia.Module.Events;
using LANBEREL.CalviNia.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.WPF;

namespace LANBEREL.CalviNia.Module.Views
{
    internal class CalviNiaTreeViewModel :
        BaseViewModel,
        ICalviNiaTreeViewModel
    {
        /// <summary>
        /// Snapshot taken in SetupViewModel; the identifiers of these connections are added to
        /// every document query filter.
        /// </summary>
        private List<IConnection> _connections;
        private CalviNiaDirtyTreeFilterChangedEvent _dirtyFilterEvent;
        /// <summary>
        /// Receives the filter built by ShowDocuments, which carries the query, the navigation path
        /// and the company.
        /// </summary>
        private NavigationTreeChangedFilter _filterEvent;
        private IRegionManager _regionManager;

        private CommandCollection<NavigationTreeNodes> _commands;
        private CommandCollection _contextMenuCommands;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Published with the chosen node each time ShowDocuments runs.
        /// </summary>
        private CalviNiaTreeViewStateChanged _stateChangedEvent;
        private ICalviNiaUoWService _uowService;

        private ICalviNiaDalFacade _dalFacade;
        /// <summary>
        /// Counter store read by Setup; counters are kept per company and CounterType.
        /// </summary>
        protected ICalviNiaReportingStatisticRepository _reportingStatistic;
        private readonly IErrorListViewFactory _errorsViewFactory;
        private IDispatcherService _dispatcherService;

        /// <summary>
        /// Written by Setup on a background task; bindings see a new value only after
        /// UpdateAllCounters runs on the UI thread.
        /// </summary>
        private long _dirtyCount;
        /// <summary>
        /// Set to the same figure as _dirtyCount in Setup; it has no counter of its own.
        /// </summary>
        private long _attentionDocumentsCount;
        private IApplicationState _appState;
        protected ICompany _company;
        private bool _isBusy;
        private bool _isCompanyMode;
        private bool _isExpanded;
        /// <summary>
        /// True only while SetSelected publishes CleanTreeSelectionEvent, so this tree's own
        /// handler skips its own broadcast.
        /// </summary>
        private bool _isPublishingClear;
        private IErrorsHandlerService _errorsHandlerService;

        public CalviNiaTreeViewModel(
            ICalviNiaDalFacade dalFacade,
            IEventAggregator eventAggregator,
            IRegionManager regionManager,
            ICalviNiaUoWService uowService,
            IApplicationState appState,
            ICalviNiaReportingStatisticRepository reportingStatistic,
            IErrorsHandlerService errorsHandlerService,
            IErrorListViewFactory viewFactory,
            IDispatcherService dispatcherService)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _regionManager = regionManager;
            _dalFacade = dalFacade;
            _appState = appState;
            _errorsHandlerService = errorsHandlerService;
            // The tree starts at the company root until a document node is chosen.
            State = NavigationTreeNodes.Company;

            _reportingStatistic = reportingStatistic;
            _errorsViewFactory = viewFactory;

            _dirtyFilterEvent = _eventAggregator.GetEvent<CalviNiaDirtyTreeFilterChangedEvent>();

            _isBusy = false;
            _dispatcherService = dispatcherService;

            // Commands are built before the subscriptions are made, because OnUpdateNode indexes
            // _commands.
            RegistrateCommands();
            ConfigurateEvents();
        }

        public long DirtyCount
        {
            get { return _dirtyCount; }
        }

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

        public ICompany Company
        {
            get { return _company; }
        }

        public ModuleType ModuleType
        {
            get { return ModuleType.CalviNia; }
        }

        public void SetupViewModel(ICompany company, IEnumerable<IConnection> connections)
        {
            _company = company;
            // ToList makes a new list, so later changes to the caller's sequence do not alter the
            // connections used by ShowDocuments.
            _connections = connections.ToList();

            // Starts a background read; the counter properties change after this method has
            // already returned.
            SetupCounters();
        }

        public CommandCollection<NavigationTreeNodes> Commands
        {
            get { return _commands; }
        }

        public long AttentionDocumentsCount
        {
            get { return _attentionDocumentsCount; }
        }

        public long ReportsCount
        {
            // Mirrors the dirty count.
            get { return DirtyCount; }
        }

        public ICommandCollection ContextMenuCommands
        {
            get { return _contextMenuCommands; }
        }

        public event EventHandler CountChanged;

        public void Dispose()
        {
            // Removes the two UI-thread subscriptions made in ConfigurateEvents, and clearing
            // CountChanged drops all of its listeners.
            _eventAggregator.GetEvent<CalviNiaTreeNodeSelectionEvent>().Unsubscribe(OnUpdateNode);
            _eventAggregator.GetEvent<RecalcTreeCounters>().Unsubscribe(RecalculateTreeCounters);
            CountChanged = null;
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
        /// Set to true by SetSelected and to false when another tree clears the selection; because
        /// it has no notifying setter, both methods raise PropertyChanged themselves.
        /// </summary>
        public bool IsSelected { get; private set; }

        /// <summary>
        /// Node currently shown; OnUpdateNode uses it as a bit mask against the incoming node.
        /// </summary>
        public NavigationTreeNodes State { get; protected set; }

        private void ConfigurateEvents()
        {
            _filterEvent = _eventAggregator.GetEvent<NavigationTreeChangedFilter>();
            _stateChangedEvent = _eventAggregator.GetEvent<CalviNiaTreeViewStateChanged>();
            // Selection and recalc handlers run on the UI thread because they execute commands and
            // raise property changes; the two subscriptions below use Prism's default
            // publisher-thread delivery.
            _eventAggregator.GetEvent<CalviNiaTreeNodeSelectionEvent>().Subscribe(OnUpdateNode, ThreadOption.UIThread);
            _eventAggregator.GetEvent<RecalcTreeCounters>().Subscribe(RecalculateTreeCounters, ThreadOption.UIThread);

            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Subscribe(UpdateTreeCounters);
            _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Subscribe(HandleCleanTreeSelection);
        }

        private void HandleCleanTreeSelection(ModuleType? arg)
        {
            // A clear published by this tree itself is ignored here; a clear from any other tree
            // resets this node to Company and drops its selection.
            if (_isPublishingClear)
            {
                return;
            }


            IsSelected = false;
            State = NavigationTreeNodes.Company;
            RaisePropertyChanged(() => IsSelected);
            RaisePropertyChanged(() => State);
        }

        private void UpdateTreeCounters(TreesCountersRecalsEvent obj)
        {
            // Every broadcast refreshes this tree's counters, whatever company it was raised for.
            SetupCounters();
        }

        private void RecalculateTreeCounters(ICompany company)
        {
            // Companies are compared by Identifier, so recalc requests for other companies are
            // ignored.
            if (_company.Identifier == company.Identifier)
            {
                SetupCounters();
            }
        }

        private void OnUpdateNode(CalviNiaTreeNodeSelectionArg arg)
        {
            // Selections meant for another company's tree are dropped before any work is done.
            if (_company.Identifier != arg.CompanyIdentifier)
            {
                return;
            }

            // Counters are refreshed for every matching event, in both modes.
            SetupCounters();

            switch (arg.Mode)
            {
                case LANBEREL.CalviNia.Module.Enums.NavigationTreeSelectionMode.Select:

                    // Select runs the command for the requested node, which navigates and marks
                    // this tree selected.
                    _commands[arg.Node].Execute(null);
                    break;

                case LANBEREL.CalviNia.Module.Enums.NavigationTreeSelectionMode.Update:

                    // Update re-runs the current node's command only when a document node is shown
                    // and every bit of State is also set in arg.Node. Example: with State
                    // AllDocuments and arg.Node AllDocuments | AttendedDocuments the mask test
                    // passes and the list reloads; with State Company nothing runs.
                    if (State != NavigationTreeNodes.Company &&
                        ((arg.Node & State) == State))
                    {
                        _commands[State].Execute(null);
                    }

                    break;
            }
        }

        private void RegistrateCommands()
        {
            // Two nodes get commands, and both go through ShowDocuments with their own query
            // parameter.
            _commands = new CommandCollection<NavigationTreeNodes>();

            _commands[NavigationTreeNodes.AttendedDocuments] = new DelegateCommand(() =>
            {
                // The attended node asks for documents with IsDirty set.
                ShowDocuments(new CalviNiaDocumentQueryParam {IsDirty = true}, NavigationTreeNodes.AttendedDocuments);              
            });

            _commands[NavigationTreeNodes.AllDocuments] = new DelegateCommand(() =>
            {
                // A default query parameter sets no IsDirty filter.
                ShowDocuments(new CalviNiaDocumentQueryParam(), NavigationTreeNodes.AllDocuments);               
            });
        }

        private void DecrementCounter(CounterType counter)
        {
            var count = _reportingStatistic.GetCounter(_company, counter);
            for (int i = 0; i < count; i++)
            {
                _reportingStatistic.DecrementCounter(_company, counter);
            }
        }

        private void ShowDocuments(
            CalviNiaDocumentQueryParam queryFilter,
            NavigationTreeNodes node)
        {
            // State is set first so that GetNavigationPath, the published state and SetSelected
            // all see the new node.
            State = node;

            // Limits the query to this company's connections, matched by their identifiers as
            // strings.
            queryFilter.RelatedConnectionsIdentifiers =
                _connections.Select(c => c.Identifier.ToString()).ToList();

            // Places the list view in the reporting content region and the filter view in the
            // CalviNia filter region, by view name.
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", "LANBEREL.CalviNia.Module.Views.CalviNiaDocumentsListView");
            _regionManager.RequestNavigate("calvinia:DocumentFilterRegion", "LANBEREL.CalviNia.Module.Views.CalviNiaFilterDocumentsListView");
            _stateChangedEvent.Publish(node);
            _filterEvent.Publish(new CalviNiaFilterChangedArg(queryFilter, GetNavigationPath(node), _company));

            SetSelected();
        }

        private void UpdateAllCounters()
        {
            // Tells bindings that all three counter properties changed; they read the fields that
            // Setup filled.
            RaisePropertyChanged(() => DirtyCount);

            RaisePropertyChanged(() => AttentionDocumentsCount);
            RaisePropertyChanged(() => ReportsCount);
        }

        private void SetupCounters()
        {
            // Setup runs on a task wrapped by the error handler, and the continuation marshals the
            // notifications to the UI thread, so bindings and CountChanged see the new values only
            // after the read has finished.
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "SetupCounters", "Start Task",
                () =>
                { 
                    Setup();
               })).ContinueWith(t => _dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "SetupCounters", "Continue Task",
                () =>
                { 
                    UpdateAllCounters();
                    RaiseCountChanged();
               })));
        }

        private void RaiseCountChanged()
        {
            // With no listeners attached, for example after Dispose, nothing is raised.
            if (CountChanged != null)
            {
                CountChanged(this, new EventArgs());
            }
        }

        private void Setup()
        {        
            // Reads the Dirty counter for this company; the attention count reuses the same
            // figure.
            _dirtyCount = _reportingStatistic.GetCounter(_company, CounterType.Dirty);
            _attentionDocumentsCount = _dirtyCount;
        }


        private string GetNavigationPath(NavigationTreeNodes node)
        {
            // Builds a slash-separated breadcrumb. Example: Company gives just the title;
            // AllDocuments gives title/AllDocuments description; AttendedDocuments gives
            // title/AllDocuments description/AttendedDocuments description.
            var str = new System.Text.StringBuilder();
            str.Append(_company.TitleWithComment);
            if (!node.Equals(NavigationTreeNodes.Company))
            {                
                str.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.AllDocuments));
                if (!node.Equals(NavigationTreeNodes.AllDocuments))
                {
                    str.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(node));
                }
            }
            return str.ToString();
        }

        private void SetSelected()
        {
            // Saved before publishing and written back afterwards, so this tree still reports the
            // node ShowDocuments chose once both events have gone out.
            var prevState = State;

            // The flag makes this tree's own HandleCleanTreeSelection return early, so only
            // the other navigation trees drop their selection.
            _isPublishingClear = true;
            // The finally block resets the flag even if a subscriber throws, so later clears from
            // other trees are still handled.
            try
            {
                _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Publish(ModuleType.CalviNia);
            }
            finally
            {
                _isPublishingClear = false;
            }
            // Announces this company as selected after the other trees have been told to clear.
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(_company);

            // IsSelected and State have no notifying setters, so both are raised by hand below.
            IsSelected = true;
            State = prevState;
            
            RaisePropertyChanged(() => IsSelected);
            RaisePropertyChanged(() => State);
        }
    }
}
