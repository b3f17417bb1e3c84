/*
 * Maps a dbo.CompanyUser row that links a user to a company for LINQ to SQL; the Company side
 * keeps the company's user set in step, while the User side only sets the key.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Link of a user to a company he may see; IsReadOnly takes the right to write away.
    /// </summary>
    [Table(Name = "dbo.CompanyUser")]
    public class CompanyUser
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public long CompanyID { get; set; }

        [Column]
        public long UserID { get; set; }

        [Column]
        public bool IsReadOnly { get; set; }

        private EntityRef<Company> _Company;

        /// <summary>
        /// Setting the company also adds the row to the company's CompanyUsers and sets CompanyID.
        /// </summary>
        [Association(Name = "Company_CompanyUser", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
        public Company Company
        {
            get { return _Company.Entity; }
            set
            {
                Company previousValue = _Company.Entity;
                // Skips a repeat of the same loaded company but always runs on the first
                // assignment.
                if (previousValue != value || !_Company.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        // Cleared before Remove, so a callback from the company's set into this
                        // setter finds no previous company.
                        _Company.Entity = null;
                        previousValue.CompanyUsers.Remove(this);
                    }
                    _Company.Entity = value;
                    if (value != null)
                    {
                        value.CompanyUsers.Add(this);
                        CompanyID = value.ID;
                    }
                    else
                    {
                        // Detaching from a company leaves CompanyID at 0.
                        CompanyID = default(long);
                    }
                }
            }
        }

        private EntityRef<User> _User;

        [Association(Name = "User_CompanyUser", Storage = "_User", ThisKey = "UserID", OtherKey = "ID", IsForeignKey = true)]
        public User User
        {
            get { return _User.Entity; }
            set
            {
                // Unlike Company, this setter has no change check and touches no collection on
                // User; it only stores the reference and copies its ID, or 0 for null.
                _User.Entity = value;
                UserID = value != null ? value.ID : default(long);
            }
        }
    }
}
