/*
 * Backs a dialog that creates, opens or edits one PFR include document and shows it as a rendered
 * form. The constructor starts loading on a long-running background task. That task reads the
 * module environment, resolves the connection and document, builds a parameter catalog, creates a
 * form renderer, publishes its visual form on the UI thread, and only then registers commands. The
 * current renderer is the shared state behind Save, the XML view and export, and the XML view can
 * swap it for one rebuilt from edited bytes. Assigning CanCloseDialog disposes the renderer, and
 * Save hands the finished document to a callback taken from the module environment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.XSD;
using LANBEREL.Pfr.Module.Factories;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Pfr.Module.Views;
using System.Threading;
using System.Threading.Tasks;
using LANBEREL.PrintDocuments;
using LANBEREL.PrintDocuments.PDFService;

namespace LANBEREL.Pfr.Module.Views
{
    internal partial class PfrIncludeDocumentViewModel : UIFreezeIndicatorViewModel, IPfrIncludeDocumentViewModel
    {
        #region Поля

        private string _documentName;
        private UIElement _visualReportForm;
        private IDocument _document;
        private ICompany _company;
        private IPfrModuleEnvironment _moduleEnvironment;
        private readonly IFormRendererFactory<IPfrFormInfo> _formRendererFactory;
        /// <summary>
        /// Current renderer. SetRenderer sets it, UpdateDocument replaces it after XML editing, and
        /// CleanViewModel disposes and clears it whenever CanCloseDialog is assigned.
        /// </summary>
        private IFormRenderer _formRenderer;
        private IXsdRepository _xsdLoader;
        private IDocumentSummaryService _documentSummaryService;
        private IHostContentFactory _hostfactory;
        private IXmlValidationByXsdService _validationService;
        private IDocumentParamsCatalogFactory _paramsFactory;
        private IDocumentTransformFactory _transformFactory;
        /// <summary>
        /// Read from the module environment in SetupViewModel. Create builds a new document, while
        /// Open and Edit use the document passed in. Open also disables Save and makes ActualData
        /// return the stored bytes.
        /// </summary>
        private ViewMode _viewMode;
        private IPfrFormInfo _formInfo;
        private IPfrUoWService _pfrUowService;
        private IPfrDalFacade _dalFacade;
        private IConnection _connection;
        /// <summary>
        /// Built after the connection and document are known, and passed to every renderer the
        /// factory creates, including the one rebuilt after XML editing.
        /// </summary>
        private IParamsCatalog<object> _catalog;
        private CancellationToken _displayToken;
        private bool _canClose;
        private IRegionManager _regionManager;
        private IErrorsHandlerService _errorsHandlerService;
        private IPdfService _pdfService;

        public UserDialogRequest ContinueFromRequest { get; private set; }
        #endregion

        #region Конструктор

        /// <summary>
        /// The dialog requests are created before OnLoad, so the background load and its failure
        /// paths can raise them. OnLoad returns at once while loading continues on another thread.
        /// </summary>
        public PfrIncludeDocumentViewModel(IPfrModuleEnvironment moduleEnvironment, 
            IFormRendererFactory<IPfrFormInfo> formRendererFactory,
            IXsdRepository xsdLoader,
            IPfrUoWService pfrUowService,
            IPfrDalFacade dalFacade,
            IDocumentSummaryService documentSummaryService,
            IHostContentFactory hostfactory,
            IXmlValidationByXsdService validationService,
            IDocumentParamsCatalogFactory paramsFactory,
            IDocumentTransformFactory transformFactory,
            IRegionManager regionManager,
            IErrorsHandlerService errorsHandlerService,
            IUIFreezeIndicator freezeIndeicator,
            IPdfService pdfService,
            IDispatcherService dispatcherService)
            : base(freezeIndeicator, dispatcherService)
        {
            _moduleEnvironment = moduleEnvironment;
            _formRendererFactory = formRendererFactory;
            _xsdLoader = xsdLoader;
            _documentSummaryService = documentSummaryService;
            _regionManager = regionManager;
            _hostfactory = hostfactory;
            _validationService = validationService;
            _paramsFactory = paramsFactory;
            _transformFactory = transformFactory;
            _pfrUowService = pfrUowService;
            _dalFacade = dalFacade;
            _errorsHandlerService = errorsHandlerService;
            _pdfService = pdfService;

            DialogRequest = new CanCloseUserDialogRequestt();
            this.InfoDialog = new UserDialogRequest();
            this.ErrorDialog = new UserDialogRequest();
            this.ContinueFromRequest = new UserDialogRequest();

            this.OnLoad();
        }
        #endregion

        #region Свойства
        /// <summary>
        /// Set from the form label at the end of setup. The setter skips notification when the
        /// value is unchanged.
        /// </summary>
        public string DocumentName
        {
            get
            {
                return _documentName;
            }
            private set
            {
                if (_documentName == value)
                {
                    return;
                }

                _documentName = value;
                RaisePropertyChanged(() => DocumentName);
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue until a document is known. No setter raises its change, so
        /// SetupViewModel notifies it explicitly once the document is resolved.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                if (_document == null)
                {
                    return DateTime.MinValue;
                }
                return _document.CreationDate;
            }
        }

        /// <summary>
        /// Has no backing notification of its own; SetupViewModel raises the change after the
        /// company is read.
        /// </summary>
        public string CompanyName
        {
            get
            {
                return _company.With(c => c.TitleWithComment);
            }
        }

        public UIElement VisualReportForm
        {
            get
            {
                return _visualReportForm;
            }
            protected set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => VisualReportForm);
            }
        }

        /// <summary>
        /// Assigning any value, true or false, disposes the current renderer before notifying. As a
        /// result, the Close command, a completed save and the load, render and update failure
        /// paths all release the form.
        /// </summary>
        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            private set
            {
                _canClose = value;
                CleanViewModel();
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Changed only by the handler SetRenderer attaches when the renderer implements
        /// IStructureNotification. The private setter does not notify, so that handler raises the
        /// change itself.
        /// </summary>
        public bool IsShowingStructure
        {
            get;
            private set;
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }
        #endregion

        #region Методы
        /// <summary>
        /// Runs on the background load task. The order matters: the connection must be found before
        /// a new document is bound to it, and the catalog is built from the connection, the
        /// document and the mode.
        /// </summary>
        private void SetupViewModel()
        {
            #region Получаем входные факторы

            // The direct casts throw InvalidCastException when a stored value has another type.
            // The company uses as, so a value of another type leaves it null.
            this._viewMode = (ViewMode)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.IncludeDocumentViewMode);

            this._formInfo = (IPfrFormInfo)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.IncludeRepoкtingForm);

            this._company = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            string _currentConnectionRegNumber = (string)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.CurrentConnectionRegNumber);
            #endregion

            #region
            // The query runs inside a unit-of-work scope that is disposed right after.
            // SingleOrDefault yields null when no available, non-archive connection has this
            // registration number, and it throws when more than one does.
            using (_pfrUowService.GetScope())
            {
                //reg number
                var connectionRepo = _dalFacade.Repositories.ConnectionRepository;
                this._connection = connectionRepo
                    .Query(new PfrConnectionQueryParam()
                    {
                        ForArchiveCompany = false,
                        IsAvailable = true,
                        RegNumber = _currentConnectionRegNumber,
                    })
                    .SingleOrDefault();
            }

            // Any mode other than Create, Open or Edit stops setup with an exception, which
            // propagates out to the action built in OnLoad.
            switch (_viewMode)
            {
                case ViewMode.Create:
                    SetupInCreateMode();
                    break;
                case ViewMode.Open:
                case ViewMode.Edit:
                    SetupInOpenMode();
                    break;
                default:
                    throw new Exception("Unknown view mode.");
            }
            #endregion

            RaisePropertyChanged(() => CompanyName);
            RaisePropertyChanged(() => CreationDate);

            this.DocumentName = _formInfo.Label;
         

            // Runs last because the catalog needs the connection, the document and the view mode
            // that were resolved above.
            this.ConfigurateParamsCatalog();
        }

        /// <summary>
        /// Disposes the renderer only when it implements IDisposable, but clears the field in both
        /// cases, so later calls do nothing.
        /// </summary>
        private void CleanViewModel()
        {
            if (_formRenderer != null)
            {
                if (_formRenderer is IDisposable)
                {
                    ((IDisposable)_formRenderer).Dispose();
                }

                _formRenderer = null;
            }
        }

        private void SetupInCreateMode()
        {
            // The new document gets the form's type and version, the connection found above
            // (possibly null) and a creation time of the current UTC instant with Utc kind.
            _document = _dalFacade.Repositories.DocumentRepository.CreateNew()
            .SetTypeAndVersion(_formInfo.DocumentType, _formInfo.Version)
            .ForConnection(this._connection)
            .CreationDate(new DateTime(DateTime.UtcNow.Ticks, DateTimeKind.Utc))
            .Done();
            _document.ExchangeDocType = _formInfo.DocumentType.ConvertToDocumentType();
        }

        private void SetupInOpenMode()
        {
            // as yields null when the parameter is not an IDocument. Open and Edit rendering later
            // read this document's content.
            this._document = this._moduleEnvironment.GetParameter(ModuleEnvironmentParams.IncludeOpenDocument) as IDocument;
        }
        /// <summary>
        /// In Create mode the pack number and year is always added, while the insurant name is
        /// added only if the environment holds it. In Create or Edit mode, any selected workers are
        /// copied into the catalog and then removed from the environment, so they are used once and
        /// a later dialog does not receive them again.
        /// </summary>
        private void ConfigurateParamsCatalog()
        {
            this._catalog = _paramsFactory.CreateCatalog(this._connection, this._document, this._viewMode, null);
            if (this._viewMode == ViewMode.Create)
            {
                this._catalog.AddParameter(FormParams.PFR.PackNumberAndYear, this._moduleEnvironment.GetParameter(ModuleEnvironmentParams.IncludeDocumentPackNumber).ToString());
                if (_moduleEnvironment.Contains(ModuleEnvironmentParams.Section6InsurantName))
                {
                    this._catalog.AddParameter(FormParams.PFR.insurantName, _moduleEnvironment.GetParameter(ModuleEnvironmentParams.Section6InsurantName));
                }
            }
            if (this._viewMode == ViewMode.Edit || this._viewMode == ViewMode.Create)
            {
                if (this._moduleEnvironment.Contains(ModuleEnvironmentParams.SelectedWorkers))
                {
                    this._catalog.AddParameter(FormParams.Shared.dictionaryWorkers, this._moduleEnvironment.GetParameter(ModuleEnvironmentParams.SelectedWorkers));
                    this._moduleEnvironment.RemoveParameter(ModuleEnvironmentParams.SelectedWorkers);
                }
            }
        }

        /// <summary>
        /// Blocks the background load thread until the renderer task finishes, then installs the
        /// result as the current renderer.
        /// </summary>
        private void DisplayDocument()
        {
            var task = CreateRenderer();
            Task.WaitAll(task);

            this.SetRenderer(task.Result);
        }

        /// <summary>
        /// Create renders an empty form from the catalog. Open and Edit render the stored bytes in
        /// their own mode, and OpenWithErrors renders the stored bytes in Create mode. Exceptions
        /// thrown while starting the factory call close the dialog and post the message to the UI
        /// thread, and in that case null is returned, as it is for any mode not listed.
        /// </summary>
        private Task<IFormRenderer> CreateRenderer()
        {
            try
            {
                switch (this._viewMode)
                {
                    case ViewMode.Create:
                        return _formRendererFactory.CreateRenderer(this._formInfo, _catalog, this._formController_ValidationEvent);
                    case ViewMode.Open:
                    case ViewMode.Edit:
                        return this._formRendererFactory.CreateRenderer(this._formInfo, this._catalog, this._viewMode, this._document.Content.ReadAllBytes(), this._formController_ValidationEvent);
                    case ViewMode.OpenWithErrors:
                        return this._formRendererFactory.CreateRenderer(this._formInfo, this._catalog, ViewMode.Create, this._document.Content.ReadAllBytes(), this._formController_ValidationEvent);
                }
            }
            catch (Exception ex)
            {
                this.CanCloseDialog = true;
                _dispatcherService.ExecuteInUIThread(() => this.ErrorDialog.Raise(string.Format("При открытии формы возникла ошибка: {0}", ex.Message)));
            }
            return null;
        }

        protected void OnLoad()
        {
            // The freeze indicator is switched on here and switched off only at the end of the
            // success path inside the task.
            _freezeIndeicator.Freeze();

            // The errors handler service wraps the work together with a callback that sets
            // CanCloseDialog. LongRunning hints that the scheduler should use a dedicated thread,
            // because this work blocks on renderer tasks.
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "OnLoad", "Загрузка документа", "Не удалось отобразить документ", () => this.CanCloseDialog = true, () =>
            {
                this.SetupViewModel();
                this.DisplayDocument();
                this.ConfigureCommands();
                _freezeIndeicator.UnFreeze();
            }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Commands are registered only after the document has been rendered, and Commands is then
        /// notified so bindings pick them up. Save, XmlView and Close are wrapped in
        /// AutoCanExecuteCommandWrapper, while ExportToFile is a plain DelegateCommand and is not
        /// registered at all for RegisterFormatI documents.
        /// </summary>
        private void ConfigureCommands()
        {
            this._commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSave, CanSave));

            // The XML view runs under RunWithFreeze, so the UI stays frozen while the view is
            // being prepared.
            this._commands["XmlView"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(() => RunWithFreeze(this.OnXmlView), CanXmlView));

            if (this._formInfo.DocumentType != PFRDocumentType.RegisterFormatI)
                this._commands["ExportToFile"] = new DelegateCommand(this.OnExportToFile, this.CanExportToFile);

            this._commands["Close"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
                {
                    this.CanCloseDialog= true;
                }));
            RaisePropertyChanged(() => Commands);
        }

        private bool CanXmlView()
        {
            return true;
        }

        private void OnXmlView()
        {
            // The action built by the errors handler service is invoked immediately. Its failure
            // callback sets CanCloseDialog, which disposes the renderer.
            this._errorsHandlerService.CreateAction(this, "OnXmlView", "Отображение XML-вида документа", "Не удалось отобразить XML-вид документа", () => this.CanCloseDialog = true,
                 () =>
            {

                // The schemas are not loaded here. The accessor defers loading until the XML view
                // model calls it.
                Func<IEnumerable<IXsdSchema>> xsdAccessor = () => _xsdLoader.Load(this._formInfo.SchemaResource);
                this._dispatcherService.ExecuteInUIThread(() =>
                {
                    // The view model receives ActualData read at this moment. Edited bytes come
                    // back through the callback into UpdateDocument.
                    var viewModel = new PfrXmlDocumentViewModel(ActualData, xsdAccessor, this._viewMode, _validationService, s =>
                    {
                        this.UpdateDocument(s);
                    },_pdfService);
                    var view = new PfrXmlDocumentView(viewModel);
                    var content = _hostfactory.CreateHost();

                    // The host content is raised through DialogRequest, and the view is then
                    // registered for the host's region by name.
                    DialogRequest.Raise(content);
                    _regionManager.RegisterViewWithRegion(content.RegionName, () => view);
                });
            })();
        }

        /// <summary>
        /// Rebuilds the form from bytes edited in the XML view. An Edit-mode renderer is created on
        /// a background task that waits on the factory task, with no validation callback; the
        /// result is then installed on the UI thread.
        /// </summary>
        private void UpdateDocument(byte[] content)
        {
            this._freezeIndeicator.Freeze();
            // This local source is not cancelled anywhere in this method, so the IsCanceled check
            // is the only path that gates the continuation.
            var cancellationTokenSource = new CancellationTokenSource();
            
            // Инициализируем пересчитанный вариант документа
            Task.Factory.StartNew(_errorsHandlerService.CreateFunction(this, "UpdateDocument", "Start Task", 
                () =>
                {
                    var freshTask = _formRendererFactory.CreateRenderer(this._formInfo, this._catalog, ViewMode.Edit, content, null);
                    Task.WaitAll(freshTask);
                    return freshTask.Result;
                }),
                cancellationTokenSource.Token).ContinueWith(t =>
            {
                // The continuation runs off the UI thread, so the renderer swap is posted to the
                // UI thread. If the swap fails, CanCloseDialog is set, which disposes whatever
                // renderer is current at that point.
                if (t.IsCanceled == false)
                {
                    //post to UI thread
                    this._dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "UpdateDocument", "Continue Task", 
                        () =>
                    {
                        this.CanCloseDialog = true;
                    }, () =>
                    {
                        // The renderer and its visual form are replaced, so Save and ActualData
                        // use the edited content; the previous renderer is disposed afterwards.
                        var oldRenderer = this._formRenderer as IDisposable;
                        this.SetRenderer(t.Result);
                        if (oldRenderer != null)
                        {
                            this._dispatcherService.ExecuteInUIThread(() => oldRenderer.Dispose());
                        }
                        this._freezeIndeicator.UnFreeze();
                    }));
                }
            });    
        }

        private bool CanSave()
        {
            // Only Open mode blocks saving. Create and Edit, along with any other mode, allow it.
            return _viewMode != ViewMode.Open;
        }

        /// <summary>
        /// Обработчик сохранения документа
        /// </summary>
        private void HandleSave()
        {
            this._freezeIndeicator.Freeze();
            // The file name is taken from the renderer on the calling thread before any background
            // work starts. It later becomes the document's FileName and the identifier passed to
            // the transform.
            string identifir = this._formRenderer.GetDocumentName();
            
            var cancellationTokenSource = new CancellationTokenSource();
            // Готовим технологическую задачу
            Task.Factory.StartNew(_errorsHandlerService.CreateFunction(this, "HandleSave", "Start Task", () => _formRenderer.GetDocumentContent(true).Result,
                () =>
            {
                byte[] content = null;
                this._dispatcherService.ExecuteInUIThread(() => content = this.ActualData);
                return content;
            }), cancellationTokenSource.Token)
                .ContinueWith(t =>
                {
                    if (t.IsCanceled == false)
                    {
                        // The raw content is written and rewound, then read back through the
                        // identifier transform. The stream is truncated to zero length before the
                        // transformed bytes go in. For example, if 1000 raw bytes become 980
                        // transformed bytes, no 20-byte tail of the old content is left behind.
                        this._document.ClearContent();
                        this._document.Content.WriteData(t.Result);
                        this._document.Content.Position = 0;
                        this._document.FileName = identifir;

                        byte[] resultBytes = _transformFactory.UpdateIdentifire(identifir).GetResult().Transform(this._document.Content.ReadAllBytes());
                        this._document.Content.SetLength(0);
                        this._document.Content.WriteData(resultBytes);
                        this._document.Content.Position = 0;

                        // as yields null when the stored value is not an Action<IDocument>.
                        Action<IDocument> addAction = this._moduleEnvironment.GetParameter(ModuleEnvironmentParams.AddIncludeDocumentAction) as Action<IDocument>;


                        // The callback and unfreeze run on the UI thread. Closing afterwards
                        // disposes the renderer only once the document has been handed over, and a
                        // failure here also sets CanCloseDialog.
                        this._dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "HandleSave", "Continue Task", () => this.CanCloseDialog = true,
                            () =>
                        {
                            addAction(this._document);
                            this._freezeIndeicator.UnFreeze();
                            this.CanCloseDialog = true;
                        }));                        
                    }
                }
            );
        }

        

        private void OnExportToFile()
        {
            // Runs on the thread that invokes the command and shows the file dialog there.
            string targetFile;
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Title = Text.ExportSaveDialogTitle;

            // Any exception, whether from reading ActualData, from the dialog or from writing the
            // file, is reported as ExportAbort along with its message.
            try
            {
                var fileContent = this.ActualData;
                if (fileContent != null)
                {
                    // The suggested name is the document's FileName, or the renderer's document
                    // name when FileName is null.
                    fileDialog.FileName = this._document.FileName ?? this._formRenderer.GetDocumentName();
                    if (fileDialog.ShowDialog() == true)
                    {
                        targetFile = fileDialog.FileName;
                        SaveContentToFile(targetFile, fileContent);

                        this.InfoDialog.Raise(Text.ExportSuccess);
                    }
                }
                else
                {
                    // Reached when ActualData returns null, so no file dialog is shown.
                    this.ErrorDialog.Raise(Text.NoFileContent);
                }
            }
            catch (Exception ex)
            {
                this.ErrorDialog.Raise(string.Format("{0} : {1}", Text.ExportAbort, ex.Message));
            }
        }

        private void SaveContentToFile(string filename, byte[] content)
        {
            // An empty array leaves the target untouched: no file is created or overwritten.
            if (content.Length != 0)
            {
                System.IO.File.WriteAllBytes(filename, content);
            }
        }


        private bool CanExportToFile()
        {
            return true;
        }

        /// <summary>
        /// Each call subscribes a new handler to the renderer's structure event. The visual form is
        /// fetched and assigned on the UI thread because callers include background tasks.
        /// </summary>
        private void SetRenderer(IFormRenderer renderer)
        {
            this._formRenderer = renderer;
            var structNotify = this._formRenderer as IStructureNotification;
            if (structNotify != null)
            {
                structNotify.OnChangeStructureShowing += (isShowing) => { this.IsShowingStructure = isShowing; RaisePropertyChanged(() => IsShowingStructure); };
            }

            this._dispatcherService.ExecuteInUIThread(() => this.VisualReportForm = this._formRenderer.GetVisualForm());
        }
        /// <summary>
        /// In Open mode the stored bytes are returned as they are. Otherwise the renderer's current
        /// content is requested with GetDocumentContent(true), and the caller is blocked until that
        /// task completes.
        /// </summary>
        private byte[] ActualData
        {
            get
            {
                if (this._viewMode == ViewMode.Open)
                {
                    return this._document.Content.ReadAllBytes();
                }
                else
                {
                    var task = this._formRenderer.GetDocumentContent(true);
                    Task.WaitAll(task);
                    return task.Result;
                }
            }
        }

        /// <summary>
        /// Returns false until the visual form implements IControlState and reports that loading is
        /// complete. It also returns false while no visual form is set.
        /// </summary>
        protected bool IsFormLoadComplete
        {
            get
            {
                var vm = this.VisualReportForm as IControlState;
                if (vm.IsNotNull())
                {
                    return vm.IsLoadComplete;
                }
                return false;
            }
        }
        #endregion
    }
}
