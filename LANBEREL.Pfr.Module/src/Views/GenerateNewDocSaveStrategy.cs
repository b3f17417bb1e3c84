/*
 * Saves a document with its included documents and attachments by writing them through the
 * exchange that owns the document's transaction. InternalSave reloads the document with its
 * transaction, finds its exchange through GetExchange, gives that exchange a fresh session
 * identifier, hands the combined documents to the matching transaction's UpdateDocuments and saves
 * the whole exchange through the exchange repository. The check, info-factory and parsing services
 * go to the base strategy; this class only adds the DAL facade.
 */
using System;
using System.Linq;
using LANBEREL.Pfr.DAL;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.FormInfrastructure.Parsing;

namespace LANBEREL.Pfr.Module.Views
{
    public sealed class GenerateNewDocSaveStrategy : BaseDocSaveStrategy
    {
        private IPfrDalFacade _dalFacade;

        public GenerateNewDocSaveStrategy(IPfrDalFacade dalFacade,
                                          IDocumentCheckService documentCheckService,
                                          IDocumentInfoFactory docInfoFactory,
                                          IDocumentParsingService parsingService)
            : base(documentCheckService, docInfoFactory, parsingService)
        {
            _dalFacade = dalFacade;
        }

        protected override void InternalSave(LANBEREL.Pfr.DAL.Entities.IDocument document,
                                             System.Collections.Generic.IEnumerable<LANBEREL.Pfr.DAL.Entities.IDocument> includeDocuemnts,
                                             System.Collections.Generic.IEnumerable<LANBEREL.Pfr.DAL.Entities.IDocument> attachments)
        {
            // The document is reloaded with its transaction include, so RelatedTransactionIdentifier
            // is filled even when the caller's copy was loaded without it. The exchange and the
            // transaction are looked up from that copy.
            var reloaded = _dalFacade.Repositories.DocumentRepository
                .Reload(document, _dalFacade.Includes.DocuemntIncludesSet.LoadTransaction);
            var exch = GetExchange(reloaded);

            // A new GUID string is set on every save, so the saved exchange carries a session
            // identifier different from the one it was loaded with.
            exch.SessionIdentifier = Guid.NewGuid().ToString();

            // First throws InvalidOperationException if no transaction of the exchange has the
            // reloaded document's transaction identifier.
            var transaction = exch.Transactions
                .First(e => e.Identifier == reloaded.RelatedTransactionIdentifier);

            var docsForSave = includeDocuemnts.Union(document).Union(attachments);

            transaction.UpdateDocuments(docsForSave);

            _dalFacade.Repositories.ExchangeRepository.Save(exch);
        }

        private LANBEREL.Pfr.DAL.Entities.IDocumentExchange GetExchange(LANBEREL.Pfr.DAL.Entities.IDocument document)
        {
            // Value throws if the document has no related transaction.
            IDocumentExchangeRepository repository = _dalFacade.Repositories.ExchangeRepository;
            PfrExchangeQueryParam qp = new PfrExchangeQueryParam
            { ByRelatedTransactionIdentifier = document.RelatedTransactionIdentifier.Value.ToString() };

            // First throws if the query returns no exchange; when several match, only the first
            // one is updated and saved.
            return repository.Query(qp).First();
        }
    }
}
