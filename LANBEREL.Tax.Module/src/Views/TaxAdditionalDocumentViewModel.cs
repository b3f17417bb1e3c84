/*
 * Runs the dialog that creates, views and edits an XML attachment of a tax document and signs it
 * on save. An Add or Edit event from the event aggregator freezes the UI, stores the connection,
 * main document, attachment, mode and route in fields, and then, on a long-running task, builds a
 * parameter catalog and a form renderer whose visual form is set on the UI thread. Saving takes
 * the current XML from the renderer and writes it into a new or existing attachment of the main
 * document, setting its ИдФайл attribute to the file name. It then writes a CMS signature, made
 * with the company's CEO certificate, into a companion signature attachment. Setting
 * CanCloseDialog to true unsubscribes from both events and disposes the renderer, after which the
 * instance no longer reacts to open events. Checks, XML view, export and printing all read the
 * same renderer and attachment fields, so they expect an open event to have been handled first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using TORDALOR.Crypto;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.XSD;
using Enum = System.Enum;
#pragma warning disable 1591

namespace LANBEREL.Tax.Module.Views
{

    /// <summary>
    /// Класс VM предназначен для просмотра и редактирования дополнительных документов (вложений).
    /// </summary>
    internal class TaxAdditionalDocumentViewModel
        : UIFreezeIndicatorViewModel, ITaxAdditionalDocumentViewModel
    {
        public const Int32 SleepTimeoutMiliseconds = 100;

        /// <summary>
        /// Document that owns the edited attachment; new XML attachments and their signature
        /// attachments are added to it, and updates look the attachment up in its Attachments.
        /// </summary>
        private IDocument _mainDocument;
        private IHostContentFactory _hostfactory;
        private IDocumentParamsCatalogFactory _paramsFactory;
        private ITaxUoWService _taxUowService;
        private ITaxDalFacade _dalFacade;
        private IRegionManager _regionManager;
        private IErrorsHandlerService _errorsHandlerService;
        private IEventAggregator _eventAggregator;
        private IFormSchemasFacade _schemasFacade;
        private IDocumentSaveService _documentSaveService;
        private ISearchParamEngineService _searchParams;
        private ICameralCheckService _cameralService;

        private ITaxRoute _route;
        private string _documentName;
        private UIElement _visualReportForm;
        private ICompany _company;
        private ViewMode _viewMode;
        private IConnection _connection;
        private CancellationToken _displayToken;
        /// <summary>
        /// Backing field of CanCloseDialog; the view reads the property to know when to close.
        /// </summary>
        private bool _canClose;
        /// <summary>
        /// Parameter catalog rebuilt on each open; it is passed to every renderer the factory
        /// builds and to the PDF print call.
        /// </summary>
        private IParamsCatalog<Object> _catalog;
        /// <summary>
        /// Filled only when the connection is not the CEO's; GetDocumentFileName takes the INN and
        /// the individual flag from it.
        /// </summary>
        private Representative _procurationInfo;

        private Action updateDocList;
        private IXmlValidationByXsdService _xmlValidationByXsdService;
        /// <summary>
        /// Its token is given to _taskFactory, so cancelling this source cancels renderer builds
        /// started through that factory.
        /// </summary>
        private CancellationTokenSource _tokenSource;
        /// <summary>
        /// Used only by RefreshVisualForm to rebuild the renderer off the UI thread.
        /// </summary>
        private TaskFactory<IFormRenderer> _taskFactory;

        private readonly ITransportLayerFacade _transportFacade;

        private IDocumentTalmetraCheckViewModel _talmetraVm;
        private ITaxTalmetraService _talmetraService;
        private ILoggerFacade _logger;
        private CheckPartsNames _regname;
        private IViewModel _viewmodel;
        private Boolean _schowCheckResults;
        private IFormInfo _includeInfo;
        private IFormInfo _formInfo;
        private IAttachmentsService _attachmentsService;
        /// <summary>
        /// Attachment being shown. For a new document it stays unset until the first save adds one;
        /// CreationDate falls back to the current time while it is null.
        /// </summary>
        private IAttachment _editAttachment;
        /// <summary>
        /// Tells HandleSave whether a New or AnswerForInventory document already has its
        /// attachment: false adds a new one, true overwrites the one stored in _editAttachment.
        /// </summary>
        private Boolean _isSaved;
        private IDocument _demandDocument;
        /// <summary>
        /// Raw XML bytes handed to the renderer in View, Edit and AnswerForInventory modes; filled
        /// from the attachment or from the demand conversion.
        /// </summary>
        private Byte[] _content;
        /// <summary>
        /// The lambda reads _connection and _editAttachment only when it is called, so it always
        /// signs the attachment and certificate current at save time, not those present when the
        /// constructor ran.
        /// </summary>
        private readonly Action<Stream> _signAttachContentAction;
        /// <summary>
        /// Callback from the opening event, passed on to the attachments service when the list is
        /// reopened after saving.
        /// </summary>
        private Func<IDocument> _saveMainDocumentAction;
        private IXMLConversionFactory _xmlConversionFactory;
        private ITaxPrintFacade _printFacade;
        private readonly IFormRendererFactory<IFormInfo> _formRendererFactory;
        /// <summary>
        /// Live form; the source of ActualData in every mode except View, and the object whose
        /// change flag FormChanged reads and sets.
        /// </summary>
        private IFormRenderer _formRenderer;
        /// <summary>
        /// Answer data from the add event; together with _demandDocument it decides whether a new
        /// answer is prefilled from the demand.
        /// </summary>
        private IDataAnswerForInventory _answerData;
        private readonly IProcurationService _procurationService;
        private readonly IDocumentInfoFactory _documentInfoFactory;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="TaxAdditionalDocumentViewModel"/>.
        /// </summary>
        public TaxAdditionalDocumentViewModel(
            IEventAggregator eventAggregator,
            IErrorsHandlerService errorsHandlerService,
            IFormSchemasFacade schemasFacade,
            ITaxUoWService taxUowService,
            ITaxDalFacade dalFacade,
            IFormRendererFactory<IFormInfo> formRendererFactory,
            IDocumentParamsCatalogFactory paramsFactory,
            IXmlValidationByXsdService xmlValidationByXsdService,
            IDocumentSaveService documentSaveService,
            ISearchParamEngineService searchParams,
            ITaxTalmetraService talmetraService,
            ILoggerFacade logger,
            ICameralCheckService cameralService,
            IHostContentFactory hostfactory,
            IRegionManager regionManager,
            IUIFreezeIndicator freezeIndeicator,
            IAttachmentsService attachmentsService,
            ITransportLayerFacade transportFacade,
            IDocumentTalmetraCheckViewModel talmetraVm,
            IXMLConversionFactory xmlConversionFactory,
            ITaxPrintFacade printFacade,
            IProcurationService procurationService,
            IDocumentInfoFactory documentInfoFactory,
            IDispatcherService dispatcherService)
            : base(freezeIndeicator, dispatcherService)
        {
            _regionManager = regionManager;
            _hostfactory = hostfactory;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _errorsHandlerService = errorsHandlerService;
            _schemasFacade = schemasFacade;
            _taxUowService = taxUowService;
            _formRendererFactory = formRendererFactory;
            _paramsFactory = paramsFactory;
            _xmlValidationByXsdService = xmlValidationByXsdService;
            _documentSaveService = documentSaveService;
            _searchParams = searchParams;
            _talmetraService = talmetraService;
            _logger = logger;
            _cameralService = cameralService;
            _attachmentsService = attachmentsService;
            _transportFacade = transportFacade;
            _xmlConversionFactory = xmlConversionFactory;
            _procurationService = procurationService;
            _documentInfoFactory = documentInfoFactory;

            // The dialog requests exist before any event is subscribed, so handlers started by an
            // open event can raise them at once.
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmCloseDialog = new UserDialogRequest();
            ConfirmExportDialog = new UserDialogRequest();
            _printFacade = printFacade;

            _tokenSource = new CancellationTokenSource();

            // Every task from this factory is LongRunning, runs its continuations synchronously
            // and is queued to the CustomTaskScheduler instead of the default thread pool.
            _taskFactory = new TaskFactory<IFormRenderer>(_tokenSource.Token,
              TaskCreationOptions.LongRunning, TaskContinuationOptions.ExecuteSynchronously, new CustomTaskScheduler(2, 2));

            _talmetraVm = talmetraVm;
            // If TalmetraPart differs from the field's default, this setter call runs NavigateTo,
            // which sets Viewmodel to _talmetraVm; that is why _talmetraVm is assigned on the line
            // before.
            RegName = CheckPartsNames.TalmetraPart;

            _signAttachContentAction = (signContent) =>
                CMS.Sign(_connection.Company.CeoCertificate, _editAttachment.Content, signContent);
            // Subscribing comes after all fields and dialogs are set, because an event published
            // right away would use them.
            SubscribeEvents();
            ConfigureCommands();
        }

        #region Свойства

        /// <summary>
        /// Возвращает или задает название документа.
        /// </summary>
        public String DocumentName
        {
            get
            {
                return _documentName;
            }

            private set
            {
                // Skipping equal values avoids a redundant change notification when LoadDocument
                // and the configure methods set the same label again.
                if (_documentName == value)
                    return;

                _documentName = value;
                RaisePropertyChanged(() => DocumentName);
            }
        }

        /// <summary>
        /// Возвращает время создания документа.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return _editAttachment.IsNotNull()
                    ? _editAttachment.CreationDate
                    : System.DateTime.Now;
            }
        }

        /// <summary>
        /// Возвращает или задает наименование компании.
        /// </summary>
        public String CompanyName
        {
            get
            {
                return _company.With(c => c.TitleWithComment);
            }
        }

        /// <summary>
        /// Возвращает экземпляр отображения документа.
        /// </summary>
        public UIElement VisualReportForm
        {
            get
            {
                return _visualReportForm;
            }
            protected set
            {
                _visualReportForm = value;
                RaisePropertyChanged(() => VisualReportForm);
            }
        }

        /// <summary>
        /// Возвращает признак, определяющий возможность закрытия диалога.
        /// </summary>
        public Boolean CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            private set
            {
                // Closing cleans up before it notifies, so by the time the view reacts and closes,
                // this instance has left both events and disposed its renderer. Setting false
                // again does not resubscribe. Most guarded actions here pass a callback that sets
                // this to true.
                _canClose = value;
                if (value)
                {
                    CleanViewModel();
                }
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Возвращает признак, определяющий отображается ли структура документа
        /// </summary>
        public Boolean IsShowingStructure { get; private set; }

        /// <summary>
        /// Возвращает запрос взаимодействия по обработке закрытия диалога.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Возвращает запрос взаимодействия, отображаемый как информация.
        /// </summary>
        public UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// Возвращает запрос взаимодействия, отображаемый как ошибка.
        /// </summary>
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmCloseDialog { get; set; }
        public UserDialogRequest ConfirmExportDialog { get; set; }

        /// <summary>
        /// Count of errors in the check view model's last result, or 0 before any check has
        /// produced one. OnRunCheck raises its change notification once a check finishes.
        /// </summary>
        public Int32 TalmetraErCount
        {
            get
            {
                return _talmetraVm.TalmetraResult.IsNotNull() ? _talmetraVm.TalmetraResult.Errors.Count() : 0;
            }
        }

        /// <summary>
        /// Reading this value raises a change notification for HasCamError and then reports zero.
        /// </summary>
        public Int32 CameralErCount
        {
            get
            {
                RaisePropertyChanged(() => HasCamError);
                return 0;
            }
        }

        public Boolean HasCamError
        {
            get
            {
                return false;
            }
        }

        public CheckPartsNames RegName
        {
            get { return _regname; }
            set
            {
                if (_regname != value)
                {
                    _regname = value;
                    RaisePropertyChanged(() => RegName);
                    // Only TalmetraPart switches the shown check view model; other values change the
                    // name alone.
                    NavigateTo(_regname);
                }
            }
        }

        public IViewModel Viewmodel
        {
            get { return _viewmodel; }
            private set
            {
                _viewmodel = value;
                RaisePropertyChanged(() => Viewmodel);
            }
        }

        /// <summary>
        /// Set to true when OnRunCheck finishes and back to false by the HideDetails command.
        /// </summary>
        public Boolean ShowCheckResults
        {
            get
            {
                return _schowCheckResults;
            }
            set
            {
                _schowCheckResults = value;
                RaisePropertyChanged(() => ShowCheckResults);
            }
        }
        #endregion

        #region Обработчики

        /// <summary>
        /// Fills the base class's command dictionary that the view binds to by name. The Save,
        /// SaveAndClose and XmlView commands are wrapped so their CanExecute is re-queried
        /// automatically; the others are plain DelegateCommands.
        /// </summary>
        private void ConfigureCommands()
        {
            // Save keeps the dialog open (closeAfterAction false), while SaveAndClose uses the
            // default true, so it reopens the attachment list and closes.
            _commands["Save"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(
                    () => this.HandleSave(() => { }, closeAfterAction: false),
                    CanSave));

            _commands["SaveAndClose"] = new AutoCanExecuteCommandWrapper(
               new DelegateCommand(
                   () => this.HandleSave(() => { }),
                   CanSave));

            _commands["XmlView"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(
                    OnXmlView,
                    CanXmlView));

            _commands["ExportToFile"] = new DelegateCommand(OnExportToFile, CanExportToFile);

            // In View mode, or when the form has no changes, closing is immediate. Otherwise OK
            // saves and closes through HandleSave, and Cancel closes without saving. If the save
            // fails, for example because there is no CEO certificate, the dialog stays open.
            _commands["Close"] = new DelegateCommand(
                () =>
                {
                    if (_viewMode != ViewMode.View && HasChanges())
                    {
                        ConfirmCloseDialog.Raise(
                          CommandInfo.GetInfo("utility:OKCommand", () => this.HandleSave(() => { })),
                          CommandInfo.GetInfo("utility:CancelCommand", () => { CanCloseDialog = true; }));
                    }
                    else
                    {
                        CanCloseDialog = true;
                    }
                });

            _commands["Check"] = new DelegateCommand(OnRunCheck, CanRunCheck);

            _commands["HideDetails"] = new DelegateCommand(HandleHideDetails, CanHandleHideDetails);

            _commands["Print"] = new DelegateCommand(OnPrint, CanPrint);
        }

        /// <summary>
        /// Leaves the Add/Edit events and disposes the renderer when it implements IDisposable.
        /// Clearing the field means later calls that go through _formRenderer, such as FormChanged
        /// or ActualData outside View mode, fail rather than reach a disposed form.
        /// </summary>
        private void CleanViewModel()
        {
            UnsubscribeEvents();
            if (_formRenderer != null)
            {
                {
                    if (_formRenderer is IDisposable)
                    {
                        (_formRenderer as IDisposable).Dispose();
                    }
                    _formRenderer = null;
                }
            }
        }

        /// <summary>
        /// Проверяет наличие локальных изменений документа.
        /// </summary>
        /// <returns>
        /// True - наличие изменений, иначе False.
        /// </returns>
        private bool HasChanges()
        {
            return FormChanged;
        }

        private bool CanXmlView()
        {
            return true;
        }

        /// <summary>
        /// Shows the current XML in a separate dialog: a host is created and raised, the region it
        /// names is navigated to the XML view, and that view model gets ActualData, the mode and a
        /// callback. When the XML is edited there, the callback rebuilds this form from the new
        /// bytes through RefreshVisualForm.
        /// </summary>
        private void OnXmlView()
        {
            _errorsHandlerService
                .CreateAction(this, "OnXmlView", "Отображение документа в XML виде", "Не удалось отобразить документ в XML виде",
                    () => CanCloseDialog = true,
                    () =>
                    {
                        var content = _hostfactory.CreateHost();
                        DialogRequest.Raise(content);
                        _regionManager.RequestNavigate(content.RegionName, ViewNames.TaxXmlDocumentView);
                        var viewmodel = _regionManager
                            .GetViewModel<ITaxXmlDocumentViewModel>(content.RegionName);

                        viewmodel.Configure(ActualData, _viewMode,
                            (newContent) =>
                            {
                                RefreshVisualForm(newContent);
                                return;
                            });

                    })();
        }

        private void RefreshVisualForm(byte[] content)
        {

            // The matching UnFreeze happens only in the UI-thread continuation, so the form stays
            // frozen for the whole rebuild.
            _freezeIndeicator.Freeze();

            // The renderer is built on the view model's own scheduler with two threads, and the UI
            // stays frozen until the continuation sets the renderer on the UI thread; a renderer
            // that failed to build (null) leaves the old one in place.
            _taskFactory.StartNew(_errorsHandlerService
                .CreateFunction(this, "RefreshVisualForm", "Обновление визуальной формы", "Произошла ошибка при обновлении формы. " +
                    "Начало",
                    () => null,
                    () =>
                    {
                        // The rebuilt renderer is always made in Edit mode from the new bytes,
                        // whatever _viewMode currently holds.
                        var task = _formRendererFactory.CreateRenderer(_formInfo, _catalog, ViewMode.Edit, content);

                        // Blocking is acceptable here because this runs on the factory's own
                        // scheduler, not on the UI thread.
                        Task.WaitAll(task);

                        return task.Result;
                    }))
                .ContinueWith(t =>
                    {
                        _errorsHandlerService
                            .CreateAction(this, "RefreshVisualForm", "Обновление визуальной формы",
                              "Произошла ошибка при обновлении формы. Продолжение",
                        () => CanCloseDialog = true
                        ,
                        () =>
                         {
                             // обработка отмены 
                             if (t.IsCanceled) return;

                             _dispatcherService.ExecuteInUIThread(() =>
                              {
                                  if (t.Result != null)
                                      SetRenderer(t.Result);
                                  _freezeIndeicator.UnFreeze();
                              });
                         })();
                    });
        }
        /// <summary>
        /// Проверяет выполнение условий для сохранения документа.
        /// </summary>
        /// <returns>
        /// True - выполнение условий, иначе False.
        /// </returns>
        private bool CanSave()
        {
            return _viewMode != ViewMode.View;
        }

        /// <summary>
        /// Persists the form into the main document and signs it. Without a CEO certificate it
        /// shows an error and writes nothing. Any exception during writing or signing is logged
        /// with its full message and shown, and the dialog stays open.
        /// </summary>
        private void HandleSave(Action actionAfterSave, bool closeAfterAction = true)
        {
            if (_connection.Company.CeoCertificate == null)
            {
                ErrorDialog.Raise("У компании не выбран сертификат руководителя");
                return;
            }

            try
            {
                // View and Edit overwrite the attachment being shown. New and AnswerForInventory
                // first mark the form as changed, then add an attachment on the first save (which
                // clears the change flag) and overwrite it on later saves.
                switch (_viewMode)
                {
                    case ViewMode.View:
                    case ViewMode.Edit:
                        UpdateAttachment();
                        break;

                    case ViewMode.New:
                    case ViewMode.AnswerForInventory:
                        FormChanged = true;
                        if (!_isSaved)
                            SaveNewAttachment();
                        else
                            UpdateAttachment();
                        break;

                }

                

                // The signature file name is built by the transport facade from the XML
                // attachment's original name and identifier.
                var fileName = _transportFacade.CreateSignFileNameForInventoryAttach(_editAttachment.OriginalName, _editAttachment.Identifier);
                // An existing signature is reused when its OriginalName starts with the XML
                // attachment's name without extension and its type is the signature type. For
                // example, editing "report.xml" reuses a signature attachment whose original name
                // starts with "report". Otherwise a new inventory attachment is added.
                var signAttach = _mainDocument.Attachments.FirstOrDefault(a => a.OriginalName.StartsWith(Path.GetFileNameWithoutExtension(_editAttachment.OriginalName)) && a.ContentType == ContentType.ProperCadesT1Sig) ??
                    _mainDocument.AddAttachments(fileName, AttachmentType.InventoryAttach);

                signAttach.ContentType = ContentType.ProperCadesT1Sig;
                signAttach.OriginalName = fileName;
                signAttach.Name = fileName;

                // The old signature is truncated before signing and both streams are rewound, so
                // the signature covers the whole new XML and is not appended to old bytes; the
                // positions are reset again afterwards for later readers.
                signAttach.Content.SetLength(0);
                _editAttachment.Content.Position = 0;
                _signAttachContentAction(signAttach.Content);
                _editAttachment.Content.Position = 0;
                signAttach.Content.Position = 0;

                // Runs after the attachment and its signature are written, so a follow-up such as
                // ExportToFile reads the saved content.
                actionAfterSave();


                if (closeAfterAction)
                {
                    this.OpenAttachments();
                    this.CanCloseDialog = true;
                }
                // Published after every successful save, whatever the mode, with the value true.
                _eventAggregator.GetEvent<CompleteAnswerForInventoryEvent>().Publish(true);
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                ErrorDialog.Raise(ex.Message);
            }
        }

        /// <summary>
        /// Overwrites the main document's attachment whose Identifier matches _editAttachment with
        /// the current form data. If no attachment matches, attach is null and the resulting
        /// exception reaches HandleSave's catch.
        /// </summary>
        private void UpdateAttachment()
        {
            var attach = this._mainDocument.Attachments.FirstOrDefault(s => s.Identifier == this._editAttachment.Identifier);
            attach.Content.SetLength(0);
            attach.Content.WriteData(this.ActualData);
            attach.Content.Position = 0;
            var fileName = attach.OriginalName;
            // The root's ИдФайл becomes the attachment file name without extension; for example,
            // "report.xml" gives "report".
            UpdateDocumentIdentifier(attach.Content, Path.GetFileNameWithoutExtension(fileName));

            attach.Content.Position = 0;
            // Keeping the document's own instance means the signing step reads exactly the stream
            // that was just written.
            this._editAttachment = attach;
        }

        /// <summary>
        /// Adds a new XML inventory attachment named after the form's document name, tags it with
        /// the form's KND and the inventory code, writes the current data into it, and makes it the
        /// edited attachment.
        /// </summary>
        private void SaveNewAttachment()
        {
            var paramsattach = GetAttachmentsParams();
            var attachName = this.GetAttachmentName();
            var attach = this._mainDocument.AddAttachments(attachName, AttachmentType.InventoryAttach);
            attach.ContentType = ContentType.ProperXmlT1;
            attach.OriginalName = attachName;
            attach.Name = attachName;
            attach.CommonAttachData = paramsattach;

            // The change flag is cleared before the data is read, so right after the first save
            // the form counts as unchanged and Close or Export won't ask again.
            FormChanged = false;
            attach.Content.SetLength(0);
            attach.Content.WriteData(this.ActualData);
            attach.Content.Position = 0;
            UpdateDocumentIdentifier(attach.Content, Path.GetFileNameWithoutExtension(attachName));
            this._editAttachment = attach;
            // Later saves of this dialog now go through UpdateAttachment instead of adding another
            // attachment.
            _isSaved = true;
        }

        private string GetAttachmentName()
        {
            var fileName = "";
            // The renderer is read on the UI thread. fileName stays empty unless that call has run
            // by the time it is read; a document name "X" gives "X.xml".
            _dispatcherService.ExecuteInUIThread(() =>
            {
                fileName = _formRenderer.GetDocumentName();
            });

            return fileName + ".xml";
        }

        /// <summary>
        /// Rewrites the XML in the same stream with the root's ИдФайл attribute replaced by
        /// newIdentifier, when the attribute is present, and with windows-1251 encoding. A null or
        /// empty stream is left untouched. The stream ends rewound to 0.
        /// </summary>
        protected virtual void UpdateDocumentIdentifier(Stream content, string newIdentifier)
        {
            if (content.IsNotNull() && content.Length != 0)
            {
                content.Position = 0;
                using (var reader = XmlReader.Create(content))
                {
                    // The whole document is loaded into memory before truncation, because the
                    // reader and the writer share one stream.
                    var el = XElement.Load(reader);
                    // XmlReader and XmlWriter built from a Stream leave it open by default, so the
                    // stream stays usable after both using blocks end.
                    content.SetLength(0);
                    content.Position = 0;
                    using (var writer = XmlWriter.Create(content, new XmlWriterSettings()
                    {
                        Encoding = Encoding.GetEncoding("windows-1251")
                    }))
                    {
                        var attr = el.Attribute("ИдФайл");
                        if (attr.IsNotNull())
                        {
                            attr.Value = newIdentifier;
                        }

                        el.Save(writer);
                        writer.Close();
                    }
                }

                content.Position = 0;
            }
        }
        /// <summary>
        /// Parameters stored on a new attachment: the detected form's KND and the inventory code
        /// for attachments.
        /// </summary>
        private IDictionary<AttachmentParam, Object> GetAttachmentsParams()
        {
            return
                new Dictionary<AttachmentParam, Object>
                {
                    {AttachmentParam.AttachKnd, _formInfo.KND},
                    {AttachmentParam.InventoryCode, InventoryDocumentCodes.Attachment}
                };
        }

        /// <summary>
        /// Reopens the attachment list of the main document in the same mode and with the same save
        /// callback. InvalidateRequerySuggested then makes WPF re-query CanExecute on its commands.
        /// </summary>
        private void OpenAttachments()
        {
            _attachmentsService.OpenAttachments(
              this._mainDocument, this._viewMode, this._saveMainDocumentAction);
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Appends ".xml" to the given name. For a representative (non-CEO) connection, it parses
        /// the name as a tax file name and rebuilds it with the representative's INN and individual
        /// flag, keeping every other part.
        /// </summary>
        private String GetDocumentFileName(String originalFileName)
        {
            var fileName = "{0}.xml".SetParams(originalFileName);
            if (!_connection.IsCeo)
            {
                var xmlName = XmlTaxFileName.Parse(fileName);
                xmlName = new XmlTaxFileName(xmlName.TaxType, xmlName.TaxSubtype, _procurationInfo.Inn, xmlName.Kpp,
                    xmlName.RelayTaxCode, xmlName.TargetTaxCode, xmlName.Date, xmlName.Guid, _procurationInfo.IsIndividual);

                fileName = xmlName.ToString();
            }

            return fileName;
        }

        /// <summary>
        /// Создается налог внутри за-документа., содержащего вложение.
        /// </summary>
        /// <param name = "document"></param>
        private void AddTax(IDocument document)
        {
            // All three parameters are searched in the same temporary stream holding the current
            // form bytes.
            using (var content = StreamLocator.GetTempStream(ActualData))
            {
                var yearString = (String)_searchParams.GetParamValue(content, TaxParamNames.Year);
                int? yearTax = null;

                int tempYear;
                if (Int32.TryParse(yearString, out tempYear))
                {
                    yearTax = tempYear;
                }

                var periodCode = (String)_searchParams.GetParamValue(content, TaxParamNames.Period);

                var correctionNumberString = (String)_searchParams.GetParamValue(content, TaxParamNames.CorrNumber);

                int? correctionNumber = null;
                int tempCorrN;
                if (Int32.TryParse(correctionNumberString, out tempCorrN))
                {
                    correctionNumber = tempCorrN;
                }

                var name = this._documentInfoFactory.GetName(document);

                // When a tax record is created, year and correction number are set only if they
                // parsed as integers, leaving them to the builder otherwise.
                if (document.Tax.IsNull())
                {
                    var builder = document
                        .CreateTax()
                        .Order693PeriodCode(periodCode)
                        .Name(name);

                    if (yearTax.HasValue)
                        builder.Year(yearTax.Value);
                    if (correctionNumber.HasValue)
                        builder.CorrectionNumber(correctionNumber.Value);

                    builder.Build();
                }
                else
                {
                    ITax tax = document.Tax;
                    // When a tax record is updated, unparsed values get fallbacks: a correction
                    // number of "2" gives 2 and an empty one gives 0, and a year that does not
                    // parse becomes the current year.
                    tax.CorrectionNumber = correctionNumber == null ? 0 : correctionNumber.Value;
                    tax.Name = name;
                    tax.Order693PeriodCode = periodCode;
                    tax.Year = yearTax == null ? DateTime.Now.Year : yearTax.Value;
                }
            }
        }

        /// <summary>
        /// Only TalmetraPart has a view model here; any other part leaves Viewmodel as it is.
        /// </summary>
        private void NavigateTo(CheckPartsNames regnum)
        {
            if (regnum == CheckPartsNames.TalmetraPart)
            {
                Viewmodel = _talmetraVm;
            }
        }


        /// <summary>
        /// When the form has unsaved changes, the user confirms a save first; that save keeps the
        /// dialog open and exports only after the attachment and its signature are written. Without
        /// changes the export starts at once.
        /// </summary>
        private void OnExportToFile()
        {
            if (FormChanged)
            {
                ConfirmExportDialog.Raise("Перед экспортом документа будет выполнено сохранение. Продолжить?", CommandInfo.GetInfo("utility:OKCommand", () => this.HandleSave(ExportToFile, false)));
            }
            else
            {
                ExportToFile();
            }
        }

        /// <summary>
        /// Exports the stored attachment content, not the live form, under a name taken from the
        /// DocName parameter with ".xml" added. Nothing happens if the attachment has no content
        /// stream or the user cancels the dialog.
        /// </summary>
        private void ExportToFile()
        {
            this._errorsHandlerService
            .CreateAction(this, "OnExportToFile", "Экспорт документа", "Экспорт документа не удался",
            () => this.CanCloseDialog = true
            ,
            () =>
            {
                string filename;
                var dialog = new SaveFileDialog
                {
                    Title = Text.ExportSaveDialogTitle
                };
                // The same stream object is used for the parameter search and the copy, so it is
                // rewound before each.
                var stream = this._editAttachment.Content;
                if (stream != null)
                {
                    stream.Position = 0;
                    var fileName = _searchParams.GetParamValue(stream, TaxParamNames.DocName) as String;
                    dialog.FileName = "{0}.xml".SetParams(fileName);
                    var dialogResult = dialog.ShowDialog();

                    if (dialogResult == true)
                    {
                        filename = dialog.FileName;

                        SaveStreamToFile(filename, stream);

                        this.InfoDialog.Raise(LANBEREL.Resources.Tax.Text.ExportSuccess);
                    }
                }
            })();
        }

        /// <summary>
        /// Copies the whole stream into a new file with a buffer as large as the stream, then
        /// rewinds the stream. A zero-length stream creates no file.
        /// </summary>
        private void SaveStreamToFile(string filename, Stream stream)
        {
            if (stream.Length != 0)
            {
                stream.Position = 0;
                using (var fileStream = File.Create(filename, (int)stream.Length))
                {
                    stream.StreamCopyTo(fileStream);
                    fileStream.Close();
                    stream.Position = 0;
                }
            }
        }

        private bool CanExportToFile()
        {
            return true;
        }

        /// <summary>
        /// Runs the document checks off the UI thread. ActualData is read on the UI thread because
        /// it goes through the renderer. The method then waits for the check, refreshes the error
        /// count and, unless the cameral part is selected, switches to the check view. Results are
        /// shown last.
        /// </summary>
        private void OnRunCheck()
        {
            Task.Factory.StartNew(this._errorsHandlerService
            .CreateAction(this, "OnRunCheck", "Start Task",
                () =>
                {
                    byte[] actualData = null;
                    UIThreadDispatcher.Instance.Invoke(this._errorsHandlerService
                        .CreateAction(this, "OnRunCheck", "actualData", () => actualData = ActualData));
                    // RunCheck starts its own task, and waiting here keeps the notifications below
                    // until the check has finished.
                    var task = RunCheck(actualData);

                    Task.WaitAll(task);
                    UIThreadDispatcher.Instance.Invoke(this._errorsHandlerService
                        .CreateAction(this, "OnRunCheck", "TalmetraErCount Action", () => this.RaisePropertyChanged(() => this.TalmetraErCount)));
                    if (this.RegName != CheckPartsNames.CameralPart)
                    {
                        UIThreadDispatcher.Instance.Invoke(this._errorsHandlerService
                        .CreateAction(this, "OnRunCheck", "RegName Action", () =>
                        {
                            this.RegName = CheckPartsNames.TalmetraPart;
                        }));

                        // Assigned directly as well because when RegName already equals
                        // TalmetraPart the setter does nothing and so does not run NavigateTo.
                        UIThreadDispatcher.Instance.Invoke(new Action(() => this.Viewmodel = this._talmetraVm));
                    }
                    UIThreadDispatcher.Instance.Invoke(this._errorsHandlerService
                        .CreateAction(this, "OnRunCheck", "ShowCheckResults", () => this.ShowCheckResults = true));
                }));
        }

        /// <summary>
        /// Writes the bytes to a temporary stream and starts the cameral checks of the check view
        /// model on it.
        /// </summary>
        private Task RunCheck(byte[] actualData)
        {
            return Task.Factory.StartNew(_errorsHandlerService
                .CreateAction(this, "RunCheck", "Проверка документа (TALMETRA/Cameral)", "Не удалось проверить документ",
                              () => CanCloseDialog = true,
                              () =>
                              {
                                  using (var stream = StreamLocator.GetTempStream(actualData))
                                  {
                                      Task cameralTask = _talmetraVm.StartCameralDocumentChecks(stream);
                                      // Waiting inside the using block keeps the temporary stream
                                      // open until the check task is done; a null task means no
                                      // check was started and nothing is awaited.
                                      if (cameralTask.IsNotNull()) Task.WaitAll(new[] { cameralTask });

                                  }
                              }));
        }

        private Boolean CanRunCheck()
        {
            return true;
        }

        private void HandleHideDetails()
        {
            this.ShowCheckResults = false;
        }

        private Boolean CanHandleHideDetails()
        {
            return true;
        }

        private bool CanPrint()
        {
            // Printing needs a detected form and a PDF template registered under the "ZENDATRA" key
            // with that form's key.
            return this._formInfo != null && _printFacade.CanPrintPdf(new CompoundKey<string>("ZENDATRA", _formInfo.Key));
        }

        /// <summary>
        /// Gets the document content from the renderer, passing true, and opens the PDF built from
        /// it with the form's key and the catalog. Any failure, including a missing form or
        /// renderer, is shown as an error on the UI thread.
        /// </summary>
        private void OnPrint()
        {
            try
            {
                var key = new CompoundKey<string>("ZENDATRA", this._formInfo.Key);

                var contentTask = this._formRenderer.GetDocumentContent(true);

                Task.WaitAll(contentTask);

                // Printability is checked again with the same key before the PDF is built, as in
                // CanPrint.
                if (this._printFacade.CanPrintPdf(key))
                {
                    this._printFacade.GetPdfAndOpen(
                      contentTask.Result,
                      key,
                      this._catalog,
                      null);
                }
            }
            catch (Exception ex)
            {
                this._dispatcherService.ExecuteInUIThread(() =>
                {
                    this.ErrorDialog.Raise(ex.Message);
                });
            }
        }
        #endregion

        #region Запуск открытия нужной вьюхи

        /// <summary>
        /// While subscribed, every Add or Edit event published on the aggregator reaches this
        /// instance; CleanViewModel removes both handlers.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<AddAdditionalDocumentEvent>()
                .Subscribe(CreateAttachment);

            _eventAggregator
                .GetEvent<EditAdditionalDocumentEvent>()
                .Subscribe(EditAttachment);
        }
        /// <summary>
        /// Opens an existing attachment: the event arguments fill the fields on a background task,
        /// and the form is detected from the attachment's content and not taken from the event.
        /// </summary>
        private void EditAttachment(EditAdditionalDocumentEventArg arg)
        {
            this._freezeIndeicator.Freeze();

            Task.Factory.StartNew(
                _errorsHandlerService.CreateAction(this, "ViewDocumentHandler",
                                     "Отображение документа",
                                     "Произошла ошибка при отображении документа.",
                                     () => CanCloseDialog = true,
                            () =>
                            {
                                this._connection = arg.Connection;
                                this._mainDocument = arg.MainDocument;
                                this._editAttachment = arg.Attachment;
                                this._viewMode = arg.ViewMode;
                                this._route = arg.Route;
                                this._formInfo = _schemasFacade.DetectForm(arg.Attachment.Content);
                                this._saveMainDocumentAction = arg.SaveDocumentAction;

                                ConfigurateViewModelForEditAttach();
                                DisplayAttachment();
                            }), TaskCreationOptions.LongRunning);

        }

        /// <summary>
        /// Sets the title from the form label, builds the catalog (finding a connection if none
        /// came with the event), loads representative data for non-CEO connections and reads the
        /// attachment bytes for the renderer. The Commands notification then makes bindings re-read
        /// the command set.
        /// </summary>
        private void ConfigurateViewModelForEditAttach()
        {
            DocumentName = _formInfo.Label;
            ConfigurateParamsCatalogAttach();

            if (!this._connection.IsCeo)
            {
                this._procurationInfo = Representative.GetRepresentative(this._procurationService.GetProcurationContent(this._connection, this._route));
            }

            using (_taxUowService.GetReadonlyScope())
            {
                this._content = this._editAttachment.Content.ReadAllBytes();
            }

            RaisePropertyChanged(() => this.Commands);
        }

        /// <summary>
        /// When the event brought no connection, this looks up the single available connection for
        /// the main document's route, with its procuration included. None found raises the explicit
        /// exception, and more than one makes SingleOrDefault throw.
        /// </summary>
        private void ConfigurateParamsCatalogAttach()
        {
            if (this._connection == null)
            {
                using (this._taxUowService.GetScope())
                {
                    var connectionRepository = this._dalFacade.Repositories.ConnectionRepository;
                    var connectionQuery = new ConnectionQueryParam()
                    {
                        IsAvailable = true,
                        RouteIdentifier = this._mainDocument.RelatedRoute.Identifier.ToString()
                    };
                    this._connection = connectionRepository.Query(connectionQuery,
                                                                  _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration).SingleOrDefault();
                    if (this._connection == null)
                    {
                        throw new InvalidOperationException("Не найдено доступное подключение для маршрута документа.");
                    }
                }
            }
            // The catalog reads the attachment bytes through a callback, so it gets them at the
            // time it asks for them.
            this._catalog = this._paramsFactory.CreateCatalogForAttachment(this._connection,
              this._mainDocument,
              this._editAttachment,
              () => this._editAttachment.Content.ReadAllBytes());
        }

        /// <summary>
        /// Blocks the calling background thread until the renderer is built, then installs it. For
        /// a mode without a renderer the task is null and Task.WaitAll throws ArgumentException to
        /// the guarded caller.
        /// </summary>
        private void DisplayAttachment()
        {
            var task = CreateRendererFormAttachment();

            Task.WaitAll(task);

            SetRenderer(task.Result);
        }

        private Task<IFormRenderer> CreateRendererFormAttachment()
        {
            switch (_viewMode)
            {
                case ViewMode.New:
                    // A new document is rendered from the form schema and catalog alone, with no
                    // content bytes.
                    return _formRendererFactory.CreateRenderer(this._formInfo, this._catalog);

                case ViewMode.View:
                case ViewMode.Edit:
                case ViewMode.AnswerForInventory:
                    // These modes render the stored _content bytes, and the mode is passed on so
                    // View stays read-only in the form.
                    return _formRendererFactory.CreateRenderer(this._formInfo, this._catalog, _viewMode, _content);
                default:
                    return null;
            }
        }

        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<AddAdditionalDocumentEvent>()
                .Unsubscribe(CreateAttachment);

            _eventAggregator
                .GetEvent<EditAdditionalDocumentEvent>()
                .Unsubscribe(EditAttachment);
        }
        /// <summary>
        /// Starts a new, viewed or edited attachment from an add event, which supplies the form
        /// description, the optional demand document and the answer data.
        /// </summary>
        private void CreateAttachment(AddAdditionalDocumentEventArg arg)
        {
            this._freezeIndeicator.Freeze();

            Task.Factory.StartNew(
                this._errorsHandlerService
                  .CreateAction(this, "ViewDocumentHandler",
                                     "Отображение документа",
                                     "Произошла ошибка при отображении документа.",
                                     () => CanCloseDialog = true,
                            () =>
                            {
                                this._connection = arg.Connection;
                                this._mainDocument = arg.MainDocument;
                                this._formInfo = arg.FormInfo;
                                this._demandDocument = arg.DemandDocument;
                                this._answerData = arg.DataAnswer;
                                this._viewMode = arg.ViewMode;
                                this._route = arg.Route;

                                this._saveMainDocumentAction = arg.SaveDocumentAction;

                                ConfigurateViewModel();
                                DisplayAttachment();
                            }), TaskCreationOptions.LongRunning);
        }
        /// <summary>
        /// View and Edit load the form, connection and content from the edited attachment and count
        /// as already saved. New and AnswerForInventory first prefill _content from the demand when
        /// both the demand and the answer data are present. In every mode the catalog is built and,
        /// for non-CEO connections, representative data is loaded.
        /// </summary>
        private void ConfigurateViewModel()
        {

            switch (this._viewMode)
            {
                case ViewMode.View:
                case ViewMode.Edit:
                    {
                        _isSaved = true;
                        LoadDocument();
                    }

                    break;

                case ViewMode.New:
                case ViewMode.AnswerForInventory:
                    {
                        if (_demandDocument.IsNotNull() && _answerData.IsNotNull())
                        {
                            FillDocumentContent(_demandDocument);
                        }

                        CreateDocument();

                    }
                    break;
            }

            this.ConfigurateParamsCatalog();

            if (!this._connection.IsCeo)
            {
                this._procurationInfo = Representative.GetRepresentative(this._procurationService.GetProcurationContent(this._connection, this._route));
            }

            RaisePropertyChanged(() => this.Commands);
        }
        /// <summary>
        /// Same lookup as ConfigurateParamsCatalogAttach, but the catalog's content callback
        /// returns ActualData from the live form and the form description is passed as well.
        /// </summary>
        private void ConfigurateParamsCatalog()
        {

            if (this._connection == null)
            {
                using (this._taxUowService.GetScope())
                {
                    var connectionRepository = this._dalFacade.Repositories.ConnectionRepository;

                    this._connection =
                      connectionRepository.Query(
                        new ConnectionQueryParam
                            {
                                IsAvailable = true,
                                RouteIdentifier = this._mainDocument.RelatedRoute.Identifier.ToString()
                            },
                        _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration).SingleOrDefault();
                    if (this._connection == null)
                    {
                        throw new InvalidOperationException("Не найдено доступное подключение для маршрута документа.");
                    }
                }
            }


            this._catalog = this._paramsFactory.CreateCatalogForAttachment(
              this._connection,
              this._mainDocument,
              this._editAttachment,
              () => this.ActualData,
              this._formInfo);
        }

        private void CreateDocument()
        {
            DocumentName = _formInfo.Label;
        }
        /// <summary>
        /// Keeps any form or connection already set and fills only the missing ones from the
        /// attachment and the main document's route, then reads the attachment bytes and sets the
        /// title.
        /// </summary>
        private void LoadDocument()
        {
            _errorsHandlerService.CreateAction(this, "LoadDocument", "Загрузка документа", "Произошла ошибка при загрузке документа.",
                () => CanCloseDialog = true,
                () =>
                {
                    using (_taxUowService.GetScope())
                    {
                        var repository = _dalFacade.Repositories.DocumentRepository;

                        _formInfo = _formInfo ?? _schemasFacade.DetectForm(this._editAttachment.Content);


                        _connection = _connection ?? GetConnectionForDocument(_mainDocument);

                        _content = (_editAttachment.Content.ReadAllBytes());
                        DocumentName = _formInfo.Label;
                    }
                })();
        }
        /// <summary>
        /// Returns null for a null document; otherwise it returns the first available connection
        /// for its route and throws if there is none. Unlike the other lookups, it does not include
        /// procuration data.
        /// </summary>
        private IConnection GetConnectionForDocument(IDocument document)
        {
            if (document == null) return null;
            var repository = this._dalFacade.Repositories.ConnectionRepository;
            var connectionQuery = new ConnectionQueryParam
            {
                IsAvailable = true,
                RouteIdentifier = document.RelatedRoute.Identifier.ToString()
            };
            return repository.Query(connectionQuery).First();
        }

        /// <summary>
        /// Устанавливает IFormRenderer. Отображает форму.
        /// </summary>
        private void SetRenderer(IFormRenderer renderer)
        {
            _formRenderer = renderer;
            var handler = _formRenderer as IStructureNotification;
            if (handler != null)
                handler.OnChangeStructureShowing += isShowing =>
                {
                    this.IsShowingStructure = isShowing;
                    this.RaisePropertyChanged(() => this.IsShowingStructure);
                };
            // The visual element is requested on the UI thread even when SetRenderer runs on a
            // background task.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                VisualReportForm = _formRenderer.GetVisualForm();
            });
        }

        /// <summary>
        /// In View mode the stored attachment bytes are returned. In every other mode the renderer
        /// is asked for its content and the caller blocks until it arrives, so a renderer must
        /// already be installed.
        /// </summary>
        private Byte[] ActualData
        {
            get
            {
                // View mode never goes through the renderer, which lets export and XML view work
                // on the stored attachment.
                if (_viewMode == ViewMode.View)
                {
                    return (_editAttachment.Content.ReadAllBytes());
                }
                else
                {
                    var task = _formRenderer.GetDocumentContent();
                    Task.WaitAll(task);
                    {
                        return task.Result;
                    }
                }
            }
        }

        protected Boolean IsFormLoadComplete
        {
            get { return _formRenderer.IsNotNull() && _formRenderer.IsLoadComplete; }
        }

        /// <summary>
        /// Reads and sets the renderer's change flag; both directions need an installed renderer.
        /// Setting false marks the form unchanged and true marks it changed.
        /// </summary>
        private Boolean FormChanged
        {
            get
            {
                //В режиме только просмотра нельзя установить признак того, что форма была изменена
                if (_viewMode == ViewMode.View) return false;
                return _formRenderer.FormHasChanged;
            }
            set
            {
                if (!value) _formRenderer.SetToNotChangedState();
                if (value) _formRenderer.SetToChangedState();
            }
        }

        /// <summary>
        /// Builds the answer's starting content from the demand document. The demand is reloaded in
        /// a read-only scope, converted with the answer data, and the result replaces _content. If
        /// the conversion does not accept the demand's content, an info message is shown and
        /// _content stays as it was.
        /// </summary>
        private void FillDocumentContent(IDocument demandDocument)
        {
            using (this._taxUowService.GetReadonlyScope())
            {
                demandDocument = this._dalFacade.Repositories.DocumentRepository.Reload(demandDocument);
                var conversion = this._xmlConversionFactory.GetTrndsToOttrndsConversion(demandDocument, this._answerData);

                if (conversion.CanConvertFrom(demandDocument.Content))
                {
                    using (Stream stream = conversion.Convert(demandDocument.Content))
                    {
                        this._content = stream.ReadAllBytes();
                    }
                }
                else
                {
                    this._dispatcherService.ExecuteInUIThread(() => this.InfoDialog.Raise("Внимание! Не удалось сформировать ответ на требование"));
                }

                // Keeps the reloaded document reachable until the scope ends, after its content
                // has been used by the conversion.
                GC.KeepAlive(demandDocument);
            }
        }
        #endregion

        /// <summary>
        /// Unfreezes the UI, shows the unsupported-document message and closes the dialog, which
        /// also unsubscribes and disposes the renderer.
        /// </summary>
        void ResetUiAndDisplayUiError()
        {
            this._freezeIndeicator.UnFreeze();
            this.ErrorDialog.Raise(Text.ErrDocumentViewNotSupported);
            this.CanCloseDialog = true;
            return;
        }
    }
}
