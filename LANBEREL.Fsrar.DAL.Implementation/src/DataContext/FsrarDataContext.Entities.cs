/*
 * LINQ to SQL mappings of the company tables and the alcohol-register connection tables, with
 * warning 1591 on missing XML comments silenced. Parent rows keep EntitySet collections whose add
 * and remove callbacks set the child's back-reference. Child rows keep an EntityRef whose setter
 * detaches from the old parent, attaches to the new one and copies the parent ID into the foreign
 * key column. Together the two sides stay consistent whichever one the caller changes. Keys marked
 * IsDbGenerated are filled by the database on insert.
 */
#pragma warning disable 1591

namespace LANBEREL.Fsrar.DAL.Implementation.DataContext
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Row of dbo.Company, the organisation that owns the connections.
	/// </summary>
	[Table(Name = "dbo.Company")]
	internal class Company
	{
		/// <summary>
		/// Created in the constructor with callbacks that run on each add and remove.
		/// </summary>
		private EntitySet<Connection> _Connections;
		private EntitySet<CompanyUser> _CompanyUsers;

		public Company()
		{
			// Adding a connection here sets its Company to this row and removing one sets it to
			// null, so both ends agree whichever collection or reference the caller changes.
			_Connections = new EntitySet<Connection>(c => c.Company = this, c => c.Company = null);
			_CompanyUsers = new EntitySet<CompanyUser>(u => u.Company = this, u => u.Company = null);
		}

		/// <summary>
		/// AutoSync.OnInsert reads the identity value back into ID after an insert; until then a
		/// new row has ID 0.
		/// </summary>
		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "BigInt NOT NULL")]
		public long Flags { get; set; }

		/// <summary>
		/// Limited to 12 characters and mapped as non-null.
		/// </summary>
		[Column(DbType = "NVarChar(12) NOT NULL", CanBeNull = false)]
		public string Inn { get; set; }

		[Association(Name = "Company_Connection", Storage = "_Connections", ThisKey = "ID", OtherKey = "CompanyID")]
		public EntitySet<Connection> Connections
		{
			get { return _Connections; }
			// Assign replaces the set's contents with the given rows but keeps the same set
			// object, so the callbacks from the constructor stay attached.
			set { _Connections.Assign(value); }
		}

		[Association(Name = "Company_CompanyUser", Storage = "_CompanyUsers", ThisKey = "ID", OtherKey = "CompanyID")]
		public EntitySet<CompanyUser> CompanyUsers
		{
			get { return _CompanyUsers; }
			set { _CompanyUsers.Assign(value); }
		}
	}

	/// <summary>
	/// Row of Fsrar_Connection: the company's connection to the alcohol register, with its
	/// licences, activity areas and documents.
	/// </summary>
	[Table(Name = "Fsrar_Connection")]
	internal class Connection
	{
		private EntityRef<Company> _Company;
		private EntitySet<Document> _Documents;
		private EntitySet<License> _Licenses;
		private EntitySet<ActivityArea> _ActivityAreas;

		public Connection()
		{
			_Documents = new EntitySet<Document>(d => d.Connection = this, d => d.Connection = null);
			_Licenses = new EntitySet<License>(l => l.Connection = this, l => l.Connection = null);
			_ActivityAreas = new EntitySet<ActivityArea>(a => a.Connection = this, a => a.Connection = null);
		}

		[Column(DbType = "bigint", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "nvarchar(50)", CanBeNull = false)]
		public string Identifier { get; set; }

		/// <summary>
		/// Key of dbo.Company.ID, kept in step with Company by its setter.
		/// </summary>
		[Column(DbType = "bigint")]
		public long CompanyID { get; set; }

		[Association(Name = "Company_Connection", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
		public Company Company
		{
			get { return _Company.Entity; }
			set
			{
				// Proceeds when the company changes or none has been loaded or assigned yet, so a
				// first assignment is carried out even when it equals the current null.
				Company previousValue = _Company.Entity;
				if (previousValue != value || !_Company.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						// The reference is cleared before Remove, so the remove callback, which
						// sets Company to null, finds the value already null and does nothing
						// more.
						_Company.Entity = null;
						previousValue.Connections.Remove(this);
					}
					_Company.Entity = value;
					if (value != null)
					{
						value.Connections.Add(this);
						// Copies the key now; for a company not yet inserted this is still 0.
						CompanyID = value.ID;
					}
					else
					{
						// A detached connection gets key 0.
						CompanyID = default(long);
					}
				}
			}
		}

		[Association(Name = "Connection_Document", Storage = "_Documents", ThisKey = "ID", OtherKey = "ConnectionID")]
		public EntitySet<Document> Documents
		{
			get { return _Documents; }
			set { _Documents.Assign(value); }
		}

		[Association(Name = "Connection_License", Storage = "_Licenses", ThisKey = "ID", OtherKey = "ConnectionID")]
		public EntitySet<License> Licenses
		{
			get { return _Licenses; }
			set { _Licenses.Assign(value); }
		}

		[Association(Name = "Connection_ActivityArea", Storage = "_ActivityAreas", ThisKey = "ID", OtherKey = "ConnectionID")]
		public EntitySet<ActivityArea> ActivityAreas
		{
			get { return _ActivityAreas; }
			set { _ActivityAreas.Assign(value); }
		}
	}

	/// <summary>
	/// Row of Fsrar_License: a licence of a connection.
	/// </summary>
	[Table(Name = "Fsrar_License")]
	internal class License
	{
		private EntityRef<Connection> _Connection;

		[Column(DbType = "bigint", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "nvarchar(50)", CanBeNull = false)]
		public string Identifier { get; set; }

		/// <summary>
		/// Key of the owning connection; 0 while the licence is detached.
		/// </summary>
		[Column(DbType = "bigint")]
		public long ConnectionID { get; set; }

		[Column(DbType = "nvarchar(50)", CanBeNull = false)]
		public string Series { get; set; }

		[Column(DbType = "nvarchar(50)", CanBeNull = false)]
		public string SerialNumber { get; set; }

		/// <summary>
		/// Issue and expiry dates are optional and map to nullable datetime columns.
		/// </summary>
		[Column(DbType = "datetime")]
		public DateTime? IssueDate { get; set; }

		[Column(DbType = "datetime")]
		public DateTime? ExpireDate { get; set; }

		[Column(DbType = "nvarchar(2)", CanBeNull = false)]
		public string TypeCode { get; set; }

		[Column(DbType = "nvarchar(200)")]
		public string IssuingDepartment { get; set; }

		/// <summary>
		/// Setting the connection also adds the row to the connection's Licenses.
		/// </summary>
		[Association(Name = "Connection_License", Storage = "_Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
		public Connection Connection
		{
			get { return _Connection.Entity; }
			set
			{
				// Because the association has DeleteOnNull, a licence whose Connection becomes
				// null, including through removal from a connection's Licenses, is deleted on
				// submit rather than kept.
				Connection previousValue = _Connection.Entity;
				if (previousValue != value || !_Connection.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						_Connection.Entity = null;
						previousValue.Licenses.Remove(this);
					}
					_Connection.Entity = value;
					if (value != null)
					{
						value.Licenses.Add(this);
						ConnectionID = value.ID;
					}
					else
					{
						ConnectionID = default(long);
					}
				}
			}
		}
	}

	/// <summary>
	/// Row of Fsrar_ActivityArea: a place of activity of a connection, with an optional address.
	/// </summary>
	[Table(Name = "Fsrar_ActivityArea")]
	internal class ActivityArea
	{
		private EntityRef<Connection> _Connection;
		private EntityRef<Address> _Address;

		[Column(DbType = "bigint", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "nvarchar(50)", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "bigint")]
		public long ConnectionID { get; set; }

		/// <summary>
		/// Nullable: an activity area may have no address.
		/// </summary>
		[Column(DbType = "bigint")]
		public long? AddressID { get; set; }

		[Column(DbType = "nvarchar(50)", CanBeNull = false)]
		public string Name { get; set; }

		[Column(DbType = "nvarchar(9)")]
		public string Kpp { get; set; }

		/// <summary>
		/// DeleteOnNull: an area detached from its connection is deleted on submit; the Address
		/// association below has no such flag, so clearing an address only nulls AddressID.
		/// </summary>
		[Association(Name = "Connection_ActivityArea", Storage = "_Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
		public Connection Connection
		{
			get { return _Connection.Entity; }
			set
			{
				Connection previousValue = _Connection.Entity;
				if (previousValue != value || !_Connection.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						_Connection.Entity = null;
						previousValue.ActivityAreas.Remove(this);
					}
					_Connection.Entity = value;
					if (value != null)
					{
						value.ActivityAreas.Add(this);
						ConnectionID = value.ID;
					}
					else
					{
						ConnectionID = default(long);
					}
				}
			}
		}

		[Association(Name = "Address_ActivityArea", Storage = "_Address", ThisKey = "AddressID", OtherKey = "ID", IsForeignKey = true)]
		public Address Address
		{
			get { return _Address.Entity; }
			set
			{
				// Same two-sided update as Connection, against the address's ActivityAreas set.
				Address previousValue = _Address.Entity;
				if (previousValue != value || !_Address.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						_Address.Entity = null;
						previousValue.ActivityAreas.Remove(this);
					}
					_Address.Entity = value;
					if (value != null)
					{
						value.ActivityAreas.Add(this);
						AddressID = value.ID;
					}
					else
					{
						// The nullable key becomes null, not 0, when the address is cleared.
						AddressID = default(long?);
					}
				}
			}
		}
	}

	/// <summary>
	/// Row of dbo.CompanyUser: link of a user to a company.
	/// </summary>
	[Table(Name = "dbo.CompanyUser")]
	internal class CompanyUser
	{
		private EntityRef<Company> _Company;
		private EntitySet<CompanyUserDisabledDepartment> _CompanyUserDisabledDepartments;

		public CompanyUser()
		{
			// Removing a row from this set nulls its CompanyUser, which with DeleteOnNull on that
			// association deletes the row on submit.
			_CompanyUserDisabledDepartments = new EntitySet<CompanyUserDisabledDepartment>(d => d.CompanyUser = this, d => d.CompanyUser = null);
		}

		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "BigInt NOT NULL")]
		public long CompanyID { get; set; }

		[Association(Name = "Company_CompanyUser", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
		public Company Company
		{
			get { return _Company.Entity; }
			set
			{
				// Unlike License and ActivityArea, this association has no DeleteOnNull, so
				// clearing Company only resets CompanyID to 0.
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

		[Association(Name = "CompanyUser_CompanyUserDisabledDepartment", Storage = "_CompanyUserDisabledDepartments", ThisKey = "ID", OtherKey = "CompanyUserID")]
		public EntitySet<CompanyUserDisabledDepartment> CompanyUserDisabledDepartments
		{
			get { return _CompanyUserDisabledDepartments; }
			set { _CompanyUserDisabledDepartments.Assign(value); }
		}
	}

	/// <summary>
	/// Row of dbo.CompanyUserDisabledDepartments: a module closed to a user of a company.
	/// </summary>
	[Table(Name = "dbo.CompanyUserDisabledDepartments")]
	internal class CompanyUserDisabledDepartment
	{
		private EntityRef<CompanyUser> _CompanyUser;

		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "BigInt NOT NULL")]
		public long CompanyUserID { get; set; }

		/// <summary>
		/// Stored as TinyInt, so only values 0 to 255 fit.
		/// </summary>
		[Column(DbType = "TinyInt NOT NULL")]
		public byte ModuleType { get; set; }

		[Association(Name = "CompanyUser_CompanyUserDisabledDepartment", Storage = "_CompanyUser", ThisKey = "CompanyUserID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
		public CompanyUser CompanyUser
		{
			get { return _CompanyUser.Entity; }
			set
			{
				// Same guard and order as Connection.Company: clear the reference, then remove
				// from the old user's set, then attach and copy the key.
				CompanyUser previousValue = _CompanyUser.Entity;
				if (previousValue != value || !_CompanyUser.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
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
						CompanyUserID = default(long);
					}
				}
			}
		}
	}

	/// <summary>
	/// Row of dbo.User: a user account.
	/// </summary>
	[Table(Name = "dbo.User")]
	internal class User
	{
		/// <summary>
		/// Only the identity key is mapped; no association links this row to CompanyUser in these
		/// classes.
		/// </summary>
		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }
	}
}
#pragma warning restore 1591
