/*
 * Contract for the tree settings editor: a settable TreeGroupMode with change notification and an
 * explicit Save call.
 */
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsTreeSettingsViewModel : IViewModel, INotifyPropertyChanged
    {
        TreeGroupMode TreeGroupMode { get; set; }
        void Save();
    }
}
