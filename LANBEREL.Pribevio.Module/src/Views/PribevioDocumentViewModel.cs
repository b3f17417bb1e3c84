/*
 * Hosts one document editor. It does nothing until a PribevioOpenDocumentEvent arrives, then
 * prepares the document for the requested view mode, builds the form parameter catalog, configures
 * the command set and creates a form renderer whose visual element is exposed through
 * VisualReportForm. Saving runs through ValidateAndSaveForm: recalculation dialogs, then Save,
 * which checks the content against the schema and writes it on a background task inside a
 * unit-of-work scope. Print, send, export, XML view and check all read the current content through
 * ActualData. _document, _viewMode, _formRenderer and _formParamsCatalog are shared by these
 * paths, and setting CanCloseDialog to true tears the view model down and stops it from receiving
 * further open events.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.FormInfrastructure.Entities;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Module.Factories;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление документа.
    /// </summary>
    public class PribevioDocumentViewModel : UIFreezeIndicatorViewModel, IPribevioDocumentViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INotifyCanCloseChanged
    {
        #region Поля

        /// <summary>
        /// Backing field for DocumentName, filled from the form label in CreateRenderer.
        /// </summary>
        protected string _documentName;
        protected DateTime _creationDate;

        /// <summary>
        /// The document being shown. It is replaced by reloaded copies during setup and after
        /// sending, and by a fresh entity in create and clarification modes, so never keep a
        /// reference to an earlier instance.
        /// </summary>
        protected IDocument _document;
        protected IPribevioFormInfo _formInfo;
        /// <summary>
        /// Period and year chosen by the caller. They are passed only to the params catalog
        /// factory.
        /// </summary>
        protected IPribevioReportingPeriod _selectedPeriod;
        protected int? _selectedYear;
        /// <summary>
        /// Drives renderer creation, whether Save and Send are enabled, and whether ActualData
        /// reads the stored bytes or the live form. OnEditMode switches it from View to Edit, and
        /// the first successful save of a new or clarification document switches it from CreateNew
        /// to Edit.
        /// </summary>
        protected ViewMode _viewMode;

        protected ICompany _company;
        protected IConnection _connection;

        protected UIElement _visualReportForm;
        /// <summary>
        /// Parameter catalog handed to every renderer. ConfigureParamsCatalog rebuilds it and
        /// passes the previous instance back to the factory.
        /// </summary>
        protected IParamsCatalog<object> _formParamsCatalog;

        private readonly IFormRendererFactory<IPribevioFormInfo> _formRendererFactory;
        /// <summary>
        /// Set only through SetRenderer. It is null before the first render and again after
        /// CleanViewModel.
        /// </summary>
        private IFormRenderer _formRenderer;

        protected IPribevioUoWService _uowService;
        protected IPribevioDalFacade _dalFacade;
        protected IPribevioFormInfoRepository _formRepository;
        protected IXsdRepository _xsdRepository;
        protected IDocumentSummaryService _documentSummaryService;
        protected IEventAggregator _eventAggregator;
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;

        protected IDocumentExchangesFactory _exchangeFactory;
        protected ICryptAndSignService _cryptSignService;
        protected IExchangeMimeService _mimeService;
        protected IExchangeStatusService _statusService;
        protected IMailClientSet _mailClients;
        protected IPribevioSettingsService _settings;
        protected IPribevioActivitiesSet _pribevioActivities;
        protected IErrorsHandlerService _errorsDocumentHandlerService;
        protected IViewModel _viewmodel;
        protected IDocumentParamsCatalogFactory _paramsFactory;
        protected IPribevioReportingStatisticRepository _reportingStatistic;
        private readonly IDocumentFormDetector _documentFormDetector;
        private IWindowsIdentifyService _windowsIdentifyService;

        protected CancellationToken _displayToken;
        protected CancellationToken _saveToken;

        /// <summary>
        /// Set when an existing document is opened in CreateNew mode. It forces Edit rendering,
        /// skips the session conflict check on save and counts saves as created documents.
        /// </summary>
        private bool _isClarification;
        /// <summary>
        /// Optional exchange record from the open event. It enables CreateAnswer and SendConfirm
        /// and adds confirm-message parameters to the catalog.
        /// </summary>
        private IDocumentExchange _exchange;
        /// <summary>
        /// Activity set used for document checks; _pribevioActivities is the one used for sending
        /// and confirmations.
        /// </summary>
        private IPribevioActivitiesSet _activities;

        private readonly IUserHistoryService _userHistoryService;
        private readonly IPribevioDocumentExporter _documentExporter;
        private readonly IProactiveCreatedFactory _proactiveCreatedFactory;
        private readonly IPdfService _pdfService;
        private readonly IPrintPribevioService _printService;

        protected ILoggerFacade _logger;

        public const int SleepTimeoutMiliseconds = 100;

        /// <summary>
        /// Backing field for CanCloseDialog.
        /// </summary>
        private bool _canClose;
        private IValidationControler _validationContraler;
        /// <summary>
        /// Workers passed with the open event. They reach the catalog only when the list is
        /// non-empty.
        /// </summary>
        private IList<IShortWorkerInfo> _selectedWorkers;
        private IFormSchemasFacade _formFacade;
        private ICorrectorFactory _correctorFactory;
        private readonly IPribevioViewFactory _viewFactory;

        #endregion Поля
        #region Диалоговые окна

        /// <summary>
        /// Raised with a host container so the view can open it as a dialog. Attachments, progress
        /// and XML views are then navigated into that container's region. CleanViewModel sets it to
        /// null.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmCloseDialog { get; private set; }
        public UserDialogRequest ConfirmExportDialog { get; private set; }
        public UserDialogRequest ConfirmRecalcDialog { get; private set; }
        public UserDialogRequest SendConfirmYesNoDialog { get; private set; }

        #endregion Диалоговые окна

        #region Конструкторы

        /// <summary>
        /// Stores every dependency, creates one request object per dialog and subscribes to the
        /// open event. Any document shown by this instance therefore comes from HandleViewDocument.
        /// </summary>
        public PribevioDocumentViewModel(IFormRendererFactory<IPribevioFormInfo> formRendererFactory, IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IPribevioFormInfoRepository formRepository, IXsdRepository xsdRepository, IRegionManager regionManager, IDocumentSummaryService documentSummaryService, IEventAggregator eventAggregator, IHostContentFactory hostFactory, IDocumentExchangesFactory exchangeFactory, ICryptAndSignService cryptSignService, IExchangeMimeService mimeService, IExchangeStatusService statusService, IMailClientSet mailClients, IPribevioSettingsService settings, IErrorsHandlerService errorsDocumentHandlerService, IPribevioActivitiesSet pribevioActivities,
            IDocumentParamsCatalogFactory paramsFactory, IPribevioReportingStatisticRepository reportingStatistic, IValidationControler validationContraler, IUIFreezeIndicator freezeIndeicator, IFormSchemasFacade formFacade, IPdfService pdfService, ICorrectorFactory correctorFactory, IDocumentFormDetector documentFormDetector, IWindowsIdentifyService windowsIdentifyService, IApplicationSettingsService appSettings, IPrintPribevioService printService, IDispatcherService dispatcherService, ILoggerFacade logger, IPribevioViewFactory viewFactory, IPribevioActivitiesSet activities, IUserHistoryService userHistoryService, IPribevioDocumentExporter documentExporter, IProactiveCreatedFactory proactiveCreatedFactory)
            : base(freezeIndeicator, dispatcherService)
        {
            _formRendererFactory = formRendererFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _formRepository = formRepository;
            _xsdRepository = xsdRepository;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _documentSummaryService = documentSummaryService;
            _hostFactory = hostFactory;

            _exchangeFactory = exchangeFactory;
            _cryptSignService = cryptSignService;
            _mimeService = mimeService;
            _statusService = statusService;
            _mailClients = mailClients;
            _settings = settings;

            _errorsDocumentHandlerService = errorsDocumentHandlerService;
            _pribevioActivities = pribevioActivities;

            _paramsFactory = paramsFactory;
            _reportingStatistic = reportingStatistic;
            _validationContraler = validationContraler;
            _formFacade = formFacade;
            _pdfService = pdfService;
            _correctorFactory = correctorFactory;
            _documentFormDetector = documentFormDetector;
            _windowsIdentifyService = windowsIdentifyService;

            _printService = printService;

            _logger = logger;
            _viewFactory = viewFactory;
            _activities = activities;
            _userHistoryService = userHistoryService;
            _documentExporter = documentExporter;
            _proactiveCreatedFactory = proactiveCreatedFactory;

            // Dialog requests must exist before commands run, because every command path raises
            // one of them.
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmCloseDialog = new UserDialogRequest();
            ConfirmExportDialog = new UserDialogRequest();
            ConfirmRecalcDialog = new UserDialogRequest();
            SendConfirmYesNoDialog = new UserDialogRequest();

            // Subscribing here ties the instance to PribevioOpenDocumentEvent until CleanViewModel
            // unsubscribes.
            SubscribeEvents();
        }

        ~PribevioDocumentViewModel()
        {

        }

        #endregion Конструкторы

        #region Свойства

        public string CompanyName
        {
            // _company is filled in SetupInEditViewMode; the value is refreshed by the change
            // notification raised at the end of SetupViewModel.
            get { return _company.With(c => c.TitleWithComment); }
        }

        public int AttachmentsCount
        {
            // Returns 0 while no document is loaded; otherwise it counts the document's attachment
            // collection on each read.
            get { return _document == null ? 0 : _document.Attachments.Count(); }
        }

        public UIElement VisualReportForm
        {
            get { return _visualReportForm; }
            protected set
            {
                _visualReportForm = value;
                // The view binds to this element, so SetRenderer assigns it on the UI thread.
                RaisePropertyChanged(() => VisualReportForm);
            }
        }

        public DateTime CreationDate
        {
            get { return _creationDate; }
            private set
            {
                _creationDate = value;
                RaisePropertyChanged(() => CreationDate);
            }
        }

        public String DocumentName
        {
            get { return _documentName; }
            private set
            {
                // Skips the change notification when the same name is assigned again.
                if (_documentName == value)
                {
                    return;
                }

                _documentName = value;
                RaisePropertyChanged(() => DocumentName);
            }
        }

        /// <summary>
        /// Updated only by the renderer's structure notification handler attached in SetRenderer.
        /// </summary>
        public bool IsShowingStructure { get; private set; }

        public bool CanCreateAnswer
        {
            get
            {
                // Short-circuit evaluation means _document.Type is read only when an exchange is
                // present. Both conditions must hold: with an exchange but a non-EKVED document
                // the command stays disabled.
                return (_exchange != null) &&
                    _document.Type == DocumentType.EKVED;
            }
        }

        /// <summary>
        /// Закрыть при навигации
        /// </summary>
        public bool KeepAlive
        {
            // Returning false lets Prism remove the view from its region when navigation leaves
            // it, so each document opens in a new instance.
            get { return false; }
        }

        /// <summary>
        /// Подтверждение перехода по маршруту
        /// </summary>
        /// <param name="navigationContext"></param>
        /// <param name="continuationCallback"></param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is always allowed. Unsaved changes are handled by the Close command
            // instead.
            continuationCallback(true);
        }

        /// <summary>
        /// Указывает является ли текущая модель представления целью навигации данного региона
        /// </summary>
        /// <param name="navigationContext"></param>
        /// <returns></returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for any navigation request into the
            // region.
            return true;
        }

        /// <summary>
        /// Вызывается при уходе с выбранного представления
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Вызывается при переходе на выбранное представление
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion Свойства

        #region Настройка

        /// <summary>
        /// При редактировании ставит состояние флажка Просмотрен в true при открытии.
        /// </summary>
        private void SetupInEditViewMode()
        {
            // Precondition: the open event must have supplied a document for View and Edit modes.
            if (_document == null)
            {
                throw new Exception("Документ не найден!");
            }

            // Reloads and view-state updates share one scope, and nothing is persisted unless the
            // final Commit is reached.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NotCurrent))
            {
                // The reload includes content because the form detector reads the stored bytes.
                _document = _dalFacade.Repositories.DocumentRepository.Reload(_document, _dalFacade.Includes.DocumentIncludesSet.LoadContent);
                // The form is detected from the content itself, so any form info supplied by the
                // open event is overwritten in View and Edit modes.
                _formInfo = _documentFormDetector.DetectForm(_document.Content);
                if (_formInfo.IsNull())
                    throw new ApplicationException(Text.ErrVisualFormNotFound);
                // A detected form without a visual resource cannot be rendered, so opening stops
                // with an exception that the HandleViewDocument error handler reports.
                if (_formInfo.FormResource.IsNull())
                {
                    throw new NotSupportedException("Для данного документа нет визуальной формы!");
                }

                // When the event carried no connection, the document is reloaded with its
                // connection include and the connection is looked up by the document's related
                // connection identifier.
                if (_connection == null)
                {
                    _document = _dalFacade.Repositories.DocumentRepository.Reload(_document, _dalFacade.Includes.DocumentIncludesSet.LoadConnection);
                    _connection = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam() { Identifier = _document.RelatedConnectionIdentifier.ToString() }).FirstOrDefault();
                }

                _company = _connection.Company;
                // The Viewed flag is written and saved only on the first open, so later opens
                // produce no write.
                if (!_document.Viewed)
                {
                    _document.Viewed = true;
                    _dalFacade.Repositories.DocumentRepository.Save(_document);
                }

                // Dirty documents announce their own identifier as viewed. Otherwise, an unread
                // exchange announces the exchange identifier, updates the viewed statistic and
                // asks the tree to recalculate counters for the company.
                if (_document.IsDirty)
                    _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(new DocumentViewStateChangedEvent()
                        {
                            DocumentIdentifier = _document.Identifier.ToString(),
                            IsViewed = true,
                            modulType = ModuleType.Pribevio
                        });
                else if (_exchange != null && !_exchange.Viewed)
                {
                    _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(new DocumentViewStateChangedEvent()
                    {
                        DocumentIdentifier = _exchange.Identifier.ToString(),
                        IsViewed = true,
                        modulType = ModuleType.Pribevio
                    });
                    _reportingStatistic.UpdateOnViewedChanged(_exchange, true);
                    _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection.Company);
                }

                // Without this commit, the Viewed flag and the statistic update made inside the
                // scope are not kept.
                scope.Commit();
            }
        }

        /// <summary>
        /// Подготовка обьекта документа для создания нововго документа
        /// </summary>
        private void SetupInCreateMode()
        {
            // Create mode relies entirely on the form info from the open event, because there is
            // no content to detect it from.
            if (_formInfo.IsNull())
                throw new ApplicationException(Text.ErrVisualFormNotFound);

            // The builder produces an unsaved document typed and versioned from the form, bound to
            // the connection and stamped with the current time.
            _document = _dalFacade.Repositories.DocumentRepository.CreateNew().
                SetTypeAndVersion(_formInfo.DocumentType, _formInfo.Version).
                ForConnection(_connection).
                CreationDate(DateTime.Now).
                Done();

            _document.Viewed = true;
            // A new session identifier is issued here and again on every save. Save compares it
            // through SessionIsChanged to detect edits made elsewhere.
            _document.SessionIdentifier = Guid.NewGuid().ToString();
            _document.FormType = _formInfo.ReportingInfo.FormType;

            // The document records the Windows login of the user creating it.
            _document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
        }

        /// <summary>
        /// Вывод редактора документа на отображение
        /// </summary>
        private void DisplayDocument()
        {
            // Runs on the background task started by HandleViewDocument, so waiting for the
            // renderer there does not block the UI thread.
            var taskRenderer = CreateRenderer();
            Task.WaitAll(taskRenderer);
            SetRenderer(taskRenderer.Result);
        }

        /// <summary>
        /// Создает рендерер
        /// </summary>
        private Task<IFormRenderer> CreateRenderer()
        {
            // Title and creation date are raised before rendering starts, so the header can show
            // them while the form loads.
            DocumentName = _formInfo.Label;
            CreationDate = _document.CreationDate;

            // A clarification copy is opened editable even though the caller requested CreateNew.
            if (_isClarification)
                _viewMode = ViewMode.Edit;

            // CreateNew renders an empty form. View and Edit render the stored bytes in their own
            // mode. EditCorrection renders the stored bytes in CreateNew mode, so existing data
            // becomes the starting point of a new form.
            switch (_viewMode)
            {
                case ViewMode.CreateNew: return _formRendererFactory.CreateRenderer(_formInfo, _formParamsCatalog);
                case ViewMode.View: return _formRendererFactory.CreateRenderer(_formInfo, _formParamsCatalog, ViewMode.View, _document.Content.ReadAllBytes());
                case ViewMode.Edit: return _formRendererFactory.CreateRenderer(_formInfo, _formParamsCatalog, ViewMode.Edit, _document.Content.ReadAllBytes());
                case ViewMode.EditCorrection: return _formRendererFactory.CreateRenderer(_formInfo, _formParamsCatalog, ViewMode.CreateNew, _document.Content.ReadAllBytes());
            }

            // Any other mode yields no renderer task.
            return null;
        }

        /// <summary>
        /// Настройка комманд
        /// </summary>
        private void ConfigureCommands()
        {
            // Rebuilt from scratch on each call, so commands that depend on mode, document type or
            // exchange status match the current state; OnEditMode relies on this.
            _commands.Clear();

            #region Печать

            // Printing is always enabled.
            _commands["Print"] = new DelegateCommand(HandlePrint, CanPrint);

            #endregion Печать
            #region Сохранить, закрыть

            // SaveAndClose and Save share CanSave and differ only in whether HandleSave closes the
            // view after a successful save.
            _commands["SaveAndClose"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => HandleSave(true), CanSave));

            #endregion
            #region Сохранить

            _commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => HandleSave(false), CanSave));

            #endregion
            #region Отправка

            _commands["Send"] = new DelegateCommand(HandleSend, CanHandleSend);

            #endregion
            #region Вложения

            // The attachments command exists only for attachment-list documents. This line reads
            // _document.Type, so _document must be set before this method runs.
            if (_document.Type == DocumentType.AttachmentsList)
            {
                _commands["DisplayAttachments"] = new DelegateCommand(() => RunWithFreeze(DisplayAttachments));
            }
            #endregion
            #region Подтверждение получения извещения

            // The receipt confirmation command is added only while the exchange is in
            // RecipientReceive status.
            if (_exchange != null && _exchange.Status == DocumentExchangeStatus.RecipientReceive)
            {
                _commands["SendConfirm"] = new DelegateCommand(() => RunWithFreeze(SendConfirm));
            }
            #endregion
            #region Создать запрос
            _commands["CreateAnswer"] = new DelegateCommand(() => RunWithFreeze(CreateAnswer),
                () => CanCreateAnswer);
            // Raised here because _exchange and _document may have changed since the last
            // configuration.
            RaisePropertyChanged(() => CanCreateAnswer);
            #endregion
            #region РедактироватьДокумент

            // Switching a read-only view to editing is offered only for dirty documents opened in
            // View mode. After the switch, ConfigureCommands runs again and this command is
            // dropped.
            if (_document.IsNotNull() && _document.IsDirty && _viewMode == ViewMode.View)
            {
                _commands["EditModeOn"] = new DelegateCommand(OnEditMode);
            }

            #endregion
            #region XML-вид документа

            _commands["XmlView"] = new DelegateCommand(
                HandleXmlView, CanHandleXmlView
                );
            #endregion
            #region Экспорт в XML-файл

            _commands["ExportToFile"] = new DelegateCommand(OnExportToFile, CanHandleExportToFile);
            #endregion
            #region Закрыть

            // Close first publishes a null DocumentChangedEvent. In editable modes with unsaved
            // form changes, it asks the user: OK saves and then closes, Cancel closes and discards
            // the changes.
            _commands["Close"] = new DelegateCommand(() =>
            {
                _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(null);
                if (_viewMode != ViewMode.View && HasChanges())
                {
                    ConfirmCloseDialog.Raise(
                            CommandInfo.GetInfo("utility:OKCommand", () => HandleSave(true)),
                            CommandInfo.GetInfo("utility:CancelCommand", () => CanCloseDialog = true)
                        );
                    // Returning here leaves the view open until the user picks an option in the
                    // dialog.
                    return;
                }
                CanCloseDialog = true;
            });
            #endregion
            #region Проверка
            _commands["Check"] = new DelegateCommand(OnRunCheck);
            #endregion Проверка

            // Statement and notification printing exist only for EP3C forms.
            if (_formInfo?.DocumentType == DocumentType.EP3C)
            {
                #region Заявление

                _commands["PrintStatementCommand"] = new DelegateCommand(HandlePrintStatement);

                #endregion

                #region Уведомление

                _commands["PrintNotificationCommand"] = new DelegateCommand(HandlePrintNotification);

                #endregion
            }

            // Raised so bindings pick up the rebuilt command dictionary.
            RaisePropertyChanged(() => Commands);
        }

        #endregion

        #region Печать

        private bool CanPrint()
        {
            return true;
        }

        // Печать документа.
        private void HandlePrint()
        {
            // The error handler closes the view and dismisses any progress window when printing
            // fails. ActualData reads the live form in editable modes, so printing includes
            // unsaved edits; printer messages appear in InfoDialog. The action is invoked
            // synchronously on the caller's thread.
            _errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "HandlePrint", "Печать документа", "Не удалось напечатать документ",
                () =>
                {
                    CanCloseDialog = true;
                    _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
                },
                () =>
                {
                    var actualDocumentContent = ActualData;

                    _printService.PrintDocument(_document, actualDocumentContent, _formParamsCatalog, message => InfoDialog.Raise(message));
                }).Invoke();
        }

        private void HandlePrintStatement()
        {
            // Same flow as HandlePrint, but the print service prints the statement for the current
            // content.
            _errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "HandlePrint", "Печать заявления", "Не удалось напечатать заявление",
                () =>
                {
                    CanCloseDialog = true;
                    _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
                },
                () =>
                {
                    var actualDocumentContent = ActualData;

                    _printService.PrintStatement(_document, actualDocumentContent, _formParamsCatalog, message => InfoDialog.Raise(message));
                }).Invoke();
        }

        private void HandlePrintNotification()
        {
            // Same flow as HandlePrint, but the print service prints the notification for the
            // current content.
            _errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "HandlePrintNotification", "Печать уведомления", "Не удалось напечатать уведомление",
                () =>
                {
                    CanCloseDialog = true;
                    _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
                },
                () =>
                {
                    var actualDocumentContent = ActualData;

                    _printService.PrintNotification(_document, actualDocumentContent, _formParamsCatalog, message => InfoDialog.Raise(message));
                }).Invoke();
        }

        #endregion Печать

        #region Вложения

        /// <summary>
        /// Загрузка списка вложении 
        /// </summary>
        private void DisplayAttachments()
        {
            // The command wraps this method in RunWithFreeze. Host creation and region navigation
            // are marshalled to the UI thread.
            _dispatcherService.ExecuteInUIThread(
                () =>
        {
            _errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "ShowAttachments",
                "Отображение вложений документа", "Не удалось отобразить вложения документа",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    var container = _hostFactory.CreateHost();

                    // The dialog is raised before navigation so the host's region exists when the
                    // attachments view is requested.
                    DialogRequest.Raise(container);
                    _regionManager.RequestNavigate(container.RegionName, ViewNames.PribevioAttachmentsListView);

                    // The attachments view model is fetched from the region after navigation and
                    // given a list copy of the document's attachments.
                    var viewModel = _regionManager.GetViewModel<IAttachmentsListViewModel>(container.RegionName);

                    viewModel.Configure(_document.Attachments.ToList());
                }).Invoke();
        }
            );
        }

        #endregion Вложения

        #region Запросить квитанцию

        /// <summary>
        /// Создать запрос
        /// </summary>
        private void CreateAnswer()
        {
            // Runs on a background task because reading the form content and building the request
            // can block.
            var task = Task.Factory.StartNew(_errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "Формирование запроса проверки, подтверждения, корректировки сведений проактивной выплаты страхового обеспечения",
                    "Не удалось Сформировать запрос",
                    () =>
                    {

                        CanCloseDialog = true;

                    },
                    () =>
                    {
                        // The current form content is snapshotted before the factory builds the
                        // related document from it.
                        var docdata = ActualData;
                        var document = _proactiveCreatedFactory.CreateApproveSocialAssist(docdata, _connection, _document.Identifier.ToString());
                        // When the factory returns a document, HandleViewDocument is called on the
                        // UI thread in Edit mode, so this same view model reloads with the new
                        // document. No new window is opened.
                        if (document != null)
                        {
                            _dispatcherService.ExecuteInUIThread(
                                () =>
                                {
                                    HandleViewDocument(new PribevioOpenDocumentEvent
                                    {
                                        Document = document,
                                        Mode = ViewMode.Edit,
                                        Connection = _connection
                                    });
                                }

                            );
                        }

                    }
                )
            );
        }

        #endregion Запросить квитанцию

        #region Отправка подтверждения

        /// <summary>
        /// Отправка подтверждения получения ЭЛН
        /// </summary>
        private void SendConfirm()
        {
            // Marshalled to the UI thread because it creates a host container and navigates into
            // it.
            _dispatcherService.ExecuteInUIThread(
                () =>
                {
                    _errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "HandleSend", "Отправка листка нетрудоспособности", "Не удалось отправить листок нетрудоспособности",
                        () =>
                        {
                            // A failure closes the view and dismisses any open progress window.
                            CanCloseDialog = true;
                            _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
                        },
                        () =>
                        {
                            var container = _hostFactory.CreateHost();

                            DialogRequest.Raise(container);
                            // The progress report view is placed in the new host before the
                            // activity is published, so it is ready to display the run.
                            _regionManager.RequestNavigate(container.RegionName, CommonViewNames.ProgressReportView);

                            var exchangeActivity = _pribevioActivities.GetSendConfirmMessageReadActivity(_connection, _document);
                            // The activity is published with start and success titles. Its
                            // continuation and AfterProgressViewClosed are empty, so this view
                            // model takes no further action after confirmation.
                            var activityReportingEvent = new ActivityRunReportingEventArg("Отправка подтверждения принятия извещения", "Отправка подтверждения принятия извещения успешно завершена", new Dictionary<IActivity, Action> { { exchangeActivity, () => { } } })
                            {
                                AfterProgressViewClosed = () => { }
                            };

                            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(activityReportingEvent);
                        }).Invoke();
                }
            );
        }

        #endregion

        #region Сохранение

        /// <summary>
        /// Only View mode is read-only; CreateNew and Edit allow saving.
        /// </summary>
        private bool CanSave()
        {
            return _viewMode != ViewMode.View;
        }

        /// <summary>
        /// By default the view closes after a successful save. The completion action also
        /// recalculates company counters and, for new documents, publishes a company selection
        /// change.
        /// </summary>
        private void HandleSave(bool CloseAfterSave = true, Action saveCallBack = null)
        {
            ValidateAndSaveForm(() =>
            {
                if (CloseAfterSave)
                {
                    HandleClose();
                }

                _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection.Company);

                if (_viewMode == ViewMode.CreateNew)
                {
                    _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
                }
            });
            // The callback runs as soon as ValidateAndSaveForm returns. That can be before the
            // background save task or a pending recalculation dialog has completed.
            if (saveCallBack.IsNotNull())
            {
                saveCallBack();
            }
        }

        /// <summary>
        /// Сохранение заполненного документа в БД
        /// </summary>
        private void Save(Action afterSaveAction)
        {
            // The freeze is released on every exit from the save path: by the schema-failure
            // branch below or by the finally block of the continuation.
            _freezeIndeicator.Freeze();
            // The file name comes from the renderer, so it reflects current form values.
            if (_document != null) _document.FileName = _formRenderer.GetDocumentName();
            // Content is captured once, so the bytes validated below are the same bytes written to
            // the document.
            var actualContent = ActualData;

            // Schema validation, and with it the year, quarter and correction number extraction,
            // is skipped for EP3F, EP3L, EP3P and EP3V documents.
            if (_document.Type != DocumentType.EP3F &&
                _document.Type != DocumentType.EP3L &&
                _document.Type != DocumentType.EP3P &&
                _document.Type != DocumentType.EP3P &&
                _document.Type != DocumentType.EP3V)
            {
                IValidationDocumentResult resultValidate;
                // The validator reads from a temporary stream over the snapshot, so the document's
                // own stream is not moved.
                using (Stream streamDocument = StreamLocator.GetTempStream(actualContent))
                {
                    resultValidate = _validationContraler.Validate(streamDocument, false, _document.FileName);
                }
                // Any validation error aborts the save. Messages are joined one per line into a
                // single error dialog, and the freeze is released on the UI thread.
                if (resultValidate.ListErrors.Count != 0)
                {
                    var n = new StringBuilder();

                    foreach (var error in resultValidate.ListErrors)
                    {
                        n.AppendLine(error.Message);
                    }

                    ErrorDialog.Raise(n.ToString());

                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        _freezeIndeicator.UnFreeze();
                    });
                    return;
                }

                // Year, quarter and correction number are parsed with XmlConvert, using XML number
                // format. Quarter and correction number are assigned only when present; otherwise
                // the document keeps its earlier values. For example, a Quart value of "3" is
                // stored as (PribevioReportingPeriodType)3.
                _document.Year = XmlConvert.ToInt32(resultValidate.Year);
                #region квартал
                if (!resultValidate.Quart.IsNullEmpty())
                {
                    _document.Quart = (PribevioReportingPeriodType)XmlConvert.ToByte(resultValidate.Quart);
                }
                #endregion
                #region Номер корректировки
                if (!String.IsNullOrEmpty(resultValidate.CorrectionNumber))
                {
                    _document.CorrectionNumber = XmlConvert.ToInt32(resultValidate.CorrectionNumber);
                }
                #endregion
            }

            // A default CancellationToken, so the task is started without a cancellation source.
            _saveToken = new CancellationToken();
            var finished = false;
            // The save runs on a background task. Its error handler closes the view when the write
            // fails.
            var taskSave = Task.Factory.StartNew(_errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this,
               "SaveDocument", "Сохранение документа", "Не удалось сохранить документ. Начало",
               () =>
               {
                   CanCloseDialog = true;
               },
               () =>
               {
                   using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                   {
                       // Existing documents opened normally are checked for a session change
                       // before writing. If the repository reports one, the user is told that
                       // another user changed the document and nothing is written.
                       if (_viewMode != ViewMode.CreateNew && !_isClarification && _dalFacade.Repositories.DocumentRepository.SessionIsChanged(_document))
                       {
                           _dispatcherService.ExecuteInUIThread(
                               () => { ErrorDialog.Raise("Сохранение документа невозможно. Документ был изменен другим пользователем."); });
                           finished = true;
                           return;
                       }

                       // Old content is cleared before writing, so a shorter snapshot leaves no
                       // trailing bytes. The stream is then rewound for the check activity.
                       _document.ClearContent();
                       _document.Content.WriteData(actualContent);
                       _document.Content.Position = 0;
                       // The check runs before saving, so the persisted CheckState matches the
                       // content being written.
                       CheckDocument();

                       // A fresh session identifier on each save lets other open copies detect
                       // this change through SessionIsChanged.
                       _document.SessionIdentifier = Guid.NewGuid().ToString();
                       _dalFacade.Repositories.DocumentRepository.Save(_document);

                       scope.Commit();
                   }

                   _userHistoryService.WriteHistory(_viewMode == ViewMode.CreateNew ? UserActionType.CreateDoc : UserActionType.EditDoc
                       , string.Format("Id={0},FileName={1}", _document.Identifier, _document.FileName));

                   // The first save of a new or clarification document increments the company's
                   // created-document counter and switches the mode to Edit. Later saves of a new
                   // document are recorded as edits and go through the session check.
                   if (_viewMode == ViewMode.CreateNew || _isClarification)
                   {
                       _reportingStatistic.IncrementCounter(_connection.Company, CounterType.CreatedDocument);
                       _viewMode = ViewMode.Edit;
                   }
                   // Set last, so the continuation can tell a completed save from one the error
                   // handler interrupted.
                   finished = true;
               }),
            _saveToken).ContinueWith(
                (t) =>
                {
                    try
                    {
                        // A cancelled save, or one that threw (the error handler has reported it),
                        // skips afterSaveAction. The finally block still releases the indicator.
                        if (t.IsCanceled || !finished)
                        {
                            return;
                        }

                        // afterSaveAction runs on the UI thread in its own error handler, so a
                        // failure there also closes the view.
                        _dispatcherService.ExecuteInUIThread(
                            _errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "SaveDocument", "Сохранение документа", "Не удалось сохранить документ. Продолжение",
                            () =>
                            {
                                CanCloseDialog = true;
                            },

                            afterSaveAction)
                                                   );

                    }
                    finally
                    {
                        // The freeze is always released, whether the save completed, was skipped
                        // or failed.
                        _dispatcherService.ExecuteInUIThread(
                            () =>
                            {
                                _freezeIndeicator.UnFreeze();
                            }
                        );
                    }
                }
            );
        }

        #endregion

        #region Отправка

        private bool CanHandleSend()
        {
            // Sending is allowed in editable modes, and in View mode only for dirty documents.
            return _viewMode != ViewMode.View || (_document.IsNotNull() && _document.IsDirty);
        }

        private void HandleSend()
        {
            // The document is saved first; the send starts only from the completion action after a
            // successful save. A progress host is opened and the send activity is published for
            // the document and connection.
            ValidateAndSaveForm(() => _errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "HandleSend", "Отправка документа", "Не удалось отправить документ",
                () =>
                {
                    CanCloseDialog = true;
                    _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
                },
                () =>
                {
                    var container = _hostFactory.CreateHost();

                    DialogRequest.Raise(container);
                    _regionManager.RequestNavigate(container.RegionName, CommonViewNames.ProgressReportView);

                    var activities = new Dictionary<IActivity, Action>();

                    var exchangeActivity = _pribevioActivities.GetSendActivity(_document, _connection);
                    activities.Add(exchangeActivity, () => { });

                    var activityReportingEvent = new ActivityRunReportingEventArg(Text.ExpressSendActivityTitle, Text.ExpressSendActivitySuccess, activities)
                    {
                        AfterProgressViewClosed = () =>
                        {
                            // When the progress view closes, the document is reloaded with content
                            // to pick up state changed by the send. Counters are recalculated, a
                            // DocumentChangedEvent carrying the summary and the send result is
                            // published, and the view closes.
                            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                            {

                                _document = _dalFacade.Repositories.DocumentRepository.Reload(_document, _dalFacade.Includes.DocumentIncludesSet.LoadContent);
                                _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection.Company);
                                _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg((_documentSummaryService.GetInfoAbout(_document)), exchangeActivity.IsDocumentSendCorrect));
                                HandleClose();

                            }
                        }
                    };

                    _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(activityReportingEvent);
                }).Invoke());
        }

        #endregion Отправка

        #region Редактирования

        /// <summary>
        /// The mode must change before UpdateDocument, which does nothing in View mode.
        /// ConfigureCommands then enables Save and drops EditModeOn.
        /// </summary>
        private void OnEditMode()
        {
            _viewMode = ViewMode.Edit;
            ConfigureCommands();
            // Re-renders from the stored bytes, because the View renderer had no editable state.
            UpdateDocument(_document.Content.ReadAllBytes());
        }
        #endregion Редактирования

        #region Обновление отображения документа

        /// <summary>
        ///Обновление отображения документа.
        /// </summary>
        /// <param name="content">Новое содержание документа загруженное в контрол представления</param>
        private void UpdateDocument(byte[] content)
        {
            // In View mode the existing renderer is kept and no re-render happens.
            if (_viewMode == ViewMode.View)
                return;
            // The indicator is released once the new renderer is set; a renderer that failed to
            // build (null) leaves the old one in place.
            _freezeIndeicator.Freeze();
            var cancellationTokenSource = new CancellationTokenSource();

            // A new Edit renderer is built on a background task. If building fails, the error
            // handler yields null and the old renderer stays in place.
            Task.Factory.StartNew<IFormRenderer>(
                _errorsDocumentHandlerService.CreateFunction(this, "UpdateDocument", "Обновление документа", "Ошибка при обновлении документа. Начало",
                () =>
                {
                    return null;
                },
                () =>
                {
                    var task = _formRendererFactory.CreateRenderer(_formInfo, _formParamsCatalog, ViewMode.Edit, content);
                    Task.WaitAll(new[] { task });
                    return task.Result;
                }), cancellationTokenSource.Token).ContinueWith(
                    (t) =>
                    {
                        if (t.IsCanceled)
                        {
                            return;
                        }

                        // The result is applied on the UI thread because SetRenderer replaces the
                        // bound visual form.
                        _dispatcherService.ExecuteInUIThread(_errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "Обновление документа",
                                     "Ошибка при обновлении документа. Начало",
                                     () =>
                                     {
                                         CanCloseDialog = true;
                                     },
                                     () =>
                                     {
                                         if (t.Result != null)
                                             SetRenderer(t.Result);
                                         _freezeIndeicator.UnFreeze();
                                     }
                                    )
                        );
                    }
                );
        }

        #endregion

        #region Запуск проверки

        private void OnRunCheck()
        {
            // In editable modes the live form content is written into the document's stream in
            // memory, replacing the old bytes, so the check sees unsaved edits. Nothing is
            // persisted here.
            if (_viewMode != ViewMode.View)
            {
                _document.Content.SetLength(0);
                _document.Content.WriteData(ActualData);
            }

            // This check shows its results, unlike the silent one in CheckDocument.
            IDocumentCheckActivity activityCheck = _activities.GetCheckActivity(_document, false);
            activityCheck.SetShowCheckResultsTo(true);

            // Activities that can display embedded results are given an action that clears
            // "pribevio:DocumentCheckRegion" and shows their view there.
            if (activityCheck is IDocumentCheckDisplayEmbeddedActivity)
            {
                (activityCheck as IDocumentCheckDisplayEmbeddedActivity).SetShowInPanelAction(view =>
                {
                    _regionManager.ClearRegionSafely("pribevio:DocumentCheckRegion");
                    _regionManager.AddToRegion("pribevio:DocumentCheckRegion", view);
                });
            }

            Dictionary<IActivity, Action> activities = new Dictionary<IActivity, Action>();
            activities.Add(activityCheck, () => { });
            var activityReportingEvent = new ActivityRunReportingEventArg("Проверка документов", "Проверка документов завершена!", activities);

            // A progress host is opened and the check is published for display in the progress
            // report view.
            var container = _hostFactory.CreateHost();

            DialogRequest.Raise(container);
            _regionManager.RequestNavigate(container.RegionName, CommonViewNames.ProgressReportView);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(activityReportingEvent);

            // CheckState is read right after the check is published. A null IsDocumentValid maps
            // to Error, the same as false.
            _document.CheckState = activityCheck.IsDocumentValid.HasValue && activityCheck.IsDocumentValid.Value ? CheckDocumentState.Validate : CheckDocumentState.Error;
        }

        #endregion Запуск проверки

        #region Проверка документов
        /// <summary> Проверка документа.</summary>
        public void CheckDocument()
        {
            // The stream is rewound because Save has just written to it and the check reads from
            // the current position.
            _document.Content.Position = 0;
            IDocumentCheckActivity activityCheck = _activities.GetCheckActivity(_document, false);
            activityCheck.SetShowCheckResultsTo(false);
            // Runs synchronously with a background progress reporter and shows no results. Only
            // IsDocumentValid == true gives Validate; false or null gives Error.
            activityCheck.Run(new ProgressReportBackground());
            _document.CheckState = activityCheck.IsDocumentValid.HasValue && activityCheck.IsDocumentValid.Value ? CheckDocumentState.Validate : CheckDocumentState.Error;
        }

        #region Закрыть

        public bool CanCloseDialog
        {
            get { return _canClose; }
            // Bound by the view to close its dialog. Each assignment of true also runs
            // CleanViewModel after the notification is raised.
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
                if (_canClose)
                {
                    CleanViewModel();
                }
            }
        }

        private void HandleClose()
        {
            // Re-shows the right header part before the view closes.
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.RightHeaderPart, true));
            CanCloseDialog = true;
        }

        #endregion Закрыть

        #region Очистка

        private void CleanViewModel()
        {
            // Unsubscribed first, so an open event arriving during teardown cannot reload this
            // instance.
            UnSubscribeEvents();

            VisualReportForm = null;
            // Dropping the visual form and the dialog request releases the view's references to
            // the rendered form.
            DialogRequest = null;

            if (_formRenderer != null)
            {
                // Renderers implementing IDisposable are disposed before the reference is cleared.
                if (_formRenderer is IDisposable)
                {
                    (_formRenderer as IDisposable).Dispose();
                }
                _formRenderer = null;
            }

            // Removes the named check region from the region manager, so a later document view can
            // register it again.
            _regionManager.Regions.Remove("pribevio:DocumentCheckRegion");

            GC.Collect();

        }

        #endregion


        #endregion

        #region XML-вид документа

        /// <summary>
        /// The XML view is always available, including in View mode.
        /// </summary>
        private bool CanHandleXmlView()
        {
            return true;
        }

        private void HandleXmlView()
        {
            // A read-only XML view is built from the current content, including unsaved edits, and
            // registered into a new host region. A failure closes the document view.
            _errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this, "HandleXmlView", "Отображение XML-вида документа", "Не удалось XML-вид документа.",
               () =>
               {

                   CanCloseDialog = true;
               },
               () =>
               {
                   var viewModel = new PribevioXmlDocumentViewModel(ActualData, _viewMode, _pdfService);
                   var xmlView = new PribevioXmlDocumentView(viewModel);

                   BaseCanCloseContent container = _hostFactory.CreateHost();
                   DialogRequest.Raise(container);
                   // Registering with a factory delegate lets the region create the view when it
                   // first displays.
                   _regionManager.RegisterViewWithRegion(container.RegionName, () => xmlView);

               }).Invoke();
        }
        #endregion XMLвидДокумента

        #region ЭкспортВфайл

        private bool CanHandleExportToFile()
        {
            return true;
        }

        private void OnExportToFile()
        {
            // Unsaved edits trigger a confirmation first. OK saves without closing and passes the
            // export as the save callback. Without changes, the export runs directly.
            if (FormChanged)
            {
                ConfirmExportDialog.Raise("Перед экспортом документа будет выполнено сохранение. Продолжить?", CommandInfo.GetInfo("utility:OKCommand",
                                                                                               () => HandleSave(false, HandleExportToFile)));
                return;
            }

            HandleExportToFile();
        }

        private void HandleExportToFile()
        {
            // An unsaved new document has no stored FileName, so the renderer's generated name is
            // used instead.
            OperationStatus exportStatus = _documentExporter.Export(ActualData, _document.FileName ?? _formRenderer.GetDocumentName());
            // The exporter reports the outcome: success shows an info message, and failure shows
            // the exporter's error description.
            if (exportStatus.IsSuccess)
            {
                InfoDialog.Raise(Text.ExportSuccess);
                return;
            }

            ErrorDialog.Raise(exportStatus.ErrorDescription);
        }

        #endregion

        #region Подписка на события

        /// <summary>
        /// Подписка на события.
        /// </summary>
        private void SubscribeEvents()
        {
            // Every PribevioOpenDocumentEvent published while this view model lives reloads it, until
            // CleanViewModel unsubscribes.
            _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Subscribe(HandleViewDocument);
        }

        /// <summary>
        /// Отписка от событий.
        /// </summary>
        private void UnSubscribeEvents()
        {
            // Must pass the same handler that was subscribed, or the subscription stays active.
            _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Unsubscribe(HandleViewDocument);
        }

        /// <summary>
        /// Обработка открытия документа просмотра.
        /// </summary>
        /// <param name="arg">Параметры открываемого документа.</param>
        private void HandleViewDocument(PribevioOpenDocumentEvent arg)
        {
            // Freezes the UI while the document is loaded on a long-running background task. A
            // failure closes the view.
            _freezeIndeicator.Freeze();

            var task = Task.Factory.StartNew(_errorsDocumentHandlerService.CreateAction<PribevioDocumentViewModel>(this,
                "HandleViewDocument", "Открытие документа", "Не удалось открыть документ",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    // Every field from the event replaces the previous state, so a second open
                    // event fully repurposes this instance.
                    _viewMode = arg.Mode;
                    Microsoft.Practices.Unity.Utility.Guard.ArgumentNotNull(arg, "arg");

                    _document = arg.Document;
                    _connection = arg.Connection;
                    // Form info from the event is used as given only in create mode; other setup
                    // paths detect it from the content.
                    _formInfo = arg.SelectedFormInfo;
                    _selectedPeriod = arg.SelectedPeriod;
                    _selectedYear = arg.SelectedYear;
                    _exchange = arg.Exchange;
                    _selectedWorkers = arg.SelectedWorkers;

                    // The open counter increments only after setup completes without an exception.
                    Setup();

                    _reportingStatistic.IncrementCounter(_connection.Company, CounterType.OpenDoc);
                }
               ), TaskCreationOptions.LongRunning);
        }

        #endregion

        #region Настройка

        /// <summary>
        /// Order matters. SetupViewModel sets _document, _formInfo and _connection and builds the
        /// catalog; ConfigureCommands reads the document type and exchange; DisplayDocument needs
        /// the form info and the catalog.
        /// </summary>
        private void Setup()
        {
            SetupViewModel();
            ConfigureCommands();
            DisplayDocument();
        }

        private void SetupViewModel()
        {
            // CreateNew without a document creates a blank one, and CreateNew with a document
            // makes a clarification copy. View and Edit reload the stored document. Any other mode
            // throws.
            switch (_viewMode)
            {
                case ViewMode.CreateNew:
                    if (_document == null)
                    {
                        SetupInCreateMode();
                    }
                    else
                    {
                        SetupInClarificationMode();
                    }
                    break;
                case ViewMode.View:
                case ViewMode.Edit:
                    SetupInEditViewMode();
                    break;
                default:
                    throw new Exception("Unknown view mode.");
            }

            // Raised after setup, because the company and document are only now assigned.
            RaisePropertyChanged(() => CompanyName);
            RaisePropertyChanged(() => AttachmentsCount);

            // Built last, because it reads the document, connection and form info set above.
            ConfigureParamsCatalog();
        }

        private void ConfigureParamsCatalog()
        {
            // The catalog receives ActualData as a delegate, so parameters can read the current
            // form content later instead of a snapshot taken now.
            _formParamsCatalog = _paramsFactory.CreateCatalog(() => ActualData, _connection, _formParamsCatalog, _document, _selectedPeriod, _selectedYear);

            _formParamsCatalog.AddParameter(FormParams.Pribevio.version, _formInfo.Version);
            // The year is added only when a document exists.
            if (_document.IsNotNull()) _formParamsCatalog.AddParameter(FormParams.Shared.yearnum, _document.Year);

            // The form name is built from the organisation registration number, today's date and
            // paper type taken from the catalog. It is then stored without its extension, so a
            // name ending in ".xml" keeps only the part before it.
            string fileName = _formInfo.NameCreator.CreateFormName(
                new ParamsCatalog<FormNameCreateParams>().
                AddParameter(FormNameCreateParams.Organization, _formParamsCatalog.GetParameter(FormParams.Pribevio.abonentfssregnumber)).
                AddParameter(FormNameCreateParams.CreationDate, DateTime.Today).
                AddParameter(FormNameCreateParams.PaperType, _formParamsCatalog.GetParameter(FormParams.Pribevio.PaperType)));

            _formParamsCatalog.AddParameter(FormParams.Pribevio.FormFileName, Path.GetFileNameWithoutExtension(fileName));

            // Workers are added only when at least one was selected.
            if (_selectedWorkers != null && _selectedWorkers.Count() > 0)
                _formParamsCatalog.AddParameter(FormParams.Shared.dictionaryWorkers, _selectedWorkers);

            // For exchange documents the catalog marks a confirm message and carries the send date
            // of the exchange's first transaction.
            if (_exchange != null)
            {
                _formParamsCatalog.AddParameter(FormParams.Pribevio.ConfirmMessage, true);
                _formParamsCatalog.AddParameter(FormParams.Pribevio.sendDate, _exchange.Transactions.FirstOrDefault().SendDate);
            }
        }

        /// <summary>
        /// Контроль действий.
        /// </summary>
        /// <param name="afterSaveAction"></param>
        private void ValidateAndSaveForm(Action afterSaveAction)
        {
            // Renderers that do not implement IFormValidation are saved without the recalculation
            // check.
            var formValidation = _formRenderer as IFormValidation;
            if (formValidation != null)
            {
                FormValidationInfo errors = formValidation.ValidateForm();

                // Any positive count among errors, bind errors and disabled-bind errors triggers
                // the recalculation dialog; for example ErrorsCount 0 with BindErrorsCount 2 still
                // triggers it. OK recalculates all cells and saves. Cancel recalculates only cells
                // with calculation enabled and asks for confirmation. Close asks for confirmation
                // without recalculating.
                if (errors.ErrorsCount > 0 || errors.BindErrorsCount > 0 || errors.BindOffErrorsCount > 0)
                {
                    _dispatcherService.ExecuteInUIThread(() =>
                        ConfirmRecalcDialog.Raise("После изменения данных не был произведен пересчет калькулируемых ячеек. " +
                                                  "Хотите произвести перерасчет всех ячеек или только тех, в которых включена калькуляция?",
                                                  CommandInfo.GetInfo("utility:OKCommand", () =>
                                                  {
                                                      formValidation.RecalcFormFunctions(RecalcFormFunctionsMode.All);
                                                      Save(afterSaveAction);
                                                  }),
                                                   CommandInfo.GetInfo("utility:CancelCommand", () =>
                                                   {
                                                       formValidation.RecalcFormFunctions(RecalcFormFunctionsMode.OnlyIfOn);
                                                       DisplaySendConfirmDialog(errors, afterSaveAction);
                                                   }),
                                                CommandInfo.GetInfo("utility:CloseCommand", () =>
                                                {
                                                    DisplaySendConfirmDialog(errors, afterSaveAction);
                                                })
                            )
                    );
                    // Returning here defers saving until the user answers the dialog.
                    return;
                }
                Save(afterSaveAction);
            }
            else
                Save(afterSaveAction);
        }

        private void DisplaySendConfirmDialog(FormValidationInfo errors, Action afterSaveAction)
        {
            // The counts come from the validation taken before any recalculation. Only
            // disabled-bind and error counts are shown; for example, 3 and 1 produce "...: 3." and
            // "...: 1." on separate lines. Saving happens only on OK.
            _dispatcherService.ExecuteInUIThread(() =>
                   SendConfirmYesNoDialog.Raise(string.Format("Было отключено калькулируемых ячеек: {0}.\r\nОбнаружено несоответствий: {1}.\r\nВы всё равно хотите продолжить?", errors.BindOffErrorsCount.ToString(), errors.ErrorsCount.ToString()),
                                               CommandInfo.GetInfo("utility:OKCommand", () => Save(afterSaveAction)))
                                               );
        }

        /// <summary>
        /// Подготовка представления для режима корректировки документа.
        /// </summary>
        private void SetupInClarificationMode()
        {
            // A correction is prepared as a new document that copies the original's content, year
            // and quarter. The original entity is not modified.
            _isClarification = true;
            Stream formDataContent;

            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NotCurrent))
            {
                // Content is loaded in a non-current scope so the detector and the copy below can
                // read it.
                _document = _dalFacade.Repositories.DocumentRepository.Reload(_document, _dalFacade.Includes.DocumentIncludesSet.LoadContent);
            }

            _formInfo = _documentFormDetector.DetectForm(_document.Content);

            if (_formInfo.IsNull())
            {
                throw new ApplicationException(Text.ErrVisualFormNotFound);
            }

            //Создание обьекта документа
            formDataContent = _document.Content;
            int? year = _document.Year;
            PribevioReportingPeriodType? quat = _document.Quart;
            // The new entity is built from the detected form type and version and the connection
            // supplied by the event.
            _document = _dalFacade.Repositories.DocumentRepository.CreateNew().SetTypeAndVersion(_formInfo.DocumentType, _formInfo.Version).ForConnection(_connection).CreationDate(DateTime.Now).Done();
            _document.Year = year;
            _document.Quart = quat;
            _document.Viewed = true;
            // The copied content is rewound so the renderer and later reads start at the
            // beginning.
            formDataContent.StreamCopyTo(_document.Content);
            _document.Content.Position = 0;
            _document.FormType = _formInfo.ReportingInfo.FormType;
            // A fresh session identifier ties the copy to this editing session.
            _document.SessionIdentifier = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Only form changes count; View mode reports none.
        /// </summary>
        private bool HasChanges() => FormChanged;

        /// <summary>
        /// Shows the message and closes the view in one UI-thread action.
        /// </summary>
        private void ShowErrorAndClose(Exception e)
        {
            _dispatcherService.ExecuteInUIThread(() =>
            {
                ErrorDialog.Raise(e.Message);
                CanCloseDialog = true;
            });
        }

        private void SetRenderer(IFormRenderer renderer)
        {
            // Any renderer that reports structure toggling updates IsShowingStructure through a
            // handler attached here.
            _formRenderer = renderer;

            if (_formRenderer is IStructureNotification)
            {
                (_formRenderer as IStructureNotification).OnChangeStructureShowing += (isShowing) =>
                {
                    IsShowingStructure = isShowing;
                    RaisePropertyChanged(() => IsShowingStructure);
                };
            }

            // The visual form is fetched and assigned on the UI thread because the view binds to
            // it.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                VisualReportForm = _formRenderer.GetVisualForm();
            });
        }

        /// <summary>
        /// View mode never reports changes. Other modes ask the renderer, so a renderer must be set
        /// before this is read.
        /// </summary>
        private bool FormChanged => _viewMode == ViewMode.View ? false : _formRenderer.FormHasChanged;

        /// <summary>
        /// False until a renderer exists and reports that loading has finished.
        /// </summary>
        protected bool IsFormLoadComplete => _formRenderer != null && _formRenderer.IsLoadComplete;

        private byte[] ActualData
        {
            get
            {
                // Stored bytes are returned in View mode and before any visual form has been
                // assigned.
                if (_viewMode == ViewMode.View ||
                    VisualReportForm == null)
                {
                    return _document.Content.ReadAllBytes();
                }

                // Otherwise the renderer serialises the live form and the caller blocks until it
                // finishes. Called from the UI thread, this blocks the UI for that time.
                var taskDocumentContent = _formRenderer.GetDocumentContent(false);
                Task.WaitAll(taskDocumentContent);
                return taskDocumentContent.Result;
            }
        }
    }
    #endregion
}
