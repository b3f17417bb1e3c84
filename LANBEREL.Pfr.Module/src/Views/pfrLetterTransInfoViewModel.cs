/*
 * Backs a modal view that shows one transaction received through the event aggregator. When a
 * PfrShowTransactionEvent arrives, the transaction is stored and the bindings for its creation
 * date, its documents and their count are refreshed. Commands registered at construction let the
 * view close itself by raising CanCloseDialog, or export the form controller's current content to
 * a file picked in a save dialog. The outcome of an export is reported through the info and error
 * dialog requests. SignValid turns the stored signature flag into display text.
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
	/// Holds a single current transaction that each incoming event replaces; the properties built
	/// on it read it live rather than caching a copy.
	/// </summary>
	public class pfrLetterTransInfoViewModel : WithCommandsViewModel, IpfrLetterTransInfoViewModel
	{
		private bool _isBusy;
        private readonly CancellationTokenSource _tokenSource;
        /// <summary>
        /// Protected so derived view models can read the close flag; it starts false and only
        /// CloseModalView sets it.
        /// </summary>
        protected bool _canClose = false;

		private IPfrUoWService _uowService = null;
		private IPfrDalFacade _dalFacade = null;
		private IRegionManager _regionManager = null;
		private IPfrModuleEnvironment _moduleEnvironment = null;

		private TaskFactory<Func<UIElement>> _taskFactory;

		private UIElement _visualReportForm = null;
		private IFormController _controller = null;
		/// <summary>
		/// Current transaction; it is null until the first PfrShowTransactionEvent, and DateDoc,
		/// Docs and count dereference it, so they are meant to be read only after that event.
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
		/// The dialog requests are created before the handlers that raise them are wired, and
		/// ConfigureEvent runs last because it subscribes through _eventAggregator, which must
		/// already be assigned.
		/// </summary>
		public pfrLetterTransInfoViewModel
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

			ConfigureCommands();
			ConfigureEvent();
		}

		/// <summary>
		/// A null value is shown as an empty string, so bindings never receive null.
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
		/// Computed from the current transaction on every read; it has no setter, so its change
		/// notice comes only from SelectedDocumentChanged.
		/// </summary>
		public string DateDoc
		{
			get { return _document.CreateDateLocal.ToString(); }
		}
		public IEnumerable<IDocument> Docs
		{
			get { return _document.Documents;}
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
		public UIElement VisualReportForm
		{
			get { return _visualReportForm; }
			private set
			{
				_visualReportForm = value;
				RaisePropertyChanged(() => VisualReportForm);
			}
		}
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
		/// Asks the form controller for the bytes of whatever element VisualReportForm holds at the
		/// moment of reading; OnExportToFile treats a null result as no content.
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
				// Lazy default: the first read while the field is null stores the unknown-role
				// text without raising PropertyChanged, and setting null later brings that default
				// back on the next read.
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
				// Only the exact string "True" counts as valid; null, "true" or any other value
				// shows the invalid text. The display text is kept apart from the field, so every
				// read gives the same result.
				string signValidText;
				if (_signValid == "True")
				{
					signValidText = "Подпись верна";
				}
				else
				{
					signValidText = "Подпись не верна";

				}
				return signValidText;


			}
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
		/// Runs LINQ Count() over the documents on every read, so a lazily produced sequence is
		/// walked again each time the binding refreshes.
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
		/// Each action is stored under a string key and wrapped in AutoCanExecuteCommandWrapper; no
		/// can-execute delegate is given to DelegateCommand, so each command reports itself
		/// executable at all times.
		/// </summary>
		private void ConfigureCommands()
		{
			_commands["Cancel"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseModalView));
			_commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnExportToFile));
			_commands["Print"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnPrint));
			_commands["XMLView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView));
		}

		/// <summary>
		/// Closes nothing itself; it only raises the change on CanCloseDialog for the bound view to
		/// act on.
		/// </summary>
		private void CloseModalView()
		{
			CanCloseDialog = true;
		}

		#endregion

		#region Event handlers
		private void ConfigureEvent()
		{
			_eventAggregator.GetEvent<PfrShowTransactionEvent>().Subscribe(SelectedDocumentChanged);
		}

		private void UnsubscribeEvent()
		{
		}

		/// <summary>
		/// Replaces the transaction and raises change notices for the three properties derived from
		/// it; without them the view would keep showing the previous transaction's date, list and
		/// count.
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
		/// Reading the content, showing the dialog and writing the file all sit inside the try, so
		/// any exception from these steps becomes an error dialog prefixed with ExportAbort instead
		/// of escaping the command.
		/// </summary>
		private void OnExportToFile()
		{
			var saveDlg = new Microsoft.Win32.SaveFileDialog();
			saveDlg.Title = pfrText.ExportSaveDialogTitle;
			try
			{
				var content = ActualData;
				if (content != null)
				{
					// ShowDialog returns a nullable bool, and comparing it with true treats both
					// cancel and null as no save.
					if (saveDlg.ShowDialog() == true)
					{
						var filename = saveDlg.FileName;
						SaveContentToFile(filename, content);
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
				ErrorDialog.Raise(string.Format("{0} : {1}", pfrText.ExportAbort, e.Message));
			}
		}

		/// <summary>
		/// File.WriteAllBytes creates or overwrites the file; a zero-length array writes nothing to
		/// the path.
		/// </summary>
		private void SaveContentToFile(string filename, byte[] content)
		{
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
