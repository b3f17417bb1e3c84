/*
 * Base of the view models for one connection's node in the tax navigation tree. Node commands fill
 * the reporting content panel with the connection's documents, drafts, ready-to-send documents or
 * unprocessed messages, and ShowErrors does the same for errors. These lists are limited to the
 * chosen routes when there are any, and the matching filter events are published. Subclasses set
 * _connection and _routes in InitializeConnection and supply Setup, which computes the counters;
 * SetupCounters runs Setup and raises CountChanged. Counters are recomputed on three events,
 * always on the UI thread, and Dispose removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using IConnection = LANBEREL.Tax.DAL.Entities.IConnection;
using ITaxRoute = LANBEREL.Tax.DAL.Entities.ITaxRoute;
using CounterType = LANBEREL.Tax.Repository.Enums.CounterType;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Base of the tax navigation tree of one connection: node commands show the documents of the
    /// connection (or of the chosen routes), its drafts and ready-to-send documents, the errors and
    /// the not processed messages.
    /// </summary>
    public abstract class BaseTreeViewModel : WithCommandsViewModel, ICompanyConnectionInfo
    {
        protected readonly ITaxDalFacade _dalFacade;
        protected readonly IEventAggregator _eventAggregatorBase;
        protected readonly IRegionManager _regionManager;
        protected readonly ITaxUoWService _uowService;
        protected readonly IApplicationState _appState;
        protected readonly IIonOnlineInfoService _ionInfoService;
        protected readonly IErrorsHandlerService _errorsHandlerService;
        protected readonly ITaxReportingStatisticRepository _reportingStatistic;
        protected readonly IErrorListViewFactory _errorsViewFactory;
        protected readonly INotProcessedListViewFactory _notProcessedListFactory;
        /// <summary>
        /// Loaded once by name in the constructor; nothing in this class reads it afterwards.
        /// </summary>
        protected readonly IXmlDictionary _regionsDictionary;

        /// <summary>
        /// Set by subclasses. While it is null, counter setup does nothing, and the show commands
        /// dereference it.
        /// </summary>
        protected IConnection _connection;
        /// <summary>
        /// Null means no route restriction: the queries then get null ByTaxRoutesIdentifiers.
        /// </summary>
        protected IEnumerable<ITaxRoute> _routes;
        /// <summary>
        /// True only while SetSelected is publishing CleanTreeSelectionEvent.
        /// </summary>
        protected bool _isPublishingClear;
        protected ICommandCollection<NavigationTreeNodes> _nodeCommands = new CommandCollection<NavigationTreeNodes>();

        private long _attentionDocumentsCount;
        private NavigationTreeNodes _state;

        protected BaseTreeViewModel(ITaxDalFacade dalFacade,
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
            INotProcessedListViewFactory notProcessedListFactory)
        {
            _dalFacade = dalFacade;
            _eventAggregatorBase = eventAggregator;
            _regionManager = regionManager;
            _uowService = uowService;
            _appState = appState;
            _ionInfoService = ionInfoService;
            _errorsHandlerService = errorsHandlerService;
            _reportingStatistic = reportingStatistic;
            _errorsViewFactory = viewFactory;
            _notProcessedListFactory = notProcessedListFactory;
            _regionsDictionary = dictionariesService.GetDictionaryByName("RegionCode.xml");

            // Each tree node gets the command that shows its content; ShowErrors and SetViewed go
            // into the inherited command collection instead.
            _nodeCommands[NavigationTreeNodes.Connection] = new DelegateCommand(ShowDocuments);
            _nodeCommands[NavigationTreeNodes.NotProcessedTN] = new DelegateCommand(ShowNotProcessed);
            _nodeCommands[NavigationTreeNodes.DirtyDocuments] = new DelegateCommand(ShowDirtyDocuments);
            _nodeCommands[NavigationTreeNodes.ReadyToSend] = new DelegateCommand(ShowReadyToSend);
            _commands["ShowErrors"] = new DelegateCommand(ShowErrors);
            // SetViewed with a counter type decrements that counter in the subclass and then
            // recomputes all counters; a null argument does nothing.
            _commands["SetViewed"] = new DelegateCommand<CounterType?>(c => { if (c.HasValue) { DecrementCounter(c.Value); SetupCounters(); } });
            // All three handlers run on the UI thread because they raise property changes; Dispose
            // must remove each of these subscriptions.
            _eventAggregatorBase.GetEvent<RecalcTreeCounters>().Subscribe(OnRecalcCounters, ThreadOption.UIThread);
            _eventAggregatorBase.GetEvent<TaxTreeNodeSelectionEvent>().Subscribe(OnNodeChanged, ThreadOption.UIThread);
            _eventAggregatorBase.GetEvent<TreesCountersRecalsEvent>().Subscribe(OnTreesCountersRecals, ThreadOption.UIThread);
        }

        public ICompany Company => _connection?.Company;

        public ModuleType ModuleType => ModuleType.Tax;

        public ICommandCollection<NavigationTreeNodes> NodeCommands => _nodeCommands;

        /// <summary>
        /// True only when the connection has a company whose RepresentativeMode is Representative.
        /// </summary>
        public bool IsRepresentative =>
            _connection?.Company != null && _connection.Company.RepresentativeMode == RepresentativeModeEnum.Representative;

        public long AttentionDocumentsCount
        {
            get { return _attentionDocumentsCount; }
            protected set
            {
                _attentionDocumentsCount = value;
                RaisePropertyChanged(() => AttentionDocumentsCount);
            }
        }

        public NavigationTreeNodes State
        {
            get { return _state; }
            protected set
            {
                _state = value;
                RaisePropertyChanged(() => State);
            }
        }

        /// <summary>
        /// Raised after every completed counter setup; Dispose drops all listeners.
        /// </summary>
        public event EventHandler CountChanged;

        /// <summary>
        /// Undoes the event subscriptions and drops the CountChanged listeners.
        /// </summary>
        public virtual void Dispose()
        {
            _eventAggregatorBase.GetEvent<RecalcTreeCounters>().Unsubscribe(OnRecalcCounters);
            _eventAggregatorBase.GetEvent<TaxTreeNodeSelectionEvent>().Unsubscribe(OnNodeChanged);
            _eventAggregatorBase.GetEvent<TreesCountersRecalsEvent>().Unsubscribe(OnTreesCountersRecals);
            CountChanged = null;
        }

        public abstract void InitializeConnection(IConnection connection);

        protected abstract void Setup();

        protected abstract void DecrementCounter(CounterType counter);

        protected abstract bool IsNeedExtendedInfo { get; }

        protected void SetupCounters()
        {
            // Without a connection, nothing is computed and CountChanged is not raised.
            if (_connection == null)
                return;
            Setup();
            CountChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Empties the content panel so views of the previous node are not left shown.
        /// </summary>
        protected void ClearVisualForm()
        {
            // Indexing a missing region would throw, so its existence is checked first. The views
            // are copied with ToList because removing them changes the collection being
            // enumerated.
            if (_regionManager.Regions.ContainsRegionWithName(RegionsNames.REPORTING_CONTENT_PANEL_REGION))
            {
                var region = _regionManager.Regions[RegionsNames.REPORTING_CONTENT_PANEL_REGION];
                foreach (var view in region.Views.ToList())
                    region.Remove(view);
            }
        }

        private void OnRecalcCounters(IConnection connection)
        {
            // Only a recalculation for this connection's Identifier triggers a setup; a null
            // argument is ignored.
            if (_connection != null && connection != null && connection.Identifier == _connection.Identifier)
                SetupCounters();
        }

        private void OnTreesCountersRecals(TreesCountersRecalsEvent arg)
        {
            // Every such event triggers a recomputation, whichever connection it concerns.
            SetupCounters();
        }

        /// <summary>
        /// A list that changed documents of this connection (drafts sent, documents viewed) has the
        /// counters read again.
        /// </summary>
        private void OnNodeChanged(TaxTreeNodeSelectionArg arg)
        {
            // Compares the payload's CompanyIdentifier with the connection Identifier; a match
            // recomputes the counters.
            if (_connection != null && arg.CompanyIdentifier == _connection.Identifier)
                SetupCounters();
        }

        protected string GetNavigationPath()
        {
            // Null when there is no connection or the connection has no company.
            return _connection?.Company?.TitleWithComment;
        }

        private void ShowDocuments()
        {
            // State is set first, so TaxTreeViewStateChanged carries the new node.
            State = NavigationTreeNodes.Connection;
            // Limits the list to this connection and, when routes are chosen, to their
            // identifiers.
            var query = new TaxDocumentQueryParam
            {
                RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() },
                ByTaxRoutesIdentifiers = _routes?.Select(r => r.Identifier).ToArray()
            };
            // The list view and its filter view are requested before the filter is published, and
            // the selection is updated last.
            _regionManager.RequestNavigate(RegionsNames.REPORTING_CONTENT_PANEL_REGION, ViewNames.TaxDocumentsListView);
            _regionManager.RequestNavigate(TaxRegionsNames.TAX_DOCUMENTS_FILTER_REGION, ViewNames.DocumentsListFilterView);
            _eventAggregatorBase.GetEvent<TaxTreeViewStateChanged>().Publish(State);
            _eventAggregatorBase.GetEvent<NavigationTreeChangedFilter>()
                .Publish(new TaxFilterChangedEventArg(query, _connection, _routes, GetNavigationPath(), IsNeedExtendedInfo));
            SetSelected();
        }

        /// <summary>
        /// The drafts of the connection (or of the chosen routes), handed to the drafts list
        /// through its filter.
        /// </summary>
        private void ShowDirtyDocuments()
        {
            State = NavigationTreeNodes.DirtyDocuments;
            // IsDirty restricts the list to drafts; the connection and route limits are the same
            // as for the documents list.
            var query = new TaxDocumentQueryParam
            {
                IsDirty = true,
                RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() },
                ByTaxRoutesIdentifiers = _routes?.Select(r => r.Identifier).ToArray()
            };
            _regionManager.RequestNavigate(RegionsNames.REPORTING_CONTENT_PANEL_REGION, ViewNames.TaxDirtyDocumentsView);
            _regionManager.RequestNavigate(TaxRegionsNames.TAX_DIRTY_DOCUMENTS_FILTER_REGION, ViewNames.DirtyDocumentsListFilterView);
            _eventAggregatorBase.GetEvent<TaxTreeViewStateChanged>().Publish(State);
            _eventAggregatorBase.GetEvent<TaxDirtyTreeFilterChangedEvent>().Publish(new TaxDirtyFilterChangedArg(_connection, query));
            SetSelected();
        }

        /// <summary>
        /// The documents ready to send, as their counter counts them, handed to their list through
        /// its filter.
        /// </summary>
        private void ShowReadyToSend()
        {
            State = NavigationTreeNodes.ReadyToSend;
            // Excludes XML queries, accepted letters and requirements, and asks only for documents
            // ready to send within this connection and its routes.
            var query = new TaxDocumentQueryParam
            {
                IsXmlQuery = false,
                IsAcceptedLetter = false,
                IsRequirement = false,
                IsReadyToSend = true,
                RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() },
                ByTaxRoutesIdentifiers = _routes?.Select(r => r.Identifier).ToArray()
            };
            _regionManager.RequestNavigate(RegionsNames.REPORTING_CONTENT_PANEL_REGION, ViewNames.ReadyToSendDocumentsView);
            _regionManager.RequestNavigate(TaxRegionsNames.TAX_READYTOSEND_DOCUMENTS_FILTER_REGION, ViewNames.ReadyToSendDocumentsFilterView);
            _eventAggregatorBase.GetEvent<TaxTreeViewStateChanged>().Publish(State);
            _eventAggregatorBase.GetEvent<ReadyToSendDocumentsTreeFilterChangedEvent>().Publish(new ReadyToSendDocumentsFilterChangedArg(_connection, query));
            SetSelected();
        }

        private void ShowErrors()
        {
            // Unlike the node commands, this one leaves State unchanged, since errors have no
            // entry among the tree nodes.
            var view = _errorsViewFactory.GetErrorsView(_connection.Company, new[] { _connection.Identifier.ToString() }, ModuleType.Tax, GetNavigationPath());
            _regionManager.NavigateExistView(RegionsNames.REPORTING_CONTENT_PANEL_REGION, view);
            SetSelected();
        }

        private void ShowNotProcessed()
        {
            // State is set before the view is shown, but no TaxTreeViewStateChanged is published
            // for this node.
            State = NavigationTreeNodes.NotProcessedTN;
            var view = _notProcessedListFactory.GetNotProcessedView(_connection.Company, new[] { _connection.Identifier.ToString() }, ModuleType.Tax, GetNavigationPath());
            _regionManager.NavigateExistView(RegionsNames.REPORTING_CONTENT_PANEL_REGION, view);
            SetSelected();
        }

        private void SetSelected()
        {
            // The flag lets this tree ignore its own clear; the trees of other companies drop
            // their selection.
            _isPublishingClear = true;
            // The finally block resets the flag even when a subscriber throws, so later clears
            // published by other trees are not mistaken for this one.
            try
            {
                _eventAggregatorBase.GetEvent<CleanTreeSelectionEvent>().Publish(ModuleType.Tax);
            }
            finally
            {
                _isPublishingClear = false;
            }
            // After the clear, the connection's company is published as the selected company.
            _eventAggregatorBase.GetEvent<SelectedCompanyChangedEvent>().Publish(_connection.Company);
        }
    }
}
