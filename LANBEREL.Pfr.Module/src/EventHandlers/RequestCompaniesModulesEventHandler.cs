/*
 * Marks which of the requested companies can use the PFR module. Each company that the connection
 * repository returns from its filter gets ModuleType.Pfr added to the event argument.
 */
namespace LANBEREL.Pfr.Module.EventHandlers
{
    using System.Data;
    using System.Linq;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Pfr.DAL;
    using LANBEREL.Repository.Enums;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Prism;

    /// <summary>
    /// Обработчик события запроса компаний имеющих доступ к модулю ПФР
    /// </summary>
    internal class RequestCompaniesModulesEventHandler : IPracticesEventHandler<RequestCompaniesModulesEventArg>
    {
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;

        public RequestCompaniesModulesEventHandler(IPfrDalFacade dalFacade, IPfrUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        public void Handle(RequestCompaniesModulesEventArg parameter)
        {
            // ReadUncommitted lets the lookup see rows from transactions not yet committed without
            // waiting on their locks, so the result can include such rows.
            using (_uowService.GetScope(IsolationLevel.ReadUncommitted))
            {
                // The keys of CompaniesModules are the candidate companies; only those returned by
                // the filter get the module, and the rest are left untouched.
                foreach (var company in _dalFacade.Repositories.ConnectionRepository.FilterCompaniesByExistConnections(parameter.CompaniesModules.Select(c => c.Key)))
                {
                    parameter.AddModule(company, ModuleType.Pfr);   
                }                
            }
        }
    }
}
