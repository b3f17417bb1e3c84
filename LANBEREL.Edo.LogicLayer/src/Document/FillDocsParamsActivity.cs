/*
 * Looks for stored invoice-like documents that the query marks as lacking a document date and
 * number, and fills them in. The identifiers are fetched once inside a scope. Each document is
 * then loaded with its content in its own read-only scope and passed to the document summary
 * service. It is saved in a separate committed scope only when it ends up with a date or a number.
 * Text progress and a percentage are reported per document. A failure on one document is reported
 * and logged, and the loop then moves on to the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Edo.LogicLayer.Document
{
    /// <summary>
    ///  Активность заполнения параметров документов
    /// </summary>
    internal sealed class FillDocsParamsActivity : LANBEREL.Repository.Activities.Activity
    {
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private readonly IDocumentSummaryService _documentSummaryService;
        private readonly ILoggerFacade _logger;
 
        public FillDocsParamsActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService,
            IDocumentSummaryService documentSummaryService, ILoggerFacade logger)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _documentSummaryService = documentSummaryService;
            _logger = logger;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress("Поиск документов для заполнения...");

            IEnumerable<string> documentIdentifiers;

            using (_uowService.GetReadWriteScope(false))
            {
                // The type filter is every document type that DocumentHelper classes as a customer
                // or seller invoice, plus the listed types. Union drops any type that appears in
                // both sets.
                documentIdentifiers =
                    _dalFacade.Repositories.DocumentRepository.GetDocsIdentifiers(
                        new EdoDocumentQueryParam
                            {
                                Types = Enum.GetValues(typeof (Repository.Enums.DocumentType))
                                    .Cast<Repository.Enums.DocumentType>()
                                    .Where(t => DocumentHelper.IsCustomerInvoice(t) || DocumentHelper.IsSellerInvoice(t))
                                    .Union(new[] 
                                        {
                                            Repository.Enums.DocumentType.Bill,
                                            Repository.Enums.DocumentType.SFakt,
                                            Repository.Enums.DocumentType.SChFakt,
                                            Repository.Enums.DocumentType.DkvVip,
                                            Repository.Enums.DocumentType.DkvVipFormN,
                                            Repository.Enums.DocumentType.DkvVipFormT,
                                            Repository.Enums.DocumentType.KorDkvVipFormN,
                                            Repository.Enums.DocumentType.KorDkvVipFormT,
                                            Repository.Enums.DocumentType.DkvKkorFormT,
                                            Repository.Enums.DocumentType.DkvKkorFormN,
                                            Repository.Enums.DocumentType.ActStorno,
                                            Repository.Enums.DocumentType.KorActStorno,
                                            Repository.Enums.DocumentType.SchetStorno,
                                            Repository.Enums.DocumentType.SchetStornoKc,
                                            Repository.Enums.DocumentType.KorSchetStornoKc
                                        }).ToList(),
                                WithoutDocDateAndNumber = true
                            });
            }

            progress.ReportProgress(string.Format("Документов для заполнения: {0}", documentIdentifiers.Count()));

            for (var i = 0; i < documentIdentifiers.Count(); i++)
            {
                progress.ReportProgress(string.Format("Заполнение параметров документа {0} из {1}...", i + 1, documentIdentifiers.Count()));
                // The percentage is truncated by the int cast. For example, with 3 documents the
                // reported values are 33, 66 and 100.
                progress.ReportProgress((int)((i + 1) * 100.0 / documentIdentifiers.Count()));

                try
                {
                    IDocument currentDoc;

                    using (_uowService.GetReadonlyScope())
                    {
                        // new Guid throws on an identifier string that is not a valid GUID. Single
                        // throws if the query finds no document. Both exceptions land in the catch
                        // below and skip only this document.
                        currentDoc =
                            _dalFacade.Repositories.DocumentRepository.Query(
                                new EdoDocumentQueryParam
                                {
                                    Identifier = new Guid(documentIdentifiers.ElementAt(i)),
                                    TakeCount = 1
                                },
                                _dalFacade.Includes.DocumentIncludesSet.IncludeContent).Single();
                    }

                    // The check below reads DocDate and DocNumber after this call. A document is
                    // written back only if it now has a date or a non-empty number; otherwise
                    // nothing is saved for it.
                    _documentSummaryService.SetFormInfo(currentDoc);

                    if (currentDoc.DocDate.HasValue || !string.IsNullOrEmpty(currentDoc.DocNumber))
                    {
                        using (var scope = _uowService.GetReadWriteScope(false))
                        {
                            _dalFacade.Repositories.DocumentRepository.Save(currentDoc);
                            // Without Commit the scope ends without keeping the save.
                            scope.Commit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The progress report gets only the short message, while the log gets the full
                    // message at low priority. The loop then continues.
                    progress.ReportError(ex.Message);
                    _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                }
            }

            // The completion text is shown only when there were documents, but the final 100
            // percent is always reported.
            if (documentIdentifiers.Any())
            {
                progress.ReportProgress("Заполнение завершено.");
            }

            progress.ReportProgress(100);
        }
    }
}
