namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of an action put off until the program can do it.
    /// </summary>
    [Table(Name = "dbo.PendingAction")]
    public class PendingAction
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public string Identifier { get; set; }

        [Column]
        public int Type { get; set; }

        [Column]
        public string Params { get; set; }
    }
}
