/*
 * Shows one reporting document in a form view, either as a new blank document or as a stored one
 * opened for editing or viewing. Work begins when a TalrefenOpenDocumentEvent arrives. A
 * long-running background task then creates or reloads the document, builds the parameter catalog
 * and document updater, and waits for the form renderer to finish loading before it unfreezes the
 * UI on the dispatcher. Save, export, print, XML view and attachments all get their bytes from
 * GetActualData, which merges the renderer's content with the current attachment list. Setting
 * CanCloseDialog to true is the single path to teardown: it unsubscribes the event and disposes
 * the renderer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Builders;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Talrefen.FormInfrastructure;
using LANBEREL.Talrefen.FormInfrastructure.Forms;
using LANBEREL.Talrefen.LogicLayer;
using LANBEREL.Talrefen.LogicLayer.Activities;
using LANBEREL.Talrefen.LogicLayer.Enums;
using LANBEREL.Talrefen.LogicLayer.ReportingStatistic;
using LANBEREL.Talrefen.LogicLayer.WorkWithDocuments;
using LANBEREL.Talrefen.Module.Factories;
using LANBEREL.Talrefen.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Talrefen.Module.Views
{
    /// <summary>
    /// Вью-модель для представления документа РПН
    /// </summary>
    internal class TalrefenDocumentViewModel : UIFreezeIndicatorViewModel, ITalrefenDocumentViewModel
    {
        #region Поля
        /// <summary>
        /// Команды представления
        /// </summary>
        protected readonly ICommandCollection _commands = new CommandCollection();

        /// <summary>
        /// Команды представления
        /// </summary>
        public ICommandCollection Commands { get { return _commands; } }

        // -> контейнер для зависимостей
        /// <summary>
        /// Шина событий
        /// </summary>
        protected IEventAggregator _eventAggregator;
        /// <summary>
        /// Сервис обработки ошибок
        /// </summary>
        protected IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Фабрика каталогов параметров от документа
        /// </summary>
        protected IDocumentParamsCatalogFactory _paramsCatalogFactory;
        /// <summary>
        /// Фабрика информахии о документе
        /// </summary>
        protected IDocumentInfoFactory _documentInfoFactory;

        /// <summary>
        /// Фабрика рендереров визуальных форм РПН
        /// </summary>
        private readonly IFormRendererFactory<ITalrefenFormInfo> _formRendererFactory;
        /// <summary>
        /// Рендер визуальной формы документа
        /// </summary>
        private IFormRenderer _formRenderer;

        /// <summary>
        /// Фасад доступа к DAL
        /// </summary>
        protected ITalrefenDalFacade _dalFacade;
        /// <summary>
        /// Сервис unit of work
        /// </summary>
        protected ITalrefenUoWService _uowService;
        /// <summary>
        /// Репозиторий визуальных форм документа
        /// </summary>
        protected ITalrefenFormInfoRepository _formRep;

        /// <summary>
        /// Фабрика контейнеров для контента
        /// </summary>
        protected IHostContentFactory _hostFactory;
        /// <summary>
        /// Менеджер регионов
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// Набор активностей
        /// </summary>
        protected ITalrefenActivitiesSet _activities;

        /// <summary>
        /// Репозиторий для работы счётчиками мероприятий
        /// </summary>
        protected ITalrefenReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Сервис работы с pdf
        /// </summary>
        protected IPdfService _pdfService;

        /// <summary>
        /// Сервис работы с целевым окружением
        /// </summary>
        private IWindowsIdentifyService _windowsIdentifyService;

        /// <summary>
        /// Логгер
        /// </summary>
        private ILoggerFacade _logger;

        /// <summary>
        /// Соединение для данной формы
        /// </summary>
        protected IConnection _connection;
        /// <summary>
        /// Загруженный документ
        /// </summary>
        protected IDocument _document;
        /// <summary>
        /// Флаг возможности закрыть форму
        /// </summary>
        protected bool _canClose;
        /// <summary>
        /// Сохранен документ или нет
        /// </summary>
        private bool _isSaved;
        /// <summary>
        /// Режим отображения документа
        /// </summary>
        protected ViewMode _viewMode;
        /// <summary>
        /// Информация о форме
        /// </summary>
        protected ITalrefenFormInfo _formInfo;
        /// <summary>
        /// Каталог параметров для рендеринга
        /// </summary>
        protected IParamsCatalog<object> _paramsCatalog;
        /// <summary>
        /// Выбранный год документа
        /// </summary>
        private int _selectedYear;
        /// <summary>
        /// Выбранный период документа
        /// </summary>
        private PeriodType _selectedPeriod;

        /// <summary>
        /// Ключ формы
        /// </summary>
        protected ICompoundKey<string> _key;

        /// <summary>
        /// Вложения к документу
        /// </summary>
        private ICollection<IAttachment> _attachments;

        /// <summary>
        /// Фабрика обновления документа
        /// </summary>
        private IMainDocumentUpdaterFactory _documentUpdaterFactory;
        /// <summary>
        /// Обновитель документа
        /// </summary>
        private IDocumentUpdater _docUpdater;

        /// <summary>
        /// Сервис для экспорта форм
        /// </summary>
        protected readonly ITalrefenDocumentExporter _documentExporter;
        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="eventAggregator">Шина событий</param>
        /// <param name="errorsHandlerService">Сервис обработчик ошибок</param>
        /// <param name="freezer">Индикатор заморозки</param>
        /// <param name="paramsCatalogFactory">Фабрика каталогов параметров</param>
        /// <param name="documentInfoFactory">Фабрика информации о документе</param>
        /// <param name="fromRendererFactory">Фабрика визуальных форм РПН</param>
        /// <param name="dalFacade">Фасад работы с хранилищем документов</param>
        /// <param name="uowService">Unit of work репозитория</param>
        /// <param name="formRep">Репозиторий визуальных форм</param>
        /// <param name="hostFactory">Фабрика контейнеров контента</param>
        /// <param name="regionManager">Менеджер регионов</param>
        /// <param name="activities">Активности документа</param>
        /// <param name="reportingStatistic">Счётчики сдачи документов</param>
        /// <param name="dispatcherService">Сервис доступа к UI-потоку</param>
        /// <param name="windowsIdentifyService">Сервис идентификации компьютера</param>
        /// <param name="logger">Логгер</param>
        /// <param name="pdfService">Сервис для построения pdf</param>
        public TalrefenDocumentViewModel(IEventAggregator eventAggregator, IErrorsHandlerService errorsHandlerService, IUIFreezeIndicator freezer,
            IDocumentParamsCatalogFactory paramsCatalogFactory, IDocumentInfoFactory documentInfoFactory,
            IFormRendererFactory<ITalrefenFormInfo> fromRendererFactory,
            ITalrefenDalFacade dalFacade, ITalrefenUoWService uowService, ITalrefenFormInfoRepository formRep, IHostContentFactory hostFactory, IRegionManager regionManager,
            ITalrefenActivitiesSet activities, ITalrefenReportingStatisticRepository reportingStatistic, IDispatcherService dispatcherService,
            IWindowsIdentifyService windowsIdentifyService, ILoggerFacade logger, IPdfService pdfService, IMainDocumentUpdaterFactory documentUpdaterFactory,
            ITalrefenDocumentExporter documentExporter)
            : base(freezer, dispatcherService)
        {
            // Dependencies are only stored here. Nothing is loaded until OpenDocumentHandle runs,
            // so every document-related field stays null until then.
            _eventAggregator = eventAggregator;
            _errorsHandlerService = errorsHandlerService;

            _paramsCatalogFactory = paramsCatalogFactory;
            _documentInfoFactory = documentInfoFactory;

            this._formRendererFactory = fromRendererFactory;

            _dalFacade = dalFacade;
            _uowService = uowService;
            _formRep = formRep;

            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _activities = activities;
            _reportingStatistic = reportingStatistic;
            _windowsIdentifyService = windowsIdentifyService;
            _logger = logger;
            _pdfService = pdfService;
            // Starts as an empty list so that a new document, which never goes through
            // LoadDocument, still has an attachment collection for GetActualData and the
            // attachments dialog.
            _attachments = new List<IAttachment>();
            _documentUpdaterFactory = documentUpdaterFactory;
            _documentExporter = documentExporter;

            // The dialog requests are created before the event subscription below, so an open
            // event handled right away can already raise error dialogs and close requests.
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmCloseDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            // Comes last so the handler never sees the view model before all its dependencies are
            // assigned.
            SubscribeEvents();
        }

        #endregion

        #region реализация интерфейса IRegionMemberLifetime

        /// <summary>
        /// Returning false tells the Prism region that this view is not kept once it is
        /// deactivated, so each opened document gets a fresh view model.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        #region Реализация интерфейса INotifyCanCloseChanged

        /// <summary>
        /// Флаг закрытия диалогового окна
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canClose; }
            protected set
            {
                // The change is raised before cleanup, so listeners learn about the close before
                // the dialog requests and the renderer are released. Setting false only raises the
                // notification and cleans nothing.
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
                if (_canClose)
                {
                    // Cleanup is tied to the flag. Every error callback passed to the error
                    // handler, and the Cancel branch of the close confirmation, end up here.
                    CleanViewModel();
                }
            }
        }

        #endregion

        #region реализация интерфейса IDocumentViewModel

        /// <summary>
        /// Возвращает эелемент визуальной формы для отображения указанного документа
        /// </summary>
        public UIElement VisualReportForm { get; protected set; }

        /// <summary>
        /// Возвращает имя документа
        /// </summary>
        public string DocumentName
        {
            get
            {
                // Before a document is opened, or for a new document whose form info was missing,
                // the name is an empty string rather than null.
                if (_formInfo == null)
                {
                    return string.Empty;
                }
                return _formInfo.ReportingInfo.Label;
            }
        }

        /// <summary>
        /// Возвращает дату создания документа
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                // With no document loaded this returns default(DateTime), the minimum DateTime
                // value, instead of throwing.
                if (_document == null)
                {
                    return new DateTime();
                }
                return _document.CreationDate;
            }
        }

        /// <summary>
        /// Флаг отображения структуры формы
        /// </summary>
        public bool IsShowingStructure { get; private set; }

        #endregion

        #region Реализация интерфейса IViewModel

        /// <summary>
        /// Запрос на взаимодействие
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; protected set; }

        /// <summary>
        /// Запрос на взаимодействие - подтверждение закрытия
        /// </summary>
        public UserDialogRequest ConfirmCloseDialog { get; protected set; }

        /// <summary>
        /// Запрос на взаимодействие - информация
        /// </summary>
        public UserDialogRequest InfoDialog { get; protected set; }

        /// <summary>
        /// Запрос на взаимодействие - ошибка
        /// </summary>
        public UserDialogRequest ErrorDialog { get; protected set; }

        /// <summary>
        /// Закрывает представление документа
        /// </summary>
        private void Close()
        {
            // The header navigation event is published through the dispatcher because Close can be
            // reached from a save continuation that runs off the UI thread.
            _dispatcherService.ExecuteInUIThread(
                () => _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.MainPart, true)));
            // Sets the flag after publishing, so the main header part is already requested when
            // cleanup runs.
            CanCloseDialog = true;
        }

        /// <summary>
        /// Настраивает команды вью-модели
        /// </summary>
        private void ConfigureCommands()
        {
            // Both save commands share CanSave, so neither is available in View mode. They differ
            // only in whether Close runs after a successful save.
            _commands["SaveAndClose"] = new DelegateCommand(() => HandleSave(true), CanSave);
            _commands["Save"] = new DelegateCommand(() => HandleSave(false), CanSave);
            // Close asks for confirmation only when edits are possible and the renderer reports a
            // change. In View mode, or when the form is unchanged, it closes at once.
            _commands["Close"] = new DelegateCommand(() =>
            {
                if (_viewMode != ViewMode.View && _formRenderer.FormHasChanged)
                {
                    // OK saves and then closes through HandleSave(true). Cancel sets
                    // CanCloseDialog directly, which cleans up without saving and without
                    // publishing the header navigation event that Close sends.
                    ConfirmCloseDialog.Raise(
                       CommandInfo.GetInfo("utility:OKCommand",
                             () => HandleSave(true)
                          ),
                       CommandInfo.GetInfo("utility:CancelCommand",
                             () => CanCloseDialog = true
                          )
                    );
                }
                else { Close(); }
            });
            // Export is available in Create and Edit modes only, like saving.
            _commands["Export"] = new DelegateCommand(HandleExportToFile, CanHandleExportToFile);

            // Only Print and XmlView are wrapped in AutoCanExecuteCommandWrapper. The other
            // commands are plain DelegateCommand instances.
            _commands["Print"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandlePrint, CanPrint));
            // The XML view runs under RunWithFreeze, so the UI stays frozen while the current form
            // data is gathered and the XML view is set up.
            _commands["XmlView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => RunWithFreeze(OnXmlView), CanXmlView));
            _commands["AttachmentsList"] = new DelegateCommand(ShowAttachmentsHandler);

            // Commands are rebuilt each time a document is created or loaded. This notification
            // makes bindings pick up the new collection.
            RaisePropertyChanged(() => this.Commands);
        }

        /// <summary>
        /// Проверяет возможность сохранить документ в файл
        /// </summary>
        /// <returns>True - можно сохранить в файл. Иначе - false</returns>
        private bool CanHandleExportToFile()
        {
            // Any mode other than View allows export, so CreateNew and Edit both return true.
            return this._viewMode != ViewMode.View;
        }

        /// <summary>
        /// Сохраняет документ в файл
        /// </summary>
        private void HandleExportToFile()
        {
            // The stored file name is used when present. Only a null name falls back to the
            // renderer's document name, so an empty string is passed on as it is.
            var result = _documentExporter.Export(this.GetActualData(), this._document.FileName ?? this._formRenderer.GetDocumentName());
            if (result.IsSuccess)
            {
                InfoDialog.Raise("Файл сохранён");
            }
            else
            {
                ErrorDialog.Raise(result.ErrorDescription);
            }
        }

        /// <summary>
        /// Проверяет возможность печати
        /// </summary>
        /// <returns>True - можно печатать, иначе - false</returns>
        private bool CanPrint()
        {
            // Printing needs a form key, and the PDF service must report that it contains that
            // key. With a null key the service is never asked.
            return _key != null && _pdfService.Containts(this._key);
        }

        /// <summary>
        /// Печатает документ.
        /// </summary>
        private void HandlePrint()
        {
            // The error-handling wrapper is built and invoked immediately, so printing runs
            // synchronously on the thread that executed the command.
            this._errorsHandlerService.CreateAction(this, "OnPrint", "Печать документа", "Ошибка при печати документа",
                () => CanCloseDialog = true,
                () =>
                {
                    // The PDF is built from GetActualData, so unsaved edits in Create or Edit mode
                    // are included in the printout.
                    _pdfService.GetPdfAndOpen(this.GetActualData(), this._key, null, null, true, false);
                }
                )();
        }

        /// <summary>
        /// Проверяет возможность сохранения
        /// </summary>
        /// <returns>True - если можно сохранить, иначе - false</returns>
        private bool CanSave()
        {
            return _viewMode != ViewMode.View;
        }

        /// <summary>
        /// Обработчик сохранения документа
        /// </summary>
        private void HandleSave(bool isCloseAfterSave)
        {
            // The UI is frozen here and unfrozen through the dispatcher when the save task of
            // SaveDocument ends.
            _freezeIndeicator.Freeze();
            // The callback runs only after a successful save. It asks the tree to recount for the
            // document's company and, for a new document, publishes a company change with null.
            this.SaveDocument(() =>
            {
                _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection.Company);
                if (_viewMode == ViewMode.CreateNew)
                {
                    _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
                }
                if (isCloseAfterSave)
                {
                    Close();
                }
            });
        }

        /// <summary>
        /// Сохраняет документ
        /// </summary>
        /// <param name="afterSaveAction">Действие после сохранения</param>
        private void SaveDocument(Action afterSaveAction)
        {
            // The content is gathered before the background task starts, so the saved bytes
            // reflect the form as it was when the command ran, not edits made during the save.
            var clearData = this.GetActualData();
            var saved = false;

            // The renderer's document name replaces any earlier file name on every save.
            _document.FileName = _formRenderer.GetDocumentName();

            // The view model's own attachment list is handed to the document here. Changes made in
            // the attachments dialog reach the repository only through this assignment.
            _document.Attachments = _attachments;

            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "SaveDocument", "Сохранение документа",
                "Не удалось сохранить документ. Начало", () => CanCloseDialog = true, () =>
                {
                    // The scope is opened with the Suppress option and committed only after the
                    // repository save returns. If an exception comes before Commit, it is skipped.
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                    {
                        // The stream is truncated before writing, so a shorter new content cannot
                        // leave old trailing bytes behind.
                        _document.Content.SetLength(0);
                        _document.Content.WriteData(clearData);
                        // The stream is rewound so that later readers such as ReadAllBytes start
                        // from the beginning.
                        _document.Content.Position = 0;

                        _dalFacade.Repositories.DocumentRepository.Save(_document);
                        scope.Commit();
                    }

                    // _isSaved makes the counter count a new document once. For example, Save
                    // followed by Save and Close on a new document increments the counter only on
                    // the first call.
                    if (_viewMode == ViewMode.CreateNew && _isSaved == false)
                    {
                        _reportingStatistic.IncrementCounter(_connection.Company, CounterType.Dirty);
                    }

                    _isSaved = true;
                    // This local is set only after the whole body has run. If the body throws
                    // before this point, it stays false and the continuation below skips
                    // afterSaveAction.
                    saved = true;
                })).ContinueWith(t =>
                {
                    _dispatcherService.ExecuteInUIThread(() => _freezeIndeicator.UnFreeze());
                    // A cancelled or failed save skips afterSaveAction, so tree counters are not
                    // recalculated and the form is not closed.
                    if (t.IsCanceled || !saved)
                    {
                        return;
                    }
                    // afterSaveAction is wrapped in its own error handler and run on the UI
                    // thread, because it publishes events and may close the view.
                    _dispatcherService.ExecuteInUIThread(
                        _errorsHandlerService.CreateAction(this, "SaveDocument", "Сохранение документа",
                            "Не удалось сохранить документ. Продолжение", () => CanCloseDialog = true,
                            afterSaveAction));
                });
        }

        /// <summary>
        /// Проверяет возможность отображения формы в xml
        /// </summary>
        /// <returns>True - если можно отобразить, иначе - false</returns>
        private bool CanXmlView()
        {
            return true;
        }

        /// <summary>
        /// Производит отображение документа в XML представлении
        /// </summary>
        private void OnXmlView()
        {
            // Runs synchronously inside the command's freeze. Only the view setup at the end is
            // sent to the UI thread.
            this._errorsHandlerService.CreateAction(this, "OnXmlView", "Отображение документа в XML виде",
                "Не удалось отобразить документ в XML виде", () => CanCloseDialog = true,
                () =>
                {
                    var content = GetActualData();

                    // In Create and Edit modes the current form data is written into the document
                    // stream first, so the XML view shows unsaved edits. In View mode the stored
                    // content is shown as it is.
                    if (_viewMode != ViewMode.View)
                    {
                        this._document.Content.SetLength(0);
                        this._document.Content.WriteData(content);
                        this._document.Content.Position = 0;
                    }

                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        // A new host is created for each call and raised through DialogRequest,
                        // which gives the XML view its own region.
                        var hostContent = _hostFactory.CreateHost();
                        DialogRequest.Raise(hostContent);

                        // Navigation must come before GetViewModel, because the XML view's view
                        // model exists in the region only after navigation.
                        _regionManager.RequestNavigate(hostContent.RegionName, "LANBEREL.Talrefen.Module.Views.TalrefenXmlDocumentView");

                        // The XML view gets the raw bytes, the current mode, and RefreshVisualForm
                        // as a callback, so XML edited there can rebuild this view's form.
                        _regionManager.GetViewModel<ITalrefenXmlDocumentViewModel>(hostContent.RegionName)
                            .Configure(this._document.Content.ReadAllBytes(), _viewMode, RefreshVisualForm);
                    });
                })();
        }

        #endregion

        #region Подписка/отписка событий

        /// <summary>
        /// Подписывает обработчики событий
        /// </summary>
        private void SubscribeEvents()
        {
            // The event is subscribed for the whole life of the view model. It is removed only in
            // CleanViewModel, so until closing every TalrefenOpenDocumentEvent published reaches this
            // instance.
            _eventAggregator.GetEvent<TalrefenOpenDocumentEvent>().Subscribe(OpenDocumentHandle);
        }

        /// <summary>
        /// Отписывается от обработчиков событий
        /// </summary>
        private void UnSubscribeEvents()
        {
            // Called from CleanViewModel once the view model is closing.
            _eventAggregator.GetEvent<TalrefenOpenDocumentEvent>().Unsubscribe(OpenDocumentHandle);
        }
        #endregion

        #region Открытие и сохранение документов

        /// <summary>
        /// Обработчик открытия документа
        /// </summary>
        /// <param name="arg">Аргументы события</param>
        private void OpenDocumentHandle(TalrefenOpenDocumentEventArg arg)
        {
            // The UI stays frozen until the lambda below unfreezes it on the dispatcher after the
            // renderer has loaded.
            this._freezeIndeicator.Freeze();

            // LongRunning is used because the task blocks, first on renderer creation and then on
            // the polling loop below.
            Task.Factory.StartNew(
                this._errorsHandlerService.CreateAction(this, "HandleViewDocument", "Открытие документа",
                                     "Не удалось открыть документ", () => CanCloseDialog = true,
                                     () =>
                                     {
                                         // The event fields are copied before configuration
                                         // because ConfigurateViewModel and CreateRenderer read
                                         // them to choose between creating and loading.
                                         _document = arg.Document;
                                         _viewMode = arg.Mode;
                                         _connection = arg.Connection;
                                         _formInfo = arg.SelectedFormInfo;
                                         _selectedPeriod = arg.SelectedPeriod;
                                         _selectedYear = arg.SelectedYear;

                                         // The order matters: configuration provides the document,
                                         // form info and parameter catalog that DisplayDocument
                                         // needs to build the renderer.
                                         this.ConfigurateViewModel();
                                         this.DisplayDocument();
                                         // The renderer task can finish before the form has loaded
                                         // its content, so this loop polls every 50 ms until the
                                         // renderer reports the load as complete.
                                         while (!this._formRenderer.IsLoadComplete)
                                         {
                                             Thread.Sleep(50);
                                         }

                                         this._dispatcherService.ExecuteInUIThread(
                                             () =>
                                             {
                                                 _freezeIndeicator.UnFreeze();
                                                 // DocumentName and CreationDate depend on _formInfo
                                                 // and _document set above, so they are refreshed
                                                 // only once loading is over.
                                                 RaisePropertyChanged(() => DocumentName);
                                                 RaisePropertyChanged(() => CreationDate);
                                             });
                                     }
                                     ), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Конфигурирует вью-модель для данного документа
        /// </summary>
        private void ConfigurateViewModel()
        {
            _logger.Log("Инициализация вью-модели документа ФНС.", Category.Info, Priority.Low);

            // CreateNew needs form info from the event. Edit and View need report info stored on
            // the document. Any other mode throws and ends in the error handler.
            switch (_viewMode)
            {
                case ViewMode.CreateNew:
                    if (this._formInfo == null)
                    {
                        // On missing form info the user sees an error, and the view is closed on
                        // the UI thread. The method then returns before the catalog and updater
                        // are built.
                        _dispatcherService.ExecuteInUIThread(() =>
                        {
                            _freezeIndeicator.UnFreeze();
                            ErrorDialog.Raise("Просмотр документа не поддерживается...");
                            CanCloseDialog = true;
                        });
                        return;
                    }

                    CreateDocument();
                    break;
                case ViewMode.Edit:
                case ViewMode.View:
                    if (_document.ReportInfo == null)
                    {
                        _dispatcherService.ExecuteInUIThread(() =>
                        {
                            _freezeIndeicator.UnFreeze();
                            ErrorDialog.Raise("Просмотр документа не поддерживается...");
                            CanCloseDialog = true;
                        });
                        return;
                    }

                    // LoadDocument may replace both _document and _formInfo, so the code after the
                    // switch uses the reloaded objects.
                    LoadDocument();
                    break;
                default:
                    throw new Exception("Неизвестный режим открытия документа");
            }

            // The catalog is built after the document is created or loaded. It takes the
            // connection, the previous catalog and the current document.
            this.ConfigurateParamsCatalog();
            // The updater is bound to this document instance and is used later by GetActualData to
            // merge form content with attachments.
            this._docUpdater = this._documentUpdaterFactory.GetUpdater(this._document);

            // The verb follows the mode. For example, Edit on a document named a.xml logs
            // "Открытие документа a.xml", while CreateNew logs "Создание".
            _logger.Log(string.Format("{0} документа {1}", _viewMode == ViewMode.CreateNew ? "Создание" : "Открытие", _document.FileName),
                    Category.Info, Priority.Low);
        }

        /// <summary>
        /// Создает новый документ
        /// </summary>
        private void CreateDocument()
        {
            this._errorsHandlerService.CreateAction(this, "CreateDocument", "Создание нового документа",
                                     "Произошла ошибка при создании нового документа.", () => CanCloseDialog = true,
                                     () =>
                                     {
                                         // The new document is only built here, with its creation
                                         // time and connection. It is first persisted by
                                         // SaveDocument.
                                         _document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                                             .CreationDate(DateTime.Now)
                                             .ForConnection(_connection)
                                             .Done();

                                         // The report info combines the chosen form's label,
                                         // identifier and version with the year and period from
                                         // the open event. LoadDocument later matches on the same
                                         // identifier and version.
                                         _document.SetReportInfo(_formInfo.ReportingInfo.Label,
                                                                _selectedYear, _selectedPeriod, _formInfo.ReportingInfo.Identifier, _formInfo.Version);
                                         // A document created by the current user is marked as
                                         // viewed from the start and stamped with the current
                                         // user's login.
                                         _document.Viewed = true;
                                         _document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();

                                         // Commands are configured only after the document exists,
                                         // because their handlers and CanExecute checks read
                                         // _document and _viewMode.
                                         ConfigureCommands();
                                     })();
        }

        /// <summary>
        /// Загружает документ
        /// </summary>
        private void LoadDocument()
        {
            this._errorsHandlerService.CreateAction(this, "LoadDocument", "Загрузка документа",
                                 "Произошла ошибка при загрузке документа.", () => CanCloseDialog = true,
                                 () =>
                                 {
                                     // A fresh scope is opened for the reload. It is committed
                                     // only in the not-yet-viewed branch below, and otherwise
                                     // disposed without a commit.
                                     using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
                                     {
                                         // The document from the event is reloaded with its
                                         // content included, so the content length check and the
                                         // renderer work on stored data.
                                         _document = _dalFacade.Repositories.DocumentRepository
                                             .Reload(_document, _dalFacade.Includes.DocumentIncludes.IncludeContent);

                                         // The visual form is chosen by matching the document's
                                         // stored form code and version against each known form.
                                         // The first match wins.
                                         _formInfo =
                                             this._formRep.GetAll()
                                                 .FirstOrDefault(f => f.ReportingInfo.Identifier == _document.ReportInfo.FormCode && f.Version == _document.ReportInfo.Version);

                                         // The attachments are copied into a separate list, so
                                         // edits in the attachments dialog do not touch the
                                         // document's collection until SaveDocument assigns it
                                         // back.
                                         _attachments = _document.Attachments.ToList();

                                         // A missing form, or a form without a resource, stops
                                         // loading with an exception that the error handler
                                         // receives.
                                         if (_formInfo == null || _formInfo.FormResource == null)
                                         {
                                             throw new ApplicationException("Визуальная форма для выбранного документа не найдена.");
                                         }

                                         // An empty content stream is refused, since the Edit and
                                         // View renderers are built from these bytes.
                                         if (_document.Content.Length == 0)
                                         {
                                             throw new Exception("У документа отсутствует содержимое");
                                         }
                                         // The first opening of an unread document marks it as
                                         // viewed, announces this through the event aggregator,
                                         // and saves it within the same scope.
                                         if (!_document.Viewed)
                                         {
                                             _document.Viewed = true;
                                             _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(new DocumentViewStateChangedEvent
                                             {
                                                 DocumentIdentifier = _document.Identifier.ToString(),
                                                 IsViewed = true,
                                                 modulType = ModuleType.Talrefen
                                             });
                                             _dalFacade.Repositories.DocumentRepository.Save(_document);
                                             scope.Commit();
                                         }
                                     }

                                     // Commands are configured outside the scope, after the reload
                                     // and the viewed update have finished.
                                     ConfigureCommands();
                                 })();
        }

        /// <summary>
        /// Конфигурирует каталог параметров от документа
        /// </summary>
        private void ConfigurateParamsCatalog()
        {
            // The previous catalog is passed back to the factory, which receives the old catalog
            // together with the new document and connection.
            _paramsCatalog = _paramsCatalogFactory.CreateCatalog(this._connection, this._paramsCatalog, this._document);
        }

        /// <summary>
        /// Отображает визуальную формы документа
        /// </summary>
        private void DisplayDocument()
        {
            // Renderer creation is asynchronous. This method blocks the calling background thread
            // until the renderer exists, then installs it.
            var t = CreateRenderer();

            Task.WaitAll(t);
            SetRenderer(t.Result);
        }

        /// <summary>
        /// Создает визуальный рендер от имеющихся параметров
        /// </summary>
        /// <returns>Визуальный рендер отчетного документа от выбранного режима отображения</returns>
        private Task<IFormRenderer> CreateRenderer()
        {
            // A new document gets a form built from the parameter catalog alone. Edit and View
            // pass the stored bytes and the mode to the factory. Any other mode returns null.
            switch (_viewMode)
            {
                case ViewMode.CreateNew:
                    return this._formRendererFactory.CreateRenderer(this._formInfo, this._paramsCatalog);
                case ViewMode.Edit:
                    return this._formRendererFactory.CreateRenderer(this._formInfo, this._paramsCatalog, ViewMode.Edit,
                                                           _document.Content.ReadAllBytes());
                case ViewMode.View:
                    return this._formRendererFactory.CreateRenderer(this._formInfo, this._paramsCatalog, ViewMode.View,
                                                           _document.Content.ReadAllBytes());
                default:
                    return null;
            }
        }


        /// <summary>
        /// Устанавливает визуальный рендерер для вью-модели
        /// </summary>
        /// <param name="renderer">Рендерер</param>
        private void SetRenderer(IFormRenderer renderer)
        {
            _formRenderer = renderer;

            // Only renderers that implement IStructureNotification report structure toggling. For
            // the others, IsShowingStructure keeps its current value.
            var formWithStructure = _formRenderer as IStructureNotification;
            if (formWithStructure != null)
            {
                // The handler is attached to the renderer instance being installed, so each new
                // renderer from RefreshVisualForm gets its own subscription.
                formWithStructure.OnChangeStructureShowing += isShowing =>
                {
                    IsShowingStructure = isShowing;
                    RaisePropertyChanged(() => IsShowingStructure);
                };
            }

            // The visual element is created and assigned on the UI thread, because this method is
            // called from background tasks.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                VisualReportForm = _formRenderer.GetVisualForm();
                RaisePropertyChanged(() => VisualReportForm);
            });
        }

        /// <summary>
        /// Обновляет визуальную форму
        /// </summary>
        /// <param name="content">Новое содержимое</param>
        private void RefreshVisualForm(byte[] content)
        {
            // The freeze is lifted in the continuation below after the new renderer is installed.
            _freezeIndeicator.Freeze();
            var cancellationTokenSource = new CancellationTokenSource();
            // The function's fallback returns null, so a failed rebuild hands null to the
            // continuation instead of a renderer.
            Task.Factory.StartNew(this._errorsHandlerService.CreateFunction(this, "RefreshVisualForm",
                "Обновление визуальной формы",
                "Произошла ошибка при обновлении формы. Начало", () => null, () =>
                {
                    // The rebuilt form always uses Edit mode with the content that came back from
                    // the XML view, whatever mode the document was opened in.
                    var t = _formRendererFactory.CreateRenderer(_formInfo, _paramsCatalog, ViewMode.Edit, content);
                    // Blocks this worker task until the renderer factory has finished, then
                    // returns its result to the continuation.
                    Task.WaitAll(t);
                    return t.Result;
                }), cancellationTokenSource.Token)
            .ContinueWith(t => this._errorsHandlerService.CreateAction(this, "RefreshVisualForm",
                "Обновление визуальной формы",
                "Произошла ошибка при обновлении формы. Продолжение", () => CanCloseDialog = true, () =>
                {
                    // On cancellation the freeze is not lifted here. A renderer that failed to
                    // build (null) leaves the old one in place.
                    if (t.IsCanceled)
                    {
                        return;
                    }
                    if (t.Result != null)
                        SetRenderer(t.Result);
                    _dispatcherService.ExecuteInUIThread(() => _freezeIndeicator.UnFreeze());
                })());
        }

        /// <summary>
        /// Очищает ресурсы вью-модели
        /// </summary>
        private void CleanViewModel()
        {
            // Stops receiving open events, so a closed view model no longer reacts to documents
            // opened elsewhere.
            UnSubscribeEvents();
            // The references to the visual form and to the dialog requests used by the view are
            // dropped. The commands collection is not rebuilt here.
            VisualReportForm = null;
            DialogRequest = null;
            ConfirmCloseDialog = null;

            // The renderer is disposed only if it implements IDisposable. In every case the
            // reference is cleared so later calls cannot reach the old form.
            if (_formRenderer != null)
            {
                if (_formRenderer is IDisposable)
                {
                    ((IDisposable)_formRenderer).Dispose();
                }
                _formRenderer = null;
            }
        }

        #endregion

        /// <summary>
        /// Возвращает актуальные данные для файла
        /// </summary>
        /// <returns>Актуальные данные для файла</returns>
        private byte[] GetActualData()
        {
            // In View mode, or before any visual form has been installed, the stored document
            // bytes are returned without asking the renderer.
            if (this._viewMode == ViewMode.View || this.VisualReportForm == null)
            {
                return this._document.Content.ReadAllBytes();
            }
            // The renderer's content is awaited synchronously on the calling thread. The
            // attachments are then merged in by the document updater, so the result holds both.
            var t = this._formRenderer.GetDocumentContent(true);
            Task.WaitAll(t);
            return this._docUpdater.UpdateDocument(t.Result, this._attachments);
        }

        /// <summary>
        /// Обработчик работы с вложениями
        /// </summary>
        private void ShowAttachmentsHandler()
        {
            // Runs synchronously on the thread that executed the command, and opens the
            // attachments list in its own dialog host.
            this._errorsHandlerService.CreateAction(this, "ShowAttachments", "Отображение вложений документа",
                "Не удалось отобразить вложения документа", () => CanCloseDialog = true,
                () =>
                {
                    var hostContent = _hostFactory.CreateHost();
                    DialogRequest.Raise(hostContent);

                    // As with the XML view, navigation to the region comes first, so the
                    // attachments view model exists before it is configured.
                    _regionManager.RequestNavigate(hostContent.RegionName, "LANBEREL.Talrefen.Module.Views.AttachmentsListView");

                    // The list is passed by reference along with the mode. The callback below
                    // receives the edited attachments.
                    _regionManager.GetViewModel<IAttachmentsListViewModel>(hostContent.RegionName)
                        .Configure(
                            this._attachments,
                            this._viewMode,
                            newAttachments =>
                            {
                                // The same list instance is refilled rather than replaced, so
                                // every holder of this list, including the document after a save,
                                // sees the new attachments.
                                this._attachments.Clear();
                                this._attachments.AddRange(newAttachments);
                                // The document stream is refreshed with content rebuilt from the
                                // new attachments, so the XML view and later reads include them
                                // before any save.
                                this._document.Content.WriteData(this.GetActualData());
                            });
                })();
        }
    }
}
