/*
 * Backs the view for a single reporting document. A FsrarOpenDocumentEvent supplies the document,
 * open mode, connection and form info, and a long-running task then loads or creates the document,
 * builds the form parameter catalog and obtains a form renderer whose visual form is shown. The
 * mode (CreateNew, Edit or View) decides which commands exist and whether saving and uploading are
 * enabled. ConfigureCommands reads _document, so it runs only after a document is set. Save,
 * upload, check, export, XML view and print all take their bytes from GetActualData, so while
 * editing they see the renderer's current data rather than the stored content. Setting
 * CanCloseDialog to true ends the instance: it unsubscribes from the open event, drops the visual
 * form and dialog requests, and disposes the renderer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Crypto;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Builders;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.FormInfrastructure.Enums;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.LogicLayer.Enums;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.Fsrar.Module.Factories;
using LANBEREL.Fsrar.Transport;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.UI.OrderOfFilling;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Task = System.Threading.Tasks.Task;

namespace LANBEREL.Fsrar.Module.Views
{
	/// <summary>
	/// Serves one document session, from the open event until CanCloseDialog becomes true. Long
	/// operations run on pool threads under the freeze indicator, and UI updates are marshalled
	/// through the dispatcher service.
	/// </summary>
	internal class FsrarDocumentViewModel : UIFreezeIndicatorViewModel, IFsrarDocumentViewModel, INotifyCanCloseChanged
	{
	    #region Поля

	    protected readonly IEventAggregator _eventAggregator;
		protected readonly IErrorsHandlerService _errorsHandlerService;
		protected readonly IDocumentParamsCatalogFactory _paramsCatalogFactory;
		protected readonly IDocumentInfoFactory _documentInfoFactory;
	    protected readonly IFormRendererFactory<IFsrarFormInfo> _formRendererFactory;
	    protected readonly IFsrarDalFacade _dalFacade;
	    protected readonly IFsrarUoWService _uowService;
		protected readonly IFsrarFormInfoRepository _formRep;
		protected readonly IXsdRepository _xsdRepository;
		protected readonly IHostContentFactory _hostFactory;
		protected readonly IRegionManager _regionManager;
		protected readonly IFsrarActivitiesSet _activities;
		protected readonly IFsrarReportingStatisticRepository _reportingStatistic;
		protected readonly ISearchParamService _searchParamService;
		protected readonly IPdfService _pdfService;
        protected readonly IFsrarDocumentExporter _documentExporter;

        /// <summary>
        /// Set only through SetRenderer, after opening or after a form refresh. It is null until
        /// the first render finishes and again after CleanViewModel.
        /// </summary>
        protected IFormRenderer _formRenderer;
		protected IConnection _connection;
		protected IDocument _document;
		protected bool _canClose;
		/// <summary>
		/// Copied from the open event; OnEditMode switches it from View to Edit. It gates CanSave,
		/// CanUpload and the EditModeOn command, and it chooses the data source in GetActualData.
		/// </summary>
		protected ViewMode _viewMode;
		protected IFsrarFormInfo _formInfo;

		/// <summary>
		/// Passed back into CreateCatalog on each open together with the connection and document,
		/// then extended with license, area and contractor parameters before the renderer is built.
		/// </summary>
		protected IParamsCatalog<object> _paramsCatalog;
		/// <summary>
		/// Print key built after a successful open from a fixed prefix and the form identifier;
		/// CanPrint stays false while it is null.
		/// </summary>
		protected ICompoundKey<string> _key;
		#endregion

        public FsrarDocumentViewModel(IEventAggregator eventAggregator,
			IErrorsHandlerService errorsHandlerService,
			IUIFreezeIndicator freezer,
			IDocumentParamsCatalogFactory paramsCatalogFactory,
			IDocumentInfoFactory documentInfoFactory,
			IFormRendererFactory<IFsrarFormInfo> fromRendererFactory,
			IFsrarDalFacade dalFacade,
            IFsrarUoWService uowService,
			IFsrarFormInfoRepository formRep,
			IXsdRepository xsdRepository,
			IHostContentFactory hostFactory,
			IRegionManager regionManager,
			IFsrarActivitiesSet activities,
			IFsrarReportingStatisticRepository reportingStatistic,
			ISearchParamService searchParamService,
			IPdfService pdfService,
            IOrderFillingRepository orderFillingRepository,
		    IOrderFillingFactory orderFillingFactory,IDispatcherService dispatcherService,
			IFsrarDocumentExporter documentExporter) : base(freezer,dispatcherService)
		{
			_eventAggregator = eventAggregator;
			_errorsHandlerService = errorsHandlerService;
			_paramsCatalogFactory = paramsCatalogFactory;
			_documentInfoFactory = documentInfoFactory;
			_formRendererFactory = fromRendererFactory;
            _dalFacade = dalFacade;
		    _uowService = uowService;
			_formRep = formRep;
			_xsdRepository = xsdRepository;
			_hostFactory = hostFactory;
			_regionManager = regionManager;
			_activities = activities;
			_reportingStatistic = reportingStatistic;
			_searchParamService = searchParamService;
            _orderFillingRepository = orderFillingRepository;
		    _orderFillingFactory = orderFillingFactory;
		    _pdfService = pdfService;
			_documentExporter = documentExporter;

			// The dialog requests exist before any command can raise them. CleanViewModel later
			// sets DialogRequest and ConfirmCloseDialog to null.
			DialogRequest = new CanCloseUserDialogRequestt();
			ConfirmCloseDialog = new UserDialogRequest();
		    InfoDialog = new UserDialogRequest();
		    ErrorDialog = new UserDialogRequest();
			// From construction until CleanViewModel unsubscribes it, this instance handles every
			// FsrarOpenDocumentEvent that is published.
			SubscribeEvents();
		}

		#region IDialogRequestClose

		/// <summary>
		/// Признак зависимости от региона
		/// Нужно выгружать представления после удаления из регионов
		/// </summary>
		public bool KeepAlive
		{
			get { return false; }
		}

		/// <summary>
		/// Признак возможности закрытия диалога 
		/// </summary>
		public bool CanCloseDialog
		{
			get
			{
				return _canClose;
			}
			// After notifying bindings, a true value runs CleanViewModel, so the instance cannot
			// be used again once it is closable. Most error handlers created in this class set
			// this to true, so a failure in them closes the document.
			protected set
			{
				_canClose = value;
				RaisePropertyChanged(()=>CanCloseDialog);
				if (_canClose)
				{
					CleanViewModel();
				}				
			}
		}
		#endregion

		public UIElement VisualReportForm { get; protected set; }
		public string DocumentName
		{
			// Empty until the open handler has set _formInfo. The open handler raises change
			// notification for this property once loading finishes.
			get { return _formInfo != null ? _formInfo.ReportingInfo.Label : string.Empty; }
		}

		public DateTime CreationDate
		{
			// Returns default(DateTime) before a document is set; it is refreshed together with
			// DocumentName at the end of opening.
			get { return (_document != null) ? _document.CreationDate : default(DateTime); }
		}

		/// <summary>
		/// Updated only by the renderer's OnChangeStructureShowing callback, which SetRenderer
		/// attaches.
		/// </summary>
		public bool IsShowingStructure { get; private set; }
		/// <summary>
		/// Запрос на подтверждения закрытия диалога с документом
		/// </summary>
		public CanCloseUserDialogRequestt DialogRequest { get; protected set; }
		/// <summary>
		/// Запрос на подтверждения закрытия документа
		/// </summary>
		public UserDialogRequest ConfirmCloseDialog { get; protected set; }
		/// <summary>
		/// Взаимодействие с пользователем - пользователю предлагается информация
		/// </summary>
		public UserDialogRequest InfoDialog { get; protected set; }
        /// <summary>
        /// Взаимодействие с пользователем - пользователю предлагается информация об ошибке
        /// </summary>
        public UserDialogRequest ErrorDialog { get; protected set; }

		#region commands

		/// <summary>
		/// Закрытие формы
		/// </summary>
		private void Close()
		{
			// Publishes navigation back to the reporting part of the header on the UI thread. It
			// then marks the dialog closable, which triggers CleanViewModel.
			_dispatcherService.ExecuteInUIThread(() =>
				_eventAggregator.GetEvent<HeaderNavigationEvent>()
									.Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart, true)));

			CanCloseDialog = true;
		}

		private void ConfigureCommands()
		{
			// Clearing first lets OnEditMode call this again, so a command that no longer fits the
			// new mode, such as EditModeOn, disappears.
			_commands.Clear();
			
            // Both save commands share HandleSave and are gated by CanSave, so they are disabled
            // in View mode.
            _commands["SaveAndClose"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
				HandleSave(true), CanSave));
            _commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
				HandleSave(false), CanSave));
			// EditModeOn exists only for an existing document in View mode. OnEditMode calls
			// this method again to rebuild the set without it.
			if (_document.IsNotNull() && _viewMode == ViewMode.View)
				_commands["EditModeOn"] = new DelegateCommand(OnEditMode);
			_commands["XmlView"] = new DelegateCommand(HandleXmlView);
			_commands["ExportToFile"] = new DelegateCommand(HandleExportToFile);
			// OrderFilling is offered only when the repository has an order-of-filling entry for
			// this form code and version, queried with an empty string as the third argument. This
			// dereferences _document, so a document must already be loaded.
			if (_orderFillingRepository.HasOrderFillingFor(_document.ReportInfo.FormCode,_document.ReportInfo.Version,""))
				_commands["OrderFilling"] =new DelegateCommand(HandleOrderFilling);
			// In Edit or CreateNew mode with unsaved renderer changes, the user is asked to
			// confirm. OK saves and closes. Cancel sets CanCloseDialog directly, which discards
			// the changes and skips the header navigation that Close publishes. With no changes,
			// or in View mode, Close runs at once.
			_commands["Close"] = new DelegateCommand(() =>
			{
				if (_viewMode != ViewMode.View && _formRenderer.FormHasChanged)
				{
					ConfirmCloseDialog.Raise(
						CommandInfo.GetInfo("utility:OKCommand", () => HandleSave(true)),
						CommandInfo.GetInfo("utility:CancelCommand", () => CanCloseDialog = true));
				}
				else Close();
			});
			// Upload and Print carry predicates. Check, XmlView and ExportToFile are always
			// enabled.
			_commands["Upload"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleUpload, CanUpload));
			_commands["Check"] = new DelegateCommand(HandleCheck);
			_commands["Print"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandlePrint, CanPrint));
			// Raises change notification for Commands so bindings pick up the rebuilt set.
			RaisePropertyChanged(() => Commands);
		}

		#region UploadCommand

		private bool CanUpload()
		{
			// Same rule as CanSave, because uploading starts by saving the document.
			return _viewMode != ViewMode.View;
		}


		private void HandleUpload()
		{
			// The folder picker is a WinForms dialog. If the user cancels it, nothing is frozen or
			// saved.
			var dialog = new FolderBrowserDialog
				{
					Description = "Выберите папку для выгрузки"
				};
		    if (dialog.ShowDialog() == DialogResult.OK)
		    {
		        // The UI is frozen before saving. SaveDocument's continuation unfreezes it on
		        // every outcome, and the upload action below runs only after the save completed.
		        _freezeIndeicator.Freeze();
                SaveDocument(_errorsHandlerService.CreateAction(this, "HandleSend", "Выгрузка документа",
                    "Не удалось выгрузить документ",
                    () =>
                    {
                        CanCloseDialog = true;
                        _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
                    },
                    () =>
                    {
                        // Opens a host dialog, shows the progress view in its region, and
                        // publishes the upload activity for the activity runner, paired with an
                        // empty per-activity action.
                        var host = _hostFactory.CreateHost();
                        DialogRequest.Raise(host);
                        _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
                        var actions = new Dictionary<IActivity, Action>();
                        // The activity is built for the just-saved document, the current
                        // connection and the folder the user picked.
                        var uploadActivity = _activities.GetUploadPackageActivityFor(_document, _connection, dialog.SelectedPath);
                        actions.Add(uploadActivity, () => { });
                        var eventArgs = new ActivityRunReportingEventArg("Выгрузка", "Выгрузка завершена", actions)
                        {
                            AfterProgressViewClosed = () =>
                            {
                                //если изменение текущего состояния неудачное (activity выдал ошибку), то ничего не делаем
                                if (!uploadActivity.IsHalted)
                                {
                                    //меняем состояние на "отправлен"
                                    _document.State = DocumentState.Unloaded;
                                    // The Unloaded state is saved in its own unit-of-work scope
                                    // after the upload, separate from the save that ran before it.
                                    using (var unitOfWorkScope = _uowService.GetScope())
                                    {
                                        _dalFacade.Repositories.DocumentRepository.Save(_document);
                                        unitOfWorkScope.Commit();
                                    }
                                    //Не забываем пересчитывать счетчики отредактированных и отправленных документов
                                    _reportingStatistic.DecrementCounter(_connection.Company,
                                        CounterType.Dirty);
                                    _reportingStatistic.IncrementCounter(_connection.Company, CounterType.Unloaded);
                                    // Tells the tree to recalculate this company's counters after
                                    // the dirty and unloaded counters were adjusted.
                                    _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection.Company);
                                    //событие на пересчёт информации о документе
                                    _eventAggregator.GetEvent<DocumentChangedEvent>()
                                        .Publish(new DocumentChangedEventArg(_documentInfoFactory.GetInfoAbout(_document)));
                                }
                                //После закрытия закрыть текущее окно
                                Close();
                            }
                        };

                        // Publishing hands the work to the activity runner.
                        // AfterProgressViewClosed runs later, once the progress view closes, and
                        // it calls Close even when the upload halted.
                        _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArgs);
                    })
                );
		    }
        }
        #endregion

        #region ExportToFileCommand

        /// <summary>
        /// Обработчик команды "Экспорт в файл"
        /// </summary>
        private void HandleExportToFile()
        {
            // Exports the current bytes under the stored file name, falling back to the renderer's
            // document name when FileName is null.
            var result = _documentExporter.Export(GetActualData(),
                _document.FileName ?? _formRenderer.GetDocumentName());
            // The exporter reports its outcome through the result object rather than by throwing,
            // so each case is shown in its own dialog.
            if(result.IsSuccess)
                InfoDialog.Raise("Экспорт успешно завершен");
            else
            {
                ErrorDialog.Raise(result.ErrorDescription);
            }
        }
        #endregion

        #region XmlViewCommand
       private void HandleXmlView()
        {
            // Unlike most handlers here, the failure action is empty, so an error while opening
            // the XML view leaves the document open.
            _errorsHandlerService.CreateAction(this, "HandleXmlView", "Отображение XML-вида документа",
                "Не удалось XML-вид документа.",
                () => { },
                () =>
                {
                    // The data is captured before the host opens. The XML view receives the mode,
                    // the bytes and RefreshVisualForm as a callback that takes a content stream.
                    var actualData = GetActualData();
                    var host = _hostFactory.CreateHost();
                    DialogRequest.Raise(host);
                    _regionManager.RequestNavigate(host.RegionName, "LANBEREL.Fsrar.Module.Views.FsrarXmlDocumentView");
                    _eventAggregator.GetEvent<FsrarXmlViewDocumentEvent>()
                        .Publish(new FsrarXmlViewDocumentEventArg(_viewMode,
                            actualData, RefreshVisualForm));
                }).Invoke();
        } 
        #endregion
        #region SaveCommands
        private bool CanSave()
        {
            // Saving is disabled only in View mode. CreateNew and Edit both allow it.
            return _viewMode != ViewMode.View;
        }

        private void HandleSave(bool isCloseAfterSave)
        {
            // Freezes before the save begins; the continuation in SaveDocument always queues the
            // unfreeze.
            _freezeIndeicator.Freeze();
            //Необходимо сохранить документ и закрыть его
            SaveDocument(() =>
            {
                // Runs only after a successful save and asks the tree to recalculate this
                // company's counters.
                _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection.Company);
                // In CreateNew mode the company-changed event is published with null to force the whole
                // document list to reload.
                if (_viewMode == ViewMode.CreateNew)
                    _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);// - не очень корректно, но поможет перезагрузить весь список
                if (isCloseAfterSave)
                    Close();
            });
        }

	    private void SaveDocument(Action afterSaveAction)
        {
            // The bytes and the file name are taken on the calling thread. The task body then
            // works only with the captured bytes and the document.
            var actualData = GetActualData();
			// Set only as the last step of the task body, so the continuation can tell a completed
			// save from one that stopped early.
			var saved = false;
			_document.FileName = _formRenderer.GetDocumentName();
			var task=
				Task.Factory.StartNew(
					_errorsHandlerService.CreateAction(this, "SaveDocument", "Сохранение документа", "Не удалось сохранить документ. Начало",
													   () => {CanCloseDialog = true;},
													   () =>
					{
						// The reporting year and period are read from the content itself, so the
						// stored report info follows the saved data rather than the values chosen
						// at creation. If either one is missing, an exception is thrown before
						// anything is written.
						using (var stream = StreamLocator.GetTempStream(actualData))
						{
							var year = _searchParamService.GetParamValue(stream, FsrarReportParams.ReportingYear);
							if (year==null)
								throw new Exception("Не удалось определить отчетный год");
							var period = _searchParamService.GetParamValue(stream, FsrarReportParams.ReportingPeriod);
							if (period == null)
								throw new Exception("Не удалось определить отчетный период");
							_document.SetReportInfo(_formInfo.ReportingInfo.Label, Convert.ToInt32(year), (PeriodType)Convert.ToInt32(period),
																  _formInfo.ReportingInfo.Identifier, _formInfo.Version);
						}
						using (var unitOfWorkScope = _uowService.GetScope())
						{
							// Truncating before writing keeps no old bytes past the new length.
							// Rewinding afterwards lets later readers start from the beginning.
							_document.Content.SetLength(0);
							_document.Content.WriteData(actualData);
                            _document.Content.Position = 0;
							_dalFacade.Repositories.DocumentRepository.Save(_document);
							unitOfWorkScope.Commit();
						}
						// The filling counter is raised only in CreateNew mode, which always creates a
						// new document. Saving an opened document does not count it again.
						if (_viewMode == ViewMode.CreateNew)
							_reportingStatistic.IncrementCounter(_connection.Company, CounterType.Dirty);
						// Reached only when both the parsing and the commit succeeded.
						saved = true;
					})).
				ContinueWith(t =>
				{
					// The unfreeze is queued on the UI thread for every outcome, including failure
					// and cancellation.
					_dispatcherService.ExecuteInUIThread(() => _freezeIndeicator.UnFreeze());
					// afterSaveAction runs only when the save completed. It is marshalled to the UI
					// thread because it publishes events and may close the view.
					if (t.IsCanceled || !saved)
						return;
					_dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "SaveDocument", "Сохранение документа", "Не удалось сохранить документ. Продолжение",
							() => { CanCloseDialog = true; },
							afterSaveAction));
				});
		}
		#endregion

		private void OnEditMode()
		{
			//Изменение отображения только в режиме просмотра:
			//   - текущий режим становится режимом редактирования
			//   - необходимо пересоздать визуальную форму
			//   - загружаем для неё данные
			_viewMode = ViewMode.Edit;
			// Rebuilding the commands drops EditModeOn and lets Save and Upload re-evaluate their
			// predicates against Edit mode.
			ConfigureCommands();
			// Builds an Edit-mode renderer over the stored content on a background task.
			RefreshVisualForm(_document.Content);
		}

		#region CheckCommand

		/// <summary>
		/// Проверка документа
		/// </summary>
		private void HandleCheck()
		{
			// The renderer's current data is written into the document's content stream without
			// saving to the repository, so the check sees unsaved edits.
			var actualData = GetActualData();
			_document.Content.SetLength(0);
			_document.Content.WriteData(actualData);
			_document.Content.Position = 0;

			// Results are always shown. When the activity supports embedded display, its result
			// view replaces whatever the document check region holds.
			IDocumentCheckActivity checkActivity = _activities.GetCheckDocumentActivity(_document);
			checkActivity.SetShowCheckResultsTo(true);

			var embeddedActivity = checkActivity as IDocumentCheckDisplayEmbeddedActivity;
			if (embeddedActivity != null)
			{
				embeddedActivity.SetShowInPanelAction((view) =>
				{
					// Clearing first keeps only the latest check result in the region.
					_regionManager.ClearRegionSafely("fsrar:DocumentCheckRegion");
					_regionManager.AddToRegion("fsrar:DocumentCheckRegion", view);
				});
			}

			var actions = new Dictionary<IActivity, Action>
				{
					{checkActivity, () => { }}
				};
			// Unlike upload, no after-close action is set, so the document stays open after the
			// check.
			var eventArgs = new ActivityRunReportingEventArg("Проверка документов", "Проверка документов завершена!", actions);

			// Opens the host dialog with the progress view and then publishes the activity, the
			// same sequence HandleUpload uses.
			var host = _hostFactory.CreateHost();
			DialogRequest.Raise(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArgs);
		}
		#endregion

        #region PrintCommand
	    /// <summary>
	    /// Печаь документа
	    /// </summary>
	    private bool CanPrint()
	    {
            // Printing needs the key set by the open handler, and the PDF service must contain an
            // entry for that key.
            return _key != null && _pdfService.Containts(_key);
	    }
	    private void HandlePrint()
	    {
            // Renders the current bytes to a PDF for the key and opens it; an error marks the
            // dialog closable.
            _errorsHandlerService.CreateAction(this, "OnPrint", "Печать документа", "Ошибка при печати документа", () => CanCloseDialog = true, () => _pdfService.GetPdfAndOpen(GetActualData(), _key, null)).Invoke();
	    }
        #endregion

		#endregion

		private void SubscribeEvents()
		{
			// The only subscription this class makes; UnSubscribeEvents undoes it during cleanup.
			_eventAggregator.GetEvent<FsrarOpenDocumentEvent>().Subscribe(OpenDocumentHandle);
		}

		private void UnSubscribeEvents()
		{
			_eventAggregator.GetEvent<FsrarOpenDocumentEvent>().Unsubscribe(OpenDocumentHandle);
		}

		/// <summary>
		/// Открытие документов
		/// </summary>
		/// <param name="arg"></param>
		private void OpenDocumentHandle(FsrarOpenDocumentEventArg arg)
		{
            // The freeze is queued on the UI thread, and the loading itself runs in a long-running
            // task so the dispatcher is not blocked during reload and rendering.
            _dispatcherService.ExecuteInUIThread(() => _freezeIndeicator.Freeze());
			//выполним получение данных в отдельном потоке - чтобы интерфейс не подвисал

			Task.Factory.StartNew(
					_errorsHandlerService.CreateAction(this, "HandleViewDocument", "Открытие документа", "Не удалось открыть документ",
													   () => { CanCloseDialog = true; },
													   () =>
					{
						//обработка входных аргументов (после события аргументы хранятся в локальных полях)
						_document = arg.Document;
						_viewMode = arg.Mode;
						_connection = arg.Connection;
						_formInfo = arg.SelectedFormInfo;

						// initFormState is true only when CreateNew mode is given an existing document.
						// That document's content is copied into the new one, and the renderer is
						// built in Edit mode over those bytes instead of an empty form.
						var initFormState = arg.Mode == ViewMode.CreateNew && arg.Document != null;
						switch (_viewMode)
						{
							case ViewMode.CreateNew:
								// CreateNew has no stored document to look the form up from, so
								// the form info must come with the arguments.
								if (_formInfo == null)
									throw new ApplicationException("Визуальная форма для выбранного документа не найдена.");
								// CreateNew mode always builds a fresh document for the connection,
								// replacing arg.Document in _document. arg.Document is used only
								// as a content source when initFormState is true.
								_document = _dalFacade.Repositories.DocumentRepository.CreateNew()
									.CreationDate(DateTime.Now)
									.ForConnection(_connection).Done();
								// The report info here uses the year and period chosen in the
								// arguments. SaveDocument later replaces them with the values read
								// from the content.
								_document.SetReportInfo(_formInfo.ReportingInfo.Label, arg.SelectedYear, arg.SelectedPeriod,
															   _formInfo.ReportingInfo.Identifier, _formInfo.Version);
								// A newly created document is marked viewed from the start.
								_document.Viewed = true;

                                // The source document is reloaded with its content inside a short
                                // read-committed scope, which is used only for reading and is not
                                // committed, before its bytes are copied.
                                if(initFormState)
								using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ShortReadCommited))
									arg.Document=_dalFacade.Repositories.DocumentRepository.Reload(arg.Document,_dalFacade.Includes.DocumentIncludes.IncludeContent);

                                if(initFormState)
							    {                                    
                                    arg.Document.Content.StreamCopyTo(_document.Content);
                                    _document.Content.Position = 0;
							    }

                                break;
							case ViewMode.Edit:
							case ViewMode.View:
								// Edit and View need a stored document with report info. The
								// document is reloaded with its content, the connection is
								// reloaded with its areas and licenses, and the form info is
								// looked up by form code and version.
								if (_document == null)
									throw new Exception("Документ не указан!");
                                if (_document.ReportInfo == null)
                                    throw new Exception("В документе не задана информация об отчёте!");
                                using (var unitOfWorkScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ShortReadCommited))
								{
									_document = _dalFacade.Repositories.DocumentRepository.Reload(_document,_dalFacade.Includes.DocumentIncludes.IncludeContent);
									_connection = _dalFacade.Repositories.ConnectionRepository.Reload(_connection,
															_dalFacade.Includes.ConnectionIncludes.IncludeAreas.With(
															_dalFacade.Includes.ConnectionIncludes.IncludeLicenses));
									// FirstOrDefault takes the first form matching both identifier
									// and version. A missing match, or a match without a form
									// resource, aborts the open.
									_formInfo = _formRep.GetAll().FirstOrDefault(
										f => f.ReportingInfo.Identifier == _document.ReportInfo.FormCode && f.Version == _document.ReportInfo.Version);
									if (_formInfo == null || _formInfo.FormResource == null)
										throw new ApplicationException("Визуальная форма для выбранного документа не найдена.");

									//Установим состоянеи "открыт для заполнения"- отдельно для того, чтобы не ждать закрытия/восстановления
									//содержимого документа - если документ ЖХП - это может быть долго (открытие может быть достаточно быстрым)
									if (!_document.Viewed)
									{
										_document.Viewed = true;
										_eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(
												 new DocumentViewStateChangedEvent
												 {
														DocumentIdentifier = _document.Identifier.ToString(),
														IsViewed = true,
														modulType = ModuleType.Fsrar
												 });
										// The save and commit happen only when Viewed was false,
										// so opening a document that was already viewed writes
										// nothing.
										_dalFacade.Repositories.DocumentRepository.Save(_document);
										unitOfWorkScope.Commit();
									}
								}
								break;
							default:
								throw new Exception("Неизвестный режим открытия документа");
						}
						//создаем ключ для печати
						_key = new CompoundKey<string>("FSRAR", _formInfo.ReportingInfo.Identifier);

						//формирование команд
						ConfigureCommands();

						//параметры формы
                        _paramsCatalog=_paramsCatalogFactory.CreateCatalog
                            (_connection,_paramsCatalog,_document);

						// Licenses chosen in the arguments are copied into the catalog as license
						// info objects. A null or empty selection adds no parameter.
						if (arg.SelectedLicenses != null && arg.SelectedLicenses.Any())
							_paramsCatalog.AddParameter(FormParams.Fsrar.licenses, arg.SelectedLicenses.Select(l =>
								  new LicenseInfo
								  {
									  ExpireDate = l.ExpireDate,
									  IssueDate = l.IssueDate,
									  Number = l.SerialNumber,
									  Series = l.Series,
									  TypeCode = l.TypeCode
								  }).Cast<ILicenseInfo>().ToList());
						// Activity areas follow the same rule: a null or empty selection adds
						// nothing.
						if (arg.SelectedAreas != null && arg.SelectedAreas.Any())
							_paramsCatalog.AddParameter(FormParams.Fsrar.activityAreas, arg.SelectedAreas.Select(a =>
								  new ActivityAreaInfo
								  {
									  Address = a.Address,
									  Kpp = a.Kpp,
									  Name = a.Name
								  }).Cast<IActivityAreaInfo>().ToList());
						// Contractors are read right after Publish; if no subscriber has filled
						// them, no contractor parameters are added.
						var contractorRequest = new RequestContractorsInfoEventArg
							{
								NeedLicenses = true
							}; ;
						_eventAggregator.GetEvent<RequestContractorsInfoEvent>().Publish(contractorRequest);
						// A contractor flagged as both importer and provider goes into both lists.
						// An empty list is not added.
						if (contractorRequest.Contractors != null)
						{
							var importers = contractorRequest.Contractors.Where(c => c.IsImporter).ToArray();
							if (importers.Any())
								_paramsCatalog.AddParameter(FormParams.ContractorFormParams.importers, importers);
							var providers = contractorRequest.Contractors.Where(c => c.IsProvider).ToArray();
							if (providers.Any())
								_paramsCatalog.AddParameter(FormParams.ContractorFormParams.providers, providers);
						}

						//renderer
						Task<IFormRenderer> task = null;
						// CreateNew without a source gets a renderer with no mode or content. With
						// a source, the renderer is built in Edit mode over the copied bytes, the
						// same way as for an opened document in Edit mode.
						switch (_viewMode)
						{
							case ViewMode.CreateNew:
							    if(!initFormState)
                                    task = _formRendererFactory.CreateRenderer(_formInfo, _paramsCatalog, null);
                                else
							        task =
                                        _formRendererFactory.CreateRenderer(_formInfo, _paramsCatalog,
                                                ViewMode.Edit, _document.Content.ReadAllBytes(), null);
                                break;
							case ViewMode.Edit:
							{
								task =
                                    _formRendererFactory.CreateRenderer(_formInfo, _paramsCatalog, ViewMode.Edit,
                                        _document.Content.ReadAllBytes(), null);
							}
							break;
							case ViewMode.View:
							{
								task =
                                    _formRendererFactory.CreateRenderer(_formInfo, _paramsCatalog, ViewMode.View,
                                        _document.Content.ReadAllBytes(), null);
							}
							break;
							default:
								throw new Exception("Неизвестный режим открытия документа");
						}

						// The pool thread blocks until the renderer task finishes, then polls
						// IsLoadComplete every 50 ms before the UI is unfrozen.
						Task.WaitAll(task);
						SetRenderer(task.Result);

						while (!_formRenderer.IsLoadComplete) Thread.Sleep(50);
						// The freeze ends only after the form has fully loaded, and the name and
						// date bindings are refreshed at the same moment.
						_dispatcherService.ExecuteInUIThread(()=>
											 {
												 _freezeIndeicator.UnFreeze();
												 RaisePropertyChanged(() => DocumentName);
												 RaisePropertyChanged(() => CreationDate);
											 });
					})
				, TaskCreationOptions.LongRunning);
		}

		/// <summary>
		/// Обновление визуальной формы и отобрадение его на форме
		/// </summary>
		/// <param name="content">Содержимое бинарных данных документа, включая XML-данные формы</param>
		private void RefreshVisualForm(Stream content)
		{
			_freezeIndeicator.Freeze();
			// The token is passed to StartNew; the continuation checks IsCanceled before using the
			// result.
			var cancellationTokenSource = new CancellationTokenSource();
			Task.Factory.StartNew(
				_errorsHandlerService.CreateFunction(this, "RefreshVisualForm", "Обновление визуальной формы",
													 "Произошла ошибка при обновлении формы. Начало",
													 () =>
													 {
														 CanCloseDialog = true;
														 return null;
													 },
													 () =>
													 {
														 // Loads the form's schema resource, then builds an
														 // Edit renderer from the document's stored content
														 // and blocks until it is ready.
														 _xsdRepository.Load(_formInfo.SchemaResource);
														 content.Position = 0;
														 var task =_formRendererFactory.CreateRenderer(_formInfo, _paramsCatalog,ViewMode.Edit,_document.Content.ReadAllBytes(),null);
														 Task.WaitAll(task);
														 return task.Result;
													 }),
				cancellationTokenSource.Token)
				.ContinueWith(t =>
					_errorsHandlerService.CreateAction(this, "RefreshVisualForm", "Обновление визуальной формы", "Произошла ошибка при обновлении формы. Продолжение",
													   () => { CanCloseDialog = true; },
													   () =>
													   {
														   // When the failure function returned null, the
														   // current renderer is kept; the UI is unfrozen in
														   // both cases.
														   if (t.IsCanceled)
															   return;
														   if (t.Result != null)
															   SetRenderer(t.Result);
														   _dispatcherService.ExecuteInUIThread(() =>
														   {
															   _freezeIndeicator.UnFreeze();
														   });
													   }).Invoke());
		}

		private void CleanViewModel()
		{
			// Unsubscribing first keeps later open events away from this instance. The visual form
			// and the two dialog requests are then dropped.
			UnSubscribeEvents();
			VisualReportForm = null;
			DialogRequest = null;
			ConfirmCloseDialog = null;
            // Removes the check region that HandleCheck may have filled, so a later document view
            // can register it again.
            _regionManager.Regions.Remove("fsrar:DocumentCheckRegion");
			if (_formRenderer != null)
			{
				// The renderer is disposed only if it implements IDisposable; either way the
				// reference is cleared.
				if (_formRenderer is IDisposable)
					((IDisposable) _formRenderer).Dispose();
				_formRenderer = null;
			}
		}

		/// <summary>
		/// Получение актуальных данных из документа
		/// </summary>
		/// <returns></returns>
		private byte[] GetActualData()
		{
			// In View mode, or before the visual form is set, the stored content is returned
			// as is. Otherwise the renderer's current data is awaited by blocking the caller.
			if (_viewMode == ViewMode.View ||
				VisualReportForm == null)
				return _document.Content.ReadAllBytes();
			else
			{
				var getDocumentContentTask = _formRenderer.GetDocumentContent(true);
				Task.WaitAll(getDocumentContentTask);
				return getDocumentContentTask.Result;
			}
		}

		private void SetRenderer(IFormRenderer renderer)
		{
			_formRenderer = renderer;
			// When the renderer supports structure notification, its showing changes are forwarded
			// to IsShowingStructure with a property-change notification.
			var structureNotification = _formRenderer as IStructureNotification;
			if (structureNotification != null)
				structureNotification.OnChangeStructureShowing += isShowing =>
				{
					IsShowingStructure = isShowing;
					RaisePropertyChanged(() => IsShowingStructure);
				};
			// The visual form is fetched and assigned on the UI thread because it is a WPF
			// element. The assignment is queued, so it can land after this method returns.
			_dispatcherService.ExecuteInUIThread(()=>
									{
										VisualReportForm = _formRenderer.GetVisualForm();
										RaisePropertyChanged(() => VisualReportForm);
									});
		}
		#region OrderFilling

	    /// <summary>
	    /// Assigned in the constructor. ConfigureCommands asks the repository whether an order of
	    /// filling exists, and HandleOrderFilling uses the factory to build its view.
	    /// </summary>
	    protected IOrderFillingRepository _orderFillingRepository;
	    protected IOrderFillingFactory _orderFillingFactory;

	    private void HandleOrderFilling()
	    {
	       try
	       {
	           // An error while building the view is shown in the error dialog and does not close
	           // the document.
	           ShowModalView(_orderFillingFactory.CreateOrderFillingsView(_document.ReportInfo));
	       }
	       catch (Exception exception)
	       {
	           ErrorDialog.Raise(exception.Message);
	       }
	    }

	    private void ShowModalView(object view)
		{
            // Opens a host dialog and adds the view directly to its region, without region
            // navigation.
            var content = _hostFactory.CreateHost();
			DialogRequest.Raise(content);	 
			_regionManager.AddToRegion(content.RegionName, view);
		}
        #endregion
    }
}
