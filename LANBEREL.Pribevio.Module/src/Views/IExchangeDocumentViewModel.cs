/*
 * Closable view model for one exchanged document, with read-only flags for signing in progress,
 * signature presence and whether copying is allowed.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IExchangeDocumentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        bool IsSedo { get; }
        bool IsSignBusy { get; }

        bool HasSignature { get; }

        bool CanCopy { get; }
    }
}
