/*
 * Declares a view model for picking a value from a dictionary. It exposes tree nodes, the selected
 * node and value, a maximum value length, an open flag, and commands to select, cancel or open the
 * dictionary. INotifyPropertyChanged lets bound views follow changes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IDictionaryViewModel : IViewModel, INotifyPropertyChanged
    {
        ObservableCollection<IDictionaryNode> Nodes { get; }

        ICommand SelectCommand { get; }

        ICommand CancelCommand { get; }

        ICommand OpenDictionaryCommand { get; }

        IDictionaryNode SelectedItem { get; set; }

        string SelectedValue { get; set; }

        int MaxValueLength { get; set; }

        bool IsDictionaryOpen { get; set; }
    }
}
