/*
 * Contract for a document details view. SetDocument supplies the document and an action taking an
 * object used to navigate to the checks view. The view model exposes dialog requests for closing,
 * send confirmation, information, errors and confirmation.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsDirtyDetailsViewModel : IWithCommandsViewModel
    {
        void SetDocument(IDocument document, Action<object> navigateChecksViewAction);
    
        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ConfirmSendDialog { get; }


        UserDialogRequest InfoDialog { get; }

        UserDialogRequest ErrorDialog { get; }

        UserDialogRequest ConfirmDialog { get; }
    }
}
