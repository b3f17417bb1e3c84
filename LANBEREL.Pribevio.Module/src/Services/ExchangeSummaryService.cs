/*
 * Adapts the document summary service to exchanges by passing on the main document of an
 * exchange's first transaction; the open action is forwarded with its boolean argument fixed to
 * true.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Services;

namespace LANBEREL.Pribevio.Module.Services
{
    /// <summary>
    /// Summary of an exchange: the summary of its first transaction's main document.
    /// </summary>
    internal class ExchangeSummaryService : IExchangeSummaryService
    {
        private readonly IDocumentSummaryService _documentSummaryService;

        public ExchangeSummaryService(IDocumentSummaryService documentSummaryService)
        {
            _documentSummaryService = documentSummaryService;
        }

        public IDocumentInfo GetInfoAbout(IDocumentExchange exchange)
        {
            return _documentSummaryService.GetInfoAbout(MainDocument(exchange));
        }

        public IDocumentInfo GetInfoWithCheck(IDocumentExchange exchange)
        {
            return _documentSummaryService.GetInfoWithCheck(MainDocument(exchange));
        }

        public Action<Action<string>> GetOpenAction(IReportingInformation repInfo)
        {
            // Always passes true as the second argument, whatever the report.
            return _documentSummaryService.GetOpenAction(repInfo, true);
        }

        private static IDocument MainDocument(IDocumentExchange exchange)
        {
            // First throws InvalidOperationException when the exchange has no transactions; a null
            // MainDocument is passed on unchanged.
            return exchange.Transactions.First().MainDocument;
        }
    }
}
