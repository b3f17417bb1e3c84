namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of a synchronisation lock of one module and sync account until ExpireDate.
    /// </summary>
    [Table(Name = "dbo.SyncLock")]
    public class SyncLock
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public byte ModuleId { get; set; }

        [Column]
        public string SyncIdentifier { get; set; }

        [Column]
        public DateTime ExpireDate { get; set; }
    }
}
