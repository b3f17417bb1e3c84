/*
 * Shows one page of the documents that match a filter for a set of connections, and runs send,
 * remove, check, view, edit and export actions on them. OnfilterChanged must run first: it stores
 * the connections and the query that every later load and command relies on.
 * UpdateDocumentsPerPage queries the repository on a background task, maps each document to an
 * adapter and fills Documents on the UI thread. Bulk commands collect their targets through
 * GetSelectedDirties, which covers either the checked rows of the current page or the whole query.
 * Each action becomes an activity that is published to a progress view inside a hosted dialog, and
 * the list is reloaded or patched once that view closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Resources.Pribevio;


namespace LANBEREL.Pribevio.Module.Views {
  /// <summary>
  /// Registered for navigation as a kept-alive target, so one instance keeps its filter, page and
  /// selection state between visits.
  /// </summary>
  public sealed class PribevioDirtyDocumentsViewModel : WithCommandsViewModel, IPribevioDirtyDocumentsViewModel {
    private bool _isBusy;
    /// <summary>
    /// One-based page number. A load skips (page − 1) × ItemsPerPage rows, so page 3 with 20 per
    /// page skips 40.
    /// </summary>
    private int _currentPageNumber;
    private int _totalItemsCount;
    private int _itemsPerPage;
    /// <summary>
    /// Stays null until a filter event carries a query. Until then every load returns without doing
    /// anything.
    /// </summary>
    private PribevioDocumentQueryParam? _lastDocumentsQuery;
    /// <summary>
    /// When true, bulk commands act on every document that matches the query, minus the rows left
    /// unchecked on the current page.
    /// </summary>
    private bool _isAllPagesSelected;
    /// <summary>
    /// Number of the latest page load. Results of older loads are discarded.
    /// </summary>
    private int _loadVersion;
    /// <summary>
    /// Replaced on each filter event. Several methods call First() on it, so a non-empty set is
    /// assumed once any filter has arrived.
    /// </summary>
    private IEnumerable<DAL.Entities.IConnection> _connections;
    private readonly IPribevioUoWService _uowService;
    private readonly IPribevioDalFacade _dalFacade;
    private readonly IEventAggregator _eventAggregator;
    private readonly IFormSchemasFacade _formSchemasFacade;
    private readonly IHostContentFactory _hostFactory;
    private readonly IRegionManager _regionManager;
    private readonly IDocumentExchangesFactory _exchangeFactory;
    private readonly ICryptAndSignService _cryptSignService;
    private readonly IExchangeMimeService _mimeService;
    private readonly IExchangeStatusService _statusService;
    private readonly IMailClientSet _mailClients;
    private readonly IPribevioSettingsService _settings;
    private readonly IErrorsHandlerService _errorsHandlerService;
    private readonly IPribevioActivitiesSet _pribevioActivities;
    private readonly IDocumentFormDetector _documentFormDetector;
    private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
    /// <summary>
    /// The last filter received. It is replayed after remove and send activities finish, so the
    /// list is reloaded with the same criteria.
    /// </summary>
    private PribevioDirtyFilterChangedArg _cacheDirtyFilter;
    private readonly IPribevioFormInfoFacade _infoFacade;
    private readonly IDispatcherService _dispatcherService;
    private readonly IPribevioDocumentExporter _documentExporter;
    private readonly IDocumentSummaryService _documentSummaryService;

    /// <summary>
    /// Fixed tail of the navigation path. OnfilterChanged puts the first company's title in front
    /// of it.
    /// </summary>
    private readonly string RelativeNavigationPath = string.Format("{0}/{1}",
      EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.MyOrganizations),
      EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.InSendings)
    );

    public PribevioDirtyDocumentsViewModel(
      IPribevioUoWService uowService,
      IPribevioDalFacade dalfacade,
      IEventAggregator eventAggregator,
      IHostContentFactory hostFactory,
      IRegionManager regionManager,
      IDocumentExchangesFactory exchangeFactory,
      ICryptAndSignService cryptSignService,
      IExchangeMimeService mimeService,
      IExchangeStatusService statusService,
      IMailClientSet mailClients,
      IPribevioSettingsService settings,
      IErrorsHandlerService errorsHandlerService,
      IPribevioActivitiesSet pribevioActivities,
      IFormSchemasFacade formSchemasFacade,
      IDocumentFormDetector documentFormDetector, 
      ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate, 
      IPribevioFormInfoFacade infoFacade, 
      IDispatcherService dispatcherService, 
      IPribevioDocumentExporter documentExporter, 
      IDocumentSummaryService documentSummaryService) {
      _uowService = uowService;
      _dalFacade = dalfacade;
      _eventAggregator = eventAggregator;
      _hostFactory = hostFactory;
      _regionManager = regionManager;
      _exchangeFactory = exchangeFactory;
      _cryptSignService = cryptSignService;
      _mimeService = mimeService;
      _statusService = statusService;
      _mailClients = mailClients;
      _settings = settings;
      _errorsHandlerService = errorsHandlerService;
      _pribevioActivities = pribevioActivities;
      _formSchemasFacade = formSchemasFacade;
      _documentFormDetector = documentFormDetector;
      _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
      _infoFacade = infoFacade;
      _dispatcherService = dispatcherService;
      _documentExporter = documentExporter;
      _documentSummaryService = documentSummaryService;
      // The dialog requests are created before commands and subscriptions, so any handler or event
      // can raise them.
      DialogRequest = new CanCloseUserDialogRequestt();
      ConfirmDialog = new UserDialogRequest();
      InfoDialog = new UserDialogRequest();
      ErrorDialog = new UserDialogRequest();

      ConfigureCommands();
      SubscribeEvents();
    }

    private void SubscribeEvents() {
      _eventAggregator.GetEvent<PribevioDirtyDocumentsFilterChangedEvent>().Subscribe(OnfilterChanged);
      _eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(HandleDocumentChanged);
    }

    /// <summary>
    /// Any document change reloads the current page and recounts the total. It also drops an
    /// all-pages selection, and the event argument is not used.
    /// </summary>
    private void HandleDocumentChanged(DocumentChangedEventArg arg) {
      UpdateDocumentsPerPage(true, false);
    }

    public UserDialogRequest InfoDialog { get; private set; }
    public UserDialogRequest ErrorDialog { get; private set; }
    public UserDialogRequest ConfirmDialog { get; private set; }
    public UserDialogRequest SelectionModeDialog { get; } = new UserDialogRequest();
    /// <summary>
    /// Raised with a freshly created host. The caller then navigates that host's region to the view
    /// it should show.
    /// </summary>
    public CanCloseUserDialogRequestt DialogRequest { get; private set; }
    public IEnumerable PageDocuments { get; set; }
    /// <summary>
    /// Rows of the current page only. Changes to it go through the dispatcher so the bound UI sees
    /// them on its own thread.
    /// </summary>
    public ObservableCollection<IDirtyAdapter> Documents { get; } = new ObservableCollection<IDirtyAdapter>();


    public bool IsBusy {
      get { return _isBusy; }
      private set {
        _isBusy = value;
        RaisePropertyChanged(() => IsBusy);
      }
    }

    /// <summary>
    /// Title of the first connection's company. It is empty when there are no connections or the
    /// title is null.
    /// </summary>
    public string Caption {
      get {
        return _connections.IsNotNull() && _connections.Any()
          ? _connections.First().Company.TitleWithComment ?? ""
          : "";
      }
    }

    public int CurrentPageNumber {
      get {
        return _currentPageNumber;
      }
      // Setting the same page again does nothing. A new page reloads without recounting and keeps
      // the current all-pages flag.
      set {
        if (_currentPageNumber == value) return;
        _currentPageNumber = value;
        UpdateDocumentsPerPage(false, _isAllPagesSelected);
      }
    }

    public int TotalItemsCount {
      get {
        return _totalItemsCount;
      }
      // May be set from the background load task through GetDirties when a recount is asked for.
      set {
        _totalItemsCount = value;
        RaisePropertyChanged(() => TotalItemsCount);
      }
    }

    public int ItemsPerPage {
      get {
        return _itemsPerPage;
      }
      set {
        _itemsPerPage = value;
        RaisePropertyChanged(() => ItemsPerPage);
      }
    }

    private NavigationPathInfo _navigationPathInfo;

    public NavigationPathInfo NavigationPathInfo {
      get { return _navigationPathInfo; }
      private set {
        _navigationPathInfo = value;
        RaisePropertyChanged(() => NavigationPathInfo);
      }
    }

    /// <summary>
    /// Single-document remove and send are disabled while any connection's company is archived. The
    /// bulk commands also need at least one checked row on the current page, even when all pages
    /// are selected.
    /// </summary>
    private void ConfigureCommands() {
      _commands["CheckUncheckCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CheckUncheckHandler));
      _commands["RemoveDocument"] = new DelegateCommand<IDirtyAdapter>(RemoveHandler, x => _connections != null && _connections.All(c => !c.Company.IsArchive));
      _commands["EditDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(EditHandler);
      _commands["ViewHandlerCommand"] = new DelegateCommand<IDirtyAdapter>(ViewHandler);
      _commands["SendDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(d => SendDocument(d.Dirty), x => _connections != null && _connections.All(c => !c.Company.IsArchive));
      _commands["CheckDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(this.HandleViewWithCheck);

      _commands["SendCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SendAllCheckedDocuments, () => _connections != null && _connections.All(c => !c.Company.IsArchive) && Documents.Any(d => d.IsChecked)));
      _commands["RemoveCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleRemoveCommand, () => _connections != null && _connections.All(c => !c.Company.IsArchive) && Documents.Any(d => d.IsChecked)));
      _commands["TalmetraCheckCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleTalmetraCheckCommand, () => _connections != null && _connections.All(c => !c.Company.IsArchive) && Documents.Any(d => d.IsChecked)));
      _commands["ExportDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(ExportHandler);
    }

    /// <summary>
    /// A null export result shows no dialog. Otherwise the user sees a success notice or the
    /// reported error text.
    /// </summary>
    private void ExportHandler(IDirtyAdapter adapter) {
      var result = _documentExporter.Export(adapter.Dirty.Identifier);
      if (result != null) {
        if (result.IsSuccess) {
          InfoDialog.Raise(Text.ExportSuccess);
        } else {
          ErrorDialog.Raise(result.ErrorDescription);
        }
      }
    }

    /// <summary>
    /// Reloads the document with its content inside a non-transactional scope. The reload finishes
    /// before the scope is disposed.
    /// </summary>
    private IDocument LoadDocumentFromAdapter(IDirtyAdapter adapter) {
      using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction)) {
        return _dalFacade.Repositories.DocumentRepository
          .Reload(adapter.Dirty, _dalFacade.Includes.DocumentIncludesSet.LoadContent);
      }
    }


    /// <summary>
    /// Needs a seekable stream because Length and Position are used. An empty stream leaves the
    /// file untouched. An existing file is truncated to zero first, so no bytes from longer old
    /// content remain. The source stream is closed afterwards.
    /// </summary>
    public void SaveStreamToFile(string filename, Stream stream) {
      if (stream.Length == 0) return;

      stream.Position = 0;
      using (
        FileStream fileStream = File.Exists(filename) ? File.OpenWrite(filename) : File.Create(filename)) {
        stream.Position = 0;
        fileStream.Position = 0;
        fileStream.SetLength(0);
        stream.StreamCopyTo(fileStream);
        stream.Close();
      }
    }

    /// <summary>
    /// Toggles the selection. If not every row on the page is checked and the total exceeds one
    /// page (for example 45 items at 20 per page), the user chooses: OK checks the current page
    /// only, Cancel selects every page. With 15 items the page is checked at once. If everything is
    /// already checked, all rows are cleared and the all-pages flag is reset.
    /// </summary>
    private void CheckUncheckHandler() {
      if (!IsAllDocsCurrentPageSelected) {
        if (TotalItemsCount > ItemsPerPage) {
          SelectionModeDialog.Raise(new[] {
            CommandInfo.GetInfo("utility:OKCommand", () => {
              _isAllPagesSelected = false;
              SetDocumentsSelected(true);
            }),
            CommandInfo.GetInfo("utility:CancelCommand", () => {
              _isAllPagesSelected = true;
              SetDocumentsSelected(true);
            })
          });
        }
        else {
          _isAllPagesSelected = false;
          SetDocumentsSelected(true);
        }
      }
      else {
        _isAllPagesSelected = false;
        SetDocumentsSelected(false);
      }
    }

    public bool IsAllDocsCurrentPageSelected {
      get {
        // False on an empty page, so the toggle then goes to the check branch.
        return Documents.Any() && Documents.All(d => d.IsChecked);
      }
    }

    private void SetDocumentsSelected(bool isSelected) {
      // Copies the rows to a list before setting the flag on each one.
      Documents.ToList().ForEach(e => e.IsChecked = isSelected);
      RaisePropertyChanged(() => IsAllDocsCurrentPageSelected);
      RaisePropertyChanged(() => Documents);
    }

    /// <summary>
    /// With an all-pages selection, the query is run again without paging and without a recount,
    /// then this page's unchecked rows are removed. Example: 45 matches with 2 rows unchecked on
    /// the current page gives 43 documents.
    /// </summary>
    private IEnumerable<IDocument> GetSelectedDirties() {
      if (!_isAllPagesSelected) {
        return Documents
          .Where(d => d.IsChecked)
          .Select(d => d.Dirty).ToArray();
      }
      var notSelectedReportsOnCurrentPage = Documents.Where(d => !d.IsChecked).Select(d => d.Dirty.Identifier).ToArray();
      return GetDirties(false, null, null).Where(d => !notSelectedReportsOnCurrentPage.Contains(d.Identifier)).ToArray();
    }

    /// <summary>
    /// After confirmation, the document is reloaded in an unchanged scope to get its current state.
    /// The remove activity is then built with the matching connection, and First throws if that
    /// connection is not among the current ones.
    /// </summary>
    private void RemoveHandler(IDirtyAdapter adapter) {
      ConfirmDialog.Raise(adapter, new[] {
        CommandInfo.GetInfo("utility:OKCommand", (IDirtyAdapter x) => {
          var activities = new Dictionary<IActivity, Action>();
          using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.UnChanged)) {
            var actualDocument = _dalFacade.Repositories.DocumentRepository.Reload(adapter.Dirty);
            var activity = _pribevioActivities.GetRemoveActivity(actualDocument, _connections.First(c => c.Identifier == actualDocument.RelatedConnectionIdentifier));
            activities.Add(activity, () => { });
          }

          RunRemoveActivities(activities);
        })
      });
    }

    /// <summary>
    /// Opens a host dialog showing the progress view, then publishes the activities for it to run.
    /// After the view closes, listeners are told that statuses changed (with a null argument), the
    /// first company's tree counters are recalculated, and the cached filter is replayed to reload
    /// the list.
    /// </summary>
    private void RunRemoveActivities(Dictionary<IActivity, Action> activities) {
      var host = _hostFactory.CreateHost();
      DialogRequest.Raise(host);
      _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
      _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
        new ActivityRunReportingEventArg("Удаление сообщений", "Удаление завершено", activities) {
          AfterProgressViewClosed = () => {
            _eventAggregator.GetEvent<ChangeDocumentStatusEvent>().Publish(null);
            _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connections.First().Company);
            OnfilterChanged(_cacheDirtyFilter);
          }
        });
    }

    /// <summary>
    /// The view activity gets a callback that opens the view it names in a new hosted dialog. It
    /// then receives the view/edit flag and runs with a background progress report.
    /// </summary>
    private void OpenDocument(IDirtyAdapter arg, bool isView) {
      var activity = _pribevioActivities.GetViewActivity(arg.Dirty);
      activity.SetOpenModalAction(viewName => {
        var host = _hostFactory.CreateHost();
        DialogRequest.Raise(host);
        _regionManager.RequestNavigate(host.RegionName, viewName);
      });
      activity.SetOpenModalAction(isView);
      activity.Run(new ProgressReportBackground());
    }

    private void ViewHandler(IDirtyAdapter arg) {
      OpenDocument(arg, true);
    }

    private void EditHandler(IDirtyAdapter arg) {
      OpenDocument(arg, false);
    }


    private void SendDocument(IDocument document) {
      HandleSendCheckDocument(new List<IDocument> { document });
    }

    private void SendAllCheckedDocuments() {
      HandleSendCheckDocument(GetSelectedDirties());
    }

    /// <summary>
    /// Builds one send activity per document. A document for which no send activity is produced
    /// instead adds its company title to the list handed to the certificate service.
    /// </summary>
    private void HandleSendCheckDocument(IEnumerable<IDocument> documents) {
      var host = _hostFactory.CreateHost();
      DialogRequest.Raise(host);
      _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
      var activities = new Dictionary<IActivity, Action>();
      var listCompanyNames = new List<string>();
      foreach (var document in documents) {
        // Every document is sent through its own connection.
        var connection = _connections.First(c => c.Identifier == document.RelatedConnectionIdentifier);
        var sendActivity = _pribevioActivities.GetSendActivity(document, connection);
        if (sendActivity.IsNotNull()) {
          activities.Add(sendActivity, () => { });
        }
        else {
          listCompanyNames.Add(connection.Company.TitleWithComment);
        }
      }

      // Called even when the list is empty.
      _checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(listCompanyNames);

      // The progress event is published only when at least one send activity was built. After the
      // view closes, counters are recalculated and the cached filter is replayed.
      if (activities.Count() > 0) {
        var activityEvent = new ActivityRunReportingEventArg(Text.ExpressSendActivityTitle, Text.ExpressSendActivitySuccess,
          activities) {
          AfterProgressViewClosed = () => {
            _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connections.First().Company);
            OnfilterChanged(_cacheDirtyFilter);
          }
        };
        _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(activityEvent);
      }
    }

    private void HandleViewWithCheck(IDirtyAdapter adapter) {
      // Builds a check activity for the single row and tells it to show its results.
      var activity = _pribevioActivities.GetCheckActivity(adapter.Dirty, false);

      activity.SetShowCheckResultsTo(true);
      // If the activity can display itself embedded, its view replaces whatever is currently shown
      // in the check region.
      if (activity is IDocumentCheckDisplayEmbeddedActivity) {
        (activity as IDocumentCheckDisplayEmbeddedActivity).SetShowInPanelAction(view => {
          _regionManager.ClearRegionSafely("pribevio:DirtyCheckRegion");
          _regionManager.AddToRegion("pribevio:DirtyCheckRegion", view);
        });
      }

      var activites = new Dictionary<IActivity, Action>();
      // After the check runs, its outcome is written into the document's check state.
      activites.Add(activity, () => {
        UpdateDocsCheckState(activity, adapter.Dirty);
        return;
      });

      var activityReportArg = new ActivityRunReportingEventArg("Проверка документов", "Проверка документов завершена!", activites) {
        AfterProgressViewClosed = () => {
          // After the progress view closes, the updated check state is saved in its own scope and
          // committed.
          using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction)) {
            _dalFacade.Repositories.DocumentRepository.Save(adapter.Dirty);
            scope.Commit();
          }
          var index = -1;
          // Finds the last row with the same identifier. A document no longer shown is not redrawn.
          for (int i = 0; i < Documents.Count(); i++) {
            if (Documents[i].Dirty.Identifier == adapter.Dirty.Identifier) {
              index = i;
            }
          }
          if (index < 0) return;
          // The found index is captured here. The row is replaced with a freshly mapped adapter on
          // the UI thread and keeps its previous checked state.
          _dispatcherService.ExecuteInUIThread(() => {
            Documents[index] = Map(adapter.Dirty);
            Documents[index].IsChecked = adapter.IsChecked;
          });
          RaisePropertyChanged(() => Documents);
        }
      };

      var host = _hostFactory.CreateHost();
      DialogRequest.Raise(host);
      _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
      _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(activityReportArg);
    }

    /// <summary>
    /// The targets are collected before the confirmation is shown. With an all-pages selection,
    /// this runs the full query at this point.
    /// </summary>
    private void HandleRemoveCommand() {
      var docs = GetSelectedDirties();
      try {
        ConfirmDialog.Raise(docs, new[] {
            CommandInfo.GetInfo("utility:OKCommand", (List<IDirtyAdapter> x) => {
              var activities = new Dictionary<IActivity, Action>();
              foreach (var doc in docs) {
                // Each document is paired with the connection it belongs to. First throws if that
                // connection is not among the current ones.
                var activity = _pribevioActivities.GetRemoveActivity(doc, _connections.First(c => c.Identifier == doc.RelatedConnectionIdentifier));
                activities.Add(activity, () => { });
              }
              RunRemoveActivities(activities);
            }),
          });
      }
      catch (Exception ex) {
        return;
      }
    }

    /// <summary>
    /// Runs a check on every selected document, which may include documents on other pages.
    /// </summary>
    private void HandleTalmetraCheckCommand() {
      var host = _hostFactory.CreateHost();
      DialogRequest.Raise(host);
      _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
      var docsForCheck = GetSelectedDirties();

      var activites = new Dictionary<IActivity, Action>();

      foreach (var document in docsForCheck) {
        // The check activity is built with its flag set to true here, unlike the single-row check.
        var activity = _pribevioActivities.GetCheckActivity(document, true);

        activites.Add(activity, () => {
          UpdateDocsCheckState(activity, document);
          return;
        });
      }

      var activityReportArg = new ActivityRunReportingEventArg("Проверка документов", "Проверка документов завершена!", activites) {
        AfterProgressViewClosed = () => {
          // Saves every checked document in one scope. It then replaces only the rows still on the
          // current page and marks them checked. Documents on other pages are saved but not shown.
          SaveDocuments(docsForCheck);
          foreach (var doc in docsForCheck) {
            var index = -1;
            for (int i = 0; i < Documents.Count(); i++) {
              if (Documents[i].Dirty.Identifier == doc.Identifier) {
                index = i;
              }
            }
            if (index < 0) continue;
            _dispatcherService.ExecuteInUIThread(() => {
              Documents[index] = Map(doc);
              Documents[index].IsChecked = true;
            });
          }
          RaisePropertyChanged(() => Documents);
        }
      };

      _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(activityReportArg);
    }

    /// <summary>
    /// All saves share one non-transactional scope, with a single commit after the last one.
    /// </summary>
    private void SaveDocuments(IEnumerable<IDocument> docsForCheck) {
      using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoTransaction)) {
        foreach (var doc in docsForCheck) {
          _dalFacade.Repositories.DocumentRepository.Save(doc);
        }
        scope.Commit();
      }
    }

    /// <summary>
    /// Maps the check result to a state: true becomes Validate, false becomes Error, and null
    /// becomes None.
    /// </summary>
    private void UpdateDocsCheckState(IDocumentCheckActivity activity, IDocument document) {
      switch (activity.IsDocumentValid) {
        case true:
          document.CheckState = CheckDocumentState.Validate;
          break;
        case false:
          document.CheckState = CheckDocumentState.Error;
          break;
        case null:
          document.CheckState = CheckDocumentState.None;
          break;
      }
    }

    /// <summary>
    /// Always updates the connections, the navigation path and the caption. The list is reloaded,
    /// with a recount and the all-pages selection cleared, only when the event carries a query.
    /// First() requires a non-empty connection set.
    /// </summary>
    private void OnfilterChanged(PribevioDirtyFilterChangedArg arg) {
      _cacheDirtyFilter = arg;
      _connections = arg.Connections;
      NavigationPathInfo =
        new NavigationPathInfo(
          string.Format("{0}/{1}", _connections.First().Company.TitleWithComment, RelativeNavigationPath));
      if (arg.QueryFilter.HasValue) {
        _lastDocumentsQuery = arg.QueryFilter;
        UpdateDocumentsPerPage(true, false);
      }
      RaisePropertyChanged(() => Caption);
    }

    /// <summary>
    /// Increments a version number for each load. A load's result is used only if no newer load has
    /// started. Example: loads 5 and 6 start close together and 5 finishes last, so its rows are
    /// dropped.
    /// </summary>
    private void UpdateDocumentsPerPage(bool recalcItemsCount, bool isSelectAllDocument) {
      if (!_lastDocumentsQuery.HasValue) {
        return;
      }
      _isAllPagesSelected = isSelectAllDocument;
      var loadVersion = System.Threading.Interlocked.Increment(ref _loadVersion);
      // Clears the rows at once, so the old page is not shown while the new one loads.
      _dispatcherService.ExecuteInUIThread(() => { Documents.Clear(); });
      RaisePropertyChanged(() => Documents);
      IsBusy = true;
      Task.Factory
      .StartNew(
      _errorsHandlerService.CreateFunction<PribevioDirtyDocumentsViewModel, IEnumerable<IDirtyAdapter>>
      (this, "UpdateDocumentsPerPage", "Start Task", () => {
        // Page and size are read when the task runs. Page 1 gives skip 0.
        return GetDirties(recalcItemsCount, ItemsPerPage, (CurrentPageNumber - 1) * ItemsPerPage).Select(e => Map(e));
      }))
      .ContinueWith(t => {
        if (loadVersion != System.Threading.Volatile.Read(ref _loadVersion)) return;
        _dispatcherService.ExecuteInUIThread(() => {
          // The version is checked again on the UI thread because a newer load may have started
          // between the first check and this dispatch.
          if (loadVersion == System.Threading.Volatile.Read(ref _loadVersion)) Documents.AddRange(new List<IDirtyAdapter>(t.Result));
        });
        RaisePropertyChanged(() => Documents);
        RaisePropertyChanged(() => TotalItemsCount);
        RaisePropertyChanged(() => IsAllDocsCurrentPageSelected);
        // For an all-pages selection, every freshly loaded row is checked.
        if (isSelectAllDocument) SetDocumentsSelected(true);
        IsBusy = false;
      });
    }

    /// <summary>
    /// Works on a copy of the stored query, so the paging and order set here do not change the
    /// cached value. The count is taken with paging cleared. Rows are ordered newest first and read
    /// into an array inside the scope.
    /// </summary>
    private IEnumerable<IDocument> GetDirties(bool recalcItemsCount, int? takeCount, int? skipCount) {
      using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.UnChanged)) {
        var repo = _dalFacade.Repositories.DocumentRepository;
        var filter = _lastDocumentsQuery.Value;
        if (recalcItemsCount) {
          filter.TakeCount = null;
          filter.SkipCount = null;
          TotalItemsCount = (int)repo.QueryCount(filter);
        }
        filter.OrderByCreationDate = OrderBy.Desc;
        filter.TakeCount = takeCount;
        filter.SkipCount = skipCount;
        return repo
          .Query(
            filter,
            _dalFacade.Includes.DocumentIncludesSet.LoadConnection
          ).ToArray();
      }
    }

    /// <summary>
    /// Export is offered only when a form with a resource is detected. Title and TiTitle documents
    /// take their heading from the summary service, and all others use the document title.
    /// </summary>
    private IDirtyAdapter Map(IDocument doc) {
      var formInfo = DetectForm(doc);
      var canExport = formInfo.IsNotNull() && formInfo.FormResource.IsNotNull();
      string head;
      if (doc.FormType == FormType.Title || doc.FormType == FormType.TiTitle) {
        head = _documentSummaryService.GetProactiveDocName(doc);
      } else {
        head = doc.Title;
      }
      
      return new DirtyAdapter(doc, canExport, head);
    }

    /// <summary>
    /// Returns null when the document has no form type. A blank version uses the current form, and
    /// any other version asks for that exact one.
    /// </summary>
    public IPribevioFormInfo DetectForm(IDocument document) {
      if (!document.FormType.HasValue) {
        return null;
      }
      return document.Version.IsNullEmptyOrWhiteSpace()
               ? _infoFacade.GetActualForm(document.FormType.Value)
               : _infoFacade.GetFormByTypeAndVersion(document.FormType.Value, document.Version);
    }

    #region INavigationAware

    /// <summary>
    /// Always allows leaving, reuses this instance for any navigation and keeps it alive.
    /// </summary>
    public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback) {
      continuationCallback(true);
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) {
      return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    public void OnNavigatedTo(NavigationContext navigationContext) { }

    public bool KeepAlive {
      get { return true; }
    }

    #endregion
  }
}
