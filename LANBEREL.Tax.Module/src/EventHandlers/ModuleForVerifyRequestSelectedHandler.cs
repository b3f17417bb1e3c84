/*
 * Handles the choice of a module for a verification request. When the tax module is chosen and a
 * reporting company is given, the company is stored in the module environment and the tax request
 * parameters view is navigated into the request creation region.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// When the tax module is chosen for an information request, keeps the company and opens the
    /// request parameters.
    /// </summary>
    internal class ModuleForVerifyRequestSelectedHandler : IPracticesEventHandler<ModuleForVerifyRequestSelectedEventArg>
    {
        private readonly IRegionManager _regionManager;
        private readonly ITaxModuleEnvironment _moduleEnvironment;

        public ModuleForVerifyRequestSelectedHandler(IRegionManager regionManager, ITaxModuleEnvironment moduleEnvironment)
        {
            _regionManager = regionManager;
            _moduleEnvironment = moduleEnvironment;
        }

        public void Handle(ModuleForVerifyRequestSelectedEventArg parametr)
        {
            // Both checks must pass. A request for another module, or one with no reporting
            // company, changes nothing.
            if (parametr.RequesrModule != ModuleType.Tax || parametr.ReportingCompany.IsNull())
            {
                return;
            }

            // The company is stored first, so the parameter is already set when navigation is
            // requested.
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, parametr.ReportingCompany);
            _regionManager.RequestNavigate("inf:VerificationRequestCreationRegion", ViewNames.TaxInfoRequestParamsView);
        }
    }
}
