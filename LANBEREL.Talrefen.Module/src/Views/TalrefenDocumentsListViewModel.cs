/*
 * Shows one page of documents matching the query last published on
 * TalrefenDocumentsFilterChangedEvent, and runs view, edit, delete and export commands on them. A
 * filter change stores the query, reloads the company's connections and calls
 * UpdateDocumentsPerPage with a recount. That method counts and fetches the page on a background
 * task and turns each record into an adapter through Map. Page changes refetch without a recount,
 * while DocumentChangedEvent and finished deletions refetch with one. Opening and deleting a
 * document show a host dialog, navigate its region, then publish an event for the view placed
 * there, and both need the connections loaded by the last filter change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.FormInfrastructure.Forms;
using LANBEREL.Talrefen.LogicLayer.Activities;
using LANBEREL.Talrefen.LogicLayer.ReportingStatistic;
using LANBEREL.Talrefen.LogicLayer.WorkWithDocuments;
using LANBEREL.Talrefen.Module.Activities;
using LANBEREL.Talrefen.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// ViewModel для TalrefenDocumentList.
  /// </summary>
  internal class TalrefenDocumentsListViewModel : DelayBusyViewModel, ITalrefenDocumentsListViewModel, IRegionMemberLifetime
  {
    /// <summary>
    /// Сервис обработки ошибок.
    /// </summary>
    protected IErrorsHandlerService _errorsHandlerService;

    /// <summary>
    /// Сервис UoW.
    /// </summary>
    protected ITalrefenUoWService _uowService;

    /// <summary>
    /// Фасад DAL
    /// </summary>
    protected ITalrefenDalFacade _dalFacade;

    /// <summary>
    /// EventAggregator.
    /// </summary>
    protected IEventAggregator _eventAggregator;

    /// <summary>
    /// Сервис выполнения изменений в БД.
    /// </summary>
    protected ITalrefenActivitiesSet _activities;

    /// <summary>
    /// Фабрика окон просмотра.
    /// </summary>
    private IHostContentFactory _hostFactory;

    /// <summary>
    /// RegionManager.
    /// </summary>
    private IRegionManager _regionManager;

    /// <summary>
    /// Репозиторий информации о формах РПН.
    /// </summary>
    private ITalrefenReportingStatisticRepository _reportingStatistic;

    /// <summary>
    /// Used only by Map to find the form that matches a document's version and label.
    /// </summary>
    private ITalrefenFormInfoRepository _formRepository;

    /// <summary>
    /// Used only by ExportDocumentHandle, which reports the export result through ErrorDialog or
    /// InfoDialog.
    /// </summary>
    private readonly ITalrefenDocumentExporter _documentExporter;

    /// <summary>
    /// Информация о пути навигации дерева.
    /// </summary>
    protected NavigationPathInfo _navigationPathInfo;

    /// <summary>
    /// Количество документов, отображаемых на странице.
    /// </summary>
    protected int _itemsPerPage;

    /// <summary>
    /// Общее количество документов.
    /// </summary>
    protected int _totalItemsCount;

    /// <summary>
    /// Текущая страница.
    /// </summary>
    protected int _currentPageNumber;

    /// <summary>
    /// Последний query объект.
    /// </summary>
    protected TalrefenDocumentQueryParam? _lastDocumentsQuery;

    /// <summary>
    /// Документы на странице.
    /// </summary>
    protected IEnumerable<IDocumentAdapter> _documents;

    /// <summary>
    /// Подключения.
    /// </summary>
    protected IEnumerable<IConnection> _connections;

    /// <summary>
    /// Состояние выделения документов.
    /// </summary>
    protected bool _stateSelection;

    /// <summary>
    /// Признак отбора документов, загрузка которых не завершена.
    /// </summary>
    protected bool _isDirtyMode;


    /// <summary>
    /// ViewModel для TalrefenDocumentList.
    /// </summary>
    public TalrefenDocumentsListViewModel(
      IErrorsHandlerService errorsHandlerService, 
      ITalrefenUoWService uowService,
      ITalrefenDalFacade dalFacade,
      IEventAggregator eventAggregator, 
      ITalrefenActivitiesSet activities, 
      IHostContentFactory hostFactory, 
      IRegionManager regionManager,
      ITalrefenReportingStatisticRepository reportingStatistic, 
      ITalrefenFormInfoRepository formRepository,
      ITalrefenDocumentExporter documentExporter)
    {
      _errorsHandlerService = errorsHandlerService;
      _dalFacade = dalFacade;
      _uowService = uowService;
      _eventAggregator = eventAggregator;
      _activities = activities;
      _hostFactory = hostFactory;
      _regionManager = regionManager;
      _reportingStatistic = reportingStatistic;
      _formRepository = formRepository;
      _documentExporter = documentExporter;

      // The dialog requests are created before commands and subscriptions, so no handler can run
      // while they are null.
      DialogRequest = new CanCloseUserDialogRequestt();
      InfoDialog = new UserDialogRequest();
      ErrorDialog = new UserDialogRequest();
      ConfirmDialog = new UserDialogRequest();

      // Subscriptions come last, after every service field is assigned, because a published filter
      // event immediately calls into _uowService and _dalFacade.
      ConfigureCommands();
      SubscribeEvents();
    }

    public bool KeepAlive
    {
      get
      {
        // Returning true makes Prism keep this view and its loaded page in the region after
        // navigation moves away.
        return true;
      }
    }

    /// <summary>
    /// Документы на странице.
    /// </summary>
    public IEnumerable<IDocumentAdapter> Documents { get { return _documents; } }

    /// <summary>
    /// Номер текущей страницы.
    /// </summary>
    public int CurrentPageNumber { 
      get
      {
        return _currentPageNumber;
      }
      set
      {
        // Only an actual change reloads the page, and without a recount: the filter is unchanged,
        // so TotalItemsCount still holds.
        if (_currentPageNumber != value)
        {
          _currentPageNumber = value;
          UpdateDocumentsPerPage(false);
        }
      }
    }

    /// <summary>
    /// Общее количество элементов.
    /// </summary>
    public int TotalItemsCount
    {
      get
      {
        return _totalItemsCount;
      }
      set
      {
        _totalItemsCount = value;
        RaisePropertyChanged(() => TotalItemsCount);
      }
    }

    /// <summary>
    /// Количество элементов на странице.
    /// </summary>
    public int ItemsPerPage
    {
      get
      {
        return _itemsPerPage;
      }
      set
      {
        _itemsPerPage = value;
        RaisePropertyChanged(() => ItemsPerPage);
      }
    }

    /// <summary>
    /// Информация о пути навигации дерева.
    /// </summary>
    public NavigationPathInfo NavigationPathInfo
    {
      get
      {
        return _navigationPathInfo;
      }
      private set
      {
        _navigationPathInfo = value;
        RaisePropertyChanged(() => NavigationPathInfo);
      }
    }

    /// <summary>
    /// Состояние выделения документов.
    /// </summary>
    public bool StateSelection
    {
      get
      {
        return _stateSelection;
      }
      protected set 
      {
        _stateSelection = value;
        RaisePropertyChanged(() => StateSelection);
      }
    }

    /// <summary>
    /// Режим незагруженных документов или нет.
    /// </summary>
    public bool IsDirtyMode
    {
      get { return _isDirtyMode; }
    }

    /// <summary>
    /// Диалог отображения окна просмотра/редактирования/проверок.
    /// </summary>
    public CanCloseUserDialogRequestt DialogRequest { get; protected set; }

    /// <summary>
    /// Диалог нотификации об ошибке.
    /// </summary>
    public UserDialogRequest ErrorDialog { get; protected set; }

    /// <summary>
    /// Диалог нотификации об информации.
    /// </summary>
    public UserDialogRequest InfoDialog { get; protected set; }

    /// <summary>
    /// Диалог подтвержения действия.
    /// </summary>
    public UserDialogRequest ConfirmDialog { get; protected set; }


    /// <summary>
    /// Подготовка команд.
    /// </summary>
    protected void ConfigureCommands()
    {
      _commands["CheckUncheckCommand"] = new DelegateCommand(CheckUncheckHandle);
      _commands["ViewDocumentCommand"] = new DelegateCommand<IDocumentAdapter>(ViewDocumentHandle);
      _commands["EditDocumentCommand"] = new DelegateCommand<IDocumentAdapter>(EditDocumentHandle);

      _commands["RemoveCommand"] = new DelegateCommand(RemoveDocumentsHandle);
      _commands["RemoveDocumentCommand"] = new DelegateCommand<IDocumentAdapter>(RemoveDocumentHandle);

      _commands["ExportDocumentCommand"] = new DelegateCommand<IDocumentAdapter>(ExportDocumentHandle);
    }

    /// <summary>
    /// Обработчик выделить/снять
    /// </summary>
    protected void CheckUncheckHandle()
    {
      if (Documents == null)
      {
        return;
      }

      // One shared flag drives every row, so the first call checks all documents on the page, the
      // next unchecks them all, whatever each row's own state was.
      StateSelection = !StateSelection;

      foreach (var doc in Documents)
      {
        doc.IsChecked = StateSelection;
      }

      // Raised so that bindings to the rows reread IsChecked after the loop.
      RaisePropertyChanged(() => Documents);
    }

    #region Subscribers

    /// <summary>
    /// Подписаться на события
    /// </summary>
    protected void SubscribeEvents()
    {
      _eventAggregator.GetEvent<TalrefenDocumentsFilterChangedEvent>().Subscribe(FilterChangedHandle);
      _eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(DocumentChangedHandle);
    }

    /// <summary>
    /// Обработчик события применения нового фильтра.
    /// </summary>
    protected void FilterChangedHandle(TalrefenFilterChangedArg arg)
    {
      // Connections are reloaded only when the event names a company; otherwise the list from the
      // previous filter is kept. The Suppress scope runs this read outside any surrounding
      // transaction.
      if (arg.Company != null)
      {
        using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
        {
          _connections = _dalFacade.Repositories.ConnectionRepository.Query(new TalrefenConnectionQueryParam{CompanyIdentifier = arg.Company.Identifier});
        }
      }

      _lastDocumentsQuery = arg.QueryFilter;
      NavigationPathInfo = new NavigationPathInfo(arg.NavigationPath);
      // A missing IsDirty counts as false, so only an explicit true turns dirty mode on.
      _isDirtyMode = _lastDocumentsQuery.Value.IsDirty.HasValue && _lastDocumentsQuery.Value.IsDirty.Value;
      RaisePropertyChanged(() => IsDirtyMode);
      
      // A new filter can change how many documents match, so the total is recounted.
      UpdateDocumentsPerPage(true);
    }

    /// <summary>
    /// Обработчик события о сохранении изменений в документе. 
    /// </summary>
    protected void DocumentChangedHandle(DocumentChangedEventArg arg)
    {
      // Any saved change can add, remove or move documents, so the page is refetched and the total
      // recounted.
      UpdateDocumentsPerPage(true);
    }
    #endregion Subscribers

    #region Command handlers

    /// <summary>
    /// Открыть документ.
    /// </summary>
    protected void OpenDocument(IDocument document, bool isShowCheckResults, ViewMode mode)
    {
      var host = _hostFactory.CreateHost();
      DialogRequest.Raise(host);
      // The host has to be shown and navigated before the open event is published, or
      // TalrefenDocumentView has no region to receive it.
      _regionManager.RequestNavigate(host.RegionName, "LANBEREL.Talrefen.Module.Views.TalrefenDocumentView");
      
      // The connection is matched by the document's ConnectionIdentifier; if the last filter
      // change loaded no matching connection, First throws InvalidOperationException.
      _eventAggregator.GetEvent<TalrefenOpenDocumentEvent>().Publish(new TalrefenOpenDocumentEventArg
      {
        Connection = _connections.First(c => c.Identifier == document.ConnectionIdentifier),
        Document = document,
        Mode = mode,
        IsShowCheckResults = isShowCheckResults
      });

    }

    /// <summary>
    /// Удалить выбранные документы.
    /// </summary>
    protected void RemoveDocumentsHandle()
    {
      // With nothing checked no confirmation is shown. ToList takes a snapshot, so a reload that
      // replaces Documents does not change what gets deleted.
      if (Documents.Any(d => d.IsChecked))
      {
        RemoveDocuments(Documents.Where(d => d.IsChecked).Select(a => a.AdaptedItem).ToList());
      }
    }

    /// <summary>
    /// Удаление выбранного документа.
    /// </summary>
    protected void RemoveDocumentHandle(IDocumentAdapter adapter)
    {
      RemoveDocuments(new List<IDocument>{adapter.AdaptedItem});
    }

    protected void RemoveDocuments(IEnumerable<IDocument> documents)
    {
      // Nothing happens until the user picks the OK command; all deletion work sits inside that
      // callback.
      ConfirmDialog.Raise(new[] { CommandInfo.GetInfo("utility:OKCommand", () =>
      {
        // The activity takes the company of the first loaded connection, so every document removed
        // here is treated as belonging to that company.
        var activity = _activities.GetRemoveDocumentsActivity(documents, _connections.First().Company);

        IDictionary<IActivity, Action> execSet = new Dictionary<IActivity, Action>();
        // The activity is mapped to a null action, so only the activity itself goes into the
        // progress run.
        execSet.Add(activity, null);

        var host = _hostFactory.CreateHost();
        DialogRequest.Raise(host);
        // The progress view is navigated into the new host before ActivityRunReportingEvent is
        // published, so that the view exists to take the report.
        _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

        var arg = new ActivityRunReportingEventArg("Удаление документов", "Документы удалены", execSet)
        {
          AfterProgressViewClosed = () =>
            {
              // After the progress window closes, the list is reloaded with a recount and the tree
              // is asked to recount the company's counters, since both now include deleted
              // documents.
              UpdateDocumentsPerPage(true);
              _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connections.First().Company);
            }
        };
        _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(arg);
      }) });
    }

    /// <summary>
    /// Обработчик события просмотра документа.
    /// </summary>
    protected void ViewDocumentHandle(IDocumentAdapter adapter)
    {
      OpenDocument(adapter.AdaptedItem, false, ViewMode.View);
    }

    /// <summary>
    /// Обработчик события правки документа. 
    /// </summary>
    protected void EditDocumentHandle(IDocumentAdapter adapter)
    {
      OpenDocument(adapter.AdaptedItem, false, ViewMode.Edit);
    }
    
    /// <summary>
    /// Обработка команды экспорта документа.
    /// </summary>
    private void ExportDocumentHandle(IDocumentAdapter adapter)
    {
      var res = _documentExporter.Export(adapter.AdaptedItem.Identifier);
      // A null result shows no dialog at all; only a non-null result is reported as an error or a
      // success.
      if (res != null)
      {
        if (!res.IsSuccess)
        {
          ErrorDialog.Raise(res.ErrorDescription);
        }
        else
        {
          InfoDialog.Raise("Экспорт успешно выполнен");
        }
      }
    }
    
    #endregion Command handlers

    /// <summary>
    /// Обновить содержимое документов на странице в соответствии с фильтром.
    /// </summary>
    protected void UpdateDocumentsPerPage(bool recalcItemsCount)
    {
      // Before the first filter event there is no query, so page changes and document events do
      // nothing.
      if (!_lastDocumentsQuery.HasValue)
      {
        return;
      }

      // The old page is cleared and IsBusy set before the task starts, so the view shows an empty,
      // busy list while loading.
      _documents = null;
      RaisePropertyChanged(() => Documents);
      IsBusy = true;

      var source = new CancellationTokenSource();

      // The lambda that cancels the token, clears IsBusy and returns an empty sequence is the
      // fallback given to the errors handler; the other lambda does the real query inside a new
      // unit-of-work scope.
      Task.Factory.StartNew<IEnumerable<IDocumentAdapter>>(_errorsHandlerService.CreateFunction<TalrefenDocumentsListViewModel, IEnumerable<IDocumentAdapter>>
        (
          this, 
          "UpdateDocumentsPerPage", 
          "Start Task",
          ()=>
            {
              source.Cancel();
              IsBusy = false;
              return Enumerable.Empty<IDocumentAdapter>();
            },
          () =>
          {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
            {
              var repo = _dalFacade.Repositories.DocumentRepository;

              // TalrefenDocumentQueryParam is a value type (it is used as Nullable), so this is a
              // copy: the paging and ordering set below never change _lastDocumentsQuery.
              var query = _lastDocumentsQuery.Value;

              if (recalcItemsCount)
              {
                // Paging is cleared before counting so the count covers every document the filter
                // matches, not just one page.
                query.TakeCount = null;
                query.SkipCount = null;
                TotalItemsCount = (int)repo.QueryCount(query);
              }

              query.OrderByCreationDate = LANBEREL.Repository.Enums.OrderBy.Asc;

              query.TakeCount = ItemsPerPage;
              // Pages are numbered from 1. For example, page 3 with 8 items per page gives
              // SkipCount 16 and TakeCount 8, which returns documents 17 to 24 in creation order.
              query.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;

              return repo.Query(query).Select(d => Map(d)).Cast<IDocumentAdapter>().ToList();
            }
          }
        ), source.Token).ContinueWith(t =>
          {
            // The continuation publishes the new list and raises TotalItemsCount again, so
            // bindings pick up the count set inside the task; IsBusy is cleared only here.
            _documents = new List<IDocumentAdapter>(t.Result);
            RaisePropertyChanged(() => Documents);
            RaisePropertyChanged(() => TotalItemsCount);
            IsBusy = false;
          });


    }

    private IDocumentAdapter Map(IDocument doc)
    {
      // The form is found by matching the document's report version and form name against the
      // form's ReportingInfo label, and forms with no ReportingInfo are skipped. GetAll runs again
      // for each document mapped.
      var form = _formRepository.GetAll().FirstOrDefault(f => f.ReportingInfo != null && f.Version == doc.ReportInfo.Version && f.ReportingInfo.Label == doc.ReportInfo.FormName);
      // The adapter is marked as having a resource only when a form was found and that form's
      // FormResource is set; otherwise it gets false.
      var hasResource = form.IsNotNull() && form.FormResource.IsNotNull();
      return new DocumentAdapter(doc, hasResource);
    }
  }
}
