namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    using System.Security.Cryptography.X509Certificates;

    using Microsoft.Practices.Prism.Logging;

    /// <summary>
    /// Фабрика для создания синхронизируемого клиента
    /// </summary>
    public interface ISynchronizationClientFactory
    {
        /// <summary>
        /// Метод выполняет создание экземпляра синхронизируемого клиента
        /// </summary>
        /// <param name="logger">интерфейс по процессу записи действий в журнал</param>
        /// <param name="selfCertificate">Клиентский сертификат аутентификации</param>
        /// <returns></returns>
        ISynchronizationClient GetSyncClient(ILoggerFacade logger, X509Certificate2 selfCertificate);
    }
}
