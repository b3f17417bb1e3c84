/*
 * Reclassifies documents of kind 1184002 that are stored as update documents. When the ДокНапрИзНО
 * element in a document's XML points, through its ИдФайлЗаяв attribute, to a stored file whose
 * kind is not 1110121, the document becomes a requirement and loses its initial-document link. A
 * first transactional scope counts the documents of that kind. The loop then handles them in
 * batches of 50, each in its own scope and committed separately.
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
    public class RecoveryComplaintToDocumentActivity : Activity
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;

        public RecoveryComplaintToDocumentActivity(ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            long cntDoc;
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
                    // Batch sizes come from the count alone: cntDoc = 120 gives batches of 50, 50
                    // and 20. The loop stops once the counter reaches zero, whatever the queries
                    // return.
                    int takeCount = (int)Math.Min(cntDoc, count);
                    cntDoc -= takeCount;

                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionRequired))
                    {
                        var query = new TaxDocumentQueryParam
                        {
                            KndCollection = new[] { "1184002" },
                            DocumentContentTypes = new[]
                            {
                                DocumentContentType.UpdateDocument
                            },
                            SkipCount = skipCount,
                            TakeCount = takeCount,
                        };

                        // Only documents still typed as update documents match this query, so the
                        // paging offset must count just those that stay in that set.
                        foreach (var doc in _dalFacade.Repositories.DocumentRepository.Query(query))
                        {
                            try
                            {
                                using (var stream = XmlReader.Create(doc.Content))
                                {
                                    // The first ДокНапрИзНО element anywhere in the XML is used;
                                    // if there is none, or it lacks the attribute, the document is
                                    // saved unchanged.
                                    var comples = XElement.Load(stream, LoadOptions.PreserveWhitespace).Descendants(XName.Get("ДокНапрИзНО")).FirstOrDefault();
                                    var initialFileId = comples.IsNotNull() ? comples.Attribute(XName.Get("ИдФайлЗаяв"))?.Value : null;
                                    if (initialFileId.IsNotNull())
                                    {
                                        var query_initial = new TaxDocumentQueryParam
                                        {
                                            OriginalName = initialFileId + ".xml",
                                        };
                                        var initialDocument = _dalFacade.Repositories.DocumentRepository.Query(query_initial).FirstOrDefault();

                                        if (initialDocument.IsNotNull() && initialDocument.Knd != "1110121")
                                        {
                                            doc.InitialDocumentIdentifier = null;
                                            doc.ContentType = DocumentContentType.RequirementNC;
                                        }
                                    }
                                }

                                _dalFacade.Repositories.DocumentRepository.Save(doc);
                                // A document turned into a requirement drops out of the query, so
                                // later rows shift up by one. Only documents left as update
                                // documents advance the offset, so no document is skipped or read
                                // twice.
                                if (doc.ContentType == DocumentContentType.UpdateDocument)
                                    skipCount++;
                            }
                            catch
                            {
                                // A document that fails to parse or save keeps its type, so the
                                // offset is advanced to step over it.
                                skipCount++;
                            }
                        }

                        scope.Commit();
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
