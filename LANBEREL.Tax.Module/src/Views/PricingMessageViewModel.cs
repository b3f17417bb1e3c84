/*
 * Runs a dialog that gathers scanned files as one captioned group of attachments for a document
 * delivered by SetDocumentForAttachmentsEvent. The constructor subscribes to that event, and its
 * handler stores the document, the continuation and the view mode. It creates a fresh DocumentName
 * and a group id, and when editing it loads existing attachments and takes the caption and group
 * tag from the first of them. Files picked by the user become attachments tagged with the group
 * id. Save validates the input, stamps the caption on each file, replaces the document's
 * attachments that carry this group tag with the current list, closes, and then runs the
 * continuation. Closing unsubscribes the event and sets CanCloseDialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Utility.WPF.Commands;
using FileService = LANBEREL.Utility.IO.FileService;

namespace LANBEREL.Tax.Module.Views
{
    public class PricingMessageViewModel : WithCommandsViewModel,
        IPricingMessageViewModel,
        IRegionMemberLifetime,
        IConfirmNavigationRequest,
        INavigationAware
    {
        #region Common

        protected readonly IEventAggregator _eventAggregator;
        protected readonly IFileService _fileService;
        protected readonly ILoggerFacade _logger;
        protected readonly IShellExecuteHelper _shellExecuteHelper;
        protected readonly ITaxUoWService _uoWService;
        protected IDocument _document;
        protected Action _continuation;

        protected ViewMode _viewMode;

        /// <summary>
        /// False lets Prism remove this view from its region when it is deactivated, instead of
        /// keeping it alive.
        /// </summary>
        public bool KeepAlive => false;

        /// <summary>
        /// Navigation away is never vetoed; the callback is invoked immediately with true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Returning false means Prism never reuses this instance as a navigation target.
        /// </summary>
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

        #region IPricingMessageViewModel implementation

        protected IUIValueContainer<string> _documentName;
        protected bool _canCloseDialog;
        /// <summary>
        /// Tag shared by every attachment of this dialog, stored under CommonTag; Save uses it to
        /// find which document attachments this list replaces.
        /// </summary>
        protected Guid _groupId;

        public ObservableCollection<ITaxMonitoringAttachAdapter> AttachmentFiles { get; } =
            new ObservableCollection<ITaxMonitoringAttachAdapter>();

        public bool CanCloseDialog
        {
            get => _canCloseDialog;
            set
            {
                _canCloseDialog = value;

                // Any assignment, true or false, drops the event subscription, so no later
                // document can be routed into this dialog.
                UnsubscribeEvents();

                RaisePropertyChanged(() => CanCloseDialog);
            }
        }
        

        public IUIValueContainer<string> DocumentName
        {
            get => _documentName;
            private set
            {
                _documentName = value;

                RaisePropertyChanged(() => DocumentName);
            }
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public PricingMessageViewModel(
            IEventAggregator eventAggregator,
            FileService fileService,
            ILoggerFacade logger,
            IShellExecuteHelper shellExecuteHelper,
            ITaxUoWService uoWService)
        {
            _eventAggregator = eventAggregator;
            _fileService = fileService;
            _logger = logger;
            _shellExecuteHelper = shellExecuteHelper;
            _uoWService = uoWService;

            ErrorDialog = new UserDialogRequest();

            ConfigureCommands();
            SubscribeEvents();
        }

        private void ConfigureCommands()
        {
            _commands["SaveAndCloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSaveAndCloseCommand, CanSaveAndClose));
            _commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCloseCommand));
            _commands["SelectAttachmentFilesCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSelectAttachmentFilesCommand, CanSelectAttachmentFiles));
            _commands["DeleteAttachmentFileCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<ITaxMonitoringAttachAdapter>(HandleDeleteAttachmentFileCommand, CanDeleteAttachmentFile));
            _commands["OpenAttachmentCommand"] = new DelegateCommand<ITaxMonitoringAttachAdapter>(HandleOpenAttachmentCommand);
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>()
                .Subscribe(HandleSetDocumentForAttachmentsEvent);
        }

        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>()
                .Unsubscribe(HandleSetDocumentForAttachmentsEvent);
        }

        private void HandleSetDocumentForAttachmentsEvent(SetDocumentForAttachmentsEvent arg)
        {
            _document = arg.Document;
            _continuation = arg.Continuation;
            _viewMode = arg.ViewMode;
            // DocumentName exists only from this point, so Save and the caption binding depend on
            // this event having been handled.
            DocumentName = new UIValueContainer<string>();


            // A new group is assumed; the id is overwritten below when edited attachments already
            // carry a CommonTag. When the edit list is null or empty, AttachmentFiles is left as
            // it is.
            _groupId = Guid.NewGuid();

            if (arg.AttachmentsForEdit != null && arg.AttachmentsForEdit.Any())
            {
                AttachmentFiles.Clear();
                AttachmentFiles.AddRange(arg.AttachmentsForEdit.Select(a => new TaxMonitoringAttachAdapter(a)).Cast<ITaxMonitoringAttachAdapter>());

                if (arg.AttachmentsForEdit.First().CommonAttachData.ContainsKey(AttachmentParam.UserCaption))
                {
                    DocumentName.Value = arg.AttachmentsForEdit.First().CommonAttachData[AttachmentParam.UserCaption].ToString();
                }
                if (arg.AttachmentsForEdit.First().CommonAttachData.ContainsKey(AttachmentParam.CommonTag))
                {
                    // Unboxing requires the stored value to be a boxed Guid; any other type throws
                    // InvalidCastException.
                    _groupId = (Guid)arg.AttachmentsForEdit.First().CommonAttachData[AttachmentParam.CommonTag];
                }
            }
        }

        private void HandleSaveAndCloseCommand()
        {
            // Both checks append to one message, so the user sees every problem in a single error
            // dialog.
            var sb = new StringBuilder();

            if (AttachmentFiles.Count() == 0)
                sb.AppendLine("Не выбраны файлы вложений.");

            if (DocumentName.Value.IsNullEmpty())
                sb.AppendLine(Text.ErrInventoryAttach_InvalidDocName);

            var errMessage = sb.ToString();

            if (!errMessage.IsNullEmptyOrWhiteSpace())
            {
                ErrorDialog.Raise(errMessage);

                return;
            }

            
            foreach (var adapter in AttachmentFiles)
            {
                // Every file in the list, old or new, receives the caption as currently typed.
                adapter.AttachmentFile.CommonAttachData[AttachmentParam.UserCaption] = DocumentName.Value;
            }

            // Example: the document holds A (tag G), B (no tag) and C (tag H), _groupId is G, and
            // the list holds A and D. The Where keeps B and C, and Union appends A and D, which
            // gives B, C, A, D. Files deleted from this group are dropped this way, and Union also
            // removes entries that compare equal.
            _document.Attachments = _document.Attachments
                .Where(a => !a.CommonAttachData.ContainsKey(AttachmentParam.CommonTag) || (Guid)a.CommonAttachData[AttachmentParam.CommonTag] != _groupId)
                .Union(AttachmentFiles.Select(a => a.AttachmentFile)).ToArray();

            // Closing runs first, so the subscription is gone and CanCloseDialog is set before the
            // caller's continuation executes.
            HandleCloseCommand();

            if (_continuation.IsNotNull())
                _continuation();
        }

        /// <summary>
        /// Only view mode disables saving.
        /// </summary>
        private bool CanSaveAndClose()
        {
            return _viewMode != ViewMode.View;
        }

        private void HandleCloseCommand()
        {
            UnsubscribeEvents();
            CanCloseDialog = true;
        }

        private void HandleSelectAttachmentFilesCommand()
        {
            var dialog = new System.Windows.Forms.OpenFileDialog();
            // The filter offers only pdf, png, jpg, jpeg, tif and tiff files, and several can be
            // chosen at once.
            dialog.Filter = "Файл сканированного документа (*.pdf, *.jpg, *.png, *.tiff)| *.pdf; *.png; *.jpg; *.jpeg; *.tif; *.tiff;";
            dialog.Title = "Выберите скан";
            dialog.Multiselect = true;

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (var path in dialog.FileNames)
                {
                    // Each file becomes a Scan attachment with ContentType Image whatever its
                    // extension, tagged with _groupId so Save recognises it as part of this group.
                    var attachmentEntity = new AttachmentEntity(_logger)
                    {
                        Name = Path.GetFileName(path),
                        OriginalName =  Path.GetFileName(path),
                        ContentType = ContentType.Image,
                        CreationDate = DateTime.Now,
                        Type = AttachmentType.Scan,
                        Identifier = Guid.NewGuid(),
                        CommonAttachData = new Dictionary<AttachmentParam, object>
                        {
                            [AttachmentParam.CommonTag] = _groupId
                        }
                    };

                    // The file's stream is handed to StreamCopyTo with the entity's Content and
                    // disposed when the block ends.
                    using (var fileStream = _fileService.OpenFile(path))
                        fileStream.StreamCopyTo(attachmentEntity.Content);

                    AttachmentFiles.Add(new TaxMonitoringAttachAdapter(attachmentEntity));
                }
            }
        }

        private bool CanSelectAttachmentFiles()
        {
            // Picking files is disabled until the event has supplied a document, and in view mode.
            return _document.IsNotNull() && _viewMode != ViewMode.View;
        }

        private void HandleDeleteAttachmentFileCommand(ITaxMonitoringAttachAdapter adapter)
        {
            // Removal is local; the document loses the file only on Save, when the group's
            // attachments are replaced.
            AttachmentFiles.Remove(adapter);
        }

        private bool CanDeleteAttachmentFile(ITaxMonitoringAttachAdapter adapter)
        {
            return _viewMode != ViewMode.View;
        }

        private void HandleOpenAttachmentCommand(ITaxMonitoringAttachAdapter adapter)
        {
            // Each open writes a temp file under a new Guid name with the original extension,
            // inside a read-only unit-of-work scope that is disposed afterwards.
            using (_uoWService.GetReadonlyScope())
                _shellExecuteHelper.CreateAndOpenTemp(Guid.NewGuid().ToString(), Path.GetExtension(adapter.AttachmentFile.OriginalName), adapter.AttachmentFile.Content);
        }
        #endregion

    }
}
