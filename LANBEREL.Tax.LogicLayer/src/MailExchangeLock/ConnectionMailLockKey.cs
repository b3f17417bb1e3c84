/*
 * Wraps a connection's identifier as the string key used to lock mail exchange, so two keys built
 * for the same connection yield equal strings.
 */
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.MailExchangeLock
{
    /// <summary>
    /// Ключ блокировки почтового обмена по подключению.
    /// </summary>
    public class ConnectionMailLockKey : IMailExchangeLockKey
    {
        private readonly string _connectionKey;

        /// <summary>
        /// The connection must not be null; its Identifier is turned into a string once, here, and
        /// kept for the key's lifetime.
        /// </summary>
        public ConnectionMailLockKey(IConnection connection)
        {
            _connectionKey = connection.Identifier.ToString();
        }

        public string StringRepresentation
        {
            get { return _connectionKey; }
        }

        public static ConnectionMailLockKey Create(IConnection connection)
        {
            return new ConnectionMailLockKey(connection);
        }
    }
}
