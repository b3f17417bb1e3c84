/*
 * Deletes a list of documents one at a time as an activity. Each deletion runs in its own
 * repeatable-read unit-of-work scope and is committed right away. After each commit, the company's
 * Dirty counter in the reporting statistic goes down by one. A failure is reported for that
 * document only, and the loop goes on to the next.
 */
namespace LANBEREL.Talrefen.LogicLayer.Activities
{
	using LANBEREL.Infrastructure.DAL.Entities;
	using LANBEREL.Infrastructure.Interface.ReportingStatistic;
	using LANBEREL.Talrefen.DAL;
	using LANBEREL.Talrefen.DAL.Entities;
	using LANBEREL.Talrefen.LogicLayer.ReportingStatistic;
	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.ProgressReport;
	using LANBEREL.UnitOfWork;
	using System;
	using System.Collections.Generic;

	public sealed class RemoveDocumentsActivity : Activity
	{
		private ITalrefenUoWService _uowService;

		private ITalrefenDalFacade _dalFacade;

		private IEnumerable<IDocument> _docsToRemove;

		private ITalrefenReportingStatisticRepository _reportingStatistic;

		private ICompany _company;

		public RemoveDocumentsActivity(
			IEnumerable<IDocument> docsToRemove,
			ITalrefenDalFacade dalFacade,
			ITalrefenUoWService uowService,
			ITalrefenReportingStatisticRepository reportingStatistic,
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
			foreach (IDocument document in _docsToRemove)
			{
				try
				{
					progress.ReportProgress(String.Format("Удаление документа {0}...", document.FileName));
					// The scope is per document, so a committed deletion stays in place even if a
					// later document fails.
					using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RepeatableRead))
					{
						_dalFacade.Repositories.DocumentRepository.Delete(document);
						scope.Commit();
					}

					// This runs only after Commit returns; if Delete or Commit throws, control
					// jumps to the catch and the counter is left unchanged.
					_reportingStatistic.DecrementCounter(_company, Enums.CounterType.Dirty);

					progress.ReportProgress("Документ удалён.");
				}
				catch (Exception ex)
				{
					// The error is reported through the progress object and not rethrown, so the
					// remaining documents are still processed.
					progress.ReportError(ex);
				}
			}
		}
	}
}
