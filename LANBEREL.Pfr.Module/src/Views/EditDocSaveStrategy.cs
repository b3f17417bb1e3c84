/*
 * Re-saves a document that already belongs to a stored exchange. The document is reloaded with its
 * transaction to find the owning exchange. That exchange gets a new session identifier and
 * refreshed document infos. The matching transaction's documents are then replaced before the
 * exchange is saved. The document must already have a related transaction identifier.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.InfoServiceProxy;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.Module.Views
{
    public class EditDocSaveStrategy : BaseDocSaveStrategy
    {
        private IPfrDalFacade _dalFacade;

        public EditDocSaveStrategy(IPfrDalFacade dalFacade, IDocumentCheckService documentCheckService, IDocumentInfoFactory docInfoFactory, IDocumentParsingService parsingService)
            : base(documentCheckService, docInfoFactory, parsingService)
        {
            _dalFacade = dalFacade;
        }

        protected override void InternalSave(IDocument document, IEnumerable<IDocument> includeDocuemnts, IEnumerable<IDocument> attachments)
        {
            IDocumentExchange exchange = GetExchange(document);

            exchange.SessionIdentifier = System.Guid.NewGuid().ToString();
            // Infos are built only for the main and included documents; attachments are left out
            // here but included in the transaction update below.
            UpdateDocumentExchange.Instance.Update(exchange, includeDocuemnts.Union(document).Select(CreateInfo));

            // First throws if no transaction in the reloaded exchange carries the document's
            // related transaction identifier.
            exchange.Transactions.First(e => e.Identifier == document.RelatedTransactionIdentifier)
                .UpdateDocuments(includeDocuemnts.Union(document).Union(attachments));

            _dalFacade.Repositories.ExchangeRepository.Save(exchange);
        }

        private IDocumentExchange GetExchange(IDocument document)
        {
            // The reload includes the transaction so RelatedTransactionIdentifier is populated;
            // .Value throws if it is still null.
            document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocuemntIncludesSet.LoadTransaction);

            // The identifier is matched as a string, and First throws when no stored exchange has
            // that related transaction.
            return _dalFacade.Repositories.ExchangeRepository.Query(new PfrExchangeQueryParam()
                {
                    ByRelatedTransactionIdentifier = document.RelatedTransactionIdentifier.Value.ToString(),
                }).First();
        }
    }
}
