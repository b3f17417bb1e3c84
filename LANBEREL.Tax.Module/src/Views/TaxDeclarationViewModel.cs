/*
 * Shows one tax document that arrives through ViewDocumentEvent and offers commands to save, send,
 * check, export, print, edit as XML and open attachments. ViewDeclarationHandler stores the
 * document, connection, view mode and route. It then calls SetupViewModel, which reloads the
 * document and builds the name controller and parameter catalog that saving reads, and FillForm,
 * which builds the info adapter that printing reads. Save, send and the check run on background
 * tasks, and dialogs and close requests go back to the UI thread. Most actions are wrapped by the
 * error handler service, whose failure callback usually sets CanCloseDialog, which unsubscribes
 * from the event and publishes change notifications.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

using LANBEREL.TalmetraCore.Entities;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;

using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.XSD;
using LANBEREL.WpfFormEngine;

namespace LANBEREL.Tax.Module.Views
{
	/// <summary>
	/// View model declaration
	/// </summary>
	public class TaxDeclarationViewModel : WithCommandsViewModel, ITaxDeclarationViewModel
	{
		#region fields

		private bool _showCheckResults;

	    /// <summary>
	    /// Its token is given to _taskFactory in the constructor.
	    /// </summary>
	    private CancellationTokenSource _tokenSource;
		/// <summary>
		/// Backing field of CanCloseDialog; setting the property to true is what closes the view
		/// and triggers its notifications.
		/// </summary>
		protected bool _canClose;
	    private ITaxUoWService _uowService;
	    private ITaxDalFacade _dalFacade;
	    private IConnection _connection;
	    private IRegionManager _regionManager;
		private IFormSchemasFacade _schemasFacade;
	    private TaskFactory<Func<UIElement>> _taskFactory;
	    private IFormInfo _formInfo;
	    private ITaxRoute _route;
	    /// <summary>
	    /// CardView disables Save and Send and stops CanCloseDialog from publishing document and
	    /// company change events.
	    /// </summary>
	    private ViewMode _viewMode;
	    /// <summary>
	    /// Set from the event argument, then replaced by the reloaded instance in SetupViewModel;
	    /// it is null until the first ViewDocumentEvent arrives.
	    /// </summary>
	    private IDocument _document;
	    private IEventAggregator _eventAggregator;
	    private IHostContentFactory _hostFactory;
	    private IXmlValidationByXsdService _xmlValidationByXsdService;
	    private IPrintFacade _printFacade;
		private IErrorsHandlerService _errorsHandlerService;
		private CancellationToken _saveToken;
	    private ITaxDeclarationInfoAdapter _infoAdapter;
		private ISearchParamEngineService _searchService;
		private IAttachmentsService _attachmentsService;
		private readonly IFileNameTransformsFactory _fileNameTransforms;
		private readonly IDocumentInfoFactory _docInfoFactory;
		private readonly IDispatcherService _dispatcherService;
		/// <summary>
		/// Built in SetupViewModel; OnSave uses it with _catalog to get the document id that
		/// selects the validator and the save strategy.
		/// </summary>
		private INameController _controller;
        private IFormControllerBuilder _controllerBuilder;
		private IDocumentSaveService _saveService;
		/// <summary>
		/// Created in SetupViewModel over the current document; it reads the content bytes through
		/// a delegate each time.
		/// </summary>
		private IParamsCatalog<object> _catalog;
		private IDocumentParamsCatalogFactory _paramsFactory;
		private IDocumentTalmetraCheckViewModel _talmetraVm;
		private ITaxTalmetraService _flcservice;
		private ILoggerFacade _logger;
		private ITaxActivitiesSet _taxActivities;
		/// <summary>
		/// Флаг указывает на изменение при работе с декларацией
		/// </summary>
		private bool _isDeclarationModified;
		#endregion

		/// <summary>
		/// All dialog requests are created before commands and the event subscription are set up,
		/// so no command or handler can find them null; the instance listens for ViewDocumentEvent
		/// from construction until CanCloseDialog becomes true.
		/// </summary>
		public TaxDeclarationViewModel(
            IEventAggregator eventAggregator,
            ITaxUoWService uowService, 
            ITaxDalFacade dalFacade,
            IRegionManager regionManager,
            ITaxModuleEnvironment moduleEnvironment,
            IDocumentParamsCatalogFactory paramsFactory,
            IHostContentFactory hostFactory,
            IXmlValidationByXsdService xmlValidationByXsdService,            
            IPrintFacade printFacade, 
            IFormSchemasFacade formSchemasFacade,
			IErrorsHandlerService errorsHandlerService,
			ISearchParamEngineService searchService,
			IFormControllerBuilder controllerBuilder,
			ITaxTalmetraService talmetraService,
			ILoggerFacade logger,
			IDocumentSaveService saveService,
			ITaxActivitiesSet taxActivities,
			IAttachmentsService attachmentsService,
			IDocumentTalmetraCheckViewModel talmetraVm,
			IFileNameTransformsFactory fileNameTransforms,
			IDocumentInfoFactory docInfoFactory,
			IDispatcherService dispatcherService)
		{
			DialogRequest = new CanCloseUserDialogRequestt();
			InfoDialog = new UserDialogRequest();
			ErrorDialog = new UserDialogRequest();
			ConfirmExportDialog = new UserDialogRequest();
			ConfirmSendDialog = new UserDialogRequest();
			_flcservice = talmetraService;
			_talmetraVm = talmetraVm;
			_logger = logger;
		    this._printFacade = printFacade;
			_tokenSource = new CancellationTokenSource();
            // Long-running tasks with synchronous continuations on a custom scheduler, cancelled
            // through _tokenSource.
            _taskFactory = new TaskFactory<Func<UIElement>>(
				_tokenSource.Token, 
				TaskCreationOptions.LongRunning,
				TaskContinuationOptions.ExecuteSynchronously, 
				new CustomTaskScheduler(2, 2));

            this._xmlValidationByXsdService = xmlValidationByXsdService;
            this._hostFactory = hostFactory;
		    this._uowService = uowService;
		    this._dalFacade = dalFacade;
		    this._regionManager = regionManager;
		    this._eventAggregator = eventAggregator;             
            this._schemasFacade = formSchemasFacade;
			_errorsHandlerService = errorsHandlerService;
			_searchService = searchService;
			_paramsFactory = paramsFactory;
			_saveService = saveService;
			_taxActivities = taxActivities;
			_isDeclarationModified = false;
            _controllerBuilder = controllerBuilder;
			_attachmentsService = attachmentsService;
			_fileNameTransforms = fileNameTransforms;
			_docInfoFactory = docInfoFactory;
			_dispatcherService = dispatcherService;

			// Called last, after every field is assigned, because the subscribed handler reads
			// those fields as soon as the event fires.
			this.ConfigureCommands();
			this.ConfigureEvent();
		}

		/// <summary>
		/// FillForm replaces the whole adapter and the change notification refreshes bindings;
		/// OnPrint reads it, so it is expected to be set by FillForm first.
		/// </summary>
		public ITaxDeclarationInfoAdapter InfoAdapter
        {
            get { return _infoAdapter; }
            set
            {
                _infoAdapter = value;
                // ReSharper disable ExplicitCallerInfoArgument
                RaisePropertyChanged(() => InfoAdapter);
                // ReSharper restore ExplicitCallerInfoArgument
            }
        }


        /// <summary>
        /// Setting true works as a one-way trigger: it unsubscribes from ViewDocumentEvent and,
        /// outside card view, announces the document and a null company change. Each true
        /// assignment repeats these steps; setting false only raises the notification.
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
			    if (_canClose)
			    {
                    UnsubscribeEvent();
			        if (_viewMode != ViewMode.CardView)
			        {
			            // The published info is built from the current _document, so it reflects
			            // any save done just before closing.
			            _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(
			                _docInfoFactory.GetInfoAbout(_document)));
                        _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
			        } 
			    }

                RaisePropertyChanged(() => CanCloseDialog);
			}
        }

		/// <summary>
		/// Счетчик ошибок при проверке ФЛК#####
		/// </summary>
		public int TalmetraErCount
		{
			// Zero when no check result exists, otherwise the error count; for example a result
			// with 3 errors gives 3, which OnSave turns into CheckDocumentState.Error.
			get
			{
				return _talmetraVm.TalmetraResult.IsNotNull()
					? _talmetraVm.TalmetraResult.Errors.Count
					: 0;
			}
		}

		public bool ShowCheckResults
		{
			get
			{
				return this._showCheckResults;
			}
			// OnTalmetraCheck sets it to true after a check and HideDetails sets it to false.
			set
			{
				this._showCheckResults = value;
				RaisePropertyChanged(() => ShowCheckResults);
			}
		}

		public CheckPartsNames RegName
		{
			get
			{
				// Constant; OnTalmetraCheck still raises its change so bindings reread it together
				// with the check results.
				return CheckPartsNames.TalmetraPart;
			}
		}
		
		public IViewModel TalmetraViewmodel
		{
			get
			{
				return this._talmetraVm;
			}
		}
        #region Interactions

        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest ConfirmExportDialog { get; private set; }
        public UserDialogRequest ConfirmSendDialog { get; private set; }

        #endregion

        #region event

        /// <summary>
        /// Paired with UnsubscribeEvent, which runs when CanCloseDialog is set to true.
        /// </summary>
        private void ConfigureEvent()
        {
            this._eventAggregator.GetEvent<ViewDocumentEvent>().Subscribe(this.ViewDeclarationHandler);
        }

        private void UnsubscribeEvent()
	    {
            this._eventAggregator.GetEvent<ViewDocumentEvent>().Unsubscribe(this.ViewDeclarationHandler);
	    }

        #endregion

        private void ConfigureCommands()
        {
            // Commands are kept by key in the base class dictionary; clearing first means a second
            // call would not leave stale entries.
            _commands.Clear();
			// Save and Send share CanSaveOrSend; the wrapper re-evaluates it automatically. Send
			// passes true so OnSave continues with SendHandler after a successful save.
			_commands["Save"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(() =>
			        {
						// сохранение декларации
						OnSave(false);
				    }, this.CanSaveOrSend));
			_commands["Send"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(() =>
			        {
				        OnSave(true);
				    }, this.CanSaveOrSend));
			_commands["Check"] = new DelegateCommand(this.OnTalmetraCheck);
			_commands["Cancel"] = new DelegateCommand(
					() =>
						{
							// Cancel only sets the close flag, so unsaved XML edits are dropped
							// without a prompt.
							CanCloseDialog = true;
						});
			_commands["ExportToFile"] = new DelegateCommand(this.OnExportToFile);
            _commands["Print"] = new DelegateCommand(this.OnPrint);
            _commands["XMLView"] = new DelegateCommand(this.OnXmlView);
            _commands["HideDetails"] = new DelegateCommand(this.HandleHideDetails);
			_commands["DisplayAttachments"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(HandleDisplayAttachments, CanHandleDisplayAttachments));
		}

		/// <summary>
		/// The whole check runs on a pool task inside an error-handled action. The task blocks
		/// until RunCheck finishes, then notifies the three result properties on the UI thread and
		/// shows the results panel.
		/// </summary>
		private void OnTalmetraCheck()
		{
			Task.Factory.StartNew(_errorsHandlerService.CreateAction(
				this, "OnTalmetraCheck", "Проверка ФЛК", "Не удалось провести проверку ФЛК",
				() => { },
				() =>
				{
					// The live content stream is passed as is, not a copy.
					Stream stream = _document.Content;

					Task check = RunCheck(stream);

					Task.WaitAll(check);

					LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.Invoke(() =>
					{
						RaisePropertyChanged(() => TalmetraErCount);
						RaisePropertyChanged(() => RegName);
						RaisePropertyChanged(() => TalmetraViewmodel);

					}, System.Windows.Threading.DispatcherPriority.Normal);

					ShowCheckResults = true;
				}));
		}

		/// <summary>
		/// Wraps the check in another task. A null task from the check view model means there is
		/// nothing to wait for, and the returned task completes at once.
		/// </summary>
		private Task RunCheck(Stream actualData)
		{
			return Task.Factory.StartNew(() =>
				{
					Task check = _talmetraVm.StartCameralDocumentChecks(_document, actualData);
					if (check.IsNotNull())
					    Task.WaitAll(check);
				});
		}

		#region Save and send

		/// <summary>
		/// Only card view blocks saving or sending; an empty or unchecked document can still be
		/// saved.
		/// </summary>
		private bool CanSaveOrSend()
		{
			if (_viewMode == ViewMode.CardView)
				return false;

			return true;
		}

		/// <summary>
		/// Runs in one long-running task. The validate-and-save body goes to the UI thread through
		/// the dispatcher service, and every later step depends on saved, which only the last
		/// statement of that body sets. sendAfterSave chooses between sending and publishing change
		/// events; closeAfterAction and saveCallBack let export save without closing the view.
		/// </summary>
		private void OnSave(bool sendAfterSave, bool closeAfterAction = true, Action saveCallBack = null)
		{
			_saveToken = new CancellationToken();
			Task.Factory.StartNew(() =>
				{
					bool saved = false;
					_dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(
						this, "OnSave", "Сохранение документа. Начало.", "Не удалось сохранить документ",
						() =>
						{
							// If saving throws, the error handler closes the view and saved stays
							// false.
							CanCloseDialog = true;
						},
						() =>
							{
								// The id comes from the form's name creator and the parameter
								// catalog; it picks the validator and strategy and is the base of
								// the generated file name.
								string fileName = _controller.GetDocumentId(_catalog);
								var validator = _saveService.GetSaveValidator(fileName, _catalog);
								IDocumentCanSaveResult validationResult = validator.CanSaveCheck(fileName, _document.Content);

                                // Failed validation shows the summary and leaves saved false, so
                                // the view stays open and neither send nor callback runs.
                                if (!validationResult.IsSuccess)
								{
                                    ErrorDialog.Raise(validationResult.GetErrorsSummary());
									return;
								}

								var paramsCatalog = new ParamsCatalog<DocumentSaveParams>();
								// Passed as a delegate rather than a string, so the name is
								// computed only if the strategy invokes it.
								paramsCatalog.AddParameter(DocumentSaveParams.NameGenerator, new Func<string>(() =>
									{
										return GetDocumentFileName(fileName);
									}));

								IConfiguredDocumentSaveStrategy strategy = _saveService.GetSaveManagerFor(
									fileName, _document.Knd, _document.Version).Configure(paramsCatalog);
								// Refreshes the tax record from the document footer before saving,
								// so the stored record matches the content.
								AddTax(_document);

							    // TalmetraErCount is 0 when no check has run yet, so a document saved
							    // without a check is marked Correct.
							    _document.CheckState = TalmetraErCount == 0
							        ? CheckDocumentState.Validate
							        : CheckDocumentState.Error;

								// No per-document callback is needed, since the follow-up happens
								// after the dispatched body.
								strategy.SaveDocument(_document, (d) => { });

								// Clears the flag that makes export ask for a save first.
								_isDeclarationModified = false;
								saved = true;
							}));

					if (!saved)
						return;

					// When sending, SendHandler overwrites closeAfterAction through its out
					// parameter, whatever the caller passed.
					if (sendAfterSave)
						SendHandler(_document, out closeAfterAction);
					else
					{
						_eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection);
						_eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(
									_docInfoFactory.GetInfoAbout(_document)));
					}

					// Closing is dispatched to the UI thread because this code runs on the
					// background task.
					if (closeAfterAction)
				        _dispatcherService.ExecuteInUIThread(() =>
				            {
				                CanCloseDialog = true;
				            });

                    // Runs after any close request; export passes closeAfterAction false, so the
                    // view stays open while the callback shows the file dialog.
                    if(saveCallBack.IsNotNull())
                        _dispatcherService.ExecuteInUIThread(() => saveCallBack());

				}, TaskCreationOptions.LongRunning);
		}
		/// <summary>
		/// Reads year, period and correction number from _document content, not from the parameter;
		/// OnSave passes _document, so both are the same. Text that fails to parse becomes null.
		/// </summary>
		private void AddTax(IDocument document)
		{
			
			string yearTxt = (string)_searchService.GetParamValue(_document.Content, TaxParamNames.Footer_B_Year);
			int? year = null;
			int yearInt;
			if (Int32.TryParse(yearTxt, out yearInt))
			{
				year = yearInt;
			}
			string period = (string)_searchService.GetParamValue(_document.Content, TaxParamNames.Footer_B_Period);
			string corrText = (string)_searchService.GetParamValue(_document.Content, TaxParamNames.Footer_B_CorrectNumber);
			int? correction = null;
			int correctInt;
			if (Int32.TryParse(corrText, out correctInt))
			{
				correction = correctInt;
			}
			string name = _docInfoFactory.GetName(document);
			// A new tax gets year and correction only when parsed. An existing tax gets 0 for a
			// missing correction and the current year for a missing year; for example correction
			// text "2" sets 2, and empty text sets 0.
			if(document.Tax.IsNull())
			{
				var taxBuilder = document.CreateTax()
					.Order693PeriodCode(period)
					.Name(name);
				if (year.HasValue)
					taxBuilder.Year(year.Value);
				if (correction.HasValue)
					taxBuilder.CorrectionNumber(correction.Value);
				taxBuilder.Build();
			}		
			else
			{
				var tax = document.Tax;
				tax.CorrectionNumber = correction.HasValue ? correction.Value : 0;
				tax.Name = name;
				tax.Order693PeriodCode = period;
				tax.Year = year.HasValue ? year.Value : DateTime.Now.Year;
			}
		}

		/// <summary>
		/// Builds an error-handled action and runs it at once on the calling thread, the save task.
		/// The out value starts true and turns false only when the user cancels or closes the send
		/// confirmation. A missing signer shows an error and returns with it still true.
		/// </summary>
		private void SendHandler(IDocument document, out bool closeAfterSending)
		{
			bool canCloseViewAfterWarning = true;
			var action = _errorsHandlerService.CreateAction(
					this, "Send", "Отправка документа", "Не удалось отправить документ",
					() =>
					{
						CanCloseDialog = true;
						_eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
					},
					() =>
				{
					var reportingActions = new Dictionary<IActivity, Action>();
                    var signer = _docInfoFactory.GetSignerFor(document, _connection);
					if (signer.IsNull())
					{
						_dispatcherService.ExecuteInUIThread(() =>
						{
							ErrorDialog.Raise("Отсутствует информация о подписанте документа");
						});
						return;
					}


					// One document paired with its signer, plus a confirmation function the
					// activity can call with a message text.
					var activity = _taxActivities.GetExpressSendActivity(
						_connection,
                        new List<IDocumentWithSign>()
						{
							new DocumentWithSign(document,signer)
						},
						new Func<string, bool>((text) =>
							{
								bool answer = false;
								var waiter = new AutoResetEvent(false);
								LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.Invoke(() =>
								{
									this.ConfirmSendDialog.Raise(
										text,
										CommandInfo.GetInfo("utility:OKCommand", new Action(() =>
										{
											answer = true;
											waiter.Set();
										})),
										CommandInfo.GetInfo("utility:CancelCommand", new Action(() =>
										{
											canCloseViewAfterWarning = false;
											waiter.Set();
										})),
										CommandInfo.GetInfo("utility:CloseCommand", new Action(() =>
										{
											canCloseViewAfterWarning = false;
											waiter.Set();
										}))
										);
								}, System.Windows.Threading.DispatcherPriority.Normal);
								waiter.WaitOne();
								return answer;
							})
						);

					// After this activity is reported, the selected company is reset by publishing
					// a null company change.
					reportingActions.Add(
						activity,
						new Action(() =>
						{
							_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
						})
					);

					// The progress view is opened in a hosted dialog before
					// ActivityRunReportingEvent is published.
					_dispatcherService.ExecuteInUIThread(() =>
					{
						var content = _hostFactory.CreateHost();
						this.DialogRequest.Raise(content);
						_regionManager.RequestNavigate(
							content.RegionName,
							CommonViewNames.ProgressReportView);

					});

					// Carries the title, success text and activity map; once the progress view
					// closes, counters are recalculated and the change event includes the
					// activity's IsDocumentSendCorrect.
					_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
						new ActivityRunReportingEventArg(
									"Отправка документов",
									"Отправка документов прошла успешно",
									reportingActions
								)
							{
								AfterProgressViewClosed = new Action(() =>
								{
									_eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection);
                                    _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(
                                        _docInfoFactory.GetInfoAbout(_document),activity.IsDocumentSendCorrect));
								})
							});
				});
			// Runs synchronously, so the confirmation answer is known before the out value is set.
			action();
			closeAfterSending = canCloseViewAfterWarning;
		}

		#endregion

		#region Export

		/// <summary>
		/// Формирует полное имя документа
		/// </summary>
		/// <param name="originalFileName">Исходное имя файла</param>
		/// <returns></returns>
		private string GetDocumentFileName(string originalFileName)
		{
			// Appends the extension first and then applies the transform for the connection and
			// route; an id "X" becomes "X.xml" before the transform.
			string fileName = "{0}.xml".SetParams(originalFileName);
			fileName = _fileNameTransforms.GetTransformXmlFileName(fileName, _connection, _route).ToString();

			return fileName;
		}

		/// <summary>
		/// Only XML editing sets the modified flag. When it is set, OK saves without closing and
		/// exports in the save callback, and dismissing the dialog does nothing. Otherwise the
		/// export starts at once.
		/// </summary>
		private void OnExportToFile()
		{
			if (this._isDeclarationModified)
			{
				ConfirmExportDialog.Raise(
							"Перед экспортом документа будет выполнено сохранение. Продолжить?",
							CommandInfo.GetInfo("utility:OKCommand", new Action(() =>
											{
												this.OnSave(false, false, () =>
										                    {
                                                                this.ExportToFile();
										                    });

											})));
			}
			else
                this.ExportToFile();
		}

	    /// <summary>
	    /// Writes the content, then each attachment into the same folder under its original name.
	    /// An empty content shows an error, and any exception shows the abort text with its
	    /// message; files already written stay on disk.
	    /// </summary>
	    private void ExportToFile()
	    {
            string filename = string.Empty;
            var saveFileDialog = new SaveFileDialog();

            saveFileDialog.Title = Resources.Tax.Text.ExportSaveDialogTitle;

            try
            {
                // The document content is copied into a temporary stream before writing, and
                // that copy is closed afterwards.
                Stream memoryStream = new MemoryStream();
                memoryStream = _document.Content;

                if (memoryStream.Length > 0L)
                {
                    // A null original name gives the default ".xml", since the format places an
                    // empty string before the extension.
                    saveFileDialog.FileName = _document.OriginalName ?? string.Format("{0}.xml", String.Empty);

                    if (saveFileDialog.ShowDialog() == true)
                    {
                        filename = saveFileDialog.FileName;
                        // The bytes are read into a temporary stream that the using block disposes
                        // after writing.
                        using (var tempStream = StreamLocator.GetTempStream(memoryStream.ReadAllBytes()))
                            SaveStreamToFile(filename, tempStream);
                        foreach (var attachment in _document.Attachments)
                        {
                            SaveStreamToFile(Path.Combine(Path.GetDirectoryName(filename), attachment.OriginalName), attachment.Content);
                        }

                        this.InfoDialog.Raise(Resources.Tax.Text.ExportSuccess);
                    }
                }
                else
                {
                    this.ErrorDialog.Raise(Resources.Tax.Text.NoFileContent);
                }
            }
            catch (Exception e)
            {
                this.ErrorDialog.Raise(string.Format("{0} : {1}", Resources.Tax.Text.ExportAbort, e.Message));
            }
	    }

		/// <summary>
		/// An empty stream produces no file at all. The source stream is rewound before and after
		/// copying, so the caller can read it again.
		/// </summary>
		private void SaveStreamToFile(string filename, Stream stream)
		{
			// The stream length is the file buffer size.
			if (stream.Length != 0L)
			{
				stream.Position = 0L;
				using (var destination = File.Create(filename, (int)stream.Length))
				{
					stream.StreamCopyTo(destination);
					destination.Close();
					stream.Position = 0L;
				}
			}
		}

		#endregion

		/// <summary>
		/// Отображение XML вида документа
		/// </summary>
		private void OnXmlView()
		{
            // CreateAction returns a delegate that is invoked right away on the calling thread.
            _errorsHandlerService.CreateAction(
                        this, "OnXmlView", "Отображение XML вида документа", "Произошла ошибка при отображении XML документа.",
                        () => { },
                        () =>
            {
                var content = _hostFactory.CreateHost();
                this.DialogRequest.Raise(content);

                this._regionManager.RequestNavigate(content.RegionName, ViewNames.TaxXmlDocumentView);

                // The XML view model is fetched from the region after navigation, so navigation
                // must have created it.
                var viewModel = _regionManager.GetViewModel<ITaxXmlDocumentViewModel>(content.RegionName);

                // The edit callback replaces the content in place: truncate, write, rewind,
                // rebuild the info adapter and mark the document modified. Tax and check state are
                // only updated on the next save.
                viewModel.Configure(_document.Content.ReadAllBytes(), _viewMode, (newContent) =>
                {
                    _isDeclarationModified = true;
                    _document.Content.SetLength(0L);
                    _document.Content.WriteData(newContent);
                    _document.Content.Position = 0L;
                    FillForm();
                });
            }).Invoke();
		}

		/// <summary>
		/// Возвращает xml из потока
		/// </summary>
		private XDocument GetXml(Stream docStream)
		{
			// Rewinding before and after loading leaves the stream at its start for the next
			// reader.
			docStream.Position = 0L;
			using (var xmlReader = System.Xml.XmlReader.Create(docStream))
			{
				XDocument xDoc = XDocument.Load(xmlReader);
				docStream.Position = 0L;
				return xDoc;
			}			
		}

		private void OnPrint()
		{
			// Invoked at once; the printed lines come from the info adapter built by FillForm.
			_errorsHandlerService.CreateAction(
				this, "OnPrint", "Печать документа", "Произошла ошибка при печати.",
				() => { },
				() =>
				{
					DrawString[] inputDrawString;
					var titleLine = new DrawString(
						this._infoAdapter.DeclarationInfo, true, 15, 10, 5);
					var formVersionLine = new DrawString(
						"Версия формы отчётности: " + this._infoAdapter.VersForm,
						false, 12, 10, 25);
					var fileIdLine = new DrawString(
						"Идентификатор файла: " + this._infoAdapter.FileId, false, 10, 10, 0);
					var kndLine = new DrawString(
						"Код формы по КНД: " + this._infoAdapter.KND, false, 12, 10, 0);
					var creationDateLine = new DrawString(
						"Дата формирования документа: " + this._infoAdapter.DateDoc, false, 12, 10, 0);

					var senderHeaderLine = new DrawString("Информация об отправителе", true, 14, 10, 15);

					// Legal entities get nine lines, including name, INN and KPP; others get
					// eight, with the sender's name and INN.
					if (this._infoAdapter.IsJuridical)
					{
						var senderNameLine = new DrawString(
							"Наименование организации: " + this._infoAdapter.SenderName,
							false, 12, 10, 0);
						var innLine = new DrawString(
							"Инн организации: " + this._infoAdapter.INN, false, 12, 10, 0);
						var kppLine = new DrawString(
							"КПП организации: " + this._infoAdapter.KPP, false, 12, 10, 0);
						inputDrawString = new DrawString[]
						{
							titleLine,
							formVersionLine,
							fileIdLine,
							kndLine,
							creationDateLine,
							senderHeaderLine,
							senderNameLine,
							innLine,
							kppLine
						};
					}
					else
					{
						var senderNameLine = new DrawString(
							"ФИО отправителя: " + this._infoAdapter.SenderName, false, 12, 10, 0);
						var innLine = new DrawString(
							"Инн отправителя: " + this._infoAdapter.INN, false, 12, 10, 0);
						inputDrawString = new DrawString[]
						{
							titleLine,
							formVersionLine,
							fileIdLine,
							kndLine,
							creationDateLine,
							senderHeaderLine,
							senderNameLine,
							innLine
						};
					}
					this._printFacade.PrintText(inputDrawString, null);
				}).Invoke();
		}

		/// <summary>
		/// Скрытие деталей
		/// </summary>
		private void HandleHideDetails()
		{
			ShowCheckResults = false;
		}

		private bool CanHandleDisplayAttachments()
		{
			// Before any document arrives the command is disabled; after that it depends on having
			// at least one attachment.
			if (_document == null)
				return false;

			return _document.Attachments.Count() > 0;
		}

		private void HandleDisplayAttachments()
		{
			// The service gets a delegate for the current document, and WPF is then asked to
			// requery CanExecute because the attachment count may have changed.
			_attachmentsService.OpenAttachments(_document, _viewMode, () => _document);
			CommandManager.InvalidateRequerySuggested();
		}

		private void ViewDeclarationHandler(ViewDocumentEventArg arg)
		{
            

		    // Any failure while loading closes the view. The order matters: fields from the
		    // argument, then the reload, then FillForm on the reloaded content, and the check
		    // last.
		    this._errorsHandlerService.CreateAction(this, "ViewDeclarationHandler", 
                "Отображение документа", "Произошла ошибка при отображение документа.", 
                () =>
                    {
                        CanCloseDialog = true;
                    },
                () =>
            		{
            			this._formInfo = arg.FormInfo;
            			_document = arg.Document;
            			this._connection = arg.Connection;
            			this._viewMode = arg.ViewMode;
            			// Assigned to the field directly, without a change notification;
            			// OnTalmetraCheck raises it later when the check runs.
            			this._showCheckResults = arg.ShowCheckResults;
						this._route = arg.Route;

						SetupViewModel();
            			FillForm();

						if (this._showCheckResults)
						    OnTalmetraCheck();
		            }).Invoke();
		}

		/// <summary>
		/// Инициализирует данные вью модели
		/// </summary>
		private void SetupViewModel()
		{
			// The reload inside a unit-of-work scope brings in attachments, related message, tax,
			// signatures, route and content that later saves, sends and exports use.
			using (_uowService.GetScope())
			{
				var repo = _dalFacade.Repositories.DocumentRepository;
				var includes = _dalFacade.Includes.DocumentIncludes;

				_document = repo.Reload(_document,
					includes.LoadAttachments
						.With(includes.IncludeRelatedMessage)
						.With(includes.IncludeTax)
						.With(includes.IncludeSignatures)
						.With(includes.IncludeRoute)
						.With(includes.IncludeContent));
			}
		
			// The builder is replaced by the result of registering this form's name creator before
			// the controller is built.
			_controllerBuilder = _controllerBuilder.RegistrateNameCreator(_formInfo.NameCreator);
			_controller = _controllerBuilder.BuildNameController();
			// The content is read through a delegate on demand, so edits made in the XML view
			// reach later saves.
			_catalog = _paramsFactory.CreateCatalog(_connection, _document, () => _document.Content.ReadAllBytes());
		}

		/// <summary>
		/// Заполнение формы данными
		/// </summary>
		private void FillForm()
		{
		    // A fresh adapter is built from the current content on each call.
		    this.InfoAdapter = new TaxDeclarationInfoAdapter(this._formInfo,
		        this._document.Content, this._searchService, this._connection);
		}

		#region INavigationAware logic

		public bool KeepAlive
		{
			// False lets Prism remove this view from the region when it is navigated away from.
			get { return false; }
		}

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
				// Navigation away is always allowed, even with unsaved edits.
				continuationCallback(true);
		}


		/// <summary>
		/// Gets a value indicating whether this instance is navigation target.
		/// </summary>
		/// <param name="navigationContext">Context of the navigation.</param>
		/// <returns></returns>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// True lets Prism reuse this instance for any navigation request to the view.
			return true; 
		}


		/// <summary>
		/// Called when navigated from.
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{

		}

		/// <summary>
		/// Called when navigated to.
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{

		}
		#endregion
	}
}
