using System.Security.Cryptography.X509Certificates;
using LANBEREL.Tax.LogicLayer.Entities;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Tax.Repository.Services;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    /// <summary>
    /// Фабрика создания клиентов синхронизации.
    /// </summary>
    public interface ISynchronizationClientFactory
    {
        /// <summary>
        /// Получить WCF клиент.
        /// </summary>
        /// <param name="logger">Журнал регистрации.</param>
        /// <param name="selfCertificate">Сертификат, для подписания реквизитов синхронизации.</param>
        /// <returns>WCF клиент.</returns>
        ISynchronizationClient GetSyncClient(ILoggerFacade logger, X509Certificate2 selfCertificate);
    }
}
