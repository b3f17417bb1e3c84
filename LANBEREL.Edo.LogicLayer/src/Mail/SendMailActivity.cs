/*
 * Uploads every message marked ready to send for one connection through an IMailClient and records
 * the outcome. SendMessagesForConnection loads the messages with their MIME content, sends them in
 * order and registers a send session. For each message, SendMessage pushes it through StartSend,
 * Send and CompleteSend. It then marks the message sent, flags its exchange for synchronization,
 * moves reporting counters and extends the connection's mail lock. Identifiers of sent messages
 * are collected in a list exposed through SendedMessagesIdentifiers.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources;
using LANBEREL.Resources.Common;
using LANBEREL.Resources.Edo;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using System;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    class SendMailActivity : MailActivity
    {
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;

        private readonly IExecutionRightsSet _executionRightsSet;
        private readonly IExecutionRightsWrapper _executionWrapper;
        private readonly IRegisterSessionService _registerSessionService;
        private readonly IConnection _connection;
        private readonly IEdoReportingStatisticRepository _reportingStatistic;
        /// <summary>
        /// An identifier is added only after its message was sent, including sends that succeeded
        /// after a certificate-update retry.
        /// </summary>
        private readonly List<System.Guid> _sendedMessagesIdentifiers;
        private readonly IActivity _certicateUpdateActivity;

        public SendMailActivity(IConnection connection,
            System.Func<MailExchangeMode, IMailClient> mailClientFactoryMethod,
            IMailExchangeLockRepository mailLockSvc,
            IEdoDalFacade dalFacade,
            IEdoUoWService uowService,
            MailExchangeMode mode,
            System.Func<IConnection, bool> connIsJoinedToReglament,
            IExecutionRightsSet executionRightsSet,
            IExecutionRightsWrapper executionWrapper,
            IRegisterSessionService registerSessionService,
            ILoggerFacade logger,
            IEdoReportingStatisticRepository reportingStatistic,
            IActivity certicateUpdateActivity)
            : base(connection, mailClientFactoryMethod, mailLockSvc, mode, connIsJoinedToReglament, logger)
        {
            // The connection, registration service and certificate update activity are not checked
            // here; a null certificate activity fails only when a certificate error occurs.
            dalFacade.ThrowIfNull();
            uowService.ThrowIfNull();
            executionWrapper.ThrowIfNull();
            executionRightsSet.ThrowIfNull();

            _sendedMessagesIdentifiers = new List<System.Guid>();
            _connection = connection;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _executionRightsSet = executionRightsSet;
            _executionWrapper = executionWrapper;
            _registerSessionService = registerSessionService;
            _reportingStatistic = reportingStatistic;
            _certicateUpdateActivity = certicateUpdateActivity;
        }

        public IEnumerable<System.Guid> SendedMessagesIdentifiers { get { return _sendedMessagesIdentifiers; } }

        public override void InnerRunActivity(IMailClient mailClient, IProgressReport progress)
        {
            SendMessagesForConnection(mailClient, progress);
        }

        private void SendMessagesForConnection(IMailClient mailClient, IProgressReport progress)
        {
            if (IsHalted) return;

            IEnumerable<IMessage> messages = null;
            var startTime = System.DateTime.Now;
            // The query runs with no scope transaction, and ToList materializes the messages with
            // their MIME content before the scope closes, since sending happens afterwards.
            using (_uowService.GetScope(scopeTransaction: UnitOfWorkScopeTransactionOptions.Nothing))
            {
                var queryParam = new EdoMessageQueryParam
                {
                    RelatedConnectionsIdentifiers = new List<string> { _activeConnection.Identifier.ToString() },
                    GetReadyToSend = true,
                };
                var includeMimeContent = _dalFacade.Includes.MessageIncludesSet.IncludeMimeContent;
                messages = _dalFacade.Repositories.MessageRepository.Query(queryParam, includeMimeContent).ToList();
                progress.ReportProgress(string.Format(LANBEREL.Resources.Infrastructure.Text.CountMailToSend, messages.Count()));

            }
            // With no ready messages, nothing is sent and no send session is registered.
            if (messages.Any())
            {
            progress.ReportProgress(LANBEREL.Resources.Infrastructure.Text.StartMailSend);
            string message = null;
            try
            {
                int sendMessages = 0;
                foreach (var m in messages)
                {
                    // Returning here still runs the finally block, so a halted run registers a
                    // session whose message text is null.
                    if (IsHalted) return;

                    // Each message gets at most one retry. The first
                    // ServerCertificateErrorException runs the certificate update activity and
                    // loops again; a second one is rethrown and ends the whole batch.
                    bool needRetry = false;
                    do
                    {
                        try
                        {
                            SendMessage(mailClient, m);
                            needRetry = false;
                        }
                        catch (ServerCertificateErrorException ex)
                        {
                            if (needRetry)
                                throw ex;
                            _certicateUpdateActivity.Run(progress);
                            needRetry = true;
                        }
                    } while (needRetry);
                    _sendedMessagesIdentifiers.Add(m.Identifier);
                    sendMessages++;
                }
                // The success text names the company and the number of messages sent in this pass.
                message = LANBEREL.Resources.Edo.Text.MailExchange_MessageSendFinished.SetParams(
                    _connection.Company.TitleWithComment, sendMessages);     
            }
            catch(Exception ex)
            {
                // The error text is kept for the session record and the exception is rethrown.
                // Remaining messages are then not sent and EndMailSend is not reported.
                message = string.Format(LANBEREL.Resources.Common.Text.ErrorText, ex.Message);
                throw;    
            }
            finally
            {
                // A session is registered on success, failure or halt, spanning from before the
                // message query until now.
                _registerSessionService.Registrate(startTime, System.DateTime.Now, _activeConnection.Company.Identifier,
                    message, ModuleType.Edo, SessionMode.Send);
            }
            progress.ReportProgress(LANBEREL.Resources.Infrastructure.Text.EndMailSend);
            }
        }

        /// <summary>
        /// Sends one message and persists the result within a single scope, then extends the
        /// connection's mail lock; any exception from the client leaves the message unsaved and
        /// propagates to the batch loop.
        /// </summary>
        private void SendMessage(IMailClient mailClient, IMessage message)
        {
            bool isFirstTransactionFinished = false;
            using (var s = _uowService.GetScope(scopeTransaction: UnitOfWorkScopeTransactionOptions.Nothing))
            {
                var exchRepo = _dalFacade.Repositories.DocumentExchangeRepository;
                var queryParam = new EdoExchangeQueryParam
                {
                    RelatedWithMessageIdentifier = message.Identifier.ToString(),
                };
                // First throws if no exchange is linked to the message.
                var exchange = exchRepo.Query(queryParam).First();
                // The flag records whether the exchange's first transaction already had Sent
                // status. Only then are the reporting counters moved after the commit.
                if (exchange.FirstTransaction.Status == TransactionStatus.Sent)
                {
                    exchange.FirstTransaction.Status = TransactionStatus.Sent;
                    isFirstTransactionFinished = true;
                }
                // Reloading within this scope gives the message its current state before it is
                // sent and saved.
                message = _dalFacade.Repositories.MessageRepository.Reload(message);
                // Passing 0 makes the client create a new remote transfer rather than resume one.
                var remoteTransferId = mailClient.StartSend(0);
                // The stream is rewound before the upload and again after it, so the saved
                // message's content reads from the start.
                message.MimeContent.Position = 0;
                mailClient.Send(remoteTransferId, message.MimeContent);
                mailClient.CompleteSend(remoteTransferId);
                message.MimeContent.Position = 0;
                message.SendingStatus = MessageSendingStatus.Sent;
                exchange.IsSynchronized = false;
                _dalFacade.Repositories.MessageRepository.Save(message);
                exchRepo.Save(exchange);
                // The commit happens only after CompleteSend returns, so a failed upload leaves
                // the message in its unsent state in the database.
                s.Commit();
                if (isFirstTransactionFinished)
                {
                    var document = exchange.FirstTransaction.RelatedDocuments.First();
                    // Invoices and correction invoices count once. Other documents count once per
                    // attachment: for example, three attachments mean three increments of Outgoing
                    // and three decrements of Processing.
                    var countToWrite = document.Type == DocumentType.Invoice || document.Type == DocumentType.CorrectionInvoice
                                    ? 1
                                    : document.Attachments.Count();
                    for (var i = 0; i < countToWrite; i++)
                    {
                        _reportingStatistic.IncrementCounter(message.Connection.Company, CounterType.Outgoing);
                        _reportingStatistic.DecrementCounter(message.Connection.Company, CounterType.Processing);
                    }
                }
            }
            // Each sent message prolongs the connection's Edo mail lock by 120, so the lock stays
            // held through a long batch.
            MailLock.ConnectionMailLockKey conLockKey = MailLock.ConnectionMailLockKey.Create(_activeConnection);
            _mailLockService.ProlongLock(ModuleType.Edo, conLockKey, 120);
        }

    }
}
