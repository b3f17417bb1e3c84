using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель фильтра списка документооборотов ФСС.
    /// </summary>
    public interface IPribevioDocumentsListFilterViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INavigationAware
    {
    }
}
