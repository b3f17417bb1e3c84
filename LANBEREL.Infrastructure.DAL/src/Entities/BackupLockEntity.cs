/*
 * Lock record holding a single string key for backups.
 */
namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class BackupLockEntity : IBackupLock
    {
        public string Key { get; set; }
    }
}
