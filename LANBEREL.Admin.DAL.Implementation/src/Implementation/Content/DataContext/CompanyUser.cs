/*
 * LINQ to SQL mappings for the company–user link table and its disabled-department rows. Each
 * reference setter keeps both ends of a relation in step: it detaches the row from the old
 * parent's collection, attaches it to the new one and copies the parent's ID into the foreign-key
 * column. The EntitySet in CompanyUser calls back into CompanyUserDisabledDepartment.CompanyUser
 * on every add and remove, so changing either the collection or the reference updates both.
 * Because of DeleteOnNull, a department row detached from its CompanyUser is deleted on submit
 * rather than left without an owner. GetAllConnectionsResult maps no columns.
 */
namespace LANBEREL.Admin.DAL.Implementation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Link of a user to a company; IsReadOnly takes the right to write away, and the disabled
    /// departments close single modules of the company to the user.
    /// </summary>
    [Table(Name = "dbo.CompanyUser")]
    public class CompanyUser
    {
        /// <summary>
        /// Storage behind Company; LINQ to SQL fills it on load or on first access, and
        /// HasLoadedOrAssignedValue tells the setter whether anything has been loaded or assigned
        /// yet.
        /// </summary>
        private EntityRef<Company> _Company;

        private EntityRef<User> _User;

        private EntitySet<CompanyUserDisabledDepartment> _CompanyUserDisabledDepartments;

        public CompanyUser()
        {
            // The callbacks run on every Add and Remove of the set: an added row gets CompanyUser
            // = this, and a removed row gets CompanyUser = null, which marks it for deletion
            // through DeleteOnNull.
            _CompanyUserDisabledDepartments = new EntitySet<CompanyUserDisabledDepartment>(d => d.CompanyUser = this, d => d.CompanyUser = null);
        }

        /// <summary>
        /// Database identity; AutoSync.OnInsert reads the generated value back after insert, so it
        /// is 0 on a new row until the changes are submitted.
        /// </summary>
        [Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long CompanyID { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long UserID { get; set; }

        [Column(DbType = "bit NOT NULL")]
        public bool IsReadOnly { get; set; }

        [Association(Name = "Company_CompanyUser", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
        public Company Company
        {
            get { return _Company.Entity; }
            set
            {
                Company previousValue = _Company.Entity;
                // The setter acts on a real change, or when nothing has been loaded or assigned
                // yet, so even the first assignment of the current value is recorded.
                if (previousValue != value || !_Company.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        // The reference is cleared before Remove, so if the removal calls back
                        // into this setter with null, the guard finds no change and the recursion
                        // stops.
                        _Company.Entity = null;
                        previousValue.CompanyUsers.Remove(this);
                    }
                    _Company.Entity = value;
                    if (value != null)
                    {
                        value.CompanyUsers.Add(this);
                        // CompanyID takes the ID that the company has at the moment of assignment;
                        // for a company not yet inserted, that ID is still 0.
                        CompanyID = value.ID;
                    }
                    else
                    {
                        // With no company, the key falls back to 0 so the key and the reference
                        // never disagree.
                        CompanyID = default(long);
                    }
                }
            }
        }

        [Association(Name = "User_CompanyUser", Storage = "_User", ThisKey = "UserID", OtherKey = "ID", IsForeignKey = true)]
        public User User
        {
            get { return _User.Entity; }
            set
            {
                User previousValue = _User.Entity;
                // Same steps as Company, but on the user side: the row moves between the old and
                // the new user's CompanyUsers and UserID follows.
                if (previousValue != value || !_User.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        _User.Entity = null;
                        previousValue.CompanyUsers.Remove(this);
                    }
                    _User.Entity = value;
                    if (value != null)
                    {
                        value.CompanyUsers.Add(this);
                        UserID = value.ID;
                    }
                    else
                    {
                        UserID = default(long);
                    }
                }
            }
        }

        [Association(Name = "CompanyUser_CompanyUserDisabledDepartment", Storage = "_CompanyUserDisabledDepartments", ThisKey = "ID", OtherKey = "CompanyUserID")]
        public EntitySet<CompanyUserDisabledDepartment> CompanyUserDisabledDepartments
        {
            get { return _CompanyUserDisabledDepartments; }
            // Assign replaces the contents of the existing set rather than the instance, so the
            // add and remove callbacks stay attached and every row that leaves or joins gets its
            // back reference updated.
            set { _CompanyUserDisabledDepartments.Assign(value); }
        }
    }

    /// <summary>
    /// Department (module) closed to the user in the company; a missing row means the department
    /// is open.
    /// </summary>
    [Table(Name = "dbo.CompanyUserDisabledDepartments")]
    public class CompanyUserDisabledDepartment
    {
        private EntityRef<CompanyUser> _CompanyUser;

        [Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long CompanyUserID { get; set; }

        /// <summary>
        /// Module code stored as TinyInt, so only 0–255 can exist; a department with no row here is
        /// open to the user.
        /// </summary>
        [Column(DbType = "TinyInt NOT NULL")]
        public byte ModuleType { get; set; }

        /// <summary>
        /// With DeleteOnNull, setting this reference to null deletes the row on submit instead of
        /// saving it without an owner.
        /// </summary>
        [Association(Name = "CompanyUser_CompanyUserDisabledDepartment", Storage = "_CompanyUser", ThisKey = "CompanyUserID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public CompanyUser CompanyUser
        {
            get { return _CompanyUser.Entity; }
            set
            {
                CompanyUser previousValue = _CompanyUser.Entity;
                // Same guard as in CompanyUser.Company: it acts only on a change or on the first
                // assignment.
                if (previousValue != value || !_CompanyUser.HasLoadedOrAssignedValue)
                {
                    if (previousValue != null)
                    {
                        // The reference is cleared before the collection Remove, so the
                        // EntitySet's remove callback, which sets CompanyUser to null, finds
                        // nothing to change and does not loop.
                        _CompanyUser.Entity = null;
                        previousValue.CompanyUserDisabledDepartments.Remove(this);
                    }
                    _CompanyUser.Entity = value;
                    if (value != null)
                    {
                        value.CompanyUserDisabledDepartments.Add(this);
                        CompanyUserID = value.ID;
                    }
                    else
                    {
                        // A detached row gets key 0; together with DeleteOnNull, this row is
                        // removed on submit.
                        CompanyUserID = default(long);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Row of the dbo.GetAllConnections function; no caller reads its columns.
    /// </summary>
    public class GetAllConnectionsResult
    {
    }
}
