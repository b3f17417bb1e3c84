using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Модель представления раздела личных кабинетов
    /// </summary>
    internal class PrivateCabinetsViewModel : WithCommandsViewModel, IPrivateCabinetsViewModel
    {
    }
}
