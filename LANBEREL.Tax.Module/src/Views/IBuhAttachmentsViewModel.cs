/*
 * Joins view model, property change, can-close and command contracts for one view; it adds no
 * members.
 */
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public interface IBuhAttachmentsViewModel : IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged, IWithCommandsViewModel
    {
    }
}
