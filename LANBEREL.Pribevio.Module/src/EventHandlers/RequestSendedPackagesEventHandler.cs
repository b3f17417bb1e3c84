/*
 * Counts exchanges for a company and the companies it represents: inside a read-only scope it
 * gathers connection identifiers for those companies in batches, then sums exchange counts over
 * those connections into the argument's SendedCount, batching again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Prism;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
  internal class RequestSendedPackagesEventHandler : IPracticesEventHandler<RequestSendedPackagesEventArg>
  {
    private readonly IPribevioDalFacade _dalFacade;
    private readonly IPribevioUoWService _uowService;
    private readonly IApplicationState _appState;

    public RequestSendedPackagesEventHandler(IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IApplicationState appState)
    {
      _dalFacade = dalFacade;
      _uowService = uowService;
      _appState = appState;
    }

    public void Handle(RequestSendedPackagesEventArg parameter)
    {
      using (_uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.ReadOnly))
      {
        // CSC_ZU-1080 — размер пачки из-за ограничения оракла на длину выражения в скобка IN()
        Guid[] allowedCompanies = new[] { parameter.Company.Identifier }.Union(_appState.CompaniesAvailableForCurrentUser
          .Where(c => c.RepresentedBy != null && c.RepresentedBy.Identifier == parameter.Company.Identifier)
          .Select(c => c.Identifier)).ToArray();
        // allowedCompanies holds parameter.Company itself plus every available company whose
        // RepresentedBy is that company; Union drops duplicates, so it has at least one entry, and
        // a null Company fails before any query.
        List<string> exchanges = new List<string>();
        const int batch = 2000;
        int skipCount = 0;

        do
        {
          // This is a lazy Skip/Take, enumerated once for the query and again for Count; e.g. 2500
          // companies give batches of 2000 and 500.
          var batchIdentifiers = allowedCompanies.Skip(skipCount).Take(batch);

          exchanges.AddRange(_dalFacade.Repositories.ConnectionRepository
                                       .Query(new PribevioConnectionQueryParam
                                              {
                                                CompanyIdentifiers = batchIdentifiers.ToArray()
                                              })
                                       .Select(c => c.Identifier.ToString())
                                       .ToList());
          skipCount += batchIdentifiers.Count();
        } while (skipCount < allowedCompanies.Count());

        // Related connection identifiers go into count queries in batches of the same size, and the
        // results are added to SendedCount rather than replacing it, so other handlers' counts are kept.
        int exchangeSkip = 0;
        do
        {
          parameter.SendedCount += _dalFacade.Repositories.ExchangeRepository.QueryCount(new PribevioExchangeQueryParam
                                                                                         {
                                                                                           RelatedConnections = exchanges.Skip(exchangeSkip).Take(batch).ToList()
                                                                                         });
          // exchangeSkip grows by the full batch size: 4500 connections give three count queries
          // at 0, 2000 and 4000; with no connections one query still runs with an empty
          // RelatedConnections list.
          exchangeSkip += batch;
        } while (exchangeSkip < exchanges.Count);

      }
    }
  }
}
