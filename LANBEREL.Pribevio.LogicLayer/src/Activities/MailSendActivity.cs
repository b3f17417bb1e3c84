/*
 * Uploads a connection's ready-to-send exchange transactions to the exchange server and records
 * the outcome. InnerRun snapshots the ready transactions, authenticates the send client with one
 * certificate-refresh retry, and passes them to Send, which uploads each in turn, resuming a
 * partly uploaded transfer where the server left off. After each upload the transaction and its
 * exchange are stamped with dates, addresses and the Sended status and saved in their own
 * committed scope. Failures are logged, reported and halt the activity, and a session record is
 * written in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Infrastructure;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using CommonText = LANBEREL.Resources.Common.Text;
using PribevioText = LANBEREL.Resources.Pribevio.Text;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using System.ServiceModel;
using Exception = System.Exception;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	internal class MailSendActivity : LANBEREL.Repository.Activities.Activity
	{
		private readonly IExchangeStatusService _statusService;
		/// <summary>
		/// Assigned at the start of InnerRun and used by both Send methods, so they only work after
		/// it is set.
		/// </summary>
		private IProgressReport _progressNotifier;
	    private readonly IMailClientSet _mailClientSet;
		private readonly IPribevioSettingsService _settings;
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IDocumentExchange _exchange;
        private readonly IRegisterSessionService _registerSessionService;
        private readonly ILoggerFacade _logger;
        private readonly IActivity _certicateUpdateActivity;
        private readonly IPribevioUoWService _uowService;
		
		public MailSendActivity(
            IDocumentExchange exchange, IPribevioDalFacade dalFacade, IExchangeStatusService statusService, 
            IMailClientSet mailClientSet, IPribevioSettingsService settings, IRegisterSessionService registerSessionService, 
            ILoggerFacade logger, IActivity certicateUpdateActivity, IPribevioUoWService uowService)
		{
			_statusService = statusService;
			_exchange = exchange;
		    _mailClientSet = mailClientSet;
		    _settings = settings;
			_dalFacade = dalFacade;
            _registerSessionService = registerSessionService;
		    _logger = logger;
		    _certicateUpdateActivity = certicateUpdateActivity;
		    _uowService = uowService;
		}

		protected override void InnerRun(IProgressReport progress)
		{
            _logger.Log(String.Format("{0}, {1} : {2}", _exchange.Connection.Company.TitleWithComment, "ФСС", "Отправка почты."), Category.Info, Priority.High);
			// A null progress is replaced by a background reporter, so the Send methods can report
			// without null checks.
			_progressNotifier = progress ?? new ProgressReportBackground();
			var sendDateTime = DateTime.Now;
		    Exception exception = null;
			// ToArray fixes the batch once, so the reported count, the send loop and the session
			// message all use the same set.
			var transactions = _exchange.ReadyToSendTransactions.ToArray();

		    _progressNotifier.ReportProgress(String.Format(Text.CountMailToSend, transactions.Length));
            // With nothing to send the method returns before the try, so no session record is
            // written.
            if (transactions.Length == 0)
				return;

			try
			{
			    _settings.GetSetting<string>("pribevio:PribevioServerHost");
			    _settings.GetSetting<int>("pribevio:PribevioServerPort");
                _progressNotifier.ReportProgress(Text.ConnectingToServer);

				using (var sendMailClient = _mailClientSet.SendClient)
				{
				    // Same two-attempt scheme as receiving: one certificate update on a
				    // ServerCertificateErrorException, rethrow on the second.
				    bool tryAgain = false;
				    do
				    {
				        try
				        {
				            sendMailClient.Authenticate(_exchange.Connection);
				            tryAgain = false;
				        }
				        catch (ServerCertificateErrorException ex)
				        {
                            if (tryAgain) throw ex;
				            _certicateUpdateActivity.Run(progress);
				            tryAgain = true;
				        }
				    } while (tryAgain);
				    
                    Send(transactions, sendMailClient);
				}
			}
			catch(Exception ex)
			{
			    var message = String.Format("{0}, {1} : {2}", _exchange.Connection.Company.TitleWithComment, "ФСС", ex.Message);
			    _logger.Log(message, Category.Exception, Priority.High);
			    // The wrapped exception with the company prefix goes to progress, while the
			    // session record uses the inner exception's message.
			    var newEx = new Exception(message, ex);
			    exception = ex;
			    _progressNotifier.ReportError(newEx);
				Halt();
			}
			finally
			{
                //если были сообщения к отправке или в процессе отправки была ошибка, то записать в журнал
                if (transactions.Length > 0 || exception.IsNotNull())
                {
                    string message = exception != null
                                ? String.Format(CommonText.ErrorText, exception.Message)
                                : PribevioText.MailExchange_MessageSendFinished.SetParams(_exchange.Connection.Company.TitleWithComment, transactions.Length);
                    var sendEndDateTime = DateTime.Now;
                    _registerSessionService.Registrate(sendDateTime, sendEndDateTime, _exchange.Connection.Company.Identifier, message, ModuleType.Pribevio, LANBEREL.Repository.Enums.SessionMode.Send);
                }
			}
		}

		/// <summary>
		/// Sends in collection order and stops at the first exception, which propagates to
		/// InnerRun; earlier transactions stay saved because each commits separately.
		/// </summary>
		private void Send(ICollection<ITransaction> transactions, ISendMailClient sendMailClient)
		{
			if (transactions == null)
				throw new ArgumentNullException("transactions");

			if (sendMailClient == null)
				throw new ArgumentNullException("sendMailClient");

			int transactionCounter = 0;
            _progressNotifier.ReportProgress(Text.StartMailSend);
			foreach (ITransaction transaction in transactions)
			{
			    Send(transaction, sendMailClient);
				transactionCounter++;
			}
            _progressNotifier.ReportProgress(Text.EndMailSend);
		}

		private void Send(ITransaction transaction, ISendMailClient sendMailClient)
		{
			// Rewinding first means a new or recreated transfer uploads from byte zero.
			transaction.MimeContent.Position = 0;
			// A positive RemoteTransferId marks a transfer started earlier; the stream skips what
			// the server already holds, so 6000 of 10000 bytes uploaded sets Position to 6000 and
			// only 4000 are sent.
			if (transaction.RemoteTransferId > 0)
			{
                try
                {
                    sendMailClient.SetTransfer(transaction.RemoteTransferId);
                    transaction.MimeContent.Position = sendMailClient.GetUploadedLength();
                }
                catch (FaultException ex)
                {
                    // The transfer is recreated only for faults whose message mentions "Transfer".
                    // Other faults are rethrown.
                    if (IsTransferSpecifiedError(ex))
                        transaction.RemoteTransferId = sendMailClient.CreateTransfer();
                    else
                        throw;
                }
			}
			else
				transaction.RemoteTransferId = sendMailClient.CreateTransfer();

			// Whichever branch ran, the client is bound to a transfer and sends from the current
			// stream position.
			sendMailClient.SendMessage(transaction.MimeContent);

			var date = DateTime.Now;
			transaction.SendDate = date;
			// StartDate keeps the time of the first send across all transactions of the exchange.
			if(!_exchange.StartDate.HasValue)
				_exchange.StartDate = date;
			_exchange.IsSynchronized = false;

			transaction.ToEmail = _settings.GetSetting<string>("pribevio:PribevioServerEMail");
			transaction.FromEmail = _exchange.Connection.Email;
			transaction.FromRegNumber = _exchange.Connection.RegNumber;
            
            // The status is updated before the save so the persisted transaction carries Sended;
            // the save runs in a read-write scope committed per transaction.
            _statusService.UpdateStatus(_exchange, transaction, LANBEREL.Pribevio.DAL.Enums.TransactionStatus.Sended);
            using (var scope = _uowService.GetReadWriteScope(false))
            {
			    _dalFacade.Repositories.ExchangeRepository.SaveAfterSend(_exchange, transaction);
                scope.Commit();                
            }
		}

        /// <summary>
        /// Matches by case-sensitive substring on the fault message, so only text containing
        /// exactly "Transfer" leads to a new transfer.
        /// </summary>
        private bool IsTransferSpecifiedError(Exception ex)
        {
            return ex.Message.Contains("Transfer");
        }
	}
}
