/*
 * Drives a navigation tree where each node is a named group of connections rather than a single
 * connection, with derived classes supplying the group adapters and filling their per-node
 * counters. SetupViewModel loads the adapters into _groups, publishes them through the Groups view
 * and totals the attention count over them. Every tree node command first marks the clicked group
 * as the only selected one, then passes that group's RelatedConnections to the matching handler of
 * the base tree. The selected group also forms the first segment of the navigation path, so
 * selection must happen before any list is shown. The Groups view can be narrowed by FilterText
 * without changing _groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using System.Text;
using LANBEREL.Fsgs.LogicLayer.Enums;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Базовый класс для групового дерева
    /// </summary>
    internal abstract class BaseGroupTreeViewModel : BaseFsgsTreeViewModel, IFsgsGroupTreeViewModel
    {
        /// <summary>
        /// Full, unfiltered adapter collection from GetAdapters; selection, counters and the
        /// attention total all work on this rather than on the filtered Groups view.
        /// </summary>
        protected IEnumerable<IGroupTreeViewAdapter> _groups;
        /// <summary>
        /// The group last passed to SelectGroup; navigation paths and group handlers read it, so it
        /// must be set before they run.
        /// </summary>
        protected IGroupTreeViewAdapter _selectedGroup;

        /// <summary>
        /// Null or empty means no filtering.
        /// </summary>
        protected string _filterText;

        /// <summary>
        /// Получить коллекцию групп
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<IGroupTreeViewAdapter> GetAdapters();
        /// <summary>
        /// Рассчитать счетчики ноды для группы
        /// </summary>
        protected abstract void FillGroupNodeCounters(IGroupTreeViewAdapter group);

        #region Properties

        /// <summary>
        /// Группы
        /// </summary>
        public IEnumerable<IGroupTreeViewAdapter> Groups
        {
            // Returns _groups itself when there is no filter or no groups yet, otherwise a lazy
            // Where that is re-evaluated on each enumeration.
            get
            {
                if (string.IsNullOrEmpty(_filterText) || _groups == null)
                    return _groups;

                // Matching is a lower-cased substring test, so filter "ab" keeps a group named
                // "LAB group".
                return _groups.Where(g => g.Name.ToLower().Contains(_filterText.ToLower()));
            }
        }

        /// <summary>
        /// Текст фильтрации
        /// </summary>
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                // Raising Groups as well as FilterText is what makes bound views re-read the
                // filtered collection.
                _filterText = value;
                RaisePropertyChanged(() => FilterText);
                RaisePropertyChanged(() => Groups);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        public BaseGroupTreeViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IErrorsHandlerService errorsHandlerService,  IFsgsReportingStatisticRepository reportingStatistic,
            IErrorListViewFactory viewFactory, INotProcessedListViewFactory notProcessedListViewFactory)
            : base(eventAggregator, regionManager, dalFacade, uowService, errorsHandlerService, reportingStatistic, viewFactory, notProcessedListViewFactory)
        {
            // Both constructors subscribe to CleanTreeSelectionEvent; the second one only adds
            // runInUI, which goes to the base constructor.
            ConfigurateEvents();
        }
        public BaseGroupTreeViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IErrorsHandlerService errorsHandlerService, IFsgsReportingStatisticRepository reportingStatistic,
            IErrorListViewFactory viewFactory, INotProcessedListViewFactory notProcessedListViewFactory, Action<Action> runInUI)
            : base(eventAggregator, regionManager, dalFacade, uowService, errorsHandlerService, reportingStatistic, viewFactory, notProcessedListViewFactory, runInUI)
        {
            ConfigurateEvents();
        }
        #endregion
        
        /// <summary>
        /// _groups must be loaded before UpdateAttensionCount, which sums over it.
        /// </summary>
        protected override void SetupViewModel()
        {
            _groups = GetAdapters();
            RaisePropertyChanged(() => Groups);
            UpdateAttensionCount();
        }

        #region BaseTreeViewModel Members

        protected override void AdditionalRaiseCounters()
        {
        }

        /// <summary>
        /// Each per-node command gets the group adapter as its command parameter and goes through
        /// HandleGroupCommand, so the group is selected before the base handler sees its
        /// connections.
        /// </summary>
        protected override void SetupCommands()
        {
            _nodesCommands = new CommandCollection<NavigationTreeNodes>();
            _nodesCommands[NavigationTreeNodes.AcceptedNode] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleAcceptedCommand));
            _nodesCommands[NavigationTreeNodes.RejectedNode] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleRejectedCommand));
            _nodesCommands[NavigationTreeNodes.ProcessingNode] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleProcessingCommand));
            _nodesCommands[NavigationTreeNodes.InInfoRequestNode] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleInInfoCommand));
            _nodesCommands[NavigationTreeNodes.OutInfoRequestNode] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleOutInfoCommand));
            _nodesCommands[NavigationTreeNodes.ErrorNode] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleErrorsCommand));
            _nodesCommands[NavigationTreeNodes.NotProcessedNode] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleNotProcessedCommand));
            _nodesCommands[NavigationTreeNodes.DirtyNode] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleDirtyCommand));

            _nodesCommands[NavigationTreeNodes.ExchangeNodes] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleExchangesCommand));
            _nodesCommands[NavigationTreeNodes.LetterNodes] = new DelegateCommand<IGroupTreeViewAdapter>(n => HandleGroupCommand(n, HandleAllLettersCommand));
            // AllNodes takes no parameter and works on the whole _connections set instead of one
            // group.
            _nodesCommands[NavigationTreeNodes.AllNodes] = new DelegateCommand(() => HandleAllCommand(_connections));

            // The connections handed to this lambda are ignored; HandleGroupNodeCommand builds its
            // own filter from the group.
            _nodesCommands[NavigationTreeNodes.GroupNode] = new DelegateCommand<IGroupTreeViewAdapter>(group => HandleGroupCommand(group, c => HandleGroupNodeCommand(group)));

            _commands["ClearFilter"] = new DelegateCommand(HandleClearFilter);
            // Marks everything as viewed over all connections, not over the selected group.
            _commands["SetViewedAll"] = new DelegateCommand(() => SetViewed(NavigationTreeNodes.AllNodes, _connections));
        }
        /// <summary>
        /// Добавить в путь навигации название группы
        /// </summary>
        /// <param name="path"></param>
        /// <param name="node"></param>
        protected override void AppendNavigationPath(StringBuilder path, NavigationTreeNodes node)
        {
            // For group "North" and GroupNode the path gains only "/North"; for any other node
            // AppendNodePath adds that node's part after it.
            path.AppendFormat("/{0}", _selectedGroup.Name);            
            if (node != NavigationTreeNodes.GroupNode)
                AppendNodePath(path, node);
        }

        /// <summary>
        /// Настройки фильтра
        /// На групповом дереве никогда нет доп информации
        /// </summary>
        protected override bool NeedExtendedInfo
        {
            get { return false; }
        }

        /// <summary>
        /// Пересчитать счётчики
        /// </summary>
        protected override void RecalcCounters()
        {
            // Derived code refills each group's Nodes table first, then RaiseCounters tells the
            // bindings to re-read the counters and the totals computed from them.
            foreach (var group in _groups)
            {
                FillGroupNodeCounters(group);
                group.RaiseCounters();
            }
        }

        #endregion

        /// <summary>
        /// Builds the five set-viewed context menu commands handed to group adapters; each takes
        /// the group as parameter and can run only while the company is not archived.
        /// </summary>
        protected ICommandCollection GetContextMenuCommands()
        {
            var res = new CommandCollection();
            res["SetViewedAccepted"] = new DelegateCommand<IGroupTreeViewAdapter>(
                g => SetViewedForGroup(g, NavigationTreeNodes.AcceptedNode),
                g => !_company.IsArchive);

            res["SetViewedRejected"] = new DelegateCommand<IGroupTreeViewAdapter>(
                g => SetViewedForGroup(g, NavigationTreeNodes.RejectedNode),
                g => !_company.IsArchive);

            res["SetViewedProcessing"] = new DelegateCommand<IGroupTreeViewAdapter>(
                g => SetViewedForGroup(g, NavigationTreeNodes.ProcessingNode),
                g => !_company.IsArchive);

            res["SetViewedInLetters"] = new DelegateCommand<IGroupTreeViewAdapter>(
                g => SetViewedForGroup(g, NavigationTreeNodes.InInfoRequestNode),
                g => !_company.IsArchive);

            res["SetViewedOutLetters"] = new DelegateCommand<IGroupTreeViewAdapter>(
                g => SetViewedForGroup(g, NavigationTreeNodes.OutInfoRequestNode),
                g => !_company.IsArchive);

            return res;
        }

        /// <summary>
        /// Подписка событий
        /// </summary>
        private void ConfigurateEvents()
        {
            _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Subscribe(HandleCleanTreeSelection);
        }
        /// <summary>
        /// Изменить значение прочитанности для группы
        /// </summary>
        /// <param name="group"></param>
        /// <param name="node"></param>
        private void SetViewedForGroup(IGroupTreeViewAdapter group, NavigationTreeNodes node)
        {
            // Selecting first keeps the tree selection consistent with the group being marked as
            // viewed.
            SelectGroup(group);
            SetViewed(node, group.RelatedConnections);
        }
        
        private void HandleClearFilter()
        {
            FilterText = null;
        }

        /// <summary>
        /// Selection comes before the action because handlers and the navigation path read
        /// _selectedGroup.
        /// </summary>
        private void HandleGroupCommand(IGroupTreeViewAdapter group, Action<IEnumerable<IConnection>> commandAction)
        {
            SelectGroup(group);
            commandAction(_selectedGroup.RelatedConnections);
        }

        /// <summary>
        /// Обработка выбора ноды группы
        /// </summary>
        /// <param name="group"></param>
        private void HandleGroupNodeCommand(IGroupTreeViewAdapter group)
        {
            // State is set first because GetNavigationPathString(State) and ShowExchangesList both
            // use it.
            State = NavigationTreeNodes.GroupNode;

            // The exchange query is limited to the group's connections, passed as their
            // identifiers in string form.
            var filter = new FsgsExchangeQueryParam()
                {
                    RelatedConnectionsIdentifiers =
                        group.RelatedConnections.Select(c => c.Identifier.ToString()).ToList()
                };

            ShowExchangesList(new CompoundSpecificationFilterArg(filter, GetNavigationPathString(State), _company, NeedExtendedInfo), State);
        }

        /// <summary>
        /// Выбрать группу
        /// </summary>
        /// <param name="group"></param>
        private void SelectGroup(IGroupTreeViewAdapter group)
        {
            // Clears the flag on all adapters in _groups, including ones hidden by the filter, so
            // that only one group stays selected.
            _groups.Foreach(t => t.IsSelected = false);

            _selectedGroup = group;
            _selectedGroup.IsSelected = true;
        }

        private void HandleCleanTreeSelection(ModuleType? arg)
        {
            // A clear request coming from this tree keeps the current group
            // selection.
            if (_isPublishingClear)
                return;

            // A clear request from elsewhere drops every group selection in this tree.
            _groups.Foreach(t => t.IsSelected = false);
        }

        private void UpdateAttensionCount()
        {
            // Adds the eight attention counters of each group; a group with Accepted 2, Error 1
            // and the other six at 0 adds 3. Every one of these keys must be in each group's Nodes
            // table, or the indexer fails.
            _attentionDocumentsCount = _groups.Sum(
                                            a => a.Nodes[NavigationTreeNodes.AcceptedNode] +
                                            a.Nodes[NavigationTreeNodes.RejectedNode] +
                                            a.Nodes[NavigationTreeNodes.ProcessingNode] +
                                            a.Nodes[NavigationTreeNodes.InInfoRequestNode] +
                                            a.Nodes[NavigationTreeNodes.OutInfoRequestNode] +
                                            a.Nodes[NavigationTreeNodes.ErrorNode] +
                                            a.Nodes[NavigationTreeNodes.DirtyNode] +
                                            a.Nodes[NavigationTreeNodes.NotProcessedNode]);

            // The count is stored in a base class field, so the change has to be raised by hand.
            RaisePropertyChanged(() => AttentionDocumentsCount);
        }
    }
}
