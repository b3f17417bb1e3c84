/*
 * Shows a received exchange document read-only in a Prism region and offers export, printing, an
 * XML view, certificate viewing and a signature recheck. On navigation the view model subscribes
 * to EdoShowExchangeDocumentEvent, and each event reloads the document from the repository
 * together with its signatures and content. It then detects the document's form, fills in the
 * header and signature properties, builds a parameter catalog and renders the visual form on a
 * background task. _document, _formInfo or _formName, _viewMode and _formRenderer are shared by
 * every command, so configuration has to finish before DisplayDocument runs and before any command
 * touches the data.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;

using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.Interactions;
using LANBEREL.Resources.Edo;

using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository;
using LANBEREL.Edo.FormInfrastructure.Formservice.Facade;
using LANBEREL.Edo.Module.ViewModels;
using LANBEREL.Edo.Module.Factories;
using LANBEREL.Edo.Module.Events;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.FormInfrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.FormInfrastructure.Services;
using Microsoft.Practices.Prism.Logging;
using System.Threading.Tasks;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Streams;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.Repository.DAL.Entities;
using System.Windows.Threading;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Collections;

using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.StringExtensions;

namespace LANBEREL.Edo.Module.Views
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]

    public class EdoExchangeDocumentViewModel : WithCommandsViewModel, IEdoExchangeDocumentViewModel, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IEdoUoWService _uowService;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IVariableResources _variableResources;
        private readonly IFormSchemasFacade _schemasFacade;
        private readonly IEdoFormRendererFactory _formRendererFactory;
        /// <summary>
        /// Filled by SetRenderer once the background render finishes, and disposed and cleared by
        /// CleanViewModel; it stays null until the first render completes.
        /// </summary>
        private IFormRenderer _formRenderer;
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly ISignatureCheckService _signatureCheckService;

        protected IErrorsHandlerService _errorsDocumentHandlerService;
        protected Utility.Crypto.ICryptoService _cryptoService;
        
        

        /// <summary>
        /// ShowExchangDocument sets this to View before anything else, and the form-change check,
        /// ActualData and renderer creation all branch on it.
        /// </summary>
        private LANBEREL.FormInfrastructure.ViewMode _viewMode;

        private ILoggerFacade _logger;

        private bool _isBusy;
        private bool _isSignBusy;

        private bool _canClose;

        private string _dateDoc;
        private string _declarationInfo;
        
        private bool _signValid;
        private string _signature;
        private string _signatureFileName;
        private LANBEREL.Edo.Repository.Enums.SignerRole _signer;

        protected bool _canEdit;
        protected bool _canShowDateDoc;

        #region Поля        

        private IDocument _document;
        private IConnection _connection;
        private readonly IDocumentSummaryService _summaryService;
        private IContractingParty _contractingParty;
        private IFormInfo _formInfo;
        private string _formName;
        

        private UIElement _visualReportForm;
        /// <summary>
        /// Built by ConfigurateParamsCatalog, which passes the previous catalog back to the
        /// factory. The same catalog is handed to the renderer and to PDF printing.
        /// </summary>
        private IParamsCatalog<object> _visualFormParamsCatalog;

        private bool _schowCheckResults;        


        private IHostContentFactory  _hostFactory;
        private BaseCanCloseContent _host;
        private IRegionManager _regionManager;
        private IPrintFacade _printFacade;
        private IDocumentParamsCatalogFactory _paramsFactory;

        #endregion

        #region Конструктор

        /// <summary>
        /// Only stores the services and creates the interaction requests; the document itself
        /// arrives later through the show event. ConfigureCommands runs last, so the command
        /// handlers can rely on the dialog requests existing.
        /// </summary>
        public EdoExchangeDocumentViewModel(
            IEventAggregator eventAggregator,
            IEdoUoWService uowService,
            IEdoDalFacade dalFacade,
            IVariableResources variableResources,
            IFormSchemasFacade schemasFacade,
            IEdoFormRendererFactory formRendererFactory,
            IErrorsHandlerService errorsHandlerService,
            ISignatureCheckService signatureCheckService,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IPrintFacade printFacade,
            IDocumentParamsCatalogFactory paramsFactory,
            ILoggerFacade logger,
            ICryptoService cryptoService,
            IDocumentSummaryService summaryService)
        {
            #region Проверка обязательных параметров конструктора
            
            _eventAggregator = eventAggregator;

            _uowService = uowService;
            _dalFacade = dalFacade;
            _variableResources = variableResources;

            _schemasFacade = schemasFacade;
            _formRendererFactory = formRendererFactory;
            _errorsHandlerService = errorsHandlerService;
            _signatureCheckService = signatureCheckService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _printFacade = printFacade;
            _paramsFactory = paramsFactory;

            _cryptoService = cryptoService;
            _logger = logger;
            _summaryService = summaryService;

            #endregion

            #region Инициализация Interaction Request-ов

            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmCloseDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();

            #endregion

            ConfigureCommands();
        }

        #endregion

        #region Реализация INavigationAware

        /// <summary>
        /// Set from the renderer's IStructureNotification event in SetRenderer, and raised by hand
        /// because it has no backing field with a notifying setter.
        /// </summary>
        public bool IsShowingStructure { get; private set; }

        #region Реализация IRegionMemberLifetime

        /// <summary>
        /// False lets Prism drop the view from the region once it is navigated away from, instead
        /// of keeping it alive for reuse.
        /// </summary>
        public bool KeepAlive => false;

        #endregion

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a fresh view and view model for each navigation
            // request rather than reusing this one.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Leaving the view stops this instance from reacting to later show events meant for
            // another view.
            UnsubscribeEvents();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            SubscribeEvents();
        }

        #endregion

        #region Свойства

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmCloseDialog { get; private set; }

        public UserDialogRequest ConfirmSavePrintDialog { get; private set; }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsSignBusy
        {
            get
            {
                return _isSignBusy;
            }
            private set
            {
                _isSignBusy = value;
                RaisePropertyChanged(() => IsSignBusy);
            }
        }

        public UIElement VisualReportForm
        {
            get
            {
                return _visualReportForm;
            }
            private set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => VisualReportForm);
            }
        }

        #region Шапка(Заголовок и дата документа)

        public string DeclarationInfo
        {
            get
            {
                // Null is turned into an empty string, so bindings never receive null before a
                // document has been loaded.
                return _declarationInfo ?? string.Empty;
            }
            set
            {
                _declarationInfo = value;
                RaisePropertyChanged(() => DeclarationInfo);
            }
        }

        public string DateDoc
        {
            get
            {
                return _dateDoc;
            }
            set
            {
                _dateDoc = value;
                RaisePropertyChanged(() => DateDoc);
            }
        }

        public bool CanShowDateDoc
        {
            get
            {
                return _canShowDateDoc;
            }
            protected set
            {
                _canShowDateDoc = value;
                RaisePropertyChanged(() => CanShowDateDoc);
            }
        }

        #endregion

        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool CanEdit
        {
            get
            {
                return _canEdit;
            }
            private set
            {
                _canEdit = value;
                RaisePropertyChanged(() => CanEdit);
            }
        }    

        /// <summary>
        /// Reports unsaved edits in the rendered form. View mode always counts as unchanged, and so
        /// does a visual form that does not implement IControlState.
        /// </summary>
        private bool FormChanged 
        { 
            get
            {
                if (_viewMode == LANBEREL.FormInfrastructure.ViewMode.View)
                    return false;

                var renderer = VisualReportForm as IControlState;
                if (!renderer.IsNotNull()) return false;

                return renderer.FormHasChanged;
            }
            set {
                // Setting true or false maps to the renderer's changed or not-changed state.
                // Without an IControlState renderer the assignment does nothing.
                var renderer = VisualReportForm as IControlState;

                if (renderer.IsNotNull() && !value)
                    renderer.SetToNotChangedState();
                if (renderer.IsNotNull() && value)
                    renderer.SetToChangedState();
            }
        }
        #endregion

        #region Signature properties

        public string Signature {
            get
            {
                return _signature;
            }
            set
            {
                _signature = value;
                RaisePropertyChanged(() => Signature);
            }       
        }

        public string SignatureFileName {
            get
            {
                return _signatureFileName;
            }
            set
            {
                _signatureFileName = value;
                RaisePropertyChanged(() => SignatureFileName);
            }        
        }

        public SignerRole Signer {
            get
            {
                return _signer;
            }
            set
            {
                _signer = value;
                RaisePropertyChanged(() => Signer);
            }        
        }

        public bool SignValid {
            get
            {
                if (_variableResources.IsDemoMode)
                    return !_signValid;
                else
                    return _signValid;
            }
            set
            {
                _signValid = value;
                RaisePropertyChanged(() => SignValid);
            }        
        }

        #endregion

        #region Методы

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void ConfigureCommands()
        {
            // Cancel does not check IsBusy; it closes the view even while a render is in progress.
            _commands["Cancel"] = new DelegateCommand(() =>
            {
                CloseModalView();
            });

            // Export and XmlView are wrapped in AutoCanExecuteCommandWrapper. Print is a plain
            // DelegateCommand, so its availability changes only when RefreshCommandsStateAfterLoad
            // raises CanExecuteChanged.
            _commands["Export"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(OnExportDocument, CanExportDocument));

            _commands["RecheckSign"] = new DelegateCommand(HandleRecheckSign);

            _commands["ViewCert"] = new DelegateCommand(ViewCert);            

            _commands["XmlView"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(OnXmlView, CanXmlView));

            _commands["Print"] = new DelegateCommand(HandlePrint, CanPrint);
        }


        #region Команды

        /// <summary>
        /// Writes ActualData to a file chosen by the user. The suggested file name is the
        /// document's original name if it has one, and otherwise the name the renderer produces.
        /// </summary>
        protected void OnExportDocument()
        {
            var saveFileDialog = new SaveFileDialog()
            {
                Title = Text.ExportSaveDialogTitle
            };

            try
            {
                // ActualData is read once and reused, so the size check and the write see the same
                // bytes. In any mode other than View this avoids asking the renderer to serialize
                // the form twice.
                var dataToExport = ActualData;
                if (dataToExport.IsNotNull())
                {
                    bool documentIsAttached = _document.IsNotNull() && !_document.OriginalName.IsNullEmpty();

                    saveFileDialog.FileName = documentIsAttached ? _document.OriginalName : _formRenderer.GetDocumentName();

                    var result = saveFileDialog.ShowDialog();
                    if (result == true)
                    {
                        // A zero-length array skips creating the file but still reaches the
                        // success message, while a null array goes to the NoFileContent error
                        // instead.
                        if (dataToExport.Length != 0)
                        {
                            using (var fs = File.Create(saveFileDialog.FileName, dataToExport.Length))
                            {
                                fs.WriteData(dataToExport);
                            }
                        }
                        InfoDialog.Raise(Text.ExportSuccess);
                    }
                }
                else
                    ErrorDialog.Raise(Text.NoFileContent);
            }
            catch (Exception exc)
            {
                // Any failure, from the dialog, the renderer or the file system, ends up here with
                // its message inserted into the ExportAbort text.
                ErrorDialog.Raise(Text.ExportAbort.SetParams(exc.Message));
            }
        }

        private bool CanExportDocument()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Setting CanCloseDialog first lets the hosting dialog close. CleanViewModel then
        /// unsubscribes and releases the renderer.
        /// </summary>
        private void CloseModalView()
        {
            CanCloseDialog = true;
            CleanViewModel();
        }

        private bool CanCloseView()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Rechecks the first signature on a background task, and IsSignBusy stays true until the
        /// continuation clears it, whether the work succeeds or fails.
        /// </summary>
        private void HandleRecheckSign()
        {
            IsSignBusy = true;

            Task.Factory.StartNew(
            _errorsHandlerService.CreateAction(this, "HandleRecheckSign", "Ошибка проверки подписи", () =>
            {
                CanCloseDialog = true;
            }, () =>
            {
                // A document with no signatures ends the work quietly, and SignValid keeps its old
                // value.
                if (_document.DocumentSignatures.Count() == 0)
                    return;

                var toCheckSign = _document.DocumentSignatures.First();

                // The old verdict and reason are kept so the check can tell whether anything
                // changed. For example, if IsCorrect was null and becomes true, the document is
                // saved; if both values stay the same, nothing is written.
                var isSignCorrect = toCheckSign.IsCorrect;
                var isReason = toCheckSign.ReasonIncorrect;

                // Check updates IsCorrect and ReasonIncorrect on the signature object itself,
                // which is why the values captured above are compared with that same object
                // afterwards.
                _signatureCheckService.Check(toCheckSign, _document);            

                // A signature left undetermined (null) is shown as invalid.
                SignValid = toCheckSign.IsCorrect ?? false;


                if (isSignCorrect == toCheckSign.IsCorrect && isReason == toCheckSign.ReasonIncorrect)
                    return;

                // Saving the whole document inside a committed unit-of-work scope stores the
                // changed signature state along with it.
                using (var scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.DocumentRepository.Save(_document);
                    scope.Commit();
                }
            })
            ).ContinueWith(t => IsSignBusy = false);
        }

        /// <summary>
        /// Verifies the first signature that has content against the document content, only to get
        /// the signer's certificate out of it.
        /// </summary>
        private void ViewCert()
        {
            var sign = _document.DocumentSignatures.First(s => s.Content != null);
            X509Certificate2 cert = null;
            try
            {
                _cryptoService.VerifySign(_document.Content, sign.Content, out cert);
            }
            catch (Exception ex)
            {
                // A verification failure is logged with the certificate thumbprint and otherwise
                // ignored. The certificate window then opens only if VerifySign still produced a
                // certificate.
                _logger.Log($"Ошибка проверки подписи {sign.CertificateThumbprint}: {ex.Message}", Category.Exception, Priority.Low);
            }
            if (cert != null)
                X509Certificate2UI.DisplayCertificate(cert);
        }

        private void HandlePrint()
        {
            try
            {
                // The print key is "EDO" combined with the detected form's key. If no form was
                // detected, the key is looked up from the form name that LoadMainDocument found.
                var param = new CompoundKey<string>("EDO", _formInfo?.Key ?? _schemasFacade.GetPDFPrintKeyByFormName(_formName));
                if (!_printFacade.CanPrintPdf(param))
                {
                    InfoDialog.Raise("Печать невозможна");
                    return;
                }

                using (var preparedDocument = StreamLocator.GetTempStream(ActualData))
                {
                    // Documents whose name begins with ON_SCHFDOPPOK or contains ON_KORSCHFDOPPOK
                    // are refused with the same message as an unsupported key, even when a PDF
                    // template exists.
                    if (_document.Name != null && (_document.Name.StartsWith("ON_SCHFDOPPOK") || _document.Name.Contains("ON_KORSCHFDOPPOK")))
                    {
                        InfoDialog.Raise("Печать невозможна");
                        return;
                    }
                    // The PDF is built from the current data plus the same parameter catalog the
                    // visual form used, so the printout shows the same header values.
                    _printFacade.GetPdfAndOpen(preparedDocument.ReadAllBytes(), param, _visualFormParamsCatalog);
                }
            }
            catch (Exception ex)
            {
                // The error dialog is raised through the UI dispatcher, because a failure here has
                // to reach the user even when it comes from deep inside the print service.
                ThreadExtensions.Invoke(UIThreadDispatcher.Instance, () => ErrorDialog.Raise(ex.Message), DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Before a document is loaded, Print is disabled; after that, the command is available
        /// exactly when the print service has a template for the key.
        /// </summary>
        private bool CanPrint()
        {
            if (_document == null)
                return false;
            var param = new CompoundKey<string>("EDO", _formInfo?.Key ?? _schemasFacade.GetPDFPrintKeyByFormName(_formName));

            return _printFacade.CanPrintPdf(param);
        }
        #endregion

        #region Методы инициализации

        private void SubscribeEvents()
        {
            // Removing the handler first means that repeated navigation to this view never
            // attaches ShowExchangDocument twice.
            UnsubscribeEvents();

            _eventAggregator
                .GetEvent<EdoShowExchangeDocumentEvent>()
                .Subscribe(ShowExchangDocument);
        }

        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<EdoShowExchangeDocumentEvent>().Unsubscribe(ShowExchangDocument);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ShowExchangDocument(IDocument document)
        {
            try
            {
                // Any failure while configuring or starting the display tears the view model down
                // instead of leaving a half-loaded document visible; the exception message is
                // shown to the user.
                ConfigureViewModelByDocument(document);
                // Configuration finishes on the calling thread before rendering starts, so the
                // background render already sees the loaded document, the form info and the
                // parameter catalog.
                DisplayDocument();
            }
            catch (Exception e)
            {
                // ShowErrorAndClose only queues the message on the UI thread, and CloseModalView
                // then closes the view right away.
                ShowErrorAndClose(e);
                CloseModalView();
            }
        }

        #region Конфигурация модели

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void ConfigureViewModelByDocument(IDocument document)
        {                      
            // The mode is fixed to View before the document is loaded, so LoadMainDocument reloads
            // the document from the repository and CanEdit becomes false.
            _viewMode = LANBEREL.FormInfrastructure.ViewMode.View;

            // These two values are set again from the reloaded document in LoadMainDocument; the
            // catalog is built from the reloaded values.
            _connection = document.Connection;
            _contractingParty = document.AssociateContractingParty;
            CanEdit = _viewMode != LANBEREL.FormInfrastructure.ViewMode.View;
            LoadMainDocument(document);
            SetSignature();

            // Runs after SetSignature so that the parameter catalog is built from the reloaded
            // document and its signatures.
            ConfigureViewModelCommon();
        }

        private void LoadMainDocument(IDocument document)
        {

            // In View and Edit modes the document is reloaded inside a unit-of-work scope,
            // bringing in its signatures and content, which the signature, rendering and export
            // code all read. The declaration modes use the passed object as it is.
            switch (_viewMode)
            {
                case LANBEREL.FormInfrastructure.ViewMode.View:
                case LANBEREL.FormInfrastructure.ViewMode.Edit:
                    using (_uowService.GetScope())
                        _document = _dalFacade.Repositories.DocumentRepository.Reload(document,
                            _dalFacade.Includes.DocumentIncludesSet.LoadSignatures.With(
                            _dalFacade.Includes.DocumentIncludesSet.IncludeContent));
                    break;
                case LANBEREL.FormInfrastructure.ViewMode.DeclarationNew:
                case LANBEREL.FormInfrastructure.ViewMode.DeclarationEdit:
                    _document = document;
                    break;
                default:
                    _document = document;
                    break;
            }
            
            // The form is found from the document content first. Only when that fails is a plain
            // form name extracted, and an error is shown only if both attempts come up empty.
            _formInfo = _schemasFacade.DetectForm(_document.Content);
            if (_formInfo.IsNull())
                _formName = _schemasFacade.GetFormName(_document.Content);
            if (_formInfo.IsNull() && string.IsNullOrEmpty(_formName))
                ErrorDialog.Raise("Визуализация документа не поддерживается!");

            _connection = _document.Connection;
            _contractingParty = _document.AssociateContractingParty;

            if (_formInfo.IsNotNull())
                DeclarationInfo = _formInfo.Label;
            else
                DeclarationInfo = _document.Type.ToDescription();

            // The date comes from the document's creation date in the current culture's short
            // format.
            DateDoc = _document.CreationDate.ToShortDateString();
        }

        private void SetSignature()
        {
            // Only the first signature that has content is shown. If there are signatures but none
            // has content, First throws, and ShowExchangDocument then reports the error and closes
            // the view.
            if (_document.DocumentSignatures.Count() > 0)
            {
                var sign = _document.DocumentSignatures.First(s => s.Content != null);
                // InsertLineBreaks breaks the Base64 text every 76 characters, so the signature
                // shows as a block of lines rather than one very long line.
                Signature = Convert.ToBase64String(sign.Content.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
                SignatureFileName = sign.Name;
                SignValid = sign.IsCorrect ?? false;
                // Coordinator signatures are shown as Head and AuthorBoss signatures as
                // AuthorBoss; every other type is shown as Specialist.
                switch (sign.Type)
                {
                    case SignatureType.Coordinator:
                        Signer = SignerRole.Head;
                        break;
                    case SignatureType.AuthorBoss:
                        Signer = SignerRole.AuthorBoss;
                        break;
                    default:
                        Signer = SignerRole.Specialist;
                        break;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void ConfigureViewModelCommon()
        {
            ConfigurateParamsCatalog();

            // Notifying Commands makes the bindings read the command set again once the document
            // is configured.
            RaisePropertyChanged(() => Commands);

            var hide = false;
            // Для 1115101,  1115108 отключаем отображение даты отправки, чтоб не сдвигать вёрстку
            if (_formInfo != null)
                hide = (_formInfo.KND == "1115101" || _formInfo.KND == "1115108");
            // When no form info was detected, there is nothing to hide, so the date is shown.
            CanShowDateDoc = !hide;
        }

        #endregion

        private void ConfigurateParamsCatalog()
        {
            // With no document, an empty signature array is passed instead of null. The current
            // UTC year is passed as well, and the previous catalog goes back into the factory.
            _visualFormParamsCatalog = _paramsFactory.CreateCatalog(_connection, _contractingParty, _document, _document?.DocumentSignatures ?? new ISignature[0], _visualFormParamsCatalog, DateTime.UtcNow.Year);
        }


        /// <summary>
        /// Replaces the stored content and name and writes the document in one committed scope. The
        /// stream is rewound first so that all of it is copied, even if the caller has already read
        /// it to the end.
        /// </summary>
        private void SaveDocument(Stream documentContent, string documentName)
        {
            using (var scope = _uowService.GetScope())
            {
                _document.Name = documentName;
                _document.ClearContent();
                documentContent.Position = 0;
                documentContent.StreamCopyTo(_document.Content);
                // Form info is refreshed from the new content before the save, so the stored
                // summary matches the bytes being written.
                _summaryService.SetFormInfo(_document);
                _dalFacade.Repositories.DocumentRepository.Save(_document);

                scope.Commit();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void DisplayDocument()
        {
            // IsBusy disables Export until the dispatcher callback at the end clears it.
            IsBusy = true;
            Dispatcher dispatcher = UIThreadDispatcher.Instance;

            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "DisplayDocument",
                "Ошибка формирования визуальной формы", () =>
            {
                CanCloseDialog = true;
            }, () =>
            {
                // The render task is awaited on this worker thread, not on the UI thread, so the
                // window stays responsive while the form is being built.
                var createTask = CreateVisualForm();
                Task.WaitAll(createTask);
                SetRenderer(createTask.Result);

                // The busy flag and the Print refresh go through the UI dispatcher after
                // SetRenderer has queued the visual form, so they follow it in order at the same
                // priority.
                ThreadExtensions.Invoke(dispatcher, () =>
                {
                    IsBusy = false;
                    RefreshCommandsStateAfterLoad();
                }, DispatcherPriority.Normal);
            }));
        }

        private void RefreshCommandsStateAfterLoad()
        {
            // Print is a plain DelegateCommand, so its enabled state is only read again after
            // RaiseCanExecuteChanged; at this point the document and form info are in place.
            Commands["Print"]?.CanExecute(null);
            (Commands["Print"] as DelegateCommand)?.RaiseCanExecuteChanged();
        }


        /// <summary>
        /// Chooses the renderer overload by mode. A new declaration is built from the form info
        /// alone, while the other modes also pass the stored content bytes. Detected form info
        /// takes precedence over the form name.
        /// </summary>
        private Task<IFormRenderer> CreateVisualForm()
        {
            switch (_viewMode)
            {
                case LANBEREL.FormInfrastructure.ViewMode.DeclarationNew:
                    return _formRendererFactory.CreateRenderer(_formInfo, _visualFormParamsCatalog);

                case LANBEREL.FormInfrastructure.ViewMode.Edit:
                case LANBEREL.FormInfrastructure.ViewMode.View:
                case LANBEREL.FormInfrastructure.ViewMode.DeclarationEdit:
                    {
                        if (_formInfo.IsNotNull())
                            return _formRendererFactory.CreateRenderer(_formInfo, _visualFormParamsCatalog, _viewMode, _document.Content.ReadAllBytes());

                        return _formRendererFactory.CreateRenderer(_formName, _visualFormParamsCatalog, _viewMode, _document.Content.ReadAllBytes());

                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// CreateAction returns a delegate, and the trailing call runs it at once, so opening the
        /// XML view happens synchronously inside the error handling.
        /// </summary>
        private void OnXmlView()
        {
            _errorsHandlerService.CreateAction(this, "OnXmlView", "Отображение XML-вида документа", "Не удалось XML-вид документа.", () =>
            {
                CanCloseDialog = true;
            }, () =>
            {
                // The XML model receives ActualData, so in any mode other than View it would show
                // the form's current, unsaved content.
                IEdoXmlDocumentViewModel model = new EdoXmlDocumentViewModel(ActualData, _viewMode, _printFacade);

                var view = new EdoXmlDocumentView(model);

                // The host has to exist and be raised in the dialog before the view is registered,
                // because registration goes to the region name that this host provides.
                _host = _hostFactory.CreateHost();
                DialogRequest.Raise(_host);
                _regionManager.RegisterViewWithRegion(_host.RegionName, () => view);
            })();
        }

        private bool CanXmlView()
        {
            return true;
        }



        /// <summary>
        /// Disposes the renderer only if it implements IDisposable. Either way the reference is
        /// cleared, so a later render starts from nothing.
        /// </summary>
        private void CleanViewModel()
        {
            UnsubscribeEvents();
            
            if (_formRenderer != null)
            {
                if (_formRenderer is IDisposable)
                    ((IDisposable)_formRenderer).Dispose();
                _formRenderer = null;
            }            
        }

        private void ShowErrorAndClose(Exception e)
        {
            // The message is queued on the UI dispatcher so the dialog opens on the UI thread,
            // whichever thread caught the exception.
            ThreadExtensions.Invoke(UIThreadDispatcher.Instance, () =>
            {
                ErrorDialog.Raise(e.Message);
            }, DispatcherPriority.Normal);
        }

        private bool HasChanges() => FormChanged;

        /// <summary>
        /// The stream is rewound before it is parsed and again afterwards, so the caller can read
        /// it from the start once the XML has been loaded.
        /// </summary>
        private XDocument GetXml(Stream docStream)
        {
            docStream.Position = 0;            

            using (var xr = XmlReader.Create(docStream))
            {
                var result = XDocument.Load(xr);

                docStream.Position = 0;

                return result;
            }
        }

        /// <summary>
        /// Stores the renderer and wires its structure-visibility event to IsShowingStructure. The
        /// visual element is then created on the UI thread, because WPF elements belong to the
        /// thread that creates them.
        /// </summary>
        private void SetRenderer(IFormRenderer renderer)
        {
            _formRenderer = renderer;

            var notification = _formRenderer as IStructureNotification;
            if (notification != null)
            {
                notification.OnChangeStructureShowing += (isShowing) => 
                {
                    IsShowingStructure = isShowing;
                    RaisePropertyChanged(() => IsShowingStructure);
                };
            }

            ThreadExtensions.Invoke(UIThreadDispatcher.Instance, () =>
            {
                VisualReportForm = _formRenderer.GetVisualForm();
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// View mode, or a form that has not been rendered yet, returns the stored bytes. Otherwise
        /// the renderer serializes the current form, and the caller blocks until it finishes.
        /// </summary>
        byte[] ActualData => 
            _viewMode == LANBEREL.FormInfrastructure.ViewMode.View || VisualReportForm == null 
                ? _document.Content.ReadAllBytes() 
                : _formRenderer.GetDocumentContent(false).WaitAndGetResult();

        #endregion

        #endregion
    }
}
