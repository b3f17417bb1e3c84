using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Модель фильтра списка черновиков.
    /// </summary>
    public interface IPfrDirtyDocumentsListFilterViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INavigationAware
    {
    }
}
