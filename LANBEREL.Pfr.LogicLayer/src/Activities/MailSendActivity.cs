/*
 * Sends one document exchange through the mail client and records a send session in every case.
 * The progress text names the main document type of the exchange's first transaction. The send is
 * retried once after a server certificate error, once the certificate update activity has run. The
 * session output is either the finished message with the sent count or the error text.
 */
using System;
using System.Linq;

using Microsoft.Practices.Prism.Logging;

using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;

using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources;

using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Задача отправки писем
    /// </summary>
    public class MailSendActivity : MailExchangeActivity
    {
        /// <summary>
        /// The exchange passed whole to Send; its first transaction supplies the progress text.
        /// </summary>
        protected IDocumentExchange _exchangeToSend;
        protected IRegisterSessionService _registerSessionService;
		protected IActivity _certicateUpdateActivity;

        public MailSendActivity(IDocumentExchange exchange, IConnection connection, IPfrDalFacade dalFacade, IMailExchangeLockRepository mailLockService,
            IMailClientFactory mailClientFactory, IRegisterSessionService registerSessionService, ILoggerFacade logger,
			IActivity certificateUpdateActivity, bool background = false)
            : base(connection, dalFacade, mailLockService, mailClientFactory, logger, certificateUpdateActivity, background)
        {
            _registerSessionService = registerSessionService;
            _exchangeToSend = exchange;
            _logger = logger;
		    _certicateUpdateActivity = certificateUpdateActivity;
        }


        protected override void InnerRunActivity(IProgressReport progress)
        {
            DateTime start = DateTime.Now;
            string output = null;
            try
            {
                _logger.Log(string.Format("{0}, {1} : {2}", _connection.Company.TitleWithComment, "ПФР", "Отправка почты."), Category.Info, Priority.High);
                // First() throws when the exchange has no transactions; because that happens
                // inside the try, it is recorded as an error session and rethrown.
                progress.ReportProgress(string.Format("Отправка {0}...", _exchangeToSend.Transactions.First().MainDocument.DocumentType.ToDescription()));
                int sentCount = 0;

                {
                    var repeat = false;
                    // Same pattern as receive: one certificate update and one retry, after which a
                    // repeated ServerCertificateErrorException propagates.
                    do
                    {
                        try
                        {
                            sentCount = _client.Send(_exchangeToSend, null);
                            repeat = false;
                        }
                        catch (ServerCertificateErrorException certificateError)
                        {
                            if (repeat)
                                throw certificateError;
                            _certicateUpdateActivity.Run(progress);
							repeat = true;
                        }
                    } while (repeat);
                }

                // For example, 2 sent messages give the finished message filled with the company
                // title and 2.
                output = LANBEREL.Resources.Pfr.Text.MailExchange_MessageSendFinished.SetParams(_connection.Company.TitleWithComment, sentCount);
            }
            catch (Exception ex)
            {
                output = string.Format(LANBEREL.Resources.Common.Text.ErrorText, ex.Message);
                // Rethrown after output is set, so the caller sees the failure and the session
                // still records the error text.
                throw ;
            }
            finally
            {
                // Runs on success and failure alike, unlike the receive activity, which skips
                // successful runs with nothing received.
                _registerSessionService.Registrate(start, DateTime.Now, _connection.Company.Identifier, output, ModuleType.Pfr, SessionMode.Send);
            }
        }


    }

}
