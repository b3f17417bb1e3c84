/*
 * Closable view model listing attachment groups. Its observable collection lets the view follow
 * groups as they are added or removed.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    public interface IAttachmentGroupsListViewModel :
        IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        ObservableCollection<IAttachmentGroupsListAdapter> AttachmentGroupsList { get; }
    }
}
