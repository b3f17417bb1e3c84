/*
 * Base for activities that exchange mail over one connection. InnerRun takes a per-connection mail
 * lock and creates the mail client, allowing one certificate update in between. It then forwards
 * the client's log messages to the progress and runs the subclass's InnerRunActivity. Errors are
 * logged, reported and halt the activity, and once taken the lock is released in every case.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Utility.Crypto;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Pfr.DAL;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Pfr;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Pfr.LogicLayer.MailExchangeLock;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// При получении противоречивых сигналов продолжить цикл получения сертификата.
    /// </summary>
    [LoggableActivity]
    public abstract class MailExchangeActivity : Activity
    {
        protected IMailClientFactory _mailClientFactory;
        protected IPfrDalFacade _dalFacade;
        protected IMailExchangeLockRepository _mailExchangeLockService;
        protected IConnection _connection;
        protected IMailClient _client;
        protected IProgressReport _progress;
        protected bool _background;
        protected ILoggerFacade _logger;
        protected IActivity _certificateUpdateActivity;

        #region конструктор

        public MailExchangeActivity(IConnection connection, IPfrDalFacade dalFacade,
            IMailExchangeLockRepository mailLockService,
            IMailClientFactory mailClientFactory, ILoggerFacade logger, IActivity certificateUpdateActivity,
            bool background = false)
        {
            _connection = connection;
            _dalFacade = dalFacade;
            _mailClientFactory = mailClientFactory;
            _mailExchangeLockService = mailLockService;
            _background = background;
            _logger = logger;
            _certificateUpdateActivity = certificateUpdateActivity;
        }

        /// <summary>
        /// Subclass work; it runs with the lock held and with _client and _progress already set.
        /// </summary>
        protected abstract void InnerRunActivity(IProgressReport progress);

        #endregion

        #region Implementation of IActivity<...>

        protected override void InnerRun(IProgressReport progress)
        {
            //устанавливаем блокировку на работу с почтовиком
            if (!_mailExchangeLockService.GraspLock(ModuleType.Pfr, ConnectionMailLockKey.Create(_connection), 120))
            {
                // When the lock cannot be taken, the run only reports that the connection is in
                // use and returns without halting or releasing the lock.
                progress.ReportProgress(Text.MailExchange_UseConnection);
                return;
            }
            try
            {
                // Set first so the catch block and Log can report through it.
                _progress = progress;
                bool repeat = false;

                #region проверка сертификата и выполнение принятия/отправки почты

                do
                {
                    try
                    {
                        //получаем настроенный клиентский обмен почтой (при обнаружении противоречивых сигналов о сертификате - обрабатывается внутри MailClient'a)
                        _client = _mailClientFactory.CreateMailClient(_connection);

                        repeat = false;
                    }
                    catch (ServerCertificateErrorException)
                    {
                        // Only one certificate update is tried: a second
                        // ServerCertificateErrorException is rethrown and handled by the outer
                        // catch.
                        if (repeat) throw;

                        _certificateUpdateActivity.Run(progress);

                        repeat = true;
                    }
                } while (repeat);
                // Subscribed only after the client exists, so messages raised while creating it
                // are not forwarded.
                _client.MailLog += (sender, e) => Log(e.Message);

                #endregion

                InnerRunActivity(progress);
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                _progress.ReportError(ex);
                Halt();
            }
            finally
            {
                //снимаем блокировку
                _mailExchangeLockService.ReleaseLock(ModuleType.Pfr, ConnectionMailLockKey.Create(_connection));
            }
        }

        /// <summary>
        /// Обновить состояние активности - выставить флаг остановки работы (если активность уже остановлена)
        /// </summary>
        protected void UpdateActivityState()
        {
            // Extends the lock by the same 120 used to take it and passes this activity's halt on
            // to the client; subclasses can call it during long work.
            _mailExchangeLockService.ProlongLock(ModuleType.Pfr, ConnectionMailLockKey.Create(_connection), 120);
            if (IsHalted)
                _client.Halt();
        }

        protected void Log(string log)
        {
            // Works only during InnerRun, after _progress was set.
            _progress.ReportProgress(log);
        }

        #endregion
    }
}
