/*
 * Maps a dbo.ReceivedInn row for LINQ to SQL: one received INN with the person's name parts and
 * birth date.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of an INN received for a person.
    /// </summary>
    [Table(Name = "dbo.ReceivedInn")]
    public class ReceivedInn
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public string Inn { get; set; }

        [Column]
        public string SecondName { get; set; }

        /// <summary>
        /// Column names come from property names, so this property maps a column named FirsName.
        /// </summary>
        [Column]
        public string FirsName { get; set; }

        [Column]
        public string Patronymic { get; set; }

        [Column]
        public DateTime DateBirth { get; set; }
    }
}
