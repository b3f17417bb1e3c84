using System.Diagnostics.CodeAnalysis;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Выполнение задачи синхронзиации
    /// </summary>
    public interface ISyncTaskExecutor
    {
        /// <summary>
        /// Выполнить задачу синхронизации
        /// </summary>
        /// <param name="task">Задача синхронизации</param>
        /// <param name="syncClient">Клиент синхронизации</param>
        /// <param name="connection">Подключение, создавшее задачу</param>
        void Execute(ISyncTask task, IAuthenticatedSyncClient syncClient, IConnection connection);
    }
}
