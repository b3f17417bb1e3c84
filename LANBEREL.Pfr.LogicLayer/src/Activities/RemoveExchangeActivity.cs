/*
 * Deletes one document exchange together with all documents of its transactions, then writes the
 * deletion to user history and lowers the matching reporting counter for the connection's company.
 * The counter type is chosen from status and category before any data is touched, and an exchange
 * that fits none of the allowed cases is refused. Every failure, including an edit conflict on an
 * incoming exchange, is reported through progress rather than thrown.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public class RemoveExchangeActivity : Activity
    {
        protected IDocumentExchange _documentExchange;
        protected IPfrDalFacade _dalFacade;
        protected IPfrUoWService _uowService;
        protected IPfrReportingStatisticRepository _reportingStatistic;
        protected IConnection _connection;
        protected readonly IUserHistoryService _userHistoryService;

        public RemoveExchangeActivity(IDocumentExchange documentExchange, IPfrDalFacade dalFacade, IPfrUoWService uoWService,
            IPfrReportingStatisticRepository reportingStatistic, IConnection connection,
            IUserHistoryService userHistoryService)
        {
            _documentExchange = documentExchange;
            _dalFacade = dalFacade;
            _uowService = uoWService;
            _reportingStatistic = reportingStatistic;
            _connection = connection;
            _userHistoryService = userHistoryService;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                // Example: status Created with category ProviderLetter gives Dirty. A status other
                // than Created or NotValidate with category PFRMailing gives InComingMalings.
                CounterType counterType;
                // The status check comes first, so a not-validated or created exchange always counts
                // as Dirty whatever its category.
                if (_documentExchange.Status == DocumentExchangeStatus.NotValidate
                    || _documentExchange.Status == DocumentExchangeStatus.Created)
                {
                    counterType = CounterType.Dirty;
                }
                else if (_documentExchange.Categories == DocumentExchangeCategories.ProviderLetter)
                {
                    counterType = CounterType.InComingLetters;
                }
                else if (_documentExchange.Categories == DocumentExchangeCategories.PFRMailing)
                {
                    counterType = CounterType.InComingMalings;
                }
                else
                {
                    // Other categories are rejected before the delete. The error goes to
                    // progress and no counter is decremented.
                    throw new Exception("Документооборот нельзя удалить");
                }
                using (IUnitOfWorkScope unitOfWork = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
                {
                    // Only exchanges that are not outgoing are checked for a change made by
                    // another user. On a conflict, the return leaves the scope without Commit, so
                    // nothing is deleted, no history is written and no counter changes.
                    if (_documentExchange.Direction != Direction.Outgoing && _dalFacade.Repositories.ExchangeRepository.SessionIsChanged(_documentExchange))
                    {
                        progress.ReportError(new Exception("Удаление документа невозможно. Документ был изменен другим пользователем."));
                        return;
                    }
                    // Documents of every transaction are deleted before the exchange itself, all
                    // inside the same scope and committed once.
                    foreach (var document in _documentExchange.Transactions.SelectMany(t => t.Documents))
                    {
                        _dalFacade.Repositories.DocumentRepository.Delete(document);
                    }
                    _dalFacade.Repositories.ExchangeRepository.Delete(_documentExchange);
                    unitOfWork.Commit();
                }
                // Uses the in-memory exchange after the delete. First() throws if it has no
                // transactions, and that exception is reported after the deletion was already
                // committed.
                _userHistoryService.WriteHistory(UserActionType.DeleteExchange, string.Format("Id={0},ExchangeID={1},FileName={2}",
                    _documentExchange.Identifier, _documentExchange.ExchangeID, _documentExchange.Transactions.First().MainDocument.FileName));
                // Runs only after a committed delete, so the counter falls once for each exchange
                // actually removed.
                _reportingStatistic.DecrementCounter(_connection.Company, counterType);
                progress.ReportProgress(Text.ExchangeDeleteSuccess);
            }
            catch (Exception ex)
            {
                progress.ReportError(ex);
            }
        }
    }
}
