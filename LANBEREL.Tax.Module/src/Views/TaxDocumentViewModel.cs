/*
 * Holds the state behind a tax-document window: the current document, its connection, its view
 * mode and a large set of injected services. The constructor stores every dependency, creates the
 * send host, a cancellation source, empty lists and all dialog requests, and only then calls
 * SubscribeEvents. Attachment work goes through DisplayAttachments: outside the Default view mode
 * it first rewrites the document content from ActualData(true), then opens the attachments window
 * on the UI thread with a save callback that keeps this window open. Setting CanCloseDialog to
 * true runs CleanViewModel. DocumentIsClarificationInventory reads the document XML, choosing its
 * checks by KND, to decide whether a document is a pure clarification or demand.
 */
namespace LANBEREL.Tax.Module.Views
{
	#region Использование

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.ServiceModel;
	using System.Windows;
	using System.Windows.Input;

	using LANBEREL.DictionaryRepository;
	using LANBEREL.FormInfrastructure;
	using LANBEREL.FormInfrastructure.FormRendering;
	using LANBEREL.FormInfrastructure.SearchParamEngine;
	using LANBEREL.HtmlFormRenderingCore.FormRenderer;
	using LANBEREL.Infrastructure.Interface;
	using LANBEREL.Infrastructure.Interface.Entities;
	using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Repository;
	using LANBEREL.Infrastructure.Interface.Services;
	using LANBEREL.OrgStructureInteraction.Entities;
	using LANBEREL.Repository.DAL;
	using LANBEREL.Repository.DAL.Entities;
	using LANBEREL.Repository.UI.OrderOfFilling;
	using LANBEREL.Resources;
	using LANBEREL.Tax.DAL;
	using LANBEREL.Tax.DAL.Entities;
	using LANBEREL.Tax.DAL.Enums;
	using LANBEREL.Tax.DAL.QueryObjects;
	using LANBEREL.Tax.DAL.Services;
	using LANBEREL.Tax.FormInfrastructure.Talmetra;
	using LANBEREL.Tax.FormInfrastructure.Forms;
	using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
	using LANBEREL.Tax.LogicLayer;
	using LANBEREL.Tax.LogicLayer.Activities;
	using LANBEREL.Tax.LogicLayer.Delegate;
	using LANBEREL.Tax.LogicLayer.Procuration.Services;
	using LANBEREL.Tax.LogicLayer.ReportingStatistic;
	using LANBEREL.Tax.LogicLayer.Services;
	using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
	using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
	using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
	using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
	using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
	using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
	using LANBEREL.Tax.Module.Constants;
	using LANBEREL.Tax.Module.Events;
	using LANBEREL.Tax.Module.Factories;
	using LANBEREL.Tax.Module.Views.TaxDocumentViewUtility;
	using LANBEREL.Tax.Repository;
	using LANBEREL.Tax.Transport.UserDrivenProcessing;
	using LANBEREL.UnitOfWork;
	using LANBEREL.Utility;
	using LANBEREL.Utility.Collections;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Interactions;
	using LANBEREL.Utility.IO;
	using LANBEREL.Utility.IO.Converters;
	using LANBEREL.Utility.MVVM;
	using LANBEREL.Utility.Services;
	using LANBEREL.Utility.WPF;
	using LANBEREL.Utility.XSD;

	using Microsoft.Practices.Prism.Events;
	using Microsoft.Practices.Prism.Logging;
	using Microsoft.Practices.Prism.Regions;
	using System.Threading;

	#endregion

	/// <summary>
	///     Окно новой декларации.
	/// </summary>
	public sealed partial class TaxDocumentViewModel : UIFreezeIndicatorViewModel, ITaxDocumentViewModel
	{
		#region Стандартные формы отчетности

		/// <summary>
		/// НДС
		/// </summary>
		private const string NDSKnd = "1151001";

		/// <summary>
		/// Реестры НДС
		/// </summary>
		private readonly string[] NDSRegistriesKnd =
			{
				"1155110", "1155111", "1155112", "1155113", "1155114", "1155115", "1155116", "1155117", "1155118", "1155119", "1155120",
				"1155121", "1155122", "1155123", "1155124", "1155126", "1155128", "1150116", "1150115"
			};

		/// <summary>
		/// Старая форма уточнения/требования
		/// </summary>
		private const string oldInventoryKND = "1165034";

		/// <summary>
		/// Акт налоговой проверки
		/// </summary>
		private const string inventoryKND = "1184002";

		/// <summary>
		/// Сообщение о невозможности представления документов (информации) на электронном носителе
		/// </summary>
		private const string impossibilityPresentationKND = "1125045";

		/// <summary>
		/// Отчет об операциях с р/с
		/// </summary>
		private const string obrKND = "1166102";

		#endregion

		private const string _xmlExtension = ".xml";

        /// <summary>
        /// Флаг для обновления документа\сводного отчета
        /// </summary>
        private bool _isRequrement;

		/// <summary>
		///     Результат выполнения метода обновления ФНС.
		/// </summary>
		public LANBEREL.Utility.Interactions.CanCloseUserDialogRequestt UpdateSonoRequest { get; } = new LANBEREL.Utility.Interactions.CanCloseUserDialogRequestt();

		/// <summary>
		/// Запрос выбора маршрута
		/// </summary>
		public CanCloseUserDialogRequestt ChooseRouteDialogRequest { get; } = new CanCloseUserDialogRequestt();

		public const int SleepTimeoutMiliseconds = 100;

		private string _documentName;

		private bool _canClose;

		private bool _canUserProcess;

		private bool _canShowInventory;

		public LANBEREL.Utility.Interactions.UserDialogRequest ConfirmOpenLetterDialog { get; } = new LANBEREL.Utility.Interactions.UserDialogRequest();

		public UserDialogRequest InfoDialog { get; private set; }
		public UserDialogRequest ErrorDialog { get; private set; }
		public CanCloseUserDialogRequestt DialogRequest { get; private set; }
		public CanCloseUserDialogRequestt DialogRequestTaxInteraction { get; private set; }
		public UserDialogRequest RejectDialog { get; private set; }
		public UserDialogRequest ConfirmDialog { get; private set; }
		public UserDialogRequest ConfirmCloseDialog { get; private set; }
		public UserDialogRequest ConfirmExportDialog { get; private set; }
		public UserDialogRequest ConfirmSendDialog { get; private set; }
		public UserDialogRequest ConfirmCloseIfNotAcceptReject { get; private set; }
		public UserDialogRequest ConfirmYesNoDialog { get; private set; }
		public UserDialogRequest ConfirmRecalcDialog { get; private set; }
		public UserDialogRequest ContinueFormRequest { get; private set; }
		public UserDialogRequest SendConfirmYesNoDialog { get; private set; }

		private bool _canEditAttachments;
		private bool _isDynamicAdded;
		private bool _isSaved;

        /// <summary>
        /// Документ, вызвавший окно ответа на требование/уточнение
        /// </summary>
        private bool _isDemandDocumentAny;

		/// <summary>
		/// The document currently shown; Viewed, Date, IsShowTheme, CanWriteTheme and
		/// AttachmentsCount each check it for null before reading it.
		/// </summary>
		private IDocument _document;
		/// <summary>
		/// Starts as an empty list in the constructor, so IncludedDocuments never yields null
		/// before it is first assigned.
		/// </summary>
		private List<IDocument> _includedDocuments;
		private IConnection _connection;
		private IList<IShortWorkerInfo> _selectedWorkers;
		private Action _viewDocumentCallback;
		private IDocumentStatusService _documentStatusService;
		private IDocInfrastructureStatusService _docinfrastructureStatus;
		private ITaxModuleEnvironment _moduleEnvironment;
		private readonly ITaxFormRendererFactory _formRendererFactory;
		private CancellationTokenSource _tokenSource;
		private UIElement _visualReportForm;
		private IFormSchemasFacade _schemasFacade;
		/// <summary>
		/// DisplayAttachments, CloseAttachmentDialog and CanWriteTheme branch on whether this
		/// equals ViewMode.Default.
		/// </summary>
		private ViewMode _viewMode;
		private IFormInfo _formInfo;
		private string _formName;
		private Guid _routeIdentifier;
		private IRegionManager _regionManager;
		private IEventAggregator _eventAggregator;
		private ISearchParamEngineService _searchParams;
		private IParamsCatalog<object> _catalog;
		private IDocumentParamsCatalogFactory _paramsFactory;
		private IDocumentSaveService _saveService;
		private ITaxTalmetraService _flcservice;
		/// <summary>
		/// Created once in the constructor from the host factory.
		/// </summary>
		private BaseCanCloseContent _sendHost;
		private IHostContentFactory _hostFactory;
		private ITaxDalFacade _dalFacade;
		private ITaxUoWService _uowService;

		private ICameralCheckService _cameralservice;
		private IAttachmentsService _attachmentsService;
		private IUserDrivenProcessingService _userProcessingService;
		private readonly ITaxViewFactory _viewFactory;
		private readonly ITransportLayerFacade _transportFacade;

		private readonly IDocumentContentSyncFactory _syncDocumentContentFactory;
		private ITaxPrintFacade _printFacade;
		private readonly IProcurationService _procurationService;
		private readonly IFileNameTransformsFactory _fileNameTransforms;
		private IWindowsIdentifyService _windowsIdentifyService;
		private readonly IHtmlFormRendererFactory _htmlFormRendererFactory;
		private IFormRenderer _formRenderer;
		private IAutoCreationBuilderFactory _autoCreationFactory;
		private IXmlValidationByXsdService _xmlValidationByXsdService;
		private ILoggerFacade _logger;
		private IErrorsHandlerService _errorsHandlerService;
		private ITaxActivitiesSet _taxActivities;
		private IDocumentInfoFactory _infoFactory;

		private string _docCommandInfo;
		private bool _externalCommandVisible;
		private string _commandHeader;

		/// <summary>
		/// Список настроенных действий
		/// </summary>
		private List<IAdditionalActionAdapter> _additionalActions;
		private readonly IIntermodularInteractionRepository _intermodularInteractionRep;
		private ITaxReportingStatisticRepository _reportingStatistic;
		private IReportingDataManageService _reportingDataManageService;
		private IDocumentCopyBuilder _documentCopierBuilder;
		private ITaxSettingsService _settings;
		private readonly IDictionaryRepository _dicRep;
		private readonly IDocumentTransformFactory _docTransformFactory;
		private readonly IUserHistoryService _userHistoryService;
		private readonly IFileService _fileService;
		private IOrderFillingRepository _orderFillingRepository;
		private IOrderFillingFactory _orderFillingsFactory;
		private readonly ITaxDocumentExporter _documentExporter;
		private readonly TaxDocumentEveryValidationHandlerService _validatioHandlerService;

		public TaxDocumentViewModel(
			ITaxUoWService uowService,
			ITaxDalFacade dalFacade,
			ITaxModuleEnvironment moduleEnvironment,
			ITaxFormRendererFactory formRendererFactory,
			IHtmlFormRendererFactory htmlFormRendererFactory,
			IFormSchemasFacade schemasFacade,
			IRegionManager regionManager,
			IEventAggregator eventAggregator,
			ISearchParamEngineService searchParams,
			IDocumentParamsCatalogFactory paramsFactory,
			IDocumentSaveService documentSaveService,
			ICameralCheckService cameralService,
			ITaxTalmetraService talmetraService,
			IAttachmentsService attachmentsService,
			IHostContentFactory hostFactory,
			ITaxPrintFacade printFacade,
			IUserDrivenProcessingService userProcessingService,
			IAutoCreationBuilderFactory autoCreationFactory,
			IXmlValidationByXsdService xmlValidationByXsdService,
			ILoggerFacade logger,
			IErrorsHandlerService errorsHandlerService,
			ITaxActivitiesSet taxActivities,
			IDocumentStatusService documentStatusService,
			IDocumentInfoFactory infoFactory, 
			IIntermodularInteractionRepository intermodularInteractionRep,
			ITaxReportingStatisticRepository reportingStatistic,
			IUIFreezeIndicator freezeIndeicator,
			IReportingDataManageService reportingDataManageService,
			IDocumentCopyBuilder documentCopierBuilder,
			IDocInfrastructureStatusService docinfrastructureStatus,
			ITaxSettingsService settings,
			IOrderFillingRepository orderFillingRepository,
			IOrderFillingFactory orderFillingsFactory,
			ITaxViewFactory viewFactory,
			ITransportLayerFacade transportFacade,
			IProcurationService procurationService,
			IFileNameTransformsFactory fileNameTransforms,
			IDocumentContentSyncFactory syncDocumentContentFactory, 
			IWindowsIdentifyService windowsIdentifyService,
			IDispatcherService dispatcherService,
			IDictionaryRepository dicRep,
			IDocumentTransformFactory docTransformFactory,
			IUserHistoryService userHistoryService,
			IFileService fileService,
			ITaxDocumentExporter documentExporter,
			TaxDocumentEveryValidationHandlerService validatioHandlerService)
			: base(freezeIndeicator, dispatcherService)
		{
			_userProcessingService = userProcessingService;
			_attachmentsService = attachmentsService;
			_hostFactory = hostFactory;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_moduleEnvironment = moduleEnvironment;
			_schemasFacade = schemasFacade;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_searchParams = searchParams;
			_paramsFactory = paramsFactory;
			_saveService = documentSaveService;
			_flcservice = talmetraService;
			_cameralservice = cameralService;
			_printFacade = printFacade;
			_xmlValidationByXsdService = xmlValidationByXsdService;
			_logger = logger;
			_errorsHandlerService = errorsHandlerService;
			_taxActivities = taxActivities;
			_documentStatusService = documentStatusService;
			_infoFactory = infoFactory;
			_reportingStatistic = reportingStatistic;
			_reportingDataManageService = reportingDataManageService;
			_documentCopierBuilder = documentCopierBuilder;
			_docinfrastructureStatus = docinfrastructureStatus;
			_orderFillingRepository = orderFillingRepository;
			_orderFillingsFactory = orderFillingsFactory;
			_viewFactory = viewFactory;
			_transportFacade = transportFacade;
			_fileNameTransforms = fileNameTransforms;
			_formRendererFactory = formRendererFactory;
			_procurationService = procurationService;
			_syncDocumentContentFactory = syncDocumentContentFactory;
			_windowsIdentifyService = windowsIdentifyService;
			_htmlFormRendererFactory = htmlFormRendererFactory;
			_autoCreationFactory = autoCreationFactory;
			_intermodularInteractionRep = intermodularInteractionRep;
			_settings = settings;
			_dicRep = dicRep;
			_docTransformFactory = docTransformFactory;
			_userHistoryService = userHistoryService;
			_fileService = fileService;
			_documentExporter = documentExporter;
			_validatioHandlerService = validatioHandlerService;

			// This relies on _hostFactory having been assigned a few lines above.
			_sendHost = _hostFactory.CreateHost();

			_tokenSource = new CancellationTokenSource();

			// Both lists start empty, so the AdditionalActions and IncludedDocuments getters can
			// enumerate them before any setter has run.
			_includedDocuments = new List<IDocument>();
			_additionalActions = new List<IAdditionalActionAdapter>();

			// The dialog requests have private setters and are built only here, so views binding
			// to them get the same instances for the life of the view model.
			InfoDialog = new UserDialogRequest();
			ErrorDialog = new UserDialogRequest();
			RejectDialog = new UserDialogRequest();
			DialogRequestTaxInteraction = new CanCloseUserDialogRequestt();
			DialogRequest = new CanCloseUserDialogRequestt();
			ConfirmDialog = new UserDialogRequest();
			ConfirmCloseDialog = new UserDialogRequest();
			ConfirmExportDialog = new UserDialogRequest();
			ConfirmCloseIfNotAcceptReject = new UserDialogRequest();
			ContinueFormRequest = new UserDialogRequest();
			ConfirmSendDialog = new UserDialogRequest();
			ConfirmYesNoDialog = new UserDialogRequest();
			ConfirmRecalcDialog = new UserDialogRequest();
			SendConfirmYesNoDialog = new UserDialogRequest();

			// Runs last, after every field and dialog request exists, so event handlers that fire
			// later find them set.
			SubscribeEvents();
		}

		~TaxDocumentViewModel()
		{
			
		}

        /// <summary>
        /// Запрос на закрытие страницы
        /// </summary>
        public bool CanCloseDialog
		{
			// Only true triggers CleanViewModel and a change notification; assigning false just
			// stores the flag without notifying.
			set
			{
				_canClose = value;

				if (_canClose)
				{
					CleanViewModel();

					// The notification is raised after cleanup, so listeners see the view model
					// already cleaned when they react.
					RaisePropertyChanged(() => CanCloseDialog);
				}
			}

			get { return _canClose; }
		}

        /// <summary>
        /// Признак проверки на просмотренный документ.
        /// </summary>
        public bool Viewed
        {
	        get
	        {
		        // False when no document is loaded.
		        return _document.IsNotNull() && _document.Viewed;
	        }
        }

        /// <summary>
        /// Признак доступности возможности добавления/удаления вложений. <see cref="TaxDocumentViewModel.CustomizeView"/>
        /// </summary>
		public bool CanEditAttachments
		{
			get { return _canEditAttachments; }
			private set
			{
				// Raises PropertyChanged on every assignment, even when the value does not change.
				_canEditAttachments = value;
				RaisePropertyChanged(() => CanEditAttachments);
			}
		}

		/// <summary>
		/// Визуальное отображение формы.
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
		/// Наименование декларации.
		/// </summary>
		public string DocumentName
		{
			get { return _documentName; }
			private set
			{
				// Skips the notification when the name is unchanged.
				if (_documentName == value)
				{
					return;
				}

				_documentName = value;

				RaisePropertyChanged(() => DocumentName);
			}
		}

		/// <summary>
		/// Дата
		/// </summary>
		public DateTime Date
		{
			// Prefers the sent/received date and falls back to the creation date; with no document
			// it returns the current time. Example: SentReceiveDate null and CreationDate set
			// gives CreationDate.
			get { return _document.IsNotNull() ? _document.SentReceiveDate ?? _document.CreationDate : DateTime.Now; }
		}

		/// <summary>
		/// Отображать тему(для документа)
		/// </summary>
		public bool IsShowTheme
		{
			get
			{
				// True only for the two clarification-request content types; false with no
				// document.
				return _document != null && (_document.ContentType == DocumentContentType.ClarificationRequestInfoInventory ||
				       _document.ContentType == DocumentContentType.ClarificationRequestInfoIFTS);
			}
		}

		/// <summary>
		/// Тема для документа
		/// </summary>
		public string Theme { get; set; }


		/// <summary>
		/// Можно ли редактировать тему
		/// </summary>
		public bool CanWriteTheme
		{
			// Narrower than IsShowTheme: only the IFTS content type, and only outside
			// ViewMode.Default. An Inventory clarification therefore shows its theme but cannot
			// edit it.
			get { return _document != null && _document.ContentType == DocumentContentType.ClarificationRequestInfoIFTS && _viewMode != ViewMode.Default; }
		}

		/// <summary>
		/// Returns false in every case.
		/// </summary>
		public bool KeepAlive
		{
			get { return false; }
		}

		/// <summary>
		/// Always lets navigation continue by calling the callback with true.
		/// </summary>
		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			continuationCallback(true);
		}

		/// <summary>
		/// Any navigation context is accepted as a target for this view model.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

        public bool CanShowInventory
        {
            get { return _canShowInventory; }
            // Notifies on every assignment without comparing to the previous value.
            set
            {
                _canShowInventory = value;
                RaisePropertyChanged(() => CanShowInventory);
            }
        }

		/// <summary>
		/// Список дополниетльных действий по кнопкам
		/// </summary>
	    public ObservableCollection<IAdditionalActionAdapter> AdditionalActions
	    {
	        // Each read builds a new ObservableCollection from the list, so items added to the
	        // returned collection do not reach _additionalActions. The setter copies the value
	        // with ToList, so a null value throws.
	        get { return _additionalActions.ToObservableCollection(); }
	        set
	        {
	            _additionalActions = value.ToList();
	            RaisePropertyChanged(() => AdditionalActions);
	        }
	    }

        /// <summary>
        /// Количество вложений для связанного документа
        /// </summary>
        public int AttachmentsCount => _document == null ? 0 : _document.Attachments.Count();

        /// <summary>
        /// Признак отображения доп формы ("Структура/состав")
        /// </summary>
        public bool IsShowingStructure { get; private set; }

		/// <summary>
		///     Открытие окна с вложениями.
		/// </summary>
		private void DisplayAttachments()
		{
			// CreateAction gets a title, an error text, a callback that sets CanCloseDialog to
			// true (which also runs CleanViewModel) and the work itself. The trailing () invokes
			// the returned delegate at once.
			_errorsHandlerService.CreateAction(this, nameof(DisplayAttachments), "Отображение вложений", "Произошла ошибка при отображении вложений.",
				() => { CanCloseDialog = true; },
				() =>
				{
					// In any mode other than Default, the stored content is replaced with freshly
					// assembled form data before the attachments window opens.
					if (_viewMode != ViewMode.Default)
					{
						// CR 72462
						var updatedContentData = ActualData(true);

						// Ну допустим в документе данных уже хватает чтобы выполнить очередную сборку и вернуть IsDirty
						// но сам документ все еще закрыт для редактирования (ViewMode != Default, CanCloseDialog = false)
						// и нужно чтобы пользователь потом явно запустил сохранение что бы выгрузить окончательный контент
						_document.ClearContent();
						// The content is cleared first, so the new data is not appended to the old
						// bytes.
						_document.Content.WriteData(updatedContentData);
						// Rewinds the stream so the next reader starts from the first byte.
						_document.Content.Position = 0;
					}
					
					// The attachments window is opened through the dispatcher service on the UI
					// thread.
					_dispatcherService.ExecuteInUIThread(() => OpenAttachments());
				})();
		}

		private void OpenAttachments()
		{
			// The save callback passes closeDialog: false, so saving from the attachments window
			// leaves this document window open.
			_attachmentsService.OpenAttachments(_document, _viewMode, () => Save(closeDialog: false));

			// Asks WPF to re-evaluate the CanExecute state of commands after the attachments
			// window has run.
			CommandManager.InvalidateRequerySuggested();
		}

		private void CloseAttachmentDialog(IDocument doc)
		{
			// In non-Default modes the visual form is reloaded from the current content bytes, and
			// FormChanged is set in the reload callback.
			if (_viewMode != ViewMode.Default)
			{
				//загрузка формы. после сборки нужно обновить контент
				RefreshVisualForm(_document.Content.ReadAllBytes(), () => { FormChanged = true; });
			}

			// Runs in every mode, so the attachment counter always reflects the document after the
			// dialog closes.
			RaisePropertyChanged(() => AttachmentsCount);
		}

		/// <summary>
		///     Отображает создание вложений
		/// </summary>
		private void CreateAttachments()
		{
			try
			{
				// Passes two callbacks: OpenAnswerConfigView to open the answer configuration, and
				// AddAdditionalDocumentPublish to start an additional document. Any exception is
				// shown only as its message in the error dialog.
				_attachmentsService.CreateAttachment(_document, OpenAnswerConfigView, AddAdditionalDocumentPublish);
				
			}
			catch (Exception e)
			{
				ErrorDialog.Raise(e.Message);
			}
		}

		/// <summary>
		///     Проверка отправляемого документа на создание вложений
		/// </summary>
		/// <returns></returns>
		private bool CanCreateAttachment()
		{
			// Only a document whose IsDirty is exactly false is rejected here. With no document,
			// null == false is false, and the check below also evaluates to false, so the method
			// returns true.
			if (_document?.IsDirty == false)
			{
				return false;
			}

			// An attachment whose InventoryClass entry equals InventoryDocumentCodes.Actual blocks
			// creation. Attachments without that key are ignored.
			if (_document?.Attachments?.FirstOrDefault(a => a.CommonAttachData.ContainsKey(AttachmentParam.InventoryClass) && (InventoryDocumentCodes) a.CommonAttachData[AttachmentParam.InventoryClass] == InventoryDocumentCodes.Actual) != null)
			{
				return false;
			}
			return true;
		}

		private void AddAdditionalDocumentPublish(ViewMode mode, IDocument document, IDataAnswerForInventory data)
		{
			// The form info is looked up by this fixed form code and passed on in the event
			// argument.
			IFormInfo formInfo = _schemasFacade.GetFormInfo("1160200");
			// The modal view is requested before the event is published.
			ShowModalView(ViewNames.TaxAdditionalDocumentView);
			// Проверяем, если режим отличный от "историческая версия", тогда нужно передать в AddAdditionalDocumentCommand
			// документ должен быть в состоянии "Создание документа в фоновом режиме"
			if (mode != ViewMode.View)
			{
				// Outside View mode the event carries Edit mode and no demand document or answer
				// data. In View mode it carries View mode plus both. In both cases the first
				// argument is this window's _document, not the document parameter.
				_eventAggregator.GetEvent<AddAdditionalDocumentEvent>().Publish(
					new AddAdditionalDocumentEventArg(_document,
						ViewMode.Edit,
						_connection,
						formInfo,
						GetCurrentRoute(),
						() => Save(closeDialog: false)));
			}
			else
			{
				// Иначе в AddAdditionalDocumentCommand передается документ из АРМ получения документа

				_eventAggregator.GetEvent<AddAdditionalDocumentEvent>().Publish(
					new AddAdditionalDocumentEventArg(_document,
						ViewMode.View,
						_connection,
						formInfo,
                        GetCurrentRoute(),
						() => Save(closeDialog: false),
						demandDocument: document,
						dataAnswer: data
						)
					);
			}
		}

		private void OpenAnswerConfigView(IDataAnswerForInventory data, IDocument sourceDocument, IDocument demandDocument)
		{
			// Runs under the freeze indicator and sets _isDemandDocumentAny before anything else.
			// The host is created and the region navigated on the UI thread, then the open event
			// is published with the data and both documents.
			RunWithFreeze(() =>
			{
				_isDemandDocumentAny = true;
				_dispatcherService.ExecuteInUIThread(() =>
				{
					var host = _hostFactory.CreateHost();

					DialogRequest.Raise(host);
					_regionManager.RequestNavigate(host.RegionName, ViewNames.AnswerForInventoryView);
				});

				_eventAggregator.GetEvent<AnswerForInventoryOpenEvent>().Publish(new AnswerForInventoryOpenEventArg(data, sourceDocument, demandDocument));
			});
		}

		private void SetConnection(IConnection connection)
		{
			// The connection is queried again by its identifier inside a read-uncommitted scope.
			// If no row matches, FirstOrDefault leaves _connection null.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
			{
				var param = new ConnectionQueryParam {ConnectionIdentifiers = new Guid[] { connection.Identifier } };
				_connection = _dalFacade.Repositories.ConnectionRepository.Query(param).FirstOrDefault();
				
			}
		}

		/// <summary>
		/// Признак того, что документ является Требованием/Уточнением
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		private bool DocumentIsClarificationInventory(IDocument doc)
		{
			var converter = new XElementToStreamConverter();

			// Decision requests for revision return false before the KND is examined.
			if (doc.ContentType == DocumentContentType.DecisionRequestForRevision)
			{
				return false;
			}

			// 17.05.2018 CR 81683 Добавлены дополнительные параметры КНД для проверки
			switch (doc.Knd)
			{
				// Старая форма уточнения\требования
				case oldInventoryKND:
					// The stream is rewound before the length check and the parse; empty content
					// returns false.
					doc.Content.Position = 0;
					if (doc.Content.Length == 0)
					{
						return false;
					}

					var element = converter.ConvertBack(doc.Content).Element("Документ").Element("ИдФайлОсн");

					// Из документа необходимо прочитать ИдФайлНалОтч и ИмяФайлТребПояс
					if (element != null)
					{
						var findReportElement = element.Element("ИдФайлНалОтч");
						var findBindingDemandElement = element.Element("ИмяФайлТребПояс");

						// Returns true when at least one of the two child elements is present, and
						// false when both are missing.
						if (findReportElement == null && findBindingDemandElement == null)
						{
							return false;
						}

						return true;
					}

					return false;

				// Форма акта налоговой проверки 1184002
				case inventoryKND:
					// The same rewind and empty-content check as the old form.
					doc.Content.Position = 0;
					if (doc.Content.Length == 0)
					{
						return false;
					}

					// The null-conditional chain turns any missing element into null, which then
					// leads to false.
					var file = converter.ConvertBack(doc.Content).Element("Документ")?.Element("ДокПредстНО")?.Element("ИдФайлОсн");

					// Если "ИдФайлОсн", которое мы указываем при формировании, начинается с "1165050",
					// то это чистое уточнение или требование
					// Если нет - это требование/уточнение, после которого был создан отчет - 
					// в таком случае открывать окно не нужно. Ошибки будут описаны при загрузке документов
					if (file != null && file.Value.StartsWith("1165050"))
					{
						return true;
					}

					return false;
				// Any other KND, including the other constants declared above, is not treated as a
				// clarification or demand.
				default:
					return false;
			}
		}

        /// <summary>
        /// Коллекция включенных документов. <see cref="OpenDocument"/>
        /// </summary>
        private IEnumerable<IDocument> IncludedDocuments
        {
            // Returns the stored list itself. The setter stores a copy made with ToList and then
            // notifies.
            get { return _includedDocuments; }
            set
            {
                _includedDocuments = value.ToList();
                RaisePropertyChanged(() => IncludedDocuments);
            }
        }
	}
}
