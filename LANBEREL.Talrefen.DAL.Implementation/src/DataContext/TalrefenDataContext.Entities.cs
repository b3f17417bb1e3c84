/*
 * LINQ to SQL mappings for the reports-module tables and for company users with their disabled
 * modules. A document belongs to a connection and may have one report-details row and many
 * attachments; documents and attachments can each point to a Store row. Each two-way association
 * setter keeps both ends in step: it detaches the entity from its old parent, attaches it to the
 * new one and copies the key, and its guard stops the inverse call from looping back. Setting the
 * parent of an attachment or a disabled-module row to null deletes that row, through DeleteOnNull.
 */
#pragma warning disable 1591

namespace LANBEREL.Talrefen.DAL.Implementation.DataContext
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Row of Talrefen_Document: a report of a connection, with its report details and attachments.
	/// </summary>
	[Table(Name = "Talrefen_Document")]
	internal class Document
	{
		private EntityRef<Connection> _Connection;
		private EntityRef<Store> _Store;
		private EntityRef<ReportInfo> _ReportInfo;
		private EntitySet<Attachment> _Attachments;

		public Document()
		{
			// The set's callbacks set or clear each attachment's Document, so adding to this
			// collection links both sides. Removing an attachment sets its Document to null, which
			// marks the attachment for deletion on submit through DeleteOnNull.
			_Attachments = new EntitySet<Attachment>(a => a.Document = this, a => a.Document = null);
		}

		[Column(DbType = "bigint", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "nvarchar(50)", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "bigint")]
		public long ConnectionID { get; set; }

		[Column(DbType = "bigint")]
		public long? StoreID { get; set; }

		[Column(DbType = "datetime")]
		public DateTime CreationDate { get; set; }

		[Column(DbType = "nvarchar(250)", CanBeNull = false)]
		public string FileName { get; set; }

		[Column(DbType = "bit")]
		public bool Viewed { get; set; }

		[Column(DbType = "int")]
		public int State { get; set; }

		[Column(DbType = "nvarchar(256)")]
		public string UserLogin { get; set; }

		[Association(Name = "Connection_Document", Storage = "_Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true)]
		public Connection Connection
		{
			get { return _Connection.Entity; }
			set
			{
				Connection previousValue = _Connection.Entity;
				// The second condition lets the first assignment through even when both values are
				// null, so a reference that was never loaded still counts as assigned.
				if (previousValue != value || !_Connection.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						// The reference is cleared before the document leaves the old connection's
						// list, so any callback that sets Connection to null finds the old value
						// already null, and the guard stops it.
						_Connection.Entity = null;
						previousValue.Documents.Remove(this);
					}
					_Connection.Entity = value;
					if (value != null)
					{
						value.Documents.Add(this);
						// The key is copied from the connection's current ID, which is still 0 for
						// a connection not yet inserted; on detach the key falls back to 0.
						ConnectionID = value.ID;
					}
					else
					{
						ConnectionID = default(long);
					}
				}
			}
		}

		[Association(Name = "Store_Document", Storage = "_Store", ThisKey = "StoreID", OtherKey = "ID", IsForeignKey = true)]
		public Store Store
		{
			get { return _Store.Entity; }
			set
			{
				// This is a one-way link with no guard and no inverse list. Assigning a Store sets
				// only the reference and StoreID: null gives a null StoreID, and a Store not yet
				// inserted gives 0.
				_Store.Entity = value;
				StoreID = value != null ? value.ID : default(long?);
			}
		}

		/// <summary>
		/// One report-details row per document; setting it also points the row back here.
		/// </summary>
		[Association(Name = "Document_ReportInfo", Storage = "_ReportInfo", ThisKey = "ID", OtherKey = "DocumentID", IsUnique = true, IsForeignKey = false)]
		public ReportInfo ReportInfo
		{
			get { return _ReportInfo.Entity; }
			set
			{
				// Trace of replacing report R1 with R2: R1 is cleared here first. Then R1.Document
				// = null detaches R1 and calls back ReportInfo = null, which the guard drops
				// because the stored value is already null. Next, R2.Document = this sets R2's
				// side and calls back ReportInfo = R2, which is dropped too because the stored
				// value already equals R2.
				ReportInfo previousValue = _ReportInfo.Entity;
				if (previousValue != value || !_ReportInfo.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						_ReportInfo.Entity = null;
						previousValue.Document = null;
					}
					_ReportInfo.Entity = value;
					if (value != null)
					{
						value.Document = this;
					}
				}
			}
		}

		[Association(Name = "Document_Attachment", Storage = "_Attachments", ThisKey = "ID", OtherKey = "DocumentID")]
		public EntitySet<Attachment> Attachments
		{
			get { return _Attachments; }
			set { _Attachments.Assign(value); }
		}
	}

	/// <summary>
	/// Row of Talrefen_Store: the content of a document or an attachment kept in the database.
	/// </summary>
	[Table(Name = "Talrefen_Store")]
	internal class Store
	{
		[Column(DbType = "bigint", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		/// <summary>
		/// UpdateCheck.Never leaves the binary content out of LINQ to SQL's optimistic concurrency
		/// check, so updates don't compare large values.
		/// </summary>
		[Column(DbType = "varbinary(MAX)", UpdateCheck = UpdateCheck.Never)]
		public Binary BinaryData { get; set; }
	}

	/// <summary>
	/// Row of Talrefen_ReportInfo: form, period and version of a document's report.
	/// </summary>
	[Table(Name = "Talrefen_ReportInfo")]
	internal class ReportInfo
	{
		private EntityRef<Document> _Document;

		[Column(DbType = "bigint", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "bigint")]
		public long DocumentID { get; set; }

		[Column(Name = "Name", DbType = "nvarchar(250) null")]
		public string FormName { get; set; }

		[Column(DbType = "int")]
		public int Year { get; set; }

		[Column(DbType = "tinyint")]
		public short Period { get; set; }

		[Column(DbType = "nvarchar(50)", CanBeNull = false)]
		public string FormCode { get; set; }

		[Column(DbType = "nvarchar(5)")]
		public string Version { get; set; }

		[Association(Name = "Document_ReportInfo", Storage = "_Document", ThisKey = "DocumentID", OtherKey = "ID", IsForeignKey = true)]
		public Document Document
		{
			get { return _Document.Entity; }
			set
			{
				Document previousValue = _Document.Entity;
				// This is the same two-sided guard as Document.ReportInfo: setting Document here
				// calls back into that setter, which ends at once because its stored value already
				// matches.
				if (previousValue != value || !_Document.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						_Document.Entity = null;
						previousValue.ReportInfo = null;
					}
					_Document.Entity = value;
					if (value != null)
					{
						value.ReportInfo = this;
						// The document's ID is copied at assignment time, and it is 0 until the
						// document is inserted.
						DocumentID = value.ID;
					}
					else
					{
						DocumentID = default(long);
					}
				}
			}
		}
	}

	/// <summary>
	/// Row of Talrefen_Attachment: a file attached to a document; its content is in a Store row or
	/// in a file.
	/// </summary>
	[Table(Name = "Talrefen_Attachment")]
	internal class Attachment
	{
		private EntityRef<Document> _Document;
		private EntityRef<Store> _Store;

		[Column(DbType = "bigint", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "nvarchar(50)", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "bigint")]
		public long DocumentID { get; set; }

		[Column(DbType = "bigint")]
		public long? StoreID { get; set; }

		[Column(DbType = "nvarchar(250)", CanBeNull = false)]
		public string FileName { get; set; }

		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete an attachment whose Document becomes null.
		/// Detaching it directly, or removing it from Document.Attachments, deletes the row on
		/// submit.
		/// </summary>
		[Association(Name = "Document_Attachment", Storage = "_Document", ThisKey = "DocumentID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
		public Document Document
		{
			get { return _Document.Entity; }
			set
			{
				Document previousValue = _Document.Entity;
				// Order matters here. The reference is cleared before Attachments.Remove, whose
				// callback sets Document to null and then finds nothing to change. It is set
				// before Attachments.Add, whose callback sets the same value and stops at the
				// guard.
				if (previousValue != value || !_Document.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						_Document.Entity = null;
						previousValue.Attachments.Remove(this);
					}
					_Document.Entity = value;
					if (value != null)
					{
						value.Attachments.Add(this);
						DocumentID = value.ID;
					}
					else
					{
						DocumentID = default(long);
					}
				}
			}
		}

		[Association(Name = "Store_Attachment", Storage = "_Store", ThisKey = "StoreID", OtherKey = "ID", IsForeignKey = true)]
		public Store Store
		{
			get { return _Store.Entity; }
			set
			{
				_Store.Entity = value;
				StoreID = value != null ? value.ID : default(long?);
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
			// The callbacks link each disabled-module row to this user on add and set its
			// CompanyUser to null on remove, which deletes the row on submit through DeleteOnNull.
			_CompanyUserDisabledDepartments = new EntitySet<CompanyUserDisabledDepartment>(d => d.CompanyUser = this, d => d.CompanyUser = null);
		}

		/// <summary>
		/// AutoSync.OnInsert reads the generated identity back into ID after the insert.
		/// </summary>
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

		[Column(DbType = "TinyInt NOT NULL")]
		public byte ModuleType { get; set; }

		[Association(Name = "CompanyUser_CompanyUserDisabledDepartment", Storage = "_CompanyUser", ThisKey = "CompanyUserID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
		public CompanyUser CompanyUser
		{
			get { return _CompanyUser.Entity; }
			set
			{
				CompanyUser previousValue = _CompanyUser.Entity;
				// This uses the same guard and the same clear-before-remove order as
				// Attachment.Document, which keeps the collection callback from recursing.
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
		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }
	}
}
#pragma warning restore 1591
