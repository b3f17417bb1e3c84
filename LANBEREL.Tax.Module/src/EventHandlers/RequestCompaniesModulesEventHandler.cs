/*
 * Answers a request for the modules each company uses. The companies are the keys of the
 * argument's CompaniesModules. The connection repository filters them down to those that have
 * connections, and each company it returns gets the tax module added.
 */
using System.Data;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Marks the companies that have a tax connection as having the tax module.
    /// </summary>
    internal class RequestCompaniesModulesEventHandler : IPracticesEventHandler<RequestCompaniesModulesEventArg>
    {
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;

        public RequestCompaniesModulesEventHandler(ITaxDalFacade dalFacade, ITaxUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        public void Handle(RequestCompaniesModulesEventArg parameter)
        {
            // The read uses ReadUncommitted isolation, so it can see connection changes that other
            // transactions have not yet committed.
            using (_uowService.GetScope(IsolationLevel.ReadUncommitted))
            {
                foreach (var company in _dalFacade.Repositories.ConnectionRepository.FilterCompaniesByExistConnections(parameter.CompaniesModules.Select(c => c.Key)))
                {
                    parameter.AddModule(company, ModuleType.Tax);
                }
            }
        }
    }
}
