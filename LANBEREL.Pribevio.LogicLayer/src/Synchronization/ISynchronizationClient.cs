namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Интерфейс клиента синхронизации
    /// </summary>
    public interface ISynchronizationClient : IDisposable
    {
        /// <summary>
        /// Операция проверяет сертификат, который требуется предъявить
        /// </summary>
        /// <param name="certificate">Клиентский сертификат</param>
        /// <returns>Возвращает активный аутентифицированный клиент</returns>
        IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate);
    }
}
