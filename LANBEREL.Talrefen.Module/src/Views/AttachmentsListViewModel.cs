/*
 * A view model that lets the user edit a document's attachments in a dialog. Configure must run
 * before use: it stores the view mode and save callback, copies the given attachments into a new
 * observable list, builds the commands and raises change notifications so bindings refresh. Adding
 * and deleting change only that list. SaveAndClose passes a copy of the list to the callback,
 * except in view mode, and then sets CanCloseDialog to signal that the dialog may close.
 */
namespace LANBEREL.Talrefen.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;

    using Microsoft.Practices.Prism.Commands;

    using LANBEREL.FormInfrastructure;
    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Список вложений документа РПН. Документ вмещает одно вложение (поле ATTACH), поэтому
    /// добавить файл можно, только пока список пуст.
    /// </summary>
    public class AttachmentsListViewModel : WithCommandsViewModel, IAttachmentsListViewModel
    {
        /// <summary>
        /// Read by IsOnlyView, which blocks adding, deleting and saving when the mode is View.
        /// </summary>
        private ViewMode _viewMode;
        private Action<ICollection<IAttachment>> _saveAttachmentsAction;
        private bool _canClose;

        public AttachmentsListViewModel()
        {
            // Until Configure runs, the list is empty and the mode is the enum default.
            AttachmentsList = new ObservableCollection<IAttachment>();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
        }

        public void Configure(ICollection<IAttachment> attachments, ViewMode viewMode, Action<ICollection<IAttachment>> saveAttachmentsAction)
        {
            _viewMode = viewMode;
            _saveAttachmentsAction = saveAttachmentsAction;
            // The list is replaced rather than filled, so the AttachmentsList notification below
            // is needed for the view to rebind. Edits never touch the caller's collection.
            AttachmentsList = new ObservableCollection<IAttachment>(attachments);

            _commands["AddAttachmentsCommand"] = new DelegateCommand(AddAttachment, () => CanAddAttachments);
            _commands["DeleteAttachmentCommand"] = new DelegateCommand<IAttachment>(DeleteAttachment, a => !IsOnlyView);
            _commands["CloseCommand"] = new DelegateCommand(SaveAndClose);
            // Closing without saving only sets the flag, so list edits are dropped because the
            // save callback is not called.
            _commands["CloseWithoutSaveCommand"] = new DelegateCommand(() => CanCloseDialog = true);

            RaisePropertyChanged(() => AttachmentsList);
            RaisePropertyChanged(() => IsOnlyView);
            RaisePropertyChanged(() => CanAddAttachments);
            RaisePropertyChanged(() => Commands);
        }

        public bool IsOnlyView
        {
            get { return _viewMode == ViewMode.View; }
        }

        public bool CanAddAttachments
        {
            // For example, edit mode with an empty list gives true, while edit mode with one
            // attachment or any view-mode list gives false.
            get { return !IsOnlyView && !AttachmentsList.Any(); }
        }

        public ObservableCollection<IAttachment> AttachmentsList { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmDialog { get; private set; }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Добавляет выбранный пользователем файл.
        /// </summary>
        private void AddAttachment()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            if (dialog.ShowDialog() == true)
            {
                try
                {
                    AddAttachment(dialog.FileName);
                }
                catch (Exception ex)
                {
                    // A file that is missing, locked or unreadable is reported in the error dialog
                    // instead of escaping from the command.
                    ErrorDialog.Raise(ex.Message);
                }
            }
        }

        /// <summary>
        /// Добавляет файл в список вложений.
        /// </summary>
        internal void AddAttachment(string fileName)
        {
            // The bytes are read once, at add time. The writer writes the captured bytes and
            // rewinds the stream to 0 so a reader starts at the beginning; later changes to the
            // file are not seen.
            var content = File.ReadAllBytes(fileName);
            AttachmentsList.Add(new AttachmentEntity(stream =>
            {
                stream.WriteData(content);
                stream.Position = 0;
            })
            {
                // Each added attachment gets a new identifier, and only the file name is kept,
                // without its folder.
                Identifier = Guid.NewGuid(),
                Name = Path.GetFileName(fileName)
            });
            RaisePropertyChanged(() => CanAddAttachments);
        }

        private void DeleteAttachment(IAttachment attachment)
        {
            // The attachment is removed only when the user confirms with OK.
            ConfirmDialog.Raise(string.Format("Удалить вложение {0}?", attachment.Name), CommandInfo.GetInfo("utility:OKCommand", () =>
            {
                AttachmentsList.Remove(attachment);
                RaisePropertyChanged(() => CanAddAttachments);
            }));
        }

        /// <summary>
        /// Передаёт вложения документу и закрывает окно.
        /// </summary>
        private void SaveAndClose()
        {
            if (!IsOnlyView)
            {
                // ToList hands over a snapshot, so later changes to AttachmentsList do not affect
                // what was saved.
                _saveAttachmentsAction(AttachmentsList.ToList());
            }
            CanCloseDialog = true;
        }
    }
}
