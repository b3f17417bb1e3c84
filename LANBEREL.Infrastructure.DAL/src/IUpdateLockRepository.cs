/*
 * Declares taking an update lock of a given type with an expiry in seconds, returning the lock
 * through out, and releasing it.
 */
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL
{
    public interface IUpdateLockRepository
    {
        bool GraspLock(int secoundsToExpire, UpdateLockType type, out IUpdateLock updatelock);

        void ReleaseLock(IUpdateLock updatelock);
    }
}
