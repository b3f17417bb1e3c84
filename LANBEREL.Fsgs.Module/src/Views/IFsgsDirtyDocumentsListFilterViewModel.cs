using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Модель фильтра списка черновиков.
    /// </summary>
    public interface IFsgsDirtyDocumentsListFilterViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INavigationAware
    {
    }
}
