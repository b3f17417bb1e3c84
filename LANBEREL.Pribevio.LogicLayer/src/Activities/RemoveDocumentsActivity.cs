/*
 * Deletes the given documents one at a time, each in its own serializable unit of work. Before
 * each delete, it checks whether the document's session data was changed by someone else, and it
 * stops if so. After each committed delete, it writes a user-history entry, decrements the Dirty
 * counter for the activity connection's company and reports progress. An exception on one document
 * is reported and the loop moves on to the next.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    /// <summary>
    /// Активность удаления выделенных документов
    /// </summary>
    public sealed class RemoveDocumentsActivity : Activity
    {
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioReportingStatisticRepository _reportingStatistic;
        private readonly IUserHistoryService _userHistoryService;
        private readonly IEnumerable<IDocument> _docsToRemove;
        private readonly IConnection _connection;

        public RemoveDocumentsActivity(IEnumerable<IDocument> docsToRemove, IPribevioDalFacade dalFacade, IPribevioUoWService uowService, 
            IPribevioReportingStatisticRepository reportingStatistic, IConnection connection, IUserHistoryService userHistoryService)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _userHistoryService = userHistoryService;
            _connection = connection;
            _docsToRemove = docsToRemove;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            foreach (var doc in _docsToRemove)
            {
                try
                {
                    progress.ReportProgress(Text.RemoveDocument.SetParams(doc.FileName));
                    // A serializable transaction keeps the change check and the delete consistent
                    // with each other.
                    using (var uow = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Serializable))
                    {
                        // Finding a change reports an error and returns from the whole run, so
                        // this document and all remaining ones are left undeleted.
                        bool result = _dalFacade.Repositories.DocumentRepository.SessionIsChanged(doc);
                        if (result)
                        {
                            progress.ReportError(
                                new System.Exception("Удаление документа невозможно. Документ был изменен другим пользователем."));
                            return;
                        }

                        // Delete and commit happen inside the scope; history and the counter are
                        // updated only after the commit succeeds.
                        _dalFacade.Repositories.DocumentRepository.Delete(doc);
                        uow.Commit();
                    }
                    _userHistoryService.WriteHistory(UserActionType.DeleteDoc,
                        string.Format("Id={0},FileName={1}", doc.Identifier, doc.FileName));
                    _reportingStatistic.DecrementCounter(_connection.Company, CounterType.Dirty);
                    progress.ReportProgress(Text.DocumentRemoved.SetParams(doc.FileName));
                }
                catch (System.Exception exc)
                {
                    // Errors are reported per document, so the loop continues with the next one.
                    progress.ReportError(exc);
                }
            }
        }
    }
}
