/*
 * Handles the choice of a module for a verification request. When the choice is the Pfr module and
 * a reporting company is set, it stores that company in the module environment and then navigates
 * the verification-request creation region to the Pfr request-parameters view. The company is
 * stored before navigation is requested, so it is already in the environment at that point.
 */
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
namespace LANBEREL.Pfr.Module.EventHandling
{
    public class ModuleForVerifyRequestSelectedHandler : IPracticesEventHandler<ModuleForVerifyRequestSelectedEventArg>
    {
        protected IRegionManager _regionManager;
        protected IUnityContainer _container;
        protected IPfrModuleEnvironment _moduleEnvironment = null;

        public ModuleForVerifyRequestSelectedHandler( IRegionManager regionManager, IUnityContainer container, IPfrModuleEnvironment moduleEnvironment)
        {
            _regionManager = regionManager;
            _container = container;
            _moduleEnvironment = moduleEnvironment;
        }

        /// <summary>
        /// Открывает форму для создания нового запроса по определенной компании и модулю,
        /// выбранной на подготовительном экране
        /// </summary>
        /// <param name="parametr"></param>
        public void Handle( ModuleForVerifyRequestSelectedEventArg parametr )
        {
            // A request for any other module returns without changing anything.
            if ( parametr.RequesrModule != ModuleType.Pfr ) return;

            // A null company also returns early, so neither the environment nor the region is
            // touched.
            if ( parametr.ReportingCompany.IsNull() ) return;

            _moduleEnvironment.AddParameter( ModuleEnvironmentParams.ReportingCompany, parametr.ReportingCompany );
            _regionManager.RequestNavigate( "inf:VerificationRequestCreationRegion", ViewNames.PfrInfoRequestParamsView );
        }

    }
}
