/*
 * Shows one exchanged document in a dialog. When PribevioShowRelatedDocumentEvent arrives,
 * SelectedDocumentChanged loads the transaction's main document and its signatures on a background
 * task. It then renders the document through the detected form's renderer, or through an XML-based
 * transaction view, and fills the signature properties. The commands all work on the state that
 * load leaves in _mainDocument and _transaction, which nothing else assigns, so they expect a
 * document to be loaded first. Export writes the raw content, print uses a PDF template or the
 * rendered visual, XMLView opens a raw viewer, Copy publishes a copy activity, and RecheckSign and
 * ViewCert work with a signature. The event subscription is dropped after the first load, on close
 * and on a load failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Entities.Signature;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.Module.Factories.FormRendering;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Pribevio.Module.Factories;
using LANBEREL.PRIBEVIO.FormInfrastructure.Forms;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintVisualService;
using LANBEREL.Repository;
using LANBEREL.Repository.Constants;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.XSD;
using LANBEREL.WpfFormEngine;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.Module.Views
{
    using Document = DAL.Entities.IDocument;
    using Transaction = DAL.Entities.ITransaction;

    /// <summary>
    /// View model for the screen showing one exchanged document. It loads the document when a
    /// PribevioShowRelatedDocumentEvent arrives, renders its form or a fallback view, and exposes the
    /// signature and the commands.
    /// </summary>
    public class ExchangeDocumentViewModel : WithCommandsViewModel, IExchangeDocumentViewModel
    {
        #region Constructors and Destructors

        /// <summary>
        /// Stores the dependencies and sets up the commands and the event subscription last, so a
        /// published event cannot reach SelectedDocumentChanged before every field is assigned.
        /// </summary>
        public ExchangeDocumentViewModel(
            IEventAggregator eventAggregator,
            IFormControllerBuilder controllerBuilder,
            IPribevioUoWService uowService,
            IPribevioDalFacade dalFacade,
            IRegionManager regionManager,
            IPribevioModuleEnvironment moduleEnvironment,
            IHostContentFactory hostFactory,
            IXmlValidationByXsdService xmlValidationByXsdService,
            IUnityContainer container,
            IVariableResources varRes,
            IErrorsHandlerService errorService,
            ILoggerFacade logger,
            ICryptoService cryptoService,
            IPrintFacade printFacade,
            IDocumentFormDetector formDetectService,
            IPribevioFormRendererFactory formRendererFactory,
            IDocumentParamsCatalogFactory paramsFactory,
            IPribevioSettingsService settingsService,
            Pribevio.LogicLayer.Activities.IPribevioActivitiesSet activities)
        {
            // These requests exist before any command can raise them; DialogRequest carries hosts
            // for the XML viewer and the copy progress view.
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            // The factory below is given this source's token, so cancelling the source cancels the
            // tasks created by that factory.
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
            _varRes = varRes;

            _errorService = errorService;
            _logger = logger;
            _cryptoService = cryptoService;

            _printFacade = printFacade;
            _formDetectService = formDetectService;
            _formRendererFactory = formRendererFactory;
            _paramsFactory = paramsFactory;
            _settingsService = settingsService;
            _activities = activities;

            // The social fund's SEDO documents: those its SEDO message activities store.
            _sedoTypes = new[]
            {
                DocumentType.noticeDocGuid, DocumentType.failDocGuid, DocumentType.confirmReadGuid,
                DocumentType.insuredPersonMismatchGuid, DocumentType.insuredPersonResponseGuid,
                DocumentType.approveSocialAssistResultGuid, DocumentType.confirmationRequestDocGuid,
                DocumentType.ConfirmMessageReadRequest
            };

            // Commands are registered before the subscription, so they exist by the time a
            // document event starts the load.
            ConfigureCommands();
            ConfigureEvent();
        }

        #endregion


        #region Fields

        private IPribevioUoWService _uowService;

        private IPribevioDalFacade _dalFacade;

        private IRegionManager _regionManager;

        private IPribevioModuleEnvironment _moduleEnvironment;

        private IHostContentFactory _hostFactory;

        private IXmlValidationByXsdService _xmlValidationByXsdService;

        private IEventAggregator _eventAggregator;

        private IDocumentFormDetector _formDetectService;

        private IPribevioFormRendererFactory _formRendererFactory;

        private readonly Pribevio.LogicLayer.Activities.IPribevioActivitiesSet _activities;

        /// <summary>
        /// Membership of the loaded document's type in this array is what sets IsSedo.
        /// </summary>
        private DocumentType[] _sedoTypes;

        /// <summary>
        /// Null until the first load; every command reads it, and it is reassigned only in
        /// SelectedDocumentChanged.
        /// </summary>
        private Document _mainDocument;

        /// <summary>
        /// Set at the start of the load; export takes its default file name from it and the
        /// signature checker receives it.
        /// </summary>
        private Transaction _transaction;

        private bool _isBusy;

        protected bool _canClose;

        protected bool _isSignBusy;

        protected bool _hasSignature;

        private UIElement _visualReportView;

        private IFormControllerBuilder _controllerBuilder;

        private string _transactionInfo;

        private string _signature;

        private string _signatureFileName;

        private string _signer;

        /// <summary>
        /// Holds the stored verdict as loaded or rechecked; the SignValid getter may invert it
        /// before the view sees it.
        /// </summary>
        private bool _signValid;

        private bool _isSedo;

        private IUnityContainer _container;

        /// <summary>
        /// Backs DateDoc and holds the transaction's creation date already formatted as text.
        /// </summary>
        private string _transactionCreationDate;

        private CancellationTokenSource _tokenSource;

        private TaskFactory<Func<UIElement>> _taskFactory;

        private IVariableResources _varRes;

        private IDocumentParamsCatalogFactory _paramsFactory;

        protected IErrorsHandlerService _errorService;

        protected ILoggerFacade _logger;

        protected IPribevioSettingsService _settingsService;

        protected ICryptoService _cryptoService;

        protected IPrintFacade _printFacade;

        /// <summary>
        /// Null until a document with a known form is rendered; it is passed back into
        /// CreateCatalog on the next load and given to GetPdfAndOpen when printing.
        /// </summary>
        protected IParamsCatalog<object> _formParamsCatalog;

        #endregion

        #region Properties
        /// <summary>
        /// True only when the loaded document has a signature with content; ViewCert relies on
        /// that.
        /// </summary>
        public bool HasSignature
        {
            get { return _hasSignature; }
            private set
            {
                _hasSignature = value;
                RaisePropertyChanged(() => HasSignature);
            }
        }

        public string TransactionInfo
        {
            get { return _transactionInfo; }
            set
            {
                _transactionInfo = value;
                RaisePropertyChanged(() => TransactionInfo);
            }
        }

        /// <summary>
        /// Formatted as day, month and four-digit year, each zero-padded, separated by dots.
        /// </summary>
        public string DateDoc
        {
            get { return _transactionCreationDate; }
            set
            {
                _transactionCreationDate = value;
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
        /// True from the moment RecheckSign starts until its background task ends, so the view can
        /// show progress.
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

        /// <summary>
        /// Set from the background load to either the rendered form or the fallback transaction
        /// view; OnPrint prints it when no PDF template applies.
        /// </summary>
        public UIElement VisualReportView
        {
            get { return _visualReportView; }
            private set
            {
                _visualReportView = value;
                RaisePropertyChanged(() => VisualReportView);
            }
        }

        /// <summary>
        /// Set to true by Cancel, by a failed load and by a failed recheck.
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



        /// <summary>
        /// Reads _mainDocument.Content directly; it throws until SelectedDocumentChanged has loaded
        /// a document.
        /// </summary>
        private Stream ActualData
        {
            get { return _mainDocument.Content; }
        }

        public string Signature
        {
            get { return _signature; }
            set
            {
                _signature = value;
                RaisePropertyChanged(() => Signature);
            }
        }

        public string SignatureFileName
        {
            get { return _signatureFileName; }
            set
            {
                _signatureFileName = value;
                RaisePropertyChanged(() => SignatureFileName);
            }
        }

        public string Signer
        {
            get { return _signer; }
            set
            {
                _signer = value;
                RaisePropertyChanged(() => Signer);
            }
        }

        /// <summary>
        /// Set on each load from whether the document type is one of _sedoTypes.
        /// </summary>
        public bool IsSedo
        {
            get { return _isSedo; }
            set
            {
                _isSedo = value;
                RaisePropertyChanged(() => IsSedo);
            }
        }

        public bool SignValid
        {
            get
            {
                // In demo mode the shown validity is the inverse of the stored flag, so bind to
                // this property rather than reading _signValid.
                return _varRes.IsDemoMode ? !_signValid : _signValid;
            }
            // Raising the change makes the view read the getter again, so in demo mode a stored
            // true is shown as false and a stored false as true.
            set
            {
                _signValid = value;
                RaisePropertyChanged(() => SignValid);
            }
        }

        #endregion

        #region Request Interactions

        /// <summary>
        /// Raised with the export success text after a file is written.
        /// </summary>
        public UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// Raised for export and print failures, and when there is no content to export.
        /// </summary>
        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// Raised with a host from _hostFactory before a view is placed into that host's region, so
        /// the region exists by the time of navigation or registration.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }


        /// <summary>
        /// Only packet messages can be copied; false until a document is loaded.
        /// </summary>
        public bool CanCopy
        {
            get
            {
                // Computed on read, so the load raises its change notification once _mainDocument
                // is set.
                return _mainDocument.IsNotNull()
                    && _mainDocument.Type == DocumentType.PacketMessage;
            }
        }
        #endregion

        /// <summary>
        /// RecheckSign and ViewCert are not wrapped in AutoCanExecuteCommandWrapper, so nothing
        /// requeries whether they can run.
        /// </summary>
        private void ConfigureCommands()
        {
            // These commands are created with no can-execute delegate, so Prism reports them as
            // executable whether or not a document is loaded.
            Commands["Cancel"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseModalView));
            Commands["Save"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(OnExportToFile));
            Commands["Print"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(OnPrint));
            Commands["XMLView"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView));
            Commands["RecheckSign"] = new DelegateCommand(OnRecheckSign);
            Commands["ViewCert"] = new DelegateCommand(ViewCert);
            Commands["Copy"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(CopyHandler));
        }

        /// <summary>
        /// Unsubscribes before closing so a later PribevioShowRelatedDocumentEvent cannot reload a
        /// closed screen.
        /// </summary>
        private void CloseModalView()
        {
            UnsubscribeEvent();

            CanCloseDialog = true;
        }



        /// <summary>
        /// Rechecks the first signature on a background task and keeps IsSignBusy set until the
        /// task finishes, whether it fails or not.
        /// </summary>
        private void OnRecheckSign()
        {
            // Set before the task starts, so the busy state shows at once.
            IsSignBusy = true;

            // The recheck body runs inside the error service's action; its failure callback closes
            // the dialog, and the continuation clears IsSignBusy whether the body succeeded or
            // failed.
            Task
                .Factory
                .StartNew(
                _errorService.CreateAction(
                    this,
                    "OnRecheckSign",
                    "Ошибка проверки подписи",
                    () => { CanCloseDialog = true; },
                    () =>
                    {
                        // With no signatures, nothing is checked or saved and only the busy flag
                        // is cleared.
                        if (_mainDocument.Signatures.Any())
                        {
                            // Takes the first signature whether or not it has content, while the
                            // load and ViewCert use the first one that has content.
                            var signature = _mainDocument.Signatures.First();
                            // Kept so the verdict after the check can be compared with it.
                            var oldVerified = signature.Verified;

                            // A RequiresNew scope keeps this save apart from any surrounding unit
                            // of work.
                            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                            {
                                // First() throws when the related connection is missing, and the
                                // error action then closes the dialog.
                                var connection = _dalFacade
                                    .Repositories
                                    .ConnectionRepository
                                    .Query(new PribevioConnectionQueryParam
                                    {
                                        Identifier = _mainDocument.RelatedConnectionIdentifier.ToString()
                                    })
                                    .First();

                                // Checker errors are only logged; the outcome is read from
                                // signature.Verified afterwards.
                                try
                                {
                                    // The checker is built from the document's connection, the
                                    // loaded transaction and the settings.
                                    var signatureChecker =
                                        new SignatureChecker(connection, _transaction, _settingsService);
                                    signatureChecker.CheckSignatureCertificate(signature);
                                    signatureChecker.CheckSign(signature, _transaction);
                                }
                                catch (Exception ex)
                                {
                                    _logger.Log(string.Format(Text.CheckSignError, ex.Message),
                                        Category.Exception, Priority.Low);
                                }

                                // The document is saved and the scope committed only when the
                                // verdict changed; otherwise the scope is disposed without a
                                // commit.
                                if (oldVerified != signature.Verified)
                                {
                                    // Runs on the worker thread, so the change notification for
                                    // SignValid is raised from there.
                                    SignValid = signature.Verified;
                                    _dalFacade.Repositories.DocumentRepository.Save(_mainDocument);
                                    scope.Commit();
                                }
                            }
                        }
                    }))
                .ContinueWith(t => { IsSignBusy = false; });
        }



        /// <summary>
        /// Runs on the UI thread. First() throws when no signature has content, so this command
        /// assumes HasSignature is true.
        /// </summary>
        private void ViewCert()
        {
            var signature = _mainDocument.Signatures.First(s => s.Content != null);

            // Stays null if VerifySign throws before setting it, and then no dialog is shown.
            X509Certificate2 certificate = null;
            try
            {
                // The signer certificate comes from VerifySign's out parameter, so a failed
                // verification may still yield a certificate to show.
                _cryptoService.VerifySign(_mainDocument.Content, signature.Content, out certificate);
            }
            catch (Exception ex)
            {
                _logger.Log(string.Format(Text.CheckSignError, ex.Message), Category.Exception, Priority.Low);
            }


            if (certificate != null)
            {
                // Opens the standard Windows certificate dialog for the signer's certificate.
                X509Certificate2UI.DisplayCertificate(certificate);
            }
        }

        /// <summary>
        /// Prism's default Subscribe calls the handler on the publisher's thread, so
        /// SelectedDocumentChanged moves its work onto a task itself.
        /// </summary>
        private void ConfigureEvent()
        {
            _eventAggregator.GetEvent<PribevioShowRelatedDocumentEvent>()
                .Subscribe(SelectedDocumentChanged);
        }

        /// <summary>
        /// Called after a load, on a load failure and on Cancel; once the subscription is gone,
        /// another Unsubscribe finds nothing to remove.
        /// </summary>
        private void UnsubscribeEvent()
        {
            _eventAggregator.GetEvent<PribevioShowRelatedDocumentEvent>()
                .Unsubscribe(SelectedDocumentChanged);
        }

        /// <summary>
        /// Loads the transaction's main document on a long-running task. Any failure unsubscribes
        /// and closes the dialog.
        /// </summary>
        private void SelectedDocumentChanged(ITransaction transaction)
        {
            // The whole load runs on a long-running task, so every property set below raises its
            // change notification from a worker thread.
            Task.Factory.StartNew(
                    _errorService.CreateAction(
                        this,
                        "HandleOpenTransaction",
                        "Открытие транзакции",
                        "Не удалось открыть транзакцию",
                        () =>
                        {
                            // Dropping the subscription before closing stops another event from
                            // restarting a load on a closing dialog.
                            UnsubscribeEvent();
                            CanCloseDialog = true;
                        },
                        () =>
                        {
                            // These fields are set before the loading below, so they stay set even
                            // if that loading fails.
                            _transaction = transaction;

                            DateDoc = _transaction.CreateDate.ToString("dd.MM.yyyy");

                            // Shows the transaction type text taken from the transaction.
                            TransactionInfo = _transaction.TransactionTypeUI;

                        // Declared outside the scope so the catalog step can use it after the
                        // scope is disposed.
                        Pribevio.DAL.Entities.IConnection connection;
                        // RequiresNew gives the reload its own unit of work, separate from any
                        // ambient one.
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                        {
                            var documentRepository = _dalFacade.Repositories.DocumentRepository;

                            // The document is reloaded with its signatures inside a new scope so
                            // that Signatures can be read after the scope ends.
                            _mainDocument = documentRepository.Reload(_transaction.MainDocument,
                                _dalFacade.Includes.DocumentIncludesSet.LoadSignatures);
                            
                            // The connection may be null here; it is passed on to the params
                            // catalog as is.
                            connection = _dalFacade.Repositories.ConnectionRepository
                                .Query(new PribevioConnectionQueryParam {Identifier = _mainDocument.RelatedConnectionIdentifier.ToString()})
                                .FirstOrDefault();
                        }
                        // A null form name selects the fallback view; any other name selects the
                        // form renderer.
                        string formName = _formDetectService.GetFormName(_mainDocument.Content);

                        // Documents without a known form fall back to the transaction view built
                        // from the XML.
                        if (formName.IsNull())
                         {
                             // The fallback view is built from the transaction itself, not from
                             // the reloaded document.
                             var xmlVisualFactory =
                              new Factories.PribevioTransactionViewFactory.PribevioTransactionViewFactory(_transaction, _container, _eventAggregator);
                             VisualReportView = xmlVisualFactory.Create();
                         }
                         else
                         {
                             // The bytes are read once and captured, so the catalog and the
                             // renderer use the same data.
                             byte[] docData = _mainDocument.Content.ReadAllBytes();

                             // The previous catalog is passed back in; the result is also used
                             // later by OnPrint.
                             _formParamsCatalog = _paramsFactory
                                 .CreateCatalog(() => docData, connection, _formParamsCatalog);
                                 // Marks the catalog with IsPutDoc on every load before it reaches
                                 // the renderer.
                                 _formParamsCatalog.AddParameter(FormParams.Pribevio.IsPutDoc, true);

                             
                             // The document is rendered read-only in view mode from the same bytes
                             // the catalog was built from.
                             var renderTask = _formRendererFactory.CreateRenderer(
                                 formName,
                                 _formParamsCatalog,
                                 ViewMode.View, 
                                 docData,
                                 null);
                             // Blocks this worker thread until rendering completes; any render
                             // fault surfaces here and goes to the error action.
                             Task.WaitAll(renderTask);
                             // The visual is taken from the finished renderer only after WaitAll
                             // has returned.
                             VisualReportView = renderTask.Result.GetVisualForm();
                         }
                     

                         // Only signatures with content count; rows without content are ignored.
                         var signature = _mainDocument.Signatures.FirstOrDefault(s => s.Content != null);
                         // For example, a document whose only signature row has null Content loads
                         // with HasSignature false, and no signature fields are set.
                         HasSignature = signature.IsNotNull();

                         // For example, a document of type failDocGuid sets IsSedo to true, while
                         // PacketMessage, which is not in the array, sets it to false.
                         IsSedo = _sedoTypes.Contains(_mainDocument.Type);

                         if (signature.IsNotNull())
                         {
                             // The signature bytes are shown as Base64, with a line break after
                             // every 76 characters.
                             Signature = Convert.ToBase64String(signature.Content.ReadAllBytes(),
                                 Base64FormattingOptions.InsertLineBreaks);
                             // The signature's Note is what is shown as its file name.
                             SignatureFileName = signature.Note;


                             // Cleared on each load, because no signer name is read here.
                             Signer = string.Empty;
                             // Shows the stored verdict as it is; the signature is checked again
                             // only by RecheckSign.
                             SignValid = signature.Verified;
                         }

                         // Unsubscribes after the first load, so each screen shows only one
                         // document.
                         UnsubscribeEvent();

                            // Copy availability depends on the new document's type, so the view is
                            // told to read CanCopy again.
                            RaisePropertyChanged(() => CanCopy);
                         }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Rewinds before and after reading so that other readers of the shared stream start at 0.
        /// </summary>
        private XDocument GetXml(Stream docStream)
        {
            docStream.Position = 0;
            using (var xmlReader = XmlReader.Create(docStream))
            {
                var result = XDocument.Load(xmlReader);
                docStream.Position = 0;
                return result;
            }
        }

        /// <summary>
        /// Opens a progress host first, then publishes the copy activity for it to report on.
        /// </summary>
        private void CopyHandler()
        {
            // The progress host opens first, so the progress view is in place when the activity
            // reports.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

            // The connection is read in its own scope; its Company is used only later, in the
            // callback.
            Pribevio.DAL.Entities.IConnection conn;
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                conn = _dalFacade.Repositories.ConnectionRepository
                    .Query(new PribevioConnectionQueryParam { Identifier = _mainDocument.RelatedConnectionIdentifier.ToString() })
                    .FirstOrDefault();
            }

            // Maps the copy activity to an action run for it, which publishes RecalcTreeCounters
            // for the connection's company.
            var actions = new Dictionary<LANBEREL.Repository.Activities.IActivity, Action>
            {
                {
                    _activities.GetCopyDocumentsActivity(new[] {_mainDocument}, conn, true),
                    () => _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(conn.Company)
                }
            };

            // The activity is started indirectly; whoever handles ActivityRunReportingEvent runs
            // it and reports to the progress view.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg("Копирование",
                "Копирование успешно выполнено",
                actions)
            );
        }

        private void OnXmlView()
        {
             // The viewer receives a copy of the raw document bytes in view mode, together with
             // the print facade.
             var vm = new PribevioXmlDocumentViewModel(ActualData.ReadAllBytes(), ViewMode.View, _printFacade);
            var view = new PribevioXmlDocumentView(vm);

            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            // The host is raised first, so the region named here exists when the view is
            // registered with it.
            _regionManager.RegisterViewWithRegion(host.RegionName, () => view);
        }

        private bool CanXmlView()
        {
            return true;
        }

        /// <summary>
        /// Saves the raw document content under the transaction's file name.
        /// </summary>
        private void OnExportToFile()
        {
            var sfd = new SaveFileDialog();
            sfd.Title = Text.ExportSaveDialogTitle;
            // SaveFileDialog appends this extension when the chosen name has none.
            sfd.DefaultExt = ".xml";

            try
            {
                // Before any load this throws inside the try block, and the export ends with the
                // error dialog.
                var modifiedFile = ActualData;

                if (modifiedFile.IsNotNull())
                {
                    // The suggested name comes from the transaction's MainDocument, not from the
                    // reloaded document.
                    sfd.FileName = _transaction.MainDocument.FileName;
                    var dialogResult = sfd.ShowDialog();
                    // ShowDialog returns a nullable bool, and only true means the user confirmed a
                    // path.
                    if (dialogResult.HasValue && dialogResult.Value)
                    {
                        var filePath = sfd.FileName;

                        SaveStreamToFile(filePath, modifiedFile);

                        InfoDialog.Raise(Text.ExportSuccess);
                    }
                }
                else
                {
                    ErrorDialog.Raise(Text.NoFileContent);
                }
            }
            catch (Exception ex)
            {
                // The failure text is the abort message followed by the exception message.
                ErrorDialog.Raise(Text.ExportAbort + " : " + ex.Message);
            }
        }

        private void SaveStreamToFile(string filename, Stream stream)
        {
            // An empty stream writes no file, yet the success message is still shown.
            if (stream.Length > 0)
            {
                // Rewinds so that the whole content is copied, whatever an earlier reader left as
                // the position.
                stream.Position = 0;

                // The buffer size is the stream length cast to int.
                using (var dest = File.Create(filename, (int)stream.Length))
                {
                    stream.StreamCopyTo(dest, 4096);
                    dest.Close();
                    // Rewinds again so the next reader of the shared stream starts from the
                    // beginning.
                    stream.Position = 0;
                }
            }
        }

        private bool CanExportToFile()
        {
            return true;
        }


        /// <summary>
        /// Uses the form's PDF template when one is registered; otherwise prints the rendered
        /// visual.
        /// </summary>
        private void OnPrint()
        {
            // Stays false unless the PDF path runs, which makes the visual print the fallback.
            var success = false;
            try
            {
                // GetFormPath receives the form name, which may be null for documents without a
                // known form.
                var formPath = _formDetectService.GetFormPath(_formDetectService.GetFormName(_mainDocument.Content));

                // A null form path means no registered form, so printing falls through to the
                // visual.
                if (formPath != null)
                {
                    // The PDF template is looked up under a key made of the fixed "PRIBEVIO" part
                    // and the form's PDF print key.
                    var compoundKey = new CompoundKey<string>("PRIBEVIO", formPath.PDFPrintKey);
 
                    // If no PDF is registered for that key, success stays false and the visual is
                    // printed instead.
                    if (_printFacade.CanPrintPdf(compoundKey))
                    {
                        // The PDF is filled from the raw document bytes and the catalog built
                        // during the last render.
                        _printFacade.GetPdfAndOpen(ActualData.ReadAllBytes(), compoundKey, _formParamsCatalog);
                        success = true;
                    }
                }

                if (!success)
                {
                    // Prints whatever VisualReportView holds at this point, either the form or the
                    // fallback view.
                    _printFacade.PrintVisual(VisualReportView);
                }
            }
            catch (Exception e)
            {
                // Any failure, including reading before a document is loaded, is shown as the
                // exception message alone.
                ErrorDialog.Raise(e.Message);
            }
        }


        private bool CanPrint()
        {
            return true;
        }

    }
}
