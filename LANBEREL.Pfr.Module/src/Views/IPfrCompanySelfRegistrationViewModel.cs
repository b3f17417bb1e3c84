using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Модель регистрации организации самостоятельно.
    /// </summary>
    public interface IPfrCompanySelfRegistrationViewModel : IPfrCompanyEditViewModel
    {
    }
}
