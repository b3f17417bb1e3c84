/*
 * Answers a request for a company's active modules by counting that company's available FSRAR
 * connections and, when there is at least one, adding an FSRAR entry to the event argument;
 * otherwise the argument is left unchanged.
 */
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsrar.Module.EventHandling
{
    sealed class RequestActiveModulesForCompanyEventHandler: IPracticesEventHandler<RequestActiveModulesForCompanyEventArgs>
    {
        IFsrarUoWService _uowService;
        IFsrarDalFacade _dalFacade;

        public RequestActiveModulesForCompanyEventHandler(IFsrarUoWService uowService,
            IFsrarDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }
        /// <summary>
        /// Only available connections count. The module is reported as available and not as RFB.
        /// </summary>
        public void Handle(RequestActiveModulesForCompanyEventArgs parameter)
        {
            // With no company there is nothing to query, so the argument receives no entry.
            if (parameter.Company == null)
                return;
            // The count runs in a read-uncommitted unit-of-work scope, so it can also see
            // connections that another transaction has not yet committed.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
            {
                var connectionsCount = _dalFacade.Repositories.ConnectionRepository.QueryCount(new FsrarConnectionQueryParam()
                    {
                        CompanyIdentifier = parameter.Company.Identifier,
                        IsAvailable = true
                    });
                // A single entry is added whatever the count, so two available connections still
                // add one FSRAR entry.
                if (connectionsCount > 0)
                {
                    parameter.AddModuleInfo(new ModuleReportingInfo(ModuleType.Fsrar, true, false));
                }
            }
        }
    }
}
