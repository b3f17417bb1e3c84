using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.Module.Views.IonOnline
{
    /// <summary>
    /// Base of the wizard steps that build and send the request to the online information service.
    /// </summary>
    public abstract class BaseRequisitesViewModel : IonOnlineBaseViewModel
    {
        protected IIonOnlineInfoService _ionInfoService;
        protected ITaxSettingsService _taxSettingsService;
        protected IIonOnlinePackageService _ionPackageService;

        protected BaseRequisitesViewModel(ITaxModuleEnvironment environment, IIonOnlineInfoService ionInfoService,
            ITaxSettingsService taxSettingsService, IIonOnlinePackageService ionPackageService)
            : base(environment)
        {
            _ionInfoService = ionInfoService;
            _taxSettingsService = taxSettingsService;
            _ionPackageService = ionPackageService;
        }

        /// <summary>
        /// Text of the request sent to the service.
        /// </summary>
        protected abstract string BuildRequestText();
    }
}
