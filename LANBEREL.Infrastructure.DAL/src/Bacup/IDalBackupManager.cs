/*
 * Declares a restore check, a restore and a backup, each driven by a path or parameter string.
 */
namespace LANBEREL.Infrastructure.DAL.Bacup
{
    public interface IDalBackupManager
    {
        bool CanRestore(string path, bool restoreWithrename = false);
        void RestoreFrom(string parametr);
        void BackupTo(string path);
        bool NeedRestoreWithRenameBD { get; set; }
    }
}
