/*
 * Contract for a closable confirmation view model; OnConfirm holds the action to run on
 * confirmation.
 */
using System;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IUpDateCheckXmlViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        Action OnConfirm { get; set; }
    }
}
