/*
 * Declares a backup lock entity whose Key is validated as non-null.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface IBackupLock
    {
        [NotNullValidator]
        string Key { get; set; }
    }
}
