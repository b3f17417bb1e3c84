/*
 * Runs a dialog that holds at most one attachment for a document, passed in with a view mode at
 * construction. Attachment starts as the document's first attachment. Adding an image is possible
 * only while there is none, the attachments service allows it, and the dialog is not view-only.
 * Delete clears only the local property. CloseView writes the single attachment, or none, back
 * into the document; both close paths then sync through the service, publish
 * CloseAttachmentDialodEvent with the document, and set CanCloseDialog.
 */
using TORDALOR.Utility.Misc;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Entities;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.Services;
using TORDALOR.UpdateServiceProxy;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Windows.Forms;
using LANBEREL.Repository.Entities;
using SPSClientServiceProxy;
using MessageBox = System.Windows.MessageBox;
using LANBEREL.Tax.Module.Views;

namespace LANBEREL.Tax.Module.Views
{
    internal class SimpleBuhReorgAttachmentsViewModel : BaseAttachmentsListViewModel, ISimpleBuhReorgAttachmentsViewModel
    {
        public UserDialogRequest ConfirmDialog { get; private set; }

        private IAttachmentsService _attachmentsService;
        private readonly IDialogService _dialogService;
        private readonly IContentTypeService _contentTypeService;
        private readonly IFileService _fileService;
        private readonly ViewMode _viewMode;


        /// <summary>
        /// True in view mode, which disables adding.
        /// </summary>
        public bool IsOnlyView => _viewMode == ViewMode.View;

        public IAttachment Attachment { get; private set; }

        public SimpleBuhReorgAttachmentsViewModel(
            IDocument document,
            IAttachmentsService attachmentsService,
            ViewMode viewMode,
            IEventAggregator eventAggregator,
            ITaxUoWService uowService,
            ITaxDalFacade dalFacade,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IFormSchemasFacade schemasFacade,
            IDocumentInfoFactory docInfoFactory,
            ILoggerFacade logger,
            IDialogService dialogService,
            IContentTypeService contentTypeService,
            IFileService fileService,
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

            _attachmentsService = attachmentsService;
            _dialogService = dialogService;
            _contentTypeService = contentTypeService;
            _fileService = fileService;

            _document = document;
            _viewMode = viewMode;

            ConfigureCommands();

            // FirstOrDefault yields null when the document has no attachments; any attachments
            // after the first are not shown and are discarded by CloseView.
            Attachment = _document.Attachments.FirstOrDefault();

            ConfirmDialog = new UserDialogRequest();
        }

        private bool _canCloseDialog;

        public bool CanCloseDialog
        {
            get => _canCloseDialog;
            set
            {
                _canCloseDialog = value;

                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        #region IConfirmNavigationRequest

        public bool KeepAlive => false;

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion

        private void ConfigureCommands()
        {
            _commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseView));
            // This path leaves the document's attachment list untouched but still syncs it and
            // notifies listeners.
            _commands["CloseWithoutSaveCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseWithoutSave));
            _commands["AddAttachmentsCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(AddAttachments, CanAddAttachments));

            _commands["OpenAttachmentCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleOpenAttachment));
            _commands["SaveAttachmentCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSaveAttachment));
            _commands["DeleteAttachmentCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(DeleteAttachment));
        }

        public void HandleOpenAttachment()
        {
            // The open, save and delete commands have no can-execute check, so these handlers
            // guard against a missing attachment themselves.
            if (Attachment.IsNotNull())
            {
                OpenExternalAttachment(Attachment);
            }
        }

        private void HandleSaveAttachment()
        {
            if (Attachment.IsNotNull())
            {
                var path = _dialogService.ExecuteSaveFileDialog(Attachment.OriginalName);

                // The dialog result is a pair: First is the DialogResult and Second is the chosen
                // path.
                if (path.First == DialogResult.OK)
                {
                    SaveAttachment(Attachment, path.Second);
                }
            }
        }

        private bool CanAddAttachments()
        {
            // Adding is allowed only with a document, service approval, no current attachment and
            // a mode other than view, so the dialog never holds two.
            return 
                _document.IsNotNull()
                && _attachmentsService.CanAddAttachments(_document) 
                && Attachment.IsNull()
                && !IsOnlyView;
        }

        private void AddAttachments()
        {
            // Only image types feed the file filter, but the stored ContentType is derived from
            // the chosen file's extension below.
            var contentTypes = new[] { ContentType.Image };

            var filter = _contentTypeService.GetFilterFromContentTypes(contentTypes);

            var fileNamePath = _dialogService.ExecuteSelectFileDialog(filter);

            if (fileNamePath.First == DialogResult.OK)
            {
                var attachment = CreateAttachment(Path.GetFileName(fileNamePath.Second));

                attachment.ContentType = _contentTypeService.ContentTypeByExtension(Path.GetExtension(fileNamePath.Second));

                using (var fileStream = _fileService.OpenFile(fileNamePath.Second))
                {
                    // Rewinding to 0 makes the copy start at the beginning of the file regardless
                    // of the stream's initial position.
                    fileStream.Position = 0;

                    fileStream.StreamCopyTo(attachment.Content);
                }

                Attachment = attachment;
            }

            // The notification fires even when the dialog was cancelled, which just rebinds the
            // unchanged value.
            RaisePropertyChanged(() => Attachment);
        }

        private void DeleteAttachment()
        {
            Attachment = null;

            RaisePropertyChanged(() => Attachment);

            // This asks WPF to re-query CanExecute, so the add command becomes enabled again now
            // that Attachment is null.
            CommandManager.InvalidateRequerySuggested();
        }

        private void CloseWithoutSave()
        {
            _attachmentsService.SyncAttachments(_document);

            _eventAggregator.GetEvent<CloseAttachmentDialodEvent>().Publish(_document);

            CanCloseDialog = true;
        }

        private void CloseView()
        {
            var attachments = new List<IAttachment>();

            if (Attachment != null)
            {
                attachments.Add(Attachment);
            }

            // The document's collection is replaced outright, so afterwards it holds zero or one
            // attachment, matching the dialog state.
            _document.Attachments = attachments;

            _attachmentsService.SyncAttachments(_document);

            _eventAggregator.GetEvent<CloseAttachmentDialodEvent>().Publish(_document);

            CanCloseDialog = true;
        }

        /// <summary>
        /// Builds a General attachment with a new identifier, using the file name for both names;
        /// the caller sets ContentType and fills Content.
        /// </summary>
        private IAttachment CreateAttachment(string name)
        {
            return new AttachmentEntity(_logger)
            {
                Identifier = Guid.NewGuid(),
                Name = name,
                OriginalName = name,
                Type = AttachmentType.General,
                CreationDate = DateTime.Now
            };
        }
    }
}
