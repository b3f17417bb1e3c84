/*
 * Loads the processing queue items not yet processed for one connection, then runs each through
 * the message processing service and records a user history entry for it. The query runs inside a
 * server unit-of-work scope that is closed before any processing starts, so the items are
 * materialized into a list while the scope is open. Progress messages frame the run, and any
 * exception reports the error and halts the activity.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.UnitOfWork;
using System;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem
{
    /// <summary>
    /// Активность обработки почты
    /// </summary>
    internal sealed class MailProcessActivity : Activity
    {
        private IConnection _connection;
        private IMessageProcessingService _processingService;
        private IPribevioDalFacade _dalFacade;
        private IPribevioUoWService _uowService;
        private readonly IUserHistoryService _userHistoryService;

        /// <summary>
        /// Конструктор активности обработки почты
        /// </summary>
        /// <param name="connection">Коннекшн</param>
        /// <param name="processingService">Сервис обработки</param>
        /// <param name="dalFacade">DAL facade для доступа к БД</param>
        /// <param name="uowService">Сервис транзакций</param>
        public MailProcessActivity(IConnection connection, IMessageProcessingService processingService, IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IUserHistoryService userHistoryService)
        {
            _connection = connection;
            _processingService = processingService;
            _userHistoryService = userHistoryService;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        /// <summary>
        /// Активность обработки почты
        /// </summary>
        /// <param name="progress">Репорт</param>
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                List<IProcessingQueueItem> nonProcessedItems = new List<IProcessingQueueItem>();
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Server))
                {
                    // Restricts the query to unprocessed items of this connection only, matched by
                    // its identifier as a string.
                    PribevioProcessingItemQueryParam param = new PribevioProcessingItemQueryParam
                    {
                        NotProcessed = true,
                        RelatedConnectionsIdentifiers = new System.Collections.Generic.List<string> { this._connection.Identifier.ToString() }
                    };
                    // ToList forces the query to run before the scope is disposed.
                    nonProcessedItems = _dalFacade.Repositories.ProcessingItemRepository.Query(param).ToList();
                }

                // The count is reported before processing, so it reflects the list fetched above
                // even if later items fail.
                progress.ReportProgress(string.Format(Text.CountMailToProcess, nonProcessedItems.Count));
                progress.ReportProgress(Text.StartMailProcess);

                foreach (var item in nonProcessedItems)
                {
                    // Items are handled one at a time in query order; if Process throws, the loop
                    // stops and the remaining items stay unprocessed.
                    _processingService.Process(item, progress);
                    // History is written only after Process returns, so a failing item gets no
                    // history entry.
                    _userHistoryService.WriteHistory(UserActionType.ReceiveRecept, String.Format("Id={0},ExchangeIdentifier={1}", item.Identifier, item.DocumentExchangeIdentifier));
                }

                progress.ReportProgress(Text.EndMailProcess);
            }
            catch (Exception exc)
            {
                // Failures from the query, processing or history writing all end here.
                progress.ReportError(exc);
                Halt();
            }
        }
    }
}
