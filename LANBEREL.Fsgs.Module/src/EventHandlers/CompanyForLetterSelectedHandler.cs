/*
 * Reacts to a company being picked for a letter. When the company has at least one FSGS connection
 * of any availability, the letter-types region is navigated to the letter type view. The company
 * is then stored as the reporting-company module parameter. The connection count runs in its own
 * unit-of-work scope, which is disposed before navigation.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    public class CompanyForLetterSelectedHandler : IPracticesEventHandler<ICompany>
    {
        protected IRegionManager _regionManager;
        protected IFsgsUoWService _uowService;
        protected IFsgsDalFacade _dalFacade;
        protected IFsgsModuleEnvironment _moduleEnvironment;

        public CompanyForLetterSelectedHandler(IRegionManager regionManager, IFsgsUoWService uowService, 
            IFsgsDalFacade dalFacade, IFsgsModuleEnvironment moduleEnvironment)
        {
            _regionManager = regionManager;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _moduleEnvironment = moduleEnvironment;
        }

        #region Of type IPracticesEventHandler<ICompany>

        public void Handle(ICompany company)
        {
            // A null company stops here, so there is no navigation and the module parameter is not
            // changed.
            if (company.IsNull())
            {
                return;
            }
            bool hasReporting = false;
            using (_uowService.GetScope())
            {
                FsgsConnectionQueryParam query = new FsgsConnectionQueryParam() { CompanyIdentifiers = new[] { company.Identifier } };
                hasReporting = _dalFacade.Repositories.ConnectionRepository.QueryCount(query) > 0;
            }
            if (hasReporting)
            {
                _regionManager.RequestNavigate("inf:LetterTypesRegion", ViewNames.FsgsLetterTypeView);                
            }
            // Stored whether or not navigation happened, so a company without connections still
            // becomes the reporting company.
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, company);
        }

        #endregion
    }
}
