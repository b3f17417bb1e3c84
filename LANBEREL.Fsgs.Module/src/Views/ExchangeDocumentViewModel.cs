/*
 * Shows one exchange transaction's main document in a modal view. SelectedDocumentChanged, fired
 * by FsgsShowRelatedDocumentEvent, stores the transaction and reloads the document with its
 * signatures and content. It then fills the signature properties and builds VisualReportForm,
 * either from a detected XML form through the form controller or through
 * FsgsTransactionViewFactory, and marks the document viewed and announces it. The commands
 * registered in ConfigureCommands work on _transaction and _currentDocument, so they assume that
 * handler has run. Results and errors reach the user through the DialogRequest, InfoDialog and
 * ErrorDialog requests that the view answers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.Module.Factories;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.FSGS.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Fsgs;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.XSD;
using LANBEREL.WpfFormEngine;
using LANBEREL.PrintDocuments.PrintVisualService;

namespace LANBEREL.Fsgs.Module.Views
{
    public class ExchangeDocumentViewModel : WithCommandsViewModel, IExchangeDocumentViewModel
    {
        #region Constructors and Destructors

        /// <summary>
        /// Creates the dialog requests and stores the collaborators first. ConfigureCommands and
        /// ConfigureEvent come last because the command handlers and the event subscription use the
        /// fields assigned above.
        /// </summary>
        public ExchangeDocumentViewModel(
            IEventAggregator eventAggregator,
            IFormControllerBuilder controllerBuilder,
            IFsgsUoWService uowService,
            IFsgsDalFacade dalFacade,
            IRegionManager regionManager,
            IFsgsModuleEnvironment moduleEnvironment,
            IHostContentFactory hostFactory,
            IXmlValidationByXsdService xmlValidationByXsdService,
            IUnityContainer container,
            IVariableResources varRes,
            IErrorsHandlerService errorService,
            ILoggerFacade logger,
            ICryptoService cryptoService,
            IFsgsPrintFacade printFacade,
            IFsgsFormDetectService formDetectService)
        {
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            _tokenSource = new CancellationTokenSource();
            _taskFactory = new TaskFactory<Func<UIElement>>(
                _tokenSource.Token,
                TaskCreationOptions.LongRunning,
                TaskContinuationOptions.ExecuteSynchronously,
                new CustomTaskScheduler(2, 2));

            _xmlValidationByXsdService = xmlValidationByXsdService;
            _hostFactory = hostFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _moduleEnvironment = moduleEnvironment;
            _controllerBuilder = controllerBuilder;
            _isBusy = false;
            _container = container;
            // One form controller is built here and reused for every form this view model creates.
            _controller = _controllerBuilder.Build();
            _varRes = varRes;

            _errorService = errorService;
            _logger = logger;
            _cryptoService = cryptoService;

            _printFacade = printFacade;
            _formDetectService = formDetectService;

            ConfigureCommands();
            ConfigureEvent();
        }

        #endregion

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// Returns an empty string until a transaction is shown, so bindings never get null.
        /// SelectedDocumentChanged fills it from the main document's TypeUI.
        /// </summary>
        public string DeclarationInfo { get { return _declarationInfo ?? string.Empty; }
            set
            {
                _declarationInfo = value;
                RaisePropertyChanged(() => DeclarationInfo);
            }
        }

        /// <summary>
        /// Holds the transaction's creation date as a short date string in the current culture.
        /// </summary>
        public string DateDoc
        {
            get { return _dateDoc; }
            set
            {
                _dateDoc = value;
                RaisePropertyChanged(() => DateDoc);
            }
        }
        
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
        /// The element shown in the view. OnPrint prints exactly this element, so printing reflects
        /// whichever form SelectedDocumentChanged built.
        /// </summary>
        public UIElement VisualReportForm
        {
            get { return _visualReportForm; }
            private set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => VisualReportForm);
            }
        }

        /// <summary>
        /// Set to true by CloseModalView and by the first action that OnRecheckSign hands to
        /// CreateAction.
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        #region Private

        private bool _isBusy;

        private CancellationTokenSource _tokenSource;

        protected bool _canClose;


        private IFsgsUoWService _uowService;

        private IFsgsDalFacade _dalFacade;

        private IRegionManager _regionManager;

        private IFsgsModuleEnvironment _moduleEnvironment;

        private TaskFactory<Func<UIElement>> _taskFactory;

        private UIElement _visualReportForm;

        private IFormController _controller;

        /// <summary>
        /// Null until SelectedDocumentChanged runs, and CanXmlView returns false while it is null.
        /// OnExportToFile takes its main document's file name as the suggested name.
        /// </summary>
        private ITransaction _transaction;

        private IEventAggregator _eventAggregator;

        private IFormControllerBuilder _controllerBuilder;

        private bool docReceiv;

        private IHostContentFactory _hostFactory;

        private IXmlValidationByXsdService _xmlValidationByXsdService;

        private IUnityContainer _container;

        private string _dateDoc;

        /// <summary>
        /// Starts as the transaction's main document, then is replaced by a reloaded instance whose
        /// signatures and content are loaded. If the reload throws, it keeps the instance that was
        /// received.
        /// </summary>
        private IDocument _currentDocument;

        #endregion

        #region Signature

        /// <summary>
        /// The content stream shared by the XML viewer and the export. SaveStreamToFile rewinds it
        /// both before and after copying.
        /// </summary>
        private Stream ActualData
        {
            get { return _currentDocument.Content; }
        }

        private string _declarationInfo;

        protected bool _isSignBusy;
        /// <summary>
        /// Base64 text of the first signature that has content, broken into 76-character lines by
        /// Base64FormattingOptions.InsertLineBreaks.
        /// </summary>
        public string Signatur { get { return _signatur; }
            set
            {
                _signatur = value;
                RaisePropertyChanged(() => Signatur);
            }
        }

        private string _signatur;

        private string _signaturFileName;

        /// <summary>
        /// Taken from the displayed signature's Note.
        /// </summary>
        public string SignaturFileName { get { return _signaturFileName; }
            set
            {
                _signaturFileName = value;
                RaisePropertyChanged(() => SignaturFileName);
            }
        }

        public SignatureType Signer { get { return _signer; }
            set
            {
                _signer = value;
                RaisePropertyChanged(() => Signer);
            }
        }

        private SignatureType _signer;

        /// <summary>
        /// In demo mode the getter reports the inverse of the stored flag, so a stored false reads
        /// as true and the reverse. The setter always stores the value as given.
        /// </summary>
        public bool SignValid
        {
            get
            {
                if (_varRes.IsDemoMode)
                    return !_signValid;
                return _signValid;
            }
            set
            {
                _signValid = value;
                RaisePropertyChanged(() => SignValid);
            }
        }

        private bool _signValid;

        private IVariableResources _varRes;

        /// <summary>
        /// True from the start of OnRecheckSign until its continuation runs.
        /// </summary>
        public bool IsSignBusy
        {
            get { return _isSignBusy; }
            private set
            {
                _isSignBusy = value;
                RaisePropertyChanged(() => IsSignBusy);
            }
        }

        protected IErrorsHandlerService _errorService;

        protected ILoggerFacade _logger;

        protected ICryptoService _cryptoService;

        protected IFsgsPrintFacade _printFacade;

        protected IFsgsFormDetectService _formDetectService;

        #endregion

        #region Private methods

        #region Конфигурация View

        /// <summary>
        /// The keys are the names the view binds its commands by. Cancel, Save, Print and XMLView
        /// are wrapped in AutoCanExecuteCommandWrapper. Only XMLView has a CanExecute check,
        /// CanXmlView; the plain DelegateCommands for RecheckSign and ViewCert have none.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["Cancel"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseModalView));
            _commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnExportToFile));
            _commands["Print"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnPrint));
            _commands["XMLView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView, CanXmlView));
            _commands["RecheckSign"] = new DelegateCommand(OnRecheckSign);
            _commands["ViewCert"] = new DelegateCommand(ViewCert);
        }

        /// <summary>
        /// Rechecks the first signature on a background task. SignatureValidator.Check may change
        /// sign.Verified; its exceptions are logged and do not stop the method. The document is
        /// saved and SignValid updated only when Verified differs from its value before the check,
        /// so an unchanged result causes no write. The continuation clears IsSignBusy once the task
        /// completes, whatever its outcome.
        /// </summary>
        private void OnRecheckSign()
        {
            IsSignBusy = true;
            Task.Factory.StartNew(
                _errorService.CreateAction(this, "OnRecheckSign", "Ошибка проверки подписи",
                    () => { CanCloseDialog = true; },
                    () =>
                    {
                        // A document without signatures leaves everything unchanged.
                        if (_currentDocument.Signatures.Any())
                        {
                            var sign = _currentDocument.Signatures.First();
                            // Captured before validation so that a change made by Check can be
                            // detected.
                            bool verificationStatus = sign.Verified;

                            try
                            {
                                new SignatureValidator(sign, _currentDocument, true,true, _cryptoService).Check();
                            }
                            catch (Exception e)
                            {
                                _logger.Log(string.Format(Text.CheckSignError, e.Message), Category.Exception, Priority.Low);
                            }
                            
                            if ( verificationStatus != sign.Verified )
                            {
                                    // The save is committed in its own unit-of-work scope.
                                    using (var unitofwork = _uowService.GetScope())
                                    {
                                        _dalFacade.Repositories.DocumentRepository.Save(_currentDocument);
                                    unitofwork.Commit();
                                    }
                                    SignValid = sign.Verified;
                            }

                        }
                    })).ContinueWith(t => { IsSignBusy = false; });
        }

        /// <summary>
        /// VerifySign hands back the signer certificate through its out parameter. A verification
        /// that throws is logged, and the certificate window opens only when a certificate came
        /// back, so a failure with no certificate shows nothing.
        /// </summary>
        private void ViewCert()
        {
            // This throws if no signature has content. The command has no CanExecute guard, so it
            // relies on the view enabling «Сертификат» only while Signatur is set.
            var sign = _currentDocument.Signatures.First(s => s.Content != null);
            X509Certificate2 pCert=null;
            try
            {
                _cryptoService.VerifySign(_currentDocument.Content, sign.Content, out pCert);
            }
            catch (Exception e)
            {
                _logger.Log(string.Format(Text.CheckSignError, e.Message), Category.Exception, Priority.Low);
            }
            if (pCert != null)
                X509Certificate2UI.DisplayCertificate(pCert);
                                
        }

        /// <summary>
        /// Закрытие данного View
        /// </summary>
        private void CloseModalView()
        {
            // Unsubscribing before allowing the close keeps a later FsgsShowRelatedDocumentEvent
            // from refilling a view that is closing.
            UnsubscribeEvent();
            CanCloseDialog = true; // Говорим, что это возможно
        }

        /// <summary>
        /// Конфигурация событий в рамках данного ViewModel
        /// </summary>
        private void ConfigureEvent()
        {
            // With Prism's default subscription options, the handler runs on the publisher's
            // thread.
            _eventAggregator.GetEvent<FsgsShowRelatedDocumentEvent>().Subscribe(SelectedDocumentChanged);
        }

        private void UnsubscribeEvent()
        {
            _eventAggregator.GetEvent<FsgsShowRelatedDocumentEvent>().Unsubscribe(SelectedDocumentChanged);
        }


        /// <summary>
        /// Handles the transaction this view shows. _transaction and the header fields are set
        /// before the reload, so they stay set even if the reload fails and the view closes.
        /// </summary>
        private void SelectedDocumentChanged(ITransaction transaction)
        {
            docReceiv = true;
            _transaction = transaction;
            DateDoc = _transaction.CreateDate.ToShortDateString();
            var documentDescription = _transaction.MainDocument;
            DeclarationInfo = documentDescription.TypeUI;
            _currentDocument = documentDescription;
            try
            {
                // The reload requests signatures and content together, and the steps below read
                // both.
                using (_uowService.GetScope())
                {
                    _currentDocument = _dalFacade.Repositories.DocumentRepository.Reload(_currentDocument,
                        _dalFacade.Includes.DocumentIncludesSet.LoadSignatures.With(
                            _dalFacade.Includes.DocumentIncludesSet.LoadContent));
                }
            }
            catch (Exception)
            {
                // A failed reload shows NoFileContent, closes the view and returns early, so the
                // document is not marked viewed.
                ErrorDialog.Raise(Text.NoFileContent);
                CloseModalView();
                return;
            }
            // Only the first signature that has content feeds the signature properties. A document
            // with no such signature leaves them unchanged.
            var signature = _currentDocument.Signatures.FirstOrDefault(s => s.Content != null);
            if (signature.IsNotNull())
            {
                Signatur = Convert.ToBase64String(signature.Content.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
                SignaturFileName = signature.Note;
                Signer = signature.Type;
                SignValid = signature.Verified;
            }

            // A form name is looked up only for non-empty content that is declared XML or that
            // IsXml accepts, so XML stored as Unknown is still detected. Empty or missing content
            // goes straight to the fallback factory.
            var nameform = string.Empty;
            if(_currentDocument.Content.IsNotNull() && _currentDocument.Content.Length>0)
                if (_currentDocument.ContentType == ContentType.Xml ||
                    _currentDocument.Content.IsXml())
                    nameform = _formDetectService.GetFormName(_currentDocument.Content);
           
            // A detected form is created from the full content bytes plus a parameter catalog from
            // GetParamsCatalog that carries the signers' certificate details.
            if(!string.IsNullOrEmpty(nameform))
            VisualReportForm = _controller.CreateForm(nameform, GetParamsCatalog(_currentDocument),
                _currentDocument.Content.ReadAllBytes());
            else
            {
                // Without a form name, the view is chosen by the transaction type.
                var fsgsViewFactory = new FsgsTransactionViewFactory(_eventAggregator);
                VisualReportForm = fsgsViewFactory.Create(_transaction.Type, _currentDocument);
            }
            // Marks and saves the main-document instance that was received, not the reloaded one.
            // Save runs even when the document was already viewed.
            using (var unitofwork = _uowService.GetScope())
            {
                var repo = _dalFacade.Repositories.DocumentRepository;
                if (!documentDescription.Viewed)
                    documentDescription.Viewed = true;
                repo.Save(documentDescription);
                unitofwork.Commit();
            }
            // Tells other listeners, by the main document's identifier, that this transaction is
            // now viewed in the Fsgs module.
            _eventAggregator.GetEvent<TransactionViewStateChangedEvent>().Publish(
                    new TransactionViewStateChangedEvent
                    {
                        MainDocumentIdentifier = documentDescription.Identifier.ToString(),
                        IsViewed = true,
                        modulType = ModuleType.Fsgs
                    }
                );
            // The subscription is one-shot: after the first transaction is shown, later events no
            // longer reach this view model.
            UnsubscribeEvent();
        }

        private bool ConfigurateViewModel()
        {
            return false;
        }

        #endregion

        #region Работа с документом

        /// <summary>
        /// ОТобразить содержимое транзакции в формате xml
        /// </summary>
        private void OnXmlView()
        {
            // Opens the raw content in FsgsXmlDocumentView in Edit mode inside a new host window.
            // The host is raised through DialogRequest, and then the view is registered with the
            // host's region under its RegionName.
            IFsgsXmlDocumentViewModel viewModel = new FsgsXmlDocumentViewModel(ActualData, ViewMode.Edit, _printFacade);
            var viewXmlDocument = new FsgsXmlDocumentView(viewModel);

            var hostWindow = _hostFactory.CreateHost();
            DialogRequest.Raise(hostWindow);
            _regionManager.RegisterViewWithRegion(hostWindow.RegionName, () => viewXmlDocument);
        }

        /// <summary>
        /// Проверка на возможность отобразить xml
        /// </summary>
        private bool CanXmlView()
        {
            if (_transaction == null)
                return false;

            // XML viewing is offered only when the transaction's first document is not Unknown
            // content. Before any transaction arrives, it is disabled.
            return _transaction.Documents.First().ContentType != ContentType.Unknown;
        }

        /// <summary>
        /// Экспортировать в файл
        /// </summary>
        private void OnExportToFile()
        {
            // The save dialog suggests the main document's file name, with xml as the default
            // extension. Missing content shows NoFileContent. Only a true dialog result writes the
            // file and reports success, and any exception from the dialog or the write is shown
            // with the ExportAbort prefix.
            string path;
            var dlg = new SaveFileDialog
            { 
                Title = Text.ExportSaveDialogTitle,
                DefaultExt = "xml"
            };

            try
            {
                var content = ActualData;
                if (content != null)
                {
                    dlg.FileName = _transaction.MainDocument.FileName;

                    if (dlg.ShowDialog() == true)
                    {
                        path = dlg.FileName;
                        SaveStreamToFile(path, content);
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
                ErrorDialog.Raise(string.Format("{0} : {1}", Text.ExportAbort, e.Message));
            }
        }

        /// <summary>
        /// Needs a seekable stream, since it reads Length and sets Position. Empty content returns
        /// before File.Create, so no file is made. Rewinding to 0 first makes the copy start at the
        /// beginning even if the stream was read before. The file buffer is sized to the content
        /// length.
        /// </summary>
        private void SaveStreamToFile(string filename, Stream stream)
        {
            if (stream.Length == 0)
                return;

            stream.Position = 0;
            using (var fileStream = File.Create(filename, (int)stream.Length))
            {
                stream.StreamCopyTo(fileStream);
                fileStream.Close();
                // The document's content stream stays open and is rewound after copying, so
                // later reads of the same content start from the beginning.
                stream.Position = 0;
            }
        }

        /// <summary>
        /// Проверка на возможность экспортировать документ в файл
        /// </summary>
        private bool CanExportToFile()
        {
            return true;
        }

        /// <summary>
        /// Запустить печать
        /// </summary>
        private void OnPrint()
        {
            try
            {
                _printFacade.PrintVisual(VisualReportForm);
            }
            catch (Exception e)
            {
                ErrorDialog.Raise(e.Message);
            }
        }

        /// <summary>
        /// Проверка на возможность печать документа
        /// </summary>
        private bool CanPrint()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Builds form parameters from the document's signatures. Each signature is verified
        /// against the content to get its signer certificate. A verification that throws is logged
        /// with the full message, and a signature with no certificate is left out. For example, two
        /// signatures where one fails verification give a list of one SignInfo.
        /// </summary>
        private IParamsCatalog<object> GetParamsCatalog(IDocument doc)
        {
            var paramsCatalog = new ParamsCatalog<object>();
            var signsInfo = new List<SignInfo>();
            foreach (var sign in doc.Signatures)
            {
                X509Certificate2 signerCertificate=null;
                try
                {
                    _cryptoService.VerifySign(doc.Content, sign.Content, out signerCertificate);
                }
                catch (Exception e)
                {
                   _logger.Log(string.Format("Ошибка проверки подписи: {0}", e.FullMessage()), Category.Exception, Priority.Low);
                }
                if (signerCertificate != null)
                {
                    // The certificate's validity strings are local-time text in the current
                    // culture, and DateTime.Parse reads them back with that same culture.
                    var dateEnd = DateTime.Parse(signerCertificate.GetExpirationDateString());
                    var dateStart = DateTime.Parse(signerCertificate.GetEffectiveDateString());
                    signsInfo.Add(
                        new SignInfo
                        {
                            CertificateDateEnd = dateEnd,
                            CertificateDateStart = dateStart,
                            CertificateIssuer = signerCertificate.Issuer,
                            CertificateOwner = signerCertificate.Subject,
                            CertificateSerialNumber = signerCertificate.SerialNumber
                        }
                    );
                }
            }
            // The signInfos parameter is added only when at least one certificate was read, so an
            // unsigned document gets an empty catalog.
            if (signsInfo.Any())
                paramsCatalog.AddParameter(FormParams.Sign.signInfos, signsInfo);
            return paramsCatalog;
        }

        #endregion
    }

}
