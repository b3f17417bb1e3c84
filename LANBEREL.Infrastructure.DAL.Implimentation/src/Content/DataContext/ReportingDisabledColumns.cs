namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of a column hidden in the reporting control window.
    /// </summary>
    [Table(Name = "dbo.ReportingDisabledColumns")]
    public class ReportingDisabledColumns
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public int Column { get; set; }
    }
}
