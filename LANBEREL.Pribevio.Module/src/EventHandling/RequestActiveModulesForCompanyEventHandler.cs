/*
 * Tells a caller whether a company can report through Pribevio. If the company has at least one
 * available Pribevio connection, Handle adds a ModuleReportingInfo for Pribevio to the event
 * argument. The count is read in a unit-of-work scope that is never committed, because nothing is
 * written.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    /// <summary>
    /// Обработчик события RequestActiveModulesForCompanyEvent
    /// </summary>
    public class RequestActiveModulesForCompanyEventHandler : IPracticesEventHandler<RequestActiveModulesForCompanyEventArgs>
    {
        protected IPribevioUoWService _uowService;

        protected IPribevioDalFacade _dalFacade;

        public RequestActiveModulesForCompanyEventHandler(IPribevioUoWService uowService, IPribevioDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter"></param>
        public void Handle(RequestActiveModulesForCompanyEventArgs parameter)
        {
            // A null company leaves the argument untouched.
            if (parameter.Company == null)
                return;

            bool exists = false;

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                // Only available connections count; a company whose connections all have
                // IsAvailable false does not get the Pribevio module.
                exists = _dalFacade.Repositories.ConnectionRepository.QueryCount(
                    new PribevioConnectionQueryParam()
                    {
                        CompanyIdentifier = parameter.Company.Identifier,
                        IsAvailable = true
                    }) > 0;
            }

            // Both flags of ModuleReportingInfo are passed as true. When no available connection
            // exists, nothing is added at all, rather than an entry marked as inactive.
            if (exists)
                parameter.AddModuleInfo(new ModuleReportingInfo(ModuleType.Pribevio, true, true));
        }

    }
}
