/*
 * Maps a dbo.CompaniesGroup row for LINQ to SQL, with the companies whose GroupID equals its ID
 * kept as a two-sided set.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of a group of companies.
    /// </summary>
    [Table(Name = "dbo.CompaniesGroup")]
    public class CompaniesGroup
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public string Identifier { get; set; }

        [Column]
        public string GroupName { get; set; }

        private readonly EntitySet<Company> _Companies;

        public CompaniesGroup()
        {
            // Adding a company to the set points its CompaniesGroup at this group, and removing it
            // sets that back to null.
            _Companies = new EntitySet<Company>(c => c.CompaniesGroup = this, c => c.CompaniesGroup = null);
        }

        [Association(Name = "CompaniesGroup_Company", Storage = "_Companies", ThisKey = "ID", OtherKey = "GroupID")]
        public EntitySet<Company> Companies
        {
            get { return _Companies; }
            // Assign replaces the set's contents and fires those callbacks for each company,
            // instead of swapping the field.
            set { _Companies.Assign(value); }
        }
    }
}
