/*
 * Declares taking a backup lock with an expiry in seconds, returning a bool plus the lock through
 * out, and releasing it.
 */
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL
{
    public interface IBackupLockRepository
    {
        bool GraspLock(int secoundsToExpire, out IBackupLock backuplock);

        void ReleaseLock(IBackupLock backuplock);
    }
}
