using System.ComponentModel;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views.IonOnline
{
    /// <summary>
    /// A step of the online information service wizard.
    /// </summary>
    public interface IIonOnlineBaseViewModel : IViewModel, INotifyPropertyChanged
    {
    }
}
