/*
 * Drives one company's Pribevio navigation tree. It keeps per-category document counters and turns
 * node commands into region navigation and event publishes that tell the content and filter views
 * what to show. SetupViewModel supplies the company and connections that the queries, navigation
 * path and counters all read. Counters are computed on a background task through the reporting
 * statistic repository and then announced on the UI thread; several aggregator events can trigger
 * that recount. Selecting a node broadcasts CleanTreeSelectionEvent so other trees deselect, and
 * SetSelected then restores this tree's own selection and state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Unity;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module.Views {
	public class PribevioTreeViewModel : BaseViewModel, IPribevioTreeViewModel {
		protected ICompany _company;
		protected IEnumerable<IConnection> _connections;

		private bool _isCompanyMode;

		private bool _isExpanded = false;
		/// <summary>
		/// True only while SetSelected publishes CleanTreeSelectionEvent; a finally block resets it
		/// afterward.
		/// </summary>
		private bool _isPublishingClear;

		protected ICommandCollection<NavigationTreeNodes> _commands;
		private CommandCollection _contextMenuCommands;

		/// <summary>
		/// CalcCounters writes these counter fields on a worker thread, and the read-only count
		/// properties below expose them.
		/// </summary>
		protected long _attentionDocumentsCount;
		protected long _acceptedCount;
		protected long _rejectedCount;
		protected long _specifications;
		protected long _processingCount;
		protected long _dirtyCount;
		protected long _errorCount;
		protected long _noticeCount;
		protected long _notProcessedCount;

		#region Services and Factories
		protected IPribevioUoWService _uowService;
		protected IPribevioDalFacade _dalFacade;
		protected IRegionManager _regionManager;
		protected IEventAggregator _eventAggregator;
		protected IPribevioReportingStatisticRepository _reportingStatistic;
		private readonly IErrorListViewFactory _errorsViewFactory;
		private readonly INotProcessedListViewFactory _notProcessedListFactory;
		
		private PribevioTreeViewStateChanged _stateChangedEvent;
		private PribevioDirtyTreeFilterChangedEvent _dirtyFilterEvent;
		protected NavigationTreeChangedFilter _filterEvent;

		private IDispatcherService _dispatcherService;
		#endregion

		private bool _isBusy;

		private IErrorsHandlerService _errorsHandlerService;
		
		#region Ctor

		public PribevioTreeViewModel(
			IEventAggregator eventAggregator,
			IRegionManager regionManager,
			IPribevioDalFacade dalFacade,
			IPribevioUoWService uowService,
			IPribevioReportingStatisticRepository reportingStatistic,
			IErrorsHandlerService errorsHandlerService,
			IErrorListViewFactory viewFactory,
			INotProcessedListViewFactory notProcessedListFactory,
			IDispatcherService dispatcherService) {
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_reportingStatistic = reportingStatistic;
			_errorsHandlerService = errorsHandlerService;
			_errorsViewFactory = viewFactory;
			_notProcessedListFactory = notProcessedListFactory;
			_dispatcherService = dispatcherService;
			_isBusy = false;
			
			// Commands are built before the events are wired; ConfigurateEvents also caches the
			// three events that the command handlers publish through.
			SetupCommands();
			ConfigurateEvents();
		}

		private void ConfigurateEvents() {
			_stateChangedEvent = _eventAggregator.GetEvent<PribevioTreeViewStateChanged>();
			_dirtyFilterEvent = _eventAggregator.GetEvent<PribevioDirtyTreeFilterChangedEvent>();
			_filterEvent = _eventAggregator.GetEvent<NavigationTreeChangedFilter>();

			// Runs on the UI thread; RecalculateTreeCounters recounts only when the published
			// company has this tree's identifier.
			_eventAggregator.GetEvent<RecalcTreeCounters>()
				.Subscribe(RecalculateTreeCounters, ThreadOption.UIThread);

			// No thread option is given, so the handler runs on Prism's default publisher thread.
			// Every tree recounts, whatever the payload; SetViewed publishes this with null.
			_eventAggregator.GetEvent<TreesCountersRecalsEvent>().Subscribe(UpdateTreeCounters);
			// Any document view change in the Pribevio module triggers a full recount of this panel's
			// counters.
			_eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Subscribe(arg =>
			{
				if (arg.modulType == ModuleType.Pribevio)
				{
					RefreshCounters();
				}
			});

			// Lets a jump to a recent report reset the view's form through the ClearVisualForm
			// callback the view assigns.
			_eventAggregator.GetEvent<GoToRecentReportEvent>().Subscribe(this.HandleGoToRecentReportEvent);

			_eventAggregator.GetEvent<CleanTreeSelectionEvent>().Subscribe(HandleCleanTreeSelection);
		}

		/// <summary>
		/// Every other tree, also the Pribevio tree of another company, clears its selection when
		/// one tree publishes. This tree ignores only its own broadcast, which SetSelected sends
		/// just before it marks itself selected.
		/// </summary>
		private void HandleCleanTreeSelection(ModuleType? arg)
		{
			if (_isPublishingClear)
				return;

			IsSelected = false;
			State = NavigationTreeNodes.None;

			RaisePropertyChanged(() => IsSelected);
			RaisePropertyChanged(() => State);
		}

		private void HandleGoToRecentReportEvent(EventArgs args)
		{
			ClearVisualForm.IfNotNullExecute(x => x.Invoke());
		}

		#endregion

		#region Properties

		public NavigationTreeNodes State { get; protected set; }

		public ICommandCollection<NavigationTreeNodes> Commands {
			get { return _commands; }
		}

		public ICommandCollection ContextMenuCommands {
			get { return _contextMenuCommands; }
		}

		public Action ClearVisualForm { get; set; }

		public long AcceptedCount {
			get { return _acceptedCount; }
		}

		public long RejectedCount {
			get { return _rejectedCount; }
		}

		public long ProcessingCount {
			get { return _processingCount; }
		}

		public long DirtyCount {
			get { return _dirtyCount; }
		}

		public long ErrorCount {
			get { return _errorCount; }
		}

		public long NoticeCount {
			get { return _noticeCount; }
		}

		public long NotProcessedCount
		{
			get { return _notProcessedCount;}
		}

		/// <summary>
		/// Only the three exchange outcomes are summed; for example accepted 3, rejected 1 and
		/// processing 2 give 6, with errors, dirty and notices left out.
		/// </summary>
		public long ReportsCount {
			get { return AcceptedCount + RejectedCount + ProcessingCount; }
		}

		public ModuleType ModuleType {
			get {
				return ModuleType.Pribevio;
			}
		}

		/// <summary>
		/// Sum of all seven counters, computed once per recount in CalcCounters.
		/// </summary>
		public long AttentionDocumentsCount {
			get {
				return _attentionDocumentsCount;
			}
		}

		public bool IsBusy {
			get {
				return _isBusy;
			}
			set {
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		#endregion

		public event EventHandler CountChanged;
		/// <summary>
		/// Drops every CountChanged handler, so later RaiseCounters calls notify no listener.
		/// </summary>
		public void Dispose() {
			CountChanged = null;
		}

		/// <summary>
		/// Stores the company and connections, then starts the first background count for them.
		/// </summary>
		public void SetupViewModel(ICompany company, IEnumerable<IConnection> connections) {
			_company = company;
			_connections = connections;
			RefreshCounters();
		}

		public ICompany Company {
			get {
				return _company;
			}
		}

		#region UI Properties

		public bool IsCompanyMode {
			get {
				return _isCompanyMode;
			}
			set {
				_isCompanyMode = value;
				RaisePropertyChanged(() => IsCompanyMode);
			}
		}

		public bool IsExpanded {
			get {
				return _isExpanded;
			}
			set {
				_isExpanded = value;
				RaisePropertyChanged(() => IsExpanded);
			}
		}

		public bool IsSelected { get; private set; }

		#endregion

		#region Queries

		/// <summary>
		/// Builds a new parameter object on each read, so the derived queries below can set
		/// Statuses and IsNotice without affecting each other. It restricts results to the
		/// identifiers of this company's connections.
		/// </summary>
		private PribevioExchangeQueryParam ForCompanyQuery {
			get {
				return new PribevioExchangeQueryParam {
					RelatedConnections = _connections.Select(t => t.Identifier.ToString()).ToList()
				};
			}
		}

		private PribevioExchangeQueryParam QueryForAccepted {
			get {
				var q = ForCompanyQuery;
				q.Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.Accepted };
				q.IsNotice = false;
				return q;
			}
		}

		private PribevioExchangeQueryParam QueryForRejected {
			get {
				var q = ForCompanyQuery;
				// Two statuses make up the rejected category, matching the single Rejected counter
				// that SetViewed resets for this node.
				q.Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.ReturnedAsLogical, DocumentExchangeStatus.NotAccepted };
				q.IsNotice = false;
				return q;
			}
		}

		private PribevioExchangeQueryParam QueryForProcessing {
			get {
				var q = ForCompanyQuery;
				// Four in-flight statuses make up the processing category.
				q.Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.Sended, DocumentExchangeStatus.ConfirmedByOperator, DocumentExchangeStatus.ProcessedByOperator, DocumentExchangeStatus.Queued, };
				q.IsNotice = false;
				return q;
			}
		}

		private PribevioExchangeQueryParam QueryForNotice {
			get {
				var q = ForCompanyQuery;
				// Notices are selected by document type and the IsNotice flag rather than by
				// exchange status.
				q.Type = DocumentType.Notice;
				q.IsNotice = true;
				return q;
			}
		}

		#endregion
		#region Setup commands
		/// <summary>
		/// Each tree node key maps to its handler. The SetViewed context command can execute only
		/// when the company is not archived, and that check reads _company.
		/// </summary>
		private void SetupCommands() {
			_commands = new CommandCollection<NavigationTreeNodes>();
			_commands[NavigationTreeNodes.AcceptedNode] = new DelegateCommand(HandleAcceptedCommand);
			_commands[NavigationTreeNodes.RejectedNode] = new DelegateCommand(HandleRejectedCommand);
			_commands[NavigationTreeNodes.ProcessingNode] = new DelegateCommand(HandleProcessingCommand);
			_commands[NavigationTreeNodes.NoticeNode] = new DelegateCommand(HandleNoticeCommand);
			_commands[NavigationTreeNodes.ErrorNode] = new DelegateCommand(HandleErrorsCommand);
			_commands[NavigationTreeNodes.NotProcessedNode] = new DelegateCommand(HandleNotProcessedCommand);
			_commands[NavigationTreeNodes.DirtyNode] = new DelegateCommand(HandleDirtyCommand);
			_commands[NavigationTreeNodes.ExchangeNodes] = new DelegateCommand(HandleExchangesCommand);
			_commands[NavigationTreeNodes.AllNodes] = new DelegateCommand(HandleAllCommand);

			_contextMenuCommands = new CommandCollection { 
				["SetViewed"] = new DelegateCommand<NavigationTreeNodes?>(this.SetViewed, x => !_company.IsArchive),
			};
		}

		#endregion
		/// <summary>
		/// State is set first because both GetNavigationPathString and ShowExchangesList read it.
		/// </summary>
		public void HandleAcceptedCommand() {
			State = NavigationTreeNodes.AcceptedNode;
			ShowExchangesList(new CompoundSpecificationFilterArg(QueryForAccepted, GetNavigationPathString(State), _company), State);
		}

		public void HandleRejectedCommand() {
			State = NavigationTreeNodes.RejectedNode;
			ShowExchangesList(new CompoundSpecificationFilterArg(QueryForRejected, GetNavigationPathString(State), _company), State);

		}

		public void HandleProcessingCommand() {
			State = NavigationTreeNodes.ProcessingNode;
			ShowExchangesList(new CompoundSpecificationFilterArg(QueryForProcessing, GetNavigationPathString(State), _company), State);
		}

		public void HandleNoticeCommand() {
			State = NavigationTreeNodes.NoticeNode;
			ShowExchangesList(new CompoundSpecificationFilterArg(QueryForNotice, GetNavigationPathString(State), _company), State);
		}

		public void HandleErrorsCommand() {
			State = NavigationTreeNodes.ErrorNode;
			// The errors view comes from a factory and is placed in the content region directly,
			// without the state and filter events that exchange lists publish.
			var view = _errorsViewFactory.GetErrorsView(_company, _connections.Select(c => c.Identifier.ToString()), ModuleType.Pribevio, GetNavigationPathString(NavigationTreeNodes.ErrorNode));
			_regionManager.NavigateExistView("inf:ReportingContentPanelRegion", view);
			SetSelected();
		}

		public void HandleNotProcessedCommand() {
			State = NavigationTreeNodes.NotProcessedNode;
			// Same flow as the errors node, but through the not-processed list factory.
			var view = _notProcessedListFactory.GetNotProcessedView(_company, _connections.Select(c => c.Identifier.ToString()), ModuleType.Pribevio, GetNavigationPathString(NavigationTreeNodes.NotProcessedNode));
			_regionManager.NavigateExistView("inf:ReportingContentPanelRegion", view);
			SetSelected();
		}

		protected void HandleExchangesCommand() {
			State = NavigationTreeNodes.ExchangeNodes;
			// The unfiltered company query: every exchange on this company's connections, with no
			// status or notice restriction.
			var q = ForCompanyQuery;
			ShowExchangesList(new CompoundSpecificationFilterArg(q, GetNavigationPathString(State), _company), State);
		}

		public void HandleDirtyCommand() {
			State = NavigationTreeNodes.DirtyNode;
			// The content and filter regions are both navigated before the dirty filter and state
			// are published.
			_regionManager.RequestNavigate("inf:ReportingContentPanelRegion", Constants.ViewNames.PribevioDirtyDocumentsView);
			_regionManager.RequestNavigate("pribevio:DirtyDocumentFilterRegion", Constants.ViewNames.DirtyDocumentsListFilterView);
			var arg = new PribevioDocumentQueryParam {
				RelatedConnections = _connections.Select(s => s.Identifier.ToString()).ToList(),
				DirtyDocuments = true
			};

			_dirtyFilterEvent.Publish(new PribevioDirtyFilterChangedArg(_connections, arg));
			_stateChangedEvent.Publish(NavigationTreeNodes.DirtyNode);

			SetSelected();
		}

		public void HandleAllCommand() {
			State = NavigationTreeNodes.AllNodes;
			_regionManager.RequestNavigate("inf:ReportingContentPanelRegion", Constants.ViewNames.PribevioReportingListView);
			_regionManager.RequestNavigate("pribevio:ReportingListFilterRegion", Constants.ViewNames.PribevioReportingFilterView);

			// The all-documents list is filtered to this company only and includes archived items.
			_eventAggregator.GetEvent<ChangedDocumentsFilterEvent>().Publish(new ReportingFilter {
				Module = ModuleType,
				Companies = new List<ICompany> { _company },
				ShowArchived = true
			});

			SetSelected();
		}
		#region PrivateMethods

		private void RecalculateTreeCounters(ICompany company) {
			// Companies are matched by Identifier, not by reference.
			if (company.Identifier == _company.Identifier) {
				RefreshCounters();
			}
		}

		private void RefreshCounters() {
			// CalcCounters runs on a thread-pool task through an action built by the errors
			// handler service; the continuation runs once the task ends and marshals RaiseCounters
			// to the UI thread through the dispatcher service.
			Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "RefreshCounters", "Start Task", CalcCounters))
				.ContinueWith(t => _dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "RefreshCounters", "Continue Task", RaiseCounters)));
		}

		private void CalcCounters() {
			// Each counter is a separate repository call. Example: 3, 1, 2, 0, 4, 0 and 5 give an
			// attention total of 15.
			_acceptedCount = _reportingStatistic.GetCounter(_company, CounterType.Accepted);
			_rejectedCount = _reportingStatistic.GetCounter(_company, CounterType.Rejected);
			_processingCount = _reportingStatistic.GetCounter(_company, CounterType.Processing);
			_errorCount = _reportingStatistic.GetCounter(_company, CounterType.Error);
			_dirtyCount = _reportingStatistic.GetCounter(_company, CounterType.Dirty);
			_notProcessedCount = _reportingStatistic.GetCounter(_company, CounterType.NotProcessed);
			_noticeCount = _reportingStatistic.GetCounter(_company, CounterType.Notice);
			_attentionDocumentsCount = _acceptedCount + _rejectedCount
									   + _processingCount + _errorCount + _dirtyCount + _notProcessedCount + _noticeCount;
		}

		/// <summary>
		/// Notifies every count binding, including the two derived sums, and then raises
		/// CountChanged for listeners outside the bindings.
		/// </summary>
		private void RaiseCounters() {
			RaisePropertyChanged(() => AcceptedCount);
			RaisePropertyChanged(() => RejectedCount);
			RaisePropertyChanged(() => ProcessingCount);
			RaisePropertyChanged(() => DirtyCount);
			RaisePropertyChanged(() => ErrorCount);
			RaisePropertyChanged(() => NoticeCount);
			RaisePropertyChanged(() => AttentionDocumentsCount);
			RaisePropertyChanged(() => ReportsCount);
			RaisePropertyChanged(() => NotProcessedCount);
			if (CountChanged != null)
				CountChanged(this, new EventArgs());
		}

		/// <summary>
		/// The event payload is ignored; any publish triggers a full recount.
		/// </summary>
		private void UpdateTreeCounters(TreesCountersRecalsEvent obj) {
			RefreshCounters();
		}

		private void ShowExchangesList(CompoundSpecificationFilterArg filter, NavigationTreeNodes node) {
			// Navigation to the exchanges list and its filter region is requested first, then the
			// node state and the filter are published, and finally this tree is marked selected.
			_regionManager.RequestNavigate("inf:ReportingContentPanelRegion", Constants.ViewNames.PribevioExchangesListView);
			_regionManager.RequestNavigate("pribevio:ExchangesFilterRegion", Constants.ViewNames.DocumentsListFilterView);

			_stateChangedEvent.Publish(node);
			_filterEvent.Publish(filter);

			SetSelected();
		}

		private void SetViewed(NavigationTreeNodes? node) {
			// A null node or any node outside the four handled cases returns before anything is
			// marked or navigated.
			if (node == null) return;

			// This initial query is replaced in every switch branch that continues, so it only
			// matters as a default.
			var query = new PribevioExchangeQueryParam {
				RelatedConnections = _connections.Select(t => t.Identifier.ToString()).ToList()
			};

			var listCountersD = new List<CounterType>();

			switch (node.Value) {
				case NavigationTreeNodes.AcceptedNode:
					query = QueryForAccepted;
					listCountersD.Add(CounterType.Accepted);
					break;
				case NavigationTreeNodes.RejectedNode:
					query = QueryForRejected;
					listCountersD.Add(CounterType.Rejected);
					break;
				// Processing items are marked viewed, but no counter is reset for this node.
				case NavigationTreeNodes.ProcessingNode:
					query = QueryForProcessing;
					break;
				// The all-nodes case marks every exchange of the company and resets the accepted,
				// rejected and notice counters.
				case NavigationTreeNodes.AllNodes:
					listCountersD.Add(CounterType.Accepted);
					listCountersD.Add(CounterType.Rejected);
					listCountersD.Add(CounterType.Notice);
					query = ForCompanyQuery;
					break;
				default:
					return;
			}

			// Restricts the marking to exchanges not yet viewed.
			query.Viewed = false;

			// The repository update runs in a unit-of-work scope opened with the Suppress
			// transaction option and is committed before the counters change.
			using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress)) {
				_dalFacade.Repositories.ExchangeRepository.SetViewed(query);
				scope.Commit();
			}

			//Обнуление счётчиков
			foreach (var listCounter in listCountersD) {
				DecrementCounter(listCounter);
			}

			// Makes every tree recount after the marking, and the selected node is then shown as a
			// list.
			_eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
			State = node.Value;
			// Clears the Viewed restriction so the list query does not keep the filter that was
			// used for marking.
			query.Viewed = null;
			ShowExchangesList(new CompoundSpecificationFilterArg(query, GetNavigationPathString(State), _company), State);
		}

		/// <summary>
		/// Reads the counter once and calls DecrementCounter that many times; a value of 4 gives
		/// four calls, and 0 or a negative value gives none.
		/// </summary>
		private void DecrementCounter(CounterType counter) {
			long x = _reportingStatistic.GetCounter(_company, counter);
			for (int i = 0; i < x; i++) {
				_reportingStatistic.DecrementCounter(_company, counter);
			}
		}

		/// <summary>
		/// Builds a slash-separated breadcrumb. None gives only the company title. AllNodes adds
		/// its own description, and ExchangeNodes adds the AllNodes segment and then its own. Any
		/// other node gets the AllNodes segment, the ExchangeNodes segment if it falls within that
		/// flag set, and then its own description.
		/// </summary>
		private string GetNavigationPathString(NavigationTreeNodes node) {
			var sb = new StringBuilder();
			sb.Append(_company.TitleWithComment);
			if (!node.Equals(NavigationTreeNodes.None)) {
				sb.AppendFormat("/{0}", NavigationTreeNodes.AllNodes.GetEnumDescriptionFrom());
				if (!node.Equals(NavigationTreeNodes.AllNodes)) {
					if (node.Equals(NavigationTreeNodes.ExchangeNodes)) {
						sb.AppendFormat("/{0}", node.GetEnumDescriptionFrom());
					} else {
						// A flag test: it holds when every bit of node is also set in
						// ExchangeNodes. For example, with ExchangeNodes 0b0111 and node 0b0010
						// the AND gives 0b0010, which equals node.
						if ((NavigationTreeNodes.ExchangeNodes & node) == node)
							sb.AppendFormat("/{0}", NavigationTreeNodes.ExchangeNodes.GetEnumDescriptionFrom());
						sb.AppendFormat("/{0}", node.GetEnumDescriptionFrom());
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Saves State before publishing CleanTreeSelectionEvent and puts it back afterward. The
		/// event is published with the flag set, so this tree's own handler returns early, but other
		/// subscribers can still run in between. Only the selection of this panel survives.
		/// </summary>
		private void SetSelected() {
			var state = State;
			// The finally block resets the flag even if a subscriber throws. Otherwise this tree
			// would ignore every later clear request.
			_isPublishingClear = true;
			try
			{
				_eventAggregator.GetEvent<CleanTreeSelectionEvent>().Publish(ModuleType.Pribevio);
			}
			finally
			{
				_isPublishingClear = false;
			}
			// After the other trees have cleared, this company is announced as the selected one.
			_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(_company);

			// The saved state is put back and both properties are re-announced, because the clear
			// broadcast may have reset the bindings.
			IsSelected = true;
			State = state;
			RaisePropertyChanged(() => IsSelected);
			RaisePropertyChanged(() => State);
			
		}

		#endregion
	}
}
