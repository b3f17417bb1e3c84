using System.ComponentModel;

namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// Content shown in a dialog that tells its host when the dialog may close: the host closes it
    /// once CanCloseDialog turns true, which is announced through PropertyChanged.
    /// </summary>
    public interface INotifyCanCloseChanged : INotifyPropertyChanged
    {
        bool CanCloseDialog { get; }
    }
}
