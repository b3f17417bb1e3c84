using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
namespace LANBEREL.Edo.LogicLayer.Mail.MailLock
{
    /// <summary>
    /// Класс ключа сериализации работы с сообщениями определенного соединения
    /// </summary>
    /// <remarks>Работа с сообщениями сериализуется с учетом ключ-соединение</remarks>
    public class ConnectionMailLockKey
        : IMailExchangeLockKey
    {
        private string _connectionKey;

        /// <summary>
        /// Создает новый экземпляр класса <see cref="ConnectionMailLockKey"/>
        /// </summary>
        /// <param name="connection">Соединение между контрагентами</param>
        public ConnectionMailLockKey(IConnection connection)
        {
            // The lock key is only the connection identifier as text, so all mail work for one
            // connection shares a single lock, and different connections never contend.
            _connectionKey = connection.Identifier.ToString();
        }



        /// <summary>
        /// Строковое представление ключа блокировки
        /// </summary>
        public string StringRepresentation
        {
            get { return _connectionKey; }
        }

        /// <summary>
        /// Статический метод создания экземпляра класса <see cref="ConnectionMailLockKey"/>.
        /// </summary>
        /// <param name="connection">Соединение между контрагентами</param>
        /// <returns>Экземпляр <see cref="ConnectionMailLockKey"/></returns>
        public static ConnectionMailLockKey Create(IConnection connection)
        {
            // Each call builds a new key; two keys for the same connection compare only through
            // their StringRepresentation.
            return new ConnectionMailLockKey(connection);
        }
    }
}
