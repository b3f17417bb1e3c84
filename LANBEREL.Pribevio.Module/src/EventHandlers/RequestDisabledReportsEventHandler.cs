/*
 * Collects disabled-report records for the requested companies inside a unit-of-work scope,
 * querying in batches of company identifiers, then hands the argument a map from company
 * identifier to report identifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
  internal class RequestDisabledReportsEventHandler : IPracticesEventHandler<RequestDisabledReportingEventArg>
  {
    private readonly IPribevioUoWService _uowService;

    private readonly IPribevioDalFacade _dalFacade;

    public RequestDisabledReportsEventHandler(IPribevioUoWService uowService, IPribevioDalFacade dalFacade)
    {
      _uowService = uowService;
      _dalFacade = dalFacade;
    }

    public void Handle(RequestDisabledReportingEventArg parameter)
    {
      var repDisabled = new List<IDisabledReporting>();

      using (_uowService.GetReadWriteScope())
      {
        var companiesIdentifiers = parameter.CompaniesIdentifiers?.ToArray();

        const int batch = 2000;
        int skipCount = 0;

        // For 4500 identifiers the loop queries 2000, 2000 and 500, skipCount reaching 2000, 4000
        // and 4500; an empty list runs one query with an empty array.
        do
        {
          var batchIdentifiers = companiesIdentifiers?.Skip(skipCount).Take(batch).ToList();

          repDisabled.AddRange(_dalFacade.Repositories.DisabledReportingRepository.Query(new PribevioDisabledReportingQueryParam
          {
            CompanyIdentifiers = batchIdentifiers?.ToArray()
          }));

          // With null CompaniesIdentifiers, skipCount stays 0 and the lifted comparison 0 < null
          // is false, so exactly one query runs with null identifiers.
          skipCount += batchIdentifiers?.Count() ?? 0;
        }
        while (skipCount < parameter.CompaniesIdentifiers?.Count());

        // Companies without records get no key; each value is a deferred Select over its group.
        parameter.AddDisabledReports(repDisabled
          .GroupBy(d => d.CompanyIdentifier)
          .ToDictionary(x => x.Key, x => x.Select(g => g.ReportIdentifier)));
      }
    }
  }
}
