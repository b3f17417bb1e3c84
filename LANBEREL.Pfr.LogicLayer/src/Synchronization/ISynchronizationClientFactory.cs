using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Фабрика для создания клиентов синхронизации
    /// </summary>
    public interface ISynchronizationClientFactory
    {
        /// <summary>
        /// Получить клиента синхронизации
        /// </summary>
        /// <param name="logger">Объект логгирования</param>
        /// <param name="selfCertificate">Сертификат подключения учреждения</param>
        ISynchronizationClient GetSyncClient(ILoggerFacade logger, X509Certificate2 selfCertificate);
    }
}
