using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель фильтра списка черновиков.
    /// </summary>
    public interface IPribevioDirtyDocumentsListFilterViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INavigationAware
    {
    }
}
