/*
 * Shows one electronic document in a view. On a show-document event it loads the document, detects
 * its form, builds a form renderer off the UI thread and puts the renderer's visual form on
 * screen. Commands then save, export, print, run document checks, re-check or inspect the
 * signature, or open an XML view. Most of them read the current bytes through ActualData, which
 * takes live form content or stored content depending on the mode. ConfigureViewModelByDocument
 * fills the shared state (_document, _formInfo, _viewMode, the params catalog) before
 * DisplayDocument creates _formRenderer. Closing or saving ends in CleanViewModel, which
 * unsubscribes and disposes the renderer.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Windows.Threading;
using System.Windows;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Module.ViewModels;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.Edo.FormInfrastructure.Formservice.Facade;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.Module.Factories;

using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;

using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Enums;

using LANBEREL.UnitOfWork;

using LANBEREL.Utility.Common;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

using LANBEREL.Resources.Edo;

using LANBEREL.Repository;

using TORDALOR.Utility.Misc;

using FormParams = LANBEREL.FormInfrastructure.FormParams.FormParams;

using LANBEREL.PrintDocuments;
using LANBEREL.Infrastructure.Interface.Services;

#endregion

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Подключаемая визуальная форма
    /// </summary>
    public class EdoDocumentViewModel : WithCommandsViewModel, IEdoDocumentViewModel
	{
		#region Definisions

		private IEventAggregator _eventAggregator;
		private IEdoUoWService _uowService;
		private IEdoDalFacade _dalFacade;

		private IVariableResources _variableResources;
		private IFormSchemasFacade _schemasFacade;
		private readonly IFormRendererFactory<IFormInfo> _formRendererFactory;
		private IFormRenderer _formRenderer;

		private IErrorsHandlerService _errorsHandlerService;

		private ISignatureCheckService _signatureCheckService;

		/// <summary>
		/// Set from the show-document event. It chooses reload behaviour, renderer creation, where
		/// ActualData comes from, and whether Save is enabled.
		/// </summary>
		private ViewMode _viewMode;
		private bool _isBusy;
		private bool _isSignBusy;
		private bool _canClose;
		private string _dateDoc;
		private string _declarationInfo;
		private bool _signValid;
		private string _signature;
		private string _signatureFileName;
		private SignerRole _signer;
		protected bool _canEdit;
		protected bool _canShowDateDoc;
		/// <summary>
		/// Replaced on each reload in LoadMainDocument and ActualData, so other code should read it
		/// here rather than keep its own reference.
		/// </summary>
		private IDocument _document;
		private IDocumentExchange _exchange;
		private IConnection _connection;
		private IContractingParty _contractingParty;
		private IFormInfo _formInfo;
		private UIElement _visualReportForm;
		/// <summary>
		/// Passed back into the params factory on each configuration, so an existing catalog is
		/// given to the next CreateCatalog call.
		/// </summary>
		private IParamsCatalog<object> _visualFormParamsCatalog;
		/// <summary>
		/// Receives the final content stream and document name. It falls back to SaveDocument when
		/// the event supplies no delegate.
		/// </summary>
		private EdoDocumentViewUtility.DocumentSaveDelegate _saveDocumentFunction;
		private IDocumentTransformFactory _documentTransformFactory;
		private bool _schowCheckResults;
		private ITalmetraResult _talmetraCheckResult;
		private IDocumentCheckViewModel _checkViewModel;
		private IHostContentFactory _hostFactory;
		private BaseCanCloseContent _host;
		private IRegionManager _regionManager;
		protected IErrorsHandlerService _errorsDocumentHandlerService;
		protected ICryptoService _cryptoService;
		private ILoggerFacade _logger;
		private readonly IDocumentSummaryService _summaryService;
		private readonly IEdoSearchParamEngineService _searchParamsService;
		private readonly IDialogService _dialogService;
		private readonly IFileService _fileService;
		private readonly IPrintDocumentService _printDocumentService;

		#endregion

		/// <summary>
		/// Only stores the dependencies and builds the dialog requests and commands. Nothing is
		/// loaded until a show-document event arrives after OnNavigatedTo subscribes.
		/// </summary>
		public EdoDocumentViewModel(
			IEventAggregator eventAggregator, 
			IEdoUoWService uowService,
			IEdoDalFacade dalFacade,
			IVariableResources variableResources,
			IFormSchemasFacade schemasFacade,
			IFormRendererFactory<IFormInfo> formRendererFactory,
			IErrorsHandlerService errorsHandlerService,
			ISignatureCheckService signatureCheckService,
			IDocumentCheckViewModel checkViewModel,
			IHostContentFactory hostFactory,
			IRegionManager regionManager,
			IPrintFacade printFacade,
			IDocumentParamsCatalogFactory paramsFactory,
			ILoggerFacade logger,
			ICryptoService cryptoService,
			IDocumentSummaryService summaryService,
			IDocumentTransformFactory documentTransformFactory,
			IEdoSearchParamEngineService searchParamsService,
			IDialogService dialogService,
			IFileService fileService,
			IPrintDocumentService printDocumentService)
			: base()
		{
			_eventAggregator = eventAggregator;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_variableResources = variableResources;
			_schemasFacade = schemasFacade;
			_formRendererFactory = formRendererFactory;

			_errorsHandlerService = errorsHandlerService;
			_signatureCheckService = signatureCheckService;

			_checkViewModel = checkViewModel;
			_hostFactory = hostFactory;
			_regionManager = regionManager;

			_printFacade = printFacade;
			_paramsFactory = paramsFactory;
			_cryptoService = cryptoService;
			_logger = logger;
			_summaryService = summaryService;
			_documentTransformFactory = documentTransformFactory;
			_searchParamsService = searchParamsService;
			_dialogService = dialogService;
			_fileService = fileService;
			_printDocumentService = printDocumentService;

			InfoDialog = new UserDialogRequest();
			ErrorDialog = new UserDialogRequest();
			ConfirmCloseDialog = new UserDialogRequest();
			DialogRequest = new CanCloseUserDialogRequestt();

			ConfigureCommands();
		}

		/// <summary>
		/// Returns stored bytes in Save mode or before a visual form exists, and otherwise returns
		/// the renderer's current content.
		/// </summary>
		private byte[] ActualData
		{
			get
			{
				if(_viewMode == ViewMode.Save || VisualReportForm == null)
				{
					using(_uowService.GetReadonlyScope())
					{
						// The reload is assigned back to _document, so later code works with the
						// freshly loaded entity and its content.
						_document = _dalFacade.Repositories.DocumentRepository.Reload(_document, _dalFacade.Includes.DocumentIncludesSet.IncludeContent);
						return _document.Content.ReadAllBytes();
					}
				}

				// Otherwise the content comes from the live form, so unsaved edits are included.
				// The call blocks until the renderer finishes, which holds up the calling thread.
				var task = _formRenderer.GetDocumentContent();
				Task.WaitAll(task);
				return task.Result;
			}
		}

		#region IRegionMemberLifetime

		public bool IsShowingStructure { get; private set; }

		/// <summary>
		/// Prism drops a region member whose KeepAlive is false when navigation leaves it.
		/// </summary>
		public bool KeepAlive
		{
			get { return false; }
		}

		/// <summary>
		/// Returning false means Prism never reuses this instance as a navigation target.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return false;
		}

		/// <summary>
		/// Leaving the view stops show-document events from reaching this instance.
		/// </summary>
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			UnsubscribeEvents();
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			SubscribeEvents();
		}
		#endregion

		#region Views properties

		public UserDialogRequest InfoDialog { get; private set; }
		public UserDialogRequest ErrorDialog { get; private set; }
		public CanCloseUserDialogRequestt DialogRequest { get; private set; }
		public UserDialogRequest ConfirmCloseDialog { get; private set; }
		public UserDialogRequest ConfirmSavePrintDialog { get; private set; }

		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		public bool IsSignBusy
		{
			get { return _isSignBusy; }
			private set
			{
				_isSignBusy = value;
				RaisePropertyChanged(() => IsSignBusy);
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

		public string DeclarationInfo
		{
			get
			{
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
			get { return _canShowDateDoc; }
			protected set
			{
				_canShowDateDoc = value;
				RaisePropertyChanged(() => CanShowDateDoc);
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

		#region Views

		public bool CanEdit
		{
			get { return _canEdit; }
			private set
			{
				_canEdit = value;
				RaisePropertyChanged(() => CanEdit);
			}
		}

		public bool ShowCheckResults
		{
			get { return _schowCheckResults; }
			set
			{
				_schowCheckResults = value;
				RaisePropertyChanged(() => ShowCheckResults);
			}
		}

		public ITalmetraResult TalmetraCheckResult
		{
			get { return _talmetraCheckResult; }
			set
			{
				_talmetraCheckResult = value;
				RaisePropertyChanged(() => TalmetraCheckResult);
				RaisePropertyChanged(() => TalmetraErrCount);
				RaisePropertyChanged(() => IsTalmetraBussy);
			}
		}
		/// <summary>
		/// When no check view model was injected, this reports busy.
		/// </summary>
		public bool IsTalmetraBussy => _checkViewModel.IsNull() ? true : _checkViewModel.IsTalmetraBussy;

		/// <summary>
		/// Returns 0 before any check has run, because the result is still null.
		/// </summary>
		public int TalmetraErrCount => _talmetraCheckResult == null ? 0 : _talmetraCheckResult.Errors.Count;

		/// <summary>
		/// Save mode never counts as changed and does not touch the renderer. In the other modes
		/// the renderer must already be set.
		/// </summary>
		private bool FormChanged
		{
			get
			{
				if(_viewMode == ViewMode.Save)
				{
					return false;
				}

				return _formRenderer.FormHasChanged;
			}
			set
			{
				// False resets the renderer's change flag and true marks it changed.
				if (!value)
				{
					_formRenderer.SetToNotChangedState();
				}
				if(value)
				{
					_formRenderer.SetToChangedState();
				}
			}
		}

		public string Signature
		{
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

		public string SignatureFileName
		{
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

		public SignerRole Signer
		{
			get { return _signer; }
			set
			{
				_signer = value;
				RaisePropertyChanged(() => Signer);
			}
		}

		/// <summary>
		/// In demo mode the getter returns the inverse of the stored flag; the setter always stores
		/// the value as given.
		/// </summary>
		public bool SignValid
		{
			get
			{
				if(_variableResources.IsDemoMode)
				{
					return !_signValid;
				}

				return _signValid;
			}
			set
			{
				_signValid = value;
				RaisePropertyChanged(() => SignValid);
			}
		}

		#endregion

		#endregion

		#region Commands

		/// <summary>
		/// Commands are looked up by these string keys from the view. Save, Export and XmlView are
		/// wrapped in AutoCanExecuteCommandWrapper; Print only has its can-execute state refreshed
		/// by RefreshCommandsStateAfterLoad.
		/// </summary>
		private void ConfigureCommands()
		{
			_commands["Cancel"] = new DelegateCommand(
				() =>
				{
					// Unsaved edits prompt for confirmation: OK runs the normal save, which also
					// closes, and Cancel closes without saving.
					if(_viewMode != ViewMode.Save && FormChanged)
					{
						ConfirmCloseDialog.Raise(
							CommandInfo.GetInfo(
								"utility:OKCommand",
								() => {
									OnSaveDocument();
								}),
							CommandInfo.GetInfo(
								"utility:CancelCommand",
								() => {
									CloseModalView();
								})
							);
						return;
					}
					CloseModalView();
				}
			);

			_commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnSaveDocument, CanSaveDocument));
			_commands["Export"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnExportDocument, CanExportDocument));
			_commands["RecheckSign"] = new DelegateCommand(HandleRecheckSign);
			_commands["Check"] = new DelegateCommand(HandleCheck);
			_commands["ViewCert"] = new DelegateCommand(ViewCert);
			_commands["HideDetails"] = new DelegateCommand(HandleHideDetails);
			_commands["XmlView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView, CanXmlView));
			_commands["Print"] = new DelegateCommand(HandlePrint, CanPrint);
			_commands["SaveTalmetraResultsToText"] = new DelegateCommand(SaveTalmetraResultsToText);
			_commands["PrintTalmetraResult"] = new DelegateCommand(PrintTalmetraResults);
		}

		#region Check Document

		/// <summary>
		/// Wrapped by the errors handler with a fallback that allows the dialog to close. The
		/// trailing call runs the wrapped action at once.
		/// </summary>
		private void HandleCheck()
		{
			_errorsHandlerService.CreateAction(this, "HandleCheck", "Проверка документа", "Не удалось проверить документ.",
				() =>
				{
					CanCloseDialog = true;
				},
				() =>
				{
					byte[] documentContent = null;

					// ActualData is read through the UI dispatcher, and the bytes are captured
					// into the local for the rest of the method.
					var ac = _errorsHandlerService.CreateAction(this, "OnRunCheck", "dispatcher Invoke", 
						() => {
							documentContent = ActualData;
					});

					UIThreadDispatcher.Instance.Invoke(ac);

					//подготавливаем документ к проверкам
					var docContentStream = StreamLocator.GetTempStream(documentContent);

					// Failures reported by the check view model are shown as an error dialog.
					var task = _checkViewModel.StartTalmetraDocumentChecks(_document, docContentStream, e =>
					{
						ShowErrorAndClose(e);
					});

					// A null task means no check was started, so the temp stream is disposed here
					// because no continuation will run.
					if (task.IsNull())
					{
						docContentStream.Dispose();
						return;
					}

					// The result is applied on the UI thread. The stream is disposed only after
					// the check finishes, because the check reads it until then.
					task.ContinueWith(t =>
						{
							UIThreadDispatcher.Instance.Invoke(() =>
							{
								TalmetraCheckResult = t.Result;
								docContentStream.Dispose();
								ShowCheckResults = true;
							}, DispatcherPriority.Normal);
						});
				})();
		}
		#endregion

		#region ExportDocument

		/// <summary>
		/// Writes the current content to a file the user picks. Any exception, including one while
		/// reading ActualData, becomes an error dialog that shows its message.
		/// </summary>
		protected void OnExportDocument()
		{
			var dlg = new Microsoft.Win32.SaveFileDialog();
			dlg.Title = Text.ExportSaveDialogTitle;

			try
			{
				var currentData = ActualData;
				if(currentData != null)
				{
					var bHaveOriginalName = _document.IsNotNull() && !_document.OriginalName.IsNullEmpty();
					// Uses the document's stored original name when it has one, and otherwise asks
					// the renderer for a name.
					dlg.FileName = bHaveOriginalName ? _document.OriginalName : _formRenderer.GetDocumentName();

					if (dlg.ShowDialog() == true)
					{
						// With zero bytes no file is written, but the success message is still
						// shown.
						if(currentData.Length > 0)
						{
							using(var from = new MemoryStream(currentData))
							{
								// Create truncates an existing file, so no trailing bytes remain
								// past the new content.
								using(var to = File.Open(dlg.FileName, FileMode.Create))
								{
									from.SaveXmlToStream(to);
								}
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
			catch (Exception ex)
			{
				ErrorDialog.Raise(Text.ExportAbort.SetParams(ex.Message));
			}
		}

		private bool CanExportDocument()
		{
			return !IsBusy;
		}

		#endregion

		#region SaveDocument

		/// <summary>
		/// Disabled in Save mode and while the form is loading.
		/// </summary>
		private bool CanSaveDocument()
		{
			return !IsBusy && _viewMode != ViewMode.Save;
		}

		/// <summary>
		/// Runs only when a save delegate is set. The content is read from ActualData before the
		/// document's content is cleared, because in Edit mode those bytes come from the live form.
		/// </summary>
		private void OnSaveDocument()
		{
			_saveDocumentFunction.IfNotNullExecute(x => 
			{
				using (var dataStream = StreamLocator.GetTempStream(ActualData))
				{
					_document.ClearContent();

					dataStream.Position = 0;
					dataStream.StreamCopyTo(_document.Content);

					_summaryService.SetFormInfo(_document);

					// Builds a transform for the form's KND and applies it when one is produced;
					// the naming inputs come from GetFormNameCreateParams.
					_documentTransformFactory.ForKnd(_formInfo.KND).ForDocument(_document)
						.UpdateName(GetFormNameCreateParams()).GetResult().IfNotNullExecute(t => t.Transform(_document));

					// The content is rewound so the save delegate reads it from the start.
					_document.Content.Position = 0;
					x(_document.Content, _document.Name);
				}
				// A finished save always closes the view and releases the renderer.
				CanCloseDialog = true;
				CleanViewModel();
			});
		}

		private void CloseModalView()
		{
			CanCloseDialog = true;
			CleanViewModel();
		}

		private bool CanCloseView()
		{
			return !IsBusy;
		}

		#endregion

		#region SignBtns

		/// <summary>
		/// Runs on a background task. IsSignBusy is cleared in a continuation, which runs whether
		/// the check action finishes or fails.
		/// </summary>
		private void HandleRecheckSign()
		{
			IsSignBusy = true;

			Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "HandleRecheckSign", "Ошибка проверки подписи", () =>
			{
				CanCloseDialog = true;
			},
			() =>
			{
				// A document without signatures leaves everything as it was.
				if (_document.DocumentSignatures.Count() == 0)
					return;

				var currentSignature = _document.DocumentSignatures.First();
				// The old verdict and reason are kept so the document is saved only when the check
				// changed one of them.
				var prevState = currentSignature.IsCorrect;
				var prevReason = currentSignature.ReasonIncorrect;

				_signatureCheckService.Check(currentSignature, _document);
				SignValid = currentSignature.IsCorrect ?? false;

				if (prevState == currentSignature.IsCorrect && prevReason == currentSignature.ReasonIncorrect)
					return;

				using (var work = _uowService.GetScope())
				{
					_dalFacade.Repositories.DocumentRepository.Save(_document);
					work.Commit();
				}
			})).ContinueWith(t =>
			{
				IsSignBusy = false;
			});	
		}

		/// <summary>
		/// First throws when no signature has content. The certificate is filled in by VerifySign
		/// through the ref argument.
		/// </summary>
		private void ViewCert()
		{
			var signature = _document.DocumentSignatures.First(s => s.Content != null);
			X509Certificate2 signerCert = null;
			try
			{
				_cryptoService.VerifySign(_document.Content, signature.Content, ref signerCert);
			}
			catch (Exception ex)
			{
				_logger.Log($"Ошибка проверки подписи {signature.CertificateThumbprint}: {ex.Message}", Category.Exception, Priority.Low);
			}
			if (signerCert != null)
				X509Certificate2UI.DisplayCertificate(signerCert);
		}

		#endregion

		#region Печать
		/// <summary>
		/// Фецилитатор печати
		/// </summary>
		private IPrintFacade _printFacade;
		/// <summary>
		/// Фабрика паарметров для рендринга
		/// </summary>
		private IDocumentParamsCatalogFactory _paramsFactory;
		#region Обработчик запроса на печать

		/// <summary>
		/// Prints with the current content, the detected form key and the same params catalog used
		/// for rendering. Errors are shown on the UI thread.
		/// </summary>
		private void HandlePrint()
		{
			try
			{
				// вызываем сервис непосредственной печати
				_printDocumentService.Print(_document, _exchange, ActualData, _formInfo.Key, _visualFormParamsCatalog);
			}
			catch (Exception ex)
			{
				UIThreadDispatcher.Instance.Invoke(
					() => ErrorDialog.Raise(ex.Message),
					DispatcherPriority.Normal);
			}
			
		}

		/// <summary>
		/// Проверка возможности печати
		/// </summary>
		/// <returns></returns>
		private bool CanPrint()
		{
			if (_document == null)
				return false;

			var formInfo = _schemasFacade.DetectForm(_document.Content);

			if (formInfo == null)
				return false;

			var key = new CompoundKey<string>("EDO", formInfo.Key);
			if (!_printFacade.CanPrintPdf(key))
				return false;
			
			return true;
		}
		#endregion
		#endregion
		#endregion

		#region Talmetra


		/// <summary>
		/// Writes one numbered line per check error. With no errors the file holds a single line
		/// saying so.
		/// </summary>
		private void SaveTalmetraResultsToText()
		{
			var saveResult = _dialogService.ExecuteSaveFileDialog("ФЛК.txt");
			// The dialog result pairs the button pressed (First) with the chosen path (Second).
			if (saveResult.First == DialogResult.OK)
			{
				try
				{
					using (var stream = new StreamWriter(_fileService.CreateFile(saveResult.Second)))
					{
						for (int i = 0; i < TalmetraCheckResult.Errors.Count; i++)
						{
							stream.WriteLine(GetErrorDescription(TalmetraCheckResult.Errors[i], i + 1));
						}
						if (!TalmetraCheckResult.Errors.Any()) stream.WriteLine("Ошибок не обнаружено.");
					}
					InfoDialog.Raise("Сохранение завершено");
				}
				catch (Exception ex)
				{
					_logger.Log(ex.Message, Category.Exception, Priority.Medium);
				}
			}
		}

		/// <summary>
		/// Sends a title line, an empty line and one line per error to the text printer. The Errors
		/// count is read without a null check on TalmetraCheckResult.
		/// </summary>
		private void PrintTalmetraResults()
		{
			List<DrawString> strings = new List<DrawString>();
			strings.Add(new DrawString("Результаты проверки ФЛК", true, 16, 300f, 75f));
			strings.Add(new DrawString("", false, 12, 10f, 0f));
			for (int i = 0; i < TalmetraCheckResult.Errors.Count; i++)
			{
				strings.Add(new DrawString(GetErrorDescription(TalmetraCheckResult.Errors[i], i + 1), false, 12, 40f, 0f));
			}

			_printFacade.PrintText(strings, 90);
		}

		private string GetErrorDescription(ITalmetraError talmetraError, int number)
		{
			// Only errors from local checks carry an XSD line number, and they are cast to
			// IXsdTalmetraError for it; all other errors show empty brackets.
			return $"{number}. [{(talmetraError.TalmetraErrorSource == TalmetraErrorSource.CommonByXSD ? (talmetraError as IXsdTalmetraError).LineNumber.ToString() : string.Empty)}] - [{talmetraError.Description}]";
		}

		#endregion

		#region Sbscribe events

		/// <summary>
		/// Unsubscribing first keeps a single subscription when navigation brings this instance
		/// back more than once.
		/// </summary>
		private void SubscribeEvents()
		{
			UnsubscribeEvents();			
			_eventAggregator.GetEvent<EdoShowDocumentEvent>().Subscribe(ShowDocument);
		}

		private void UnsubscribeEvents()
		{
			_eventAggregator.GetEvent<EdoShowDocumentEvent>().Unsubscribe(ShowDocument);
		}

		#endregion

		#region ConfigureViewModel

		/// <summary>
		/// Any failure while configuring or starting the display is shown to the user, and the view
		/// is then closed and cleaned.
		/// </summary>
		private void ShowDocument(ShowDocumentEventArgs args)
		{
			try
			{
				ConfigureViewModelByDocument(args.Document, args.ViewMode, args.SaveDocumentFunction, args.Exchange);
				DisplayDocument();
			}
			catch (Exception e)
			{
				ShowErrorAndClose(e);
				CloseModalView();
			}
		}

		/// <summary>
		/// The order matters: _viewMode must be set before LoadMainDocument, which switches on it.
		/// Signature and params setup need the loaded document and form info.
		/// </summary>
		private void ConfigureViewModelByDocument(IDocument document, ViewMode viewMode, EdoDocumentViewUtility.DocumentSaveDelegate saveDocumentFunction, IDocumentExchange exchange)
		{
			_viewMode = viewMode;

			// Taken from the incoming document first, then overwritten from the reloaded document
			// in LoadMainDocument.
			_connection = document.Connection;
			_contractingParty = document.AssociateContractingParty;
			_exchange = exchange;

			_saveDocumentFunction = saveDocumentFunction ?? SaveDocument;

			CanEdit = _viewMode != ViewMode.Save;
			//Сигнатура может быть обновлена необходимо получить свежие данные
			LoadMainDocument(document);

			SetSignature();

			ConfigureViewModelCommon();
		}

		/// <summary>
		/// Save and Edit reload the document with its signatures and content. View and CreateNew
		/// use the incoming object as it is.
		/// </summary>
		private void LoadMainDocument(IDocument document)
		{
			_document = null;
			switch(_viewMode)
			{
				case ViewMode.Save:
				case ViewMode.Edit:
					using (_uowService.GetScope())
					{
						var documentIncludes = _dalFacade.Includes.DocumentIncludesSet.LoadSignatures;
						var contentInlcude = _dalFacade.Includes.DocumentIncludesSet.IncludeContent;

						_document = _dalFacade.Repositories.DocumentRepository.Reload(document, documentIncludes.With(contentInlcude));
					}
					break;
			}

			// Used when no reload happened or the reload returned null.
			if(_document == null)
			{
				_document = document;
			}

			//получаем информацию по форме и отображаем документ
			_formInfo = _schemasFacade.DetectForm(_document.Content);

			// An unknown form only raises the error dialog here; execution carries on to the lines
			// below.
			if (_formInfo.IsNull())
			{
				ErrorDialog.Raise("Визуализация документа не поддерживается!");
			}

			_connection = _document.Connection;
			_contractingParty = _document.AssociateContractingParty;

			DeclarationInfo = _formInfo.Label;
			DateDoc = _document.CreationDate.ToShortDateString();
		}

		/// <summary>
		/// Shows the first signature that has content. Without signatures the signature properties
		/// keep whatever values they had.
		/// </summary>
		private void SetSignature()
		{
			if (_document.DocumentSignatures.Count() > 0)
			{
				var sgn = _document.DocumentSignatures.First(s => s.Content != null);

				// Base64 with line breaks inserted, as formatted by Convert.
				Signature = Convert.ToBase64String(sgn.Content.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
				SignatureFileName = sgn.Name;
				SignValid = sgn.IsCorrect ?? false;

				// Ruc and Rup map to their own roles; Abonent and any other type count as the
				// issuer.
				switch (sgn.Type)
				{
					case SignatureType.Ruc:
						Signer = SignerRole.ProductionExecutive;
						break;
					case SignatureType.Rup:
						Signer = SignerRole.ProxyTo;
						break;
					case SignatureType.Abonent:
					default:
						Signer = SignerRole.Issuer;
						break;
				}
			}
		}

		/// <summary>
		/// Raising Commands makes bindings re-read the command set after reconfiguration.
		/// </summary>
		private void ConfigureViewModelCommon()
		{
			ConfigurateParamsCatalog();
			RaisePropertyChanged(() => Commands);

			// The date is hidden for these two form codes only.
			var isUnSignatureReport = (_formInfo.KND == "1115101" || _formInfo.KND == "1115108");
			CanShowDateDoc = !isUnSignatureReport;
		}

		private void ConfigurateParamsCatalog()
		{
			// Builds the render parameters from the connection, counterparty, document and its
			// signatures (an empty array when there are none), together with the previous catalog
			// and the current UTC year.
			_visualFormParamsCatalog = _paramsFactory.CreateCatalog(_connection, _contractingParty, _document, _document?.DocumentSignatures ?? new ISignature[0],
				_visualFormParamsCatalog, DateTime.UtcNow.Year);

			// For a customer invoice the seller's document is added as a string parameter, decoded
			// from Windows-1251 bytes.
			if (DocumentHelper.IsCustomerInvoice(_document.Type))
			{
				var sellerDocument = GetSellerDocument();
				if (sellerDocument != null)
				{
					_visualFormParamsCatalog.AddParameter(FormParams.Edo.sellerXml, Encodings.Windows1251.GetString(sellerDocument.Content.ReadAllBytes()));
				}
			}
		}

		#endregion

		#region DisplayDocument

		/// <summary>
		/// Default save delegate: it replaces the name and content and saves in one unit of work,
		/// which is committed only if every step succeeds.
		/// </summary>
		private void SaveDocument(Stream documentContent, string documentName)
		{
			using (var work = _uowService.GetScope())
			{
				_document.Name = documentName;
				_document.ClearContent();

				// The stream is rewound before the copy, so data written earlier by the caller is
				// copied from the start.
				documentContent.Position = 0;
				documentContent.StreamCopyTo(_document.Content);
				_summaryService.SetFormInfo(_document);

				_dalFacade.Repositories.DocumentRepository.Save(_document);
				work.Commit();
			}
		}

		/// <summary>
		/// Building the renderer happens on a background task, while IsBusy keeps Save and Export
		/// disabled. The UI dispatcher is captured first so the finishing step can get back to the
		/// UI thread.
		/// </summary>
		private void DisplayDocument()
		{
			IsBusy = true;
			var currentDispatcher = UIThreadDispatcher.Instance;
			Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "DisplayDocument", "Ошибка формирования визуальной формы" , () => 
			{
				CanCloseDialog = true;
			},
			() =>
			{
				// Blocks this background thread until the renderer is built.
				var task = CreateVisualForm();
				Task.WaitAll(task);
				SetRenderer(task.Result);

				currentDispatcher.Invoke(() =>
				{
					// After loading, Print's can-execute is re-evaluated because CanPrint depends
					// on data that was not ready at first.
					IsBusy = false;
					RefreshCommandsStateAfterLoad();
				}, DispatcherPriority.Normal);
			}));
		}

		/// <summary>
		/// RaiseCanExecuteChanged makes the UI query CanPrint again.
		/// </summary>
		private void RefreshCommandsStateAfterLoad()
		{
			this.Commands["Print"]?.CanExecute(null);
			(this.Commands["Print"] as DelegateCommand)?.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// A new document is rendered from parameters alone. The other modes also pass the mode and
		/// the stored bytes. An unlisted mode gives null.
		/// </summary>
		private Task<IFormRenderer> CreateVisualForm()
		{
			switch (_viewMode)
			{
				case ViewMode.CreateNew:
					return _formRendererFactory.CreateRenderer(_formInfo, _visualFormParamsCatalog);

				case ViewMode.Save:
				case ViewMode.Edit:
				case ViewMode.View:
					return _formRendererFactory.CreateRenderer(_formInfo, _visualFormParamsCatalog, _viewMode, _document.Content.ReadAllBytes());
			}

			return null;
		}

		#endregion

		#region XML

		/// <summary>
		/// Opens the XML view of the current content in a separate host dialog; the trailing call
		/// runs the wrapped action at once.
		/// </summary>
		private void OnXmlView()
		{

			_errorsHandlerService.CreateAction(this, "OnXmlView", "Отображение XML-вида документа", "Не удалось XML-вид документа.",
				() =>
				{
					CanCloseDialog = true;
				},
				() =>
				{
					IEdoXmlDocumentViewModel viewModel = new EdoXmlDocumentViewModel(ActualData, _viewMode, _printFacade);

					EdoXmlDocumentView view = new EdoXmlDocumentView(viewModel);

					// The host is raised first and the view is then registered into the host's
					// region.
					_host = _hostFactory.CreateHost();
					DialogRequest.Raise(_host);

					_regionManager.RegisterViewWithRegion(_host.RegionName, () => view);

				})();
		}

		private bool CanXmlView()
		{
			return true;
		}
		#endregion

		#region Служебные операции

		/// <summary>
		/// Получить документ продавца из пакета документов
		/// </summary>
		/// <returns>Документ продавца</returns>
		private IDocument GetSellerDocument()
		{
			using (_uowService.GetReadonlyScope())
			{
				var includes = _dalFacade.Includes.DocExIncludesSet.LoadDocumentSignatures;
				var exchange = _exchange ?? _dalFacade.Repositories.DocumentExchangeRepository.Query(new EdoExchangeQueryParam()
					{
						ByRelatedDocumentId = _document.Identifier.ToString()
				}, includes).FirstOrDefault();

				var result = exchange?.FirstTransaction
					?.RelatedDocuments?.Where(x => DocumentHelper.IsSellerInvoice(x.Type))
					.FirstOrDefault();

				// Rewinding lets the caller read the content from the beginning.
				if(result != null)
				{
					result.Content.Position = 0;
				}

				return result;
			}
		}

		/// <summary>
		/// Очистка состояний визуальной формы
		/// </summary>
		private void CleanViewModel()
		{
			UnsubscribeEvents();

			if (this._formRenderer != null)
			{
				if (this._formRenderer is IDisposable)
				{
					((IDisposable)this._formRenderer).Dispose();
				}
				this._formRenderer = null;
			}
		}

		/// <summary>
		/// Only shows the message; closing is left to the caller.
		/// </summary>
		private void ShowErrorAndClose(Exception e)
		{
			UIThreadDispatcher.Instance.Invoke(
				() => ErrorDialog.Raise(e.Message),
				DispatcherPriority.Normal);
		}

		private void HandleHideDetails()
		{
			ShowCheckResults = false;
		}

		private bool HasChanges()
		{
			return FormChanged;
		}

		//Т.к. визуальная форма должна биться в UI потоке, устанавливаем полученное значение
		private void SetRenderer(IFormRenderer renderer)
		{
			_formRenderer = renderer;

			//если поддерживается восстановление структуры документа, то оповещаем визуальную форму
			var structureNotif = _formRenderer as IStructureNotification;
			// Only renderers that support structure display report changes, and those changes
			// update IsShowingStructure.
			if (structureNotif != null)
			{
				structureNotif.OnChangeStructureShowing += new ChangeStructureShowingHandler(isShowing =>
				{
					IsShowingStructure = isShowing;
					RaisePropertyChanged(() => IsShowingStructure);
				});
			}


			UIThreadDispatcher.Instance.Invoke(
					() => VisualReportForm = _formRenderer.GetVisualForm(),
					DispatcherPriority.Normal);
		}

		/// <summary>
		/// The sender is the counterparty's abonent id and the recipient is the connection's. A new
		/// upload Guid and the current UTC time are generated on every call, so two saves produce
		/// different values.
		/// </summary>
		private Dictionary<FormNameCreateParams, object> GetFormNameCreateParams()
		{
			var result = new Dictionary<FormNameCreateParams, object>();

			result.Add(FormNameCreateParams.SenderId, _document.AssociateContractingParty.AbonentIdentifier);
			result.Add(FormNameCreateParams.RecipientId, _document.Connection.AbonentIdentifier);
			result.Add(FormNameCreateParams.UploadId, Guid.NewGuid());
			result.Add(FormNameCreateParams.CurrentDate, DateTime.UtcNow);
			result.Add(FormNameCreateParams.IsMarking, _document.IsMarking);
			result.Add(FormNameCreateParams.IsTraceable, _document.IsTraceable);

			return result;
		}

		#endregion
		
	}
}
