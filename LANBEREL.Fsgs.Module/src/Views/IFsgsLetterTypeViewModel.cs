using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Модель выбора типа письма.
    /// </summary>
    public interface IFsgsLetterTypeViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IConfirmNavigationRequest, IRegionMemberLifetime
    {
    }
}
