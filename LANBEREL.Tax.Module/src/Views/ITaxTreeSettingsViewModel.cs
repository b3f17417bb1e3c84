/*
 * Contract for tree settings: TreeGroupMode is edited in place, with Save as a separate call.
 */
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxTreeSettingsViewModel : IViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        TreeGroupMode TreeGroupMode { get; set; }

        void Save();
    }
}
