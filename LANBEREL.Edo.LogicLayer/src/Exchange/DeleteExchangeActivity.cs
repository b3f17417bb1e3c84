/*
 * Deletes a document exchange, the documents in all its transactions, and the messages those
 * documents point to. Everything runs inside one unit-of-work scope that is committed at the end.
 * Any exception is passed to the progress report instead of being thrown.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    public sealed class DeleteExchangeActivity : Activity
    {
        private readonly IDocumentExchange _documentExchange;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        public DeleteExchangeActivity(IDocumentExchange documentExchange,IEdoDalFacade dalFacade,IEdoUoWService uoWService)
        {
            _documentExchange = documentExchange;
            _dalFacade = dalFacade;
            _uowService = uoWService;

        }
        protected override void InnerRun(IProgressReport progress)
        { 		
            try
            {
                using (var unitOfWorkScope = _uowService.GetScope())
                {

                    // Documents are gathered from every transaction, not just the first.
                    foreach (var document in _documentExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments))
                    {
                        _dalFacade.Repositories.DocumentRepository.Delete(document);
                        // A document with no linked message, or whose message the query no longer
                        // finds, simply has no message to delete.
                        if (document.RelatedMessageIdentifier!=null)
                        {
                            var message=_dalFacade.Repositories.MessageRepository
                                .Query(new EdoMessageQueryParam(){Identifier = document.RelatedMessageIdentifier.ToString()}).FirstOrDefault();
                            if (message != null)
                            {
                                _dalFacade.Repositories.MessageRepository.Delete(message);
                            }
                        }
                    }
                    // The exchange record is deleted last, after its documents and messages.
                    _dalFacade.Repositories.DocumentExchangeRepository.Delete(_documentExchange);

                    // If any delete throws, this line is skipped and the scope is disposed without
                    // a commit.
                    unitOfWorkScope.Commit();
                }

                progress.ReportProgress("Удаление прошло успешно");
                }
            catch (Exception ex)
            {
                    progress.ReportError(ex);
            }
        }
    }
}
