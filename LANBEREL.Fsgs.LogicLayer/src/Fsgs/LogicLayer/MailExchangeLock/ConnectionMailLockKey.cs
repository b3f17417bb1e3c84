/*
 * Mail-exchange lock key for one connection. The key text is the connection's Identifier turned
 * into a string once at construction, so keys built for the same identifier give the same
 * StringRepresentation.
 */
using FsgsDAL = LANBEREL.Fsgs.DAL;

namespace LANBEREL.Fsgs.LogicLayer.MailExchangeLock
{
    public class ConnectionMailLockKey : LANBEREL.Infrastructure.DAL.MailLock.IMailExchangeLockKey
    {
        string _connectionKey;

        public ConnectionMailLockKey(FsgsDAL.Entities.IConnection connection)
        {
            _connectionKey = connection.Identifier.ToString();
        }

        public string StringRepresentation => _connectionKey;

        public static ConnectionMailLockKey Create(FsgsDAL.Entities.IConnection connection)
        {
            return new ConnectionMailLockKey(connection);
        }
    }
}
