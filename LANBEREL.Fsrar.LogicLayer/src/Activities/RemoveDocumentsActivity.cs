/*
 * Deletes every document in the supplied sequence one at a time, reporting progress before and
 * after each one. After a document's deletion is committed, the company's reporting counter for
 * that document's state is decremented. Any exception for one document is reported through the
 * progress report, and the loop moves on to the next document.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.LogicLayer.Enums;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.LogicLayer.Activities
{
    /// <summary>
    /// Удаляет выбранные документы; каждый удаляется в своей транзакции, и ошибка одного не
    /// отменяет удаление остальных.
    /// </summary>
    public sealed class RemoveDocumentsActivity : Activity
    {
        private readonly IFsrarUoWService _uowService;
        private readonly IFsrarDalFacade _dalFacade;
        /// <summary>
        /// The sequence is enumerated only when the activity runs, not in the constructor.
        /// </summary>
        private readonly IEnumerable<IDocument> _docsToRemove;
        private readonly IFsrarReportingStatisticRepository _reportingStatistic;
        private readonly ICompany _company;

        public RemoveDocumentsActivity(IEnumerable<IDocument> docsToRemove,
            IFsrarDalFacade dalFacade,
            IFsrarUoWService uowService,
            IFsrarReportingStatisticRepository reportingStatistic,
            ICompany company)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _docsToRemove = docsToRemove;
            _reportingStatistic = reportingStatistic;
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            foreach (var doc in _docsToRemove)
            {
                try
                {
                    progress.ReportProgress(string.Format("Удаление документа {0}...", doc.FileName));
                    // CreateNewTransaction gives each document its own scope, so committing one
                    // deletion does not depend on the others.
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNewTransaction))
                    {
                        _dalFacade.Repositories.DocumentRepository.Delete(doc);
                        scope.Commit();
                    }
                    // The counter of the document's state goes down only after the commit.
                    _reportingStatistic.DecrementCounter(_company, doc.State == DocumentState.Unloaded ? CounterType.Unloaded : CounterType.Dirty);
                    progress.ReportProgress("Документ удалён.");
                }
                catch (Exception ex)
                {
                    // This catches failures from the progress report, the delete, the commit and
                    // the counter update alike.
                    progress.ReportError(ex);
                }
            }
        }
    }
}
