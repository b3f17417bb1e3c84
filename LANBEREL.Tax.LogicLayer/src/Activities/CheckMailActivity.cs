using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    ///     Действие проверки новой почты
    /// </summary>
    internal class CheckMailActivity : LANBEREL.Repository.Activities.Activity, 
        LANBEREL.Repository.Activities.ICheckNewMailActivity, LANBEREL.Repository.Activities.IActivity
    {
        /// <summary>
        ///     Фабрика почтовых клиентов
        /// </summary>
        protected IMailClientFactory _mailClientFactory;

        /// <summary>
        ///     Подключение
        /// </summary>
        protected IConnection _connection;

        /// <summary>
        /// Режим получения почты
        /// </summary>
        protected CheckMailMode _mailReceiveMode;

        #region Конструкторы

        /// <summary>
        ///     Конструктор
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="mailReceiveMode">Режим получения почты</param>
        /// <param name="mailClientFactory">Фабрика клиентов почты</param>
        public CheckMailActivity(IConnection connection, CheckMailMode mailReceiveMode, IMailClientFactory mailClientFactory)
        {
            // The connection and mode are fixed for the object's lifetime, so each check needs a
            // new instance; results stay on the properties after Run.
            _mailClientFactory = mailClientFactory;
            _connection = connection;
            _mailReceiveMode = mailReceiveMode;
        }

        #endregion

        #region ICheckNewMailActivity members

        /// <summary>
        ///     Входящие сообщения получены
        /// </summary>
        public bool HaveNewMessages { get; private set; }

        /// <summary>
        ///     Количество новых сообщений
        /// </summary>
        public int NewMessagesCount { get; private set; }

        #endregion

        /// <summary>
        ///     Выполнение действия
        /// </summary>
        /// <param name="progress">Прогресс выпонения операции</param>
        protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
        {
            // создаем почтового клиента для данного подключения

            using (var client = _mailClientFactory.CreateWcfClient(_connection, MailExchangeMode.FailSafe))
            {
                // вызываем метод проверки почты
                switch (_mailReceiveMode)
                {
                    // Only checks whether any message is waiting and leaves NewMessagesCount at
                    // its default of zero, so callers that need a count must use
                    // ConfigurationCheckForm.
                    case CheckMailMode.CheckExisting:
                        HaveNewMessages = client.HaveNewMessages();
                        break;
                    // Makes two server calls on one client: the flag and then the count. The count
                    // is the only value MailBackgroundActivity reads when auto exchange is off.
                    case CheckMailMode.CheckCount:
                        HaveNewMessages = client.HaveNewMessages();
                        NewMessagesCount = client.GetNewMessagesCount();
                        break;
                }

                // Closed explicitly inside the using block. Dispose still runs afterwards, and it
                // is the only cleanup if either check throws.
                client.Close();
            }
        }
    }
}
