/*
 * Maps a dbo.UserActionsHistory row for LINQ to SQL: one logged action, with its type code,
 * content and date.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of the user actions log.
    /// </summary>
    [Table(Name = "dbo.UserActionsHistory")]
    public class UserActionsHistory
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        /// <summary>
        /// The user is referenced by login string, not by key.
        /// </summary>
        [Column]
        public string UserLogin { get; set; }

        [Column]
        public byte ActionType { get; set; }

        [Column]
        public string ActionContent { get; set; }

        [Column]
        public DateTime Date { get; set; }
    }
}
