/*
 * Command-based view model contract that signals whether it can close and exposes a signing-busy
 * flag.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IExchangeDocumentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        bool IsSignBusy { get; }
    }
}
