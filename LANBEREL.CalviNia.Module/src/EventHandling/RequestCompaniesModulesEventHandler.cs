/*
 * Marks which requested companies use this module. The company identifiers are taken from the keys
 * of the event's CompaniesModules, and the connection repository filters them down to those with
 * existing connections. Each returned identifier gets a CalviNia module entry.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;
using LANBEREL.UnitOfWork;
using LANBEREL.CalviNia.DAL;
using LANBEREL.Repository.Enums;
using System.Linq;

namespace LANBEREL.CalviNia.Module.EventHandling
{
    internal class RequestCompaniesModulesEventHandler : IPracticesEventHandler<RequestCompaniesModulesEventArg>
    {
        private readonly ICalviNiaDalFacade _dalFacade;

        private readonly ICalviNiaUoWService _uowService;

        public RequestCompaniesModulesEventHandler(ICalviNiaDalFacade dalFacade, ICalviNiaUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        public void Handle(RequestCompaniesModulesEventArg parameter)
        {
            // At ReadUncommitted the filter may see connection rows that other transactions have
            // not yet committed.
            using (_uowService.GetScope(System.Data.IsolationLevel.ReadUncommitted))//с наименьшим уровнем изоляции
            {
                foreach (var companyIdintifier in _dalFacade.Repositories.ConnectionRepository.FilterCompaniesByExistConnections(parameter.CompaniesModules.Select(c => c.Key)))
                    parameter.AddModule(companyIdintifier, ModuleType.CalviNia);
            }
        }
    }
}
