/*
 * Wraps a connection's Identifier as a string key for the mail exchange lock, so locks are taken
 * per connection.
 */
using PfrDAL = LANBEREL.Pfr.DAL;

namespace LANBEREL.Pfr.LogicLayer.MailExchangeLock
{
    public class ConnectionMailLockKey : LANBEREL.Infrastructure.DAL.MailLock.IMailExchangeLockKey
    {
        string _connectionKey;

        public ConnectionMailLockKey(PfrDAL.Entities.IConnection connection)
        {
            // The identifier is read once at construction, so later changes to the connection do
            // not change the key.
            _connectionKey = connection.Identifier.ToString();
        }

        public string StringRepresentation => _connectionKey;

        public static ConnectionMailLockKey Create(PfrDAL.Entities.IConnection connection)
        {
            return new ConnectionMailLockKey(connection);
        }
    }
}
