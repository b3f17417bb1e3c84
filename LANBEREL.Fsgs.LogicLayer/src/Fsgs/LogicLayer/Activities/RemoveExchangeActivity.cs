/*
 * Deletes one document exchange and keeps related records in step: the exchange type picks the
 * statistics counter, the delete is committed in its own unit-of-work scope, and only after that
 * commit are a user history entry and a counter decrement written. An unsupported type throws
 * before any of these steps run.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    /// <summary>
    /// Deletes an incoming letter or mailing and lowers the matching incoming counter.
    /// </summary>
    public sealed class RemoveExchangeActivity : Activity
    {
        readonly IFsgsUoWService _uowService;
        readonly IFsgsDalFacade _dalFacade;
        /// <summary>
        /// The exchange given at construction; its Identifier and Connection are still read after
        /// its delete has been committed.
        /// </summary>
        readonly IDocumentExchange _exchangeToRemove;
        readonly IFsgsReportingStatisticRepository _reportingStatistic;
        readonly IUserHistoryService _userHistoryService;

        public RemoveExchangeActivity(
            IDocumentExchange exchangeToRemove,
            IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService,
            IFsgsReportingStatisticRepository reportingStatistic,
            IUserHistoryService userHistoryService)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _exchangeToRemove = exchangeToRemove;
            _reportingStatistic = reportingStatistic;
            _userHistoryService = userHistoryService;
        }
        
        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress("Удаление документооборота...");

            CounterType counter;
            // Only incoming letters and mailings have a counter to lower; every other type ends in
            // the exception below, before anything is deleted.
            if (_exchangeToRemove.Type == DAL.Enums.ExchangeType.FsgsLetter)
            {
                counter = CounterType.InComingLetters;
            }
            else if (_exchangeToRemove.Type == DAL.Enums.ExchangeType.Mailing)
            {
                counter = CounterType.InComingMalings;
            }
            else
            {
                throw new System.Exception("Документооборот нельзя удалить");
            }

            using(var scope = _uowService.GetScope())
            {
                _dalFacade.Repositories.ExchangeRepository.Delete(_exchangeToRemove);
                // History and counter updates come after this commit, so an exception from Delete
                // or Commit leaves both unchanged.
                scope.Commit();
            }
            _userHistoryService.WriteHistory(UserActionType.DeleteExchange, $"Id={_exchangeToRemove.Identifier}");

            // Only the counter of the exchange's own connection is lowered, so with two
            // connections only the one that held the removed letter changes.
            _reportingStatistic.DecrementCounter(_exchangeToRemove.Connection, counter);
            progress.ReportProgress("Удаление завершено.");
        }
    }
}
