/*
 * Processes one queued incoming mail item. It parses the item's MIME content and binds it by
 * message ID to exactly one document exchange of the item's connection. It then saves the filled
 * item, hands it to the processor the factory chooses for unpacking, and deletes it from the
 * queue. Process runs this inside a read-write unit-of-work scope, adjusts the company's reporting
 * counters first, and commits only if every step returns. Any failure, whether a thrown exception
 * or a failed format or binding check, goes to FixHandlingError, which marks the item failed in
 * its own scope, counts an error and reports it. Because the fields hold per-call state, one
 * instance must not process two items at the same time.
 */
using System;
using System.Collections.Generic;
using TORDALOR.Net.MIME;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem.Processors;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using System.Linq;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using Text = LANBEREL.Resources.Pribevio.Text;

namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem
{
    /// <summary>
    /// Сервис обработки сообщения.
    /// </summary>
    public sealed class MessageProcessingService : IMessageProcessingService
    {
        private readonly IPribevioReportingStatisticRepository _reportingStatistic;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;

        private readonly IMessageProcessorFactory _messageProcessorFactory;

        /// <summary>
        /// These fields are set by Initialize and read by every private step, so they are valid
        /// only during a Process call.
        /// </summary>
        private IConnection _connection;
        private IProgressReport _progressReport;
        private IProcessingQueueItem _processingQueueItem;

        /// <summary>
        /// ctor.
        /// </summary>
        public MessageProcessingService(IPribevioDalFacade dalFacade, IPribevioReportingStatisticRepository reportingStatistic, IMessageProcessorFactory messageProcessorFactory, IPribevioUoWService uowService)
        {
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _messageProcessorFactory = messageProcessorFactory;
            _uowService = uowService;
        }

        /// <summary>
        /// Обработать требуемый элемент обработки
        /// </summary>
        /// <param name="processingQueueItem">Элемент обработки</param>
        /// <param name="progressReport">Репорт</param>
        public void Process(IProcessingQueueItem processingQueueItem, IProgressReport progressReport)
        {
            try
            {
                if (processingQueueItem == null)
                    throw new ArgumentNullException("filedProcQueueItem");
                // If anything inside throws, Commit is skipped and the catch records the failure
                // in a separate scope.
                using (var scope = this._uowService.GetReadWriteScope(false))
                {
                    Initialize(processingQueueItem, progressReport);
                    // An item that failed before was counted as an error, and any other item as
                    // not processed. Decrementing the matching counter keeps a retried item from
                    // being counted twice, and a new failure adds to the error counter again.
                    if (processingQueueItem.Status == ProcessingQueueItemStatus.ProcessingFail)
                    {
                        _reportingStatistic.DecrementCounter(_connection.Company, CounterType.Error);
                    }
                    else
                    {
                        _reportingStatistic.DecrementCounter(_connection.Company, CounterType.NotProcessed);
                    }
                    UnpackItems();
                    scope.Commit();
                }

            }
            catch (Exception exception)
            {
                FixHandlingError(exception.Message);
            }

        }

        private void Initialize(IProcessingQueueItem processingQueueItem, IProgressReport progressReport)
        {
            _connection = processingQueueItem.Connection;
            _progressReport = progressReport;
            _processingQueueItem = processingQueueItem;
        }

        private void UnpackItems()
        {
            //обработка почтового пакета
            UnpackMime();

            // Computed after UnpackMime, so any failure recorded during unpacking turns the
            // processed count to 0.
            int procCnt = (_processingQueueItem.Status == ProcessingQueueItemStatus.ProcessingFail) ? 0 : 1;
            _progressReport.ReportProgress(Text.MessagesProcessingResult.SetParams(procCnt, _connection.Company.TitleWithComment));

            //если при чтении почты произошли ошибки
            if (_processingQueueItem.Status == ProcessingQueueItemStatus.ProcessingFail)
            {
                _progressReport.ReportProgress(Text.MessagesBadProcessingResult.SetParams(1));
            }
        }

        private void UnpackMime()
        {
            // Rewound before parsing and again after it, so anything that reads Content later,
            // such as the processor, starts from the beginning.
            _processingQueueItem.Content.Position = 0;
            Mime msg = Mime.Parse(_processingQueueItem.Content);
            _processingQueueItem.Content.Position = 0;

            _progressReport.ReportProgress(Text.ProcessMessagesProgress.SetParams(1, 1));

            // Exactly one attachment is required; zero attachments or several both fail the item
            // without throwing.
            if (msg == null || msg.Attachments == null || msg.Attachments.Count != 1)
            {
                FixHandlingError(Text.ErrCanNotProcessItem.SetParams(1) + Text.MessageHasIncorrectFormat);
                return;
            }

            PribevioExchangeQueryParam param =
                new PribevioExchangeQueryParam
                {
                    RelatedConnections = new List<string> { this._connection.Identifier.ToString() },
                    ExchangeId = msg.MainEntity.MessageID
                };

            var exchanges = _dalFacade.Repositories.ExchangeRepository.Query(param).ToList();
            // Both no match and several matches are rejected, which guarantees that First() in
            // FillProcessingQueueItem picks the only exchange.
            if (exchanges.Count != 1)
            {
                FixHandlingError(Text.ErrCanNotProcessItem.SetParams(1)
                    + Text.CanNotBindMessageToExchange);
                return;
            }

            FillProcessingQueueItem(msg, exchanges);

            // Saved with the bound exchange identifier and the mail addresses before the processor
            // runs.
            _dalFacade.Repositories.ProcessingItemRepository.Save(_processingQueueItem);

            _progressReport.ReportProgress(Text.ProcessingItemUnpack.SetParams(1));

            _messageProcessorFactory.GetProcessor(_processingQueueItem).UnpackPacket(_progressReport);

            _progressReport.ReportProgress(Text.ProcessingItemRemove);
            // The item is deleted even if the processor marked it failed, because the status is
            // checked only afterwards, to choose the result message.
            _dalFacade.Repositories.ProcessingItemRepository.Delete(_processingQueueItem);

            var result = _processingQueueItem.Status == ProcessingQueueItemStatus.ProcessingFail ?
                Text.ErrMessageHandleFail : Text.MessageHandled;

            _progressReport.ReportProgress(result.SetParams(1));
        }

        private void FillProcessingQueueItem(Mime mime, List<IDocumentExchange> exchangeList)
        {
            _processingQueueItem.Subject = mime.MainEntity.Subject;
            _processingQueueItem.From = GetEmailAddress(mime.MainEntity.From.Mailboxes);
            _processingQueueItem.To = GetEmailAddress(mime.MainEntity.To.Mailboxes);
            _processingQueueItem.DocumentExchangeIdentifier = exchangeList.First().Identifier;
            _processingQueueItem.Connection = _connection;
        }

        private void FixHandlingError(string message)
        {
            // Uses its own scope so the failure is saved even when the outer scope is left without
            // Commit.
            using (var scope = _uowService.GetReadWriteScope(false))
            {
                _processingQueueItem.Note = message;
                _processingQueueItem.Status = ProcessingQueueItemStatus.ProcessingFail;
                _dalFacade.Repositories.ProcessingItemRepository.Save(_processingQueueItem);
                scope.Commit();
            }
            _reportingStatistic.IncrementCounter(_connection.Company, CounterType.Error);
            _progressReport.ReportError(new Exception(message));

            // Only reports that accept details get the extra Error item, which its text renders as
            // a count of one.
            if (_progressReport is IWithDetailsReport)
                (_progressReport as IWithDetailsReport).AddDetails(PribevioReportDetailItem.Error);
        }

        private static string GetEmailAddress(ICollection<MailboxAddress> list)
        {
            if (list == null || list.Count == 0)
                return string.Empty;

            // A null or empty list gives an empty string; two mailboxes give their addresses
            // joined as "first;second".
            return string.Join(";", list.Select(l => l.EmailAddress).ToArray());
        }

    }
}
