namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of an application setting: name, scope bits, type name and value text.
    /// </summary>
    [Table(Name = "dbo.Setting")]
    public class Setting
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public string Identifier { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public byte Scope { get; set; }

        [Column]
        public string Type { get; set; }

        [Column]
        public string Value { get; set; }
    }
}
