/*
 * Sends all pending transactions of one document exchange while holding the mail lock for its
 * connection. The lock is grasped first. If it cannot be taken, the run throws before a client
 * exists. The send client is created through CreateOrReleaseLock, so a failed creation still
 * releases the lock. Authentication is retried once after running the certificate update activity.
 * Send then uploads each transaction, resuming from what the server already holds, and saves each
 * one right after sending. Errors are logged, reported and followed by Halt instead of being
 * rethrown. The finally block records a session when anything was to be sent or an error occurred,
 * and always releases the lock.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.MailExchangeLock;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using FsgsText = LANBEREL.Resources.Fsgs.Text;
using InfrastructureText = LANBEREL.Resources.Infrastructure.Text;
using CommonText = LANBEREL.Resources.Common.Text;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    // Отвечает за отправку сообщений
    sealed class SendMailActivity : Activity
    {
        private readonly IDocumentExchange _exchange;
        private readonly IClientsRepository _clientsRepository;
        private readonly IExchangeStatusService _statusService;
        private readonly IFsgsSettingsService _settingsService;
        private readonly IMailExchangeLockRepository _mailLockService;
        private readonly IRegisterSessionService _registerSessionService;
        /// <summary>
        /// Written only by Send from the transaction count. It stays 0 if the run fails before
        /// Send, so the finally block then records a session only because of the error.
        /// </summary>
        private int _messagesToSend;
        private ILoggerFacade _logger;
        private readonly IFsgsReportingStatisticRepository _reportingStatistic;
        private readonly IActivity _certicateUpdateActivity;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;

        public SendMailActivity(IDocumentExchange exchange,
            IClientsRepository clientsRepository,
            IExchangeStatusService statusService,
            IFsgsSettingsService settingsService,
            IMailExchangeLockRepository mailLockService,
            IRegisterSessionService registerSessionService,
            ILoggerFacade logger,
            IFsgsReportingStatisticRepository reportingStatistic,
            IActivity certicateUpdateActivity, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService)
        {
            _exchange = exchange;
            _clientsRepository = clientsRepository;
            _statusService = statusService;
            _settingsService = settingsService;
            _mailLockService = mailLockService;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _certicateUpdateActivity = certicateUpdateActivity;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log(
                string.Format("{0}, {1} : {2}", _exchange.Connection.Company.TitleWithComment, "ФСГС",
                    "Отправка почты."), Category.Info, Priority.High);

            // The lock key is built from the exchange's connection. The same key is used by both
            // release calls, so one connection cannot be sent by two runs at once.
            if (!_mailLockService.GraspLock(ModuleType.Fsgs,
                ConnectionMailLockKey.Create(_exchange.Connection), 120))
                throw new Exception(
                    FsgsText.MailExchange_UseConnection.SetParams(_exchange.Connection.Company.TitleWithComment));

            // Taken before connecting, so the registered session spans connection, authentication
            // and sending.
            DateTime exchangeIterationDate = DateTime.Now;
            Exception currentIterationException = null;

            progress.ReportProgress(InfrastructureText.ConnectingToServer);
            // The client is created outside the try/finally that releases the lock. Without
            // CreateOrReleaseLock, a throwing GetSendClient would leave the lock held.
            using (var sendMailClient = CreateOrReleaseLock(() => _clientsRepository.GetSendClient(_settingsService, _exchange.Connection.CryptMode)))
            {
                try
                {
                    bool needRetry = false;
                    DocumentExchangeStatus documentExchangeOldStatus;
                    DocumentExchangeCategory documentExchangeOldCategory;
                    bool documentExchangeOldViewedValue;
                    // Example: the first Authenticate throws a certificate error. needRetry is
                    // false, so the update activity runs and needRetry becomes true. If the second
                    // attempt succeeds, needRetry is reset to false and the loop ends. If it
                    // throws a certificate error again, that exception is rethrown.
                    do
                    {
                        try
                        {
                            sendMailClient.Authenticate(_exchange.Connection);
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


                    // Captured before Send changes the exchange, so the statistics update can
                    // compare the old viewed, status and category values with the new ones.
                    documentExchangeOldStatus = _exchange.Status;
                    documentExchangeOldCategory = _exchange.Category;
                    documentExchangeOldViewedValue = _exchange.Viewed;

                    Send(sendMailClient, progress);

                    _reportingStatistic.UpdateOnTransactionChanged(_exchange, documentExchangeOldViewedValue, documentExchangeOldStatus, documentExchangeOldCategory);
                }
                catch (Exception ex)
                {
                    var msg = string.Format("{0}, {1} : {2}", _exchange.Connection.Company.TitleWithComment, "ФСГС",
                        ex.FullMessage());
                    _logger.Log(msg, Category.Exception, Priority.High);
                    currentIterationException = ex;
                    progress.ReportError(ex.Message);
                    Halt();
                }
                finally
                {
                    // Example: 3 transactions sent with no error registers the "finished" text
                    // with 3. Zero transactions and no error registers nothing.
                    if (_messagesToSend > 0 || currentIterationException.IsNotNull())
                    {
                        var iterationResult = currentIterationException.IsNotNull()
                            ? string.Format(CommonText.ErrorText, currentIterationException.Message)
                            : FsgsText.MailExchange_MessageSendFinished.SetParams(
                                _exchange.Connection.Company.TitleWithComment,
                                _messagesToSend);

                        _registerSessionService.Registrate(exchangeIterationDate, DateTime.Now,
                            _exchange.Connection.Company.Identifier,
                            iterationResult,
                            ModuleType.Fsgs, SessionMode.Send);
                    }

                    // Runs on success and on failure alike, so a lock taken at the start is
                    // released once the client block is reached.
                    _mailLockService.ReleaseLock(ModuleType.Fsgs, ConnectionMailLockKey.Create(_exchange.Connection));
                }
            }
        }

        /// <summary>
        /// TransactionsToSend is read once but enumerated twice, by Count and by foreach. An empty
        /// set reports a count of 0 and returns before the start and end messages.
        /// </summary>
        private void Send(ISendMailClient sendMailClient, IProgressReport progressNotifier)
        {
            if (sendMailClient == null) throw new ArgumentNullException("sendMailClient");
            var sentCounter = 0;
            var transactions = _exchange.TransactionsToSend;
            _messagesToSend = transactions.Count();
            progressNotifier.ReportProgress(string.Format(InfrastructureText.CountMailToSend, _messagesToSend));
            if (_messagesToSend == 0)
                return;
            progressNotifier.ReportProgress(InfrastructureText.StartMailSend);
            foreach (var transaction in transactions)
            {
                Send(transaction, sendMailClient);
                ++sentCounter;
            }
            progressNotifier.ReportProgress(InfrastructureText.EndMailSend);
        }

        /// <summary>
        /// Each transaction is marked Commited and saved in its own read-write scope right after
        /// sending. If a later transaction fails, the earlier ones stay saved as sent.
        /// </summary>
        private void Send(ITransaction transaction, ISendMailClient sendMailClient)
        {
            transaction.MimeContent.Position = GetUploadedLength(transaction, sendMailClient);
            sendMailClient.SendMessage(transaction.MimeContent);
            var now = DateTime.Now;

            transaction.SendDate = now;
            // StartDate is set only by the first transaction ever sent for this exchange. Later
            // sends keep the original value.
            if (!_exchange.StartDate.HasValue)
                _exchange.StartDate = now;
            // Marking the exchange unsynchronized on every send flags that it changed locally.
            _exchange.IsSynchronized = false;
            transaction.FromEmail = _exchange.Connection.Email;
            transaction.FromRegNumber = _exchange.Connection.Okpo;

            _statusService.UpdateStatus(transaction, _exchange, TransactionStatus.Commited);
            using (var sc = _uowService.GetReadWriteScope(false))
            {
                _dalFacade.Repositories.ExchangeRepository.SaveAfterSend(_exchange, transaction);
                sc.Commit();
            }
        }

        /// <summary>
        /// Example: a transaction with RemoteTransferId 42 whose server side already holds 1000
        /// bytes gets its MIME stream positioned at 1000. Only the rest is sent. A missing id, or
        /// an id of 0 or less, creates a new transfer and starts at 0.
        /// </summary>
        private long GetUploadedLength(ITransaction transaction, ISendMailClient sendMailClient)
        {
            if (transaction.RemoteTransferId.HasValue && transaction.RemoteTransferId > 0)
            {
                try
                {
                    sendMailClient.SetTransfer(transaction.RemoteTransferId.Value);
                }
                catch (Exception)
                {
                    // Clearing the id before rethrowing means the transaction no longer refers to
                    // the transfer that could not be attached.
                    transaction.RemoteTransferId = null;
                    throw;
                }

                return sendMailClient.GetUploadedLength();
            }
            // The new transfer id is stored on the transaction, so a later send of this
            // transaction can resume it.
            transaction.RemoteTransferId = sendMailClient.CreateTransfer();
            return 0;
        }

        /// <summary>
        /// Releases the connection mail lock only when create throws, then rethrows the same
        /// exception. On success the lock stays held for the caller's finally block.
        /// </summary>
        private T CreateOrReleaseLock<T>(Func<T> create)
        {
            try
            {
                return create();
            }
            catch
            {
                _mailLockService.ReleaseLock(ModuleType.Fsgs, ConnectionMailLockKey.Create(_exchange.Connection));
                throw;
            }
        }

        /// <summary>
        /// Forwards the exception to the progress report as an error.
        /// </summary>
        private void OnErrorEncounted(IProgressReport progress, Exception ex)
        {
            progress.ReportError(ex);
        }
    }
}
