using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Attachments dialog of the notice of inability to submit documents.
    /// </summary>
    public interface IImpossPresentAttachmentsViewModel : IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged, IWithCommandsViewModel
    {
    }
}
