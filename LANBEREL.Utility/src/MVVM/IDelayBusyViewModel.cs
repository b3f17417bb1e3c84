using System.ComponentModel;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// A view model that shows a busy indicator while its work runs.
    /// </summary>
    public interface IDelayBusyViewModel : INotifyPropertyChanged
    {
        bool IsBusy { get; }
    }
}
