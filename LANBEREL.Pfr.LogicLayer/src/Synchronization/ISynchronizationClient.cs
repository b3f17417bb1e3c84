using System;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Клиент для синхронизации
    /// </summary>
    public interface ISynchronizationClient : IDisposable
    {
        /// <summary>
        /// Произвести аутентификацию на сервере
        /// </summary>
        IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate);
    }
}
