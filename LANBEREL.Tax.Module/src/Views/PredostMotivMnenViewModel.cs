/*
 * Lets the user pick files to attach to a document, give them one shared document name and Knd
 * value, and write them back into that document's attachment list. The constructor builds the
 * commands and subscribes to SetDocumentForAttachmentsEvent. The event handler loads the target
 * document, callback, view mode and any attachments being edited, then picks the attachment type
 * and dialog filter. File selection turns each chosen file into an entity tagged with the dialog's
 * group id. Save checks the input, replaces the document's attachments of that group with the
 * current list, closes and runs the callback. Closing detaches the event handler, so later events
 * no longer reach this instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.WPF.Common;
using System.Windows.Forms;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.Module.Views
{
    public class PredostMotivMnenViewModel : WithCommandsViewModel, IPredostMotivMnenViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IFileService _fileService;
        private readonly IAttachmentsService _attachmentsService;
        private readonly ILoggerFacade _logger;
        private readonly IShellExecuteHelper _shellExecuteHelper;
        private readonly ITaxUoWService _uoWService;
        private AttachmentType _currentAttachType;
        private string _filter;
        private IDocument _document;
        /// <summary>
        /// Callback taken from the event and run after a successful save; it may be null.
        /// </summary>
        private Action _continuation;
        private ViewMode _viewMode;
        private IUIValueContainer<String> _documentName;
        /// <summary>
        /// Marks the set of attachments this dialog edits. New files carry it in CommonAttachData,
        /// and on save it selects which of the document's attachments are replaced.
        /// </summary>
        private Guid _groupId;
        private bool _canCloseDialog;
        public ObservableCollection<ITaxMonitoringAttachAdapter> AttachmentFiles { get; } = new ObservableCollection<ITaxMonitoringAttachAdapter>();

        public PredostMotivMnenViewModel(IEventAggregator eventAggregator, FileService fileService,
            IAttachmentsService attachmentsService, ILoggerFacade logger, IShellExecuteHelper shellExecuteHelper, ITaxUoWService uoWService)
        {
            _eventAggregator = eventAggregator;
            _fileService = fileService;
            _attachmentsService = attachmentsService;
            _logger = logger;
            _shellExecuteHelper = shellExecuteHelper;
            _uoWService = uoWService;

            // Created before the commands so the save handler can raise validation errors through
            // it.
            ErrorDialog = new UserDialogRequest();

            ConfigureCommands();
            SubscribeEvents();
        }
        public bool KeepAlive => false;

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is always allowed without prompting.
            continuationCallback(true);
        }
        /// <summary>
        /// Вызывается при попытке перейти по ссылке к текущей области.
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

        public bool CanCloseDialog
        {
            get => _canCloseDialog;
            // Any assignment, false as well as true, detaches the event handler before notifying
            // the view.
            set
            {
                _canCloseDialog = value;
                UnsubscribeEvents();
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }
        public IUIValueContainer<String> DocumentName
        {
            get => _documentName;
            private set { _documentName = value; RaisePropertyChanged(() => DocumentName); }
        }
        public UserDialogRequest ErrorDialog { get; private set; }
        /// <summary>
        /// Текущий тип вложения.
        /// </summary>
        public AttachmentType CurrentAttachType
        {
            get => _currentAttachType;
            private set { _currentAttachType = value; RaisePropertyChanged(() => CurrentAttachType); }
        }
        /// <summary>
        /// Read from the edited attachments or the document when an event arrives, then written
        /// onto every attachment on save.
        /// </summary>
        public string Knd { get; set; }

        #region Commands configuring

        private void ConfigureCommands()
        {
            _commands["SaveAndCloseCommand"] = new AutoCanExecuteCommandWrapper(
                            new DelegateCommand(HandleSaveAndCloseCommand, CanSaveAndClose));

            _commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleCloseCommand));

            _commands["SelectAttachmentFilesCommand"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSelectAttachmentFilesCommand,
                    CanSelectAttachmentFiles));

            _commands["DeleteAttachmentFileCommand"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand<ITaxMonitoringAttachAdapter>(HandleDeleteAttachmentFileCommand,
                    CanDeleteAttachmentFile));

            _commands["OpenAttachmentCommand"] =
                new DelegateCommand<ITaxMonitoringAttachAdapter>(HandleOpenAttachmentCommand);
        }

        #endregion

        #region Events

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Subscribe(HandleSetDocumentForAttachmentsEvent);
        }

        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Unsubscribe(HandleSetDocumentForAttachmentsEvent);
        }

        /// <summary>
        /// Every event resets the dialog state, so one instance can be reused for several documents
        /// while still subscribed.
        /// </summary>
        private void HandleSetDocumentForAttachmentsEvent(SetDocumentForAttachmentsEvent arg)
        {
            _document = arg.Document;
            _continuation = arg.Continuation;
            _viewMode = arg.ViewMode;
            // A fresh container per event discards the name typed for the previous document.
            DocumentName = new UIValueContainer<string>();
            // A new group is used unless the first edited attachment already stores one.
            _groupId = Guid.NewGuid();
            // The list is replaced only when attachments to edit are supplied; with null or an
            // empty list, AttachmentFiles keeps its current items.
            if (arg.AttachmentsForEdit != null && arg.AttachmentsForEdit.Any())
            {
                AttachmentFiles.Clear();
                AttachmentFiles.AddRange(arg.AttachmentsForEdit.Select(a => new TaxMonitoringAttachAdapter(a)).Cast<ITaxMonitoringAttachAdapter>());

                // Shared data is read from the first attachment only, on the rule that every
                // attachment in a group carries the same name, group id and Knd.
                if (arg.AttachmentsForEdit.First().CommonAttachData.ContainsKey(AttachmentParam.DocName))
                {
                    DocumentName.Value = arg.AttachmentsForEdit.First().CommonAttachData[AttachmentParam.DocName].ToString();
                }
                if (arg.AttachmentsForEdit.First().CommonAttachData.ContainsKey(AttachmentParam.GroupId))
                {
                    _groupId = (Guid)arg.AttachmentsForEdit.First().CommonAttachData[AttachmentParam.GroupId];
                }
                if (arg.AttachmentsForEdit.First().CommonAttachData.ContainsKey(AttachmentParam.KNDCode))
                {
                    Knd = arg.AttachmentsForEdit.First().CommonAttachData[AttachmentParam.KNDCode].ToString();
                }
            }
            // Example: ChoisedAttachType is Undefined and the first edited attachment is Xml, so
            // the type is XmlFile; a Pdf or Jpeg first attachment gives PdfFile.
            CurrentAttachType = (arg.ChoisedAttachType != AttachmentType.Undefined)
                ? arg.ChoisedAttachType
                : (arg.AttachmentsForEdit.First().ContentType == ContentType.Xml)
                    ? AttachmentType.XmlFile
                    : AttachmentType.PdfFile;

            if (_currentAttachType == AttachmentType.PdfFile)
            {
                // With an explicitly chosen type, the document's Knd replaces any value read
                // above. When editing with an Undefined type, the stored Knd is kept.
                if (arg.ChoisedAttachType != AttachmentType.Undefined)
                {
                    Knd = _document?.Knd;
                }
                // Lists the same scan and office extensions that GetType maps, so picked files get
                // a known content type.
                _filter = "Файл сканированного документа (*.jpg,*.jpeg,*.tif,*.tiff,*.pdf,*.xls,*.xlsx,*.doc,*.docx)|*.jpg;*.jpeg;*.tif;*.tiff;*.pdf;*.xls;*.xlsx;*.doc;*.docx";
            }
            else
            {
                _filter = "Файл xml (*.xml)|*.xml";
            }

            // Knd is a plain auto-property, so its change is announced here once all branches have
            // set it.
            RaisePropertyChanged(() => Knd);
        }

        #endregion

        #region Commands handling

        private void HandleSaveAndCloseCommand()
        {
            var builder = new StringBuilder();
            // Both checks run before anything is reported, so one dialog shows every problem.
            if (AttachmentFiles.Count() == 0)
            {
                builder.AppendLine("Не выбраны файлы вложений.");
            }
            // Relies on an event having set DocumentName; before that the container is null.
            if (DocumentName.Value.IsNullEmpty())
            {
                builder.AppendLine(Text.ErrInventoryAttach_InvalidDocName);
            }
            var error = builder.ToString();
            if (!error.IsNullEmptyOrWhiteSpace())
            {
                ErrorDialog.Raise(error);
                return;
            }
            // Name and Knd are stamped on every file, including edited ones, so the group stays
            // consistent.
            foreach (var adapter in AttachmentFiles)
            {
                adapter.AttachmentFile.Knd = Knd;
                adapter.AttachmentFile.CommonAttachData[AttachmentParam.DocName] = DocumentName.Value;
                adapter.AttachmentFile.CommonAttachData[AttachmentParam.KNDCode] = Knd;
            }
            // Example: the document holds A (group G), B (no group) and C (group H), and the
            // dialog's group is G with list [A2, D]. The result is B, C, A2, D. Files removed in
            // the dialog drop out because every old group G entry is discarded.
            _document.Attachments = _document.Attachments.Where(a => 
            !a.CommonAttachData.ContainsKey(AttachmentParam.GroupId) || (Guid)a.CommonAttachData[AttachmentParam.GroupId] != _groupId).Union(
            AttachmentFiles.Select(a => a.AttachmentFile)).ToArray();
            // The dialog is closed before the callback runs.
            HandleCloseCommand();
            if (_continuation.IsNotNull())
            {
                _continuation();
            }
        }

        private bool CanSaveAndClose()
        {
            // Saving, selecting and deleting are all disabled in View mode.
            return _viewMode != ViewMode.View;
        }

        private void HandleCloseCommand()
        {
            UnsubscribeEvents();
            CanCloseDialog = true;
        }

        private void HandleSelectAttachmentFilesCommand()
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = _filter;
            openDialog.Title = "Выберите скан";
            openDialog.Multiselect = true;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (var fname in openDialog.FileNames)
                {
                    // Each file becomes a new entity with its own identifier and is tagged with
                    // the dialog's group. Picking the same file twice adds two entries.
                    AttachmentEntity attach = new AttachmentEntity(_logger)
                    {
                        OriginalName = Path.GetFileName(fname),
                        ContentType = GetType(fname),
                        CreationDate = DateTime.Now,
                        Type = _currentAttachType,
                        Identifier = Guid.NewGuid()
                    };
                    attach.Name = attach.OriginalName;
                    attach.CommonAttachData = new Dictionary<AttachmentParam, object>() { { AttachmentParam.GroupId, _groupId } };
                    // The file stream is disposed once its bytes are copied into the entity's
                    // Content.
                    using (Stream fileStream = _fileService.OpenFile(fname, false))
                    {
                        fileStream.StreamCopyTo(attach.Content, 4096, null, null);
                    }
                    AttachmentFiles.Add(new TaxMonitoringAttachAdapter(attach));
                }
            }
        }

        private ContentType GetType(string fileName)
        {
            // The extension is lowercased, so "Scan.TIF" maps to Tiff. Any extension not listed,
            // or none at all, gives Undefined.
            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".jpg": return ContentType.Jpeg;
                case ".jpeg": return ContentType.Jpeg;
                case ".tif": return ContentType.Tiff;
                case ".tiff": return ContentType.Tiff;
                case ".pdf": return ContentType.Pdf;
                case ".doc": return ContentType.Word;
                case ".docx": return ContentType.Word;
                case ".xls": return ContentType.Excel;
                case ".xlsx": return ContentType.Excel;
                case ".xml": return ContentType.Xml;
                default: return ContentType.Undefined;
            }
        }

        private bool CanSelectAttachmentFiles()
        {
            // Needs a document delivered by the event as well as an editable mode.
            return _document.IsNotNull() && _viewMode != ViewMode.View;
        }

        private void HandleDeleteAttachmentFileCommand(ITaxMonitoringAttachAdapter adapter)
        {
            // Only the dialog's list changes; the document itself is updated on save.
            AttachmentFiles.Remove(adapter);
        }

        private bool CanDeleteAttachmentFile(ITaxMonitoringAttachAdapter adapter)
        {
            return _viewMode != ViewMode.View;
        }

        private void HandleOpenAttachmentCommand(ITaxMonitoringAttachAdapter adapter)
        {
            // The content is written to a temporary file with a random name and the original
            // extension, then opened, inside a read-only unit-of-work scope.
            using (_uoWService.GetReadonlyScope())
            {
                _shellExecuteHelper.CreateAndOpenTemp(Guid.NewGuid().ToString(),
                    Path.GetExtension(adapter.AttachmentFile.OriginalName), adapter.AttachmentFile.Content);
            }
        }

        #endregion
    }
}
