/*
 * Joins view model, property change and command contracts with Prism navigation awareness; it adds
 * no members.
 */
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxDirtyDocumentsListFilterViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INavigationAware
    {
    }
}
