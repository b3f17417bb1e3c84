/*
 * Contract for the details view model of one document exchange. The exchange is handed in through
 * SetExchange. The view model exposes dialog requests for confirming a send, confirming other
 * actions, giving information, reporting errors and closing.
 */
using System.ComponentModel;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrDirtyDetailsViewModel : IViewModel, INotifyPropertyChanged
        , IWithCommandsViewModel
    {
        /// <summary>
        /// The exchange enters only through this method; no getter for it is declared.
        /// </summary>
        void SetExchange(IDocumentExchange exchange);
        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ConfirmSendDialog { get; }
        UserDialogRequest InfoDialog { get; }
        UserDialogRequest ErrorDialog { get; }
        UserDialogRequest ConfirmDialog { get; }
        /// <summary>
        /// Диалоговое окно с предупреждением, что необходимо включить ПОПД
        /// </summary>
        UserDialogRequest DisabledPOPDErrorDialog { get; }
    }
}
