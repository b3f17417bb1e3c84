using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Модель представления рабочего стола сервисов
    /// </summary>
    public interface IServicesContentViewModel : IWithCommandsViewModel
    {
        CanCloseUserDialogRequestt DialogRequest { get; }
    }
}
