/*
 * Checks one connection's mail server for new messages: InnerRun builds a mail client from the
 * factory, and the mode decides whether the new-message count is read as well.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Проверить наличие новых сообщений на почтовом сервере
    /// </summary>
    [LongRunningActivity]
    [LoggableActivity]
    public class MailCheckActivity : Activity, ICheckNewMailActivity
    {
        protected IMailClientFactory _mailClientFactory;
        
        protected IConnection _connection;
        /// <summary>
        /// Фиксировать в статистике проверку почты
        /// </summary>
        protected bool _needLogCheckNew;

        protected CheckMailMode _mode;
        /// <summary>
        /// needLogCheckNew defaults to true and is passed to every CheckNewMessages call.
        /// </summary>
        public MailCheckActivity(IConnection connection, IMailClientFactory mailClientFactory, CheckMailMode mode, bool needLogCheckNew = true)
        {
            _connection = connection;
            _needLogCheckNew = needLogCheckNew;
            _mode = mode;
            _mailClientFactory = mailClientFactory;
        }


        public bool HaveNewMessages { get; set; }

        public int NewMessagesCount { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            //получаем настроенный клиентский обмен почтой (при обнаружении противоречивых сигналов о сертификате - обрабатывается внутри MailClient'a)
            var client = _mailClientFactory.CreateMailClient(_connection);

            // In CheckExisting mode only HaveNewMessages is set and NewMessagesCount keeps its
            // previous value, zero on a new instance; any other mode also reads the count.
            if(_mode == CheckMailMode.CheckExisting)
                HaveNewMessages = client.CheckNewMessages(_needLogCheckNew);
            else
            {
                HaveNewMessages = client.CheckNewMessages(_needLogCheckNew);
                NewMessagesCount = client.GetNewMessagesCount();
            }
        }
    }
}
