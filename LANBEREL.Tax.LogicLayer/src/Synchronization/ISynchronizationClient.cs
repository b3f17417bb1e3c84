using System;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    /// <summary>
    /// Клиент синхронизации
    /// </summary>
    public interface ISynchronizationClient : IDisposable
    {
        /// <summary>
        /// Проходит аутентификации на сервере.
        /// </summary>
        /// <param name="certificate">Сертификат для аутентификации.</param>
        /// <returns>В случае прохождения аутентификации - интерфейс аутентифицированного клиента, иначе - <b>null</b>.</returns>
        IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate);
    }
}
