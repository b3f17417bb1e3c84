using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Filter panel of the exchanges list.
    /// </summary>
    public interface IFsgsDocumentsListFilterViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INavigationAware
    {
    }
}
