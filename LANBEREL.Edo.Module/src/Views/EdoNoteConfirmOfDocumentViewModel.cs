using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.FormInfrastructure.Formservice.Facade;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module.ViewModels;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Factories;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Resources.Edo;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Serialization;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Представление уведомления о принятии.
    /// </summary>
    public partial interface IEdoNoteConfirmOfDocumentViewModel : IWithCommandsViewModel, INotifyPropertyChanged,
        INotifyCanCloseChanged, INavigationAware
    {
        /// <summary>
        /// Диалог сообщений пользователю.
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Диалог сообщений об ошибках.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Диалоговый запрос.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Диалог с запросом подтверждения закрытия окна.
        /// </summary>
        UserDialogRequest ConfirmCloseDialog { get; }

        /// <summary>
        /// Диалог с запросом подтверждения печати/сохранения отображаемого документа.
        /// </summary>
        UserDialogRequest ConfirmSavePrintDialog { get; }

        /// <summary>
        /// Признак занятости представления.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Признак занятости визуального представления электронного документа.
        /// </summary>
        bool IsSignBusy { get; }

        /// <summary>
        /// Визуальное представление документа.
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        /// Информация о декларации.
        /// </summary>
        string DeclarationInfo { get; }

        /// <summary>
        /// Дата документа.
        /// </summary>
        string DateDoc { get; set; }

        /// <summary>
        /// Признак доступности отображения даты документа.
        /// </summary>
        bool CanShowDateDoc { get; }

        /// <summary>
        /// Признак того, что представление может закрываться.
        /// </summary>
        bool CanCloseDialog { get; }
        
        /// <summary>
        /// Признак того, что документ доступен на редактирование на форме.
        /// </summary>
        bool CanEdit { get; }

        /// <summary>
        /// Информация об ЭП.
        /// </summary>
        string Signature { get; }

        /// <summary>
        /// Имя файла ЭП.
        /// </summary>
        string SignatureFileName { get; set; }

        /// <summary>
        /// Идентификатор роли отправителя ЭП.
        /// </summary>
        SignerRole Signer { get; }

        /// <summary>
        /// Признак валидности ЭП.
        /// </summary>
        bool SignValid { get; }
    }

    /// <summary>
    /// Презентационная модель представления уведомления о принятии.
    /// </summary>
    public class EdoNoteConfirmOfDocumentViewModel : WithCommandsViewModel,
        IEdoNoteConfirmOfDocumentViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Used both as the export file name and as the second part of the print key, so changing
        /// it changes both at once.
        /// </summary>
        private const string noteConfirmOfDocumentKey = "NoteConfirmOfDocument";

        /// <summary>
        /// Агрегатор событий.
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Фасад сервисов получения данных для логики представления.
        /// </summary>
        private IVariableResources _variableResources;

        /// <summary>
        /// Сервис схем документов.
        /// </summary>
        private IFormSchemasFacade _schemasFacade;

        /// <summary>
        /// Фабрика рендереров форм печатных представлений документов.
        /// </summary>
        private readonly IEdoFormRendererFactory _formRendererFactory;

        /// <summary>
        /// Рендерер формы визуального представления документа.
        /// </summary>
        private IFormRenderer _formRenderer;

        /// <summary>
        /// Сервис обработки ошибок.
        /// </summary>
        private IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Сервис Unit Of Work.
        /// </summary>
        private IEdoUoWService _uowService;

        /// <summary>
        /// Фасад доступа к БД модуля EDO.
        /// </summary>
        private IEdoDalFacade _dalFacade;

        /// <summary>
        /// Сервис проверки подписи.
        /// </summary>
        private ISignatureCheckService _signatureCheckService;

        /// <summary>
        /// Режим отображения визуального представления.
        /// </summary>
        private ViewMode _viewMode;

        /// <summary>
        /// Признак того, что сервис занят действием.
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Признак того, что сервис по работе с ЭП занят действием.
        /// </summary>
        private bool _isSignBusy;

        /// <summary>
        /// Признак того, что представление может закрываться.
        /// </summary>
        private bool _canClose;

        /// <summary>
        /// Дата документа.
        /// </summary>
        private string _dateDoc;
      
        /// <summary>
        /// Информация о декларации.
        /// </summary>
        private string _declarationInfo;

        /// <summary>
        /// Признак валидности ЭП.
        /// </summary>
        private bool _signValid;

        /// <summary>
        /// Информация об ЭП.
        /// </summary>
        private string _signature;

        /// <summary>
        /// Имя файла ЭП.
        /// </summary>
        private string _signatureFileName;

        /// <summary>
        /// Идентификатор роли отправителя ЭП.
        /// </summary>
        private SignerRole _signer;

        /// <summary>
        /// Признак того, что документ доступен на редактирование на форме.
        /// </summary>
        protected bool _canEdit;

        /// <summary>
        /// Признак того, что дата документа отображается в интерфейсе.
        /// </summary>
        protected bool _canShowDateDoc;

        /// <summary>
        /// Отображаемый документ.
        /// </summary>
        private IDocument _document;

        /// <summary>
        /// Подключение.
        /// </summary>
        private IConnection _connection;

        /// <summary>
        /// Контрагент подключения.
        /// </summary>
        private IContractingParty _contractingParty;

        /// <summary>
        /// Наименование формы документа.
        /// </summary>
        private string _formName;

        /// <summary>
        /// Визуальное представление документа.
        /// </summary>
        private UIElement _visualReportForm;

        /// <summary>
        /// Каталог параметров рендереров визуальной формы документа.
        /// </summary>
        private IParamsCatalog<object> _visualFormParamsCatalog;

        /// <summary>
        /// Фабрика форм и представлений.
        /// </summary>
        private IHostContentFactory _hostFactory;

        /// <summary>
        /// Содержимое формы.
        /// </summary>
        private BaseCanCloseContent _host;

        /// <summary>
        /// Менеджер регионов.
        /// </summary>
        private IRegionManager _regionManager;

        /// <summary>
        /// Сервис печати.
        /// </summary>
        private IPrintFacade _printFacade;

        /// <summary>
        /// Фабрика заполнения визуального представления.
        /// </summary>
        private IDocumentParamsCatalogFactory _paramsFactory;

        /// <summary>
        /// Сервис обработки ошибок.
        /// </summary>
        protected IErrorsHandlerService _errorsDocumentHandlerService;

        /// <summary>
        /// Сервис криптографии для проверки сертификатов.
        /// </summary>
        protected ICryptoService _cryptoService;

        /// <summary>
        /// Логгер.
        /// </summary>
        private ILoggerFacade _logger;
        /// <summary>
        /// Assigned in the constructor but not read by any member of this class.
        /// </summary>
        private readonly IDocumentSummaryService _summaryService;

        /// <summary>
        /// Возвращает фактические данные для отображения (печати, экспорта).
        /// </summary>
        private byte[] ActualData
        {
            get
            {
                // In view mode the serialized notice is always returned, whether or not a form is
                // rendered. Outside view mode it is returned only while no visual form exists.
                // Once a form is shown in edit mode this yields null, and export reports that
                // there is no content.
                if ((_viewMode == ViewMode.View) || (VisualReportForm == null))
                    return noteConfirmBytes;
                return null;
            }
        }

        /// <summary>
        /// Возвращает или задает признак того, что объект является целью для навигации.
        /// </summary>
        /// <param name="navigationContext">Контекст.</param>
        /// <returns>true, если объект может быть целью навигации, иначе - false.</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a new instance for each navigation instead of
            // reusing this one.
            return false;
        }

        /// <summary>
        /// Действие во время покидания объекта представления.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Leaving the region drops the subscription, so a view that is no longer shown does
            // not react to later show-document events.
            UnsubscribeEvents();
        }

        /// <summary>
        /// Действие во время перехода по навигации.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Subscribing happens on arrival, not in the constructor. Events published before
            // navigation are therefore not received.
            SubscribeEvents();
        }

        /// <summary>
        /// Диалог сообщений пользователю.
        /// </summary>
        public UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// Диалог сообщений об ошибках.
        /// </summary>
        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// Диалоговый запрос.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Диалог с запросом подтверждения закрытия окна.
        /// </summary>
        public UserDialogRequest ConfirmCloseDialog { get; private set; }

        /// <summary>
        /// Диалог с запросом подтверждения печати/сохранения отображаемого документа.
        /// </summary>
        public UserDialogRequest ConfirmSavePrintDialog { get; private set; }

        /// <summary>
        /// Признак того, что сервис занят действием.
        /// </summary>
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
        /// Признак того, что сервис по работе с ЭП занят действием.
        /// </summary>
        public bool IsSignBusy
        {
            get { return _isSignBusy; }
            private set
            {
                _isSignBusy = value;
                RaisePropertyChanged(() => IsSignBusy);
            }
        }

        /// <summary>
        /// Визуальное представление документа.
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
        /// Информация о декларации.
        /// </summary>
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

        /// <summary>
        /// Дата документа.
        /// </summary>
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

        /// <summary>
        /// Признак доступности отображения даты документа.
        /// </summary>
        public bool CanShowDateDoc
        {
            get { return _canShowDateDoc; }
            protected set
            {
                _canShowDateDoc = value;
                RaisePropertyChanged(() => CanShowDateDoc);
            }
        }

        /// <summary>
        /// Признак того, что представление может закрываться.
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
        /// Признак того, что документ доступен на редактирование на форме.
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            private set
            {
                _canEdit = value;
                RaisePropertyChanged(() => CanEdit);
            }
        }

        /// <summary>
        /// Признак того, что форма была отредактирована.
        /// </summary>
        private bool FormChanged
        {
            get
            {
                // In view mode the renderer is never asked, so this is safe to read before a
                // renderer is set. In any other mode _formRenderer must already be assigned and
                // implement IControlState, or the cast or the null access throws.
                return _viewMode == ViewMode.View ? false : _formRenderer.FormHasChanged;
            }
            set
            {
                // Only one of the two branches runs for a given value. The renderer must implement
                // IControlState in both cases.
                if (!value)
                    _formRenderer.SetToNotChangedState();
                if (value)
                    _formRenderer.SetToChangedState();
            }
        }

        /// <summary>
        /// Информация об ЭП.
        /// </summary>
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

        /// <summary>
        /// Имя файла ЭП.
        /// </summary>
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

        /// <summary>
        /// Идентификатор роли отправителя ЭП.
        /// </summary>
        public SignerRole Signer
        {
            get
            {
                return _signer;
            }
            set
            {
                _signer = value;
                RaisePropertyChanged(() => Signer);
            }
        }

        /// <summary>
        /// Признак валидности ЭП.
        /// </summary>
        public bool SignValid
        {
            get
            {
                // In demo mode the flag is reported inverted: a stored true reads as false and a
                // stored false reads as true. The backing field always holds the real check
                // result.
                if (_variableResources.IsDemoMode)
                    return !_signValid;
                return _signValid;
            }
            set
            {
                _signValid = value;
                RaisePropertyChanged(() => SignValid);
            }
        }

        /// <summary>
        /// Инициализация команд.
        /// </summary>
        private void ConfigureCommands()
        {
            // Cancel is not tied to CanCloseView, so closing stays available even while IsBusy is
            // true.
            Commands["Cancel"] = new DelegateCommand(() => CloseModalView());
            // The wrapper lets CanExportDocument be re-evaluated automatically, so the button
            // follows IsBusy without an explicit requery.
            Commands["Export"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(OnExportDocument, CanExportDocument));
            Commands["RecheckSign"] = new DelegateCommand(HandleRecheckSign);
            Commands["ViewCert"] = new DelegateCommand(ViewCert);
            Commands["XmlView"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(OnXmlView, CanXmlView));
            // CanPrint is not wrapped like Export and XmlView, so its availability is only
            // re-evaluated when the command is asked to requery.
            Commands["Print"] = new DelegateCommand(HandlePrint, CanPrint);
        }

        /// <summary>
        /// Saves the serialized notice as XML. Any exception, including a failure to create the
        /// file, is reported through ErrorDialog rather than thrown.
        /// </summary>
        protected void OnExportDocument()
        {
            SaveFileDialog fileDialog = new SaveFileDialog { Title = Text.ExportSaveDialogTitle };
            try
            {
                byte[] bytes = ActualData;
                // Null here means no data is available for the current mode (see ActualData). It
                // is reported as an error before the dialog opens.
                if (bytes != null)
                {
                    // Suggests "NoteConfirmOfDocument.xml" as the default name; the user may
                    // change it.
                    fileDialog.FileName = string.Format("{0}.xml", noteConfirmOfDocumentKey);
                    if (fileDialog.ShowDialog() == true)
                    {
                        // For an empty array no file is written, yet success is still reported.
                        if (bytes.Length > 0)
                        {
                            // The byte length is passed as the buffer size, so a single buffer
                            // holds the whole content.
                            using (FileStream fileStream = File.Create(fileDialog.FileName, bytes.Length))
                            {
                                fileStream.WriteData(bytes);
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

        /// <summary>
        /// Проверка доступности команды экспорта документа в файл.
        /// </summary>
        /// <returns>True, если команда экспорта документа в файл доступна, иначе - false.</returns>
        private bool CanExportDocument()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Закрытие представления.
        /// </summary>
        private void CloseModalView()
        {
            // The close flag is set before the cleanup, so the view may close even if later steps
            // in the cleanup fail.
            CanCloseDialog = true;
            CleanViewModel();
        }

        /// <summary>
        /// Проверка доступности команды закрытия представления.
        /// </summary>
        /// <returns>True, если команда закрытия представления доступна, иначе - false.</returns>
        private bool CanCloseView()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Отобразить сертификат, использованный для создания ЭП.
        /// </summary>
        private void ViewCert()
        {
            // First throws if the document has no signature with content. This call is outside the
            // try block, so that exception reaches the command invoker.
            var sign = _document.DocumentSignatures.First(s => s.Content != null);
            X509Certificate2 certificate = null;
            try
            {
                // The certificate is expected to be filled in by reference even when verification
                // throws. A verification failure is logged at low priority and the certificate is
                // still shown if one was obtained.
                _cryptoService.VerifySign(_document.Content, sign.Content, ref certificate);
            }
            catch (Exception ex)
            {
                _logger.Log(string.Format("Ошибка проверки подписи {0}: {1}",
                    sign.CertificateThumbprint,
                    ex.Message),
                    Category.Exception, Priority.Low);
            }

            if (certificate != null)
                X509Certificate2UI.DisplayCertificate(certificate);
        }

        /// <summary>
        /// Обработчик перепроверки ЭП через БК.
        /// </summary>
        private void HandleRecheckSign()
        {
            // The flag is cleared in the continuation, which runs whether the action succeeds or
            // fails.
            IsSignBusy = true;

            Task.Factory
                .StartNew(_errorsHandlerService.CreateAction(this, "HandleRecheckSign", "Ошибка проверки подписи",
                    () =>
                    {
                        // This is the error path of the handled action. After a failed check the
                        // view is allowed to close.
                        CanCloseDialog = true;
                    },
                    () =>
                    {
                        // A document without signatures leaves SignValid and the database
                        // untouched.
                        if (_document.DocumentSignatures.Count() == 0)
                            return;

                        // Unlike ViewCert and SetSignature, this takes the first signature even if
                        // its content is null.
                        var sign = _document.DocumentSignatures.First();

                        // Зафиксируем состояние для последующего обновления документа
                        var oldCorrectState = sign.IsCorrect;
                        // The old values are captured before Check, because Check updates the same
                        // signature object in place.
                        var oldReason = sign.ReasonIncorrect;
                        _signatureCheckService.Check(sign, _document);
                        // A null check result is shown as an invalid signature.
                        SignValid = sign.IsCorrect ?? false;

                        // Обновлять документ если изменился признак корректности ЭП или причина некорректности ЭП
                        if (oldCorrectState == sign.IsCorrect && oldReason == sign.ReasonIncorrect)
                            return;

                        // The save runs only when the correctness flag or the reason has changed,
                        // so rechecking the same result causes no write.
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                        {
                            _dalFacade.Repositories.DocumentRepository.Save(_document);
                            scope.Commit();
                        }
                    }
                ))
                .ContinueWith(t =>
                {
                    // This continuation has no scheduler, so it may run on a pool thread. The
                    // notification relies on property-change raising being thread-tolerant.
                    IsSignBusy = false;
                });
        }

        /// <summary>
        /// Обработчик печати документа.
        /// </summary>
        private void HandlePrint()
        {
            try
            {
                // This key, the "EDO" module name plus the notice key, must match the one CanPrint
                // uses. Otherwise the button may be enabled while printing is refused.
                var documentIdentifier = new CompoundKey<string>("EDO", noteConfirmOfDocumentKey);

                if (!_printFacade.CanPrintPdf(documentIdentifier))
                {
                    InfoDialog.Raise("Печать невозможна");
                    return;
                }

                // If ActualData is null here, the outcome depends on GetTempStream. Any resulting
                // exception is shown through ErrorDialog.
                using (var pdfDataStream = StreamLocator.GetTempStream(ActualData))
                {
                    _printFacade.GetPdfAndOpen(pdfDataStream.ReadAllBytes(),
                            documentIdentifier, _visualFormParamsCatalog);
                }
            }
            catch (Exception ex)
            {
                // The error is marshalled to the UI thread, so the dialog is raised correctly even
                // if the failure surfaced on another thread.
                UIThreadDispatcher.Instance.Invoke(() =>
                {
                    ErrorDialog.Raise(ex.Message);
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Проверка доступности команды печати.
        /// </summary>
        /// <returns>True, если команда доступна, иначе - false.</returns>
        private bool CanPrint()
        {
            // Printing stays unavailable until a document has been loaded by a show-document
            // event.
            if (_document == null)
                return false;

            var documentIdentifier = new CompoundKey<string>("EDO", noteConfirmOfDocumentKey);

            if (!_printFacade.CanPrintPdf(documentIdentifier))
                return false;

            return true;
        }

        /// <summary>
        /// Подписка на события.
        /// </summary>
        private void SubscribeEvents()
        {
            // Отпишем события перед подпиской во-избежание повторной публикации события.
            UnsubscribeEvents();
            // Because the subscription is removed first, repeated navigation to this view never
            // accumulates duplicate handlers.
            _eventAggregator.GetEvent<EdoShowExchangeDocumentEvent>()
                .Subscribe(ShowExchangDocument);
        }

        /// <summary>
        /// Отписка от событий.
        /// </summary>
        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<EdoShowExchangeDocumentEvent>()
                .Unsubscribe(ShowExchangDocument);
        }

        /// <summary>
        /// Отображает выбранный документ.
        /// </summary>
        /// <param name="document">Документ.</param>
        private void ShowExchangDocument(IDocument document)
        {
            try
            {
                // Configuration has to finish first: DisplayDocument renders from
                // noteConfirmBytes, _formName and the params catalog set here.
                ConfigureViewModelByDocument(document);
                DisplayDocument();
            }
            catch (Exception ex)
            {
                // The failure is reported to the user. Cleanup unsubscribes, so the subscription
                // is restored to keep receiving later documents.
                CleanViewModel();
                SubscribeEvents();
                UIThreadDispatcher.Instance.Invoke(() =>
                {
                    ErrorDialog.Raise(ex.Message);
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Конфигурирование модели представления в зависимости от вида документа.
        /// </summary>
        /// <param name="document">Документ.</param>
        private void ConfigureViewModelByDocument(IDocument document)
        {
            // The mode is always View, so CanEdit is always false and FormChanged never touches
            // the renderer.
            _viewMode = ViewMode.View;
            _connection = document.Connection;
            // Both values must be set before LoadMainDocument, which reads them to build the
            // notice.
            _contractingParty = document.AssociateContractingParty;
            CanEdit = _viewMode != ViewMode.View;
            // The document is reloaded first, because SetSignature reads the signatures loaded
            // with it.
            LoadMainDocument(document);
            SetSignature();
            ConfigureViewModelCommon();
        }

        private byte[] noteConfirmBytes;

        /// <summary>
        /// Загружает печатную форму документа.
        /// </summary>
        private void LoadMainDocument(IDocument document)
        {

            // Signatures and content are loaded together inside one unit-of-work scope. Later
            // calls read them after the scope has ended.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                var signaturesInclude = _dalFacade.Includes.DocumentIncludesSet.LoadSignatures;
                var contentInclude = _dalFacade.Includes.DocumentIncludesSet.IncludeContent;

                _document = _dalFacade.Repositories.DocumentRepository.Reload(document,
                    signaturesInclude.With(contentInclude));
            }

            // The counterparty is the receiving party and the connection's company is the sender.
            // Name and creation date come from the passed document, not the reloaded one.
            NoteConfirmOfDocument noteConfirmOfDocument = new NoteConfirmOfDocument
            (
                new PartyEDO(
                        new Entity(_contractingParty.LegalInfo.OrganizationName, _contractingParty.LegalInfo.Kpp),
                        new Person
                        (
                                _contractingParty.LegalInfo.LastName,
                                _contractingParty.LegalInfo.FirstName,
                                _contractingParty.LegalInfo.MiddleName
                        ),
                        _contractingParty.AbonentIdentifier.ToString(),
                        _contractingParty.LegalInfo.Inn
                )
               ,
                document.Name,
                document.CreationDate.ToShortDateString(),
                document.CreationDate.ToLongTimeString(),
                new Sender
                (
                   new Entity(_connection.Company.CompanyFullName, _connection.Company.Codes.MainKpp),
                    new Person
                    (
                        _connection.Company.LastName,
                        _connection.Company.FirstName,
                        _connection.Company.MiddleName
                    ),
                    _connection.AbonentIdentifier.ToString(),
                    _connection.Company.InnString
                )
            );

            using (MemoryStream noteConfirmStream = new MemoryStream())
            {
                XmlSerializer noteConfirmSerializer = new XmlSerializer(typeof(NoteConfirmOfDocument));

                noteConfirmSerializer.Serialize(noteConfirmStream, noteConfirmOfDocument);

                // The stream is rewound before copying; after serialization the position is at the
                // end and Read would return nothing.
                noteConfirmStream.Position = 0;
                noteConfirmBytes = new byte[noteConfirmStream.Length];
                noteConfirmStream.Read(noteConfirmBytes, 0, noteConfirmBytes.Length);

                // The stream position is at the end after the copy. GetFormName receives the
                // stream as it stands, without a rewind.
                _formName = _schemasFacade.GetFormName(noteConfirmStream);
            }

            DeclarationInfo = "Уведомление о принятии";
            // The date shown comes from the reloaded _document, while the notice body uses the
            // caller's document.
            DateDoc = _document.CreationDate.ToShortDateString();
        }

        /// <summary>
        /// Устанавливает информацию о подписи, которой был подписан XML файл документа.
        /// </summary>
        private void SetSignature()
        {
            // When no signature exists, the previous values of Signature, Signer and SignValid are
            // kept.
            if (_document.DocumentSignatures.Count() > 0)
            {
                // First throws if every signature has null content. That exception reaches the
                // catch in ShowExchangDocument and aborts the display.
                var sign = _document.DocumentSignatures.First(s => s.Content != null);
                // InsertLineBreaks wraps the Base64 text every 76 characters for display.
                Signature = Convert.ToBase64String(sign.Content.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
                SignatureFileName = sign.Name;
                SignValid = sign.IsCorrect ?? false;

                // Any signature type other than ZENDATRA or PRIBEVIO is shown as SignerRole.None.
                switch (sign.Type)
                {
                    case SignatureType.ZENDATRA: Signer = SignerRole.ZENDATRA; break;
                    case SignatureType.PRIBEVIO: Signer = SignerRole.PRIBEVIO; break;
                    default: Signer = SignerRole.None; break;
                }
            }
        }

        /// <summary>
        /// Конфигурирование отображения модели представления в зависимости от вида документа.
        /// </summary>
        private void ConfigureViewModelCommon()
        {
            ConfigurateParamsCatalog();
            // Notifies the view that the whole command set changed, so bindings re-query every
            // command's availability.
            RaisePropertyChanged(() => Commands);

            // With this constant fixed to false, the date is always shown.
            const bool canShowForFixedDate = false;
            CanShowDateDoc = !canShowForFixedDate;
        }

        /// <summary>
        /// Конфигурирует автозаполняемые поля визуальной формы.
        /// </summary>
        private void ConfigurateParamsCatalog()
        {
            // The previous catalog is passed in, so the factory can reuse or update it. The
            // current UTC year is supplied as a parameter.
            _visualFormParamsCatalog = _paramsFactory
                .CreateCatalog(
                _connection,
                _contractingParty,
                _document,
                _document?.DocumentSignatures ?? new ISignature[0],
                _visualFormParamsCatalog, DateTime.UtcNow.Year);
        }

        /// <summary>
        /// Отображает документ.
        /// </summary>
        private void DisplayDocument()
        {
            IsBusy = true;

            var dispatcher = UIThreadDispatcher.Instance;
            Task.Factory
                .StartNew(_errorsHandlerService.CreateAction(this, "DisplayDocument", "Ошибка формирования визуальной формы",
                    () =>
                    {
                        // The error path allows closing. IsBusy stays true there, since it is
                        // reset only on success.
                        CanCloseDialog = true;
                    },
                    () =>
                    {
                        var formTask = CreateVisualForm();
                        // This blocks a pool thread until rendering finishes, so the renderer is
                        // set before IsBusy is cleared.
                        Task.WaitAll(formTask);
                        // Result is read after WaitAll. A faulted render throws here, and the
                        // action's error path handles it.
                        SetRenderer(formTask.Result);
                        // IsBusy is cleared on the UI thread, because CanExportDocument and the
                        // busy bindings depend on it.
                        dispatcher.Invoke(() =>
                        {
                            IsBusy = false;
                        }, System.Windows.Threading.DispatcherPriority.Normal);
                    }
                ));
        }
        /// <summary>
        /// Создает визуальное представление.
        /// </summary>
        /// <returns>Визуальное представление.</returns>
        private Task<IFormRenderer> CreateVisualForm()
        {
            // The serialized notice is passed as the form data; the trailing argument is always
            // null here.
            var renderer = _formRendererFactory.CreateRenderer(
                            _formName,
                            _visualFormParamsCatalog,
                            _viewMode,
                            noteConfirmBytes, null);

            return renderer;
        }

        /// <summary>
        /// Обработчик просмотра документа.
        /// </summary>
        private void OnXmlView()
        {
            // The created action is invoked immediately. A failure runs the error path, which sets
            // CanCloseDialog.
            _errorsHandlerService.CreateAction(this, "OnXmlView", "Отображение XML-вида документа", "Не удалось XML-вид документа.",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    IEdoXmlDocumentViewModel editViewModel = new EdoXmlDocumentViewModel(
                    ActualData,
                    _viewMode, _printFacade);
                    var view = new EdoXmlDocumentView(editViewModel);

                    // A new host is created on each call, and _host keeps only the latest one.
                    _host = _hostFactory.CreateHost();
                    DialogRequest.Raise(_host);
                    // The view is registered after the dialog has been raised, so the host's
                    // region must still exist at that point.
                    _regionManager.RegisterViewWithRegion(_host.RegionName, () => view);
                }
            )();
        }

        /// <summary>
        /// Проверка доступности команды просмотра документа
        /// </summary>
        /// <returns>True, если команда доступна, иначе - false.</returns>
        bool CanXmlView()
        {
            return true;
        }

        /// <summary>
        /// Очищает модель представления.
        /// </summary>
        private void CleanViewModel()
        {
            // Cleanup also unsubscribes, so after closing this instance ignores further
            // show-document events; a failed load subscribes again.
            UnsubscribeEvents();

            if (_formRenderer != null)
            {
                // Only a renderer that implements IDisposable is disposed; the reference is always
                // cleared.
                if (_formRenderer is IDisposable)
                    ((IDisposable)_formRenderer).Dispose();
                _formRenderer = null;
            }
        }

        /// <summary>
        /// Устанавливает рендерер формы визуального представления документа.
        /// </summary>
        /// <param name="renderer">Рендерер формы визуального представления документа.</param>
        private void SetRenderer(IFormRenderer renderer)
        {
            _formRenderer = renderer;
            var structureNotification = _formRenderer as IStructureNotification;
            if (structureNotification != null)
            {
                // The handler is not detached in CleanViewModel, so the renderer keeps a reference
                // to this view model while it lives.
                structureNotification.OnChangeStructureShowing += (isShowing) =>
                {
                    IsShowingStructure = isShowing;
                    RaisePropertyChanged(() => IsShowingStructure);
                };
            }
            UIThreadDispatcher.Instance.Invoke(() =>
            {
                    // The visual form is created on the UI thread, since WPF elements must belong
                    // to the dispatcher thread.
                    VisualReportForm = _formRenderer.GetVisualForm();
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// Признак того, что отображается схема вместо значений полей.
        /// </summary>
        public bool IsShowingStructure { get; private set; }

        #region IRegionMemberLifetime

        public bool KeepAlive
        {
            // False makes the region remove and discard this view model when it is deactivated.
            get { return false; }
        }

        #endregion

      
        public EdoNoteConfirmOfDocumentViewModel(IEventAggregator eventAggregator,
            IEdoUoWService uowService,
            IEdoDalFacade dalFacade,
            IVariableResources variableResources,
            IFormSchemasFacade schemasFacade,
            IEdoFormRendererFactory formRendererFactory,
            IErrorsHandlerService errorsHandlerService,
            ISignatureCheckService signatureCheckService,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IPrintFacade printFacade,
            IDocumentParamsCatalogFactory paramsFactory,
            ILoggerFacade logger, ICryptoService cryptoService,
            IDocumentSummaryService summaryService)

        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _variableResources = variableResources;
            _schemasFacade = schemasFacade;

            _formRendererFactory = formRendererFactory;

            _errorsHandlerService = errorsHandlerService;
            _signatureCheckService = signatureCheckService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _printFacade = printFacade;
            _paramsFactory = paramsFactory;
            _cryptoService = cryptoService;

            _logger = logger;
            _summaryService = summaryService;

            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmCloseDialog = new UserDialogRequest();
            // ConfirmSavePrintDialog is never assigned here, so it stays null.
            DialogRequest = new CanCloseUserDialogRequestt();

            // Commands are created last, after every service they use has been assigned.
            ConfigureCommands();
        }

    }
}
