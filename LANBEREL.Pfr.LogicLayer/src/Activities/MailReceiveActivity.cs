/*
 * Receives mail for one connection's company and records the outcome. The run first checks for new
 * messages. It then calls Receive, retrying once after a server certificate error once the
 * certificate update activity has run, and copies the client's unhandled count. On any receipt it
 * adds progress information and publishes ReceiveMessagesCompleteEvent. A receive session is
 * registered only when messages arrived or an exception escaped.
 */
using System;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources;

using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public class MailReceiveActivity : MailExchangeActivity, IMailReceiveActivity
    {
        protected IRegisterSessionService _registerSessionService;
        protected IEventAggregator _eventAggregator;
	    /// <summary>
	    /// Also passed to the base constructor; this copy is the one the retry loop runs.
	    /// </summary>
	    protected IActivity _certicateUpdateActivity;

        public MailReceiveActivity(IConnection connection, IPfrDalFacade dalFacade, IMailExchangeLockRepository mailLockService,
            IMailClientFactory mailClientFactory, IRegisterSessionService registerSessionService, ILoggerFacade logger, IEventAggregator eventAggregator,
            IActivity certificateUpdateActivity, bool background = false)
            : base(connection, dalFacade, mailLockService, mailClientFactory, logger, certificateUpdateActivity, background)
        {
            _registerSessionService = registerSessionService;
            _logger = logger;
            _eventAggregator = eventAggregator;
            _certicateUpdateActivity = certificateUpdateActivity;
        }

        public int ReceivedMessagesCount { get; private set; }
        public int NotReceivedMessagesCount { get; private set; }

        protected override void InnerRunActivity(IProgressReport progress)
        {
            _logger.Log(string.Format("{0}, {1} : {2}", _connection.Company.TitleWithComment, "ПФР", "Прием почты."), Category.Info, Priority.High);

            DateTime start = DateTime.Now;
            // Reset on each run so the finally block never sees values from an earlier run; both
            // stay 0 if the check or the receive throws.
            ReceivedMessagesCount = 0;
            NotReceivedMessagesCount = 0;
            Exception ex = null;
            try
            {
                if (_client.CheckNewMessages(true))
                {
                    var repeat = false;
                    // A ServerCertificateErrorException on the first attempt runs the certificate
                    // update and retries once; a second one is rethrown, so Receive is called at
                    // most twice.
                    do
                    {
                        try
                        {
                            ReceivedMessagesCount = _client.Receive(UpdateActivityState);
                            repeat = false;
                        }
                        catch (ServerCertificateErrorException certificateError)
                        {
                            if (repeat)
                                throw certificateError;
                            _certicateUpdateActivity.Run(progress);
                            repeat = true;
                        }
                    }
                    while (repeat);

                    // Read only after a successful receive; it stays 0 when CheckNewMessages
                    // returns false.
                    NotReceivedMessagesCount = _client.UnHandledMessagesCount;

                    if (ReceivedMessagesCount > 0)
                    {
                        progress.AddAdditionalInformation("MailSendingInfo", ReceivedMessagesCount);
                        _eventAggregator.GetEvent<ReceiveMessagesCompleteEvent>().Publish(
                            new ReceiveMessagesCompleteEventArg() {Company = _connection.Company, ReceivedCount = ReceivedMessagesCount});
                    }
                }
                else
                {
                    // No new mail: progress shows the mail-to-receive text with a count of 0, and
                    // with no exception no session is registered.
                    progress.ReportProgress(string.Format(LANBEREL.Resources.Infrastructure.Text.CountMailToReceive, 0));
                }
            }
            catch (Exception e)
            {
                // Kept for the finally block, then rethrown so callers still see the failure.
                ex = e;
                throw ;
            }
            finally
            {
                // Example: 3 messages and no error register the finished message with 3; 0
                // messages and no error register nothing; any exception registers the error text
                // instead.
                if (ReceivedMessagesCount > 0 || ex != null)
                {
                    var output = ex != null
                                     ? string.Format(LANBEREL.Resources.Common.Text.ErrorText, ex.Message)
                                     : LANBEREL.Resources.Pfr.Text.MailExchange_MessageReceiveFinished.SetParams(_connection.Company.TitleWithComment,ReceivedMessagesCount);
                    _registerSessionService.Registrate(start, DateTime.Now, _connection.Company.Identifier, output, ModuleType.Pfr, SessionMode.Receive);                                
                }
            }            
        }
    }
}
