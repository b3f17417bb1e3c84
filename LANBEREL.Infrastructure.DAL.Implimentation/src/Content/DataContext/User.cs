/*
 * Maps a dbo.User row for LINQ to SQL; company access links point here only from CompanyUser, and
 * this side has no collection of them.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of a user account.
    /// </summary>
    [Table(Name = "dbo.User")]
    public class User
    {
        /// <summary>
        /// Key generated by the database and read back after insert by AutoSync.
        /// </summary>
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public string Identifier { get; set; }

        [Column]
        public string Login { get; set; }

        [Column]
        public string DisplayName { get; set; }

        [Column]
        public string SecurityIdentifier { get; set; }

        [Column]
        public string Email { get; set; }

        [Column]
        public string MobilePhone { get; set; }

        [Column]
        public string OfficePhone { get; set; }

        /// <summary>
        /// Non-nullable bool, so a NULL in this column fails materialization.
        /// </summary>
        [Column]
        public bool IsAdmin { get; set; }
    }
}
