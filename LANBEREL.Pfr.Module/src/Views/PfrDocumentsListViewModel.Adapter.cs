using System.Linq;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Views
{
    internal sealed partial class PfrDocumentsListViewModel
    {
        /// <summary>
        /// Строка списка для обмена: описание, статус, регион по коду органа ПФР, период и
        /// наличие визуальной формы для главного документа.
        /// </summary>
        private IDocumentAdapter MapToAdapter(IDocumentExchange exchange)
        {
            var mainDocument = exchange.MainDocument;
            var hasForm = mainDocument != null && _formRepository.GetAll()
                .Any(f => f.DocumentType == mainDocument.DocumentType && f.Version == mainDocument.Version);
            return new DocumentAdapter(exchange, _documentExchangeInfoService.GetDescription(exchange),
                _stateDetector.Get(exchange), _codesRep.GetRegionName, () => GetPeriod(exchange), hasForm);
        }
    }
}
