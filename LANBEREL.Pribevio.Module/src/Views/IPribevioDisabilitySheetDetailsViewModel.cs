/*
 * Details view model for one disability sheet, given through SetDisabiltySheet, with busy state
 * and a closable dialog request.
 */
using System.Windows.Controls;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioDisabilitySheetDetailsViewModel : IWithCommandsViewModel
    {
        void SetDisabiltySheet(IDisabiltySheet disabiltySheet);
        CanCloseUserDialogRequestt DialogRequest { get; }
        bool IsBusy { get; }
    }
}
