using System.Linq;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сведения о документе ПФР для общего списка отчетности: сведения об обмене, в транзакцию
    /// которого входит документ.
    /// </summary>
    public class DocumentSummaryService : IDocumentSummaryService
    {
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;
        private readonly IDocumentExchangeInfoService _exchangeInfoService;

        public DocumentSummaryService(IPfrDalFacade dalFacade, IPfrUoWService uowService, IDocumentExchangeInfoService exchangeInfoService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _exchangeInfoService = exchangeInfoService;
        }

        /// <summary>
        /// Null when the document belongs to no stored exchange.
        /// </summary>
        public IDocumentInfo GetInfoAbout(IDocument document)
        {
            IDocumentExchange exchange;
            using (_uowService.GetReadonlyScope())
            {
                exchange = _dalFacade.Repositories.ExchangeRepository
                    .Query(new PfrExchangeQueryParam { ByRelatedTransactionIdentifier = document.RelatedTransactionIdentifier.ToString() })
                    .FirstOrDefault();
            }
            return exchange == null ? null : _exchangeInfoService.GetInfoAbout(exchange);
        }
    }
}
