/*
 * Loads document exchanges for the current filter on a background task, wraps each in an exchange
 * adapter holding per-document adapters, and exposes them newest first to the bound list. Filter,
 * document-change and mail-exchange events from the event aggregator all end in
 * UpdateDocumentsPerPage, which reuses the last stored query and cancels any load still running.
 * Row commands toggle a details region under the list, highlight rows, flip viewed flags and open
 * documents. Opening routes a document by its exchange to a dirty, invitation, invoice or message
 * view, or hands it to an external program. Viewed-flag changes are saved in forced-transaction
 * unit-of-work scopes and mirrored into the not-viewed counter of the reporting statistic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.EDO.LogicLayer.Utility;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.Edo.FormInfrastructure.Formservice.Facade;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Module.Enums;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views.EdoReportingManagementViewEnums;
using LANBEREL.Edo.Module.Views.EdoReportingManagementViewEvents;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LogCategory = Microsoft.Practices.Prism.Logging.Category;
using RepositoryConstants = LANBEREL.Edo.Repository.Constants;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// The region navigation members below keep one instance alive and reuse it for every request.
    /// Loaded adapters, the stored query and the selection therefore survive leaving and
    /// re-entering the view.
    /// </summary>
    public class EdoExchangesListViewModel
        : WithCommandsViewModel,
          IEdoExchangesListViewModel
    {
        #region fields

        private readonly ILoggerFacade _logger;
        private readonly IFormSchemasFacade _schemasFacade;
        private readonly IHostContentFactory _hostFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;

        private bool _isBusy;
        /// <summary>
        /// The tree node currently chosen. Here it only drives the FromOrWhom header label.
        /// </summary>
        private NavigationTreeNodes _state;

        /// <summary>
        /// A flat list of every document adapter on the loaded page. It is rebuilt on each load and
        /// published with DocumentsListReceivedEvent.
        /// </summary>
        private List<IDocumentAdapter> _documentAdapters;
        private readonly IStatusDetector _statusDetector;
        private readonly IEdoDalFacade _dalfacade;
        private readonly IEdoUoWService _uowService;
        private readonly IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Source of the token for the running load. A new load cancels it before creating its own,
        /// so only the newest load's continuation updates the list.
        /// </summary>
        private CancellationTokenSource _cancelToken;
        /// <summary>
        /// The load task and its continuation assign this field directly, bypassing the setter, and
        /// then raise SelectedExchange themselves.
        /// </summary>
        private IExchangeAdapter _selectedExchange;
        /// <summary>
        /// Starts at 1. Changing it through the property triggers a reload without a recount.
        /// </summary>
        private int _currentPageNumber;
        /// <summary>
        /// Holds the documents outside the loaded exchanges' first transactions plus the number of
        /// loaded exchanges; see UpdateDocumentsPerPage.
        /// </summary>
        private int _totalItemsCount;
        private int _itemsPerPage;

        /// <summary>
        /// Null until a filter carrying a documents query arrives or the first reload builds the
        /// default query. Every reload reads its fields.
        /// </summary>
        private EdoDocumentQueryParam? _lastQuery;
        private readonly IEdoReportingStatisticRepository _reportingStatistic;
        private readonly IApplicationSettingsService _settings;

        private NavigationPathInfo _navigationPathInfo;
        /// <summary>
        /// Set from each filter. Together with IsShowCompany it decides CanShowCompany.
        /// </summary>
        private bool _isAllCompanies = false;

        private bool _isShowSettings;

        /// <summary>
        /// Unordered backing list. The ExchangeAdapters getter sorts it on every read.
        /// </summary>
        private List<IExchangeAdapter> _exchangeAdapters;

        #endregion fields

        #region ctor

        /// <summary>
        /// Stores the services, starts with an empty document list, page 1 and the AllNodes state,
        /// then registers the row commands and subscribes to the aggregator events.
        /// </summary>
        public EdoExchangesListViewModel(IEventAggregator eventAggregator, IRegionManager regionManager,
                                         IStatusDetector statusDetector,
                                         IEdoDalFacade dalfacade, IEdoUoWService uowService,
                                         IErrorsHandlerService errorsHandlerService, IEdoReportingStatisticRepository reportingStatistic,
                                         IHostContentFactory hostFactory,
                                         IFormSchemasFacade schemasFacade, IApplicationSettingsService settings,
                                         ILoggerFacade logger)
        {
            _logger = logger;
            _schemasFacade = schemasFacade;
            _hostFactory = hostFactory;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _statusDetector = statusDetector;
            _dalfacade = dalfacade;
            _uowService = uowService;
            _errorsHandlerService = errorsHandlerService;
            _reportingStatistic = reportingStatistic;
            _settings = settings;

            _documentAdapters = new List<IDocumentAdapter>();
            _currentPageNumber = 1;
            // Assigned through the property so that the State and FromOrWhom change notifications
            // are raised.
            State = NavigationTreeNodes.AllNodes;

            // The request that ShowModalView and OpenInvite raise with a newly created host
            // window.
            DialogRequest = new CanCloseUserDialogRequestt();

            ConfigureCommands();

            SubscribeEvents();

            _logger.Log("EdoExchangesListViewModel загружена", LogCategory.Debug, Priority.Low);
        }

        #endregion ctor

        #region navigation realization

        /// <summary>
        /// Returning true keeps this instance in the region after navigating away, so the loaded
        /// page is not rebuilt.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        /// <summary>
        /// Never blocks leaving: the callback is invoked at once with true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext,
                                             Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// True for every context, so each navigation to this view reuses this instance instead of
        /// creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Publishing None deselects the page part, such as the settings button shown in
        /// all-companies mode, while this view is away.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _eventAggregator.GetEvent<SelectEdoPagePartEvent>().Publish(EdoPagePartsNames.None);
        }

        /// <summary>
        /// Re-runs the details toggle for the remembered exchange, which resets every row and
        /// removes the details region before acting on this row, then clears the row's details
        /// flag. The notifications refresh bindings that may have gone stale while the kept-alive
        /// view was hidden.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (SelectedExchange.IsNotNull())
            {
                HandleChangeDetailsVisibility(SelectedExchange);
                SelectedExchange.IsDetailsVisible = false;
            }
            RaisePropertyChanged(() => ExchangeAdapters);
            RaisePropertyChanged(() => SelectedExchange);
            RaisePropertyChanged(() => CanShowCompany);
            RaisePropertyChanged(() => IsShowContractor);
            RaisePropertyChanged(() => IsShowDate);
            RaisePropertyChanged(() => IsShowName);
            RaisePropertyChanged(() => IsShowState);
        }

        #endregion navigation realization

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        #region properties

        #region for datacontext

        /// <summary>
        /// True from the start of a load until its non-cancelled continuation finishes.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Returns null before the first load; otherwise it returns a new sequence ordered by
        /// CreationDate descending, re-sorted on each read. The setter copies the value into a new
        /// list.
        /// </summary>
        public IEnumerable<IExchangeAdapter> ExchangeAdapters
        {
            get
            {
                return _exchangeAdapters == null
                           ? null
                           : _exchangeAdapters.OrderByDescending(e => e.CreationDate);
            }
            set
            {
                _exchangeAdapters = value.ToList();
                RaisePropertyChanged(() => ExchangeAdapters);
            }
        }

        /// <summary>
        /// Only a real change reloads the page. That reload keeps TotalItemsCount and does not
        /// select a first exchange.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                if (_currentPageNumber != value)
                {
                    _currentPageNumber = value;
                    UpdateDocumentsPerPage(false, false);
                }
            }
        }

        /// <summary>
        /// UpdateDocumentsPerPage sets this from its background task during a recount, and the
        /// continuation raises it again.
        /// </summary>
        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            set
            {
                _totalItemsCount = value;
                RaisePropertyChanged(() => TotalItemsCount);
            }
        }

        public int ItemsPerPage
        {
            get { return _itemsPerPage; }
            set
            {
                _itemsPerPage = value;
                RaisePropertyChanged(() => ItemsPerPage);
            }
        }


        /// <summary>
        /// Changed only by the tree-state event. It also notifies FromOrWhom, because that label is
        /// computed from State.
        /// </summary>
        public NavigationTreeNodes State
        {
            get { return _state; }
            private set
            {
                _state = value;
                RaisePropertyChanged(() => State);
                RaisePropertyChanged(() => FromOrWhom);
            }
        }

        /// <summary>
        /// Header text for the counterparty column. Incoming and not-processed nodes show the
        /// sender label ("from whom"), outgoing, processing and dirty nodes show the recipient
        /// label ("to whom"), and any other node shows both.
        /// </summary>
        public string FromOrWhom
        {
            get
            {
                switch (State)
                {
                    case NavigationTreeNodes.IncomingNode:
                    case NavigationTreeNodes.NotProcessedNote: return "От кого";
                    case NavigationTreeNodes.OutgoingNode:
                    case NavigationTreeNodes.ProcessingNode:
                    case NavigationTreeNodes.DirtyNode: return "Кому";
                    
                    default:
                        return "От кого/Кому";
                }
            }
            private set{ RaisePropertyChanged(() => State);}
        }

        /// <summary>
        /// The reference comparison skips notification when the same adapter is assigned again.
        /// </summary>
        public IExchangeAdapter SelectedExchange
        {
            get { return _selectedExchange; }
            set
            {
                if (ReferenceEquals(_selectedExchange, value))
                    return;
                _selectedExchange = value;
                RaisePropertyChanged(() => SelectedExchange);
            }
        }

        public NavigationPathInfo NavigationPathInfo
        {
            get { return _navigationPathInfo; }
            private set
            {
                _navigationPathInfo = value;
                RaisePropertyChanged(() => NavigationPathInfo);
            }
        }

        /// <summary>
        /// True only in all-companies mode when the user setting also allows the company column. It
        /// has no backing field, so the members it depends on raise it.
        /// </summary>
        public bool CanShowCompany
        {
            get { return _isAllCompanies && IsShowCompany; }
        }

        #region Settings

        /// <summary>
        /// Column visibility is read from the application settings service on every get and saved
        /// through it on every set. The view model keeps no copy of these values.
        /// </summary>
        public bool IsShowCompany
        {
            get { return _settings.GetSetting<bool>("UI:DocumentsPage.IsShowCompanyInList"); }
            set
            {
                _settings.SaveSetting("UI:DocumentsPage.IsShowCompanyInList", value);
                RaisePropertyChanged(() => IsShowCompany);
                // CanShowCompany depends on this setting, so its binding is refreshed too.
                RaisePropertyChanged(() => CanShowCompany);
            }
        }

        public bool IsShowContractor
        {
            get { return _settings.GetSetting<bool>("UI:DocumentsPage.IsShowContractorInList"); }
            set
            {
                _settings.SaveSetting("UI:DocumentsPage.IsShowContractorInList", value);
                RaisePropertyChanged(() => IsShowContractor);
            }
        }

        public bool IsShowName
        {
            get { return _settings.GetSetting<bool>("UI:DocumentsPage.IsShowNameInList"); }
            set
            {
                _settings.SaveSetting("UI:DocumentsPage.IsShowNameInList", value);
                RaisePropertyChanged(() => IsShowName);
            }
        }

        public bool IsShowDate
        {
            get { return _settings.GetSetting<bool>("UI:DocumentsPage.IsShowDateInList"); }
            set
            {
                _settings.SaveSetting("UI:DocumentsPage.IsShowDateInList", value);
                RaisePropertyChanged(() => IsShowDate);
            }
        }

        public bool IsShowState
        {
            get { return _settings.GetSetting<bool>("UI:DocumentsPage.IsShowStateInList"); }
            set
            {
                _settings.SaveSetting("UI:DocumentsPage.IsShowStateInList", value);
                RaisePropertyChanged(() => IsShowState);
            }
        }

        /// <summary>
        /// Kept only in memory, unlike the column settings above.
        /// </summary>
        public bool IsShowSettings
        {
            get { return _isShowSettings; }
            set
            {
                _isShowSettings = value;
                RaisePropertyChanged(() => IsShowSettings);
            }
        }

        #endregion Settings

        #endregion for datacontext

        #endregion properties

        #region helpers

        /// <summary>
        /// Resets the selection, highlight and details flags of every loaded exchange. When the
        /// details region exists, it is emptied and removed so the next RequestNavigate creates it
        /// afresh. Before the first load nothing happens, including the region removal.
        /// </summary>
        private void HideDetails()
        {
            if (_exchangeAdapters.IsNotNull())
            {
                foreach (IExchangeAdapter exchange in _exchangeAdapters)
                {
                    exchange.IsSelected = false;
                    exchange.IsHighLighted = false;
                    exchange.IsDetailsVisible = false;
                }
                const string scrollRegionName = "edo:ExchangeDetailsRegion";
                if (_regionManager.Regions.ContainsRegionWithName(scrollRegionName))
                {
                    _regionManager.ClearRegionSafely(scrollRegionName);
                    _regionManager.Regions.Remove(scrollRegionName);
                }
            }
        }

        /// <summary>
        /// Toggles the details under a row. The old flag is read before HideDetails resets every
        /// row, so clicking an open row closes it while clicking another row opens that one.
        /// Example: with row A open, clicking A reads old=true, hides everything and sets A to
        /// false, so nothing is navigated.
        /// </summary>
        private void HandleChangeDetailsVisibility(IExchangeAdapter adapter)
        {
            bool oldVisible = adapter.IsDetailsVisible;
            HideDetails();
            adapter.IsSelected = true;
            adapter.IsDetailsVisible = !oldVisible;
            if (adapter.IsDetailsVisible)
            {
                // An exchange whose only document has Dirty status gets the dirty details view,
                // whose view model receives the document directly. Any other exchange opens the
                // exchange details view, which receives the main document through
                // EdoDocumentSelectedEvent.
                if (adapter.Documents.Count == 1)
                {
                    if (adapter.Documents.All(d => d.Status == EdoStatementStatus.Dirty))
                    {
                        _regionManager.RequestNavigate("edo:ExchangeDetailsRegion", Constants.ViewNames.EdoDirtyDetailsView);
                        // Single() expects exactly one active view in the region after the
                        // navigation request.
                        var view = _regionManager.Regions["edo:ExchangeDetailsRegion"].ActiveViews.Single();
                        var viewModel = ((IView<IEdoDirtyDetailsViewModel>) view).ViewModel;
                        viewModel.SetDocument(adapter.MainDocument);
                        // Returning here skips the exchange details navigation below.
                        return;
                    }
                }              
                _regionManager.RequestNavigate("edo:ExchangeDetailsRegion", Constants.ViewNames.EdoExchangeDetailsView);
                _eventAggregator.GetEvent<EdoDocumentSelectedEvent>().Publish(adapter.MainDocument);
            }
        }

        #endregion helpers

        #region commands

        /// <summary>
        /// Registers the list-row commands by key. The per-document view and open commands are not
        /// here; they are built for each adapter in MapDocumentToAdapter and MapAttachToAdapter.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands = new CommandCollection();

            _commands["HighLightDoc"] = new DelegateCommand<IDocumentAdapter>(HandleHighLightDoc);
            _commands["UnHighLightDoc"] = new DelegateCommand<IDocumentAdapter>(HandleUnHighLightDoc);
            // Clears the flag so the very next UnHighLightDoc keeps its document highlighted; see
            // HandleUnHighLightDoc.
            _commands["UnUnHighLightDoc"] = new DelegateCommand(() => { _canUnHighLightDoc = false; });

            _commands["HighLightExchange"] = new DelegateCommand<IExchangeAdapter>(HandleHighLightExchange);
            _commands["UnHighLightExchange"] = new DelegateCommand<IExchangeAdapter>(HandleUnHighLightExchange);
            _commands["OpenExchange"] = new DelegateCommand<IExchangeAdapter>(HandleOpenExchange);
            _commands["ChangeDetailsVisibility"] = new DelegateCommand<IExchangeAdapter>(HandleChangeDetailsVisibility);
        }

        /// <summary>
        /// Through this command at most one exchange is highlighted at a time. The previous one is
        /// cleared before the new one is marked and remembered.
        /// </summary>
        private void HandleHighLightExchange(IExchangeAdapter exchangeAdapter)
        {
            if (_lastHighLightedExchange.IsNotNull())
            {
                _lastHighLightedExchange.IsHighLighted = false;
            }
            _lastHighLightedExchange = exchangeAdapter;
            exchangeAdapter.IsHighLighted = true;
        }

        /// <summary>
        /// Clears only the given row. It stays remembered in _lastHighLightedExchange until the
        /// next highlight clears it again.
        /// </summary>
        private void HandleUnHighLightExchange(IExchangeAdapter exchangeAdapter)
        {
            exchangeAdapter.IsHighLighted = false;
        }

        private IDocumentAdapter _lastHighLightedDoc;
        private IExchangeAdapter _lastHighLightedExchange;

        /// <summary>
        /// Same single-highlight pattern as for exchanges, applied to document rows.
        /// </summary>
        private void HandleHighLightDoc(IDocumentAdapter documentAdapter)
        {
            if (_lastHighLightedDoc.IsNotNull())
            {
                _lastHighLightedDoc.IsHighLighted = false;
            }
            _lastHighLightedDoc = documentAdapter;
            documentAdapter.IsHighLighted = true;
        }

        /// <summary>
        /// Starts false, so the first UnHighLightDoc after construction, or after UnUnHighLightDoc,
        /// leaves the document highlighted.
        /// </summary>
        private bool _canUnHighLightDoc;

        /// <summary>
        /// Example: UnUnHighLightDoc sets the flag to false. The next call sets IsHighLighted to
        /// true and the flag to true, and every following call sets IsHighLighted to false.
        /// </summary>
        private void HandleUnHighLightDoc(IDocumentAdapter documentAdapter)
        {
            documentAdapter.IsHighLighted = !_canUnHighLightDoc;
            _canUnHighLightDoc = true;
        }

        /// <summary>
        /// Reloads the document with its content in a read-only scope. XML for which the form
        /// schemas yield a form with a resource opens in the internal form view. Anything else,
        /// including XML without a known form, is written out and opened externally.
        /// </summary>
        private void HandleOpenDocument(DocumentAdapter adapter)
        {
            HideDetails();
            IDocument doc = adapter.AdaptedDocument;
            IContentEntity entity;
            using (_uowService.GetReadonlyScope())
            {
                doc = _dalfacade.Repositories.DocumentRepository.Reload(doc,
                                                                        _dalfacade.Includes.DocumentIncludesSet.IncludeContent);
                entity = doc;
                // Rewinds the stream so that IsXml and DetectForm read it from the start.
                entity.Content.Position = 0;
                if (entity.Content.IsXml())
                {
                    IFormInfo formInfo = _schemasFacade.DetectForm(entity.Content);
                    if (formInfo.IsNotNull() && !formInfo.FormResource.IsNullEmpty())
                    {
                        OpenInternal(doc);
                        return;
                    }

                }
                // Runs inside the scope, so the content is copied while the read-only scope is
                // still open.
                OpenDocumentExternal(doc.OriginalName, entity.Content);
            }
        }

        /// <summary>
        /// Rewinds the attachment stream inside a read-only scope, then writes it to a temporary
        /// file and opens it externally. Attachments never go to the internal form view.
        /// </summary>
        private void HandleOpenAttachment(AttachmentInListAdapter adapter)
        {
            HideDetails();
            using (_uowService.GetReadonlyScope())
                adapter.AdaptedDocument.Content.Position = 0;

            OpenDocumentExternal(adapter.AdaptedDocument.OriginalName,
                                 adapter.AdaptedDocument.Content);
        }

        /// <summary>
        /// Opens the modal document host first, then picks the mode. Locked means no exchange
        /// refers to the document, and only a locked document of a non-archived company opens in
        /// Edit mode.
        /// </summary>
        private void OpenInternal(IDocument doc)
        {
            ShowModalView(Constants.ViewNames.EdoDocumentView);
            bool locked;
            using (_uowService.GetReadonlyScope())
            {
                locked =
                    _dalfacade.Repositories.DocumentExchangeRepository.QueryCount(
                        new EdoExchangeQueryParam
                            {
                                ByRelatedDocumentId = doc.Identifier.ToString()
                            }) == 0;
            }

            // Example: a related-exchange count of 0 with an active company gives Edit; a count of
            // 2, or any archived company, gives Normal.
            var eventArgs =
                new ShowDocumentEventArgs
                    {
                        Document = doc,
                        ViewMode =
                            !locked || doc.Connection.Company.IsArchive ? ViewMode.Normal : ViewMode.Edit
                    };
            _eventAggregator.GetEvent<EdoShowDocumentEvent>().Publish(eventArgs);
        }

        /// <summary>
        /// Writes the stream into a fresh folder under the temp path and opens the file with the
        /// shell, keeping the stored file name.
        /// </summary>
        private static void OpenDocumentExternal(string name, Stream content)
        {
            try
            {
                // The folder name comes from a unique temp file name without its extension. Two
                // documents with the same name therefore land in different folders.
                string path = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetTempFileName()));
                Directory.CreateDirectory(path);

                // GetFileName drops any directory part of the stored name, so the file lands
                // inside the new folder.
                string filePath = Path.Combine(path, Path.GetFileName(name));

                using (var fileStream = File.Create(filePath))
                {
                    content.Position = 0;
                    // Copies from position 0 in 4096-byte chunks.
                    content.StreamCopyTo(fileStream, 4096);
                }
                // UseShellExecute lets a data file, not only an executable, be opened by its
                // associated program. ErrorDialog asks for the system error dialog when the file
                // can't be started.
                var startInfo = new ProcessStartInfo
                               {
                                   FileName = filePath,
                                   ErrorDialog = true,
                                   UseShellExecute = true,
                                   Verb = ""
                               };
                // A Win32Exception thrown while starting is caught below and not rethrown.
                Process.Start(
                    startInfo);
            }
            catch (Win32Exception)
            { 
                
            }
        }

        

        /// <summary>
        /// Toggles the viewed flag of a document and all its attachments in one forced transaction.
        /// It then moves the not-viewed counter once per attachment whose flag changed, plus once
        /// for the document itself. The errors handler service wraps the work, and the returned
        /// action is invoked at once.
        /// </summary>
        private void HandleSetViewed(DocumentAdapter adapter)
        {
            _errorsHandlerService.CreateAction(this, "SetViewedAction",
                                               () =>
                                                   {
                                                       bool viewed = !adapter.Viewed;
                                                       // Starts at 1 for the document itself. Example: with
                                                       // two attachments, one already at the new value,
                                                       // marking viewed gives countDocs 2 and two
                                                       // decrements.
                                                       int countDocs = 1;
                                                       IDocument doc = adapter.AdaptedDocument;
                                                       using (
                                                           IUnitOfWorkScope scope =
                                                               _uowService.GetScope(
                                                                   UnitOfWorkScopeTransactionOptions.
                                                                       ForceTransaction))
                                                       {
                                                           foreach (IAttachment attach in doc.Attachments)
                                                           {
                                                               if (attach.IsViewed != viewed)
                                                               {
                                                                   countDocs++;
                                                               }
                                                               attach.IsViewed = viewed;
                                                           }
                                                           doc.IsViewed = viewed;
                                                           _dalfacade.Repositories.DocumentRepository.Save(doc);
                                                           scope.Commit();
                                                       }
                                                       // The adapter flag changes only after the commit, so
                                                       // an exception from the save leaves the row as it
                                                       // was.
                                                       adapter.Viewed = viewed;
                                                       for (int i = 0; i < countDocs; i++)
                                                       {
                                                           if (viewed)
                                                           {
                                                               _reportingStatistic.DecrementCounter(
                                                                   doc.Connection.Company,
                                                                   CounterType.AllDocumentsNotViewed);
                                                           }
                                                           else
                                                           {
                                                               _reportingStatistic.IncrementCounter(doc.Connection.Company,
                                                                                                    CounterType.
                                                                                                        AllDocumentsNotViewed);
                                                           }
                                                       }
                                                       // Published with a null payload once the counters
                                                       // have changed.
                                                       _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                                                   }) ();
        }

        /// <summary>
        /// Attachment variant: only this attachment's flag is flipped, the main document found for
        /// it is what gets saved, and the counter moves by exactly one.
        /// </summary>
        private void HandleSetViewed(AttachmentInListAdapter adapter)
        {
            _errorsHandlerService.CreateAction(this, "SetViewedAction",
                                               () =>
                                                   {
                                                       bool viewed = !adapter.Viewed;
                                                       IAttachment attach = adapter.AdaptedDocument;
                                                       IDocument doc;
                                                       using (
                                                           IUnitOfWorkScope scope =
                                                               _uowService.GetScope(
                                                                   UnitOfWorkScopeTransactionOptions.
                                                                       ForceTransaction))
                                                       {
                                                           // The main document is looked up inside the same
                                                           // transaction, and it, not the attachment, is passed
                                                           // to Save.
                                                           doc = _dalfacade.Repositories.DocumentRepository.GetMainDocument(attach);
                                                           attach.IsViewed = viewed;
                                                           _dalfacade.Repositories.DocumentRepository.Save(doc);
                                                           scope.Commit();
                                                       }
                                                       adapter.Viewed = viewed;
                                                       if (viewed)
                                                       {
                                                           _reportingStatistic.DecrementCounter(
                                                               doc.Connection.Company,
                                                               CounterType.AllDocumentsNotViewed);
                                                       }
                                                       else
                                                       {
                                                           _reportingStatistic.IncrementCounter(doc.Connection.Company,
                                                                                                CounterType.
                                                                                                    AllDocumentsNotViewed);
                                                       }
                                                       _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                                                   }) ();
        }

        /// <summary>
        /// Looks up the first exchange related to the row's main document and reloads the document
        /// with content. Both happen in one read-only scope that stays open while OpenExchange
        /// routes them. When no exchange is found, the null leads to the dirty path.
        /// </summary>
        private void HandleOpenExchange(IExchangeAdapter adapter)
        {
            IDocumentExchange exchange;
            using (IReadonlyUnitOfWorkScope scope = _uowService.GetReadonlyScope())
            {
                exchange =
                    _dalfacade.Repositories.DocumentExchangeRepository.Query(new EdoExchangeQueryParam
                                                                                 {
                                                                                     ByRelatedDocumentId = adapter.MainDocument.Identifier.ToString(),
                                                                                 }).FirstOrDefault();
                IDocument doc =
                    _dalfacade.Repositories.DocumentRepository.Reload(adapter.MainDocument,
                                                                      _dalfacade.Includes.DocumentIncludesSet.
                                                                          IncludeContent);
                OpenExchange(doc, exchange);
            }
        }

        /// <summary>
        /// A filter with a query reloads with a recount, a changed document reloads without one,
        /// and a finished mail exchange reloads with a recount on the UI thread. A main page change
        /// only hides details, and a tree change only relabels the header.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<EdoDocumentsFilterChangedEvent>().Subscribe(OnFilterChanged);
            _eventAggregator.GetEvent<EdoTreeViewStateChanged>().Subscribe(OnNavigationTreeStateChanged);
            _eventAggregator.GetEvent<MainPageChangedEvent>().Subscribe(x =>{ HideDetails(); });
            _eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(HadleDocumentChanged);
            _eventAggregator.GetEvent<MailExchangeCompleteEvent>().Subscribe(arg => UpdateDocumentsPerPage(true, false),
                                                                             ThreadOption.UIThread);
        }

        /// <summary>
        /// Reloads the current page with the last query, keeping the count and not selecting a
        /// first exchange.
        /// </summary>
        private void HadleDocumentChanged(DocumentChangedEventArg arg)
        {
            UpdateDocumentsPerPage(false, false);
        }

        /// <summary>
        /// Updates the path, switches all-companies mode and shows the settings button part only in
        /// that mode. Only filters carrying a documents query replace _lastQuery and reload; they
        /// always recount and select the first exchange when the filter asks.
        /// </summary>
        private void OnFilterChanged(DocumentsFilterArgs filter)
        {
            NavigationPathInfo = new NavigationPathInfo(filter.NavigationPath);
            _isAllCompanies = filter.IsByAllCompanies;
            _eventAggregator.GetEvent<SelectEdoPagePartEvent>().Publish(_isAllCompanies
                                                                            ? EdoPagePartsNames.SettingsButton
                                                                            : EdoPagePartsNames.None);
            if (filter.ContainsDocumentsQuery)
            {
                _lastQuery = filter.DocumentsQuery;
                UpdateDocumentsPerPage(true, filter.SelectFirstDocument);
            }
        }

        private void OnNavigationTreeStateChanged(NavigationTreeNodes arg)
        {
            State = arg;
        }

        /// <summary>
        /// Loads one page of exchanges for _lastQuery on a long-running background task, cancelling
        /// any load still in flight. Without a stored query it first builds one over all
        /// non-archived, available connections and forces a recount. A cancelled load skips the
        /// continuation's work, leaving the newer load to fill the list and clear IsBusy.
        /// </summary>
        private void UpdateDocumentsPerPage(bool recalcItemsCount, bool selectFirstDocument)
        {
            if (!_lastQuery.HasValue)
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceTransaction))
                {
                    IEnumerable<IConnection> conn =
                        _dalfacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam
                                                                               {
                                                                                   IsArchive = false,
                                                                                   IsAvailable = true
                                                                               });
                    _lastQuery = new EdoDocumentQueryParam
                                     {
                                         RelatedConnectionsIdentifiers = conn.Select(c => c.Identifier.ToString()).ToList(),                                         
                                         ShownDocuments = true,
                                     };
                    recalcItemsCount = true;
                }
            }
            // Cancels before replacing, so the older continuation, registered with the old token,
            // is skipped.
            if (_cancelToken.IsNotNull())
                _cancelToken.Cancel();
            _cancelToken = new CancellationTokenSource();

            IsBusy = true;
            // The errors handler wraps the work under a name and a stage label, together with a
            // delegate that produces an empty list.
            Task.Factory.StartNew(
                _errorsHandlerService.CreateFunction(this, "UpdateDocumentsPerPage", "Start Task",
                                                     () => new List<IExchangeAdapter>(),
                                                     () =>
                                                     {
                                                         
                                                         ICollection<IExchangeAdapter> adapters = new List<IExchangeAdapter>();
                                                         using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.DoNotUseTransaction))
                                                         {
                                                             // Copies every filter, plus the sort and page
                                                             // parameters, of the stored query into an exchange
                                                             // query, so one page of exchanges comes back.
                                                             IDocumentExchange[] exchanges =
                                                                 _dalfacade.Repositories.DocumentExchangeRepository.
                                                                     Query(new EdoExchangeQueryParam
                                                                               {

                                                                                   RelatedConnectionsIdentifiers =
                                                                                           _lastQuery.Value.
                                                                                           RelatedConnectionsIdentifiers,
                                                                                   ShownDocuments = _lastQuery.Value.ShownDocuments,
                                                                                   HasVisibleDocuments=_lastQuery.Value.HasVisibleDocuments,
                                                                                   OnlyAttachments = _lastQuery.Value.OnlyAttachments,
                                                                                   ContractorNameFilter = _lastQuery.Value.ContractorNameFilter,
                                                                                   CreationDate = _lastQuery.Value.CreationDate,
                                                                                   SortParam = _lastQuery.Value.SortParam,
                                                                                   PageParam = _lastQuery.Value.PageParam
                                                                               }).ToArray();
                                                             // Identifiers of the documents in each loaded
                                                             // exchange's first transaction; the count query
                                                             // excludes them.
                                                             var mainDocIds =
                                                                 exchanges.SelectMany(e => e.FirstTransaction.RelatedDocuments)
                                                                     .Select(d => d.Identifier);
                                                             if (recalcItemsCount)
                                                             {
                                                                 // Total is the documents matching the filter outside
                                                                 // those first transactions, plus one per loaded
                                                                 // exchange. No sort or page parameter is passed to
                                                                 // the count. Example: 3 exchanges loaded and 17
                                                                 // other matching documents give 20.
                                                                 TotalItemsCount = (int)(
                                                                     _dalfacade.Repositories.DocumentRepository.
                                                                         QueryCount(new EdoDocumentQueryParam
                                                                                        {
                                                                                            RelatedConnectionsIdentifiers =
                                                                                                _lastQuery.Value.
                                                                                                RelatedConnectionsIdentifiers,
                                                                                            ExcludeIdentifiers = mainDocIds.ToList(),
                                                                                            ShownDocuments = _lastQuery.Value.ShownDocuments,
                                                                                            HasVisibleDocuments=_lastQuery.Value.HasVisibleDocuments,
                                                                                            OnlyAttachments = _lastQuery.Value.OnlyAttachments,
                                                                                            ContractorNameFilter = _lastQuery.Value.ContractorNameFilter,
                                                                                            CreationDate = _lastQuery.Value.CreationDate
                                                                                        })
                                                                     + exchanges.Length);
                                                                 recalcItemsCount = false;
                                                             }


                                                             // The short infos of the loaded exchanges give the
                                                             // statuses of their documents.
                                                             var shortInfos = _dalfacade.Repositories.DocumentExchangeRepository
                                                                 .GetExchangesWithDocuments(exchanges.Select(e => e.Identifier.ToString()))
                                                                 .ToList();

                                                             foreach (IDocumentExchange exchange in exchanges)
                                                             {
                                                                 // The main document is the first transaction's first one, else the
                                                                 // exchange's first in any transaction (a received invitation's first
                                                                 // transaction holds none); an exchange with no document isn't listed.
                                                                 var mainDocument = exchange.FirstTransaction.RelatedDocuments.FirstOrDefault()
                                                                     ?? exchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments).FirstOrDefault();
                                                                 if (mainDocument == null)
                                                                     continue;
                                                                 // Null when no short info matches; it is passed to
                                                                 // the status detector as it is.
                                                                 var shortInfo = shortInfos.FirstOrDefault(i => i.Identifier == exchange.Identifier.ToString());
                                                                 // Only documents on the exchange's own connection are
                                                                 // listed, in the order of creation.
                                                                 var documents = exchange.RelatedTransactions
                                                                     .SelectMany(t => t.RelatedDocuments)
                                                                     .Where(d => d.Connection != null && exchange.AssociatedConnection != null
                                                                                 && d.Connection.Identifier == exchange.AssociatedConnection.Identifier)
                                                                     .OrderBy(d => d.CreationDate)
                                                                     .Select(d => MapDocumentToAdapter(d, _statusDetector.Get(d, shortInfo, AttachmentStatus.None)))
                                                                     .ToList();
                                                                 // Any direction other than Out is shown as incoming.
                                                                 var direction = exchange.FirstTransaction.Direction == TransactionDirection.Out
                                                                     ? MessageDirection.Out
                                                                     : MessageDirection.In;
                                                                 // The adapter keeps the main document chosen above
                                                                 // together with the filtered, ordered document
                                                                 // adapters.
                                                                 adapters.Add(new ExchangeAdapter(direction, mainDocument, documents));
                                                             }

                                                             // Rebuilt from this page's adapters and published
                                                             // below.
                                                             _documentAdapters = adapters.SelectMany(a => a.Documents).ToList();
                                                             if (selectFirstDocument)
                                                             {
                                                                 // Picks the first adapter in query order. The
                                                                 // continuation below picks the first one in
                                                                 // descending CreationDate order.
                                                                 _selectedExchange = adapters.FirstOrDefault();
                                                                if (_selectedExchange.IsNotNull())
                                                                     HandleChangeDetailsVisibility(_selectedExchange);
                                                             }

                                                             _eventAggregator.GetEvent<DocumentsListReceivedEvent>().Publish(_documentAdapters);
                                                         }
                                                         return adapters;
                                                     }), _cancelToken.Token, TaskCreationOptions.LongRunning,
                TaskScheduler.Default).ContinueWith(
                    task =>
                        {
                            // Cancelled tasks leave the list, the selection and the busy flag to
                            // the newer load.
                            if (!task.IsCanceled)
                            {
                                // Copied into a new list. ExchangeAdapters then yields it newest
                                // first, so First() below is the newest exchange.
                                _exchangeAdapters = new List<IExchangeAdapter>(task.Result);
                                if (ExchangeAdapters.Any() & selectFirstDocument)
                                {
                                    _selectedExchange = ExchangeAdapters.First();
                                    HandleChangeDetailsVisibility(_selectedExchange);
                                }
                                // These notifications push the list, the selection, the count and
                                // the company column state to the bindings in one pass.
                                RaisePropertyChanged(() => ExchangeAdapters);
                                RaisePropertyChanged(() => SelectedExchange);
                                RaisePropertyChanged(() => TotalItemsCount);
                                RaisePropertyChanged(() => CanShowCompany);
                                IsBusy = false;
                            }
                        }, _cancelToken.Token);
        }

        #region mapping

        /// <summary>
        /// True when the document's identifier is among the identifiers of the exchange's related
        /// documents; otherwise true only when it is among those documents' attachment identifiers.
        /// Identifiers are compared as strings. Example: a document that is an attachment of a
        /// related document fails the first check and passes the second.
        /// </summary>
        private bool IsDocForExchange(IDocument doc, ExchangeShortInfo exchange)
        {
            if (exchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments).All(td => td.Identifier != doc.Identifier.ToString()))
            {
                return exchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments).SelectMany(rd => rd.AttachmentsIdentifiers).Contains(doc.Identifier.ToString());
            }
            return true;
        }

        /// <summary>
        /// Each adapter gets its own commands, bound to the DocumentAdapter overloads of
        /// HandleSetViewed and HandleOpenDocument, along with the detected status.
        /// </summary>
        private IDocumentAdapter MapDocumentToAdapter(IDocument document, EdoStatementStatus status)
        {
            return new DocumentAdapter(
                document,
                new DelegateCommand<DocumentAdapter>(HandleSetViewed),
                new DelegateCommand<DocumentAdapter>(HandleOpenDocument),
                status);
        }

        /// <summary>
        /// Attachment counterpart of MapDocumentToAdapter, binding the AttachmentInListAdapter
        /// overloads.
        /// </summary>
        private IDocumentAdapter MapAttachToAdapter(IAttachment attach, EdoStatementStatus status)
        {
            return new AttachmentInListAdapter(
                attach,
                new DelegateCommand<AttachmentInListAdapter>(HandleSetViewed),
                new DelegateCommand<AttachmentInListAdapter>(HandleOpenAttachment),
                status);
        }

        #endregion mapping

        /// <summary>
        /// No exchange sends the document to the dirty view in edit mode. An invitation on either
        /// side opens the invitation dialog, and a type outside the torg set goes to the invoice
        /// path. Torg types are marked viewed and shown in the send or received message view.
        /// </summary>
        private void OpenExchange(IDocument doc, IDocumentExchange docEx)
        {
            if (docEx.IsNull())
            {
                OpenDirty(doc);
                return;
            }
            if (doc.Type == DocumentType.Invitation || docEx.Type == DocumentExchangeType.Invitation)
            {
                OpenInvite(doc);
                return;
            }
            if (!RepositoryConstants.TorgDocumentsTypes.Contains(doc.Type))
            {
                OpenInvoice(doc, docEx, docEx.FirstTransaction.Direction);
                return;
            }

            // Counts items whose flag goes from false to true, so the not-viewed counter drops
            // once for each. Example: an unviewed document with 2 unviewed attachments gives 3
            // decrements; items already viewed don't count.
            var count = 0;
            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceTransaction))
            {
                foreach (IAttachment attach in doc.Attachments)
                {
                    if (attach.IsViewed == false)
                    {
                        count++;
                    }
                    attach.IsViewed = true;
                }
                if (doc.IsViewed == false)
                {
                    count++;
                }
                doc.IsViewed = true;
                _dalfacade.Repositories.DocumentRepository.Save(doc);
                scope.Commit();
            }
            for (int i = 0; i < count; i++)
            {
                _reportingStatistic.DecrementCounter(doc.Connection.Company,
                                                     CounterType.AllDocumentsNotViewed);
            }

            // Outgoing exchanges open in the send view, and any other direction opens in the
            // received view, which also gets the document as SelectedDocument.
            if (docEx.FirstTransaction.Direction == TransactionDirection.Outgoing)
            {
                _regionManager.NavigateView<SendMessageView>("edo:ContentPanelRegion");
                ViewMessageEvent eventArgs =
                    new ViewMessageEvent
                    {
                        ViewMode = ViewMode.Normal,
                        Document = doc,
                        GroupIdentifire = docEx.GroupExchangeIdentifier
                    };
                _eventAggregator.GetEvent<ViewMessageEvent>().Publish(eventArgs);
            }
            else
            {
                _regionManager.NavigateView<ReceivedMessageView>("edo:ContentPanelRegion");
                ViewMessageEvent eventArgs =
                    new ViewMessageEvent
                    {
                        ViewMode = ViewMode.Normal,
                        Document = doc,
                        SelectedDocument = doc,
                        GroupIdentifire = docEx.GroupExchangeIdentifier
                    };
                _eventAggregator.GetEvent<ViewMessageEvent>().Publish(eventArgs);
            }
        }

        /// <summary>
        /// Opens a modal host, navigates the invitation view into the host's own region, and only
        /// then publishes the document by event.
        /// </summary>
        private void OpenInvite(IDocument doc)
        {
            BaseCanCloseContent window = _hostFactory.CreateHost();
            DialogRequest.Raise(window);
            _regionManager.NavigateView<EdoInvitationView>(window.RegionName);
            var eventArgs =
                new ViewMessageEvent
                    {
                        Document = doc
                    };
            _eventAggregator.GetEvent<ViewMessageEvent>().Publish(eventArgs);
        }

        /// <summary>
        /// Finds the letter that leads the exchange group on this connection and makes the opened
        /// document its selected attachment when it isn't one yet. The letter, its attachments, the
        /// document and the group's first-transaction documents are marked viewed in one
        /// transaction, and the message view opens for the given direction.
        /// </summary>
        private void OpenInvoice(IDocument doc, IDocumentExchange docEx, TransactionDirection direction)
        {
            IDocument mainDoc;
            IAttachment selectedAttach=null;
            var countAttach = 0;
            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceTransaction))
            {
                var exchanges =
                    _dalfacade.Repositories.DocumentExchangeRepository.Query(new EdoExchangeQueryParam
                                                                                 {
                                                                                     GroupId =
                                                                                         docEx.
                                                                                         GroupExchangeIdentifier,
                                                                                     RelatedConnectionsIdentifiers = new List<string>{doc.Connection.Identifier.ToString()}
                                                                                 }).ToArray();
                // Picks the main document in this order: the initial exchange's first initial-type
                // document, else a letter-type document related to this one, else the first
                // initial-type document of this exchange's first transaction.
                IDocumentExchange de = exchanges.FirstOrDefault(e => e.Type == DocumentExchangeType.Initial);
                if (de.IsNotNull())
                {
                    mainDoc = de.FirstTransaction.RelatedDocuments.First(e=>RepositoryConstants.InitialDocumentsTypes.Contains(e.Type));
                }
                else
                {
                    mainDoc =_dalfacade.Repositories.DocumentRepository.Query(new EdoDocumentQueryParam
                                                                                  {
                                                                                      RelatedDocumentIdentifier = doc.Identifier,
                                                                                      Types = RepositoryConstants.LetterDocTypes.ToList()
                                                                                  }).FirstOrDefault();
                }
                if (mainDoc == null)
                    mainDoc = docEx.FirstTransaction.RelatedDocuments.First(e => RepositoryConstants.InitialDocumentsTypes.Contains(e.Type));
                // When the document is not among the letter's attachments, an attachment is built
                // from it with the same content, type, identifier, cancellation state and package
                // id. DeleteAttachment is called on it, and it becomes the attachment to select in
                // the send view.
                if (!mainDoc.Attachments.Any(a => a.Identifier == doc.Identifier))
                {
                    IAttachment attachment=
                        mainDoc.AddAttachment(doc.Name, doc.OriginalName,doc.Description, doc.CreationDate, false);
                    attachment.Content.WriteData(doc.Content.ReadAllBytes());
                    attachment.Type = doc.Type;
                    attachment.Identifier = doc.Identifier;
                    attachment.CancellationState = doc.CancellationState;
                    attachment.InPackageId = doc.InPackageId;
                    mainDoc.DeleteAttachment(attachment);
                    selectedAttach = attachment;
                }

                // Only newly viewed attachments count. The letter, the document and the group
                // documents change flags without moving the counter.
                foreach (IAttachment attach in mainDoc.Attachments)
                {
                    if (!attach.IsViewed)
                    {
                        countAttach++;
                    }
                    attach.IsViewed = true;
                }
                mainDoc.IsViewed = true;
                _dalfacade.Repositories.DocumentRepository.Save(mainDoc);
                doc.IsViewed = true;
                _dalfacade.Repositories.DocumentRepository.Save(doc);
                foreach (var doc1 in exchanges.SelectMany(e => e.FirstTransaction.RelatedDocuments))
                {
                    doc1.IsViewed = true;
                    _dalfacade.Repositories.DocumentRepository.Save(doc1);
                }


                scope.Commit();
            }
            for (int i = 0; i < countAttach; i++)
            {
                _reportingStatistic.DecrementCounter(mainDoc.Connection.Company,
                                                     CounterType.AllDocumentsNotViewed);
            }
            // Uses the direction passed in by OpenExchange, which comes from the first transaction
            // of the row's exchange.
            if (direction == TransactionDirection.Outgoing)
            {
                _regionManager.NavigateView<SendMessageView>("edo:ContentPanelRegion");                
                ViewMessageEvent eventArgs =
                    new ViewMessageEvent
                        {
                            ViewMode = ViewMode.Normal,
                            Document = mainDoc,
                            SelectedAttachment = selectedAttach,
                            GroupIdentifire = docEx.GroupExchangeIdentifier
                        };
                _eventAggregator.GetEvent<ViewMessageEvent>().Publish(eventArgs);
            }
            else
            {
                _regionManager.NavigateView<ReceivedMessageView>("edo:ContentPanelRegion");
                ViewMessageEvent eventArgs = 
                    new ViewMessageEvent
                    {
                        ViewMode = ViewMode.Normal,
                        Document = mainDoc,
                        SelectedDocument = doc,
                        GroupIdentifire = docEx.GroupExchangeIdentifier
                    };
                _eventAggregator.GetEvent<ViewMessageEvent>().Publish(eventArgs);
            }
        }

        /// <summary>
        /// Navigates to the send view first, then finds the main document of the given document in
        /// a forced-transaction scope and publishes it for editing.
        /// </summary>
        private void OpenDirty(IDocument doc)
        {
            IDocument mainDoc = null;
            _regionManager.RequestNavigate("edo:ContentPanelRegion", Constants.ViewNames.SendMessageView);
            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceTransaction))
            {
                mainDoc = _dalfacade.Repositories.DocumentRepository.GetMainDocument(doc);
            }
            _eventAggregator.GetEvent<ViewMessageEvent>().Publish(
                new ViewMessageEvent
                    {
                        ViewMode = ViewMode.Edit, Document = mainDoc
                    });
        }

        /// <summary>
        /// Creates a host window, raises the dialog request with it, then navigates the named view
        /// into the host's region.
        /// </summary>
        private void ShowModalView(string viewName)
        {
            BaseCanCloseContent window = _hostFactory.CreateHost();
            DialogRequest.Raise(window);
            _regionManager.RequestNavigate(window.RegionName, viewName);
        }

        #endregion commands
    }
}
