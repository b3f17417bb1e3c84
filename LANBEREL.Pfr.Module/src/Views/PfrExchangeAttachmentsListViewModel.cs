/*
 * Replaces the attachment list each time ShowDocumentAttachmentsEvent arrives. The Close command
 * ends the dialog only by setting CanCloseDialog.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Список вложений импортируемого документа, переданных через ShowDocumentAttachmentsEvent.
    /// </summary>
    internal class PfrExchangeAttachmentsListViewModel : WithCommandsViewModel, IPfrExchangeAttachmentsListViewModel
    {
        private IEnumerable<ExchangeAttachmentAdapter> _attachments = Enumerable.Empty<ExchangeAttachmentAdapter>();
        private bool _canCloseDialog;

        public PfrExchangeAttachmentsListViewModel(IEventAggregator eventAggregator)
        {
            ErrorDialog = new UserDialogRequest();
            // Close has no effect other than setting the flag.
            _commands["Close"] = new DelegateCommand(() => CanCloseDialog = true);
            eventAggregator.GetEvent<ShowDocumentAttachmentsEvent>().Subscribe(OnShowAttachments);
        }

        public IEnumerable<ExchangeAttachmentAdapter> Attachments
        {
            get { return _attachments; }
            private set { _attachments = value; RaisePropertyChanged(() => Attachments); }
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set { _canCloseDialog = value; RaisePropertyChanged(() => CanCloseDialog); }
        }

        public bool KeepAlive { get { return false; } }

        /// <summary>
        /// Content is read from the document only when an adapter asks for it.
        /// </summary>
        private void OnShowAttachments(ShowDocumentAttachmentsEventArg arg)
        {
            // A null list yields an empty list. Path.GetFileName drops any directory part, so a
            // stored name of dir\report.xml is shown as report.xml. ToList builds the adapters
            // once per event, so bindings do not recreate them.
            Attachments = (arg.Attachments ?? new List<LANBEREL.Pfr.DAL.Entities.IDocument>())
                .Select(d => new ExchangeAttachmentAdapter(Path.GetFileName(d.FileName), d.Identifier, () => d.Content))
                .ToList();
        }
    }
}
