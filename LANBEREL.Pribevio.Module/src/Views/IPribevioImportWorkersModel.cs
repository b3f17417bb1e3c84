using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель кнопки импорта сотрудников из листков нетрудоспособности в списке сотрудников.
    /// </summary>
    public interface IPribevioImportWorkersModel : INavigationWorkerListViewModel, IWithCommandsViewModel
    {
    }
}
