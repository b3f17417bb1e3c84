/*
 * Details view model for one document: SetDocument supplies it along with a navigation callback
 * taking an object, and five dialog requests cover closing, send confirmation, info, errors and
 * plain confirmation.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioDirtyDetailsViewModel : IWithCommandsViewModel
    {
        void SetDocument(IDocument document, Action<object> navigateChecksViewAction);
        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest ConfirmSendDialog { get; }
        UserDialogRequest InfoDialog { get; }
        UserDialogRequest ErrorDialog { get; }
        UserDialogRequest ConfirmDialog { get; }
    }
}
