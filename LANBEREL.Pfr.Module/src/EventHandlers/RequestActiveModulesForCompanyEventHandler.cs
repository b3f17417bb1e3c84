/*
 * Reports the PFR module as active for a company that has at least one available PFR connection.
 * Handle counts such connections in a required-transaction unit-of-work scope. Only on a positive
 * count does it add one module info to the event argument. A null company is ignored.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    using LANBEREL.Repository.Enums;

    /// <summary>
    /// Обработчик события RequestActiveModulesForCompanyEventArgs
    /// </summary>
    public class RequestActiveModulesForCompanyEventHandler : IPracticesEventHandler<RequestActiveModulesForCompanyEventArgs>
    {
        /// <summary>
        /// Создает новый класс RequestActiveModulesForCompanyEventHandler
        /// </summary>
        public RequestActiveModulesForCompanyEventHandler(IPfrUoWService uowService, IPfrDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter">Параметр события</param>
        public void Handle(RequestActiveModulesForCompanyEventArgs parameter)
        {
            // Without a company there is nothing to check, and the argument is left unchanged.
            if (parameter.Company == null)
                return;

            bool haveConnection = false;
            // The count is kept in a local so that the decision after the scope closes no longer
            // touches the data layer.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                haveConnection = _dalFacade.Repositories.ConnectionRepository.QueryCount(
                    new PfrConnectionQueryParam()
                    {
                        CompanyIdentifier = parameter.Company.Identifier,
                        IsAvailable = true
                    }) > 0;
            }
            if (haveConnection)
            {
                // The two true flags are passed to ModuleReportingInfo as given. A company without
                // an available connection gets no entry rather than one with false flags.
                parameter.AddModuleInfo(new ModuleReportingInfo(ModuleType.Pfr, true, true));
            }
        }

        /// <summary>
        /// UOW
        /// </summary>
        protected IPfrUoWService _uowService;

        /// <summary>
        /// Фасад доступа к данным
        /// </summary>
        protected IPfrDalFacade _dalFacade;
    }
}
