/*
 * Drives a modal package view around one transaction delivered by the event aggregator. Each
 * PfrShowTransactionEvent replaces the stored transaction, and change notices make the view
 * re-read the transaction's local creation date, its document list and the document count. The
 * Cancel command signals closing through CanCloseDialog. The Save command pulls the form
 * controller's bytes for the displayed element, asks for a target path and writes the file,
 * reporting success or failure through the info and error dialog requests. Signature fields are
 * bindable strings, with SignValid mapping the raw flag to display text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Xml.XPath;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Win32;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Factories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.WpfFormEngine;
using LANBEREL.Utility.XSD;
using pfrText = LANBEREL.Resources.Pfr.Text;

namespace LANBEREL.Pfr.Module.Views
{
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Xml.Linq;
    using Microsoft.Win32;
    using LANBEREL.Utility;

    /// <summary>
    /// State flows one way: the event handler sets the transaction, and the date, documents and
    /// count properties are recomputed from it whenever the view asks.
    /// </summary>
    public class pfrPackageViewModel : WithCommandsViewModel, IpfrPackageViewModel
    {
        private bool _isBusy;
        private readonly CancellationTokenSource _tokenSource;
        /// <summary>
        /// Starts false and only the Cancel command turns it on; the field is protected, so
        /// subclasses can read the close state.
        /// </summary>
        protected bool _canClose = false;

        private IPfrUoWService _uowService = null;
        private IPfrDalFacade _dalFacade = null;
        private IRegionManager _regionManager = null;
        private IPfrModuleEnvironment _moduleEnvironment = null;

        private TaskFactory<Func<UIElement>> _taskFactory;

        private UIElement _visualReportForm = null;
        /// <summary>
        /// Supplies the document bytes behind ActualData; it must be assigned before Save runs,
        /// because ActualData calls it directly.
        /// </summary>
        private IFormController _controller = null;
        /// <summary>
        /// Null until the first transaction event; DateDoc, Docs and count dereference it without a
        /// check, so reading them earlier is not supported.
        /// </summary>
        private ITransaction _document = null;
        private IEventAggregator _eventAggregator = null;
        private IFormControllerBuilder _controllerBuilder = null;
        private IDocumentParamsCatalogFactory _paramsFactory;

        private string _declarationInfo;

        private string _signatur;
        private string _signaturFileName;
        private string _signer;
        private string _signValid;

        private IHostContentFactory _hostFactory;
        private readonly IXmlValidationByXsdService _xmlValidationByXsdService;
        private readonly IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// The order inside the constructor matters: the dialog requests exist before any handler
        /// can raise them, and the event subscription comes after _eventAggregator is stored.
        /// </summary>
        public pfrPackageViewModel
        (
            IEventAggregator eventAggregator,
            IFormControllerBuilder controllerBuilder,
            IPfrUoWService uowService,
            IPfrDalFacade dalFacade,
            IRegionManager regionManager,
            IPfrModuleEnvironment moduleEnvironment,
            IDocumentParamsCatalogFactory paramsFactory,
            IHostContentFactory hostFactory,
            IXmlValidationByXsdService xmlValidationByXsdService,
            IErrorsHandlerService errorsHandlerService
        )
        {
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            _tokenSource = new CancellationTokenSource();
            _taskFactory =
              new TaskFactory<Func<UIElement>>(
                 _tokenSource.Token,
                 TaskCreationOptions.LongRunning,
                 TaskContinuationOptions.ExecuteSynchronously,
                 new CustomTaskScheduler(2, 2)
                 );

            _xmlValidationByXsdService = xmlValidationByXsdService;

            _hostFactory = hostFactory;
            _paramsFactory = paramsFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;

            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _moduleEnvironment = moduleEnvironment;
            _errorsHandlerService = errorsHandlerService;

            _controllerBuilder = controllerBuilder;

            _isBusy = false;

            // Command registration happens after every service field is assigned, so the handlers
            // see a fully built instance.
            ConfigureCommands();
            ConfigureEvent();
        }
        /// <summary>
        /// Maps null to an empty string; the setter raises the change so the bound text updates.
        /// </summary>
        public string DeclarationInfo
        {
            get { return _declarationInfo ?? string.Empty; }
            set
            {
                _declarationInfo = value;
                RaisePropertyChanged(() => DeclarationInfo);
            }
        }
        /// <summary>
        /// No setter; the view learns of a new value only through the notice raised in
        /// SelectedDocumentChanged.
        /// </summary>
        public string DateDoc
        {
            get { return _document.CreateDateLocal.ToString(); }
        }
        /// <summary>
        /// Returns the transaction's own sequence, so the view enumerates it directly.
        /// </summary>
        public IEnumerable<IDocument> Docs
        {
            get { return _document.Documents; }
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
        /// The controller reads content from this element, so the element shown and the bytes
        /// exported are tied to the same instance.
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
        /// Read-only from outside; once the Cancel command sets it to true, nothing here sets it
        /// back to false.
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
        /// Evaluated again on each access; each read asks the controller to produce fresh content
        /// for the current VisualReportForm.
        /// </summary>
        private byte[] ActualData
        {
            get
            {
                return _controller.GetDocumentContent(VisualReportForm);
            }
        }

        #region решение с подписями.


        public string Signatur
        {
            get { return _signatur; }
            set
            {
                _signatur = value;
                RaisePropertyChanged(() => Signatur);
            }
        }
        public string SignaturFileName
        {
            get { return _signaturFileName; }
            set
            {
                _signaturFileName = value;
                RaisePropertyChanged(() => SignaturFileName);
            }
        }
        public string Signer
        {
            get
            {
                // When the field is null, the first read stores the unknown-role text quietly,
                // with no PropertyChanged, and later reads return the stored text.
                if (_signer == null)
                {
                    _signer = pfrText.SignerRole_Unknown;
                }
                return _signer;
            }
            set
            {
                _signer = value;
                RaisePropertyChanged(() => Signer);
            }
        }
        public string SignValid
        {
            get
            {
                // Compares against the exact string "True", so any other value, null included,
                // reads as an invalid signature. The display text is returned without being
                // written back into the field, so every read gives the same result.
                if (_signValid == "True")
                {
                    return "Подпись верна";
                }
                else
                {
                    return "Подпись не верна";

                }


            }
            // The change notice makes the view read the getter again, so it receives the converted
            // display text rather than the raw value just stored.
            set
            {
                _signValid = value;
                RaisePropertyChanged(() => SignValid);
            }
        }

        #endregion

        #region dialogs

        ////We create three Interaction Requests, one for each dialog
        // Interaction Requests are the mechanisms that pass data/information  between
        // the ViewModel and the View
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        #endregion
        /// <summary>
        /// Counts by enumerating the documents with LINQ on every read; it is refreshed together
        /// with Docs when a new transaction arrives.
        /// </summary>
        public int count
        {
            get
            {
                return _document.Documents.Count();
            }
        }
        #region Commands
        /// <summary>
        /// Keys Cancel, Save, Print and XMLView map to wrapped DelegateCommands built without a
        /// can-execute delegate, so Prism treats them as always executable.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["Cancel"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseModalView));
            _commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnExportToFile));
            _commands["Print"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnPrint));
            _commands["XMLView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView));
        }

        /// <summary>
        /// Only flips the flag; the bound view reacts to the raised change and performs the close.
        /// </summary>
        private void CloseModalView()
        {
            CanCloseDialog = true;
        }

        #endregion

        #region Event handlers
        /// <summary>
        /// Handlers receive every PfrShowTransactionEvent published after construction; the current
        /// transaction is always the most recent one.
        /// </summary>
        private void ConfigureEvent()
        {
            _eventAggregator.GetEvent<PfrShowTransactionEvent>().Subscribe(SelectedDocumentChanged);
        }

        private void UnsubscribeEvent()
        {
        }

        /// <summary>
        /// Swapping the transaction alone would not update the UI; the three notices make the date,
        /// list and count bindings fetch new values.
        /// </summary>
        private void SelectedDocumentChanged(ViewTransactionEvenArgs obj)
        {
            _document = obj.Transaction;
            RaisePropertyChanged(() => DateDoc);
            RaisePropertyChanged(() => Docs);
            RaisePropertyChanged(() => this.count);
        }

        private XDocument GetXml(Stream docStream)
        {
            docStream.Position = 0;
            using (var xmlStream = System.Xml.XmlReader.Create(docStream))
            {
                var reportXml = XDocument.Load(xmlStream);
                docStream.Position = 0;
                return reportXml;
            }
        }

        #endregion

        #region PrivateMethods

        private void ConfigurateParamsCatalog()
        {
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
            }
        }

        #endregion

        #region button handlers

        private void OnXmlView()
        {
        }

        private bool CanXmlView()
        {
            return true;
        }

        /// <summary>
        /// The dialog object is built before the try but shown only when content exists; any
        /// exception from the content read, the dialog or the write is turned into an error
        /// message.
        /// </summary>
        private void OnExportToFile()
        {
            var saveDlg = new Microsoft.Win32.SaveFileDialog();
            saveDlg.Title = pfrText.ExportSaveDialogTitle;
            try
            {
                var content = ActualData;
                // A null result means the controller produced nothing, which goes to the
                // NoFileContent error and never opens the save dialog.
                if (content != null)
                {
                    // False and null from ShowDialog both count as cancel, and then no file is
                    // written and no message appears.
                    if (saveDlg.ShowDialog() == true)
                    {
                        var filename = saveDlg.FileName;
                        SaveContentToFile(filename, content);
                        // Raised only after SaveContentToFile returns without throwing.
                        InfoDialog.Raise(pfrText.ExportSuccess);
                    }
                }
                else
                {
                    ErrorDialog.Raise(pfrText.NoFileContent);
                }
            }
            catch (Exception e)
            {
                // Example: an access-denied write shows ExportAbort, then " : ", then the
                // exception message.
                ErrorDialog.Raise(string.Format("{0} : {1}", pfrText.ExportAbort, e.Message));
            }
        }

        /// <summary>
        /// Writes the whole array in one call, replacing any existing file at that path.
        /// </summary>
        private void SaveContentToFile(string filename, byte[] content)
        {
            // An empty array skips the write, so the chosen path is neither created nor changed.
            if (content.Length > 0)
            {
                System.IO.File.WriteAllBytes(filename, content);
            }
        }

        private bool CanExportToFile()
        {
            return true;
        }

        private void OnPrint()
        {
        }

        private bool CanPrint()
        {
            return true;
        }
        #endregion
    }
}
