/*
 * Contract for a dialog view model that updates SONO: Configure supplies one callback for success
 * and one for closing, and DialogRequest drives the dialog.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxUpdateSonoViewModel : IWithCommandsViewModel, IViewModel, System.ComponentModel.INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime, INotifyCanCloseChanged
    {
        void Configure(Action onSuccessAction, Action onCloseAction);
        CanCloseUserDialogRequestt DialogRequest { get; }
    }
}
