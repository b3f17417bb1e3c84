using System;
using System.Data.Linq;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    internal class BackupLockRepository : IBackupLockRepository
    {
        private readonly InfrastructureDataContext _privateDataContext;

        /// <summary>
        /// Leaves the private context null so DataContext falls back to the current unit of work.
        /// </summary>
        public BackupLockRepository() {}

        public BackupLockRepository(InfrastructureDataContext context)
        {
            _privateDataContext = context;
        }

        private InfrastructureDataContext DataContext
        {
            get
            {
                var uow = (LinqToSqlUnitOfWork<InfrastructureDataContext>)LinqToSqlUnitOfWork<InfrastructureDataContext>.Current;

                return _privateDataContext ?? uow.Context;
            }
        }

        private Table<BackupLock> Table
        {
            get
            {
                return DataContext.GetTable<BackupLock>();
            }
        }

        public bool GraspLock(Int32 secoundsToExpire, out IBackupLock backuplock)
        {
            // Counts locks whose expiry is still in the future, stored or queued in this context,
            // and any such lock blocks a new grasp. The stored ones are counted under an update
            // range lock held to the end of the caller's transaction, so a concurrent grasp waits
            // here until this one's insert is committed, and then sees it.
            var expiredLocksCount = DataContext.ExecuteQuery<int>(
                    "SELECT COUNT(*) FROM dbo.BackupLock WITH (UPDLOCK, HOLDLOCK) WHERE ExpireDate >= GETDATE()").Single()
                + DataContext.GetChangeSet().Inserts.OfType<BackupLock>().Count(b => b.ExpireDate >= DateTime.Now);

            if (expiredLocksCount > 0)
            {
                backuplock = null;

                return false;
            }

            var key = Guid.NewGuid().ToString();
            var expireDate = DateTime.Now.AddSeconds(secoundsToExpire);

            var lockkey = new BackupLock { LockKey = key, ExpireDate = expireDate,  };

            // The insert stays pending until the owning unit of work submits; until its transaction
            // ends, callers on other contexts wait at the count above.
            Table.InsertOnSubmit(lockkey);

            backuplock = new BackupLockEntity { Key = lockkey.LockKey };

            return true;
        }

        public void ReleaseLock(IBackupLock backuplock)
        {
            if (backuplock == null)
            {
                return;
            }

            // An unknown key or a null lock is ignored.
            var key = Table.FirstOrDefault(b => b.LockKey == backuplock.Key);

            if (key == null)
            {
                return;
            }

            Table.DeleteOnSubmit(key);
        }
    }
}
