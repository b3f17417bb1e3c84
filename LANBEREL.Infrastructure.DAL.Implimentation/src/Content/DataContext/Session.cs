/*
 * Maps a dbo.Session row for LINQ to SQL, holding the session's time span, module, type, company
 * and user.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of a user work session in a module for a company.
    /// </summary>
    [Table(Name = "dbo.Session")]
    public class Session
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public string Identifier { get; set; }

        [Column]
        public DateTime StartDate { get; set; }

        [Column]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// The company is kept as a string, not as a foreign key, so no association to a company
        /// row exists.
        /// </summary>
        [Column]
        public string CompanyId { get; set; }

        [Column]
        public string LogMessage { get; set; }

        /// <summary>
        /// Byte-typed, so these codes fit a tinyint column's 0 to 255 range.
        /// </summary>
        [Column]
        public byte ModuleType { get; set; }

        [Column]
        public byte SessionType { get; set; }

        [Column]
        public string UserLogin { get; set; }
    }
}
