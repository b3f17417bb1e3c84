/*
 * Removes a received document and the records tied to it in one Required unit of work. It then
 * logs the deletion to user history, lowers the company's not-sent counter for the document's
 * route and reports completion. Deletes run in a fixed order: the transfer found through the
 * related message, the message, the documents related to the removed one, then the document
 * itself. Any exception, including one from a document without a related message, is reported
 * through progress and not rethrown.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Tax.Repository.Services;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Удаление документа, его резиночки, оповещения о резиночке, и транспортного пакета с резиночкой. -.-
    /// </summary>
    public sealed class RemoveExchangeActivity : Activity
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxReportingStatisticRepository _reportingStatistic;
        private readonly IUserHistoryService _userHistoryService;
        private readonly IDocument _docToRemove;
        private readonly IConnection _connection;

        public RemoveExchangeActivity(IDocument docToRemove, ITaxDalFacade dalFacade, ITaxUoWService uowService,
            ITaxReportingStatisticRepository reportingStatistic, IUserHistoryService userHistoryService,
            IConnection connection)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _docToRemove = docToRemove;
            _reportingStatistic = reportingStatistic;
            _userHistoryService = userHistoryService;
            _connection = connection;
        }

        protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
        {
            try
            {

                progress.ReportProgress(Resources.Tax.Text.RemoveDocument.SetParams(_docToRemove.Name));

                using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    var docRepo = _dalFacade.Repositories.DocumentRepository;
                    var msgRepo = _dalFacade.Repositories.MessageRepository;
                    var transferRepo = _dalFacade.Repositories.TransferRepository;

                    //удаляем транспортный пакет для оповещения о резиночке
                    var transfer = transferRepo.Query(new TaxTransferQueryParam
                    {
                        ForMessages = new[] { _docToRemove.RelatedMessage.Identifier }
                    }).FirstOrDefault();

                    // Finding no transfer skips only this step.
                    if (transfer.IsNotNull())
                    {
                        transferRepo.Delete(transfer);
                    }

                    //удаляем оповещение о получении
                    msgRepo.Delete(_docToRemove.RelatedMessage);

                    //удаляем связанные документы
                    var relatedDocs = GetRelatedDocs(_docToRemove);
                    if (relatedDocs.Any())
                    {
                        foreach (var doc in relatedDocs)
                        {
                            docRepo.Delete(doc);
                        }
                    }
                    //удаляем документ
                    docRepo.Delete(_docToRemove);

                    // History and statistics below run only after this commit returns; if the
                    // commit throws, control goes straight to the catch and neither of them runs.
                    uowScope.Commit();
                }

                // The history entry reads Id= followed by the identifier and FileName= followed by
                // the original name, separated by a comma; the not-sent counter below is then
                // lowered for this company and the document's route.
                _userHistoryService.WriteHistory(UserActionType.DeleteDoc,
                    string.Format("Id={0},FileName={1}", _docToRemove.Identifier, _docToRemove.OriginalName));

                //Обновление статистики об исходящих документах
                _reportingStatistic.DecrementCounter(_connection.Company, _docToRemove.RelatedRoute, CounterType.NotSend);

                progress.ReportProgress(Resources.Tax.Text.DocumentRemoved.SetParams(_docToRemove.Name));
            }
            catch (System.Exception e)
            {
                // Errors reach the caller only through the progress report.
                progress.ReportError(e);
            }
        }

        /// <summary>
        /// Queries the documents whose related document is removedDoc; ToList runs inside the
        /// scope, so the list is filled before the scope is disposed, and it is empty when none
        /// exist.
        /// </summary>
        private IEnumerable<IDocument> GetRelatedDocs(IDocument removedDoc)
        {
            IList<IDocument> docList = new List<IDocument>();
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForRead))
            {
                var docRepo = _dalFacade.Repositories.DocumentRepository;
                var query = new TaxDocumentQueryParam
                {
                    RelatedForDocument = removedDoc
                };
                docList = docRepo.Query(query).ToList();
            }

            return docList;
        }

        
    }
}
