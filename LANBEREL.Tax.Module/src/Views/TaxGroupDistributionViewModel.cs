/*
 * View model for a dialog that shows one received distribution or protocol document. It holds no
 * document until a ViewDocumentEvent arrives. Its handler then reloads the document with related
 * data, decodes the content into DistributionText, picks a display name and theme, and fills the
 * attachments region. It also marks the document as viewed and records the first opening. The
 * shared fields _document and _connection carry that state to the Save and Print commands. Closing
 * sets CanCloseDialog, which drops the event subscription and the attachments region, so a closed
 * dialog ignores later events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PrintTextService;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    public class TaxGroupDistributionViewModel : WithCommandsViewModel, ITaxGroupDistributionViewModel
    {
        /// <summary>
        /// Replaced by the reloaded instance in LoadDocument, so every later step works on the copy
        /// that has content, attachments and history.
        /// </summary>
        private IDocument _document;
        /// <summary>
        /// May arrive as null with the event; LoadDocument then looks it up from the document's
        /// route before reloading.
        /// </summary>
        private IConnection _connection;

        private string _documentName;
        private bool _attachmentsVisible;
        private DateTime _creationDate;
        private string _distributionText;
        private bool _canClose;

        private readonly IEventAggregator _eventAggregator;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IRegionManager _regionManager;
        private readonly IErrorsHandlerService _errorsDocumentHandlerService;
        private readonly IHostContentFactory _hostFactory;

        private BaseCanCloseContent _sendHost;
        private IAttachmentsDialogFactory _dialogFactory;
        private IPrintFacade _printFacade;

        private readonly ITransportLayerFacade _transportFacade;
        private readonly IDocumentInfoFactory _infoFactory;
        private readonly IDocumentStatusService _documentStatusService;
        private readonly IWindowsIdentifyService _windowsIdentifyService;

        public TaxGroupDistributionViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, 
            ITaxDalFacade dalFacade, IRegionManager regionManager, IHostContentFactory hostFactory, 
            IErrorsHandlerService errorsDocumentHandlerService,
            ITaxPrintFacade printFacade,
            IAttachmentsDialogFactory attachmentsDialogFactory,
            ITransportLayerFacade transportFacade,
            IDocumentInfoFactory infoFactory,
            IDocumentStatusService documentStatusService,
            IWindowsIdentifyService windowsIdentifyService)
        {
            // Runs before the services are assigned. This works because the command delegates only
            // read the fields when they are executed.
            ConfigureCommands();

            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _regionManager = regionManager;
            _errorsDocumentHandlerService = errorsDocumentHandlerService;
            _hostFactory = hostFactory;
            _printFacade = printFacade;
            _transportFacade = transportFacade;
            _infoFactory = infoFactory;
            _documentStatusService = documentStatusService;
            _windowsIdentifyService = windowsIdentifyService;
            _dialogFactory = attachmentsDialogFactory;

            // The dialog requests are created before subscribing, so they exist before any event
            // handler can raise them.
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            // The subscription lasts until CleanViewModel removes it on close. Events published
            // before construction are not seen.
            SubscribeEvent();
        }

        public DateTime CreationDate
        {
            get
            {
                return _creationDate;
            }
            set
            {
                _creationDate = value;
                RaisePropertyChanged(() => CreationDate);
            }
        }

        public string DistributionText
        {
            get
            {
                return _distributionText;
            }
            set
            {
                _distributionText = value;
                RaisePropertyChanged(() => DistributionText);
            }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }

            // Setting true from any path runs the cleanup: the Close command, a print error or a
            // load error. Setting false only notifies.
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);

                if (_canClose) CleanViewModel();
            }
        }

        public string DocumentName
        {
            get
            {
                return _documentName;
            }


            private set
            {
                // Skips the notification when the name is unchanged, for example when two
                // documents of the same content type are viewed in a row.
                if (_documentName == value) { return; }
                _documentName = value;

                RaisePropertyChanged(() => DocumentName);
            }
        }

        public bool AttachmentsVisible
        {
            get { return _attachmentsVisible; }

            set
            {
                _attachmentsVisible = value;
                RaisePropertyChanged(() => AttachmentsVisible);
            }
        }

        /// <summary>
        /// Auto-property with a private setter and no notification of its own, so
        /// SetDistributionView raises PropertyChanged for it after assigning.
        /// </summary>
        public string Theme
        {
            get;
            private set;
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
        /// Always false, so this instance does not ask to be kept in a region after navigation
        /// away.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Never delays or vetoes navigation; the callback is answered at once with true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Always true, so any navigation request can reuse the existing instance.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Navigation carries no data here; the document comes through ViewDocumentEvent instead.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #region Commands

        private void ConfigureCommands()
        {
            // Commands are stored by string key. Close only flags the dialog as closable, which
            // triggers the cleanup in the CanCloseDialog setter.
            _commands = new CommandCollection();
            _commands["Save"] = new DelegateCommand(OnSave);
            _commands["Print"] = new DelegateCommand(OnPrint);

            _commands["Close"] = new DelegateCommand(() => { CanCloseDialog = true; });
        }

        #endregion

        #region Вызов печати

        private void OnPrint()
        {
            // Prints the decoded DistributionText rather than the raw content or the attachments.
            // The first lambda is the error action, so a failed print closes the dialog.
            _errorsDocumentHandlerService.CreateAction(this, "OnPrint", "Печать документа",
                                                 "Возникла ошибка при печати документа",
                                                 () => { CanCloseDialog = true; }, () =>
                                                                                       {
                                                                                           _printFacade.PrintText(DistributionText);
                                                                                       }).Invoke();
        }

        #endregion
        #region Вызов сохранения документа

        /// <summary>
        /// Exports the raw content stream, not the decoded text, with the document's original name
        /// as the suggested file name.
        /// </summary>
        private void OnSave()
        {
            var dialog = new SaveFileDialog();
            dialog.Title = Text.ExportSaveDialogTitle;
            var stream = _document.Content;

            if (stream != null)
            {
                dialog.FileName = _document.OriginalName;

                var result = dialog.ShowDialog();
                // ShowDialog returns a nullable bool. Null or false means the user cancelled, so
                // nothing is written and no message appears.
                if (result != null && (bool)result)
                {
                    var filename = dialog.FileName;
                    SaveStreamToFile(filename, stream);
                    
                    InfoDialog.Raise(Text.ExportSuccess);
                }
            }
            else
            {
                ErrorDialog.Raise(Text.NoFileContent);
            }
        }

        #endregion

        #region Логика сохранения файла

        /// <summary>
        /// An empty stream returns without creating a file. Otherwise the stream is rewound first,
        /// because the reader in SetDistributionView leaves it positioned at the end.
        /// </summary>
        private void SaveStreamToFile(string filename,Stream stream)
        {
            if (stream.Length == 0)
            {
                return;
            }

            stream.Position = 0;
            // File.Create overwrites an existing file. The buffer size equals the content length,
            // so a 4096-byte content gets a 4096-byte buffer.
            using (var fileStream = File.Create(filename, (int)stream.Length))
            {
                stream.StreamCopyTo(fileStream);
                fileStream.Close();
                // Rewinds again after the copy, so a second Save starts reading from the
                // beginning.
                stream.Position = 0;
            }
        }

        #endregion

        #region Работа с событиями
        /// <summary>
        /// Убираем подписки на агрегатные события
        /// </summary>
        void CleanViewModel()
        {
            this.UnSubscribeEvents();
            // The region is removed by the same name that SetDistributionView navigates into.
            _regionManager.Regions.Remove("tax:DistributionAttachmentsRegion");
        }

        /// <summary>
        /// Подписываемся на события просмотра рассылок 
        /// </summary>
        private void SubscribeEvent()
        {
            // Unsubscribe in UnSubscribeEvents must pass the same method to remove this
            // subscription.
            _eventAggregator.GetEvent<ViewDocumentEvent>().Subscribe(ViewDistributiontHandler);
        }

        /// <summary>
        /// Убираем подписку на события
        /// </summary>
        private void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<ViewDocumentEvent>().Unsubscribe(ViewDistributiontHandler);
        }

        /// <summary>
        /// Обработчик события просмотра рассылки
        /// </summary>
        private void ViewDistributiontHandler(ViewDocumentEventArg arg)
        {
            // Both fields are overwritten on each event, so a later event replaces the document
            // shown by an open dialog.
            _document = arg.Document;
            _connection = arg.Connection;

            // Read from the event's instance, before LoadDocument replaces it.
            CreationDate = _document.CreationDate;

            // The order matters: LoadDocument reloads the document with content, attachments and
            // history, which SetDistributionView and AddHistory read after it. A failed reload
            // stops here: the error's close action closes the dialog.
            if (!LoadDocument()) { return; }
            SetDistributionView();
            SetViewed();
            AddHistory();
        }

        private void AddHistory()
        {
            // Leaving early through the return disposes the scope without Commit. Only a newly
            // added record is saved and committed.
            using (var scope = _uowService.GetReadWriteScope())
            {
                // Only the first opening is recorded. The check relies on HistoryRecords having
                // been loaded by the IncludeHistory include in LoadDocument.
                if (_document.HistoryRecords.Any(h => h.Action == DocumentHistoryAction.FirstOpen))
                {
                    return;
                }

                // Stamps local time and the current Windows user's login.
                _document.AddHistoryRecord(DocumentHistoryAction.FirstOpen, DateTime.Now,_windowsIdentifyService.GetCurrentUserLogin());
                this._dalFacade.Repositories.DocumentRepository.Save(_document);
                scope.Commit();
            }
        }

        private void SetViewed()
        {
            if (_document != null)
            {
                // Marks the document as viewed for the resolved connection, then publishes
                // notifications about the change.
                _documentStatusService.SetViewStatus(_document, true,_connection);
                _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(_infoFactory.GetInfoAbout(_document)));
                // Asks for an update of the tax browser root node of this connection, which relies
                // on _connection having been set by the event or by LoadDocument.
                _eventAggregator.GetEvent<TaxTreeNodeSelectionEvent>().Publish(
                                                                               new TaxTreeNodeSelectionArg(
                                                                                NavigationTreeSelectionMode.Update,
                                                                                       NavigationTreeNodes.TaxBrowserRoot,
                                                                                       _connection.Identifier));
                _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(new DocumentViewStateChangedEvent()
                {
                    DocumentIdentifier = _document.Identifier.ToString(),
                    IsViewed = true,
                    modulType = ModuleType.Tax
                });
                // Published with a null payload, so any subscriber must handle null.
                _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            }
        }

        private void SetDistributionView()
        {

            // The content is decoded as windows-1251 regardless of its actual encoding. The reader
            // starts at the stream's current position, so OnSave rewinds the stream before copying
            // it. A document without content shows an empty text.
            if (_document.Content != null)
            {
                // The reader is left at the end of the stream, which SaveStreamToFile accounts for
                // by rewinding.
                var sr = new StreamReader(_document.Content, System.Text.Encoding.GetEncoding("windows-1251"));
                DistributionText = sr.ReadToEnd();
            }
            else
            {
                DistributionText = string.Empty;
            }

            // True when the document has at least one attachment. This is the same condition that
            // decides below whether the attachments region is filled.
            AttachmentsVisible = _document.Attachments.Count() > 0;

            // Only these five content types set a name. Any other type leaves DocumentName at its
            // previous value.
            if (_document.ContentType == DocumentContentType.SSOUPO_Transmit_Protocol)
            { DocumentName = "Протокол приема сведений о доходах физических лиц"; }

            if (_document.ContentType == DocumentContentType.SSOUPO_Ack_KvitOtpr)
            { DocumentName = "Реестр сведений о доходах физических лиц"; }

            if (_document.ContentType == DocumentContentType.GroupDistribution)
            { DocumentName = "Групповая рассылка от налогового органа"; }

            if (_document.ContentType == DocumentContentType.Distribution)
            { DocumentName = "Рассылка от налогового органа"; }

            if (_document.ContentType == DocumentContentType.OperatorDistribution)
            { DocumentName = "Рассылка от оператора"; }

            Theme = _transportFacade.GetLetterTheme(_document);
            RaisePropertyChanged(() => Theme);

            if (_document.Attachments.Any())
            {
                // Single throws unless the region holds exactly one view after navigation. The
                // cast also requires that view to implement IView of the attachments list view
                // model.
                _regionManager.NavigateView<TaxIncomingDocumentAttachmentsListView>("tax:DistributionAttachmentsRegion");
              ((IView<ITaxIncomingDocumentAttachmentsListViewModel>)_regionManager.Regions["tax:DistributionAttachmentsRegion"].Views.Single()).ViewModel.SetMainDocument(_document);
            }
        }
        #endregion

        #region Методы работы с документом

        /// <summary>
        /// Returns true only when the reload and Commit inside the wrapped action completed. A
        /// thrown error leaves loaded false, and the handler's close action closes the dialog.
        /// </summary>
        private bool LoadDocument()
        {
            var loaded = false;
            _errorsDocumentHandlerService.CreateAction(this, "LoadDocument", "Загрузка документа", "Произошла ошибка при загрузке документа.",
                                                         () => { CanCloseDialog = true; }, () =>
                                                         {
                                                             using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                                                             {
                                                                 var repository = _dalFacade.Repositories.DocumentRepository;

                                                                 if (_connection == null)
                                                                 {
                                                                   
                                                                     // Has to run before Reload, because it reads
                                                                     // RelatedRoute from the instance that came with the
                                                                     // event.
                                                                     _connection = GetConnectionForDocument(_document);
                                                                 }

                                                                 // Используем все инклюды
                                                                 var includes = _dalFacade.Includes.DocumentIncludes;

                                                                 // Reload returns a new instance with all the listed
                                                                 // related data. _document is reassigned so that
                                                                 // SetDistributionView, SetViewed and AddHistory all
                                                                 // read that instance.
                                                                 _document = repository.Reload(_document,
                                                                                               includes.LoadAttachments
                                                                                                       .With(includes.IncludeRelatedMessage)
                                                                                                       .With(includes.IncludeTax)
                                                                                                       .With(includes.IncludeSignatures)
                                                                                                       .With(includes.IncludeRoute)
                                                                                                       .With(includes.IncludeContent)
                                                                                                       .With(includes.LoadMessage)
                                                                                                       .With(includes.IncludeHistory));
                                                              
                                                                   scope.Commit();
                                                                   loaded = true;
                                                             }
                                                         }).Invoke();
            return loaded;
        }

        private IConnection GetConnectionForDocument(IDocument document)
        {
            // A null document gives a null connection, so the caller's _connection stays null.
            if (document == null) { return null; }

            var repository = _dalFacade.Repositories.ConnectionRepository;
            // Matches only available connections whose route identifier equals the document's
            // route, compared as strings.
            var param = new ConnectionQueryParam()
                            {
                                IsAvailable = true,
                                RouteIdentifier = document.RelatedRoute.Identifier.ToString()
                            };
            // First throws when no connection matches. Inside LoadDocument, that error closes the
            // dialog through the error action.
            return repository.Query(param).First();
        }

        #endregion
    }
}
