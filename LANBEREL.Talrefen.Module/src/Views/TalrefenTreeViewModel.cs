/*
 * Runs one company's Talrefen navigation tree. SetupViewModel stores the company and its
 * connections and starts a counter load, which reads the dirty counter on a background task and
 * reports it on the UI thread. Two commands, one per node, navigate the content and filter regions
 * and publish a document filter limited to this company's connections. Event-aggregator handlers
 * let other parts select or refresh a node, reload counters or clear the selection. A flag keeps
 * the tree from clearing the selection it broadcasts itself. SetupViewModel is expected to run
 * before events arrive, since the handlers compare against _company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.LogicLayer.Enums;
using LANBEREL.Talrefen.LogicLayer.ReportingStatistic;
using LANBEREL.Talrefen.Module.Enums;
using LANBEREL.Talrefen.Module.Events;
using LANBEREL.Talrefen.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Talrefen.Module.Views
{
	internal class TalrefenTreeViewModel : BaseViewModel, ITalrefenTreeViewModel
	{
		#region constructor

		public TalrefenTreeViewModel(ITalrefenDalFacade dalFacade, IEventAggregator eventAggregator, IRegionManager regionManager,
		                       ITalrefenUoWService uowService, IApplicationState appState,
		                       ITalrefenReportingStatisticRepository reportingStatistic, IErrorsHandlerService errorsHandlerService,
		                       IErrorListViewFactory viewFactory, IDispatcherService dispatcherService)
		{
			_eventAggregator = eventAggregator;
			_uowService = uowService;
			_regionManager = regionManager;
			_dalFacade = dalFacade;
			_appState = appState;
			_errorsHandlerService = errorsHandlerService;
			State = NavigationTreeNodes.None;
			_reportingStatistic = reportingStatistic;
			_errorsViewFactory = viewFactory;
			_isBusy = false;
			_dispatcherService = dispatcherService;

			// Commands are built before the subscriptions, because OnUpdateNode indexes _commands
			// as soon as events can arrive.
			RegistrateCommands();
			ConfigurateEvents();
		}

		#endregion

		#region Public properties

		#region ITalrefenTreeViewModel members

		
		/// <summary>
		/// Written by Setup on a background task; bindings learn of the new value only through
		/// UpdateAllCounters on the UI thread.
		/// </summary>
		public long DirtyCount { get { return _dirtyCount; } }

		#region ITalrefenForm members

		public Action ClearVisualForm { get; set; }

		#endregion

		public bool IsBusy
		{
			get { return _isBusy; }
			set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		public ICompany Company { get { return _company; } }

		#endregion

		#region IAggregatableModuleViewModel members

		public ModuleType ModuleType { get { return ModuleType.Talrefen; } }

		/// <summary>
		/// The connections are copied into a list that ShowDocuments later turns into the filter's
		/// connection identifiers. The counters then load asynchronously, so they are not yet
		/// current when this method returns.
		/// </summary>
		public void SetupViewModel(ICompany company, IEnumerable<DAL.Entities.IConnection> connections)
		{
			_company = company;
			_connections = connections.ToList();

			SetupCounters();
		}

		#endregion

		#region INavigationTreeViewModel members

		public CommandCollection<NavigationTreeNodes> Commands { get { return _commands; } }

		#endregion

		#region ITalrefenNavigationTreeViewModel members

		public long AttentionDocumentsCount { get { return _attentionDocumentsCount; } }

		/// <summary>
		/// Mirrors DirtyCount, so the dirty counter feeds all three counters this tree exposes.
		/// </summary>
		public long ReportsCount { get { return DirtyCount; } }

		#endregion

		#region ITreeViewModel members

		public event EventHandler CountChanged;
		public ICommandCollection ContextMenuCommands { get { return _contextMenuCommands; } }

		#endregion

		/// <summary>
		/// Removes the UI-thread subscriptions made in ConfigurateEvents and drops every
		/// CountChanged listener.
		/// </summary>
		public void Dispose()
		{
			_eventAggregator.GetEvent<TalrefenTreeNodeSelectionEvent>().Unsubscribe(OnUpdateNode);
			_eventAggregator.GetEvent<RecalcTreeCounters>().Unsubscribe(RecalculateTreeCounters);
			CountChanged = null;
		}

		/// <summary>
		/// Флаг отображения дерева в режиме для компаний
		/// </summary>
		public bool IsCompanyMode
		{
			get { return _isCompanyMode; }
			set
			{
				_isCompanyMode = value;
				RaisePropertyChanged(() => IsCompanyMode);
			}
		}

		/// <summary>
		/// Флаг того, дерево развернули или свернули
		/// </summary>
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
		/// Флаг того, что дерево навигации выбранно, то есть пользователь перешел некую секцию РПН
		/// </summary>
		public bool IsSelected { get; private set; }


		/// <summary>
		/// Текущее состояние интерфейсной дерева навигации по разделам РПН
		/// </summary>
		public NavigationTreeNodes State { get; protected set; }

		#endregion

		#region Private methods

		private void ConfigurateEvents()
		{
			// These two events are cached because ShowDocuments publishes them on every
			// navigation.
			_filterEvent = _eventAggregator.GetEvent<NavigationTreeChangedFilter>();
			_stateChangedEvent = _eventAggregator.GetEvent<TalrefenTreeViewStateChanged>();
			// These handlers run commands that navigate regions and raise property changes, so
			// they are delivered on the UI thread.
			_eventAggregator.GetEvent<TalrefenTreeNodeSelectionEvent>().Subscribe(OnUpdateNode, ThreadOption.UIThread);
			_eventAggregator.GetEvent<RecalcTreeCounters>().Subscribe(RecalculateTreeCounters, ThreadOption.UIThread);

			// Without a thread option the handler runs on the publisher's thread. That works here
			// because SetupCounters moves its UI work to the dispatcher itself. The clear handler
			// runs synchronously inside SetSelected's publish, which the _isPublishingClear flag
			// depends on.
			_eventAggregator.GetEvent<TreesCountersRecalsEvent>().Subscribe(UpdateTreeCounters);
			_eventAggregator.GetEvent<CleanTreeSelectionEvent>().Subscribe(HandleCleanTreeSelection);
		}

		/// <summary>
		/// The module type argument is not examined, so a clear published for any module resets
		/// this tree.
		/// </summary>
		private void HandleCleanTreeSelection(ModuleType? arg)
		{
			// SetSelected of this tree publishes the event with the flag set, so the tree ignores its
			// own message and keeps the selection it has just made; other trees, also Talrefen trees of
			// other companies, drop theirs.
			if (_isPublishingClear) return;

			IsSelected = false;
			State = NavigationTreeNodes.None;
			RaisePropertyChanged(() => IsSelected);
			RaisePropertyChanged(() => State);
		}

		/// <summary>
		/// Reloads counters for every tree, whatever company raised the event.
		/// </summary>
		private void UpdateTreeCounters(TreesCountersRecalsEvent obj)
		{
			SetupCounters();
		}

		/// <summary>
		/// Reloads counters only when the event names this tree's company.
		/// </summary>
		private void RecalculateTreeCounters(ICompany company)
		{
			if (_company.Identifier == company.Identifier)
				SetupCounters();
		}

		/// <summary>
		/// Counters are refreshed for any event about this company. Select runs the command of the
		/// given node. Update re-runs the current node's command only if a node is selected and
		/// every flag bit of State is also set in arg.Node, so the open list is reloaded with a
		/// fresh filter.
		/// </summary>
		private void OnUpdateNode(TalrefenTreeNodeSelectionArg arg)
		{
			if (_company.Identifier != arg.CompanyIdentifier)
				return;

			SetupCounters();

			switch (arg.Mode)
			{
				case NavigationTreeSelectionMode.Select:
					_commands[arg.Node].Execute(null);
					break;
				case NavigationTreeSelectionMode.Update:
					{
						if (State != NavigationTreeNodes.None && ((arg.Node & State) == State))
						{
							_commands[State].Execute(null);
						}
						break;
					}
				
			}
		}

		/// <summary>
		/// Each command builds a new query parameter, so a filter never carries values from an
		/// earlier navigation.
		/// </summary>
		private void RegistrateCommands()
		{
			_commands = new CommandCollection<NavigationTreeNodes>();

			_commands[NavigationTreeNodes.DirtyNode] = new DelegateCommand(() =>
				ShowDocuments(new TalrefenDocumentQueryParam { IsDirty = true }, NavigationTreeNodes.DirtyNode));
			
			_commands[NavigationTreeNodes.AllNodes] = new DelegateCommand(
				() => ShowDocuments(new TalrefenDocumentQueryParam(), NavigationTreeNodes.AllNodes));
		}

		private void DecrementCounter(CounterType counter)
		{
			var counterNumber = _reportingStatistic.GetCounter(_company, counter);
			for (var i = 0; i < counterNumber; i++)
				_reportingStatistic.DecrementCounter( _company, counter);
		}

		/// <summary>
		/// State is set first so that SetSelected, which saves and restores it, records the new
		/// node. The filter is limited to this company's connections, compared as identifier
		/// strings.
		/// </summary>
		private void ShowDocuments(TalrefenDocumentQueryParam queryFilter, NavigationTreeNodes node)
		{
			State = node;
			queryFilter.RelatedConnectionsIdentifiers =
				_connections.Select(c => c.Identifier.ToString()).ToList();
			_regionManager.RequestNavigate("inf:ReportingContentPanelRegion",
				"LANBEREL.Talrefen.Module.Views.TalrefenDocumentsListView");
			_regionManager.RequestNavigate("talrefen:DocumentFilterRegion",
				"LANBEREL.Talrefen.Module.Views.TalrefenFilterDocumentsListView");
			_stateChangedEvent.Publish(node);
			_filterEvent.Publish(new TalrefenFilterChangedArg(queryFilter, GetNavigationPath(node), _company));
			SetSelected();
		}

		private void UpdateAllCounters()
		{
			//Предупреждения
			RaisePropertyChanged(() => DirtyCount);
			RaisePropertyChanged(() => AttentionDocumentsCount);
			RaisePropertyChanged(() => ReportsCount);
		}

		/// <summary>
		/// ContinueWith is given no continuation options, so the UI refresh runs even if the task
		/// faulted; it then reports whatever values the fields hold. Both steps are wrapped by the
		/// error handler service under the "SetupCounters" name.
		/// </summary>
		private void SetupCounters()
		{
			Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "SetupCounters", "Start Task", Setup)).ContinueWith((t) =>
			{
				_dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "SetupCounters", "Continue Task", () =>
				{
					UpdateAllCounters();
					RaiseCountChanged();
				}));
			});
		}

		private void RaiseCountChanged()
		{
			var handler = CountChanged;
			if (handler != null)
			{
				handler(this, new EventArgs());
			}
		}

		private void Setup()
		{
			_dirtyCount = _reportingStatistic.GetCounter( _company, CounterType.Dirty);
			// No separate attention counter is read; it always equals the dirty count.
			_attentionDocumentsCount = _dirtyCount;
		}

		/// <summary>
		/// None gives just the company title. AllNodes gives "Title/&lt;AllNodes description&gt;".
		/// Any other node gives "Title/&lt;AllNodes description&gt;/&lt;node description&gt;", so
		/// the all-documents level always appears as the parent.
		/// </summary>
		private string GetNavigationPath(NavigationTreeNodes node)
		{
			var sb = new StringBuilder();
			sb.Append(_company.TitleWithComment);
			if (!node.Equals(NavigationTreeNodes.None))
			{
				sb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.AllNodes));
				if (!node.Equals(NavigationTreeNodes.AllNodes))
					sb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(node));
			}
			return sb.ToString();
		}

		private void SetSelected()
		{
			// State is saved and restored around the broadcast so it survives even if the clear
			// reaches this instance.
			var state = State;
			// The clear handler runs synchronously here, so the flag makes this instance skip it.
			// The finally block resets the flag even if a subscriber throws.
			_isPublishingClear = true;
			try
			{
				_eventAggregator.GetEvent<CleanTreeSelectionEvent>().Publish(ModuleType.Talrefen);
			}
			finally
			{
				_isPublishingClear = false;
			}
			// Tells listeners which company is now selected.
			_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(_company);

			IsSelected = true;
			State = state;
			RaisePropertyChanged(() => IsSelected);
			RaisePropertyChanged(() => State);
		}

		#endregion

		#region Private fields

		private List<DAL.Entities.IConnection> _connections;
		private NavigationTreeChangedFilter _filterEvent;
		private IRegionManager _regionManager;
		private CommandCollection<NavigationTreeNodes> _commands;
		private CommandCollection _contextMenuCommands;
		private IEventAggregator _eventAggregator;
		private TalrefenTreeViewStateChanged _stateChangedEvent;
		private ITalrefenUoWService _uowService;
		private ITalrefenDalFacade _dalFacade;


		protected ITalrefenReportingStatisticRepository _reportingStatistic;
		private readonly IErrorListViewFactory _errorsViewFactory;

		private IDispatcherService _dispatcherService;

		private long _dirtyCount;
		private long _attentionDocumentsCount;
		private IApplicationState _appState;
		protected ICompany _company;
		private bool _isBusy;
		private bool _isCompanyMode;
		private bool _isExpanded;
		/// <summary>
		/// True only while SetSelected publishes CleanTreeSelectionEvent.
		/// </summary>
		private bool _isPublishingClear;
		private IErrorsHandlerService _errorsHandlerService;
		
		#endregion
	}
}
