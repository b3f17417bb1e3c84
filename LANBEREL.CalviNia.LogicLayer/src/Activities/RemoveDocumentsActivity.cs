/*
 * Deletes a batch of documents one at a time, each in its own new transaction. Progress and errors
 * go to the caller's progress report, and the company's Dirty counter is lowered after each
 * successful delete.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.LogicLayer.Enums;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;
using LANBEREL.UnitOfWork;

namespace LANBEREL.CalviNia.LogicLayer.Activities
{
    public sealed class RemoveDocumentsActivity : Activity
    {
        private ICalviNiaUoWService _uowService;
        private ICalviNiaDalFacade _dalFacade;
        private IEnumerable<IDocument> _docsToRemove;
        private ICalviNiaReportingStatisticRepository _reportingStatistic;
        private ICompany _company;

        public RemoveDocumentsActivity(IEnumerable<IDocument> docsToRemove,
            ICalviNiaDalFacade dalFacade,
            ICalviNiaUoWService uowService,
            ICalviNiaReportingStatisticRepository reportingStatistic, 
            ICompany company)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _docsToRemove = docsToRemove;
            _reportingStatistic = reportingStatistic;
            _company = company;
        }

        /// <summary>
        /// A failure on one document is reported and the loop moves on to the next, so one bad
        /// document does not stop the batch.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            foreach (var doc in _docsToRemove)
            {
                try
                {
                    progress.ReportProgress(string.Format("Удаление документа {0}...", doc.FileName));
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNewTransaction))
                    {
                        _dalFacade.Repositories.DocumentRepository.Delete(doc);
                        // If Delete throws, Commit is skipped and the scope is disposed
                        // uncommitted, and the counter below is not decremented.
                        scope.Commit();
                    }
                    // Runs only after the commit, so the Dirty count falls by one for each
                    // document actually removed.
                    _reportingStatistic.DecrementCounter(_company, CounterType.Dirty);
                    progress.ReportProgress("Документ удалён.");
                }
                catch (Exception ex)
                {
                    progress.ReportError(ex);
                }
            }
        }
    }
}
