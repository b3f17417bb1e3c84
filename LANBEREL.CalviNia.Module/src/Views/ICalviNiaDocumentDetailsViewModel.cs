/*
 * Contract for the document details view model. SetDocument supplies the document, and four dialog
 * requests plus a can-close request let the view ask the user for confirmation or show information
 * and errors.
 */
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.CalviNia.Module.Views
{
    public interface ICalviNiaDocumentDetailsViewModel : IWithCommandsViewModel
    {
        #region Methods

        void SetDocument(IDocument document);

        #endregion

        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ConfirmSendDialog { get; }

        UserDialogRequest InfoDialog { get; }

        UserDialogRequest ErrorDialog { get; }

        UserDialogRequest ConfirmDialog { get; }
    }
}
