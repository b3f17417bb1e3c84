/*
 * Maps a dbo.CompanyCertificatesHistory row for LINQ to SQL, and its Company setter keeps
 * CompanyID and the company's history set in step with the reference.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of a company certificate history record; the documents archive may be kept in a file instead.
    /// </summary>
    [Table(Name = "dbo.CompanyCertificatesHistory")]
    public class CompanyCertificatesHistory
    {
        [Column(AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public long CompanyID { get; set; }

        [Column]
        public string Identifier { get; set; }

        [Column]
        public DateTime IssueDate { get; set; }

        [Column]
        public string NameFromCertificate { get; set; }

        /// <summary>
        /// UpdateCheck.Never leaves this possibly large VarBinary(MAX) column out of the
        /// concurrency check that LINQ to SQL adds to updates.
        /// </summary>
        [Column(DbType = "VarBinary(MAX)", UpdateCheck = UpdateCheck.Never)]
        public byte[] DocumentsZipContent { get; set; }

        private EntityRef<Company> _Company;

        /// <summary>
        /// Setting the company also adds the row to the company's CompanyCertificatesHistories and sets CompanyID.
        /// </summary>
        [Association(Name = "Company_CompanyCertificatesHistory", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
        public Company Company
        {
            get { return _Company.Entity; }
            set
            {
                Company previousValue = _Company.Entity;
                // Runs on a real change or on the first assignment, when nothing is loaded yet;
                // assigning the same loaded company again does nothing.
                if (previousValue != value || !_Company.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        // The reference is cleared before Remove, so if the removal calls back
                        // into this setter it finds no previous company and goes no further.
                        _Company.Entity = null;
                        previousValue.CompanyCertificatesHistories.Remove(this);
                    }
                    _Company.Entity = value;
                    if (value != null)
                    {
                        value.CompanyCertificatesHistories.Add(this);
                        // Copies the company's ID as it is at this moment, e.g. a company with ID
                        // 7 gives CompanyID 7.
                        CompanyID = value.ID;
                    }
                    else
                    {
                        // Detaching from every company leaves CompanyID at 0.
                        CompanyID = default(long);
                    }
                }
            }
        }
    }
}
