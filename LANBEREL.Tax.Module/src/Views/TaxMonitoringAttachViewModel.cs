/*
 * Drives a dialog that collects scanned PDF files into one attachment group under a document name
 * the user enters. The view model learns its document only through SetDocumentForAttachmentsEvent,
 * subscribed in the constructor and unsubscribed when the dialog closes. That event also sets the
 * view mode and the continuation, and when editing it supplies the existing group's files, name
 * and group id. Selected files become new attachment entities tagged with the current group id.
 * Saving validates the input, stamps the name on every file, replaces that group in the document's
 * attachments, closes the dialog and then runs the continuation.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using Microsoft.Practices.Prism;
using LANBEREL.FormInfrastructure;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Tax.Module.Views
{
    public class TaxMonitoringAttachViewModel : WithCommandsViewModel, ITaxMonitoringAttachViewModel 
    {
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IFileService _fileService;
        protected readonly IAttachmentsService _attachmentsService;
        protected readonly ILoggerFacade _logger;
        protected readonly IShellExecuteHelper _shellExecuteHelper;
        protected readonly ITaxUoWService _uoWService;

        /// <summary>
        /// Null until the event arrives, so file selection stays disabled and Knd is null before
        /// then.
        /// </summary>
        protected IDocument _document;
        protected Action _continuation;

        protected ViewMode _viewMode;
        protected IUIValueContainer<string> _documentName;
        /// <summary>
        /// Catalog key that marks which attachments belong to the group being edited. Saving
        /// replaces every document attachment that carries it.
        /// </summary>
        protected Guid _groupId;

        protected bool _canCloseDialog;

        public TaxMonitoringAttachViewModel(
            IEventAggregator eventAggregator,
            FileService fileService,
            IAttachmentsService attachmentsService,
            ILoggerFacade logger,
            IShellExecuteHelper shellExecuteHelper,
            ITaxUoWService uoWService)
        {
            _eventAggregator = eventAggregator;
            _fileService = fileService;
            _attachmentsService = attachmentsService;
            _logger = logger;
            _shellExecuteHelper = shellExecuteHelper;
            _uoWService = uoWService;

            // Raised with the validation message when saving is refused.
            ErrorDialog = new UserDialogRequest();

            ConfigureCommands();
            // The subscription must exist before the sender publishes the event, since the event
            // is the only way the document reaches this view model.
            SubscribeEvents();
        }

        public ObservableCollection<ITaxMonitoringAttachAdapter> AttachmentFiles { get; } = new ObservableCollection<ITaxMonitoringAttachAdapter>();

        #region Navigation interface

        /// <summary>
        /// With KeepAlive and IsNavigationTarget both false, an instance is not reused for another
        /// navigation. ConfirmNavigationRequest always allows leaving.
        /// </summary>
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

        #region State properties

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                // Any assignment, true or false, ends the event subscription.
                UnsubscribeEvents();
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public IUIValueContainer<string> DocumentName
        {
            get { return _documentName; }
            private set
            {
                _documentName = value;
                RaisePropertyChanged(() => DocumentName);
            }
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public string Knd
        {
            get { return _document?.Knd; }
        }

        #endregion

        #region Command Handlers

        private void ConfigureCommands()
        {
            Commands["SaveAndCloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSaveAndCloseCommand, CanSaveAndClose));
            Commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCloseCommand));
            Commands["SelectAttachmentFilesCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSelectAttachmentFilesCommand, CanSelectAttachmentFiles));
            Commands["DeleteAttachmentFileCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<ITaxMonitoringAttachAdapter>(HandleDeleteAttachmentFileCommand, CanDeleteAttachmentFile));
            Commands["OpenAttachmentCommand"] = new DelegateCommand<ITaxMonitoringAttachAdapter>(HandleOpenAttachmentCommand);
        }


        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Subscribe(HandleSetDocumentForAttachmentsEvent);
        }

        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Unsubscribe(HandleSetDocumentForAttachmentsEvent);
        }

        private void HandleSetDocumentForAttachmentsEvent(SetDocumentForAttachmentsEvent arg)
        {
            _document = arg.Document;
            _continuation = arg.Continuation;
            _viewMode = arg.ViewMode;

            // Every event starts with an empty name and a fresh group id, so a new group is
            // created unless the edited files carry their own id.
            DocumentName = new UIValueContainer<string>();
            _groupId = Guid.NewGuid();
            // Knd is computed from _document, so its change has to be announced explicitly.
            RaisePropertyChanged(() => Knd);

            // Only a non-empty edit set replaces the file list; otherwise AttachmentFiles keeps
            // its current items.
            if (arg.AttachmentsForEdit != null && arg.AttachmentsForEdit.Any())
            {
                AttachmentFiles.Clear();
                AttachmentFiles.AddRange(arg.AttachmentsForEdit.Select(a => new TaxMonitoringAttachAdapter(a)).Cast<ITaxMonitoringAttachAdapter>());
                // The name and the group id are read from the first edited attachment only.
                if (arg.AttachmentsForEdit.First().CommonAttachData.ContainsKey(AttachmentParam.ProvidingDocument))
                {
                    DocumentName.Value = arg.AttachmentsForEdit.First().CommonAttachData[AttachmentParam.ProvidingDocument].ToString();
                }
                if (arg.AttachmentsForEdit.First().CommonAttachData.ContainsKey(AttachmentParam.AttachmentCatalog))
                {
                    // The unboxing cast needs a Guid stored under the key, which is how
                    // HandleSelectAttachmentFilesCommand stores it.
                    _groupId = (Guid)arg.AttachmentsForEdit.First().CommonAttachData[AttachmentParam.AttachmentCatalog];
                }
            }
        }

        private void HandleSaveAndCloseCommand()
        {
            // Both checks run before anything is reported, so with no files and an empty name the
            // dialog shows two lines.
            var sb = new StringBuilder();
            if (AttachmentFiles.Count() == 0)
            {
                sb.AppendLine("Не выбраны файлы вложений.");
            }
            if (DocumentName.Value.IsNullEmpty())
            {
                sb.AppendLine(Text.ErrInventoryAttach_InvalidDocName);
            }

            var error = sb.ToString();
            if (!error.IsNullEmptyOrWhiteSpace())
            {
                ErrorDialog.Raise(error);
                return;
            }
            foreach (var a in AttachmentFiles)
            {
                // Every file carries the name, so the group's title can be read from any of its
                // members.
                a.AttachmentFile.CommonAttachData[AttachmentParam.ProvidingDocument] = DocumentName.Value;
            }
            // Keeps attachments with no catalog or with another group id, then appends the listed
            // files through Union, which drops duplicates. For example, X(no catalog), Y(group G)
            // and Z(group H), edited with files Y and W for G, gives X, Z, Y, W. Files deleted
            // from the list drop out because all of G is removed first.
            _document.Attachments = _document.Attachments
                .Where(a => !a.CommonAttachData.ContainsKey(AttachmentParam.AttachmentCatalog) || (Guid)a.CommonAttachData[AttachmentParam.AttachmentCatalog] != _groupId)
                .Union(AttachmentFiles.Select(a => a.AttachmentFile)).ToArray();
            
            // Closing, which also unsubscribes, happens before the optional continuation runs.
            HandleCloseCommand();

            if (_continuation.IsNotNull()) _continuation();
        }
        private bool CanSaveAndClose()
        {
            return _viewMode != ViewMode.ReadOnly;
        }

        private void HandleCloseCommand()
        {
            UnsubscribeEvents();
            CanCloseDialog = true;
        }

        private void HandleSelectAttachmentFilesCommand()
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = $"Файл сканированного документа (*.pdf)|*.pdf";
            openFileDialog.Title = "Выберите скан";
            openFileDialog.Multiselect = true;
            var res = openFileDialog.ShowDialog();

            if (res == System.Windows.Forms.DialogResult.OK)
            {
                foreach (var fileName in openFileDialog.FileNames)
                {
                    // Each picked file becomes a separate PDF document attachment with a new
                    // identifier. Name and OriginalName are both the file name without its folder.
                    var attachment = new AttachmentEntity(_logger)
                    {
                        OriginalName = Path.GetFileName(fileName),
                        ContentType = ContentType.PDF,
                        CreationDate = DateTime.Now,
                        Type = AttachmentType.Document,
                        Identifier = Guid.NewGuid()
                    };
                    attachment.Name = attachment.OriginalName;
                    // Tagging with the current _groupId is what makes saving place the file in
                    // this group.
                    attachment.CommonAttachData = new System.Collections.Generic.Dictionary<AttachmentParam, object>() { { AttachmentParam.AttachmentCatalog, _groupId } };
                    using (var stream = _fileService.OpenFile(fileName, false))
                    {
                        // The file's bytes are copied into the attachment's content, and the file
                        // stream is disposed afterwards. Nothing reaches the document until
                        // saving.
                        stream.StreamCopyTo(attachment.Content);
                    }
                    AttachmentFiles.Add(new TaxMonitoringAttachAdapter(attachment));
                }
            }
        }
        private bool CanSelectAttachmentFiles()
        {
            return _document.IsNotNull() && _viewMode != ViewMode.ReadOnly;
        }

        private void HandleDeleteAttachmentFileCommand(ITaxMonitoringAttachAdapter adapter)
        {
            // Only the dialog list changes here; the document is updated when saving.
            AttachmentFiles.Remove(adapter);
        }
        private bool CanDeleteAttachmentFile(ITaxMonitoringAttachAdapter adapter)
        {
            return _viewMode != ViewMode.ReadOnly;
        }

        private void HandleOpenAttachmentCommand(ITaxMonitoringAttachAdapter adapter)
        {
            using (_uoWService.GetReadonlyScope())
            {
                // The content is passed to CreateAndOpenTemp under a new Guid name with the
                // original extension, inside a read-only unit-of-work scope.
                _shellExecuteHelper.CreateAndOpenTemp(Guid.NewGuid().ToString(), Path.GetExtension(adapter.AttachmentFile.OriginalName), adapter.AttachmentFile.Content);
            }
        }
        #endregion
    }
}
