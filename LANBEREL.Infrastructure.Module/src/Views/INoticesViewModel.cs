using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления очереди оповещений.
    /// </summary>
    public interface INoticesViewModel : IViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
    }
}
