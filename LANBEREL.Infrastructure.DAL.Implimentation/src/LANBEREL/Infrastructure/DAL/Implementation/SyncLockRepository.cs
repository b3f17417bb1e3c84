/*
 * Keeps one row per module and sync identifier as an expiring lock. GraspLock creates the row or
 * takes over an expired one and returns true, and returns false while an unexpired row exists;
 * ReleaseLock deletes the row. Both run under a monitor on this instance's _locker, so calls
 * through the same instance are serialized. Each call opens and disposes its own
 * InfrastructureDataContext.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Implementation
{
    public class SyncLockRepository : ISyncLockRepository
    {
        private readonly object _locker;

        public SyncLockRepository()
        {
            _locker = new object();
        }

        public bool GraspLock(ModuleType module, string syncAccountIdentifier, int minutesToExpire)
        {
            lock (_locker)
            {
                using (var context = new InfrastructureDataContext())
                {
                    var moduleId = (byte)module;

                    SyncLock sLock = context.SyncLocks.FirstOrDefault(l => l.ModuleId == moduleId && l.SyncIdentifier == syncAccountIdentifier);

                    // With no row yet, the caller becomes the holder at once, and the insert is
                    // submitted before true is returned.
                    if (sLock == null)
                    {
                        sLock = new SyncLock
                            {
                                ModuleId = moduleId,
                                SyncIdentifier = syncAccountIdentifier,
                                ExpireDate = DateTime.Now.AddMinutes(minutesToExpire)
                            };

                        context.SyncLocks.InsertOnSubmit(sLock);

                        context.SubmitChanges();

                        return true;
                    }

                    // An expiry at or before now counts as released. For example, with 5 minutes
                    // granted at t, a grasp at t+3 min returns false, and one at t+5 min re-arms
                    // the row until t+10 min.
                    if (sLock.ExpireDate <= DateTime.Now)
                    {
                        sLock.ExpireDate = DateTime.Now.AddMinutes(minutesToExpire);

                        context.SubmitChanges();

                        return true;
                    }

                    return false;
                }
            }       
        }

        public void ReleaseLock(ModuleType module, string syncAccountIdentifier)
        {
            lock (_locker)
            {
                using (var context = new InfrastructureDataContext())
                {
                    var moduleId = (byte)module;

                    SyncLock sLock = context.SyncLocks.FirstOrDefault(l => l.ModuleId == moduleId && l.SyncIdentifier == syncAccountIdentifier);

                    if (sLock != null)
                    {
                        context.SyncLocks.DeleteOnSubmit(sLock);
                        context.SubmitChanges();
                    }
                }
            }
        }
    }
}
