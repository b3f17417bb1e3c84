/*
 * Contract for a closable error notification view model whose displayed message is the settable
 * ErrorText.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsErrorNotificationViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string ErrorText { get; set; }
    }
}
