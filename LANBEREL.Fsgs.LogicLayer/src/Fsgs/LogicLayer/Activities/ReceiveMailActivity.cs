/*
 * Downloads all pending transfers of one connection from the mail server into processing queue
 * items marked Ready for later handling. InnerRun holds a per-connection mail exchange lock for
 * the whole receive and always releases it. It registers a session record when messages were
 * listed or an error occurred. ReceiveMessages checks for new mail, authenticates with one
 * certificate-update retry, lists the transfer ids and hands them to Receive, which calls
 * ReceiveMessage for each transfer. ReceiveMessage reuses or creates the queue item through
 * GetQueueItem, adds the downloaded content, saves the item and increments the not-processed
 * statistic. Receive errors are logged and become Halt rather than an exception to the caller.
 */
using System;
using System.IO;
using System.Linq;
using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.MailExchangeLock;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.PrintDocuments;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Resources.Fsgs;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    internal sealed class ReceiveMailActivity : Activity, IMailReceiveActivity
    {
        private IConnection _connection;

        /// <summary>
        /// Set at the start of InnerRun so that the error path reports to the progress of the
        /// current run.
        /// </summary>
        private IProgressReport _progressNotifier;

        private IFsgsDalFacade _dalFacade;

        private IMailExchangeLockRepository _mailExchangeLockService;

        private IClientsRepository _clientRepository;

        private IFsgsSettingsService _settingsServce;

        private IRegisterSessionService _registerSessionService;

        /// <summary>
        /// The number of transfers listed by the server; it decides whether the completion event is
        /// published and whether a session is registered. It is assigned only after the transfer
        /// list is fetched, so a run that stops earlier leaves it at its previous value.
        /// </summary>
        private int _messagesToReceive;

        private ILoggerFacade _logger;

        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Run when authentication fails with a server certificate error, before the single retry.
        /// </summary>
        private IActivity _certicateUpdateActivity;

        private IFsgsReportingStatisticRepository _reportingStatistic;

        public ReceiveMailActivity(IConnection connection, IFsgsDalFacade dalFacade, IMailExchangeLockRepository mailExchangeLockService, IClientsRepository clientRepository, IFsgsSettingsService settingsServce, IRegisterSessionService registerSessionService, 
            ILoggerFacade logger, IEventAggregator eventAggregator, IActivity certicateUpdateActivity, IFsgsReportingStatisticRepository reportingStatistic)
        {
            _connection = connection;
            _dalFacade = dalFacade;
            _mailExchangeLockService = mailExchangeLockService;
            _clientRepository = clientRepository;
            _settingsServce = settingsServce;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _eventAggregator = eventAggregator;
            _certicateUpdateActivity = certicateUpdateActivity;
            _reportingStatistic = reportingStatistic;
        }

        public int ReceivedMessagesCount { get; private set; }
        public int NotReceivedMessagesCount { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log($"{_connection.Company.TitleWithComment}, ФСГС : Прием почты.", Category.Info, Priority.High);
            _progressNotifier = progress;
            DateTime startTime = DateTime.Now;
            Exception receiveError = null;
            // If the lock for this connection cannot be taken, nothing is received and the run
            // ends with the ConnectionInUse progress message below; the 120 is passed to GraspLock
            // as given.
            if (_mailExchangeLockService.GraspLock(ModuleType.Fsgs, ConnectionMailLockKey.Create(_connection), 120))
            {
                try
                {
                    ReceiveMessages(progress);
                    if (_messagesToReceive > 0)
                    {
                        progress.AddAdditionalInformation("MailSendingInfo", _messagesToReceive);
                        _eventAggregator.GetEvent<ReceiveMessagesCompleteEvent>().Publish(new ReceiveMessagesCompleteEventArg
                        {
                            Company = _connection.Company,
                            ReceivedCount = _messagesToReceive
                        });
                    }
                    // Returning here still runs the finally block, so a successful run also
                    // registers its session and releases the lock.
                    return;
                }
                catch (Exception ex)
                {
                    string text = $"{_connection.Company.TitleWithComment}. ФСГС : {ex.FullMessage()}";
                    _logger.Log(text, Category.Exception, Priority.High);
                    // The exception is kept for the finally block, reported, and turned into Halt;
                    // it is not rethrown, so callers such as ReceiveAllMailActivity see IsHalted
                    // instead of an exception.
                    receiveError = ex;
                    _progressNotifier.ReportError(ex.Message);
                    Halt();
                    return;
                }
                finally
                {
                    // Example: a run with no new mail and no error leaves _messagesToReceive at 0
                    // and registers no session; a run that listed 4 transfers, or one that threw,
                    // registers a session with the finished text or the error text.
                    if (_messagesToReceive > 0 || receiveError.IsNotNull())
                    {
                        DateTime finishTime = DateTime.Now;
                        string sessionText = receiveError.IsNotNull() ? string.Format(Resources.Common.Text.ErrorText, receiveError.Message) : Text.MailExchange_MessageReceiveFinished.SetParams(_connection.Company.TitleWithComment, _messagesToReceive);
                        _registerSessionService.Registrate(startTime, finishTime, _connection.Company.Identifier, sessionText, ModuleType.Fsgs, SessionMode.Receive);
                    }
                    // Because the release sits in finally, the lock is freed even after an
                    // exception.
                    _mailExchangeLockService.ReleaseLock(ModuleType.Fsgs, ConnectionMailLockKey.Create(_connection));
                }
            }
            // Reached only when GraspLock returned false, since both paths inside the if return.
            progress.ReportProgress(Resources.Infrastructure.Text.ConnectionInUse);
        }

        private void ReceiveMessages(IProgressReport progress)
        {
            // Both counters are zeroed per run, before any server call, so a run that finds no
            // mail reports 0 and 0.
            NotReceivedMessagesCount = 0;
            ReceivedMessagesCount = 0;
            progress.ReportProgress(Resources.Infrastructure.Text.ConnectingToServer);
            _logger.Log(Resources.Infrastructure.Text.ConnectingToServer, Category.Debug, Priority.Low);
            using (IReceiveMailClient mailClient = _clientRepository.GetReceiveClient(_settingsServce, _connection.CryptMode))
            {
                // A cheap check before authenticating; with no new mail the method reports a count
                // of 0 and returns without authenticating or touching the queue.
                if (!mailClient.HaveNewMessages(_connection.Email, _connection.Company.CeoCertificateThumbprint))
                {
                    progress.ReportProgress(string.Format(Resources.Infrastructure.Text.CountMailToReceive, 0));
                    _logger.Log(string.Format(Resources.Infrastructure.Text.CountMailToReceive, 0), Category.Debug, Priority.Low);
                    return;
                }
                // flag records that a certificate update was already tried. The first
                // ServerCertificateErrorException runs the update activity and sets flag, so the
                // loop authenticates again. A second such exception with flag set is rethrown. A
                // successful call clears flag and ends the loop.
                bool flag = false;
                do
                {
                    try
                    {
                        _logger.Log("Авторизация на сервере...", Category.Debug, Priority.Low);
                        mailClient.Authenticate(_connection);
                        flag = false;
                    }
                    catch (ServerCertificateErrorException ex)
                    {
                        _logger.Log($"Ошибка авторизации: {ex.Message}", Category.Debug, Priority.Low);
                        if (flag)
                        {
                            throw ex;
                        }
                        _certicateUpdateActivity.Run(progress);
                        flag = true;
                    }
                }
                while (flag);
                long[] transfers = mailClient.GetTransfers();
                // Both counters start from the number of listed transfers; Receive then moves them
                // one by one from not received to received.
                NotReceivedMessagesCount = transfers.Length;
                _messagesToReceive = NotReceivedMessagesCount;
                _logger.Log(string.Format(Resources.Infrastructure.Text.CountMailToReceive, NotReceivedMessagesCount), Category.Debug, Priority.Low);
                progress.ReportProgress(string.Format(Resources.Infrastructure.Text.CountMailToReceive, NotReceivedMessagesCount));
                progress.ReportProgress(Resources.Infrastructure.Text.StartMailReceive);
                Receive(transfers, mailClient);
                progress.ReportProgress(Resources.Infrastructure.Text.EndMailReceive);
            }
        }

        private void Receive(IEnumerable<long> transferIds, IReceiveMailClient mailClient)
        {
            int num = 0;
            foreach (long transferId in transferIds)
            {
                _logger.Log($"Приём сообщения {num + 1}...", Category.Debug, Priority.Low);
                ReceiveMessage(transferId, mailClient);
                num++;
                // The counters move only after ReceiveMessage returns. If the third of 5 transfers
                // throws, the counts stand at 2 received and 3 not received when the error reaches
                // InnerRun.
                NotReceivedMessagesCount--;
                ReceivedMessagesCount++;
            }
        }

        private void ReceiveMessage(long transferId, IReceiveMailClient mailClient)
        {
            mailClient.SetTransfer(transferId);
            _logger.Log($"Трасфер для приема {transferId}", Category.Debug, Priority.Low);
            IProcessingQueueItem queueItem = GetQueueItem(transferId);
            long num = 0L;
            // With SupportsDownload, the offset is the length already in the item's content and
            // the stream is positioned at its end, so new bytes are appended. An item already
            // holding 4096 bytes is received from offset 4096; otherwise the offset is 0.
            if (mailClient.SupportsDownload)
            {
                num = queueItem.Content.Length;
                queueItem.Content.Seek(0L, SeekOrigin.End);
            }
            _logger.Log("Непосредственный приём сообщения", Category.Debug, Priority.Low);
            mailClient.ReceiveMessage(queueItem.Content, num);
            // Rewound so that whoever reads the saved content starts from the first byte.
            queueItem.Content.Position = 0L;
            // The item becomes Ready and is saved only after ReceiveMessage on the client returned
            // for this transfer.
            queueItem.Status = ProcessingQueueItemStatus.Ready;
            _dalFacade.Repositories.ProcessingItemRepository.Save(queueItem);
            _logger.Log($"Обновление счётчиков для подключения {queueItem.Connection.Okpo}", Category.Debug, Priority.Low);
            // One increment per received message, recorded against the connection of the queue
            // item.
            _reportingStatistic.IncrementCounter(queueItem.Connection, CounterType.NotProcessed);
        }

        private IProcessingQueueItem GetQueueItem(long transferId)
        {
            // Looks for an item already stored for this transfer and this connection, so its
            // existing Content becomes the base for the offset in ReceiveMessage.
            IProcessingQueueItem processingQueueItem = _dalFacade.Repositories.ProcessingItemRepository.Query(new FsgsProcessingItemQueryParam
            {
                RemoteTransferId = transferId,
                RelatedConnectionsIdentifiers = new System.Collections.Generic.List<string>
                {
                    _connection.Identifier.ToString()
                }
            }).FirstOrDefault();
            // Only when no stored item matches is a new one created with Downloading status; it
            // reaches the repository through the Save in ReceiveMessage.
            if (processingQueueItem == null)
            {
                processingQueueItem = _dalFacade.Repositories.ProcessingItemRepository.CreateNew().Done();
                processingQueueItem.Connection = _connection;
                processingQueueItem.Date = DateTime.Now;
                processingQueueItem.Status = ProcessingQueueItemStatus.Downloading;
                processingQueueItem.ItemType = ProcessingItemType.Mime;
                processingQueueItem.Note = "newMessage.msg";
                processingQueueItem.RemoteTransferId = transferId;
            }
            return processingQueueItem;
        }

        private void OnErrorEncounted(Exception ex)
        {
            _progressNotifier.ReportError(ex);
        }
    }
}
