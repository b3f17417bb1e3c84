/*
 * Builds and drives a navigation tree that groups a connection's tax routes into named nodes,
 * filters them by text, and tracks at most one selected node. InitializeConnection reads the
 * grouping mode, builds the node adapters and assigns RouteNodes, which wraps them in an
 * observable collection and a filterable one. Until that happens `_routeNodes` is null, so the
 * filter, selection and clearing paths need InitializeConnection to have run first. Selecting,
 * expanding or clearing a node sets the shared `_routes` and, when it changed, runs the Connection
 * node command. Setup fills each node's counters and the company-wide totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.WPF.Colletions;

namespace LANBEREL.Tax.Module.Views
{
    public sealed class RoutesGroupedTreeViewModel : BaseTreeViewModel
    {
        #region Fields

        private ITaxSettingsService _settingsService;
        /// <summary>
        /// Filterable view over `_sourceCollection`. Each RouteNodes assignment replaces it, and
        /// the filter, selection and clearing code work on it.
        /// </summary>
        private FilterableNotifiableCollection<RouteNodeAdapter> _routeNodes;
        /// <summary>
        /// Null means no node is chosen. Then IsNeedExtendedInfo is true and DecrementCounter walks
        /// every node instead of one.
        /// </summary>
        private RouteNodeAdapter _selectedRouteNode;
        private string _filterText;
        private long _attentionCompanyDocumentsCount;
        private System.Collections.ObjectModel.ObservableCollection<RouteNodeAdapter> _sourceCollection;
        private IEventAggregator _eventAggregator;

        #endregion

        #region Constructors

        public RoutesGroupedTreeViewModel(ITaxDalFacade dalFacade,
            IEventAggregator eventAggregator,
            IRegionManager regionManager,
            ITaxUoWService uowService,
            IApplicationState appState,
            IIonOnlineInfoService ionInfoService,
            IErrorsHandlerService errorsHandlerService,
            ITaxReportingStatisticRepository reportingStatistic,
            ISerializableDictionaryService dictionariesService,
            ITaxSettingsService settingsService,
            IErrorListViewFactory viewFactory,
            INotProcessedListViewFactory notProcessedListFactory) :
            base(dalFacade, eventAggregator, regionManager, uowService, appState, ionInfoService,
                errorsHandlerService, reportingStatistic, dictionariesService, settingsService, viewFactory, notProcessedListFactory)
        {
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;
            // The subscription made here is removed in Dispose.
            ConfigurateEvents();
            ConfigureCommands();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Null until InitializeConnection receives a non-null connection.
        /// </summary>
        public IConnection Connection => _connection;

        public long AttentionCompanyDocumentsCount
        {
            get { return _attentionCompanyDocumentsCount; }
            private set
            {
                _attentionCompanyDocumentsCount = value;
                RaisePropertyChanged(() => AttentionCompanyDocumentsCount);
            }
        }

        public string FilterText
        {
            get { return _filterText; }
            set
            {
                _filterText = value;
                RaisePropertyChanged(() => FilterText);
                // Whitespace-only text removes the filter. Otherwise the untrimmed text is
                // lower-cased and matched as a substring of each node name, so "7701" keeps "ИФНС
                // 7701". Setting a filter also drops the current selection through ClearRouteNode.
                if (!string.IsNullOrEmpty(value.With(x => x.Trim())))
                {
                    var lowerText = value.ToLower();
                    _routeNodes.Filter = x => x.Name.ToLower().Contains(lowerText);
                    ClearRouteNode();
                }
                else
                    _routeNodes.Filter = null;
            }
        }

        public IEnumerable<RouteNodeAdapter> RouteNodes
        {
            get { return _routeNodes; }
            private set
            {
                // The sequence is copied here, so the lazy ordering passed in by
                // InitializeConnection is evaluated once. A new filterable wrapper then replaces
                // the old one, and the raised change lets bindings pick it up.
                _sourceCollection = new System.Collections.ObjectModel.ObservableCollection<RouteNodeAdapter>(value);
                _routeNodes = new FilterableNotifiableCollection<RouteNodeAdapter>(_sourceCollection);
                RaisePropertyChanged(() => RouteNodes);
            }
        }

        /// <summary>
        /// Unfiltered nodes, as opposed to RouteNodes, which exposes the filtered view.
        /// </summary>
        public IEnumerable<RouteNodeAdapter> OriginalSource => _sourceCollection;

        /// <summary>
        /// Filled in Setup, which raises the change notification itself because this setter does
        /// not.
        /// </summary>
        public long ErrorsCount { get; private set; }

        public long NotProcessedCount { get; private set; }

        #endregion

        #region Commands

        private void ConfigureCommands()
        {
            // Going through the setter with null removes the filter.
            _commands["Cancel"] = new DelegateCommand(
                () => { FilterText = null; });
            // Drops the selection so that no single node restricts `_routes`.
            _commands["SelectAllNodes"] = new DelegateCommand(ClearRouteNode);
            _commands["ExpandRouteNode"] = new DelegateCommand<RouteNodeAdapter>(ExpandRouteNode);
            _commands["SelectRouteNode"] = new DelegateCommand<RouteNodeAdapter>(x => { SelectRouteNode(x); });
        }

        #endregion

        #region Event handlers

        private void ConfigurateEvents()
        {
            _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Subscribe(HandleCleanTreeSelection);
        }

        private void HandleCleanTreeSelection(ModuleType? obj)
        {
            // Clear requests raised by this tree itself are ignored; any other tree, also the Tax
            // tree of another company, clears this tree's selection.
            if (_isPublishingClear)
                return;
            ClearSellectedRoute();
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // Stops events from reaching this instance before the base class disposes.
            _eventAggregator.GetEvent<CleanTreeSelectionEvent>().Unsubscribe(HandleCleanTreeSelection);
            base.Dispose();
        }

        #endregion

        #region Supporting methods and helpers

        /// <summary>
        /// Switching to a different node collapses the previous one, clears every selection flag
        /// and marks the new node. The form is cleared only while a certificate view or the
        /// Connection view is shown. Re-expanding the same node leaves the selection untouched.
        /// </summary>
        private void ExpandRouteNode(RouteNodeAdapter adapter)
        {
            IEnumerable<ITaxRoute> newRoutes;
            if (!ReferenceEquals(_selectedRouteNode, adapter))
            {
                if (_selectedRouteNode != null)
                    _selectedRouteNode.IsExpanded = false;

                _selectedRouteNode = adapter;
                ClearSellectedRoute();
                _selectedRouteNode.IsSelected = true;

                switch(State) {
                case NavigationTreeNodes.SertificatesTN:
                case NavigationTreeNodes.SigningSertificatesTN:
                case NavigationTreeNodes.Connection:
                    ClearVisualForm();
                    break;
                }
            }

            newRoutes = adapter.With(x => x.GetAdaptedItem());
            // Reference comparison: re-expanding the node whose routes are already in `_routes`
            // does not re-run the Connection command.
            var changed = !ReferenceEquals(_routes, newRoutes);
            _routes = newRoutes;
            if (changed)
                _nodeCommands[NavigationTreeNodes.Connection].Execute(null);
        }

        /// <summary>
        /// Обработка выбора ноды в дереве.
        /// </summary>
        /// <param name="adapter">Выбранный адаптер ноды в дереве.</param>
        private void SelectRouteNode(RouteNodeAdapter adapter)
        {
            if (!ReferenceEquals(_selectedRouteNode, adapter))
            {
                if (_selectedRouteNode != null)
                    _selectedRouteNode.IsExpanded = false;

                _selectedRouteNode = adapter;
                ClearSellectedRoute();
            }

            var newRoutes = adapter.With(x => x.GetAdaptedItem());
            // Unlike expanding, this also fires when the routes are unchanged but another view is
            // open. For example, clicking the selected node while State is SertificatesTN still
            // returns to Connection.
            var changed = !ReferenceEquals(_routes, newRoutes) || State != NavigationTreeNodes.Connection;
            _routes = newRoutes;
            if (changed)
                _nodeCommands[NavigationTreeNodes.Connection].Execute(null);

            // Set after ClearSellectedRoute has reset all flags, so this node ends as the only one
            // selected.
            _selectedRouteNode.IsSelected = true;
        }

        private void ClearRouteNode()
        {
            if (_selectedRouteNode != null)
            {
                _selectedRouteNode.IsExpanded = false;
                ClearSellectedRoute();
                _selectedRouteNode = null;

                switch(State) {
                case NavigationTreeNodes.SertificatesTN:
                case NavigationTreeNodes.SigningSertificatesTN:
                case NavigationTreeNodes.Connection:
                    ClearVisualForm();
                    break;
                }
            }
            // Example: with `_routes` already null and State Connection, nothing runs. With State
            // SigningSertificatesTN, the Connection command runs.
            var changed = _routes != null || State != NavigationTreeNodes.Connection;
            _routes = null;
            if (changed)
                _nodeCommands[NavigationTreeNodes.Connection].Execute(null);
        }

        /// <inheritdoc />
        public override void InitializeConnection(IConnection connection)
        {
            if (connection == null)
                return;

            _connection = connection;
            // The stored int is cast directly. A value that matches none of the cases leaves
            // `nodeAdapters` empty, giving an empty tree.
            var groupModePath = _settingsService.GetSetting<int>("tax:TreeGroupMode");
            var groupMode = (TreeGroupMode)groupModePath;
            ICollection<RouteNodeAdapter> nodeAdapters = new List<RouteNodeAdapter>();
            switch (groupMode)
            {
                case TreeGroupMode.ByRegion:
                    {
                        ICollection<(string regionName, ITaxRoute second)> joinedList = new List<(string regionName, ITaxRoute second)>();

                        foreach (var route in _connection.Routes)
                        {
                            // Regions are keyed by the first two characters of TaxCode, so each
                            // route needs a code at least two characters long. A code with no
                            // matching region gets its own node named after the full code.
                            var region = _regionsDictionary.Childs.FirstOrDefault(x => x.Key == route.TaxCode.Substring(0, 2));
                            var regionName = region?.Label ?? $"ИФНС {route.TaxCode}";
                            joinedList.Add((regionName, route));
                        }

                        // Grouping is by display name, so routes from regions that share a label
                        // end up in one node.
                        nodeAdapters.AddRange(joinedList.GroupBy(r => r.regionName)
                            .Select(g => new RouteNodeAdapter(g.Select(gr => gr.second).ToArray(), g.Key)));
                        break;
                    }
                case TreeGroupMode.ByRoutes:
                    foreach (var route in _connection.Routes)
                    {
                        // One node per route. The label shows the comment, or KppString when the
                        // comment is null or empty.
                        nodeAdapters.Add(new RouteNodeAdapter(new[] {route},
                            $"ИФНС {route.TaxCode} ({(route.Comment.IsNullEmpty() ? route.KppString : route.Comment)})"));
                    }
                    break;
                case TreeGroupMode.ByIfns:
                    nodeAdapters.AddRange(_connection.Routes.GroupBy(r => r.TaxCode)
                        .Select(g => new RouteNodeAdapter(g, $"ИФНС {g.Key}")));
                    break;
            }

            // Sorted descending by name with the default string comparer.
            RouteNodes = nodeAdapters.OrderByDescending(x => x.Name);

            SetupCounters();
            RaisePropertyChanged(() => IsRepresentative);

        }

        /// <inheritdoc />
        protected override void DecrementCounter(CounterType counter)
        {
            // With a node selected only its routes are touched, otherwise all nodes are. Each
            // route's counter is read for that route alone, and DecrementCounter is called that
            // many times, so a value of 3 gives three calls.
            IEnumerable<RouteNodeAdapter> collection = _selectedRouteNode.IsNotNull() ? new List<RouteNodeAdapter>() { _selectedRouteNode } : RouteNodes;
            foreach (var routeNode in collection)
            {
                foreach (var route in routeNode.With(x => x.GetAdaptedItem()))
                {
                    var counterValue = _reportingStatistic.GetCounter(_connection.Company, new List<ITaxRoute> { route }, counter);
                    for (int i = 0; i < counterValue; i++)
                    {
                        _reportingStatistic.DecrementCounter(_connection.Company, route, counter);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void Setup()
        {
            var company = _connection.Company;
            long attentionDocumentsCount = 0;

            foreach (var routeNode in RouteNodes)
            {
                var routes = routeNode.With(x => x.GetAdaptedItem());
                // The node's Count object serves as the lock, so the fill runs exclusively with
                // any other code that locks the same object.
                lock (routeNode.Count)
                {
                    Func<CounterType, long> socket = x => _reportingStatistic.GetCounter(company, routes, x);
                    routeNode.Count[NavigationTreeNodes.Clean] = socket(CounterType.Clean);
                    routeNode.Count[NavigationTreeNodes.SentSert] = socket(CounterType.Initial);
                    routeNode.Count[NavigationTreeNodes.SignedSert] = socket(CounterType.Signed);
                    routeNode.Count[NavigationTreeNodes.SignedSert2] = socket(CounterType.Signed2);
                    routeNode.Count[NavigationTreeNodes.SuccessException] = socket(CounterType.Success);
                    routeNode.Count[NavigationTreeNodes.EmptyRecipientException] = socket(CounterType.EmptyRecipient);
                    // Not-sent documents and those written to TO are shown as one number.
                    routeNode.Count[NavigationTreeNodes.NotSentTN] = socket(CounterType.NotSend) + socket(CounterType.NotSentWrote); // Количество неотправленных ТН + записанные на ТО.
                    routeNode.Count[NavigationTreeNodes.UnknownTN] = socket(CounterType.Unknown);
                    routeNode.Count[NavigationTreeNodes.WrittenTOTN] = socket(CounterType.Written);
                    routeNode.Count[NavigationTreeNodes.SuccessTN] = socket(CounterType.Ready);
                    routeNode.Count[NavigationTreeNodes.NotProcessedTN] = socket(CounterType.WaitingForProcessing);
                    routeNode.Count[NavigationTreeNodes.Export] = socket(CounterType.Exported);
                    // Aggregates are computed after the leaf counters above, so they sum this
                    // pass's values. Count entries not assigned in this pass keep whatever they
                    // held before.
                    routeNode.Count[NavigationTreeNodes.SertificatesTN] =
                        routeNode.Count
                            .Where(x => NavigationTreeNodes.SertificatesTN.ContainsExcludeSelf(x.Key))
                            .Sum(x => x.Value);
                    routeNode.Count[NavigationTreeNodes.SigningSertificatesTN] =
                        routeNode.Count
                            .Where(x => (NavigationTreeNodes.SigningSertificatesTN).ContainsExcludeSelf(x.Key))
                            .Sum(x => x.Value);
                    const NavigationTreeNodes otherNodes =
                        NavigationTreeNodes.Clean | NavigationTreeNodes.WrittenTOTN |
                        NavigationTreeNodes.SuccessTN | NavigationTreeNodes.SentTN |
                        NavigationTreeNodes.ArchiveTN | NavigationTreeNodes.NotProcessedTN;
                    // Computed last because it adds both certificate aggregates to the other
                    // listed nodes.
                    routeNode.Count[NavigationTreeNodes.Connection] = routeNode.Count[NavigationTreeNodes.SertificatesTN] +
                                                                         routeNode.Count[NavigationTreeNodes.SigningSertificatesTN] +
                                                                         routeNode.Count
                                                                             .Where(x => otherNodes.ContainsExcludeSelf(x.Key))
                                                                             .Sum(x => x.Value);

                    // The per-node Connection totals add up to the attention count.
                    attentionDocumentsCount += routeNode.Count[NavigationTreeNodes.Connection];
                }
            }

            // Passing null routes asks for the company-wide error count, which is then added to
            // the attention total.
            ErrorsCount = _reportingStatistic.GetCounter(company, null, CounterType.ErrorMessagesCount);
            AttentionDocumentsCount = attentionDocumentsCount + ErrorsCount;

            NotProcessedCount = _reportingStatistic.GetCounter(company, null, CounterType.UnprocessedMessagesCount);

            RaisePropertyChanged(() => ErrorsCount);
            RaisePropertyChanged(() => NotProcessedCount);

        }

        protected override bool IsNeedExtendedInfo => _selectedRouteNode == null;

        private void ClearSellectedRoute()
        {
            // Needs `_routeNodes`, so it works only after RouteNodes has been assigned.
            _routeNodes.Foreach(t => t.IsSelected = false);
        }
        #endregion
    }
}
