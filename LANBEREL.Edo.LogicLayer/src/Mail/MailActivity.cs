/*
 * Base for one mail exchange run on one connection in a fixed MailExchangeMode. InnerRun reports
 * and logs the mode, takes the connection's mail lock and checks _connIsJoinedToReglament for the
 * connection. It then creates a mail client for the mode and passes it to the subclass's
 * InnerRunActivity. Failures are logged, reported and kept in _error and _errorText, and the
 * finally block releases the lock.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Mail.MailLock;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Prism.Logging;
using Text = LANBEREL.Resources.Edo.Text;
using InfrastructureText = LANBEREL.Resources.Infrastructure.Text;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    internal abstract class MailActivity : Activity
    {
        protected Func<MailExchangeMode, IMailClient> _mailClientFactoryMethod;
        protected IConnection _activeConnection;
        protected IMailExchangeLockRepository _mailLockService;
        protected string _errorText;
        /// <summary>
        /// _error and _errorText are set only by the catch in InnerRun. _errorText holds the
        /// company short name and the exception message, formatted through ErrMailActivity.
        /// </summary>
        protected bool _error;
        protected Func<IConnection, bool> _connIsJoinedToReglament;
        private ILoggerFacade _logger;
        
        /// <summary>
        /// Only the connection, client factory and lock repository are checked for null. Mode is
        /// set only here, so it stays fixed for the activity's lifetime.
        /// </summary>
        public MailActivity(IConnection activeConection, Func<MailExchangeMode, IMailClient> mailClientFactoryMethod, IMailExchangeLockRepository mailExchangeLockService, MailExchangeMode mode, Func<IConnection, bool> connIsJoinedToReglament, ILoggerFacade logger)
        {
            activeConection.ThrowIfNull();
            mailClientFactoryMethod.ThrowIfNull();
            mailExchangeLockService.ThrowIfNull();
            _mailClientFactoryMethod = mailClientFactoryMethod;
            Mode = mode;
            _mailLockService = mailExchangeLockService;
            _activeConnection = activeConection;
            _connIsJoinedToReglament = connIsJoinedToReglament;
            _logger = logger;
        }
        
        public MailExchangeMode Mode { get; private set; }

        /// <summary>
        /// Does the actual exchange. The client is disposed as soon as this returns, so it must not
        /// be kept beyond the call; exceptions thrown here are caught and recorded by InnerRun.
        /// </summary>
        public abstract void InnerRunActivity(IMailClient mailClient, IProgressReport progress);
        
        protected override void InnerRun(IProgressReport progress)
        {
            var strModeDescription = string.Empty;
            // Send and SendOnly share one description. Any other unlisted mode throws before
            // anything is logged or locked.
            switch (Mode)
            {
                case MailExchangeMode.Send:
                case MailExchangeMode.SendOnly:
                    strModeDescription = "Отправка почты...";
                    break;
                case MailExchangeMode.Receive:
                    strModeDescription = "Прием почты...";
                    break;
                case MailExchangeMode.Both:
                    strModeDescription = "Обмен почтой...";
                    break;
                case MailExchangeMode.CheckNew:
                    strModeDescription = "Проверка почты...";
                    break;
                default:
                    throw new Exception(string.Format("Неизвестный режим обмена почтой {0}", Mode));
            }

            progress.ReportProgress(strModeDescription);
            //логируем
            _logger.Log(
                    string.Format("{0}, {1} : {2}",
                        _activeConnection.Company.TitleWithComment,
                        "ЭДО",
                        strModeDescription),
                    Category.Info, Priority.High);

            var mailLockKey = ConnectionMailLockKey.Create(_activeConnection);
            try
            {
                // Same connection key, module and 120 duration as the message processing activity,
                // so exchange and processing on one connection cannot overlap.
                if (!_mailLockService.GraspLock(ModuleType.Edo, mailLockKey, 120))
                {
                    progress.ReportProgress(InfrastructureText.ConnectionInUse);
                    return;
                }

                //проверяем подписанность регламента
                if (!_connIsJoinedToReglament(_activeConnection))
                {
                    progress.ReportError(new Exception(Text.MailExchange_DeclOfAccessionNotSigned));
                    return;
                }

                // The factory receives the mode so it can build a matching client; the using block
                // disposes it even if InnerRunActivity throws.
                using (IMailClient client = _mailClientFactoryMethod(Mode))
                {
                    InnerRunActivity(client, progress);
                }
            }
            catch (Exception ex)
            {
                string log =
                    string.Format("{0}, {1} : {2}",
                        _activeConnection.Company.TitleWithComment,
                        "ЭДО",
                        ex.Message);
                _logger.Log(log, Category.Exception, Priority.High);
                // The exception is not rethrown, so callers learn of it only through _error,
                // _errorText and the progress error.
                _error = true;
                _errorText = Text.ErrMailActivity.SetParams(_activeConnection.Company.CompanyShortName, ex.Message);
                progress.ReportError(ex.Message);
            }
            finally
            {
                _mailLockService.ReleaseLock(ModuleType.Edo, mailLockKey);
            }
        }
    }
}
