/*
 * Downloads all waiting messages for one connection and stores each as an incoming, unprocessed
 * message. InnerRunActivity checks for new mail, gets the list of message identifiers from the
 * client, then receives the messages one at a time through ReceiveMessage. ReceiveMessage uses its
 * own read-write unit-of-work scope, commits, confirms receipt to the server and extends the
 * connection's mail lock. A server certificate error triggers one certificate update and a single
 * retry, both for fetching the identifier list and for each message. In finally, a session record
 * is registered if anything was received or an error occurred.
 */
using System;
using System.IO;
using System.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Edo.DAL.Specifications;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Mail.MailLock;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    class ReceiveMailActivity : MailActivity, IMailReceiveActivity
    {
        protected IEdoDalFacade _dalFacade;
        protected IEdoUoWService _uowService;
        protected IRegisterSessionService _registerSessionService;
		private IConnection _connection;
		protected IEventAggregator _eventAggregator;
		protected IActivity _certicateUpdateActivity;
		protected IEdoReportingStatisticRepository _reportingStatistic;

        public ReceiveMailActivity(IConnection connection,
            Func<MailExchangeMode, IMailClient> mailClientFactoryMethod,
            IMailExchangeLockRepository mailLockSvc,
            IEdoDalFacade dalFacade,
            IEdoUoWService uowService,
            MailExchangeMode mode,
            Func<IConnection, bool> connIsJoinedToReglament, IRegisterSessionService registerSessionService, ILoggerFacade logger, IEventAggregator eventAggregator, IActivity certicateUpdateActivity, IEdoReportingStatisticRepository reportingStatistic)
            : base(connection, mailClientFactoryMethod, mailLockSvc, mode, connIsJoinedToReglament, logger)
        {
            dalFacade.ThrowIfNull();
            uowService.ThrowIfNull();
			_connection = connection;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _registerSessionService = registerSessionService;
	        _eventAggregator = eventAggregator;
	        _certicateUpdateActivity = certicateUpdateActivity;
	        _reportingStatistic = reportingStatistic;
        }

        public int ReceivedMessagesCount { get; private set; }
        public int NotReceivedMessagesCount { get; private set; }

        public override void InnerRunActivity(IMailClient mailClient, IProgressReport progress)
        {
            if (IsHalted == true)
            {
                return;
            }
            // The start time is taken before any server call, so the registered session spans the
            // whole attempt.
            DateTime start = DateTime.Now;
            NotReceivedMessagesCount = 0;
            ReceivedMessagesCount = 0;
            // lastException is set only in the catch. This lets finally tell failure from success,
            // while the catch still rethrows to the caller.
            Exception lastException = null;
            progress.ReportProgress(string.Format("Идентификатор абонента: {0}", _connection.AbonentIdentifier));
            progress.ReportProgress(Resources.Infrastructure.Text.ConnectingToServer);
            try
            {
                // With no new mail the method returns with ReceivedMessagesCount 0 and no
                // exception, so finally registers no session.
                if (mailClient.HaveNewMessages() == false)
                {
                    progress.ReportProgress(string.Format(Resources.Infrastructure.Text.CountMailToReceive, 0));
                    return;
                }
                long[] messageIdentifiers = new long[] { };
			    // On the first ServerCertificateErrorException, the certificate update runs and
			    // StartReceive is tried once more. A second error in a row is rethrown. Any other
			    // exception propagates at once.
			    bool repeat = false;
			    do
			    {
			        try
			        {
			            messageIdentifiers = mailClient.StartReceive(false);
			            repeat = false;
			        }
			        catch (ServerCertificateErrorException e)
			        {
			            if (repeat)
			            {
			                throw e;
			            }
			            _certicateUpdateActivity.Run(progress);
			            repeat = true;
			        }
                } while (repeat);
			    // NotReceivedMessagesCount starts at the list length and moves into
			    // ReceivedMessagesCount one message at a time, so the two always add up to the
			    // length. For example, with 4 identifiers and 2 received, both counts are 2.
			    NotReceivedMessagesCount = messageIdentifiers.Length;
                progress.ReportProgress(string.Format(Resources.Infrastructure.Text.CountMailToReceive, messageIdentifiers.Length));
                progress.ReportProgress(Resources.Infrastructure.Text.StartMailReceive);
                for (int i = 0; i < messageIdentifiers.Length; i++)
                {
                    // A halt mid-list returns with partial counts. Finally still registers a
                    // session if at least one message arrived, but ReceiveMessagesCompleteEvent is
                    // not published.
                    if (IsHalted == true)
                    {
                        return;
                    }
		            // repeat is reset for each message, so a retry used on an earlier message does
		            // not use up this message's one retry.
		            repeat = false;
		            do
		            {
		                try
		                {
			                ReceiveMessage(mailClient, progress, messageIdentifiers[i]);
		                    repeat = false;
		                }
		                catch (ServerCertificateErrorException e)
		                {
		                    if (repeat)
		                    {
		                        throw e;
		                    }
		                    _certicateUpdateActivity.Run(progress);
		                    repeat = true;
		                }
		            } while (repeat);
                    NotReceivedMessagesCount--;
                    ReceivedMessagesCount++;
                }
                progress.ReportProgress(Resources.Infrastructure.Text.EndMailReceive);
                progress.AddAdditionalInformation("MailSendingInfo", messageIdentifiers.Length);

				// ReceivedCount is the list length, which equals ReceivedMessagesCount only when
				// the loop completes.
				_eventAggregator.GetEvent<ReceiveMessagesCompleteEvent>().Publish(new ReceiveMessagesCompleteEventArg() { Company = this._connection.Company, ReceivedCount = messageIdentifiers.Length });
            }
            catch (Exception ex)
            {
                lastException = ex;
                throw;
            }
            finally
            {
                // The session text is either the finished message with the company title and
                // received count, or the error text with the exception message. For example, a
                // failure on the third of five messages leaves ReceivedMessagesCount at 2 and
                // registers an error session.
                if (ReceivedMessagesCount > 0 || lastException != null)
                {
                    string oldMessage, message = lastException == null ? oldMessage = Resources.Edo.Text.MailExchange_MessageReceiveFinished.SetParams(_connection.Company.TitleWithComment, ReceivedMessagesCount) : oldMessage = string.Format(Resources.Common.Text.ErrorText, lastException.Message);
                    _registerSessionService.Registrate(start, DateTime.Now, _activeConnection.Company.Identifier, message, ModuleType.Edo, SessionMode.Receive);
                }
            }
        }
        private void ReceiveMessage(IMailClient mailClient, IProgressReport progress, long messageToReceiveID)
        {
            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadWrite))
            {
                IMessageRepository messageRepository = _dalFacade.Repositories.MessageRepository;
                EdoMessageQueryParam messageQuery = new EdoMessageQueryParam() { RemoteMessageId = messageToReceiveID };
                // Looking up by RemoteMessageId means that downloading the same identifier again
                // overwrites the existing record's content instead of adding a duplicate.
                IMessage message = messageRepository.Query(messageQuery).FirstOrDefault();
                if (message.IsNull())
                {
                    // A new record is configured as an incoming top message on the active
                    // connection, with empty text fields and the current UTC time.
                    message = messageRepository.CreateNew().
                        Configure(_activeConnection, MessageDirection.In, string.Empty, string.Empty, string.Empty, string.Empty, 
                        string.Empty, DateTime.UtcNow, string.Empty).IsTopMessage().
                        Done();
                    message.RemoteMessageId = messageToReceiveID;
                }

				using (MemoryStream stream = new MemoryStream())
				{
					// The whole message is buffered in memory before its bytes are written to
					// MimeContent.
					mailClient.Receive(messageToReceiveID, stream);
					message.MimeContent.WriteData(stream.ToArray());
				}

                // The status is reset, so a re-received message is treated as fresh: not sending,
                // not processed, not parsed and not in error.
                UpdateMessageStatus(message);
                messageRepository.Save(message);
                // The commit happens before CompleteReceive. If saving or committing fails, the
                // server is never told the message was received. If CompleteReceive fails after
                // the commit, a later download of that identifier finds the record and overwrites
                // it.
                scope.Commit();
                _reportingStatistic.IncrementCounter(message.Connection.Company, CounterType.NotProcessed);

                mailClient.CompleteReceive(messageToReceiveID);
                // The lock is extended after each message, so a long list keeps the connection
                // locked while the download goes on.
                _mailLockService.ProlongLock(ModuleType.Edo, ConnectionMailLockKey.Create(_activeConnection), 120);
            }

        }
        private void UpdateMessageStatus(IMessage message)
        {
            // This also reassigns the connection, so a record found by remote identifier is tied
            // to the active connection.
            message.SendingStatus = MessageSendingStatus.None;
            message.IsProcessed = false;
            message.IsParsed = false;
            message.IsError = false;
            message.Connection = _activeConnection;
        }
    }
}
