using System.ComponentModel;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// A view model whose commands the view binds to by name.
    /// </summary>
    public interface IWithCommandsViewModel : IViewModel, INotifyPropertyChanged
    {
        ICommandCollection Commands { get; }
    }
}
