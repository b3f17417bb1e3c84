/*
 * Shows one document picked from a journal, together with its signature, and lets the user save,
 * print, view as XML or recheck it. The object stays empty until a ShowAttachmentEvent arrives.
 * Its handler then runs on a background task: it stores the document, connection and form name,
 * copies the first signature that has content into bindable properties, builds the parameter
 * catalog and asks a renderer for the visual form. Every command reads the stored _document, so
 * they rely on that handler having run first. Closing unsubscribes from the event before raising
 * CanCloseDialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Factories;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintVisualService;
using LANBEREL.Repository;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.XSD;
using LANBEREL.WpfFormEngine;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Представление модели выбранного в журнале события документа
    /// </summary>
    public class AttachmentViewModel :
        UIFreezeIndicatorViewModel,
        IAttachmentViewModel
    {
        /// <summary>
        /// Флаг возможности закрыть окно
        /// </summary>
        protected bool _canClose;

        /// <summary>
        /// Блокировка подписи
        /// </summary>
        protected bool _isSignBusy;

        /// <summary>
        /// Наименование формы
        /// </summary>
        private string _formName;

        /// <summary>
        /// Представление данных
        /// </summary>
        protected UIElement _visualReportForm;

        /// <summary>
        /// Документ
        /// </summary>
        protected IDocument _document;

        /// <summary>
        /// Соединение
        /// </summary>
        protected IConnection _connection;

        /// <summary>
        /// Подпись
        /// </summary>
        protected string _signatur;

        /// <summary>
        /// Наименование файла подписи
        /// </summary>
        protected string _signaturFileName;

        /// <summary>
        /// Тип подписавшего
        /// </summary>
        protected Repository.Enums.SignerRole _signer;

        /// <summary>
        /// Флаг валидности подписи
        /// </summary>
        protected bool _signValid;
        /// <summary>
        /// Провайдер переменных пользовательского окружения
        /// </summary>
        protected IVariableResources _varRes;
        /// <summary>
        /// Агрегатор событий
        /// </summary>
        protected IEventAggregator _eventAggregator;
        /// <summary>
        /// Обработчик ошибок
        /// </summary>
        protected IErrorsHandlerService _errorsHandlerService;
        /// <summary>
        /// Провайдер фабрики Unit of Work
        /// </summary>
        protected IPfrUoWService _uowService;
        /// <summary>
        /// Gives access to the document repository, used only by the signature recheck to save a
        /// changed Verified flag.
        /// </summary>
        protected IPfrDalFacade _dalFacade;
        /// <summary>
        /// Receives the exception message when signature verification throws during a recheck.
        /// </summary>
        protected ILoggerFacade _logger;

        /// <summary>
        /// Checks the document content against the signature bytes and returns the signing
        /// certificate, if there is one.
        /// </summary>
        protected ICryptoService _cryptoService;

        /// <summary>
        /// Supplies the "pfr:PfrCertificateThumbprint" setting, an extra accepted thumbprint
        /// besides the department certificates.
        /// </summary>
        protected IPfrSettingsService _settingsService;

        /// <summary>
        /// Builds the parameter catalog that the renderer and PDF printing both use.
        /// </summary>
        protected IDocumentParamsCatalogFactory _paramsFactory;

        /// <summary>
        /// Built once in the constructor from the supplied builder; here it only provides the
        /// document id used in the default export file name.
        /// </summary>
        protected IFormController _controller;

        /// <summary>
        /// Used by the XML view command to place its view into the region of a newly created host.
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// Creates the host whose region name the XML view is registered under.
        /// </summary>
        protected IHostContentFactory _hostFactory;


        /// <summary>
        /// Сервис печати
        /// </summary>
        private readonly IPrintFacade _printFacade;

        /// <summary>
        /// Каталог параметров
        /// </summary>
        private IParamsCatalog<object> _catalog;
        /// <summary>
        /// Returns a task that produces the renderer for a form name, catalog and content bytes.
        /// </summary>
        private readonly IPfrFormRendererFactory _formRendererFactory;
        /// <summary>
        /// Сервис работы с формами ПФР
        /// </summary>
        private IPfrFormDetectService _formDetectService;


        /// <summary>
        /// Форма рендерера регламентированной формы
        /// </summary>
        private IFormRenderer _formRenderer;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="freezeIndeicator">Провайдер индикатора блокировки UI</param>
        /// <param name="varRes">Провайдер переменных пользовательского окружения</param>
        /// <param name="eventAggregator">Агрегатор событий</param>
        /// <param name="errorsHandlerService">Обработчик ошибок</param>
        /// <param name="uowService">Провайдер фабрики Unit of Work</param>
        /// <param name="dalFacade">Провайдер фасада DAL для ПФР</param>
        /// <param name="logger">Логгер</param>
        /// <param name="paramsFactory">Сервис параметров</param>
        /// <param name="printFacade">Сервис печати</param>
        /// <param name="dispatcherService">Сервис механизма следующих круговых просмотров Dispatcher</param>
        /// <param name="formRendererFactory">Динамическая фабрика рендереров</param>
        /// <param name="formDetectService">Служба определения форм</param>
        public AttachmentViewModel(
            IUIFreezeIndicator freezeIndeicator,
            IVariableResources varRes,
            IEventAggregator eventAggregator,
            IErrorsHandlerService errorsHandlerService,
            IPfrUoWService uowService,
            IPfrDalFacade dalFacade,
            ILoggerFacade logger,
            ICryptoService cryptoService,
            IPfrSettingsService settingsService,
            IFormControllerBuilder controllerBuilder,
            IDocumentParamsCatalogFactory paramsFactory,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            IPrintFacade printFacade,
            IDispatcherService dispatcherService,
            IPfrFormRendererFactory formRendererFactory,
            IPfrFormDetectService formDetectService)
            : base(freezeIndeicator, dispatcherService)
        {
            _printFacade = printFacade;
            _varRes = varRes;
            _eventAggregator = eventAggregator;
            _errorsHandlerService = errorsHandlerService;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _logger = logger;
            _cryptoService = cryptoService;
            _settingsService = settingsService;
            _paramsFactory = paramsFactory;
            // The builder is used only here; later code reads the built controller, not the
            // builder.
            _controller = controllerBuilder.Build();
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _formRendererFactory = formRendererFactory;
            _formDetectService = formDetectService;

            // The dialog requests must exist before any handler or command runs, since export,
            // print and the XML view raise them.
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();

            // Commands are set up before the event subscription, so they exist by the time a
            // document is delivered.
            ConfigureCommands();
            SubscribeEvents();
        }

        /// <summary>
        /// Флаг возможности закрыть окно
        /// </summary>
        public bool CanCloseDialog
        {
            // Goes from false to true when the view is closed, or in the callback handed to the
            // error wrapper in the background actions.
            get { return _canClose; }
            protected set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Блокировка подписи
        /// </summary>
        public bool IsSignBusy
        {
            // True while a signature recheck task is running.
            get { return _isSignBusy; }
            protected set
            {
                _isSignBusy = value;
                RaisePropertyChanged(() => IsSignBusy);
            }
        }

        /// <summary>
        /// Представление данных
        /// </summary>
        public UIElement VisualReportForm
        {
            get { return _visualReportForm; }
            protected set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => VisualReportForm);
            }
        }

        /// <summary>
        /// Подпись
        /// </summary>
        public string Signatur
        {
            get { return _signatur; }
            protected set
            {
                _signatur = value;
                RaisePropertyChanged(() => Signatur);
            }
        }

        /// <summary>
        /// Наименование файла подписи
        /// </summary>
        public string SignaturFileName
        {
            get { return _signaturFileName; }
            protected set
            {
                _signaturFileName = value;
                RaisePropertyChanged(() => SignaturFileName);
            }
        }

        /// <summary>
        /// Тип подписавшего
        /// </summary>
        public SignerRole Signer
        {
            get { return _signer; }
            protected set
            {
                _signer = value;
                RaisePropertyChanged(() => Signer);
            }
        }

        /// <summary>
        /// Флаг валидности подписи
        /// </summary>
        public bool SignValid
        {
            // Loaded from the stored flag when a document is shown, then changed only when a
            // recheck alters that flag.
            get
            {
                return _signValid;
            }
            protected set
            {
                _signValid = value;
                RaisePropertyChanged(() => SignValid);
            }
        }

        /// <summary>
        /// Информационное сообщение
        /// </summary>
        public UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// Запрос на закрытие окна
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Конфигурация команд
        /// </summary>
        protected void ConfigureCommands()
        {
            // Cancel, Save, Print and XMLView are wrapped in AutoCanExecuteCommandWrapper;
            // RecheckSign is stored as a bare DelegateCommand.
            _commands["Cancel"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseModalView));
            _commands["Save"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(OnExportToFile));
            _commands["Print"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(OnPrint));
            _commands["XMLView"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView));
            _commands["RecheckSign"] = new DelegateCommand(OnRecheckSign);
        }

        /// <summary>
        /// Закрыть окно
        /// </summary>
        protected void CloseModalView()
        {
            // Unsubscribing before closing keeps later attachment events from reaching a view
            // model that is shutting down.
            UnSubscribeEvents();

            CanCloseDialog = true;
        }

        protected void OnRecheckSign()
        {
            // Cleared in the continuation below. ContinueWith is given no options, so it runs
            // whether the check finished normally or not.
            IsSignBusy = true;

            Task.Factory.StartNew(_errorsHandlerService.CreateAction(
                this,
                "OnRecheckSign",
                "Ошибка проверки подписи",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    // Only the first signature is rechecked. With no signatures nothing changes
                    // and nothing is saved.
                    if (_document.Signatures.Any())
                    {
                        var sign = _document.Signatures.First();

                        // Kept so the document is saved only when the flag really changes.
                        var oldVerified = sign.Verified;

                        try
                        {
                            X509Certificate2 certificate = null;

                            // If this throws, the catch below only logs it and Verified keeps its
                            // earlier value.
                            _cryptoService.VerifySign(_document.Content, sign.Content, out certificate);

                            if (certificate != null)
                            {
                                // A certificate counts as trusted when its thumbprint belongs to
                                // the main department, to the additional department if one is set,
                                // or equals the configured setting.
                                IEnumerable<string> thumbs = _connection.MainPfrDepartment.Certificates.Select(c => c.Certificate.Thumbprint);

                                if (_connection.AdditionalPfrDepartment != null)
                                {
                                    thumbs = thumbs.Union(_connection.AdditionalPfrDepartment.Certificates.Select(c => c.Certificate.Thumbprint));
                                }

                                var thumb = _settingsService.GetSetting<string>("pfr:PfrCertificateThumbprint");

                                // Example: the thumbprint matches the setting but neither
                                // department list, and the signature is still marked verified.
                                // Nothing in this method sets Verified back to false, so a recheck
                                // can only move it from false to true.
                                if (certificate.Thumbprint == thumb || thumbs.Contains(certificate.Thumbprint))
                                {
                                    sign.Verified = true;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            _logger.Log(string.Format(Text.CheckSignError, e.Message), Category.Exception, Priority.Low);
                        }

                        if (oldVerified != sign.Verified)
                        {
                            // A new transaction lets the save commit on its own, whatever scope
                            // may be active.
                            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                            {
                                _dalFacade.Repositories.DocumentRepository.Save(_document);

                                scope.Commit();
                            }

                            // SignValid is only raised when the stored flag changed, so the view
                            // reflects what was persisted.
                            SignValid = sign.Verified;
                        }
                    }
                })).ContinueWith(t =>
                    {
                        IsSignBusy = false;
                    });
        }

        /// <summary>
        /// Lets the user pick a target file, then writes the whole document content there.
        /// </summary>
        protected void OnExportToFile()
        {
            var saveFileDialog = new Microsoft.Win32.SaveFileDialog { Title = Text.ExportSaveDialogTitle };
            try
            {
                var content = _document.Content;

                if (content != null)
                {
                    // Example: FileName is null and the document id is "42", so the dialog
                    // suggests "42.xml".
                    saveFileDialog.FileName = _document.FileName ?? string.Format("{0}.xml", _controller.GetDocumentId());
                    var result = saveFileDialog.ShowDialog();
                    // ShowDialog returns a nullable bool. Null or false means the user cancelled,
                    // and nothing is written or reported.
                    if (result ?? false)
                    {
                        var file = saveFileDialog.FileName;
                        // For empty content no file is created, yet the success message below is
                        // still shown.
                        if (content.Length != 0)
                        {
                            // Rewound first because earlier reads, such as rendering or the XML
                            // view, may have left the position at the end.
                            content.Position = 0;
                            // The stream length is passed as the buffer size; the cast to int
                            // assumes the content fits in that range.
                            using (var fileStream = File.Create(file, (int)content.Length))
                            {
                                content.StreamCopyTo(fileStream);
                                fileStream.Close();
                                // The content stream stays open and is rewound after export, so
                                // later reads of _document.Content in this view still work.
                                content.Position = 0;
                            }
                        }
                        InfoDialog.Raise(Text.ExportSuccess);
                    }
                }
                else
                {
                    ErrorDialog.Raise(Text.NoFileContent);
                }
            }
            catch (Exception e)
            {
                // Any failure, including creating or writing the file, is shown as the
                // export-abort text followed by the exception message.
                ErrorDialog.Raise(string.Format("{0} : {1}", Text.ExportAbort, e.Message));
            }
        }

        /// <summary>
        /// Prints the document as a PDF when a PDF print key exists for the form, and otherwise
        /// prints the rendered visual form.
        /// </summary>
        protected void OnPrint()
        {
            try
            {
                // The read-only scope wraps the key lookup and the printing, and is disposed on
                // the early return as well.
                using (var scope = _uowService.GetReadonlyScope())
                {
                    var printKey = _formDetectService.GetPDFPrintKeyByFormName(_formName);
                    // An empty key for the form name skips straight to the visual print.
                    if (!printKey.IsNullEmpty())
                    {
                        // The key lives under the "PFR" namespace, and the same compound key is
                        // used for both the capability check and the PDF build.
                        var compoundKey = new CompoundKey<string>("PFR", printKey);
                        if (_printFacade.CanPrintPdf(compoundKey))
                        {
                            //Печатаем PDF
                            _document.Content.Position = 0;
                            // Builds the PDF from the raw bytes and the catalog made when the
                            // document was shown, so the print uses the same parameters as the
                            // rendered form.
                            _printFacade.GetPdfAndOpen(_document.Content.ReadAllBytes(), compoundKey, _catalog);
                            return;
                        }
                    }
                    // This fallback runs when there is no key or the facade cannot print a PDF for
                    // it.
                    _printFacade.PrintVisual(VisualReportForm);
                }
            }
            catch (Exception e)
            {
                ErrorDialog.Raise(e.Message);
            }
        }

        /// <summary>
        /// Opens a new read-only XML viewer over the current content bytes in a separate host
        /// dialog.
        /// </summary>
        protected void OnXmlView()
        {
            // A new viewer model is built on every call, with a view mode of View and empty
            // callbacks, so nothing edited there flows back.
            var vm = new PfrXmlDocumentViewModel(_document.Content.ReadAllBytes(), () => null, ViewMode.View, null, s => { }, _printFacade);
            var view = new PfrXmlDocumentView(vm);
            
            var hostContent = _hostFactory.CreateHost();
            // The host is raised first so that its region name is known, and the view is then tied
            // to that region through a factory delegate.
            DialogRequest.Raise(hostContent);
            _regionManager.RegisterViewWithRegion(hostContent.RegionName, () => view);
        }

        /// <summary>
        /// Subscribes the same method that UnSubscribeEvents removes, so the pair stays symmetric.
        /// </summary>
        protected void SubscribeEvents()
        {
            _eventAggregator.GetEvent<ShowAttachmentEvent>().Subscribe(HandleShowAttachment);
        }

        protected void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<ShowAttachmentEvent>().Unsubscribe(HandleShowAttachment);
        }

        /// <summary>
        /// Loads the delivered document into the view model on a long-running background task,
        /// which keeps the UI free while the form renders.
        /// </summary>
        private void HandleShowAttachment(ShowAttachmentEventArg arg)
        {
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(
                this,
                "ViewDocumentHandler",
                "Отображение документа", "Произошла ошибка при отображении документа.",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    // These fields are shared with every command, so all later actions work on the
                    // document delivered here.
                    _document = arg.Document;
                    _connection = arg.Connection;
                    _formName = arg.FormName;
                    // The first signature with non-null content is shown. If there is none, the
                    // signature properties keep whatever values they had.
                    var signature = _document.Signatures.FirstOrDefault(s => s.Content != null);
                    if (signature != null)
                    {
                        // The signature bytes are shown as Base64 split into lines, which keeps
                        // long signatures readable in the view.
                        Signatur = System.Convert.ToBase64String(signature.Content.ReadAllBytes(), System.Base64FormattingOptions.InsertLineBreaks);
                        SignaturFileName = signature.Name;
                        Signer = signature.Type;
                        SignValid = signature.Verified;
                    }

                    // The catalog is built before the renderer because the renderer needs it, and
                    // it is kept for PDF printing later.
                    _catalog = _paramsFactory.CreateCatalog(_connection, _document, ViewMode.View, null, _document.Signatures);
                    var rtask = _formRendererFactory.CreateRenderer(arg.FormName, _catalog, ViewMode.View, _document.Content.ReadAllBytes());
                    // The renderer factory is asynchronous, so this blocks the background thread
                    // until the renderer is ready.
                    Task.WaitAll(rtask);
                    _formRenderer = rtask.Result;
                    // Setting VisualReportForm raises a property change, which lets the view
                    // display the rendered form.
                    VisualReportForm = _formRenderer.GetVisualForm();
                }), TaskCreationOptions.LongRunning);
        }
    }
}
