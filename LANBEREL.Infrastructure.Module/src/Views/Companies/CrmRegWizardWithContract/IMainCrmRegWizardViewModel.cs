using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Модель главного окна мастера регистрации компании.
    /// </summary>
    public interface IMainCrmRegWizardViewModel : IViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
    }
}
