/*
 * View model for a dialog that lists a document's attachments. Configure swaps in the list to
 * show. The close command only sets a flag, and the flag's setter raises a change notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Shows the attachments of a document in a dialog.
    /// </summary>
    public class AttachmentsListViewModel : WithCommandsViewModel, IAttachmentsListViewModel
    {
        private bool _canClose;

        public AttachmentsListViewModel()
        {
            AttachmentsList = new ObservableCollection<IAttachment>();
            ErrorDialog = new UserDialogRequest();
            // The close command has no can-execute condition, so it is always enabled.
            _commands["CloseCommand"] = new DelegateCommand(() => CanCloseDialog = true);
        }

        public ObservableCollection<IAttachment> AttachmentsList { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public void Configure(ICollection<IAttachment> attachments)
        {
            // Builds a new collection from the given items rather than refilling the old one, so
            // bound views see it only through the notification below; a null argument throws here.
            AttachmentsList = new ObservableCollection<IAttachment>(attachments);
            RaisePropertyChanged(() => AttachmentsList);
        }
    }
}
