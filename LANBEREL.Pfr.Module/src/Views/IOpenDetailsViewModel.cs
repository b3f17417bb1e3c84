using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Модель просмотра подробностей входящего обмена.
    /// </summary>
    public interface IOpenDetailsViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IRegionMemberLifetime
    {
    }
}
