/*
 * Backs a modal view that shows one transaction: its date, documents, document count, sender and
 * recipient registration numbers, signature text and a rendered form. The transaction is not
 * passed in; instead the constructor subscribes to PfrShowTransactionEvent, and each published
 * event replaces the shared _document field and raises change notifications for the properties
 * that read it. Commands are registered by string key: Cancel sets CanCloseDialog, and Save takes
 * the form content from the form controller, writes it to a file the user picks, and reports the
 * outcome through InfoDialog or ErrorDialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Factories;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.XSD;
using LANBEREL.WpfFormEngine;


namespace LANBEREL.Pfr.Module.Views
{
  /// <summary>
  /// All state is per instance, and the transaction fields stay null until the first
  /// PfrShowTransactionEvent reaches this instance.
  /// </summary>
  public class pfrDescViewModel : WithCommandsViewModel, IpfrDescViewModel
    {
        #region Fields

        private bool _isBusy; 
        /// <summary>
        /// Its token is given to every task created by _taskFactory, so cancelling this source
        /// cancels any of those tasks that have not yet started.
        /// </summary>
        private CancellationTokenSource _tokenSource = new CancellationTokenSource();
        protected bool _canClose;

        private IPfrUoWService _uowService;
        private IPfrDalFacade _dalFacade;
        private IRegionManager _regionManager;
        private IPfrModuleEnvironment _moduleEnvironment;
        private TaskFactory<Func<UIElement>> _taskFactory;

        private UIElement _visualReportForm;
        private IFormController _controller;
        /// <summary>
        /// Current transaction, set only by SelectedDocumentChanged. DateDoc, Docs, count, regNumb,
        /// Recipient and Sender dereference it, so they throw NullReferenceException while it is
        /// still null.
        /// </summary>
        private ITransaction _document;

        private IEventAggregator _eventAggregator;
        private IFormControllerBuilder _controllerBuilder;
        private IDocumentParamsCatalogFactory _paramsFactory;
        private string _declarationInfo;
        private string _signatur;
        private string _signaturFileName;
        private string _signer;
        private string _signValid;
        private IHostContentFactory _hostFactory;//MOD_V3_0_8_0
        private IXmlValidationByXsdService _xmlValidationByXsdService;//MOD_V3_0_8_0
        private IErrorsHandlerService _errorsHandlerService;//MOD_V3_0_15_0

        #endregion

        #region Commands
        #endregion

        #region Constructors

        public pfrDescViewModel(IEventAggregator eventAggregator,          
            IFormControllerBuilder controllerBuilder,
            IPfrUoWService uowService,
            IPfrDalFacade dalFacade,
            IRegionManager regionManager,
            IPfrModuleEnvironment moduleEnvironment,
            IDocumentParamsCatalogFactory paramsFactory,
            IHostContentFactory hostFactory,//MOD_V3_0_8_0
            IXmlValidationByXsdService xmlValidationByXsdService,//MOD_V3_0_8_0
			IErrorsHandlerService errorsHandlerService//MOD_V3_0_15_0
            )
        {
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            // Tasks from this factory are created as long-running and run on a CustomTaskScheduler
            // instance owned by this view model, with continuations executed synchronously.
            _taskFactory = new TaskFactory<Func<UIElement>>(_tokenSource.Token,
                                               TaskCreationOptions.LongRunning,
                                               TaskContinuationOptions.ExecuteSynchronously,
                                               new CustomTaskScheduler(2, 2));

            _xmlValidationByXsdService = xmlValidationByXsdService;//MOD_V3_0_8_0
            _hostFactory = hostFactory;
            
            _paramsFactory = paramsFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            _moduleEnvironment = moduleEnvironment;
            _errorsHandlerService = errorsHandlerService;//MOD_V3_0_15_0
            _controllerBuilder = controllerBuilder;

        

            _isBusy = false;

            // Commands are registered before the event subscription, so they already exist when a
            // published transaction first reaches SelectedDocumentChanged.
            ConfigureCommands();
            ConfigureEvent();
        }        
 
        #endregion

        #region IsolatedStorageAccessViewModel Members

        public string DeclarationInfo
        {
            // A null field reads as an empty string, so bindings never receive null.
            get { return _declarationInfo ?? string.Empty; }
            set
            {
                _declarationInfo = value;
                RaisePropertyChanged(() => this.DeclarationInfo);
            }
        }

        public string DateDoc
        {
            // Formatted with the current culture's default date and time pattern.
            get { return _document.CreateDateLocal.ToString(); }
        }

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
                RaisePropertyChanged(() => this.IsBusy);
            }
        }

        public UIElement VisualReportForm
        {
            get { return _visualReportForm; }
            private set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => this.VisualReportForm);
            }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => this.CanCloseDialog);
            }
        }

        /// <summary>
        /// Asks the form controller to serialise the form currently shown; OnExportToFile treats a
        /// null result as no content and reports it.
        /// </summary>
        private byte[] ActualData
        {
            get
            {
                return _controller.GetDocumentContent(VisualReportForm);
            }
        }

        public string Signatur
        {
            get { return _signatur; }
            set
            {
                _signatur = value;
                RaisePropertyChanged(() => this.Signatur);
            }
        }
        public string SignaturFileName
        {
            get { return _signaturFileName; }
            set
            {
                _signaturFileName = value;
                RaisePropertyChanged(() => this.SignaturFileName);
            }
        }
        public string Signer
        {
            get
            {
                _signer = Text.SignerRole_Unknown;
                
                return _signer;
            }
            set
            {
                _signer = value;
                RaisePropertyChanged(() => this.Signer);
            }
        }
        /// <summary>
        /// Only the exact, case-sensitive string "True" maps to the valid-signature text. Null,
        /// "true" and every other value map to the invalid-signature text. The field is left as
        /// it is, so every read gives the same result.
        /// </summary>
        public string SignValid
        {
            get
            {
                if (_signValid == "True")
                {
                    return "Подпись верна";
                }
                else
                {
                    return "Подпись не верна";
                }
            }
            set
            {
                _signValid = value;
                RaisePropertyChanged(() => this.SignValid);
            }
        }

        public UserDialogRequest InfoDialog
        {
            get;
            private set;
        }

        public UserDialogRequest ErrorDialog
        {
            get;
            private set;
        }

        public CanCloseUserDialogRequestt DialogRequest
        {
            get;
            private set;
        }

        /// <summary>
        /// Enumerates the document collection on each read, so the number follows the current
        /// transaction.
        /// </summary>
        public int count
        {
            get { return _document.Documents.Count(); }
        }
        public string regNumb
        {
            get { return _document.ToRegNumber; }
        }

        public string Recipient
        {
            get { return _document.ToRegNumber; }
        }

        public string Sender
        {
            get { return _document.FromRegNumber; }
        }
        #endregion

        #region Private Methods

        private void ConfigureCommands()
        {
            // Registered under the keys Cancel, Save, Print and XMLView in the base class's
            // command dictionary, each delegate wrapped in AutoCanExecuteCommandWrapper.
            _commands["Cancel"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.CloseModalView));
            _commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnExportToFile));
            _commands["Print"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnPrint));
            //MOD_V3_0_8_0
            _commands["XMLView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView));
        }

        private void CloseModalView()
        {
            // The change notification raised by this setter is what signals the dialog to close;
            // nothing shown resets the flag to false.
            this.CanCloseDialog = true;
        }
        
       
        void ConfigureEvent()
        {

            // Prism's single-argument Subscribe runs the handler on the publishing thread and
            // keeps only a weak reference to this view model.
            _eventAggregator.GetEvent<PfrShowTransactionEvent>()
                .Subscribe(SelectedDocumentChanged);


        }
        void UnsubscribeEvent()
        {
        }

        private void SelectedDocumentChanged(ViewTransactionEvenArgs obj)
        {
            // Replaces the transaction, then notifies the date, document list and count so bound
            // views read them again.
            _document = obj.Transaction;
            RaisePropertyChanged(() => this.DateDoc);
            RaisePropertyChanged(() => this.Docs);
            RaisePropertyChanged(() => this.count);
        }

        private XDocument GetXml(Stream docStream)
        {
            // Rewinds first, so earlier reads of the stream do not cut off the start of the
            // document.
            docStream.Position = 0;
            using (var xmlReader = XmlReader.Create(docStream))
            {
                var xDoc = XDocument.Load(xmlReader);
                // Rewinds again so the caller can reread the stream from the start. Disposing an
                // XmlReader created from a Stream with default settings leaves the stream open.
                docStream.Position = 0;
                return xDoc;
            }
        }

        private void ConfigurateParamsCatalog()
        {
            using (_uowService.GetScope())
            {
  
            }
        }


        private void OnXmlView()//MOD_V3_0_8_0
        {

        }

        private bool CanXmlView()//MOD_V3_0_8_0
        {
            return true;
        }


        private void OnExportToFile()
        {
            SaveFileDialog saveDialog = new SaveFileDialog
            {
                Title = Text.ExportSaveDialogTitle
            };

            try
            {
                // Content is fetched before the save dialog opens, so a null result reports
                // NoFileContent without asking for a file name. Exceptions from fetching, the
                // dialog or the write all land in the catch below.
                var data = ActualData;
                if (data != null)
                {
                    // ShowDialog returns a nullable bool, and only true, meaning the user
                    // confirmed a name, continues. Cancel or null skips saving silently.
                    if (saveDialog.ShowDialog() == true)
                    {
                        string filename = saveDialog.FileName;
                        SaveContentToFile(filename, data);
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
                // The localized abort text is followed by a colon separator and the exception
                // message, for example the system's access-denied text when the write fails.
                ErrorDialog.Raise(Text.ExportAbort + " : " + ex.Message);
            }
        }

        private void SaveContentToFile(string filename, byte[] content)
        {
            // An empty array writes nothing and leaves any existing file at that path as it was;
            // otherwise File.WriteAllBytes creates or overwrites the file. A null array throws
            // here, and OnExportToFile's catch reports it.
            if (content.Length != 0)
            {
                File.WriteAllBytes(filename, content);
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
