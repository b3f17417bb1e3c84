using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Single-attachment dialog of the accounting reorganisation documents.
    /// </summary>
    public interface ISimpleBuhReorgAttachmentsViewModel : IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged, IWithCommandsViewModel
    {
    }
}
