/*
 * Backs a dialog that lists a document's attachments and lets the user add, open, save, edit and
 * delete them. The constructor wraps each attachment in an adapter that carries its own commands,
 * and keeps cloned copies of the attachments so that closing without saving can put them back.
 * Adding and editing go through the attachments service, whose callbacks rebuild the adapter list
 * from the document. Deleting trims the list directly, writes it back to the document and syncs
 * it. Both close paths sync the document, publish CloseAttachmentDialodEvent and set
 * CanCloseDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Delegates;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using System.IO;
using System.Windows.Input;


namespace LANBEREL.Tax.Module.Views
{
    internal class AttachmentsListViewModel :
        BaseAttachmentsListViewModel,
        IAttachmentsListViewModel

    {
        #region Constructors
        /// <summary>
        /// The order of assignments matters here. _document must be set before the mapping call,
        /// because the mapping reads it. The snapshot must be taken after _attachmentsList is
        /// built, because it clones from that list. _canEditAttaches is assigned after the adapters
        /// are made, which still works because their delete commands read it only when CanExecute
        /// is queried.
        /// </summary>
        public AttachmentsListViewModel(IDocument document, IAttachmentsService attachmentsService, ViewMode viewMode,
            IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade, IHostContentFactory hostFactory, IRegionManager regionManager, IFormSchemasFacade schemasFacade, ITransportLayerFacade transportFacade, ISearchParamEngineService searchParam, IDocumentInfoFactory docInfoFactory, ILoggerFacade logger, ITaxPrintFacade printFacade, IDocumentParamsCatalogFactory paramsFactory)
            : base(uowService, dalFacade, eventAggregator, hostFactory, regionManager, schemasFacade, docInfoFactory, logger, printFacade, paramsFactory)
        {
            _attachmentsService = attachmentsService;
            _transportFacade = transportFacade;
            _searchParam = searchParam;
            _document = document;
            _attachmentsList = MapAttachmentToAdapterEnumerable(_document.Attachments).ToList();
            _viewMode = viewMode;
            SetAttachmentStateBeforeEdit();
            ConfigureCommands();
            _canEditAttaches = attachmentsService.CanEditAttachmentsFor(document, ViewMode.Edit);
            ConfirmDialog = new UserDialogRequest();
        }

        ~AttachmentsListViewModel()
        {
        }

        #endregion

        #region Fields
        /// <summary>
        /// Holds adapters for every attachment, printed forms included; AttachmentsList filters the
        /// printed forms out.
        /// </summary>
        private List<IAttachmentAdapter> _attachmentsList;
        /// <summary>
        /// Clones taken at construction; CloseWithoutSave puts these back onto the document.
        /// </summary>
        private List<IAttachment> _attachmentsListBeforeEdit;
        private bool _canClose;
        /// <summary>
        /// Checked against ViewMode.Edit rather than the dialog's own mode; it gates both adding
        /// and deleting.
        /// </summary>
        private bool _canEditAttaches;
        private ViewMode _viewMode;
        private IConnection _connection;
        private IAttachmentsService _attachmentsService;
        private ITransportLayerFacade _transportFacade;
        private ISearchParamEngineService _searchParam;
        /// <summary>
        /// Kept as a field so that the add and delete paths can call RaiseCanExecuteChanged on it
        /// after the list changes.
        /// </summary>
        private DelegateCommand _addAttachmantCommand;
        #endregion


        #region Properties
        /// <summary>
        /// Recomputed on every get by a repository count inside a read-only unit-of-work scope. It
        /// is true only if this is a document and at least one outgoing, non-waiting,
        /// non-attachment document of Description content type is related to it.
        /// </summary>
        public bool CanCreateInventory
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
                {
                   
                    TaxDocumentQueryParam p = new TaxDocumentQueryParam
                    {
                        RelatedForDocument = _document,
                        IsWaiting = false,
                        IsAttachment = false,
                        Direction = Direction.Outgoing,
                        DocumentContentTypes = new[] { DocumentContentType.Description }
                    };
                    return _document.IsDocument && _dalFacade.Repositories.DocumentRepository.QueryCount(p) > 0;
                }
            }
        }

        /// <summary>
        /// Диалоги подтверждения (да/нет)
        /// </summary>
        public UserDialogRequest ConfirmDialog { get; private set; }

        /// <summary>
        /// Клиенту не разрешено ничего с вложениями документа
        /// </summary>
        public bool IsOnlyView
        {
            get
            {
                return _viewMode == ViewMode.ReadOnly;
            }
        }

        #endregion


        #region ViewModel
        /// <summary>
        /// Filtered again on each enumeration, so PrintedForm attachments stay in _attachmentsList
        /// but never reach the view.
        /// </summary>
        public IEnumerable<IAttachmentAdapter> AttachmentsList
        {
            get
            {
                return from a in _attachmentsList where a.Attachment.ContentType != ContentType.PrintedForm select a;
            }
        }
        #endregion

        #region Methods
      
        /// <summary>
        /// Настроить команды представления
        /// </summary>
        private void ConfigureCommands()
        {
            // Commands are stored in the base class's _commands under the names the view binds to.
            _commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseView));
            _addAttachmantCommand = new DelegateCommand(AddAttachments, CanAddAttachments);
            _commands["AddAttachmentsCommand"] = _addAttachmantCommand;

            _commands["CloseWithoutSaveCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseWithoutSave));
        }

        /// <summary>
        /// Редактировать вложение
        /// </summary>
        /// <param name="attachment">вложение, которое необходимо отредактировать</param>
        private void EditAttachment(IAttachmentAdapter attachment)
        {
            // The service calls back after the edit. The callback rebuilds every adapter from
            // _document.Attachments, so each attachment gets a fresh command set.
            _attachmentsService.EditAttachment(_document, attachment.Attachment, () =>
            {
                _attachmentsList = MapAttachmentToAdapterEnumerable(_document.Attachments).ToList();
                RaisePropertyChanged(() => AttachmentsList);
            }, _viewMode);
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// All four conditions must hold. A read-only view blocks adding even when the service
        /// would allow it.
        /// </summary>
        private bool CanAddAttachments()
        {
            return _canEditAttaches &&
                ObjectExtensions.IsNotNull(_document) &&
                _attachmentsService.CanAddAttachments(_document) &&
                !IsOnlyView;
        }

        /// <summary>
        /// Добавление файлов к документу
        /// </summary>
        private void AddAttachments()
        {
            try
            {
                // Three callbacks are passed. The first refreshes the list after files are added.
                // The second shows a yes/no dialog whose actions return an error text, where null
                // or empty means success. The third shows an information message.
                _attachmentsService.AddAttachments(_document, () =>
                {
                    _attachmentsList = MapAttachmentToAdapterEnumerable(_document.Attachments).ToList();
                    RaisePropertyChanged(() => AttachmentsList);
                    _addAttachmantCommand.RaiseCanExecuteChanged();
                }, (string messageText, Func<string> changeFilesAction, Func<string> cancelAction) =>
                {
                    ConfirmDialog.Raise(messageText,
                        CommandInfo.GetInfo("utility:OKCommand", () =>
                        {
                            var errorMessage = changeFilesAction();
                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                ErrorDialog.Raise(errorMessage);
                            }
                        }),
                        CommandInfo.GetInfo("utility:CancelCommand", () =>
                        {
                            var errorMessage = cancelAction();
                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                ErrorDialog.Raise(errorMessage);
                            }
                        }));
                }, (string messageText) =>
                {
                    InfoDialog.Raise(messageText);
                });
                CommandManager.InvalidateRequerySuggested();
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log, while the user only sees the top-level
                // message.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                ErrorDialog.Raise(ex.Message);
            }
        }

        private void DeleteAttachment(IAttachmentAdapter attachment)
        {
            // Printed forms are matched by name prefix. For example, deleting "Report.xml" gives
            // the prefix "Report", so printed forms "Report.pdf" and also "Report2.pdf" are
            // removed first, then the attachment itself.
            string attachNameWithoutExtension = Path.GetFileNameWithoutExtension(attachment.Attachment.OriginalName);
            // Materialised with ToList, because each deletion removes from _attachmentsList and
            // enumerating it lazily would fail.
            List<IAttachmentAdapter> forDeletedAttachments = (from e in _attachmentsList
                                                              where e.Attachment.ContentType == ContentType.PrintedForm &&
                                                              e.Attachment.OriginalName.StartsWith(attachNameWithoutExtension)
                                                              select e).ToList();
            foreach (IAttachmentAdapter forDel in forDeletedAttachments)
            {
                DeleteAttachWithoutExtensionCheck(forDel);
            }

            DeleteAttachWithoutExtensionCheck(attachment);
            _addAttachmantCommand.RaiseCanExecuteChanged();
        }

        private void DeleteAttachWithoutExtensionCheck(IAttachmentAdapter attachment)
        {
            // Remove works by adapter reference. The document is then reassigned and synced on
            // every call, one call per deleted item.
            _attachmentsList.Remove(attachment);
            _document.Attachments = _attachmentsList.Select(e => e.Attachment);
            _attachmentsService.SyncAttachments(_document);
            RaisePropertyChanged(() => AttachmentsList);
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Закрыть представление без сохранения изменений
        /// </summary>
        private void CloseWithoutSave()
        {
            // Restores the cloned snapshot, then syncs so the service sees the pre-edit state
            // rather than the current list.
            _document.Attachments = _attachmentsListBeforeEdit;
            _attachmentsService.SyncAttachments(_document);
            // Subscribers receive the document in its restored state.
            _eventAggregator.GetEvent<CloseAttachmentDialodEvent>().Publish(_document);
            CanCloseDialog = true;
        }

        /// <summary>
        /// Закрыть представление
        /// </summary>
        private void CloseView()
        {
            // Unlike CloseWithoutSave, this keeps the current attachments and only syncs them.
            _attachmentsService.SyncAttachments(_document);
            _eventAggregator.GetEvent<CloseAttachmentDialodEvent>().Publish(_document);
            CanCloseDialog = true;
        }
        
        /// <summary>
        /// Raising the change lets a bound view react and close; the shown code only ever sets it
        /// to true.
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
        /// Колекция вложений до редактирования
        /// </summary>
        private void SetAttachmentStateBeforeEdit()
        {
            // Clones are stored so that later edits to the live attachment objects do not alter
            // the snapshot.
            _attachmentsListBeforeEdit = new List<IAttachment>();
            foreach (var attachment in _attachmentsList)
            {
                _attachmentsListBeforeEdit.Add(attachment.Attachment.Clone());
            }
        }

        private IEnumerable<IAttachmentAdapter> MapAttachmentToAdapterEnumerable(IEnumerable<IAttachment> attachmentList)
        {
            var adapters = new List<IAttachmentAdapter>();
            // Evaluated once per mapping, using whatever _viewMode holds at that moment. When it
            // is false, the adapters get no EditAttachment command at all.
            bool canEdit = ObjectExtensions.IsNotNull(_document) && _attachmentsService.CanEditAttachmentsFor(_document, _viewMode);
            foreach (IAttachment attachment in attachmentList)
            {
                var attachmentCommands = new CommandCollection();
                // CanExecute reads _canEditAttaches at query time, not at creation.
                attachmentCommands["DeleteAttachmentCommand"] = new DelegateCommand<IAttachmentAdapter>(DeleteAttachment, a => _canEditAttaches);
                attachmentCommands["OpenAttachment"] = new DelegateCommand<IAttachmentAdapter>(OpenAttachment);
                attachmentCommands["SaveAttachmentCommand"] = new DelegateCommand<IAttachmentAdapter>(HandleSaveAttachment);
                if (canEdit)
                {
                    attachmentCommands["EditAttachment"] = new DelegateCommand<IAttachmentAdapter>(EditAttachment);
                }
                // The attachment's original name is passed as the adapter's display name.
                adapters.Add(new StandardAttachmentAdapter(attachment, attachment.OriginalName, attachmentCommands));
            }
            return adapters;
        }
        #endregion

        #region Base позиция 2:
         /// <summary>
         /// Any saveDoc delegate passed in is dropped: the base receives null. Opening an
         /// attachment also marks the dialog as closable.
         /// </summary>
         protected override void CoreOpenAttachment(IAttachment attachment, ViewMode viewMode, Func<IDocument> saveDoc)
        {
            base.CoreOpenAttachment(attachment, viewMode, null);
            CanCloseDialog = true;
        }
        #endregion
     }
}
