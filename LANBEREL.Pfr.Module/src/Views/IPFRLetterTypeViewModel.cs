using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Модель выбора типа письма.
    /// </summary>
    public interface IPFRLetterTypeViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IConfirmNavigationRequest, IRegionMemberLifetime
    {
    }
}
