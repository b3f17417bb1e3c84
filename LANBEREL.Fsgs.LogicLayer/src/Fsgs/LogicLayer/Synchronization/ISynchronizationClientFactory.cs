using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.LogicLayer.Services;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Фабрика объектов постоянного соединения с сервером синхронизации
    /// </summary>
    public interface ISynchronizationClientFactory
    {
        /// <summary>
        /// Создать объект постоянного соединения с сервером синхронизации
        /// </summary>
        /// <param name="logger">Журнал записи</param>
        /// <returns>Клиент синхронизации</returns>
        ISynchronizationClient GetSyncClient(ILoggerFacade logger, System.Security.Cryptography.X509Certificates.X509Certificate2 selfCertificate);
    }
}
