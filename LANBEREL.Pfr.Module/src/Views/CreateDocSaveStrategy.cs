/*
 * Saves a brand-new document package as one document exchange. Every document passed in, the main
 * one together with its included documents and its attachments, is turned into a document info by
 * the base strategy's CreateInfo. A builder is chosen from those infos' document types and the
 * main department's package version. The builder creates the exchange, which gets a new session
 * identifier and is then persisted through the exchange repository.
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
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.Module.Views
{
    public sealed class CreateDocSaveStrategy: BaseDocSaveStrategy
    {
        /// <summary>
        /// These fields are assigned once in the constructor and only read in InternalSave.
        /// </summary>
        private IPfrDalFacade _dalFacade;
        private IExchangeBuilderFactory _exchangeFactory;
        private IConnection _connection;
        
        public CreateDocSaveStrategy(IConnection connection, IPfrDalFacade dalFacade, IExchangeBuilderFactory exchangeFactory,
            IDocumentInfoFactory docInfoFactory, IDocumentParsingService parsingService, IDocumentCheckService documentCheckService):
                base(documentCheckService, docInfoFactory, parsingService)
        {
            _dalFacade = dalFacade;
            _exchangeFactory = exchangeFactory;
            _connection = connection;
        }

        protected override void InternalSave(IDocument document, IEnumerable<IDocument> includeDocuemnts, IEnumerable<IDocument> attachments)
        {
            var documentsInfo = new List<IDocumentInfo>();

            // The order is included documents, then the main document, then attachments. The final
            // Union also drops attachments that compare equal to an earlier item. ToList
            // materialises the sequence before CreateInfo runs on each item.
            foreach (var item in includeDocuemnts.Union(document).Union(attachments).ToList())
            {
                documentsInfo.Add(CreateInfo(item));
            }

            // The exchange type is derived from all collected PFR document types together, so
            // adding an attachment can change which builder is returned.
            IDocumentExchangeBuilder exchangeBuider = _exchangeFactory.GetBuilder(_connection,
                DocumentTypeClass.GetExchangeType(documentsInfo.Select(d => d.PFRDocumentType)), _connection.MainPfrDepartment.PackageVersion);
            IDocumentExchange exchange = null;

            // A single info goes to the single-document overload, and anything larger goes to the
            // array overload.
            exchange = documentsInfo.Count == 1 ? 
                exchangeBuider.CreateExchange(documentsInfo[0]) : 
                exchangeBuider.CreateExchange(documentsInfo.ToArray());

            // Each save gets a fresh GUID session identifier, so two saves of the same content
            // never share one.
            exchange.SessionIdentifier = System.Guid.NewGuid().ToString();
            _dalFacade.Repositories.ExchangeRepository.Save(exchange);
        }
    }
}
