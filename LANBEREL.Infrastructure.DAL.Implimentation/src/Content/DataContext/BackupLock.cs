namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of a backup or restore lock, held until ExpireDate.
    /// </summary>
    [Table(Name = "dbo.BackupLock")]
    public class BackupLock
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public string LockKey { get; set; }

        [Column]
        public DateTime ExpireDate { get; set; }
    }
}
