using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Модель представления раздела ресурсов проверки контрагентов
    /// </summary>
    public interface IContractorsCheckResourcesViewModel : IWithCommandsViewModel
    {
    }
}
