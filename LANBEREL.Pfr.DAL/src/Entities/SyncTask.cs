/*
 * Sync task record holding the Guid of the connection to synchronise and the SyncTaskType to run,
 * on top of whatever BaseEntity holds.
 */
using System;

using LANBEREL.Repository.DAL;
using LANBEREL.Pfr.DAL;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.DAL.Entities
{
    /// <summary>
    /// Задача синхронизации
    /// </summary>
    public class SyncTask: BaseEntity, ISyncTask
    {
        public Guid ConnectionIdentifier
        {
            get;
            set;
        }

        public SyncTaskType Type
        {
            get;
            set;
        }

        
    }
}
