using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Модель представления раздела ресурсов проверки контрагентов
    /// </summary>
    internal class ContractorsCheckResourcesViewModel : WithCommandsViewModel, IContractorsCheckResourcesViewModel
    {
    }
}
