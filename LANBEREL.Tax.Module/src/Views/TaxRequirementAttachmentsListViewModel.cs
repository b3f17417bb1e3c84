/*
 * Builds and drives the attachment list shown for one tax requirement document.
 * SetRequirementDocument stores the requirement in _document, works out each attachment's KND from
 * its file name or content, and turns every attachment into an adapter that carries its own
 * per-row command set. Documents created from an attachment are appended right after it as
 * response rows. Creation handlers ask for confirmation through ContinueFromRequest and publish an
 * event; on OK they open a host dialog and show the newest matching document of the requirement's
 * route. The handlers that read _document need SetRequirementDocument to have run first.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Crypto;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.RepositoryXml;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.ObjectModel;
            using LANBEREL.Tax.Module.Events;
using Text = LANBEREL.Resources.Tax.Text;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// ViewModel списка вложений требования
    /// </summary>
    internal class TaxRequirementAttachmentsListViewModel : BaseAttachmentsListViewModel, 
        ITaxRequirementAttachmentsListViewModel
    {
        #region Fields

        /// <summary>
        /// Старая форма описи к документам представленным
        /// </summary>
        private const string oldInventoryKND = "1165034";

        /// <summary>
        /// Новая форма описи к документам представленным
        /// </summary>
        private const string inventoryKND = "1184002";

        /// <summary>
        /// КНД формы уведомления о невозможности представления документов на машинном носителе и (или) по телекоммуникационным каналам связи
        /// </summary>
        private const string impossibilityPresentationKND = "1125045";
        
        /// <summary>
        /// Used only at the end of SetRequirementDocument, so the bound Attachments collection is
        /// replaced on the UI thread even when the list was built elsewhere.
        /// </summary>
        protected readonly IDispatcherService _dispatcherService;

        /// <summary>
        /// Last fallback for finding an attachment's KND: it reads the FormKND parameter from the
        /// attachment content when neither the file name lookup nor the file name parser yielded a
        /// value.
        /// </summary>
        protected readonly ISearchParamEngineService _searchParamEngineService;

        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Passes the shared services on to the base class and keeps the two services only this
        /// list needs. It creates ContinueFromRequest before any command can fire, because the four
        /// creation handlers raise it, and registers the list-wide SaveAllCommand.
        /// </summary>
        public TaxRequirementAttachmentsListViewModel(
            ITaxUoWService uowService, 
            ITaxDalFacade dalFacade, 
            IEventAggregator eventAggregator, 
            IHostContentFactory hostFactory, 
            IRegionManager regionManager, 
            IFormSchemasFacade schemasFacade,
            IDocumentInfoFactory docInfoFactory,
            ILoggerFacade logger,
            IDispatcherService dispatcherService,
            ISearchParamEngineService searchParamEngineService,
            ITaxPrintFacade printFacade,
            IDocumentParamsCatalogFactory paramsFactory)
            : base(
                   uowService, 
                   dalFacade, 
                   eventAggregator, 
                   hostFactory, 
                   regionManager, 
                   schemasFacade, 
                   docInfoFactory, 
                   logger, 
                   printFacade, 
                   paramsFactory)
        {
            _dispatcherService = dispatcherService;
            _searchParamEngineService = searchParamEngineService;
            // Created once per instance and never replaced, since the setter is private; a view
            // bound to it keeps the same request object for its lifetime.
            this.ContinueFromRequest = new UserDialogRequest();
            // Adds SaveAllCommand to the inherited _commands collection; the per-row commands are
            // built later, in SetRequirementDocument.
            this.ConfigureCommands();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Коллекция вложений требования (вложения АИС)
        /// </summary>
        public ObservableCollection<IAttachmentAdapter> Attachments { get; } = new ObservableCollection<IAttachmentAdapter>();

        /// <summary>
        /// Confirmation request raised by CreateExplanation, CreateClarification,
        /// CreateImpossibilityPresentation and CreateInventory, each time with an OK and a Cancel
        /// command.
        /// </summary>
        public UserDialogRequest ContinueFromRequest { get; private set; }

        #endregion

        #region IRegionMemberLifetime Members

        /// <summary>
        /// Returning false tells Prism's region lifetime handling not to keep this view model alive
        /// once its view is deactivated, so each navigation builds a fresh list.
        /// </summary>
        public bool KeepAlive { get {return false; }}

        #endregion

        #region Main part

        /// <summary>
        /// Установить документ-требование
        /// </summary>
        /// <param name="requirement">Документ-требование</param>
        public void SetRequirementDocument(IDocument requirement)
        {
            // Stored first because GetCurrentConnection, GetRelatedDocument, SaveAllAttachments
            // and the error log below all read _document.
            _document = requirement;

            // Adapters are gathered in a local list and published to Attachments only once, at the
            // end, so the bound collection never shows a half-built list.
            ICollection<IAttachmentAdapter> attachmentAdapters = new List<IAttachmentAdapter>();
            
            bool isRequirementDocumentBelongTaxPayer;

            // Read-only unit-of-work scope that covers only the count query; it is disposed before
            // the per-attachment loop starts.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOperationsOnly))
            {
                IDocumentRepository documentRepository = _dalFacade.Repositories.DocumentRepository;

                // Counts non-waiting documents related to this requirement whose content type
                // matches the given flags value (Edited, Packet and Transport combined into one
                // value).
                TaxDocumentQueryParam param = new TaxDocumentQueryParam
                {
                    RelatedForDocument = requirement,
                    IsWaiting = false,
                    DocumentContentTypes = new[] { DocumentContentType.Edited | DocumentContentType.Packet | DocumentContentType.Transport }
                };

                // A count above zero turns on the creation commands for every attachment below;
                // with zero the rows get only open and save commands.
                isRequirementDocumentBelongTaxPayer = documentRepository.QueryCount(param) > 0;
            }

            // Each attachment yields one adapter (none for the XML half of a clarification pair)
            // followed by adapters for the documents created from it, so responses appear directly
            // under their source.
            foreach (IAttachment attachment in requirement.Attachments)
            {
                // Инициализация контекстного меню
                ICommandCollection commands = new CommandCollection();

                // Сначала определяем тип вложения

                // 1. Стандартное вложение
                // 2. Подтипы требования
                // 3. Ответ на требование

                // Чтобы определить его тип, нужен КНД, определяем его по имени файла
                string knd = RepositoryXml.AssociateKndByFileName.GetKndByFileName(attachment.OriginalName).NullIfEmpty();

                // The dictionary lookup by file name comes first; the file name parser is tried
                // only when that lookup gave nothing.
                if (string.IsNullOrEmpty(knd))
                {
                    // A name the parser cannot read is logged with the attachment and requirement
                    // identifiers and then skipped, so one bad name does not stop the list from
                    // loading; knd keeps its earlier value.
                    try
                    {
                        knd = RequirementAttachmentFileName.Parse(attachment.OriginalName)?.Knd;
                    }
                    catch (Exception e)
                    {
                        _logger.Log(string.Format("Ошибка получения имени вложения {0} требования {1}: {2}", attachment.OriginalName, _document.Identifier, e.FullMessage()), Category.Exception, Priority.Medium);
                    }
                }
            
                // Если не удалось получить knd, нужно попробовать получить КНД из файла
                knd = knd ?? _searchParamEngineService.GetParamValue(attachment.Content,
                                                                     TaxParamNames.FormKND)?.ToString();

                // Наименование КНД
                string kndLabel = null;
                // kndLabel stays null when no KND was found, and the adapters below then fall back
                // to the original file name.
                if (!string.IsNullOrEmpty(knd))
                {
                    // The readable form name comes from the shared dictionary keyed by KND.
                    string kndName = Dictionary.NameByKnd(knd);
                    // Only XML files show the code in the label. For example, with knd "1165050"
                    // and name N, "a.xml" gets "КНД 1165050 - N" while "a.pdf" gets just N. The
                    // file name is lowercased before the comparison, so "A.XML" counts as XML.
                    kndLabel = attachment.OriginalName.ToLower().EndsWith(_xmlExtension)
                                   ? string.Format("КНД {0} - {1}", knd, kndName)
                                   : kndName;
                }

                // Writes the KND only when the attachment has none stored yet, so an existing
                // KNDCode is never overwritten and Add never meets a key that is already present;
                // attachment.Knd is set only in this same case.
                if (!attachment.CommonAttachData.ContainsKey(AttachmentParam.KNDCode) && !string.IsNullOrEmpty(knd))
                {
                    attachment.Knd = knd;

                    attachment.CommonAttachData.Add(AttachmentParam.KNDCode, knd);
                }

                // The creation commands are attached only for a requirement that has related
                // documents, as counted above.
                if (isRequirementDocumentBelongTaxPayer)
                {
                    // The switch picks which creation command the row offers; a null or unknown
                    // knd falls to the default branch.
                    switch (knd)
                    {
                        // Rows of this form get two commands: one that creates an inventory and
                        // one that creates an impossibility notice.
                        case "1165013":
                            commands["CreateInventory"] =
                                new DelegateCommand<IAttachmentAdapter>(CreateInventory);
                            commands["CreateImpossibilityPresentation"] =
                                new DelegateCommand<IAttachmentAdapter>(
                                    CreateImpossibilityPresentation);
                            break;

                        // Rows of this form offer creation of an inventory through
                        // CreateClarification.
                        case "1165050":
                            commands["CreateClarification"] =
                                new DelegateCommand<IAttachmentAdapter>(CreateClarification);
                            break;

                        // These three form codes share one explanation command.
                        case "1152006":
                        case "1153007":
                        case "1152029":
                            commands["CreateExplanationCommand"] =
                                new DelegateCommand<IAttachmentAdapter>(CreateExplanation);
                            break;
                        // Every other KND, null included, offers a request through
                        // CreaterRequestToZendatra.
                        default:
                            commands["CreateRequest"] =
                                new DelegateCommand<IAttachmentAdapter>(CreaterRequestToZendatra);
                            break;
                    }
                }

                // Дата формирования
                string attachmentCreationDate = string.Empty;
                // Missing data leaves the creation date as an empty string, so the adapter always
                // receives a non-null value.
                if (attachment.CommonAttachData.ContainsKey(AttachmentParam.AttachmentCreationDate))
                {
                    attachmentCreationDate = attachment.CommonAttachData[AttachmentParam.AttachmentCreationDate].ToString();
                }

                // № документа основания
                string initialDocNumber = string.Empty;
                // Same rule for the base document number: empty string when the key is absent.
                if (attachment.CommonAttachData.ContainsKey(AttachmentParam.InitialDocNumber))
                {
                    initialDocNumber = attachment.CommonAttachData[AttachmentParam.InitialDocNumber].ToString();
                }

                // Если вложение является разъяснением, то надо проверить, не является ли оно частью составного вложения разъяснения
                // Вообще, признак составного вложения лучше доставать из файла в PropertyParser, но, к сожалению, 
                // на данный момент его решили оставить как есть (разъяснение всегда частью составного вложения разъяснения)
                if (knd == "1165050")
                {
                    // Matches attachments by name without extension, and the current attachment
                    // matches itself. For example, "a.xml" and "a.pdf" both give "a", so each of
                    // them finds the pair.
                    IEnumerable<IAttachment> relatedAttachments = requirement.Attachments.Where(e => Path.GetFileNameWithoutExtension(e.OriginalName) == Path.GetFileNameWithoutExtension(attachment.OriginalName));

                    // Формат разъяснения включает в себя 2 файла: xml и pdf
                    if (relatedAttachments.Count() == 2
                        && relatedAttachments.Any(e => Path.GetExtension(e.OriginalName).ToLower() == _xmlExtension)
                        && relatedAttachments.Any(e => Path.GetExtension(e.OriginalName).ToLower() == _pdfExtension))
                    {
                        // Хендлер команды отображения файла на разъяснение в pdf-формате
                        if (Path.GetExtension(attachment.OriginalName).ToLower() == _pdfExtension)
                        {
                            // The PDF row gets an extra command that opens the PDF externally,
                            // while OpenCommand opens the XML partner inside the application.
                            commands["OpenPdfClarificationAttachment"] =
                                new DelegateCommand<ClarificationAttachmentAdapter>(attach => OpenClarificationAttachment(attach, true));

                            // The generic type ClarificationAttachmentAdapter means this command
                            // expects the clarification adapter built just below as its argument.
                            commands["OpenCommand"] =
                                new DelegateCommand<ClarificationAttachmentAdapter>(
                                    attach => OpenClarificationAttachment(attach, false));

                            // Save for the pair goes through the zip handler, which writes both
                            // files of AttachmentList into one archive.
                            commands["SaveCommand"] = new DelegateCommand<IAttachmentAdapter>(HandleSaveAttachmentsInZipArchive);

                            // The adapter is built around the PDF attachment and then given its
                            // XML partner below.
                            var clarificationAttachmentAdapter = new ClarificationAttachmentAdapter(attachment, kndLabel ?? attachment.OriginalName,
                                                                                                    commands,
                                                                                                    attachmentCreationDate,
                                                                                                    initialDocNumber);

                            // The pair holds exactly two items, one of them this attachment, so
                            // the filter leaves just the XML partner.
                            clarificationAttachmentAdapter.AttachmentList.Add(
                                relatedAttachments.SingleOrDefault(e => e != attachment));

                            // Only the PDF half adds a visible row; the XML half of the pair adds
                            // none.
                            attachmentAdapters.Add(clarificationAttachmentAdapter);
                        }

                        // Both halves still add the documents created from them, so responses to
                        // either file are listed.
                        attachmentAdapters.AddRange(GetRelatedAttachments(attachment));

                        // Skips the standard adapter below, so a paired clarification file never
                        // appears as a plain row.
                        continue;
                    }
                }

                // Хендлер команды открытия вложения
                commands["OpenCommand"] = new DelegateCommand<IAttachmentAdapter>(OpenAttachment);

                // Хендлер команды сохранения вложения
                commands["SaveCommand"] = new DelegateCommand<IAttachmentAdapter>(HandleSaveAttachment);

                // Every attachment that is not part of a clarification pair reaches this standard
                // row, whatever its KND.
                attachmentAdapters.Add(new StandardAttachmentAdapter(attachment, kndLabel ?? attachment.OriginalName, commands,
                                             attachmentCreationDate, initialDocNumber));

                attachmentAdapters.AddRange(GetRelatedAttachments(attachment));
            }

            // Clear and AddRange run together on the UI thread, so the previous list is swapped
            // out in one step.
            _dispatcherService.ExecuteInUIThread(() =>
                                       {
                                           Attachments.Clear();
                                           Attachments.AddRange(attachmentAdapters);
                                       });
        }

        #endregion

        #region Private section

        /// <summary>
        /// Получение дополнительных вложений
        /// </summary>
        /// <param name="attachment">Вложение требования</param>
        /// <returns></returns>
        private ICollection<IAttachmentAdapter> GetRelatedAttachments(IAttachment attachment)
        {
            // Each call opens its own read-only scope, so SetRequirementDocument runs one query
            // per attachment.
            ICollection<IAttachmentAdapter> relatedAttachments = new List<IAttachmentAdapter>();

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOperationsOnly))
            {
                IDocumentRepository documentRepository = _dalFacade.Repositories.DocumentRepository;

                // Looks up documents by the attachment identifier turned into a string, the same
                // form the creation events send as InitialDocumentIdentifier.
                var param = new TaxDocumentQueryParam { InitialDocumentIdentifier = Convert.ToString(attachment.Identifier) };

                IEnumerable<IDocument> documents = documentRepository.Query(param);

                foreach (IDocument document in documents)
                {
                    //Определяем состояние документа 
                    var status = _docInfoFactory.GetInfoAbout(document).Status;

                    // Инициализация контекстного меню
                    ICommandCollection commands = new CommandCollection();

                    // Хендлер команды открытия вложения
                    commands["OpenCommand"] = new DelegateCommand<ResponseAttachmentAdapter>(OpenResponse);

                    // Each response adapter keeps the source attachment together with the found
                    // document and its status; the label is the form label from the schema for the
                    // document's KND and version.
                    relatedAttachments.Add(new ResponseAttachmentAdapter(attachment, _schemasFacade.GetFormInfo(document.Knd, document.Version).Label,
                                                                           commands, document, status));
                }
            }

            // An empty collection is returned when no document was created from the attachment.
            return relatedAttachments;
        }

        #endregion

        #region Commands configuration

        /// <summary>
        /// Конфигурация команд
        /// </summary>
        private void ConfigureCommands()
        {
            // The wrapper gives the list-wide save command its CanExecute handling;
            // SaveAllAttachments returns without action when the list is empty.
            _commands["SaveAllCommand"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(SaveAllAttachments));
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Обработчик команды открытия для вложений-ответов
        /// </summary>
        /// <param name="arg">
        /// Ответ
        /// </param>
        private void OpenResponse(ResponseAttachmentAdapter arg)
        {
            // Publishes CloseRequirementViewEvent with a null payload before opening the response
            // in a new host.
            _eventAggregator.GetEvent<CloseRequirementViewEvent>().Publish(null);

            // A new host is created and shown through DialogRequest, then its region is navigated
            // to the document view before the document is sent to it.
            BaseCanCloseContent host = _hostFactory.CreateHost();

            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName, ViewNames.TaxDocumentView);

            // May be null when the route has no available connection; it is passed on to the view
            // unchanged.
            var currentConnection = GetCurrentConnection();

            // A response in the EditedSended status opens in Zendatra mode; any other status opens
            // in Edit mode.
            if (arg.Status == StatementStatus.EditedSended)
            {
                _eventAggregator.GetEvent<ViewDocumentEvent>()
                   .Publish(new ViewDocumentEventArg(arg.Document, ViewMode.Zendatra, currentConnection, _schemasFacade.GetFormInfo(arg.Document.Knd, arg.Document.Version), arg.Document.RelatedRoute));
            }
            else
            {
                _eventAggregator.GetEvent<ViewDocumentEvent>()
                   .Publish(new ViewDocumentEventArg(arg.Document, ViewMode.Edit, currentConnection, _schemasFacade.GetFormInfo(arg.Document.Knd, arg.Document.Version), arg.Document.RelatedRoute));
            }
        }

        /// <summary>
        /// Обработчик команды создания пояснений для вложения
        /// </summary>
        /// <param name="arg"/>
        private void CreateExplanation(IAttachmentAdapter arg)
        {
            // OK and Cancel both publish CreateExplanationEvent with the same attachment name and
            // identifier. Only NeedOpenAfterCreation differs, and only OK goes on to open the
            // newest document.
            ContinueFromRequest.Raise<string>("Документ с пояснениями добавлен в черновики. Открыть?", 
                                              CommandInfo.GetInfo("utility:OKCommand", () =>
                                                          {
                                                              // The event is published first so the new draft
                                                              // already exists when GetRelatedDocument looks for
                                                              // the newest document of the route.
                                                              _eventAggregator.GetEvent<CreateExplanationEvent>()
                                                                  .Publish(new CreateExplanationEvent
                                                                               {
                                                                                   AttachmentName =
                                                                                       arg.Attachment.OriginalName,
                                                                                   NeedOpenAfterCreation = true,
                                                                                    InitialDocumentIdentifier = Convert.ToString(arg.Attachment.Identifier)
                                                                               });

                                                              // The host is shown and navigated before the view
                                                              // event is published, so the document view exists to
                                                              // receive it.
                                                              BaseCanCloseContent host = _hostFactory.CreateHost();

                                                              DialogRequest.Raise(host);

                                                              _regionManager.RequestNavigate(host.RegionName,
                                                                                             ViewNames.TaxDocumentView);

                                                              // Read again at confirmation time from the
                                                              // requirement's route, so the connection in use
                                                              // matches the route.
                                                              var currentConnection = GetCurrentConnection();

                                                              // Takes the newest document with this KND on the
                                                              // requirement's route; it throws when there is none,
                                                              // because GetRelatedDocument ends with Single.
                                                              var doc = GetRelatedDocument("1150129");

                                                              // The draft opens in Zendatra mode, with form info
                                                              // looked up from the found document's own KND and
                                                              // version.
                                                              _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(
                                                                  new ViewDocumentEventArg(doc, ViewMode.Zendatra,
                                                                                           currentConnection,
                                                                                           _schemasFacade.GetFormInfo(
                                                                                               doc.Knd,
                                                                                               doc.Version),
                                                                                               doc.RelatedRoute));
                                                          }),
                                              CommandInfo.GetInfo("utility:CancelCommand", () => _eventAggregator.GetEvent<CreateExplanationEvent>()
                                                                  .Publish(new CreateExplanationEvent
                                                                               {
                                                                                   AttachmentName =
                                                                                       arg.Attachment.OriginalName,
                                                                                   NeedOpenAfterCreation = false,
                                                                                    InitialDocumentIdentifier = Convert.ToString(arg.Attachment.Identifier)
                                                                               })));
        }

        /// <summary>
        /// Обработчик команды создания описи по разъяснению для вложения
        /// </summary>
        /// <param name="arg"/>
        private void CreateClarification(IAttachmentAdapter arg)
        {
            // Publishes InventoryCreateEvent with the OnlyDocumentsInventory type plus the
            // attachment's creation date and base number; this type is the one difference from
            // CreateInventory.
            ContinueFromRequest.Raise<string>("Опись добавлена в черновики. Открыть?", CommandInfo.GetInfo("utility:OKCommand", () =>
            {
                _eventAggregator.GetEvent<InventoryCreateEvent>().Publish(new InventoryCreateEvent
                {
                    AttachmentName = arg.Attachment.OriginalName,
                    InventoryType = InventoryType.OnlyDocumentsInventory,
                    NeedOpenAfterCreation = true,
                    InitialDocumentIdentifier = Convert.ToString(arg.Attachment.Identifier),
                    InitialDocumentCreationDate = GetValueFromCommonAttachData(arg, AttachmentParam.AttachmentCreationDate),
                    InitialDocumentDocNumber = GetValueFromCommonAttachData(arg, AttachmentParam.InitialDocNumber),
                });

                BaseCanCloseContent host = _hostFactory.CreateHost();

                DialogRequest.Raise(host);

                _regionManager.RequestNavigate(host.RegionName, ViewNames.TaxDocumentView);

                var currentConnection = GetCurrentConnection();

                // Accepts either the old or the new inventory form and returns the newest one on
                // the route.
                var doc = GetRelatedDocument(oldInventoryKND, inventoryKND);

                // The form info always uses the new inventory KND with version 5.01, whichever of
                // the two forms was found.
                _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(
                    new ViewDocumentEventArg(
                        doc,
                        ViewMode.Zendatra,
                        currentConnection,
                        _schemasFacade.GetFormInfo(inventoryKND, 5.01m),
                        doc.RelatedRoute));
            }),
            CommandInfo.GetInfo("utility:CancelCommand", () => _eventAggregator.GetEvent<InventoryCreateEvent>().Publish(
                new InventoryCreateEvent
                {
                    AttachmentName = arg.Attachment.OriginalName,
                    InventoryType = InventoryType.OnlyDocumentsInventory,
                    NeedOpenAfterCreation = false,
                    InitialDocumentIdentifier = Convert.ToString(arg.Attachment.Identifier),
                    InitialDocumentCreationDate = GetValueFromCommonAttachData(arg, AttachmentParam.AttachmentCreationDate),
                    InitialDocumentDocNumber = GetValueFromCommonAttachData(arg, AttachmentParam.InitialDocNumber),
                })));
        }

        /// <summary>
        /// Обработчик команды создания уведомления о невозможности представления документов для вложения
        /// </summary>
        /// <param name="arg"/>
        private void CreateImpossibilityPresentation(IAttachmentAdapter arg)
        {
            // Same flow as the other creation handlers, but for the impossibility notice: the
            // event carries the attachment's creation date and base number, and on OK the newest
            // notice is opened.
            ContinueFromRequest
                .Raise<string>("Уведомление о невозможности представления документов добавлено в черновики. Открыть?",
                                              CommandInfo.GetInfo("utility:OKCommand", () =>
                                              {
                                                  _eventAggregator.GetEvent<CreateImpossibilityPresentationEvent>()
                                                  .Publish(new CreateImpossibilityPresentationEvent
                                                  {
                                                      AttachmentName =
                                                           arg.Attachment.OriginalName,
                                                      NeedOpenAfterCreation = true,
                                                      InitialDocumentIdentifier = Convert
                                                          .ToString(arg.Attachment.Identifier),
                                                      InitialDocumentCreationDate = GetValueFromCommonAttachData(
                                                          arg, AttachmentParam.AttachmentCreationDate),
                                                      InitialDocumentDocNumber =
                                                          GetValueFromCommonAttachData(arg, AttachmentParam.InitialDocNumber),
                                                  });

                                                  BaseCanCloseContent host = _hostFactory.CreateHost();

                                                  DialogRequest.Raise(host);

                                                  _regionManager.RequestNavigate(host.RegionName,
                                                                                 ViewNames.TaxDocumentView);

                                                  var currentConnection = GetCurrentConnection();

                                                  // Looks only for the impossibility notice form code
                                                  // defined in the constants above.
                                                  var doc = GetRelatedDocument(impossibilityPresentationKND);

                                                  // The form info uses the constant KND with the found
                                                  // document's version.
                                                  _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(
                                                      new ViewDocumentEventArg(doc, ViewMode.Zendatra,
                                                                               currentConnection,
                                                                               _schemasFacade.GetFormInfo(
                                                                                   impossibilityPresentationKND,
                                                                                   doc.Version),
                                                                                   doc.RelatedRoute));
                                              }),
                                              CommandInfo.GetInfo("utility:CancelCommand", () =>
                                                        _eventAggregator.GetEvent<CreateImpossibilityPresentationEvent>().Publish(
                                                            new CreateImpossibilityPresentationEvent
                                                                {
                                                                    AttachmentName =
                                                                       arg.Attachment.OriginalName,
                                                                    NeedOpenAfterCreation = false,
                                                                    InitialDocumentIdentifier = Convert
                                                                      .ToString(arg.Attachment.Identifier),
                                                                    InitialDocumentCreationDate =
                                                                      GetValueFromCommonAttachData(
                                                                        arg, AttachmentParam.AttachmentCreationDate),
                                                                    InitialDocumentDocNumber =
                                                                      GetValueFromCommonAttachData(
                                                                        arg, AttachmentParam.InitialDocNumber),
                                                                })));

        }

        /// <summary>
        /// Обработчик команды создания описи для вложения
        /// </summary>
        /// <param name="arg"/>
        private void CreateInventory(IAttachmentAdapter arg)
        {
            // Same flow as CreateClarification, except that the event requests a
            // ByDocumentsInventory.
            ContinueFromRequest.Raise<string>("Опись добавлена в черновики. Открыть?", CommandInfo.GetInfo("utility:OKCommand", () =>
            {
                _eventAggregator.GetEvent<InventoryCreateEvent>().Publish(new InventoryCreateEvent
                {
                    AttachmentName = arg.Attachment.OriginalName,
                    InventoryType = InventoryType.ByDocumentsInventory,
                    NeedOpenAfterCreation = true,
                    InitialDocumentIdentifier = Convert.ToString(arg.Attachment.Identifier),
                    InitialDocumentCreationDate = GetValueFromCommonAttachData(arg, AttachmentParam.AttachmentCreationDate),
                    InitialDocumentDocNumber = GetValueFromCommonAttachData(arg, AttachmentParam.InitialDocNumber),
                });

                BaseCanCloseContent host = _hostFactory.CreateHost();

                DialogRequest.Raise(host);

                _regionManager.RequestNavigate(host.RegionName, ViewNames.TaxDocumentView);

                var currentConnection = GetCurrentConnection();

                var doc = GetRelatedDocument(oldInventoryKND, inventoryKND);

                _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(
                    new ViewDocumentEventArg(doc, ViewMode.Zendatra, currentConnection, _schemasFacade.GetFormInfo(inventoryKND, 5.01m), doc.RelatedRoute));
            }),
            CommandInfo.GetInfo("utility:CancelCommand", () => _eventAggregator.GetEvent<InventoryCreateEvent>().Publish(new InventoryCreateEvent
            {
                AttachmentName = arg.Attachment.OriginalName,
                InventoryType = InventoryType.ByDocumentsInventory,
                NeedOpenAfterCreation = false,
                InitialDocumentIdentifier = Convert.ToString(arg.Attachment.Identifier),
                InitialDocumentCreationDate = GetValueFromCommonAttachData(arg, AttachmentParam.AttachmentCreationDate),
                InitialDocumentDocNumber = GetValueFromCommonAttachData(arg, AttachmentParam.InitialDocNumber),
            })));
        }

        /// <summary>
        /// Получить текущее соединение
        /// </summary>
        /// <returns></returns>
        private IConnection GetCurrentConnection()
        {
            // Finds the available connection bound to the route of the current requirement and
            // loads its procuration with it.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                IConnectionRepository connectionRepository = _dalFacade.Repositories.ConnectionRepository;

                var queryParam = new ConnectionQueryParam
                {
                    IsAvailable = true,
                    RouteIdentifier = _document.RelatedRoute.Identifier.ToString(),
                };

                // SingleOrDefault yields null when no available connection exists and throws when
                // more than one matches.
                return connectionRepository.Query(queryParam, _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration).SingleOrDefault();
            }
        }

        /// <summary>
        /// Добыть заполнеявемый документ
        /// </summary>
        /// <returns></returns>
        private IDocument GetRelatedDocument(params string[] knds)
        {
            // Returns the newest document, by creation date, on the requirement's route whose KND
            // is among the given codes, with its route, tax, signatures and content loaded in the
            // same query.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                IDocumentRepository documentRepository = _dalFacade.Repositories.DocumentRepository;

                var queryParam = new TaxDocumentQueryParam
                                     {
                                         WithRoute = true,
                                         ByTaxRouteIdentifier = _document.RelatedRoute.Identifier,
                                         KndCollection = knds,
                                         OrderByCreationDate = OrderBy.Desc,
                                         TakeCount = 1
                                     };

                // TakeCount 1 limits the result to at most one document; Single then throws
                // InvalidOperationException when no document matched.
                return documentRepository.Query(queryParam, _dalFacade.Includes.DocumentIncludes
                                                                      .IncludeRoute.With(_dalFacade.Includes.DocumentIncludes.IncludeTax)
                                                                      .With(_dalFacade.Includes.DocumentIncludes.IncludeSignatures)
                                                                      .With(_dalFacade.Includes.DocumentIncludes.IncludeContent)).Single();
            }
        }

        /// <summary>
        /// Обработчик команды создания запроса для вложения
        /// </summary>
        /// <param name="arg"/>
        private void CreaterRequestToZendatra(IAttachmentAdapter arg)
        {
            // Unlike the other creation handlers, this one shows no confirmation and does no
            // navigation; it only publishes the event with the attachment's name, identifier,
            // creation date and base number.
            _eventAggregator.GetEvent<RequestCreateEvent>().Publish(new RequestCreateEvent
                                                                       {
                                                                           AttachmentName = arg.Attachment.OriginalName,
                                                                           InitialDocumentIdentifier = Convert.ToString(arg.Attachment.Identifier),
                                                                           InitialDocumentCreationDate = GetValueFromCommonAttachData(arg, AttachmentParam.AttachmentCreationDate),
                                                                           InitialDocumentDocNumber = GetValueFromCommonAttachData(arg, AttachmentParam.InitialDocNumber)
                                                                       });
        }

        /// <summary>
        /// Обработчик команды открытия для вложения разъяснения
        /// (<see cref="ClarificationAttachmentAdapter"/>)
        /// </summary>
        /// <param name="adapter">
        /// Адаптер вложения разъяснения (<see cref="ClarificationAttachmentAdapter"/>)
        /// </param>
        /// <param name="isOpenExternal">
        /// Признак открытия вложения во внешнем приложении
        /// </param>
        private void OpenClarificationAttachment(ClarificationAttachmentAdapter adapter, bool isOpenExternal)
        {
            // The in-app open uses the XML half in Edit mode; the external open uses the PDF half.
            if (!isOpenExternal)
            {
                CoreOpenAttachment(adapter.GetXmlAttachment(), ViewMode.Edit);
            }
            else
            {
                OpenExternalAttachment(adapter.GetPdfAttachment());
            }
        }

        /// <summary>
        /// Обработчик команды сохранения для адаптера вложения разъяснения
        /// (<see cref="ClarificationAttachmentAdapter"/>) в zip-архив
        /// </summary>
        /// <param name="adapter">Адаптер вложения</param>
        private void HandleSaveAttachmentsInZipArchive(IAttachmentAdapter adapter)
        {
            // The command is shared with other adapter types, so the handler casts first and does
            // nothing for a non-clarification adapter.
            var clarificationAttachmentAdapter = adapter as ClarificationAttachmentAdapter;

            // Proceeds only when the pair is complete with two files; a null list or any other
            // count returns without a dialog.
            if (clarificationAttachmentAdapter?.AttachmentList == null ||
                clarificationAttachmentAdapter.AttachmentList.Count() != 2)

            {
                return;
            }

            // Создаем имя файла, который будем сохранять с расширением zip
            var zipFileName = $"{Path.GetFileNameWithoutExtension(adapter.Attachment.OriginalName)}{_zipExtension}";

            // The proposed archive name is the attachment name with its extension swapped for the
            // zip extension.
            using (var saveFileDialog = new SaveFileDialog {FileName = zipFileName})
            {
                // Cancelling the dialog returns before any temporary file is touched.
                if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
                try
                {
                    // A fixed folder under the user's temp path holds the pair while the archive
                    // is built.
                    const string tempDirectoryName = "ClarificationAttachment";
                    var tempDirectory = Path.Combine(Path.GetTempPath(), tempDirectoryName);

                    // The folder is deleted with its contents first, so files left by an earlier
                    // save do not end up in the new archive.
                    if (Directory.Exists(tempDirectory))
                    {
                        Directory.Delete(tempDirectory, true);
                    }
                    Directory.CreateDirectory(tempDirectory);

                    foreach (var attachment in clarificationAttachmentAdapter.AttachmentList)
                    {
                        // Each file gets a path kept inside the temporary folder; a bad name
                        // throws and lands in the catch below.
                        SaveAttachment(attachment, GetAttachmentPath(tempDirectory, attachment.OriginalName));
                    }

                    // The archive is built from the temporary folder, with recursion on and an
                    // empty file filter.
                    var fastZip = new FastZip {CreateEmptyDirectories = true};

                    fastZip.CreateZip(saveFileDialog.FileName, tempDirectory, true, string.Empty);

                    // Success is reported only after the archive has been written; any exception
                    // from the folder work, the saves or zipping is shown through ErrorDialog.
                    InfoDialog.Raise(Text.SaveAttachmentsSuccess);
                }
                catch (Exception e)
                {
                    ErrorDialog.Raise(String.Format(Text.SaveAttachmentsError, e.Message));
                }
            }
        }
        /// <summary>
        /// Сохранить все вложения требования
        /// </summary>
        private void SaveAllAttachments()
        {
            // The check uses the displayed adapters, but the files come from
            // _document.Attachments, so only the requirement's own attachments are saved and
            // response rows add no files.
            if (Attachments.Count <= 0)
                return;

            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                    return;

                try
                {
                    // Each file goes straight into the chosen folder; an exception stops the loop,
                    // and files written before it stay on disk.
                    foreach (IAttachment attachment in _document.Attachments)
                    {
                        SaveAttachment(attachment, GetAttachmentPath(folderBrowserDialog.SelectedPath, attachment.OriginalName));
                    }

                    InfoDialog.Raise(Text.SaveAttachmentsSuccess);
                }
                catch (Exception e)
                {
                    ErrorDialog.Raise(String.Format(Text.SaveAttachmentsError, e.Message));
                }
            }
        }

        /// <summary>
        /// Получить путь файла вложения внутри указанной папки
        /// </summary>
        /// <param name="directory">Папка сохранения</param>
        /// <param name="originalName">Имя вложения</param>
        /// <returns>Полный путь файла</returns>
        private static string GetAttachmentPath(string directory, string originalName)
        {
            // The root always ends with one separator; for example, "C:\out" and "C:\out\" both
            // become "C:\out\".
            string root = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Only the last name segment is kept, so "..\a.xml" becomes "a.xml" and the result is
            // "C:\out\a.xml".
            string fileName = Path.GetFileName(originalName);
            string path = Path.GetFullPath(Path.Combine(root, fileName ?? string.Empty));

            // Throws when nothing is left of the name, when the full path falls outside the root,
            // or when it equals the root itself; the comparison ignores case.
            if (string.IsNullOrEmpty(fileName) || !path.StartsWith(root, StringComparison.OrdinalIgnoreCase) || path.Length <= root.Length)
            {
                throw new InvalidOperationException(string.Format("Недопустимое имя вложения: {0}", originalName));
            }

            return path;
        }

        /// <summary>
        /// Returns the stored value as a string, or an empty string when the attachment has no
        /// entry for that parameter; the creation handlers use it for the date and the base number.
        /// </summary>
        private string GetValueFromCommonAttachData(IAttachmentAdapter adapter, AttachmentParam param)
        {
            var retVal = string.Empty;
            if (adapter.Attachment.CommonAttachData.ContainsKey(param))
            {
                retVal = adapter.Attachment.CommonAttachData[param].ToString();
            }
            return retVal;
        }

        #endregion

    }
}
