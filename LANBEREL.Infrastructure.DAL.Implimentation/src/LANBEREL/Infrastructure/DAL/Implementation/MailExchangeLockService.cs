/*
 * Takes, releases and extends a lock per module and lock-key string. Each call opens and disposes
 * its own InfrastructureDataContext, so none of them joins a caller's unit of work. Grasping and
 * releasing go through data-context methods, while extending edits the MailExchangeLocks row
 * directly.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Implementation
{
    public sealed class MailExchangeLockService: IMailExchangeLockRepository
    {
        public bool GraspLock(ModuleType moduleGuid, IMailExchangeLockKey lockKey, int secoundsToExpire)
        {
            using (var context = new InfrastructureDataContext())
            {
                // Starts at 0, so a call that leaves it null or zero reports failure; only a
                // nonzero value means the lock was taken.
                long? result = 0;

                context.MailExchangeLock_GraspLock((byte)moduleGuid, lockKey.StringRepresentation, secoundsToExpire, ref result);
                return result.HasValue && result.Value != 0;
            }
        }

        public void ReleaseLock(ModuleType moduleGuid, IMailExchangeLockKey lockKey)
        {
            using (var context = new InfrastructureDataContext())
            {
                context.MailExchangeLock_ReleaseLock((byte)moduleGuid, lockKey.StringRepresentation);
            }
        }

        public void ProlongLock(ModuleType moduleGuid, IMailExchangeLockKey lockKey, int secoundsToExpire)
        {
            using (var context = new InfrastructureDataContext())
            {
                var mailItem = context.MailExchangeLocks.FirstOrDefault(ml => ml.ConnectionID == lockKey.StringRepresentation && ml.ModuleGuid == (byte)moduleGuid);

                // No matching row means there is no lock to extend, and nothing is written.
                if (mailItem != null)
                {
                    mailItem.ExpireDate = DateTime.Now.AddSeconds(secoundsToExpire);

                    context.SubmitChanges();
                }
            }
        }
    }
}
