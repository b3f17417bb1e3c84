/*
 * Backs the window that lists the documents of one document exchange and lets the user open,
 * remove, export, check and send them. It waits for a ViewExchangeEvent carrying the exchange,
 * connection and view mode, then copies the first transaction's documents, without attachments,
 * into a local list that the commands work on. Removing or opening a document only sets a changed
 * flag. Save then writes the list back together with the attachments, or deletes the exchange if
 * the list is empty; it runs before opening a document, before sending, and on closing outside
 * observation mode. Opening, checking and sending each create a dialog host, navigate a region
 * inside it and publish an event carrying the work, and Close unsubscribes both events before it
 * lets the window close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PresentationLibrary.UserDialogs;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.Interactions;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Класс ViewModel для окна просмотра документооборота.
    /// </summary>
    public class PfrExchangeViewModel : WithCommandsViewModel, IPfrExchangeViewModel, INavigationAware, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Закрывать ли окно.
        /// </summary>
        protected bool _canClose;

        /// <summary>
        /// Идет ли процесс открытия документа.
        /// </summary>
        protected bool _isBusy;

        /// <summary>
        /// Действителен ли этот документооборот.
        /// </summary>
        protected bool _isValid;

        /// <summary>
        /// Менялась ли состав документооборота.
        /// </summary>
        protected bool _exchangeChanged;

        /// <summary>
        /// В каком режиме работает окно просмотра.
        /// </summary>
        protected ViewMode _viewMode;
        
        /// <summary>
        /// Документы в транзакции.
        /// </summary>
        protected List<IDocument> _documents;

        /// <summary>
        /// Данные о документах для расчета ошибок ФЛК.
        /// </summary>
        protected List<IDocumentInfo> DocumentInfos;

        /// <summary>
        /// Подключение абонетна для перечня форм.
        /// </summary>
        protected IConnection _connection;

        /// <summary>
        /// Сервис для парсинга документов.
        /// </summary>
        protected IDocumentParsingService _documentParsingService;

        /// <summary>
        /// Фабрика для создания информации о документе.
        /// </summary>
        protected IDocumentInfoFactory _documentInfoFactory;

        /// <summary>
        /// Фабрика хостов.
        /// </summary>
        protected IHostContentFactory _hostFactory;

        /// <summary>
        /// Менеджер регионов.
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// Агрегатор событий.
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Фасад DAL.
        /// </summary>
        protected IPfrDalFacade _dalFacade;

        /// <summary>
        /// Сервис UOW.
        /// </summary>
        protected IPfrUoWService _uowService;

        /// <summary>
        /// Репозиторий информации о формах.
        /// </summary>
        protected IPfrFormInfoRepository _formRepository;

        /// <summary>
        /// Документооборот.
        /// </summary>
        protected IDocumentExchange _documentExchange;

        /// <summary>
        /// Сервис для проверяе документов.
        /// </summary>
        protected IDocumentCheckService _documentCheckService;

        /// <summary>
        /// Сервис для получения настроек.
        /// </summary>
        protected IPfrSettingsService _settingsService;

        /// <summary>
        /// Сервис для обработки ошибок.
        /// </summary>
        protected IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Логгер.
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Набор операций.
        /// </summary>
        protected IPfrActivitiesSet _pfrActivities;

        /// <summary>
        /// Контроллер для вывода ошибки об отключенной проверке ПОПД.
        /// </summary>
        public UserDialogRequest DisabledPOPDErrorDialog { get; } = new UserDialogRequest();

        /// <summary>
        /// Конструктор.
        /// </summary>
        public PfrExchangeViewModel(IPfrActivitiesSet pfrActivities, IDocumentParsingService documentParsingService, IDocumentInfoFactory documentInfoFactory, IHostContentFactory hostContentFactory,
            IRegionManager regionManager, IEventAggregator eventAggregator, IPfrDalFacade dalFacade, IPfrUoWService uowService, IPfrFormInfoRepository formRepository,
            IDocumentCheckService documentCheckService, IPfrSettingsService settingsService, IErrorsHandlerService errorsHandlerService, ILoggerFacade logger)
        {
            _documentParsingService = documentParsingService;
            _documentInfoFactory = documentInfoFactory;
            _hostFactory = hostContentFactory;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _formRepository = formRepository;
            _documentCheckService = documentCheckService;
            _settingsService = settingsService;
            _errorsHandlerService = errorsHandlerService;
            _logger = logger;
            _pfrActivities = pfrActivities;
            _documents = new List<IDocument>();
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorRequest = new UserDialogRequest();
            InformationRequest = new UserDialogRequest();
            ConfirmUserRequest = new UserDialogRequest();
            // Commands must exist before the view binds to them, and the subscriptions must be in
            // place before a ViewExchangeEvent is published, or the window would open with an
            // empty list and no exchange.
            ConfigureCommands();
            SubscribeEvents();
        }

        /// <summary>
        /// Only Close sets this, and only to true. Raising the change lets the bound dialog close
        /// once events are unsubscribed.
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
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Контроллер для закрытия окна.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Контроллер для вывода сообщения об ошибке.
        /// </summary>
        public UserDialogRequest ErrorRequest { get; private set; }

        /// <summary>
        /// Контроллер подтверждения от пользователя.
        /// </summary>
        public UserDialogRequest ConfirmUserRequest { get; private set; }

        /// <summary>
        /// Контроллер для вывода информационного сообщении.
        /// </summary>
        public UserDialogRequest InformationRequest { get; private set; }

        /// <summary>
        /// Контроллер для вывода диалогового окна с результатами проверки.
        /// </summary>
        public MessageDialog CheckDialog { get; private set; }

        /// <summary>
        /// Исправляемые документы.
        /// </summary>
        public IEnumerable<IDocument> Documents
        {
            get
            {
                // Lazily walks the live list on every enumeration, so each Count() or Any()
                // reflects removals made by the remove command without building a copy.
                foreach (var document in _documents)
                {
                    yield return document;
                }
            }
        }

        /// <summary>
        /// Действителен ли документооборот.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            private set
            {
                // Set only by the post-action of the package check activity; a null activity
                // result becomes false.
                _isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// Идет ли загрузка документа.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                // Held true only while HandleOpenDocument looks up the form and publishes the view
                // event; the finally block resets it, also on the early return and on exceptions.
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for any navigation request to this
            // view instead of creating a new one.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool KeepAlive
        {
            get
            {
                // False lets Prism remove the view and this view model from the region once it is
                // deactivated.
                return false;
            }
        }

        public bool HasNotOpeningDocuments
        {
            get
            {
                // True when at least one document is of type FPR_PF or FPR_PRIBEVIO, the types
                // CanOpenDocument refuses. It is raised after a new exchange arrives so the view
                // can flag such rows.
                return Documents != null && Documents.Any(d => !CanOpenDocument(d));
            }
        }
        
        private void ConfigureCommands()
        {
            // Open, remove and export take the selected document as parameter. Export is enabled
            // only when IsDirty is false, removal only when it is true, and send and check need a
            // non-empty list.
            _commands["CloseCommand"] = new DelegateCommand(HandleCloseCommand);
            _commands["OpenDocumentCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<IDocument>(HandleOpenDocument, CanOpenDocument));
            _commands["RemoveDocumentCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<IDocument>(HandleRemoveDocument, CanRemoveDocument));
            _commands["ExportDocumentCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<IDocument>(HandleExportDocument, CanExportDocument));
            _commands["SendCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSendExchange, CanSendExchange));
            _commands["CheckCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCheckExChange, CanCheckExchange));
        }

        /// <summary>
        /// Выполняет выгрузку документа из БД в файл.
        /// </summary>
        protected void HandleExportDocument(IDocument doc)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = Text.ExportSaveDialogTitle;
            try
            {
                // The document is reloaded with its content inside a Required scope so the stream
                // is available after the scope ends; the reloaded instance replaces the parameter
                // for the rest of the method.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    IInclude<IDocument> documentInclude = _dalFacade.Includes.DocuemntIncludesSet.LoadContent;
                    doc = _dalFacade.Repositories.DocumentRepository.Reload(doc, documentInclude);
                }

                // A document stored without content cannot be exported, and the user gets an error
                // instead of a save dialog.
                if(doc.Content != null)
                { 
                    // The dialog proposes the stored file name; cancelling it does nothing and
                    // shows no message.
                    saveFileDialog.FileName = doc.FileName;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string file = saveFileDialog.FileName;
                        // The stream is rewound before copying so the whole content is written,
                        // and rewound again afterwards so later readers of the same stream start
                        // at the beginning.
                        doc.Content.Position = 0;
                        using (var fileContent = System.IO.File.Create(file, (int)doc.Content.Length))
                        {
                            doc.Content.StreamCopyTo(fileContent);
                        }
                        doc.Content.Position = 0;
                        InformationRequest.Raise(Text.ExportSuccess);
                    }
                }
                else
                {
                    ErrorRequest.Raise(Text.NoFileContent);
                }
            }
            catch(Exception ex)
            {
                // Any failure, from reloading through writing the file, is reported with the
                // export-abort text followed by the exception message.
                ErrorRequest.Raise(string.Format("{0} : {1}", Text.ExportAbort, ex.Message));
            }
        }

        protected bool CanExportDocument(IDocument doc)
        {
            // Export is allowed only once the exchange has left the Created status, or when no
            // exchange is loaded yet.
            return !IsDirty;
        }

        private void HandleCloseCommand()
        {
            // In observation mode nothing can have been changed through this window, so closing
            // skips Save.
            if (_viewMode != ViewMode.Observation)
            {
                Save();
            }
            Close();
        }

        /// <summary>
        /// Выполняет открытие документа на просмотр или исправление. Открытие на просмотр для неизвестных документов.
        /// </summary>
        protected void HandleOpenDocument(IDocument doc)
        {
            // Pending removals are written first, so the document view opened next works against
            // the stored state of the exchange.
            Save();
            IsBusy = true;
            try
            {
                // The form is chosen by both document type and version. Two documents of the same
                // type but different versions can therefore open different forms.
                IPfrFormInfo formInfo = _formRepository.GetAll().FirstOrDefault(e => e.DocumentType == doc.DocumentType && e.Version == doc.Version);
                if (formInfo == null)
                {
                    // Without a matching form nothing is opened; this return also skips setting
                    // the changed flag at the end.
                    ErrorRequest.Raise(Text.FormForDocumentNotFound);
                    return;
                }
                else
                {
                    var host = _hostFactory.CreateHost();
                    DialogRequest.Raise(host);
                    _regionManager.RequestNavigate(host.RegionName, ViewNames.PfrDocumentView);
                    // FPR_PF and FPR_PRIBEVIO documents are always shown in observation mode,
                    // whatever mode this window is in.
                    if(doc.DocumentType == PFRDocumentType.FPR_PF || doc.DocumentType == PFRDocumentType.FPR_PRIBEVIO)
                    {
                        _eventAggregator.GetEvent<ViewDocumentInExchangeEvent>().Publish(new ViewExchangeEventArgs(ViewMode.Observation, _documentExchange, doc, _connection, formInfo));
                    }
                    else
                    {
                        _eventAggregator.GetEvent<ViewDocumentInExchangeEvent>().Publish(new ViewExchangeEventArgs(_viewMode, _documentExchange, doc, _connection, formInfo));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorRequest.Raise(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
            // Reached after a successful open and after a caught exception, so the next Save
            // writes the exchange again in both cases.
            _exchangeChanged = true;
        }

        private bool CanOpenDocument(IDocument doc)
        {
            // Disables opening for FPR_PF and FPR_PRIBEVIO documents.
            return doc.DocumentType != PFRDocumentType.FPR_PF && doc.DocumentType != PFRDocumentType.FPR_PRIBEVIO;
        }

        /// <summary>
        /// Удаляет документ из документооборота.
        /// </summary>
        protected void HandleRemoveDocument(IDocument doc)
        {
            // The last document cannot be removed here. A list left empty by this command would
            // make Save delete the whole exchange.
            if (Documents.Count() == 1)
            {
                InformationRequest.Raise(Text.Info_CanNotRemoveLastDocFromPackage);
            }
            else
            {
                // The removal runs only from the OK command of the confirmation dialog, and it
                // changes only the local list. The exchange in the database keeps the document
                // until Save writes it.
                ConfirmUserRequest.Raise(doc, CommandInfo.GetInfo<IDocument>("utility:OKCommand", x =>
                {
                    _documents.Remove(doc);
                    _exchangeChanged = true;
                    RaisePropertyChanged(() => Documents);
                }));
            }
        }

        private bool CanRemoveDocument(IDocument doc)
        {
            // Removal is allowed only while the exchange is loaded and still in the Created
            // status.
            return IsDirty;
        }

        /// <summary>
        /// Выполняет проверку документооборота.
        /// </summary>
        protected void HandleCheckExChange()
        {
            // True if any of the four check settings is on, either XML check or either POPD check.
            // This value picks between checking documents one by one and running the package check
            // activity.
            var checkSettings = _settingsService.GetSetting<bool>("pfr:CheckXml") || _settingsService.GetSetting<bool>("pfr:CheckXmlPfr")
                     || _settingsService.GetSetting<bool>("pfr:UseCheckPOPD") || _settingsService.GetSetting<bool>("pfr:UseOnlineCheckPOPD");
            var documents = Documents;
            // If a document needs the POPD check while both the local and the online POPD settings
            // are off, no check runs at all. The user sees the disabled-POPD dialog instead.
            if (documents.Any(d => d.DocumentType.CanCheckPOPD()) &&
                !(_settingsService.GetSetting<bool>("pfr:UseCheckPOPD") || _settingsService.GetSetting<bool>("pfr:UseOnlineCheckPOPD")))
            {
                DisabledPOPDErrorDialog.Raise();
                return;
            }
            if(checkSettings)
            {
                // With several documents, only FLK_PRIBEVIO documents are checked, each against the
                // rest of the package. Every non-null result opens its own result window.
                if(documents.Count() > 1)
                {
                    // Documents of other types are skipped. A throw here stops the loop, but
                    // CheckDocument already catches its own exceptions and returns null instead.
                    foreach(var document in documents)
                    {
                        if(document.DocumentType == PFRDocumentType.FLK_PRIBEVIO)
                        {
                            try
                            {
                                IPFRCheckable checkResult = CheckDocument(document);
                                if(checkResult.IsNotNull())
                                {
                                    var host = _hostFactory.CreateHost();
                                    DialogRequest.Raise(host);
                                    _regionManager.RequestNavigate(host.RegionName, ViewNames.PfrCheckView);
                                    _eventAggregator.GetEvent<ShowCheckResultEvent>().Publish(new ShowCheckResultEvent { Result = checkResult });
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorRequest.Raise(ex.Message);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    try
                    {
                        IPFRCheckable result = null;
                        // A single document is reloaded inside a read-only scope before checking,
                        // and its content is rewound afterwards so later readers start at the
                        // beginning.
                        using (_uowService.GetReadonlyScope())
                        {
                            IDocument document = documents.FirstOrDefault();
                            document = _dalFacade.Repositories.DocumentRepository.Reload(document);
                            result = CheckDocument(document);
                            document.Content.Position = 0;
                        }
                        // A null result means the check failed and was already reported by
                        // CheckDocument, so no result window is opened.
                        if(result.IsNotNull())
                        {
                            var host = _hostFactory.CreateHost();
                            DialogRequest.Raise(host);
                            _regionManager.RequestNavigate(host.RegionName, ViewNames.PfrCheckView);
                            _eventAggregator.GetEvent<ShowCheckResultEvent>().Publish(new ShowCheckResultEvent { Result = result });
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorRequest.Raise(ex.Message);
                    }
                }
            }
            else
            {
                // Without any check setting, every document is reloaded and parsed into
                // DocumentInfos, and the package check activity runs over all of them. Progress is
                // shown in a progress view inside a new host.
                DocumentInfos = new List<IDocumentInfo>();
                foreach (var document in documents)
                {
                    DocumentInfos.Add(CreateInfo(document));
                }
                if (DocumentInfos.Any())
                {
                    var postDict = new Dictionary<LANBEREL.Repository.Activities.IActivity, Action>();
                    // UserConfirm is passed so the activity can ask the user questions while it
                    // runs; the post-action copies its validity result into IsValid.
                    var checkActivity = _pfrActivities.GetCheckDocumentsAsPackageActivity(DocumentInfos, UserConfirm);
                    postDict.Add(checkActivity, () => IsValid = checkActivity.IsDocumentValid ?? false);
                    var host = _hostFactory.CreateHost();
                    DialogRequest.Raise(host);
                    _regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);
                    _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg(Text.ValidateExchangeTitle, Text.ValidateExchangeSuccess, postDict));
                }
            }
        }

        private IPFRCheckable CheckDocument(IDocument _document)
        {
            try
            {
                var result = default(IPFRCheckable);
                // The other documents of the list, matched by Identifier, are passed as includes.
                // For a package of A, B and C, checking A passes B and C; a package of one is
                // checked alone.
                var documentsSet = Documents.Where(e => e.Identifier != _document.Identifier);
                if (documentsSet.Count() == 0) 
                {
                    result = _documentCheckService.Check(_document);
                }
                else 
                {
                    result = _documentCheckService.CheckWithIncludes(_document, documentsSet);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Errors are logged with the full exception message at high priority and shown to
                // the user. Returning null makes callers skip the result window.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                ErrorRequest.Raise(ex.Message);
                return null;
            }
        }

        private bool CanCheckExchange()
        {
            // The check is enabled as soon as the list holds at least one document.
            return Documents.Count() != 0;
        }

        /// <summary>
        /// Выполняет отправку документооборота.
        /// </summary>
        protected void HandleSendExchange()
        {
            // Changes are saved first so the send activity works with the stored exchange.
            Save();
            IExpressSendActivity sendActivity = _pfrActivities.GetExpressSendActivity(_documentExchange, _connection);
            var postDict = new Dictionary<LANBEREL.Repository.Activities.IActivity, Action>();
            postDict.Add(sendActivity, () =>
            {
                // After a successful send, the tree counters for the connection's company are
                // recalculated. Close is then queued on the UI dispatcher, so CanCloseDialog
                // changes on the UI thread.
                UpdateTree();
                ThreadExtensions.Invoke(UIThreadDispatcher.Instance, new Action(Close), DispatcherPriority.Normal);
            });
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Отправка документов", "Документы успешно отправлены", postDict));
        }

        private bool CanSendExchange()
        {
            // Sending is disabled in observation mode and for an empty list.
            return _viewMode != ViewMode.Observation && Documents.Count() != 0;
        }

        private void ViewExchangeHandler(ViewExchangeEventArgs arg)
        {
            _documentExchange = arg.Exchange;
            _connection = arg.Connection;
            _viewMode = arg.ViewMode;
            // The connection is kept for opening documents, sending and updating the tree
            // counters. RefreshExchange later replaces the exchange and mode but keeps this
            // connection.
            RefreshDocuments();
            RaisePropertyChanged(() => HasNotOpeningDocuments);
        }
        
        protected void SubscribeEvents()
        {
            // Both subscriptions last until Close calls UnsubscribeEvents.
            _eventAggregator.GetEvent<ViewExchangeEvent>().Subscribe(ViewExchangeHandler);
            _eventAggregator.GetEvent<DocumentExchangeChangedEvent>().Subscribe(RefreshExchange);
        }

        protected void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<ViewExchangeEvent>().Unsubscribe(ViewExchangeHandler);
            _eventAggregator.GetEvent<DocumentExchangeChangedEvent>().Unsubscribe(RefreshExchange);
        }

        private void UpdateTree()
        {
            // Requires a connection received through ViewExchangeEvent; its company identifies
            // which tree counters to recalculate.
            _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection.Company);
        }

        private void RefreshExchange(DocumentExchangeChangedEvent arg)
        {
            _documentExchange = arg.Exchange;
            _viewMode = arg.ViewMode;
            RefreshDocuments();
            // The list has just been reloaded from the exchange, so nothing is pending and the
            // next Save writes nothing.
            _exchangeChanged = false;
        }

        private void RefreshDocuments()
        {
            // The action is built by the error handler service from the window-closing lambda and
            // the loading lambda, and it is invoked at once.
            var handler = _errorsHandlerService.CreateAction(this, "OpenExchange", "Открытие документооборота", "Не удалось открыть документооборот",
                () =>
                {
                    Close();
                },
                () => _documents = _documentExchange.Transactions.First().DocumentsWithoutAttachments.ToList());
            handler();
        }

        public IConnection ConnectionForCompany(LANBEREL.Infrastructure.DAL.Entities.ICompany company)
        {
            // The Suppress scope runs the query outside any ambient transaction. The result is the
            // first connection stored for the company's identifier, or null if there is none.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                return _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam {CompanyIdentifier = company.Identifier}).FirstOrDefault();
            }
        }

        private IDocumentInfo CreateInfo(IDocument document)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                // Both content and signatures are loaded in one reload, because the document info
                // is built from the reloaded instance.
                IInclude<IDocument> include = _dalFacade.Includes.DocuemntIncludesSet.LoadContent.With(_dalFacade.Includes.DocuemntIncludesSet.LoadSignatures);
                document = _dalFacade.Repositories.DocumentRepository.Reload(document, include);
                // The stream is rewound so parsing reads the file from its start.
                document.Content.Position = 0x0;
                IPFRDocParsingData parsed = _documentParsingService.Parse(document.Content, document.FileName);
                // The parsed type, zero-calculation flag, year, registration number, correction
                // data and period code go into the document info used by the package check.
                return _documentInfoFactory.CreateDocumentInfo(document, parsed.Type, parsed.RsvZeroCalculated, parsed.Year, parsed.RegNumber, parsed.Correction, parsed.CorrectionNumber, parsed.PeriodCode);
            }
        }

        /// <summary>
        /// Получает подтверждение пользователя.
        /// </summary>
        /// <returns>Ответ пользователя.</returns>
        private UserDialogResult UserConfirm(string message)
        {
            // Defaults to rejection, and the flag stays false until one of the two dialog commands
            // runs.
            var answer = UserDialogResult.UserReject;
            var isUserAnswered = false;
            // The dialog is raised through the UI dispatcher, and the calling thread is held in
            // the polling loop below until the user answers.
            UIThreadDispatcher.Instance.Invoke(_errorsHandlerService.CreateAction(this, "UserConfirm", "Thread Invoke", () =>
            {
                ConfirmUserRequest.Raise(message, CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    answer = UserDialogResult.UserConfirm;
                    isUserAnswered = true;
                }),
                CommandInfo.GetInfo("utility:CancelCommand", () =>
                {
                    answer = UserDialogResult.UserReject;
                    isUserAnswered = true;
                })
                );
            }));
            while (!isUserAnswered)
            {
                // Checks every 50 ms whether either command has set the flag.
                System.Threading.Thread.Sleep(50);
            }
            return answer;
        }

        private void Save()
        {
            // Nothing is written unless a document was removed or opened. The flag is left set
            // afterwards, so every later Save writes again until RefreshExchange clears it.
            if (_exchangeChanged)
            {
                using(var unitOfWorkScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    if(Documents.Count() == 0)
                    {
                        // An exchange whose list is empty is deleted from the database instead of
                        // being saved.
                        _dalFacade.Repositories.ExchangeRepository.Delete(_documentExchange);
                    }
                    else
                    {
                        var transaction = _documentExchange.Transactions.First();
                        // The transaction's documents become the current list plus its
                        // attachments. Union drops items that appear in both sequences.
                        transaction.Documents = Documents.Union(transaction.Attachments).ToList();
                        _dalFacade.Repositories.ExchangeRepository.Save(_documentExchange);
                    }
                    // Without the commit, the scope's changes would not be kept.
                    unitOfWorkScope.Commit();
                }
                // Published with a null payload after the commit, so subscribers learn of a change
                // without being told which document changed.
                _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(null);
            }
        }

        private void Close()
        {
            // Unsubscribing first keeps a closing window from reacting to later exchange events.
            UnsubscribeEvents();
            CanCloseDialog = true;
        }

        /// <summary>
        /// Были ли какие-либо изменения в документообороте.
        /// </summary>
        private bool IsDirty
        {
            get
            {
                // True only when an exchange is loaded and its status is still Created. Removal
                // needs this to be true, while export needs it to be false.
                return _documentExchange != null && _documentExchange.Status == DocumentExchangeStatus.Created;
            }
        }
    }
}
