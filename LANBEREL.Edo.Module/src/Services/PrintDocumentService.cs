/*
 * Prepares an exchange document's XML for printing and hands it to the print facade to render as
 * PDF and open. Printing needs the facade to accept the ("EDO", schemaKey) key, otherwise it
 * throws. For a customer invoice, the first seller invoice of the exchange's first transaction is
 * found. For a seller invoice, the newest customer invoice across all transactions is found. In
 * both cases part of the customer XML is appended under the seller file's root element, and the
 * merged XML is written back into the customer stream before its bytes are returned. Other
 * document types print their data unchanged, and a missing counterpart also leaves the data
 * unchanged. Exchanges are loaded from the repository only when the caller passes none.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Module.Factories;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using RepositoryEntity = LANBEREL.Repository.DAL.Entities.IEntity;

namespace LANBEREL.Edo.Module.Services
{
    internal sealed class PrintDocumentService : IPrintDocumentService
    {
        private readonly IPrintFacade _printFacade;
        private readonly IEdoUoWService _uowService;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IDocumentParamsCatalogFactory _paramsFactory;

        public PrintDocumentService(IPrintFacade printFacade, IEdoUoWService uowService, IEdoDalFacade dalFacade, IDocumentParamsCatalogFactory paramsFactory)
        {
            _printFacade = printFacade;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _paramsFactory = paramsFactory;
        }

        public void Print(IEdoExchangeMember document, IDocumentExchange sourceExchange, byte[] actualData, string schemaKey, IParamsCatalog<object> paramsCatalog)
        {
            var key = new CompoundKey<string>("EDO", schemaKey);
            if (!_printFacade.CanPrintPdf(key))
                throw new Exception("Печать невозможна");
            using (var content = StreamLocator.GetTempStream(actualData))
            {
                // Customer invoices are tested first. Anything that is neither a customer nor a
                // seller invoice is read back from the temp stream as given.
                var data = document.Type.IsCustomerInvoice() ? GetPrintContentForCutomerDoc(content, document, sourceExchange, paramsCatalog) : document.Type.IsSellerInvoice() ? GetPrintContentForSellerDoc(content, document, sourceExchange, paramsCatalog) : content.ReadAllBytes();
                _printFacade.GetPdfAndOpen(data, key, paramsCatalog);
            }
        }

        //Если печатаем покупательсткий то к нему надо подшить прадавецкий
        private byte[] GetPrintContentForCutomerDoc(Stream customerContent, IEdoExchangeMember customerDoc, IDocumentExchange sourceExchange, IParamsCatalog<object> paramsCatalog)
        {
            var sellerDoc = GetSellerDocument(sourceExchange, customerDoc);
            if (sellerDoc != null)
            {
                // The seller document's signature details go into the catalog used for rendering
                // before the content is merged.
                _paramsFactory.AddAdditionalSignToCatalog(sellerDoc, paramsCatalog);
                // The seller content stream is disposed once the merge is done.
                using (var sellerContent = sellerDoc.Content)
                {
                    AddSellerDocContentToCustomerDoc(customerContent, sellerContent, customerDoc.Name);
                    // The merge has just rewritten the customer stream, so it is rewound before
                    // its bytes are read.
                    customerContent.Position = 0;
                }
            }
            return customerContent.ReadAllBytes();
        }

        //Если пытаются распечать продавецкий, надо наоборот подшить покупательский к продавцецкому
        private byte[] GetPrintContentForSellerDoc(Stream sellerContent, IEdoExchangeMember sellerDoc, IDocumentExchange sourceExchange, IParamsCatalog<object> paramsCatalog)
        {
            // Unlike the customer path, the merge here writes into the stored customer document's
            // Content rather than the incoming seller stream, and those bytes are returned. The
            // incoming stream is returned only when no exchange or customer invoice is found.
            using (_uowService.GetReadonlyScope())
            {
                var exchange = sourceExchange ?? _dalFacade.Repositories.DocumentExchangeRepository
                      .Query(new EdoExchangeQueryParam { ByRelatedDocumentId = sellerDoc.Identifier.ToString() })
                      .FirstOrDefault();
                if (exchange != null)
                {
                    // Of all customer invoices in every transaction, the one with the latest
                    // CreationDate is chosen.
                    var customerDocument = exchange.RelatedTransactions
                                                   .SelectMany(t => t.RelatedDocuments)
                                                   .OrderByDescending(d => d.CreationDate)
                                                   .FirstOrDefault(x => x.Type.IsCustomerInvoice());
                    if (customerDocument != null)
                    {
                        _paramsFactory.AddAdditionalSignToCatalog(customerDocument, paramsCatalog, true);
                        AddSellerDocContentToCustomerDoc(customerDocument.Content, sellerContent, customerDocument.Name);
                        customerDocument.Content.Position = 0;
                        return customerDocument.Content.ReadAllBytes();
                    }
                }  
            }
            return sellerContent.ReadAllBytes();
        }

        private void AddSellerDocContentToCustomerDoc(Stream customerContent, Stream sellerContent, string customerDocName)
        {
            var customerDocXml    = GetXml(customerContent);
            var sellerDocXml      = GetXml(sellerContent);
            var customerDocRoot   = customerDocXml.Element("Файл");
            XElement insert = null; 
            // The customer file name picks what to copy. For ON_NSCHFDOPPOK and ON_KORSCHFDOPPOK
            // it is the whole "Файл" root, for DP_TOVTORGPOK and DP_REZRUZAK its "Документ" child,
            // and for any other name its "ИнфПок" child.
            if (customerDocName.Contains("ON_NSCHFDOPPOK") || customerDocName.Contains("ON_KORSCHFDOPPOK"))
                insert = customerDocRoot;
            else
                if(customerDocName.Contains("DP_TOVTORGPOK") || customerDocName.Contains("DP_REZRUZAK"))
                    insert = customerDocRoot.Element("Документ");
                else insert = customerDocRoot.Element("ИнфПок");
            var sellerDocRoot     = sellerDocXml.Element("Файл");
            // Only an ON_SCHFDOPPOK name appends the chosen element itself; every other name
            // appends its child nodes. If the chosen element is missing, Add(null) adds nothing
            // here, but Nodes() on null throws.
            if (customerDocName.Contains("ON_SCHFDOPPOK"))
                sellerDocRoot.Add(insert);
            else
                sellerDocRoot.Add(insert.Nodes());
            var result = new MemoryStream();
            // The merged seller root is streamed into a new MemoryStream with default XmlWriter
            // settings, copying default attributes as well.
            var reader = new XDocument(sellerDocRoot).CreateReader();
            reader.MoveToContent();
            using (var writer = XmlWriter.Create(result))
            {
                writer.WriteNode(reader, true);
                writer.Flush();
            }
            // The customer stream is truncated and overwritten, so afterwards it holds the seller
            // root with the customer data appended, not the original customer XML.
            customerContent.SetLength(0);
            result.Position = 0;
            result.StreamCopyTo(customerContent);
        }

        private IDocument GetSellerDocument(IDocumentExchange sourceExchange, IEdoExchangeMember customerDoc)
        {
            using (_uowService.GetReadonlyScope())
            {
                // Signatures are requested so the seller document can feed
                // AddAdditionalSignToCatalog. The include set is built even when an exchange is
                // passed in, but it is used only by the query.
                var parameters= _dalFacade
                              .Includes
                              .DocExIncludesSet
                              .LoadDocumentSignatures;
                var exchange = sourceExchange ?? _dalFacade.Repositories.DocumentExchangeRepository
                                                        .Query(new EdoExchangeQueryParam { ByRelatedDocumentId = customerDoc.Identifier.ToString() }, parameters)
                                                        .FirstOrDefault();
                // Any missing link in the chain gives null, which the caller treats as "no seller
                // document".
                return exchange?.FirstTransaction?.RelatedDocuments?.Where(x => x.Type.IsSellerInvoice()).FirstOrDefault();
            }
        }

        private XDocument GetXml(Stream docStream)
        {
            // The stream is rewound before loading and again after it, so callers can read or
            // overwrite it from the start. XmlReader.Create leaves a passed stream open by
            // default, so disposing the reader does not close it.
            docStream.Position = 0;
            using (var reader = XmlReader.Create(docStream))
            {
                var xml = XDocument.Load(reader);
                docStream.Position = 0;
                return xml;
            }
        }
    }
}
