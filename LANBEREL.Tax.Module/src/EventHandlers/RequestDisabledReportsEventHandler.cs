/*
 * Finds the disabled reports for a list of companies and hands them back as a dictionary. Company
 * identifiers are queried in batches of 2000 inside a unit-of-work scope, and the rows are
 * collected into one list. The rows are then grouped by company, so each company maps to its Knd
 * values.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Обработчик запроса отрутствующих отчетов для компании
    /// </summary>
    class RequestDisabledReportsEventHandler : IPracticesEventHandler<RequestDisabledReportingEventArg>
    {
        //ссылка на уо
        private readonly ITaxUoWService _uowService;
        //ссылка на фасад доступа к данным
        private readonly ITaxDalFacade _dalFacade;

        /// <summary>
        /// Конструктор
        /// </summary>
        public RequestDisabledReportsEventHandler(ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Обработка события
        /// </summary>
        public void Handle(RequestDisabledReportingEventArg parameter)
        {
            var result = new List<LANBEREL.Tax.DAL.Entities.IDisabledReporting>();
            using (_uowService.GetReadWriteScope(false))
            {
                var compIdentifiers = parameter.CompaniesIdentifiers?.ToArray();
                // Batch size example: 4500 identifiers lead to queries for 2000, 2000 and 500, and
                // itemsAlreadySelect ends at 4500, which stops the loop.
                var itemsCountPerQuery = 2000;
                var itemsAlreadySelect = 0;
                // Because this is a do-while, one query always runs. An empty identifier list
                // gives one query with an empty array, and the loop stops after it because 0 is
                // not less than 0.
                do
                {
                    var compIdentifiersView = compIdentifiers.Skip(itemsAlreadySelect).Take(itemsCountPerQuery).ToList();
                    result.AddRange(_dalFacade.Repositories.DisabledReportingRepository.Query(
                        new TaxDisabledReportingQueryParam
                        {
                            CompanyIdentifiers = compIdentifiersView?.ToArray()
                        }));
                    itemsAlreadySelect += compIdentifiersView.Count();
                }
                while (itemsAlreadySelect < parameter.CompaniesIdentifiers?.Count());

                // Only companies that have at least one disabled-report row become keys in the
                // dictionary.
                parameter.AddDisabledReports(
                    result.GroupBy(d => d.CompanyIdentifier)
                    .ToDictionary(x => x.Key, x => x.Select(g => g.Knd)));
            }
        }
    }
}
