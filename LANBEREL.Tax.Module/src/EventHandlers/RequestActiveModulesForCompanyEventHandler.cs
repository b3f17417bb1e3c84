using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Обработчик запроса списка активных модулей для компании.
    /// добавляет информацию о модуле, если для него уже установленные подключения
    /// </summary>
    public class RequestActiveModulesForCompanyEventHandler : IPracticesEventHandler<RequestActiveModulesForCompanyEventArgs>
    {
        //Сервис Unit of Work
        protected ITaxUoWService _uowService;
        //Фасад доступа к данным
        protected ITaxDalFacade _dalFacade;

        /// <summary>
        /// Конструктор
        /// </summary>
        public RequestActiveModulesForCompanyEventHandler(ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Обработка события
        /// </summary>
        public void Handle(RequestActiveModulesForCompanyEventArgs parameter)
        {
            //если представитель то налоговую система не выводим.
            if (parameter.Company == null ||
                parameter.Company.RepresentativeMode == LANBEREL.Repository.Enums.RepresentativeModeEnum.Representative)
            {
                return;
            }

            var hasConnections = false;
            // Only the count of available connections is needed. One or more available connections
            // marks the Tax module as active for the company.
            using (_uowService.GetScope())
            {
                var param = new ConnectionQueryParam
                {
                    CompanyIdentifier = parameter.Company.Identifier,
                    IsAvailable = true
                };
                hasConnections = _dalFacade.Repositories.ConnectionRepository.QueryCount(param) > 0;
            }

            if (hasConnections)
            {
                // The module is added only when a connection exists. A company without available
                // connections gets no Tax entry at all.
                parameter.AddModuleInfo(
                    new ModuleReportingInfo(LANBEREL.Repository.Enums.ModuleType.Tax, true, true));
            }
        }
    }
}
