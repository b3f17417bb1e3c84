/*
 * Fills a shared companies-to-modules request. It takes the company ids from the request keys,
 * asks the connection repository which of them have connections, and marks each of those as using
 * this module. Companies without a connection are left untouched in the request.
 */
using System.Linq;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsrar.Module.EventHandling
{
    /// <summary>
    /// На основании списка компаний, поступившего в событии RequestCompaniesModulesEvent,
    /// проверяет, наличие подключения в модуле у компаний. Добавляет в ответ компании, подключенные к модулю
    /// </summary>
    internal class RequestCompaniesModulesEventHandler : IPracticesEventHandler<RequestCompaniesModulesEventArg>
    {
        readonly IFsrarDalFacade _dalFacade;
        readonly IFsrarUoWService _uowService;

        public RequestCompaniesModulesEventHandler(IFsrarDalFacade dalFacade,
            IFsrarUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }
        
        public void Handle(RequestCompaniesModulesEventArg parameter)
        {
            // Read-uncommitted isolation lets this lookup run without waiting on open write
            // transactions.
            using (_uowService.GetScope(System.Data.IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.ReadUncommitted))
            {
                // The keys of CompaniesModules are the company ids; the repository returns only
                // those ids that have a connection.
                var filteredCompaniesIds = _dalFacade.Repositories.ConnectionRepository.FilterCompaniesByExistConnections(parameter.CompaniesModules.Select(c => c.Key));
                
                foreach (var companyId in filteredCompaniesIds)
                    parameter.AddModule(companyId, ModuleType.Fsrar);

                return;
            }
        }
    }
}
