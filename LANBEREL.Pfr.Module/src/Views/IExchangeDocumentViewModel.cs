/*
 * Contract for an exchange document view model that adds only a read-only IsSignBusy flag to the
 * shared interfaces.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IExchangeDocumentViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        bool IsSignBusy { get; }
    }
}
