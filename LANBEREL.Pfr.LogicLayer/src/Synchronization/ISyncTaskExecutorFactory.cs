using System.Diagnostics.CodeAnalysis;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Интерфейс фабрики объектов выполнения задач синхронизации
    /// </summary>
    public interface ISyncTaskExecutorFactory
    {
        /// <summary>
        /// Получить объект, выполняющий задачу
        /// </summary>
        /// <param name="task">Задача синхронизации</param>
        /// <returns>Объект выполнения задачи</returns>
        ISyncTaskExecutor GetExecutor(ISyncTask task);
    }
}
