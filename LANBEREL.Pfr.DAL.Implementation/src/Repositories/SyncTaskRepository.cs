/*
 * Reads, adds and deletes sync tasks directly on the data context of the current unit of work.
 * Inserts and deletes are only queued with LINQ to SQL and take effect when that context submits.
 */
using System;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Pfr.DAL.Implementation.Repositories {
    internal class SyncTaskRepository : ISyncTaskRepository {
        private PfrDataContext DataContext {
            get {
                // The cast throws InvalidCastException unless the current unit of work is a LINQ
                // to SQL one for this context.
                return ((LinqToSqlUnitOfWork<PfrDataContext>)UnitOfWork.UnitOfWork.Current).Context; 
            }
        }

        public void DeleteTask(ISyncTask task) {
            // читаем задачу из БД и помечаем на удаление
            var t = DataContext.SyncTasks.FirstOrDefault(p => p.Identifier == task.Identifier.ToString());
            DataContext.SyncTasks.DeleteOnSubmit(t);
        }

        public System.Collections.Generic.IEnumerable<ISyncTask> GetTasks(Guid connectionIdentifier) {
            // The projection reuses the given connection identifier instead of reading it back,
            // and ToList runs the query immediately.
            return 
                DataContext.SyncTasks
                .Where(t => t.Connection.Identifier == connectionIdentifier.ToString())
                .Select(t => new LANBEREL.Pfr.DAL.Entities.SyncTask {
                               ConnectionIdentifier = connectionIdentifier,
                               Type = (SyncTaskType) t.Type,
                               Identifier = new Guid(t.Identifier)
                           })
                .Cast<ISyncTask>()
                .ToList();
        }

        public void AddTask(Guid connectionIdentifier, SyncTaskType type) {
            // First throws InvalidOperationException when no connection has the identifier. Each
            // call makes a new Guid, so repeated calls add separate tasks of the same type.
            DataContext.SyncTasks.InsertOnSubmit(new Content.DataContext.SyncTask {
                Connection = DataContext.Connections.First(c => c.Identifier == connectionIdentifier.ToString()), 
                Type = (byte)type,
                Identifier = Guid.NewGuid().ToString()
            });
        }
    }
}
