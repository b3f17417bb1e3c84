using System.Linq;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события запроса списка организаций с доступными модулями
    /// </summary>
    internal class RequestCompaniesModulesEventHandler : IPracticesEventHandler<RequestCompaniesModulesEventArg>
    {
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;

        public RequestCompaniesModulesEventHandler(IPribevioDalFacade dalFacade, IPribevioUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;

        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter"></param>
        public void Handle(RequestCompaniesModulesEventArg parameter)
        {
            // Reads run at ReadUncommitted, so the company list may include connection rows that
            // other transactions have not yet committed.
            using (_uowService.GetScope(System.Data.IsolationLevel.ReadUncommitted,
                                        UnitOfWorkScopeTransactionOptions.Required))
            {
                // Only companies passed in by the caller are checked; each one with a connection
                // gets the Pribevio module added.
                var companies = _dalFacade.Repositories.ConnectionRepository
                                        .FilterCompaniesByExistConnections(parameter.CompaniesModules.Select(c => c.Key));

                foreach (var company in companies)
                {
                    parameter.AddModule(company, ModuleType.Pribevio);
                }
            }
        }
    }
}
