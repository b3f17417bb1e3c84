/*
 * Relinks stored documents with code "1184002" as updates to the original return they answer. Each
 * document's XML is read for its first ДокНапрИзНО element and the ИдФайлЗаяв attribute on it, and
 * the original is looked up by that value plus ".xml". The matching documents are counted once in
 * a short scope. They are then processed in pages of up to 50, each in its own transaction. Across
 * pages the only shared state is the remaining count and skipCount, which together decide where
 * the next page starts.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public class UpdateDocumentToComplaintActivity : Activity
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;

        public UpdateDocumentToComplaintActivity(ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            long cntDoc;
            // The count and the page query use the same filter, so paging covers documents whose
            // code matches.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionRequired))
            {
                var query = new TaxDocumentQueryParam
                {
                    KndCollection = new[] { "1184002" },
                };
                cntDoc = _dalFacade.Repositories.DocumentRepository.QueryCount(query);
            }

            int count = 50;
            int skipCount = 0;
            
            try
            {
                while (cntDoc > 0)
                {
                    // For example, an up-front count of 120 gives pages of 50, 50 and 20. The cast
                    // cannot overflow because the value is at most 50.
                    int takeCount = (int)Math.Min(cntDoc, count);
                    cntDoc -= takeCount;

                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionRequired))
                    {
                        var query = new TaxDocumentQueryParam
                        {
                            KndCollection = new[] { "1184002" },
                            SkipCount = skipCount,
                            TakeCount = takeCount,
                        };

                        foreach (var doc in _dalFacade.Repositories.DocumentRepository.Query(query))
                        {
                            try
                            {
                                // Content that is not valid XML throws here, and that document is
                                // then skipped by the catch below without being saved.
                                using (var stream = XmlReader.Create(doc.Content))
                                {
                                    var comples = XElement.Load(stream, LoadOptions.PreserveWhitespace).Descendants(XName.Get("ДокНапрИзНО")).FirstOrDefault();
                                    // A missing element and a missing attribute both give null, so
                                    // such a document is saved unchanged.
                                    var initialFileId = comples.IsNotNull() ? comples.Attribute(XName.Get("ИдФайлЗаяв"))?.Value : null;
                                    if (initialFileId.IsNotNull())
                                    {
                                        var query_initial = new TaxDocumentQueryParam
                                        {
                                            OriginalName = initialFileId + ".xml",
                                        };
                                        // If several documents share that original name, only the
                                        // first one returned is used.
                                        var initialDocument = _dalFacade.Repositories.DocumentRepository.Query(query_initial).FirstOrDefault();

                                        // Only documents whose original's file name starts with
                                        // "NP_GALB" are relinked as updates to that original.
                                        // Everything else is saved unchanged.
                                        if (initialDocument.IsNotNull() && initialDocument.OriginalName.StartsWith("NP_GALB"))
                                        {
                                            // The original's identifier is stored as a string and
                                            // becomes this document's link to it.
                                            doc.InitialDocumentIdentifier = initialDocument.Identifier.ToString();
                                            doc.ContentType = DocumentContentType.UpdateDocument;
                                        }
                                    }
                                }

                                _dalFacade.Repositories.DocumentRepository.Save(doc);
                                // Every visited document advances the skip, including ones that
                                // changed. This is because the page filter does not depend on the
                                // fields changed here.
                                skipCount++;
                            }
                            catch
                            {
                                // A failed document is skipped, not retried, so one bad document
                                // cannot stall the run.
                                skipCount++;
                            }
                        }

                        // The page's saves are committed together. A document that failed was
                        // already caught, so it does not roll back the rest of its page.
                        scope.Commit();
                    }
                }
            }
            catch
            {
                // Errors from opening a scope, running a page query or committing reach the caller
                // from here. Pages committed before the error stay saved.
                throw;
            }
        }
    }
}
