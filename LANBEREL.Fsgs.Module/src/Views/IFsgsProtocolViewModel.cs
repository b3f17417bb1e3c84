/*
 * Contract for a closable view model showing a protocol text that can be set after construction.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsProtocolViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string ProtocolText { get; set; }
    }
}
