using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события RequestDisabledReportsEvent
    /// </summary>
    internal class RequestDisabledReportsEventHandler : IPracticesEventHandler<RequestDisabledReportingEventArg>
    {
        /// <summary>
        /// Создает новый класс RequestDisabledReportsEventHandler
        /// </summary>
        public RequestDisabledReportsEventHandler(IPfrUoWService uowService, IPfrDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter">Параметр события</param>
        public void Handle(RequestDisabledReportingEventArg parameter)
        {
            IList<IDisabledReporting> list = new List<IDisabledReporting>();

            using (_uowService.GetReadWriteScope(false))
            {
                //Формирование запроса к БД
                var guids = parameter.CompaniesIdentifiers?.ToArray();

                // Identifiers are queried in batches of at most 2000 to keep each SQL query within
                // its size limit.
                int limit = 2000; //Максимум SQL запроса
                int skip = 0;

                // The body runs at least once, even for an empty identifier list.
                if (guids != null)
                do
                {
                    // guids is not null here, since the loop is skipped when CompaniesIdentifiers is null.
                    var taken = guids.Skip(skip).Take(limit).ToList();
                    list.AddRange(_dalFacade.Repositories.DisabledReportsRepository.Query(new PfrDisabledReportingQueryParam(){ CompanyIdentifiers = taken?.ToArray() }));
                    // For example, 4500 identifiers give batches of 2000, 2000 and 500, with skip
                    // reaching 4500 and ending the loop.
                    skip += taken.Count();
                } while (skip < parameter.CompaniesIdentifiers?.Count());

                

                //Групируем результат и возвращаем его
                parameter.AddDisabledReports(list.GroupBy(d => d.CompanyIdentifier)
                    .ToDictionary(x => x.Key, x => x.Select(g => g.ReportIdentifier)));
            }
        }

        /// <summary>
        /// UOW сервис ПФР
        /// </summary>
        private readonly IPfrUoWService _uowService;

        /// <summary>
        /// Фасад ДАЛ ПФР
        /// </summary>
        private readonly IPfrDalFacade _dalFacade;
    }
}
