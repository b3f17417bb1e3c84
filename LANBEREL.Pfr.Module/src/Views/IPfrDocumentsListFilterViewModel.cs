using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Модель фильтра модуля "Почта ПФР".
    /// </summary>
    public interface IPfrDocumentsListFilterViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IConfirmNavigationRequest, IRegionMemberLifetime
    {
    }
}
