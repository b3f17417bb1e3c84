/*
 * Lets the user attach a note to the audit report, an audit report or a unions conclusion to a
 * document received through SetDocumentForAttachmentsEvent. Navigating to the view model
 * subscribes to that event, and the handler stores the document and a continuation. Each choose
 * command is enabled only while the document lacks that attachment type, and the last two also
 * need a matching AttachsForBuh entry. A chosen file is added directly when its extension maps to
 * an allowed content type, or after confirmation otherwise. Adding runs the continuation and sets
 * CanCloseDialog, which unsubscribes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using TORDALOR.Utility.Misc;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Constants;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Tax.Module.Views
{
    internal class BuhAttachmentsViewModel : WithCommandsViewModel, IBuhAttachmentsViewModel
    {
        private IEventAggregator _eventAggregator;
        private IContentTypeService _contentTypeService;
        private bool _canCloseDialog = false;
        private IDocument _document;
        private Action _continuation;
        /// <summary>
        /// Returns the opened stream and full path, or null when the user cancels; the caller owns
        /// the stream.
        /// </summary>
        private Func<Repository.Enums.ContentType[], TORDALOR.Utility.Misc.Tuple<Stream, string>> _openFileFunction;

        [InjectionConstructor]
        public BuhAttachmentsViewModel(
            IEventAggregator eventAggregator, 
            IContentTypeService contentTypeService)
        {
            _eventAggregator = eventAggregator;
            _contentTypeService = contentTypeService;
            ConfirmDialog = new UserDialogRequest();
            // The dialog is disposed on return, but the stream from OpenFile stays open for the
            // caller.
            _openFileFunction = types =>
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.Filter = _contentTypeService.GetFilterFromContentTypes(types);
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return null;
                    return new TORDALOR.Utility.Misc.Tuple<Stream, string>(dialog.OpenFile(), dialog.FileName);
                }
            };
            ConfigureCommands();
        }

        /// <summary>
        /// Runs the injection constructor, then replaces the dialog-based function.
        /// ChoiseFileWithType reads the field on each call, so the replacement applies to every
        /// choose command.
        /// </summary>
        public BuhAttachmentsViewModel(
            IEventAggregator eventAggregator,
            IContentTypeService contentTypeService,
            Func<Repository.Enums.ContentType[], TORDALOR.Utility.Misc.Tuple<Stream, string>> openFileFunction): this(eventAggregator, contentTypeService)
        {
            _openFileFunction = openFileFunction;
        }

        public UserDialogRequest ConfirmDialog { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Navigation away is never blocked.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Returning false stops an existing instance from being reused for a later navigation.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            UnsubscribeEvents();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            SubscribeEvents();
        }

        /// <summary>
        /// Setting either value also unsubscribes, so after closing, a later
        /// SetDocumentForAttachmentsEvent no longer replaces the document.
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                UnsubscribeEvents();
                this.RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        #region CommandHandlers

        private void ConfigureCommands()
        {
            _commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCloseCommand));
            _commands["ChoiseNoteCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleChoiseNoteCommand, CanHandleChoiseNoteCommand));
            _commands["ChoiseAuditReportCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleChoiseAuditReportCommand, CanHandleChoiseAuditReportCommand));
            _commands["ChoiseAuditUnionCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleChoiseAuditUnionCommand, CanHandleChoiseAuditUnionCommand));
        }

        /// <summary>
        /// A note can be added once per document, and unlike the other two commands it ignores
        /// AttachsForBuh. With no document received yet, every choose command is disabled.
        /// </summary>
        private bool CanHandleChoiseNoteCommand()
        {
            if (_document.IsNotNull())
            {
                return !_document.Attachments.Any(a => a.Type.Equals(AttachmentType.NoteToAuditReport));
            }
            return false;
        }

        private void HandleChoiseNoteCommand()
        {
            ChoiseFileWithType(AttachmentType.NoteToAuditReport, Repository.Enums.ContentType.XMLTransport);
        }

        private void HandleChoiseAuditReportCommand()
        {
            ChoiseFileWithType(AttachmentType.AuditReport, Repository.Enums.ContentType.XMLTransport);
        }

        /// <summary>
        /// Example: a document with Knd K and Version V needs an AttachsForBuh entry with FormKND
        /// K, FormVersion V and AuditReport among its AttachmentTypes, and must not already hold an
        /// AuditReport.
        /// </summary>
        private bool CanHandleChoiseAuditReportCommand()
        {
            if (_document.IsNotNull())
            {
                return !_document.Attachments.Any(a => a.Type.Equals(AttachmentType.AuditReport)) &&
                       TaxDocumentConstants.AttachsForBuh
                           .Any(b => _document.Knd == b.FormKND && _document.Version == b.FormVersion && b.AttachmentTypes.Contains(AttachmentType.AuditReport));
            }
            return false;
        }

        /// <summary>
        /// A unions conclusion accepts XML transport, PDF and Word files; the other two types
        /// accept XML transport only.
        /// </summary>
        private void HandleChoiseAuditUnionCommand()
        {
            ChoiseFileWithType(AttachmentType.UnionsConclusion, Repository.Enums.ContentType.XMLTransport, Repository.Enums.ContentType.PDF,
                Repository.Enums.ContentType.MicrosoftWord);
        }

        private bool CanHandleChoiseAuditUnionCommand()
        {
            if (_document.IsNotNull())
            {
                return !_document.Attachments.Any(a => a.Type.Equals(AttachmentType.UnionsConclusion)) &&
                       TaxDocumentConstants.AttachsForBuh
                           .Any(b => _document.Knd == b.FormKND && _document.Version == b.FormVersion && b.AttachmentTypes.Contains(AttachmentType.UnionsConclusion));
            }
            return false;
        }

        private void HandleCloseCommand()
        {
            CanCloseDialog = true;
        }

        #endregion CommandHandlers

        #region PrivateMethods

        private void SubscribeEvents()
        {
            _eventAggregator
                .GetEvent<SetDocumentForAttachmentsEvent>()
                .Subscribe(HandleSetDocumentForAttachmentsEvent);
        }

        private void UnsubscribeEvents()
        {
            _eventAggregator
                .GetEvent<SetDocumentForAttachmentsEvent>()
                .Unsubscribe(HandleSetDocumentForAttachmentsEvent);
        }

        /// <summary>
        /// Each event replaces the previous document and continuation.
        /// </summary>
        private void HandleSetDocumentForAttachmentsEvent(SetDocumentForAttachmentsEvent eventObject)
        {
            _document = eventObject.Document;
            _continuation = eventObject.Continuation;
        }

        /// <summary>
        /// Does nothing when the picker returns null. Example: for the note type (XML transport
        /// only), a file whose extension maps to PDF raises ConfirmDialog, and only its OK command
        /// adds the file. A matching extension adds it at once.
        /// </summary>
        private void ChoiseFileWithType(AttachmentType attachType, params Repository.Enums.ContentType[] types)
        {
            var fileInfo = _openFileFunction(types);
            if (fileInfo.IsNull())
                return;

            var cancelAction = CommandInfo.GetInfo("utility:CancelCommand", () => { });
            var okAction = CommandInfo.GetInfo("utility:OKCommand", () =>
            {
                AddAttachment(fileInfo, attachType);
            });
            if (types.Contains(_contentTypeService.ContentTypeByExtension(Path.GetExtension(fileInfo.Second))))
            {
                AddAttachment(fileInfo, attachType);
            }
            else
            {
                ConfirmDialog.Raise(cancelAction, okAction);
            }
            fileInfo.First.Dispose();
        }

        /// <summary>
        /// The name is taken from the file name without its folder, and the type from its
        /// extension, so a confirmed mismatch keeps the file's real type. The stream is rewound
        /// before copying. The continuation, if not null, runs after the copy and before
        /// CanCloseDialog closes the dialog.
        /// </summary>
        private void AddAttachment(TORDALOR.Utility.Misc.Tuple<Stream, string> fileInfo, AttachmentType attachType)
        {
            var attachment = _document.AddAttachments(Path.GetFileName(fileInfo.Second), attachType);
            attachment.ContentType = _contentTypeService.ContentTypeByExtension(Path.GetExtension(fileInfo.Second));
            using (fileInfo.First)
            {
                fileInfo.First.Position = 0;
                fileInfo.First.StreamCopyTo(attachment.Content);
                _continuation.IfNotNullExecute(x => x());
            }
            CanCloseDialog = true;
        }

        #endregion PrivateMethods
    }
}
