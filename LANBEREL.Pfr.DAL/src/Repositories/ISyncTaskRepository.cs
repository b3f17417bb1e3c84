using System;
using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Repositories
{
    /// <summary>
    /// Репозиторий задач синхронизации
    /// </summary>
    public interface ISyncTaskRepository
    {
        /// <summary>
        /// Получить список задач
        /// </summary>
        IEnumerable<ISyncTask> GetTasks(Guid connectionIdentifier);

        /// <summary>
        /// Удалить задачу
        /// </summary>
        void DeleteTask(ISyncTask task);

        /// <summary>
        /// Добавить задачу
        /// </summary>
        void AddTask(Guid connectionIdentifier, Enums.SyncTaskType type);
    }
}
