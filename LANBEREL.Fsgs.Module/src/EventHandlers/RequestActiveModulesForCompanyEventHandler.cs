/*
 * Tells a request for a company's active modules that FSGS is active when the company has at least
 * one available connection. It does this by adding a ModuleReportingInfo for FSGS with the flags
 * true and false. A company without such a connection gets nothing added.
 */
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    public class RequestActiveModulesForCompanyEventHandler : IPracticesEventHandler<RequestActiveModulesForCompanyEventArgs>
    {
        protected IFsgsUoWService _uowService;
        protected IFsgsDalFacade _dalFacade;

        public RequestActiveModulesForCompanyEventHandler(IFsgsUoWService uowService, IFsgsDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        #region Implementation of IPracticesEventHandler<RequestActiveModulesForCompanyEventArgs>

        public void Handle(RequestActiveModulesForCompanyEventArgs parameter)
        {
            bool hasReporting = false;
            using (_uowService.GetScope())
            {
                // Only available connections count here; parameter.Company must be non-null
                // because its Identifier is read without a check.
                FsgsConnectionQueryParam query = new FsgsConnectionQueryParam() { CompanyIdentifiers = new [] {parameter.Company.Identifier}, IsAvailable = true};
                hasReporting = _dalFacade.Repositories.ConnectionRepository.QueryCount(query) > 0;
            }
            if (hasReporting)
            {
                parameter.AddModuleInfo(new ModuleReportingInfo(LANBEREL.Repository.Enums.ModuleType.Fsgs, true, false));
            }
        }

        #endregion
    }
}
