namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of an update lock of one type, held until ExpireDate.
    /// </summary>
    [Table(Name = "dbo.UpdateLock")]
    public class UpdateLock
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public string LockKey { get; set; }

        [Column]
        public int LockType { get; set; }

        [Column]
        public DateTime ExpireDate { get; set; }
    }
}
