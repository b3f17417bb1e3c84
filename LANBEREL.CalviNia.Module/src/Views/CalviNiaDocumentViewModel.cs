/*
 * Runs one document screen from open to close. It waits for a CalviNiaOpenDocumentEvent and copies
 * the document, mode, connection, form, year and period from it. Then, on a background task, it
 * either builds a new document or reloads a stored one with its content. It builds the parameter
 * catalog and gets a form renderer, whose visual element the view shows. Save, print and upload
 * all go through SaveDocument, which takes the renderer's current bytes and writes them inside a
 * unit-of-work scope before running a follow-up action on the UI thread. Setting CanCloseDialog to
 * true unsubscribes the event and disposes the renderer.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.CalviNia.DAL;

using LANBEREL.CalviNia.FormInfrastructure;
using LANBEREL.CalviNia.FormInfrastructure.Forms;

using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

using LANBEREL.CalviNia.Module.Events;
using LANBEREL.CalviNia.Module.Factories;

using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;

using LANBEREL.Repository.Enums;

using LANBEREL.UnitOfWork;

using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.LogicLayer.Activities;
using LANBEREL.CalviNia.LogicLayer.Enums;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;
using LANBEREL.CalviNia.LogicLayer.WorkWithDocuments;

using LANBEREL.Utility.Collections;

using LANBEREL.Utility.MVVM;
using LANBEREL.PrintDocuments.PDFService;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.CalviNia.DAL.Enums;
using LANBEREL.Utility.Services;

namespace LANBEREL.CalviNia.Module.Views
{
    /// <summary>
    /// Each background operation starts with a Freeze and is paired with an UnFreeze on the UI
    /// thread. The _freezeIndeicator, _dispatcherService and _commands members used below come from
    /// the base class.
    /// </summary>
    internal class CalviNiaDocumentViewModel : UIFreezeIndicatorViewModel, ICalviNiaDocumentViewModel
    {
        #region Поля

        protected IEventAggregator _eventAggregator;
        protected IErrorsHandlerService _errorsHandlerService;
        protected IDocumentParamsCatalogFactory _paramsCatalogFactory;
        protected IDocumentInfoFactory _documentInfoFactory;
        private readonly IFormRendererFactory<ICalviNiaFormInfo> _formRendererFactory;
        /// <summary>
        /// Set in SetRenderer once a document is displayed, and disposed and nulled in
        /// CleanViewModel. The Close command, SaveDocument and GetActualData read it, so they
        /// assume a document has already been displayed.
        /// </summary>
        private IFormRenderer _formRenderer;

        protected ICalviNiaDalFacade _dalFacade;
        protected ICalviNiaUoWService _uowService;
        protected ICalviNiaFormInfoRepository _formRep;
        protected IHostContentFactory _hostFactory;
        protected IRegionManager _regionManager;
        protected ICalviNiaActivitiesSet _activities;
        protected ICalviNiaReportingStatisticRepository _reportingStatistic;
        protected IPdfService _pdfService;

        protected readonly ICalviNiaDocumentExporter _documentExporter;

        /// <summary>
        /// Supplies the company for the statistics counter and the RecalcTreeCounters event. It is
        /// also given to the builder for a new document and to the catalog factory.
        /// </summary>
        protected IConnection _connection;
        protected IDocument _document;
        /// <summary>
        /// Backing field for CanCloseDialog. Assigning through the property also triggers cleanup
        /// when the value is true.
        /// </summary>
        protected bool _canClose;
        /// <summary>
        /// Becomes true after the first successful save. It makes sure the Dirty statistics counter
        /// for a newly created document is incremented only once for the lifetime of this instance.
        /// </summary>
        private bool _isSaved;

        
        /// <summary>
        /// Chooses between creating and loading in ConfigurateViewModel, picks the renderer mode,
        /// and turns Save and Upload off in View mode.
        /// </summary>
        protected ViewMode _viewMode;

        protected ICalviNiaFormInfo _formInfo;
        /// <summary>
        /// The current catalog is passed back into the factory when a new one is built, so each
        /// catalog is created from the previous one.
        /// </summary>
        protected IParamsCatalog<object> _paramsCatalog;
        private IWindowsIdentifyService _windowsIdentifyService;
        private ILoggerFacade _logger;
        /// <summary>
        /// The year and period are used only when a new document is created, where they go into
        /// SetReportInfo together with the selected form's identifiers.
        /// </summary>
        private int _selectedYear;
        private PeriodType _selectedPeriod; 
        protected ICompoundKey<string> _key;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Stores the injected services and creates the dialog requests the view binds to. It then
        /// subscribes to the open-document event, so the instance does nothing until that event
        /// arrives.
        /// </summary>
        public CalviNiaDocumentViewModel(IEventAggregator eventAggregator, IErrorsHandlerService errorsHandlerService,
                                        IUIFreezeIndicator freezer, IDocumentParamsCatalogFactory paramsCatalogFactory,
                                        IDocumentInfoFactory documentInfoFactory, IFormRendererFactory<ICalviNiaFormInfo> fromRendererFactory,
                                        ICalviNiaDalFacade dalFacade, ICalviNiaUoWService uowService,
                                        ICalviNiaFormInfoRepository formRep, IHostContentFactory hostFactory, IRegionManager regionManager,
                                        ICalviNiaActivitiesSet activities, ICalviNiaReportingStatisticRepository reportingStatistic,
                                        IDispatcherService dispatcherService, IWindowsIdentifyService windowsIdentifyService, 
                                        ILoggerFacade logger, IPdfService pdfService, ICalviNiaDocumentExporter documentExporter)
            : base(freezer, dispatcherService)
        {
            _eventAggregator = eventAggregator;
            _errorsHandlerService = errorsHandlerService;

            _paramsCatalogFactory = paramsCatalogFactory;
            _documentInfoFactory = documentInfoFactory;
            _formRendererFactory = fromRendererFactory;

            _dalFacade = dalFacade;
            _uowService = uowService;
            _formRep = formRep;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _activities = activities;
            _reportingStatistic = reportingStatistic;

            _windowsIdentifyService = windowsIdentifyService;
            _logger = logger;
            _pdfService = pdfService;
            _documentExporter = documentExporter;

            this.DialogRequest = new CanCloseUserDialogRequestt();
            this.ConfirmCloseDialog = new UserDialogRequest();
            this.InfoDialog = new UserDialogRequest();
            this.ErrorDialog = new UserDialogRequest();
            // Subscription comes after the dialog requests exist because the handler's error paths
            // raise ErrorDialog.
            SubscribeEvents();
        }
        #region Методы

        /// <summary>
        /// Runs on the background task started by OpenDocumentHandle. Edit and View need existing
        /// report info and go through LoadDocument, while CreateNew needs a selected form and goes
        /// through CreateDocument. If that precondition fails, the UI is unfrozen, an error is
        /// shown and the view model is closed. The method then returns before the parameter catalog
        /// is built.
        /// </summary>
        private void ConfigurateViewModel()
        {
            _logger.Log("Инициализация вью-модели документа ФНС.", Category.Info, Priority.Low);

            switch (_viewMode)
            {
                case ViewMode.Edit: case ViewMode.View:
                        if (_document.ReportInfo.IsNull())
                        {
                            // Dialogs and the CanCloseDialog notification touch bound state, so
                            // they are sent to the UI thread from this worker thread.
                            _dispatcherService.ExecuteInUIThread(() =>
                                {
                                    _freezeIndeicator.UnFreeze();
                                    ErrorDialog.Raise("Просмотр документа не поддерживается...");
                                    CanCloseDialog = true;
                                });
                            return;
                        }
                        LoadDocument();
                    break;
                case ViewMode.CreateNew:
                    // Создание запрещено если невыбрана форма
                    if (_formInfo.IsNull())
                    {
                        _dispatcherService.ExecuteInUIThread(() =>
                            {
                                _freezeIndeicator.UnFreeze();
                                ErrorDialog.Raise("Просмотр документа не поддерживается...");
                                CanCloseDialog = true;
                            });
                        return;
                    }
                    this.CreateDocument();
                    break;
                default:
                    // An unknown mode throws, and the error action wrapping OpenDocumentHandle's
                    // task receives the exception.
                    throw new Exception("Неизвестный режим открытия документа");
            }

            // The catalog is built only after _document has been created or reloaded, because the
            // factory takes the document as input.
            this.ConfigurateParamsCatalog();
            _logger.Log(
                        string.Format("{0} документа {1}", _viewMode == ViewMode.CreateNew ? "Создание" : "Открытие", _document.FileName),
                        Category.Info, Priority.Low);
        }

        /// <summary>
        /// Builds the document through the repository's fluent builder, using the current time and
        /// connection. It then stamps the report info from the selected form's label, identifier
        /// and version, together with the chosen year and period. The document is marked viewed and
        /// tagged with the current Windows login. No repository Save happens here; SaveDocument
        /// writes it later. Commands are configured only if the whole body succeeds.
        /// </summary>
        private void CreateDocument()
        {
                    _errorsHandlerService.CreateAction(this, "CreateDocument",
                                                           "Создание нового документа",
                                                           "Произошла ошибка при создании нового документа.",
                                                           () => CanCloseDialog = true,
                                                           () =>
                                                               {
                                                                   _document =
                                                                       this._dalFacade.Repositories.DocumentRepository.CreateNew()
                                                                                                                      .CreationDate(DateTime.Now)
                                                                                                                      .ForConnection(
                                                                                                                          _connection)
                                                                                                                      .Done();
                                                                   _document.SetReportInfo(_formInfo.ReportingInfo.Label, _selectedYear, _selectedPeriod, 
                                                                                            _formInfo.ReportingInfo.Identifier, _formInfo.Version);
                                                                   _document.Viewed = true;
                                                                   _document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
                                                                   this.ConfigureCommands();
                                                               }).Invoke();
        }

        /// <summary>
        /// Works inside a new unit-of-work scope. A missing form, a form without a resource or
        /// empty content throws, and the error fallback then sets CanCloseDialog. An unviewed
        /// document is marked viewed, a view-state event is published, and the change is saved and
        /// committed. An already viewed document leaves the scope without a commit.
        /// </summary>
        private void LoadDocument()
        {
            _errorsHandlerService.CreateAction(this, "LoadDocument",
                                                "Загрузка документа",
                                                "Произошла ошибка при загрузке документа.",
                                                () => CanCloseDialog = true,
                                                () =>
                                                {
                                                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                                                {
                                                // Reloads the document with its content included, so
                                                // the stored bytes are available to CreateRenderer
                                                // and GetActualData.
                                                _document = _dalFacade.Repositories.DocumentRepository.Reload(_document, _dalFacade.Includes.DocumentIncludes.IncludeContent);

                                                    // Both the form code and the version must match, so
                                                    // a document opens with the form version recorded in
                                                    // its report info, not just any form with the same
                                                    // code.
                                                    _formInfo = this._formRep.GetAll()
                                                                                .FirstOrDefault(f => f.ReportingInfo.Identifier == _document.ReportInfo.FormCode && f.Version == _document.ReportInfo.Version);
                                                    if (_formInfo == null || _formInfo.FormResource == null)
                                                    {
                                                        throw new ApplicationException("Визуальная форма для выбранного документа не найдена.");
                                                    }
                                                    // A zero-length content stream would give the
                                                    // renderer nothing to show in Edit or View mode, so
                                                    // it is rejected here.
                                                    if (_document.Content.Length == 0)
                                                    {
                                                        throw new Exception("У документа отсутствует содержимое");
                                                    }

                                                    if (!_document.Viewed)
                                                    {
                                                        _document.Viewed = true;
                                                        // The event carries the identifier as a string with
                                                        // IsViewed true and the CalviNia module type, so
                                                        // subscribers can update the document's viewed
                                                        // state.
                                                        _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(new DocumentViewStateChangedEvent()

                                                        {
                                                            DocumentIdentifier = _document.Identifier.ToString(),
                                                            IsViewed = true,
                                                            modulType = ModuleType.CalviNia
                                                        });

                                                        this._dalFacade.Repositories.DocumentRepository.Save(_document);
                                                        scope.Commit();
                                                    }
                                                } 
                                                    // Runs after the scope is disposed and only when no
                                                    // exception was thrown, so a failed load leaves the
                                                    // commands unset.
                                                    this.ConfigureCommands();
                                                }).Invoke();
        }

        private void ConfigurateParamsCatalog()
        {
            _paramsCatalog = _paramsCatalogFactory.CreateCatalog(_connection, _paramsCatalog, _document);
        }

        /// <summary>
        /// Blocks the calling worker thread until the renderer task finishes, then installs the
        /// renderer. OpenDocumentHandle calls it off the UI thread, and SetRenderer passes the
        /// visual element to the UI thread itself.
        /// </summary>
        private void DisplayDocument()
        {
            var taskRend =  CreateRenderer();
            Task.WaitAll(taskRend);
            SetRenderer(taskRend.Result);
        }

        /// <summary>
        /// CreateNew renders an empty form from the catalog. Edit and View also pass the stored
        /// content bytes with the matching mode. Any other mode returns null instead of a task.
        /// </summary>
        private Task<IFormRenderer> CreateRenderer()
        {
            switch (_viewMode)
            {
                case ViewMode.CreateNew:
                    return _formRendererFactory.CreateRenderer(_formInfo, _paramsCatalog);
                case ViewMode.Edit:
                    return _formRendererFactory.CreateRenderer(_formInfo, _paramsCatalog, ViewMode.Edit, _document.Content.ReadAllBytes());
                case ViewMode.View:
                    return _formRendererFactory.CreateRenderer(_formInfo, _paramsCatalog, ViewMode.View, _document.Content.ReadAllBytes());
                default:
                    return null;
            }
        }

        /// <summary>
        /// Stores the renderer and, when it implements IStructureNotification, copies its
        /// structure-visibility changes into IsShowingStructure. The visual element is fetched and
        /// announced on the UI thread because it is a WPF element bound by the view.
        /// </summary>
        private void SetRenderer(IFormRenderer renderer)
        {
            _formRenderer = renderer;

            var fromStructureStatus = _formRenderer as IStructureNotification;

            if (fromStructureStatus != null)
            {
                fromStructureStatus.OnChangeStructureShowing += isShowing =>
                    {
                        IsShowingStructure = isShowing;
                        // IsShowingStructure is an auto-property, so the change notification has
                        // to be raised here by hand.
                        this.RaisePropertyChanged(()=> IsShowingStructure);
                    };
            }

            _dispatcherService.ExecuteInUIThread(() =>
            {
                VisualReportForm = _formRenderer.GetVisualForm();
                this.RaisePropertyChanged(() => VisualReportForm);
            });
        }

        /// <summary>
        /// Freezes the UI and builds a View-mode renderer from the document's stored content on a
        /// task. The continuation installs the new renderer if one was produced and then unfreezes.
        /// The content argument is only rewound; the renderer bytes come from _document.Content.
        /// </summary>
        private void RefreshVisualForm(Stream content)
        {
            _freezeIndeicator.Freeze();

            var cancellationTokenSource = new CancellationTokenSource();

            Task.Factory.StartNew<IFormRenderer>(_errorsHandlerService.CreateFunction(this, "RefreshVisualForm",
                                                    "Обновление визуальной формы",
                                                    "Произошла ошибка при обновлении формы. Начало",
                                                    () => null,
                                                    () =>
                                                        {
                                                            // Rewinds the passed stream to the start before the
                                                            // document content is read.
                                                            content.Position = 0;
                                                            var taskRen = _formRendererFactory.CreateRenderer(this._formInfo,
                                                                                                              _paramsCatalog,
                                                                                                              ViewMode.View, 
                                                                                                              _document.Content.ReadAllBytes());
                                                            Task.WaitAll(taskRen);
                                                            return taskRen.Result;
                                                        }), cancellationTokenSource.Token)
                                       .ContinueWith(t =>
                                       {
                                           _errorsHandlerService.CreateAction(this, "RefreshVisualForm",
                                                                            "Обновление визуальной формы",
                                                                            "Произошла ошибка при обновлении формы. Продолжение",
                                                                            () => CanCloseDialog = true,
                                                                            () =>
                                                                           {
                                                                               if (t.IsCanceled)
                                                                               {
                                                                                   return;
                                                                               }
                                                                               // A null result is what the first stage's error
                                                                               // fallback returns, and in that case the current
                                                                               // renderer stays in place.
                                                                               if (t.Result != null)
                                                                                   SetRenderer(t.Result);
                                                                               _dispatcherService.ExecuteInUIThread(() => _freezeIndeicator.UnFreeze());
                                                                           }).Invoke();
                                       });
        }

        /// <summary>
        /// Reached only through CanCloseDialog becoming true. Unsubscribing first keeps a later
        /// open event from reaching a closed instance. The renderer is disposed only when it
        /// implements IDisposable.
        /// </summary>
        private void CleanViewModel()
        {
            UnSubscribeEvents();

            VisualReportForm = null;
            DialogRequest = null;
            ConfirmCloseDialog = null;
            if (_formRenderer != null)
            {
                if (_formRenderer is IDisposable)
                {
                    ((IDisposable)_formRenderer).Dispose();
                }
                _formRenderer = null;
            }
        }
        #endregion

        #region Свойства
        /// <summary>
        /// Raising the change lets the view react and close. A true value also runs CleanViewModel,
        /// so every error fallback that sets it tears down the renderer and the subscription. A
        /// false value only notifies.
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canClose; }
            protected set
            {
                _canClose = value;
                this.RaisePropertyChanged(() => CanCloseDialog);
                if (_canClose)
                {
                    CleanViewModel();
                }
            }
        }

        public UIElement VisualReportForm
        {
            get;
            protected set;
        }

        /// <summary>
        /// Holds the selected form's label, or an empty string before a form is known. Its change
        /// is raised once the open sequence finishes.
        /// </summary>
        public string DocumentName
        {
            get
            {
                if (_formInfo == null)
                {
                    return string.Empty;
                }
                return _formInfo.ReportingInfo.Label;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                // Returns the default DateTime until a document has been assigned.
                return _document == null ? new DateTime() : _document.CreationDate;
            }
        }

        public bool IsShowingStructure
        {
            get;
            private set;
        }
        

        #endregion

        #endregion
        #region KeepAlive

        public bool KeepAlive
        {
            get { return false; }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; protected set; }

        public UserDialogRequest ConfirmCloseDialog { get; protected set; }

        public UserDialogRequest InfoDialog { get; protected set; }

        public UserDialogRequest ErrorDialog { get; protected set; }

        #endregion KeepKive
        /// <summary>
        /// Publishes navigation back to the main header part on the UI thread, then sets
        /// CanCloseDialog, which cleans up this view model.
        /// </summary>
        private void Close()
        {
            _dispatcherService.ExecuteInUIThread(() => _eventAggregator.GetEvent<HeaderNavigationEvent>()
                                                          .Publish(new HeaderNavigationEventArg(LANBEREL.Infrastructure.Interface.Enums.HeaderPartsNames.MainPart, true)));
            CanCloseDialog = true;
        }

        #region Команды

        /// <summary>
        /// Конфигурация команд
        /// </summary>
        private void ConfigureCommands()
        {
            // The commands are rebuilt after each successful create or load, and Commands is
            // raised afterwards so the bindings pick up the new instances. Save and SaveAndClose
            // share CanSave and differ only in the close flag.
            _commands["SaveAndClose"] = new DelegateCommand(() => { HandleSave(true); }, CanSave);
            _commands["Save"] = new DelegateCommand(() => { HandleSave(false); }, CanSave);
            // Outside View mode, unsaved renderer changes raise a confirmation first. OK there
            // saves and then closes, while Cancel sets CanCloseDialog directly. With no changes,
            // or in View mode, Close runs at once.
            _commands["Close"] = new DelegateCommand(() =>
            {
                if(_viewMode != ViewMode.View)
                {
                   if( _formRenderer.FormHasChanged)
                   {
                       this.ConfirmCloseDialog.Raise(
                           CommandInfo.GetInfo("utility:OKCommand", () => { HandleSave(true); }),
                           CommandInfo.GetInfo("utility:CancelCommand", () => { CanCloseDialog = true; }));
                      return;
                   }
                    
                }
                Close();
            });

            _commands["Upload"] = new DelegateCommand(HandleUpload, CanUpload);
            _commands["Print"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandlePrint, CanPrint));
            this.RaisePropertyChanged(() => Commands);
        }

        private bool CanUpload()
        {
            return _viewMode != ViewMode.View;
        }

        /// <summary>
        /// Shows an information dialog. Its close command saves the document and, once the save
        /// succeeds, exports it by identifier.
        /// </summary>
        private void HandleUpload()
        {
            _dispatcherService.ExecuteInUIThread(() =>
            {
                InfoDialog.Raise("Отправка формы возможна в Центр занятости по электронной почте. Адрес отправки отчета вы можете узнать на сайте Центра занятости населения вашего региона",
                    CommandInfo.GetInfo("utility:CloseCommand", () =>
                    {
                        SaveDocument(() => _documentExporter.Export(this._document.Identifier));
                    }));
            });
        }

        private bool CanPrint()
        {
            return true;
        }

        private void HandlePrint()
        {
            // Saves first so the current renderer content is stored, then exports the document by
            // identifier in the after-save action.
            SaveDocument(() => _documentExporter.Export(this._document.Identifier));
        }

        private bool CanSave()
        {
            return _viewMode != ViewMode.View;
        }

        /// <summary>
        /// Freezes the UI, and SaveDocument's continuation unfreezes it. After a successful save it
        /// publishes the company for tree counter recalculation. A newly created document also
        /// publishes a null selected-company change. With the close flag set it then calls Close.
        /// </summary>
        private void HandleSave(bool isCloseAfterSave)
        {
            _freezeIndeicator.Freeze();
            this.SaveDocument(() =>
            {
                  _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(this._connection.Company);
                  if (_viewMode == ViewMode.CreateNew)
                  {
                      this._eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
                  }
                  if (isCloseAfterSave)
                  {
                      Close();
                      
                  }
            }
            );
          
        }

        /// <summary>
        /// Reads the content and the file name from the renderer on the calling thread, before the
        /// task starts. Inside a scope it replaces the stored content, saves and commits. A new
        /// document's first save also increments the company's Dirty counter. The local saved flag
        /// tells the continuation whether the body ran to its end.
        /// </summary>
        private void SaveDocument(Action afterSaveAction)
        {
           // Blocks until the renderer has produced the bytes, or takes the stored bytes in View
           // mode.
           var actualData = GetActualData();
           var saved = false;
       
           this._document.FileName = _formRenderer.GetDocumentName();
           Task.Factory.StartNew( _errorsHandlerService.CreateAction(this, "SaveDocument",
                                             "Сохранение документа",
                                             "Не удалось сохранить документ. Начало",
                                             () => CanCloseDialog = true,
                                             () =>
                                                 {
                                                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ScopeRequired))
                                                {
                                                     // Truncates before writing so shorter new content
                                                     // leaves no old tail. For example, writing 60 bytes
                                                     // over 100 without truncation would leave bytes 60
                                                     // to 99 in place.
                                                     this._document.Content.SetLength(0);
                                                     this._document.Content.WriteData(actualData);
                                                     // Rewinds the stream so whatever reads it next,
                                                     // starting with the repository Save, begins at the
                                                     // first byte.
                                                     this._document.Content.Position = 0;
                                                     this._dalFacade.Repositories.DocumentRepository.Save(_document);
                                                    scope.Commit();
                                                 }

                                                     // With _isSaved checked here, repeated saves of one
                                                     // new document count it only once.
                                                     if (_viewMode == ViewMode.CreateNew && !_isSaved)
                                                     {
                                                         _reportingStatistic.IncrementCounter(_connection.Company,
                                                                                              LANBEREL.CalviNia.LogicLayer.Enums.CounterType.Dirty);
                                                     }
                                                     _isSaved = true;
                                                     saved = true;
                                                 })).ContinueWith(t =>
                                                                  {
                                                                      // The save's own errors are caught inside the task
                                                                      // by the error handler, so afterSaveAction runs only
                                                                      // when the write completed.
                                                                      _dispatcherService.ExecuteInUIThread(() =>_freezeIndeicator.UnFreeze());
                                                                      if(t.IsCanceled || !saved)
                                                                      {
                                                                          return;
                                                                      }
                                                                      // The follow-up runs on the UI thread inside its own
                                                                      // error action, whose fallback sets CanCloseDialog
                                                                      // if the follow-up throws.
                                                                      _dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "SaveDocument",
                                                                                  "Сохранение документа",
                                                                                  "Не удалось сохранить документ. Продолжение",
                                                                                  () => CanCloseDialog = true,
                                                                                 afterSaveAction));
                                                                  });
        }

        #endregion

        

        #region Обработка Событий

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<CalviNiaOpenDocumentEvent>().Subscribe(OpenDocumentHandle);
        }

        private void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<CalviNiaOpenDocumentEvent>().Unsubscribe(OpenDocumentHandle);
        }

        /// <summary>
        /// Runs the whole open sequence on a long-running task. It copies the event argument into
        /// fields, creates or loads the document, then builds and installs the renderer. It polls
        /// IsLoadComplete every 50 ms until loading ends, then unfreezes and refreshes the name and
        /// date bindings on the UI thread.
        /// </summary>
        private void OpenDocumentHandle(CalviNiaOpenDocumentEventArg arg)
        {
            _freezeIndeicator.Freeze();
            
            // LongRunning asks the scheduler for a dedicated thread, which suits this task since
            // it blocks on renderer tasks and sleeps while polling.
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "HandleViewDocument", "Открытие документа",
                                                  "Не удалось открыть документ", () => CanCloseDialog = true,
                                                  () =>
                                                      {
                                                          _document = arg.Document;
                                                          _viewMode = arg.Mode;
                                                          _connection = arg.Connection;
                                                          _formInfo = arg.SelectedFormInfo;
                                                          _selectedPeriod = arg.SelectedPeriod;
                                                          _selectedYear = arg.SelectedYear;
                                               
                                                          ConfigurateViewModel();
                                                          DisplayDocument();
                                                          while (!_formRenderer.IsLoadComplete)
                                                          {
                                                              Thread.Sleep(50);
                                                          }                                         
                                                         _dispatcherService.ExecuteInUIThread(() =>
                                                             {
                                                                 _freezeIndeicator.UnFreeze();
                                                                 RaisePropertyChanged(()=> DocumentName);
                                                                 RaisePropertyChanged(()=> CreationDate);
                                                            });
                                                           
                                                      }), TaskCreationOptions.LongRunning);
        }
        #endregion

        /// <summary>
        /// In Edit or CreateNew mode with a visual form present, it asks the renderer for the
        /// content and blocks until the bytes arrive. In View mode, or before any form is shown, it
        /// returns the stored content unchanged.
        /// </summary>
        private byte[] GetActualData()
        {
            if (_viewMode != ViewMode.View && VisualReportForm != null)
            {
                var task  = _formRenderer.GetDocumentContent(true);
                Task.WaitAll(task);
                return task.Result;
            }
            return _document.Content.ReadAllBytes();
        }
    }
}
