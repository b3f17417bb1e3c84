/*
 * Sends the pending outgoing tax transfers of one connection through a mail client while holding
 * that connection's mail-exchange lock. InnerRun takes the lock and resets the run statistics. It
 * then calls Send, and if the server certificate is rejected it runs the certificate update
 * activity and calls Send once more. Afterwards it releases the lock and registers a session
 * summary. Send takes its transfers from GetTransfers2Send, which uses the documents passed to
 * SetDocumentsToSend when there are any. For each transfer Send starts, sends and completes it
 * remotely, marks the message synchronized, saves it, updates reporting counters and prolongs the
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.MailExchangeLock;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class MailSendActivity : Activity
    {
        private readonly ILoggerFacade _logger;
        private readonly ITaxUoWService _uowService;
        private readonly IConnection _connection;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IMailExchangeLockRepository _mailExchangeLockService;
        private readonly ITaxSettingsService _settings;
        /// <summary>
        /// Null or empty selects every unsynchronized transfer of the connection. Otherwise only
        /// the transfers of these documents' outgoing messages are sent.
        /// </summary>
        private IList<IDocument> _toSendDocuments;
        private readonly IMailClientFactory _mailClientFactory;
        private readonly IRegisterSessionService _registerSession;
        private readonly ITaxReportingStatisticRepository _reportingStatistic;
        private readonly IApplicationState _appState;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Run at most once per InnerRun, when the server rejects the certificate.
        /// </summary>
        private readonly IActivity _certicateUpdateActivity;

        public MailSendActivity(IConnection connection, ITaxDalFacade dalFacade, ILoggerFacade logger, ITaxUoWService uowService, IMailExchangeLockRepository mailExchangeLockService, ITaxSettingsService settings, IMailClientFactory mailClientFactory, IRegisterSessionService registerSession, ITaxReportingStatisticRepository reportingStatistic, IApplicationState appState, IEventAggregator eventAggregator, IActivity certicateUpdateActivity)
        {
            _registerSession = registerSession;
            _connection = connection;
            _dalFacade = dalFacade;
            _mailExchangeLockService = mailExchangeLockService;
            _settings = settings;
            _uowService = uowService;
            _logger = logger;
            _mailClientFactory = mailClientFactory;
            _reportingStatistic = reportingStatistic;
            _appState = appState;
            _eventAggregator = eventAggregator;
            _certicateUpdateActivity = certicateUpdateActivity;
        }

        /// <summary>
        /// Set to false when a run starts and to true in the finally block, even if sending fails.
        /// A run that cannot take the lock leaves it unchanged.
        /// </summary>
        public bool IsExecuted { get; private set; }

        public DateTime StartDate { get; private set; }

        public DateTime EndDate { get; private set; }

        /// <summary>
        /// Counts transfers completed during the current run. It is not reset between certificate
        /// retries, so transfers sent before the retry stay counted.
        /// </summary>
        public int SentCount { get; private set; }

        public Exception Error { get; private set; }

        /// <summary>
        /// Takes effect on the next Run, because GetTransfers2Send reads the list each time it
        /// runs.
        /// </summary>
        public void SetDocumentsToSend(IList<IDocument> documents)
        {
            _toSendDocuments = documents;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log($"{_connection.Company.CompanyFullName}, {"ФНС"} : {"Отправка почты."}", Category.Info, Priority.High);

            ConnectionMailLockKey mailLockKey = ConnectionMailLockKey.Create(_connection);

            // If another run holds this connection's lock, the run ends here. It reports the
            // connection as in use, and leaves the statistics untouched with no session
            // registered. The same 120 is passed to ProlongLock after each transfer.
            if (!_mailExchangeLockService.GraspLock(ModuleType.Tax, mailLockKey, 120))
            {
                progress.ReportProgress(Text.ConnectionInUse);
                return;
            }

            IsExecuted = false;
            StartDate = DateTime.Now;
            // EndDate holds the SQL Server maximum date while sending is in progress. The finally
            // block replaces it with the real end time.
            EndDate = SqlDateTime.MaxValue.Value;
            SentCount = 0;
            Error = null;

            try
            {
                // повторяем 1 раз, если была проблема с сертификатом
                bool shouldRepeat = false;
                // On the first ServerCertificateErrorException, shouldRepeat is still false, so
                // the certificate is updated and the loop runs Send again. A second such exception
                // finds shouldRepeat true and is rethrown. Transfers marked synchronized before
                // the failure are not queried again on the retry.
                do
                {
                    try
                    {
                        Send(progress, mailLockKey);
                        shouldRepeat = false;
                    }
                    catch (ServerCertificateErrorException e)
                    {
                        if (shouldRepeat) //если уже повторяли - выходим
                        {
                            throw e;
                        }

                        _certicateUpdateActivity.Run(progress);
                        shouldRepeat = true; //если обновление сертификата заняло время - надо заново получить все трансферы и отправить письма
                    }
                }
                while (shouldRepeat);
            }
            catch (Exception e)
            {
                // The error is reported, logged and kept in Error for the session text, then
                // rethrown. MailSendAllActivity catches it per connection.
                progress.ReportError(e);
                _logger.Log($"{_connection.Company.CompanyFullName}, {"ФНС"} : {e.FullMessage()  }", Category.Exception, Priority.High);
                Error = e;

                throw;
            }
            finally
            {
                IsExecuted = true;
                EndDate = DateTime.Now;

                // Released in finally, so a failed or halted run does not keep the connection
                // locked.
                _mailExchangeLockService.ReleaseLock(ModuleType.Tax, mailLockKey);

                //Регистрация сессии
                string sessionDetails = Error.IsNotNull() ? String.Format("Ошибка: {0}. Отправлено: {1}.", Error.Message, SentCount) : LANBEREL.Resources.Tax.Text.MailExchange_MessageSendFinished.SetParams(_connection.Company.TitleWithComment, SentCount);

                // Registered on success, failure and halt alike. On error the text carries the
                // message and the number of transfers sent before the failure, for example
                // "Ошибка: ... Отправлено: 3.".
                _registerSession.Registrate(
                       StartDate,
                       EndDate,
                       _connection.Company.Identifier,
                       sessionDetails,
                       ModuleType.Tax,
                       SessionMode.Send);
            }
        }

        /// <summary>
        /// Collects the outgoing transfers to send. With no documents set, these are the transfers
        /// of this connection and, in representative mode, of the represented companies'
        /// connections whose message is not yet synchronized, started transfers included.
        /// </summary>
        private ITransfer[] GetTransfers2Send(IProgressReport progress)
        {
                // получаем трансферы которые надо отпавить
            using (_uowService.GetScope())
                {
                    // Получение зависимых репозиториев
                    IMessageRepository messageRepository = _dalFacade.Repositories.MessageRepository;
                    // The message repository above is fetched but not used in this method.
                    ITransferRepository transferRepository = _dalFacade.Repositories.TransferRepository;

                    if (_toSendDocuments.IsNull() || _toSendDocuments.Count == 0)
                    {
                        ICollection<ITransfer> transfers = new List<ITransfer>();
                        var companyConnections = new List<string> { _connection.Identifier.ToString() };
                        // A representative company also sends for the connections of the companies
                        // it represents, so their identifiers are added to the list.
                        if (_connection.Company.RepresentativeMode == RepresentativeModeEnum.Representative)
                        {
                            IEnumerable<TaxConnectionInfo> representativeCompanyConnections = _dalFacade.Repositories.ConnectionRepository.GetConnectionsInfos(new ConnectionQueryParam { RepresentativeCompanyIdentifier = _connection.Company.Identifier.ToString() }).ToList();
                            companyConnections.AddRange(representativeCompanyConnections.Select(c => c.Identifier.ToString()));
                        }

                        // Identifiers are queried 2000 at a time. With 4500 connections this gives
                        // three queries of 2000, 2000 and 500, and the do-while always issues at
                        // least one. Only transfers whose message lacks the Synchronized flag are
                        // returned, with their content loaded.
                        int batchSize = 2000;
                        int pos = 0;
                        do
                        {
                            var portion = companyConnections.Skip(pos).Take(batchSize).ToList();
                            transfers.AddRange(transferRepository.Query(new TaxTransferQueryParam
                                                                            {
                                                                                RelatedConnectionsIdentifiers = portion.ToArray(),
                                                                                WithMessageFlags = new TORDALOR.Utility.Misc.Tuple<MessageFlags, bool>(MessageFlags.Synchronized, false)
                                                                            }, _dalFacade.Includes.TransferIncludes.IncludeContent));

                            pos += portion.Count();
                        }
                        while (pos < companyConnections.Count());

                        return transfers.ToArray();
                    }
                    else
                    {
                        // Documents without a related message, or with an incoming one, are
                        // dropped. The transfers returned for the remaining messages are filtered
                        // again to the outgoing direction.
                        IMessage[] messages = _toSendDocuments.Select(p => p.RelatedMessage).Where(m => m != null && m.Direction == Direction.Outgoing).ToArray();

                        ICollection<ITransfer> transfers = new List<ITransfer>();
                        int batchSize = 2000;
                        int pos = 0;
                        do
                        {
                            var portion = messages.Skip(pos).Take(batchSize).ToList();
                            transfers.AddRange(transferRepository.Query(new TaxTransferQueryParam
                            {
                                    ForMessages = portion.Select(m => m.Identifier).ToArray(),
                                    WithMessageFlags = new TORDALOR.Utility.Misc.Tuple<MessageFlags, bool>(MessageFlags.Synchronized, false)
                            }, _dalFacade.Includes.TransferIncludes.IncludeContent).Where(x => x.Direction == Direction.Outgoing));

                            pos += portion.Count();
                        }
                        while (pos < messages.Count());

                        return transfers.ToArray();
                    }
                }
        }

        private void Send(IProgressReport progress, ConnectionMailLockKey lockKey)
        {
            // A client in Backup exchange mode is created per Send call. It is closed in the
            // finally block and disposed by the using block.
            using (IMailClient client = _mailClientFactory.CreateWcfClient(_connection, MailExchangeMode.Backup))
            {
                ITransferRepository transferRepository = _dalFacade.Repositories.TransferRepository;
                IMessageRepository messageRepository = _dalFacade.Repositories.MessageRepository;
                IDocumentRepository documentRepository = _dalFacade.Repositories.DocumentRepository;

                try
                {
                    // получаем трансферы которые надо отпавить
                    ITransfer[] transfers = GetTransfers2Send(progress);

                    // The count is reported before the halt check, so a halted run still shows how
                    // many transfers were pending.
                    progress.ReportProgress(String.Format(Text.CountMailToSend, transfers.Length));

                    if (IsHalted || transfers.Count() <= 0)
                    {
                        return;
                    }

                    progress.ReportProgress(Text.StartMailSend);

                    for (int i = 0; i < transfers.Length; i++)
                    {
                        // Halting is checked before each transfer. Transfers already completed
                        // keep their saved state.
                        if (IsHalted)
                        {
                            return;
                        }

                        ITransfer transfer = transfers[i];

                        IMessage message;
                        IDocument document;

                        // Both lookups run in a read-only scope. A top-level message (no
                        // TopMessage) gets its top document. A nested message gets the document
                        // linked to it on this connection, which may be null.
                        using (_uowService.GetReadonlyScope())
                        {
                            message = messageRepository.Query(new TaxMessageQueryParam { Identifier = transfer.RelatedMessageIdentifier.Value.ToString() }).Single();

                            if (message.TopMessage.IsNull())
                            {
                                document = documentRepository.GetTopDocumentFor(message, true);
                            }
                            else
                            {
                                document = documentRepository.Query(new TaxDocumentQueryParam
                                {
                                    RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() },
                                    RelatedWithMessage = message
                                }, _dalFacade.Includes.DocumentIncludes.IncludeRoute).SingleOrDefault();
                            }
                        }

                        // The stored remote id is passed in, and the id returned is the one used
                        // for Send and CompleteSend. If the result is nonzero and differs, for
                        // example 0 stored and 57 returned, 57 is saved at once with the message
                        // flag, so a later run passes 57 to StartSend.
                        long remoteTransferId = client.StartSend(transfer.RemoteTransferId);

                        if (remoteTransferId != 0 && remoteTransferId != transfer.RemoteTransferId)
                        {
                            transfer.RemoteTransferId = remoteTransferId;

                            using (IUnitOfWorkScope scope = _uowService.GetReadWriteScope(false))
                            {
                                transferRepository.Save(transfer);

                                if (transfer.RelatedMessageIdentifier.HasValue)
                                {
                                    message.Flags = (int)MessageFlags.ReadinessToSendCamtasiaConfirmation;
                                    messageRepository.Save(message);
                                }

                                scope.Commit();
                            }
                        }

                        _logger.Log($"Отправка трансфера сообщения {transfer.RelatedMessageIdentifier} (RemoteTransferId={transfer.RemoteTransferId})", Category.Info, Priority.Low);

                        client.Send(remoteTransferId, transfer.SenderEmail, transfer.RecipientEmail, transfer.Content);

                        // Halting here leaves the transfer sent but not completed, and the message
                        // keeps its unsynchronized flag. The next run's query therefore picks it
                        // up again.
                        if(IsHalted)
                        {
                            return;
                        }

                        client.CompleteSend(remoteTransferId);

                        // The message, document and transfer are saved together in one committed
                        // scope after CompleteSend. The document may be null for nested messages.
                        message.Flags = (int)MessageFlags.Synchronized;

                        if (document != null)
                        {
                            document.SentReceiveDate = DateTime.Now;
                            document.IsSynchronized = false;
                        }

                        using (IUnitOfWorkScope scope = _uowService.GetReadWriteScope(false))
                        {
                            _dalFacade.Repositories.DocumentRepository.SaveAfterSend(document, message, transfer);
                            scope.Commit();
                        }

                        SentCount += 1;

                        // Counters change only for top-level messages. One is taken from ToSend.
                        // XML queries and info requests are added to SentForReceivingData, and
                        // every other document is added to Sent.
                        if (message.TopMessage.IsNull())
                        {
                            _reportingStatistic.DecrementCounter(_connection.Company, document.RelatedRoute, CounterType.ToSend);

                            if(!document.IsXmlQuery && !document.IsInfoRequest)
                            {
                                _reportingStatistic.IncrementCounter(_connection.Company, document.RelatedRoute, CounterType.Sent);
                            }

                            if (document.IsXmlQuery || document.IsInfoRequest)
                            {
                                _reportingStatistic.IncrementCounter(_connection.Company, document.RelatedRoute, CounterType.SentForReceivingData);
                            }
                        }

                        // The lock is extended after every transfer, so a long batch keeps holding
                        // it past the initial 120.
                        _mailExchangeLockService.ProlongLock(ModuleType.Tax, lockKey, 120);
                    }

                    progress.ReportProgress(Text.EndMailSend);
                }
                finally
                {
                    // Closed even when sending throws or is halted.
                    client.Close();
                }
            }
        }
    }
}
