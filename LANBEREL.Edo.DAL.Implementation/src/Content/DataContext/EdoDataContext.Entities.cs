/*
 * Maps database tables to classes for LINQ to SQL: each class is one row and each [Column]
 * property one column, with IDENTITY keys read back after insert through AutoSync.OnInsert.
 * Relations stay consistent from both sides. A parent's EntitySet gets callbacks that set or clear
 * the child's reference when items are added or removed. A child's reference setter leaves the old
 * parent's set, joins the new one and copies the parent's ID into its foreign-key column. That
 * copy happens at assignment, so a parent not yet inserted passes its unset ID, 0.
 */
namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of dbo.Edo_Address: a contractor's address. A contractor points to it by AddressID
    /// (juridical address) and by RealAddressID (actual address).
    /// </summary>
    [Table(Name = "dbo.Edo_Address")]
    public class Edo_Address
    {
        /// <summary>
        /// Holds the children whose AddressID points to this row; its callbacks set or clear each
        /// child's Edo_Address.
        /// </summary>
        private EntitySet<Edo_ContractingParty> _Edo_ContractingParties;
        /// <summary>
        /// Holds the children whose RealAddressID points here; its callbacks touch Edo_Address1.
        /// Adding a contractor to the wrong one of the two sets changes the other address
        /// reference.
        /// </summary>
        private EntitySet<Edo_ContractingParty> _Edo_ContractingParties1;

        public Edo_Address()
        {
            // Each callback runs when an item is added to or removed from the set, keeping the
            // child's reference and foreign key in step with membership.
            _Edo_ContractingParties = new EntitySet<Edo_ContractingParty>(p => p.Edo_Address = this, p => p.Edo_Address = null);
            _Edo_ContractingParties1 = new EntitySet<Edo_ContractingParty>(p => p.Edo_Address1 = this, p => p.Edo_Address1 = null);
        }

        /// <summary>
        /// Left at 0 on new rows. The database assigns the value on insert, and AutoSync.OnInsert
        /// copies it back into the object.
        /// </summary>
        [Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public int Type { get; set; }

        [Column]
        public string Index { get; set; }

        [Column]
        public string Region { get; set; }

        [Column]
        public string Area { get; set; }

        [Column]
        public string City { get; set; }

        [Column]
        public string InhabitedLocality { get; set; }

        [Column]
        public string Street { get; set; }

        [Column]
        public string Home { get; set; }

        [Column]
        public string Housing { get; set; }

        [Column]
        public string Apartment { get; set; }

        [Column]
        public string Country { get; set; }

        [Column]
        public string ForeignAddress { get; set; }

        [Association(Name = "Edo_Address_Edo_ContractingParty", Storage = "_Edo_ContractingParties", ThisKey = "ID", OtherKey = "AddressID")]
        public EntitySet<Edo_ContractingParty> Edo_ContractingParties
        {
            get { return _Edo_ContractingParties; }
            // Assign replaces the contents of the existing set rather than the instance. The
            // callbacks created in the constructor therefore stay attached and run for every item
            // cleared out or added in.
            set { _Edo_ContractingParties.Assign(value); }
        }

        [Association(Name = "Edo_Address_Edo_ContractingParty1", Storage = "_Edo_ContractingParties1", ThisKey = "ID", OtherKey = "RealAddressID")]
        public EntitySet<Edo_ContractingParty> Edo_ContractingParties1
        {
            get { return _Edo_ContractingParties1; }
            set { _Edo_ContractingParties1.Assign(value); }
        }
    }

    /// <summary>
    /// Row of dbo.Edo_Contractors_Group: a named group of contractors.
    /// </summary>
    [Table(Name = "dbo.Edo_Contractors_Group")]
    public class Edo_Contractors_Group
    {
        private EntitySet<Edo_ContractingParty> _Edo_ContractingParties;

        public Edo_Contractors_Group()
        {
            _Edo_ContractingParties = new EntitySet<Edo_ContractingParty>(p => p.Edo_Contractors_Group = this, p => p.Edo_Contractors_Group = null);
        }

        [Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        /// <summary>
        /// Mapped as a non-nullable column. Identifier is separate from ID, and ID is the key the
        /// association joins on.
        /// </summary>
        [Column(CanBeNull = false)]
        public string Identifier { get; set; }

        [Column]
        public string GroupName { get; set; }

        /// <summary>
        /// Children are matched on their GroupID; adding one sets its Edo_Contractors_Group through
        /// the constructor callback.
        /// </summary>
        [Association(Name = "Edo_Contractors_Group_Edo_ContractingParty", Storage = "_Edo_ContractingParties", ThisKey = "ID", OtherKey = "GroupID")]
        public EntitySet<Edo_ContractingParty> Edo_ContractingParties
        {
            get { return _Edo_ContractingParties; }
            set { _Edo_ContractingParties.Assign(value); }
        }
    }

    /// <summary>
    /// Row of dbo.Edo_Contractors_License: a licence of a contractor.
    /// </summary>
    [Table(Name = "dbo.Edo_Contractors_License")]
    public class Edo_Contractors_License
    {
        private EntityRef<Edo_ContractingParty> _Edo_ContractingParty;

        [Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column(CanBeNull = false)]
        public string Identifier { get; set; }

        /// <summary>
        /// Plain long, so a licence with no contractor holds 0, not null; the setter below writes 0
        /// when the contractor is cleared.
        /// </summary>
        [Column]
        public long ContractorID { get; set; }

        [Column]
        public string SerialNumber { get; set; }

        [Column]
        public DateTime? IssueDate { get; set; }

        [Column]
        public DateTime? ExpireDate { get; set; }

        [Column]
        public string IssuingDepartment { get; set; }

        /// <summary>
        /// Setting the contractor also adds the row to its Edo_Contractors_Licenses and sets ContractorID.
        /// </summary>
        [Association(Name = "Edo_ContractingParty_Edo_Contractors_License", Storage = "_Edo_ContractingParty", ThisKey = "ContractorID", OtherKey = "ID", IsForeignKey = true)]
        public Edo_ContractingParty Edo_ContractingParty
        {
            get { return _Edo_ContractingParty.Entity; }
            set
            {
                // Reading Entity first loads a deferred reference, so previousValue is the
                // contractor actually stored.
                Edo_ContractingParty previousValue = _Edo_ContractingParty.Entity;
                // The body runs when the contractor changes, or when nothing has yet been loaded
                // or assigned. This means assigning null to a fresh row still writes ContractorID
                // = 0, while assigning the same contractor again does nothing.
                if (previousValue != value || !_Edo_ContractingParty.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        // The reference is cleared before Remove so that any callback re-entering
                        // this setter finds null already stored and stops instead of undoing the
                        // change.
                        _Edo_ContractingParty.Entity = null;
                        previousValue.Edo_Contractors_Licenses.Remove(this);
                    }
                    _Edo_ContractingParty.Entity = value;
                    if (value != null)
                    {
                        value.Edo_Contractors_Licenses.Add(this);
                        // Copies the contractor's ID at this moment; for a contractor not yet
                        // inserted that value is 0.
                        ContractorID = value.ID;
                    }
                    else
                    {
                        ContractorID = default(long);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Row of dbo.Edo_Contractors_PhoneNumber: a phone number of a contractor or of one of its
    /// representatives.
    /// </summary>
    [Table(Name = "dbo.Edo_Contractors_PhoneNumber")]
    public class Edo_Contractors_PhoneNumber
    {
        private EntityRef<Edo_ContractingParty> _Edo_ContractingParty;
        private EntityRef<Edo_Contractors_Representative> _Edo_Contractors_Representative;

        [Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column(CanBeNull = false)]
        public string Identifier { get; set; }

        /// <summary>
        /// Both keys are nullable: a number can belong to a contractor, a representative, or both.
        /// Clearing either association sets its key to null rather than 0.
        /// </summary>
        [Column]
        public long? ContractorID { get; set; }

        [Column]
        public long? RepresentativeID { get; set; }

        [Column]
        public string PhoneNumber { get; set; }

        [Column]
        public string Note { get; set; }

        [Association(Name = "Edo_ContractingParty_Edo_Contractors_PhoneNumber", Storage = "_Edo_ContractingParty", ThisKey = "ContractorID", OtherKey = "ID", IsForeignKey = true)]
        public Edo_ContractingParty Edo_ContractingParty
        {
            get { return _Edo_ContractingParty.Entity; }
            set
            {
                Edo_ContractingParty previousValue = _Edo_ContractingParty.Entity;
                if (previousValue != value || !_Edo_ContractingParty.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        _Edo_ContractingParty.Entity = null;
                        previousValue.Edo_Contractors_PhoneNumbers.Remove(this);
                    }
                    _Edo_ContractingParty.Entity = value;
                    if (value != null)
                    {
                        value.Edo_Contractors_PhoneNumbers.Add(this);
                        ContractorID = value.ID;
                    }
                    else
                    {
                        ContractorID = default(long?);
                    }
                }
            }
        }

        [Association(Name = "Edo_Contractors_Representative_Edo_Contractors_PhoneNumber", Storage = "_Edo_Contractors_Representative", ThisKey = "RepresentativeID", OtherKey = "ID", IsForeignKey = true)]
        public Edo_Contractors_Representative Edo_Contractors_Representative
        {
            get { return _Edo_Contractors_Representative.Entity; }
            set
            {
                Edo_Contractors_Representative previousValue = _Edo_Contractors_Representative.Entity;
                // Trace of moving a number from representative A to B. previousValue is A; the
                // reference is set to null and A's set removes the number, whose remove callback
                // assigns null here and returns because null is already stored. Then the reference
                // becomes B and B's set adds the number; its add callback assigns B here and
                // returns because previousValue is already B. Finally RepresentativeID takes B's
                // ID.
                if (previousValue != value || !_Edo_Contractors_Representative.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        _Edo_Contractors_Representative.Entity = null;
                        previousValue.Edo_Contractors_PhoneNumbers.Remove(this);
                    }
                    _Edo_Contractors_Representative.Entity = value;
                    if (value != null)
                    {
                        value.Edo_Contractors_PhoneNumbers.Add(this);
                        RepresentativeID = value.ID;
                    }
                    else
                    {
                        RepresentativeID = default(long?);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Row of dbo.Edo_Contractors_Representative: a contact person of a contractor.
    /// </summary>
    [Table(Name = "dbo.Edo_Contractors_Representative")]
    public class Edo_Contractors_Representative
    {
        private EntityRef<Edo_ContractingParty> _Edo_ContractingParty;
        private EntitySet<Edo_Contractors_PhoneNumber> _Edo_Contractors_PhoneNumbers;

        public Edo_Contractors_Representative()
        {
            // Both callbacks go through the phone number's Edo_Contractors_Representative setter,
            // which also writes RepresentativeID, so adding a number to this set ties its key to
            // this representative.
            _Edo_Contractors_PhoneNumbers = new EntitySet<Edo_Contractors_PhoneNumber>(p => p.Edo_Contractors_Representative = this, p => p.Edo_Contractors_Representative = null);
        }

        [Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column(CanBeNull = false)]
        public string Identifier { get; set; }

        /// <summary>
        /// Non-nullable key: clearing the contractor association writes 0 here, never null.
        /// </summary>
        [Column]
        public long ContractorID { get; set; }

        [Column]
        public string FirstName { get; set; }

        [Column]
        public string LastName { get; set; }

        [Column]
        public string Patronymic { get; set; }

        [Column]
        public string Post { get; set; }

        [Column]
        public string Email { get; set; }

        [Column]
        public string Note { get; set; }

        [Association(Name = "Edo_ContractingParty_Edo_Contractors_Representative", Storage = "_Edo_ContractingParty", ThisKey = "ContractorID", OtherKey = "ID", IsForeignKey = true)]
        public Edo_ContractingParty Edo_ContractingParty
        {
            get { return _Edo_ContractingParty.Entity; }
            set
            {
                Edo_ContractingParty previousValue = _Edo_ContractingParty.Entity;
                if (previousValue != value || !_Edo_ContractingParty.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        _Edo_ContractingParty.Entity = null;
                        previousValue.Edo_Contractors_Representatives.Remove(this);
                    }
                    _Edo_ContractingParty.Entity = value;
                    if (value != null)
                    {
                        value.Edo_Contractors_Representatives.Add(this);
                        ContractorID = value.ID;
                    }
                    else
                    {
                        ContractorID = default(long);
                    }
                }
            }
        }

        /// <summary>
        /// The association name matches the one on the phone number side, which is how LINQ to SQL
        /// pairs this set with that reference. RepresentativeID is the column the phone number's
        /// setter writes.
        /// </summary>
        [Association(Name = "Edo_Contractors_Representative_Edo_Contractors_PhoneNumber", Storage = "_Edo_Contractors_PhoneNumbers", ThisKey = "ID", OtherKey = "RepresentativeID")]
        public EntitySet<Edo_Contractors_PhoneNumber> Edo_Contractors_PhoneNumbers
        {
            get { return _Edo_Contractors_PhoneNumbers; }
            set { _Edo_Contractors_PhoneNumbers.Assign(value); }
        }
    }

    /// <summary>
    /// Row of dbo.CompanyUser: link of a user to a company.
    /// </summary>
    [Table(Name = "dbo.CompanyUser")]
    public class CompanyUser
    {
        /// <summary>
        /// EntityRef is a struct left at its default, which counts as neither loaded nor assigned
        /// until the setter runs or LINQ to SQL fills it.
        /// </summary>
        private EntityRef<Company> _Company;

        [Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column]
        public long CompanyID { get; set; }

        [Association(Name = "Company_CompanyUser", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
        public Company Company
        {
            get { return _Company.Entity; }
            set
            {
                Company previousValue = _Company.Entity;
                if (previousValue != value || !_Company.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        _Company.Entity = null;
                        previousValue.CompanyUsers.Remove(this);
                    }
                    _Company.Entity = value;
                    if (value != null)
                    {
                        // As in the other setters, the row joins the company's CompanyUsers before
                        // CompanyID is written, and CompanyID takes the company's ID as it is at
                        // this moment.
                        value.CompanyUsers.Add(this);
                        CompanyID = value.ID;
                    }
                    else
                    {
                        CompanyID = default(long);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Row of dbo.User: a user account.
    /// </summary>
    [Table(Name = "dbo.User")]
    public class User
    {
        /// <summary>
        /// Only the key is mapped, so no other column of dbo.User is read or written through this
        /// class.
        /// </summary>
        [Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }
    }
}
