/*
 * Maintains the viewed flag of stored documents, treating documents with no TopDocument
 * differently from documents contained in one. For a top-level document, marking it viewed also
 * marks its related non-attachment documents. Its own flag is saved, and the reporting statistics
 * updated, only when the flag actually changes. For a contained document, the flag is saved and
 * the parent's flag is then recomputed from its related documents. Each step runs in its own
 * unit-of-work scope.
 */
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public class DocumentStatusService : IDocumentStatusService
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalfacade;
        protected ITaxReportingStatisticRepository _reportingStatistic = null;

        public DocumentStatusService(ITaxUoWService uowService, ITaxDalFacade dalfacade, ITaxReportingStatisticRepository reportingStatistic)
        {
            _uowService = uowService;
            _dalfacade = dalfacade;
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// Возвращает, что документ yнтерактивный
        /// </summary>
        /// <param name="document">Документ</param>
        /// <returns>true - Если инерактивный, false - Если нет</returns>
        public bool IsExchangedDocument(IDocument document)
        {
            // Only the TopDocument reference decides the result; a document with no parent counts
            // as exchanged.
            if (document.TopDocument != null)
                return false;
            return true;
        }

        /// <summary>
        /// Установить статус просмотренности для документа, вложения и связанного с ним 
        /// вложения
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="viewed">Статус просмотренности: true - просмотрено, false - не просмотрено</param>
        public void SetViewStatus(IDocument document, bool viewed, IConnection connection)
        {
            if (IsExchangedDocument(document))
            {
                using (var scope = _uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.Default))
                {
                    var documentRepo = _dalfacade.Repositories.DocumentRepository;

                    // Изменение статуса приведенного документа
                    if (viewed == true)
                    {
                        var paramsLinkedDoc = new DAL.TaxDocumentQueryParam()
                        { RelatedForDocument = document, IsAttachment = false };
                        var linkedDoc = documentRepo.Query(paramsLinkedDoc);
                        foreach (var val in linkedDoc)
                        {
                            val.Viewed = viewed;
                            documentRepo.Save(val);
                        }
                    }
                    bool updated = false;
                    // Comparing first avoids a redundant save and a second statistics update for
                    // the same state.
                    if (document.Viewed != viewed)
                    {
                        document.Viewed = viewed;
                        updated = true;
                    }

                    if (updated)
                    {
                        documentRepo.Save(document);
                        _reportingStatistic.UpdateCounterOnViewedChanged(connection.Company, document);
                    }
                    // Committed in every case so linked-document saves persist even when the
                    // document itself did not change.
                    scope.Commit();
                }
            }
            // Для неинтеркативного документа
            else
            {
                // Contained documents are assigned and saved unconditionally; statistics are
                // updated only for the parent, inside RefreshTopDocument.
                document.Viewed = viewed;
                using (var scope = _uowService.GetScope())
                {
                    _dalfacade.Repositories.DocumentRepository.Save(document);
                    scope.Commit();
                }

                // теперь для события на сохранение топового у его контента обновляем статус просмотренности:
                RefreshTopDocument(document.TopDocument, connection);
            }
        }

        /// <summary>
        /// Обновляет статус просмотренности документа
        /// </summary>
        /// <param name="topDocument">Обновляемый документ</param>
        /// <param name="connection">Подключение по которому нужно обновить статус</param>
        private void RefreshTopDocument(IDocument topDocument, IConnection connection)
        {
            using (var scope = _uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.Default))
            {
                var repo = _dalfacade.Repositories.DocumentRepository;
                // The parent is reloaded inside the new scope so the recomputation works on
                // repository state after the child's commit.
                topDocument = _dalfacade.Repositories.DocumentRepository.Reload(topDocument);
                var parameters = new TaxDocumentQueryParam() { RelatedForDocument = topDocument, IsAttachment = false };
                var relatedItems = repo.Query(parameters);

                // The parent counts as viewed unless some related non-attachment document is
                // unviewed with an OriginalName other than "". Example: three children, one
                // unviewed with name "", gives viewed; a null name still counts.
                bool viewed = true;
                foreach (var val in relatedItems)
                {
                    if ((val.Viewed == false) && (val.OriginalName != ""))
                    {
                        viewed = false;
                    }
                }
                // Statistics and save happen only on a change; otherwise the scope ends without a
                // commit.
                if (topDocument.Viewed != viewed)
                {
                    topDocument.Viewed = viewed;
                    _reportingStatistic.UpdateCounterOnViewedChanged(connection.Company, topDocument);
                    repo.Save(topDocument);
                    scope.Commit();
                }
            }

        }
    }
}
