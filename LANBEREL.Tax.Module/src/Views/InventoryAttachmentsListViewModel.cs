/*
 * Shows and edits the attachment list of one document. The constructor wraps the document's
 * attachments in adapters, snapshots them for a later revert, and builds the commands. The view
 * mode decides which commands exist: Browse offers only Close, plus a per-attachment Save and no
 * Delete, while other modes add Add, Save and Save-and-close. Deleting writes the remaining list
 * back to the document and syncs through the attachments service at once. Close restores the
 * snapshot; Save syncs, runs the save action, rebuilds the list and takes a new snapshot. Setting
 * CanCloseDialog to true publishes CloseAttachmentDialodEvent with the document.
 */
namespace LANBEREL.Tax.Module.Views
{
    using LANBEREL.FormInfrastructure.SearchParamEngine;
    using LogicLayer;
    using LogicLayer.Services;
    using LogicLayer.WorkWithDocuments.Attachments;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Module.Events;
    using LANBEREL.Tax.FormInfrastructure.Forms;
    using LANBEREL.FormInfrastructure;
    using Repository.Enums;
    using LANBEREL.Infrastructure.Interface.Services;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using DAL;
    using DAL.Entities;
    using DAL.Services;
    using System.IO;
    using Constants;
    using Utility;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.WPF;
    using LANBEREL.Utility.WPF.Commands;

    /// <summary>
    /// Модель представления списка прикреплений.
    /// </summary>
    internal class InventoryAttachmentsListViewModel : BaseAttachmentsListViewModel, IInventoryAttachmentsListViewModel
    {
        /// <summary>
        /// Список прикреплений.
        /// </summary>
        private List<IAttachmentAdapter> _attachmentsList;

        /// <summary>
        /// Список прикреплений до изменения.
        /// </summary>
        private List<IAttachment> _attachmentsListBeforeEdit;

        /// <summary>
        /// Признак необходимости закрытия окна.
        /// </summary>
        private bool _canClose;

        /// <summary>
        /// Режим просмотра.
        /// </summary>
        private readonly ViewMode _viewMode;

        /// <summary>
        /// Действие по сохранению файла с прикреплениями.
        /// </summary>
        private readonly Func<IDocument> _saveMainDocumentAction;

        /// <summary>
        /// Сервис работы с прикреплениями.
        /// </summary>
        private readonly IAttachmentsService _attachmentsService;

        /// <summary>
        /// Фасед сервиса транспортного слоя.
        /// </summary>
        private readonly ITransportLayerFacade _transportFacade;

        /// <summary>
        /// Сервис поиска значений в search_param.
        /// </summary>
        private readonly ISearchParamEngineService _searchParam;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="InventoryAttachmentsListViewModel"/>.
        /// </summary>
        /// <param name="document">Документ.</param>
        /// <param name="attachmentsService">Сервис работы с прикреплениями.</param>
        /// <param name="viewMode">Режим окна.</param>
        /// <param name="eventAggregator">Агрегатор событий.</param>
        /// <param name="uowService">Прослоейка для работы с БД.</param>
        /// <param name="dalFacade">Фасад сервисов реализации DAL.</param>
        /// <param name="hostFactory">Фабрика хоста.</param>
        /// <param name="regionManager">Менеджер регионов.</param>
        /// <param name="schemasFacade">Фасад контент сервиса.</param>
        /// <param name="transportFacade">Фасед сервиса транспортного слоя.</param>
        /// <param name="searchParam">Сервис поиска значений в search_param.</param>
        /// <param name="docInfoFactory">Фабрика создания файла информации.</param>
        /// <param name="saveMainDocumentAction">Действие по сохранению файла с прикреплениями.</param>
        /// <param name="logger">Логгер.</param>
        /// <param name="printFacade">Печать.</param>
        /// <param name="paramsFactory">Дополнительные параметры документа (ид документа СЭД)</param>
        public InventoryAttachmentsListViewModel(
            IDocument document,
            IAttachmentsService attachmentsService,
            ViewMode viewMode,
            IEventAggregator eventAggregator,
            ITaxUoWService uowService,
            ITaxDalFacade dalFacade,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IFormSchemasFacade schemasFacade,
            ITransportLayerFacade transportFacade,
            ISearchParamEngineService searchParam,
            IDocumentInfoFactory docInfoFactory,
            Func<IDocument> saveMainDocumentAction,
            ILoggerFacade logger,
            ITaxPrintFacade printFacade, IDocumentParamsCatalogFactory paramsFactory)
            : base(uowService, dalFacade, eventAggregator, hostFactory, regionManager, schemasFacade, docInfoFactory, logger, printFacade, paramsFactory)
        {
          _attachmentsService = attachmentsService;
          _transportFacade = transportFacade;
          _searchParam = searchParam;
          _saveMainDocumentAction = saveMainDocumentAction;

          // Must be assigned before SetupAttachments, which enumerates _document.Attachments.
          _document = document;
          _viewMode = viewMode;

          // SetupAttachments fills _attachmentsList, and SetAttachmentStateBeforeEdit enumerates
          // it, so reversing the two calls would enumerate a null list.
          SetupAttachments();
          SetAttachmentStateBeforeEdit();
          ConfigureCommands();
        }

        /// <inheritdoc/>
        public IEnumerable<IAttachmentAdapter> AttachmentsList
        {
            get
            {
                // Attachments of type Notice are hidden from the view but stay in
                // _attachmentsList; DeleteAttachment removes them together with their main
                // attachment.
                foreach (var e in _attachmentsList)
                {
                    if (e.Attachment.ContentType != ContentType.Notice)
                        yield return e;
                }
            }

            set
            {
                if (_attachmentsList == null)
                {
                    _attachmentsList = new List<IAttachmentAdapter>();
                }

                // The same list instance is cleared and refilled. When value is null the list is
                // left empty and no change notification is raised.
                _attachmentsList.Clear();
                if (value.IsNotNull())
                {
                    _attachmentsList.AddRange(value);
                    RaisePropertyChanged(() => AttachmentsList);
                }
            }
        }

        /// <inheritdoc />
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

                // Only true publishes the close event; setting false just raises the property
                // change.
                if (value)
                {
                    _eventAggregator.GetEvent<CloseAttachmentDialodEvent>().Publish(_document);
                }
            }
        }

        /// <summary>
        /// Конфигурировать команды.
        /// </summary>
        private void ConfigureCommands()
        {
            // This runs again after every add, edit and delete. Rebuilding the commands and
            // calling InvalidateRequerySuggested makes WPF re-query CanExecute, which matters for
            // CanAddAttachments because its result depends on the current list.
            Commands.Clear();

            Commands["CloseCommand"] = new DelegateCommand(CloseHandler);

            // In Browse mode CloseCommand is the only list-level command.
            if (_viewMode != ViewMode.Browse)
            {
                Commands["AddAttachmentsCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(AddAttachments, CanAddAttachments));
                Commands["SaveAndCloseCommand"] = new DelegateCommand(SaveAndCloseHandler);
                Commands["SaveCommand"] = new DelegateCommand(SaveHandler);
            }

            RaisePropertyChanged(() => Commands);
            CommandManager.InvalidateRequerySuggested();
        }

        private void EditAttachment(IAttachmentAdapter attachment)
        {
            // SetupAttachments is passed as the callback, so the adapters are rebuilt from the
            // document after the edit.
            _attachmentsService.EditAttachment(_document, attachment.Attachment, SetupAttachments, _viewMode);
            ConfigureCommands();
        }

        private ViewMode GetDocumentViewMode(ViewMode viewMode)
        {
            // Each case returns its own input, so the result always equals viewMode.
            switch (viewMode)
            {
                case ViewMode.Browse:
                    return ViewMode.Browse;
                case ViewMode.Edit:
                    return ViewMode.Edit;
                default:
                    return viewMode;
            }
        }

        /// <summary>
        /// Возможность редактиовать выбранное прикрепление.
        /// </summary>
        /// <param name="attachment">Прикрепленный адаптер.</param>
        /// <returns>Результат проверки.</returns>
        private bool CanEditAttachment(IAttachmentAdapter attachment)
        {
            return _document.IsNotNull() && attachment.IsNotNull() && _attachmentsService.CanEditAttachmentsFor(_document, GetDocumentViewMode(_viewMode));
        }

        /// <summary>
        /// Возможность добавить прикрепления.
        /// </summary>
        /// <returns>Возможность добавить прикрепления.</returns>
        private bool CanAddAttachments()
        {
            // For a document whose content has ED_SED_DOC_ID, adding is also blocked once a
            // Notification attachment exists. Example: such a document with one Notification
            // attachment gives isNotNoticeExist false, so false is returned whatever result is. If
            // _attachmentsList is null, Count yields null, null == 0 is false, and adding is
            // blocked for such documents.
            bool isSeedDoc = _searchParam.GetParamValue(_document.Content, TaxParamNames.ED_SED_DOC_ID) != null;
            bool isNotNoticeExist = _attachmentsList?.Count(e => e.Attachment.ContentType == ContentType.Notification) == 0;
            bool result = _document.IsNotNull() && _attachmentsService.CanAddAttachments(_document) && _viewMode != ViewMode.Browse;
            return isSeedDoc ? isNotNoticeExist && result : result;
        }

        private void AddAttachments()
        {
            // The callback rebuilds the adapters and commands once the service has finished
            // adding.
            _attachmentsService.AddAttachments(_document, () =>
            {
                SetupAttachments();
                ConfigureCommands();
            });
        }

        private void DeleteAttachment(IAttachmentAdapter attachment)
        {
            // Notice attachments whose OriginalName starts with this name without its extension
            // are deleted first. Example: deleting "report.xml" also removes a Notice named
            // "report_notice.xml".
            var attachNameWithoutExtension = Path.GetFileNameWithoutExtension(attachment.Attachment.OriginalName);

            // ToList takes a copy because each delete removes items from _attachmentsList, which
            // cannot be changed while it is being enumerated.
            foreach (var e in _attachmentsList.Where(e => e.Attachment.ContentType == ContentType.Notice && e.Attachment.OriginalName.StartsWith(attachNameWithoutExtension)).ToList())
            {
                DeleteAttachWithoutExtensionCheck(e);
            }

            DeleteAttachWithoutExtensionCheck(attachment);
            ConfigureCommands();
        }

        private void DeleteAttachWithoutExtensionCheck(IAttachmentAdapter attachment)
        {
            _attachmentsList.Remove(attachment);
            // The document's attachments are replaced with the remaining list and synced straight
            // away, so a delete reaches the service before any Save.
            _document.Attachments = _attachmentsList.Select(e => e.Attachment);
            _attachmentsService.SyncAttachments(_document);
            RaisePropertyChanged(() => AttachmentsList);
        }

        /// <summary>
        /// Закрыть без сохранения, вернув прикрепления к исходному состоянию.
        /// </summary>
        private void CloseHandler()
        {
            // Puts back the attachments captured at construction or at the last Save, undoing
            // deletions made since then.
            _document.Attachments = _attachmentsListBeforeEdit;
            CanCloseDialog = true;
        }

        /// <summary>
        /// Сохранить прикрепления и документ.
        /// </summary>
        private void SaveHandler()
        {
            // Sync comes before the save action so the saved document carries the current
            // attachments.
            _attachmentsService.SyncAttachments(_document);
            // If no save action was supplied, the current document is kept.
            _document = _saveMainDocumentAction?.Invoke() ?? _document;
            // The list is rebuilt from the document the save action may have returned, and the new
            // snapshot makes a later Close revert only to this saved state.
            SetupAttachments();
            SetAttachmentStateBeforeEdit();
        }

        private void SaveAndCloseHandler()
        {
            // Saving first means subscribers to the close event receive the saved document.
            SaveHandler();
            CanCloseDialog = true;
        }

        private void SetAttachmentStateBeforeEdit()
        {
            // A new list is built each time and holds the attachments themselves, not their
            // adapters.
            _attachmentsListBeforeEdit = new List<IAttachment>();
            foreach (var attachmentAdapter in _attachmentsList)
            {
                _attachmentsListBeforeEdit.Add(attachmentAdapter.Attachment);
            }
        }

        private void SetupAttachments()
        {
            var attachments = new List<IAttachmentAdapter>();
            foreach (var attachment in _document.Attachments)
            {
                // Each attachment gets its own command collection. Browse mode offers
                // SaveAttachmentCommand in place of DeleteAttachmentCommand; Edit and Open are
                // added in every mode, with Edit gated by CanEditAttachment.
                ICommandCollection attachCommands = new CommandCollection();
                if (_viewMode != ViewMode.Browse)
                {
                    attachCommands["DeleteAttachmentCommand"] = new DelegateCommand<IAttachmentAdapter>(DeleteAttachment);
                }
                else
                {
                    attachCommands["SaveAttachmentCommand"] = new DelegateCommand<IAttachmentAdapter>(HandleSaveAttachment);
                }

                attachCommands["EditAttachment"] = new DelegateCommand<IAttachmentAdapter>(EditAttachment, CanEditAttachment);
                attachCommands["OpenAttachment"] = new DelegateCommand<IAttachmentAdapter>(OpenAttachment);
                attachments.Add(new StandardAttachmentAdapter(attachment, attachment.OriginalName, attachCommands));
            }

            // Assigned through the property setter so the view is notified of the new list.
            AttachmentsList = attachments;
        }

        /// <summary>
        /// Открыть прикрепление.
        /// </summary>
        /// <param name="attachment">Прикрепление.</param>
        /// <param name="viewMode">Режим диалога.</param>
        /// <param name="saveDoc">Континуатор создания/родительский документ.</param>
        protected override void CoreOpenAttachment(
            IAttachment attachment,
            ViewMode viewMode,
            Func<IDocument> saveDoc)
        {
            // The saveDoc argument is not used; the main document's save action is always passed
            // on. The dialog is then closed, which publishes the close event.
            base.CoreOpenAttachment(attachment, viewMode, _saveMainDocumentAction);
            CanCloseDialog = true;
        }

    }
}
