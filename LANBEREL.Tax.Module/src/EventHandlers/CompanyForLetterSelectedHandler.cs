/*
 * Reacts to a company being chosen for a letter. It returns at once when the company is null or in
 * CompanyToUser representative mode. Otherwise it counts the company's connections inside an
 * auto-commit unit-of-work scope. When at least one exists, it navigates two letter-related
 * regions to the tax letter type view. In all non-skipped cases it then records the company as the
 * module's reporting company.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.DAL.Entities;
using UnitOfWorkScopeTransactionOptions = LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions;

namespace LANBEREL.Tax.Module.EventHandlers
{
    public class CompanyForLetterSelectedHandler : IPracticesEventHandler<ICompany>
    {
        protected IRegionManager _regionManager;
        protected IUnityContainer _container;
        protected ITaxUoWService _uowService;
        protected ITaxDalFacade _dalFacade;
        protected ITaxModuleEnvironment _moduleEnvironment;

        public CompanyForLetterSelectedHandler(IRegionManager regionManager, IUnityContainer container, ITaxUoWService uowService, ITaxDalFacade dalFacade, ITaxModuleEnvironment moduleEnvironment)
        {
            _regionManager = regionManager;
            _container     = container;
            _uowService    = uowService;
            _dalFacade     = dalFacade;
            _moduleEnvironment = moduleEnvironment;
        }

        public void Handle(ICompany company)
        {
            // The early return skips the reporting-company assignment too, so after a null or
            // CompanyToUser event the environment keeps whatever company was set before.
            if (company.IsNull() || company.RepresentativeMode == LANBEREL.Repository.Enums.RepresentativeModeEnum.CompanyToUser)
            {
                return;
            }
            
            var isCompanyInCorrKontur = false;
            // The scope is disposed before any navigation, so the count query's unit of work is
            // finished before the views load.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.AutoCommit))
            {
                var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                var filterCompanyForConn = new ConnectionQueryParam { CompanyIdentifiers = new []{company.Identifier} };
                // Only existence matters: a count of 1 or 50 gives the same result, and 0 leaves
                // the regions unchanged.
                isCompanyInCorrKontur = (connectionRepository.QueryCount(filterCompanyForConn) > 0);
            }

            if (isCompanyInCorrKontur)
            {
                // The same tax view is requested in both the letter-types and department-types
                // regions.
                _regionManager.RequestNavigate("inf:LetterTypesRegion", ViewNames.TaxLetterTypeView);
                _regionManager.RequestNavigate("inf:DepartmentTypesRegion", ViewNames.TaxLetterTypeView);
            }
            // This runs whether or not any connection was found, so a company without connections
            // still becomes the reporting company.
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, company);
        }
    }
}
