#pragma warning disable 1591

namespace LANBEREL.Tax.DAL.Implementation.Content.DataContext
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using LANBEREL.Tax.DAL.Enums;

	/// <summary>
	/// Row of dbo.Company, the abonent organisation or person that owns the connections.
	/// </summary>
	[Table(Name = "dbo.Company")]
	internal class Company
	{
		/// <summary>
		/// The company's child connections; it is created in the constructor, so it is never null.
		/// </summary>
		private EntitySet<Connection> _Connections;
		private EntityRef<Address> _CompanyAddress;

		public Company()
		{
			// Adding a connection to the set points its Company at this object, and removing one
			// clears it, so both ends stay consistent when only the collection is changed.
			_Connections = new EntitySet<Connection>(c => c.Company = this, c => c.Company = null);
		}

		/// <summary>
		/// Generated by the database and synced back on insert; a new object that has not been
		/// saved keeps 0 until then.
		/// </summary>
		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "BigInt NOT NULL")]
		public long Flags { get; set; }

		[Column(DbType = "NVarChar(12) NOT NULL", CanBeNull = false)]
		public string Inn { get; set; }

		[Column(DbType = "Bit NOT NULL")]
		public bool IsAllowSync { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string RepresentedByIdentifier { get; set; }

		/// <summary>
		/// The column is named Address, but the association below refers to it by the property name
		/// AddressID.
		/// </summary>
		[Column(Name = "Address", DbType = "BigInt")]
		public long? AddressID { get; set; }

		[Association(Name = "Address_Company", Storage = "_CompanyAddress", ThisKey = "AddressID", OtherKey = "ID", IsForeignKey = true)]
		public Address CompanyAddress
		{
			get { return _CompanyAddress.Entity; }
			// Sets the reference and copies the address ID, or null when cleared. Unlike the
			// document setters further down, it does not change any collection on Address. The ID
			// is copied as it is at call time, which is 0 for an address not yet inserted.
			set
			{
				_CompanyAddress.Entity = value;
				AddressID = value != null ? value.ID : default(long?);
			}
		}

		[Association(Name = "Company_Connection", Storage = "_Connections", ThisKey = "ID", OtherKey = "CompanyID")]
		public EntitySet<Connection> Connections
		{
			get { return _Connections; }
			// Assign replaces the contents of the existing set rather than the set itself, so the
			// callbacks from the constructor stay in force.
			set { _Connections.Assign(value); }
		}
	}

	/// <summary>
	/// Row of dbo.SyncInfo: the state of the last synchronisations of a connection.
	/// </summary>
	[Table(Name = "dbo.SyncInfo")]
	internal class SyncInfo
	{
		private EntitySet<Connection> _Connections;

		public SyncInfo()
		{
			// Uses the same two-way callbacks as Company's connections, here keeping each
			// connection's SyncInfo in step.
			_Connections = new EntitySet<Connection>(c => c.SyncInfo = this, c => c.SyncInfo = null);
		}

		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "Int NOT NULL")]
		public int ParametersSyncState { get; set; }

		[Column(DbType = "Int NOT NULL")]
		public int ExchangesSyncState { get; set; }

		[Column(DbType = "DateTime")]
		public DateTime? LastParametersSyncDate { get; set; }

		[Column(DbType = "DateTime")]
		public DateTime? LastExchangesSyncDate { get; set; }

		[Association(Name = "SyncInfo_Connection", Storage = "_Connections", ThisKey = "ID", OtherKey = "SyncInfoID")]
		public EntitySet<Connection> Connections
		{
			get { return _Connections; }
			set { _Connections.Assign(value); }
		}
	}

	/// <summary>
	/// Row of dbo.Tax_AsAttachProperty: one parameter of a document sent as an attachment; the
	/// value keeps its own type (sql_variant).
	/// </summary>
	[Table(Name = "dbo.Tax_AsAttachProperty")]
	internal class AsAttachProperty
	{
		private EntityRef<Document> _Document;

		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "BigInt NOT NULL")]
		public long DocumentID { get; set; }

		/// <summary>
		/// The enum is stored as its Int value in the column AttachmentParam, while the property is
		/// named Type.
		/// </summary>
		[Column(Name = "AttachmentParam", DbType = "Int NOT NULL")]
		public AttachmentParam Type { get; set; }

		/// <summary>
		/// Variant maps to object, so the value comes back as whatever CLR type the stored
		/// sql_variant holds.
		/// </summary>
		[Column(DbType = "Variant")]
		public object Data { get; set; }

		/// <summary>
		/// Setting the document also adds the row to the document's AsAttachProperties.
		/// </summary>
		[Association(Name = "Document_AsAttachProperty", Storage = "_Document", ThisKey = "DocumentID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
		public Document Document
		{
			get { return _Document.Entity; }
			set
			{
				// DeleteOnNull on this association means that setting the document to null marks
				// the row for deletion at the next submit instead of only detaching it.
				Document previousValue = _Document.Entity;
				// Runs when the target changes, and also on the very first assignment even when
				// that assignment is null, because nothing has been loaded or assigned yet;
				// assigning the current value again does nothing.
				if (previousValue != value || !_Document.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						// The reference is cleared before Remove. If the collection's remove
						// callback sets Document to null again, the re-entered setter then sees no
						// change and returns.
						_Document.Entity = null;
						previousValue.AsAttachProperties.Remove(this);
					}
					_Document.Entity = value;
					if (value != null)
					{
						value.AsAttachProperties.Add(this);
						// Copies the document's ID as it is now, which is 0 for a document not yet
						// inserted.
						DocumentID = value.ID;
					}
					else
					{
						// Reset to 0 so the key no longer refers to the previous document.
						DocumentID = default(long);
					}
				}
			}
		}
	}

	/// <summary>
	/// Row of dbo.Tax_ReportingData: a value taken from a document for the reporting statistics.
	/// </summary>
	[Table(Name = "dbo.Tax_ReportingData")]
	internal class ReportingData
	{
		private EntityRef<Document> _Document;

		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "BigInt NOT NULL")]
		public long DocumentID { get; set; }

		[Column(DbType = "SmallInt NOT NULL")]
		public short SourceID { get; set; }

		[Column(DbType = "NVarChar(MAX)")]
		public string Value { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string GroupIdentifier { get; set; }

		[Association(Name = "Document_ReportingData", Storage = "_Document", ThisKey = "DocumentID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
		public Document Document
		{
			get { return _Document.Entity; }
			set
			{
				// Uses the same guarded two-way update as AsAttachProperty.Document, here against
				// the document's ReportingDatas collection; DeleteOnNull again deletes the row
				// when the document is cleared.
				Document previousValue = _Document.Entity;
				if (previousValue != value || !_Document.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						_Document.Entity = null;
						previousValue.ReportingDatas.Remove(this);
					}
					_Document.Entity = value;
					if (value != null)
					{
						value.ReportingDatas.Add(this);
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
	/// Row of dbo.Tax_DisabledReporting: a form (by KND) whose export is disabled for a company.
	/// </summary>
	[Table(Name = "dbo.Tax_DisabledReporting")]
	internal class DisabledReporting
	{
		private EntityRef<Company> _Company;

		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "BigInt NOT NULL")]
		public long CompanyID { get; set; }

		[Column(DbType = "NVarChar(10) NOT NULL", CanBeNull = false)]
		public string Knd { get; set; }

		[Association(Name = "Company_DisabledReporting", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
		public Company Company
		{
			get { return _Company.Entity; }
			set
			{
				// Only the reference and the foreign key are updated, and no collection on Company
				// is touched. Clearing sets CompanyID to 0 rather than null because the column is
				// NOT NULL.
				_Company.Entity = value;
				CompanyID = value != null ? value.ID : default(long);
			}
		}
	}

	/// <summary>
	/// Row of dbo.Tax_DisabledColumns: a column switched off for a navigation node; both are kept
	/// as the numbers of their enums.
	/// </summary>
	[Table(Name = "dbo.Tax_DisabledColumns")]
	public class DisabledColumns
	{
		/// <summary>
		/// Node and Column together form the key, so each node-column pair is stored at most once;
		/// the class has no identity column and no associations.
		/// </summary>
		[Column(DbType = "Int NOT NULL", IsPrimaryKey = true)]
		public int Node { get; set; }

		[Column(DbType = "Int NOT NULL", IsPrimaryKey = true)]
		public int Column { get; set; }
	}

	/// <summary>
	/// Row of dbo.Tax_ReportTemplate: a print template of a form version kept for a route; its
	/// content is in a store row (or in the file store).
	/// </summary>
	[Table(Name = "dbo.Tax_ReportTemplate")]
	internal class ReportTemplate
	{
		private EntityRef<TaxRoute> _TaxRoute;
		private EntityRef<Store> _Store;

		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Column(DbType = "BigInt NOT NULL")]
		public long RouteID { get; set; }

		[Column(DbType = "BigInt")]
		public long? StoreID { get; set; }

		[Column(DbType = "NVarChar(10) NOT NULL", CanBeNull = false)]
		public string Knd { get; set; }

		[Column(DbType = "Decimal(18,2)")]
		public decimal? Version { get; set; }

		[Association(Name = "TaxRoute_ReportTemplate", Storage = "_TaxRoute", ThisKey = "RouteID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
		public TaxRoute TaxRoute
		{
			get { return _TaxRoute.Entity; }
			set
			{
				TaxRoute previousValue = _TaxRoute.Entity;
				// Uses the same guarded two-way update as the document setters; DeleteOnNull means
				// that clearing the route deletes the template row on submit.
				if (previousValue != value || !_TaxRoute.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						_TaxRoute.Entity = null;
						previousValue.ReportTemplates.Remove(this);
					}
					_TaxRoute.Entity = value;
					if (value != null)
					{
						value.ReportTemplates.Add(this);
						RouteID = value.ID;
					}
					else
					{
						RouteID = default(long);
					}
				}
			}
		}

		[Association(Name = "Store_ReportTemplate", Storage = "_Store", ThisKey = "StoreID", OtherKey = "ID", IsForeignKey = true)]
		public Store Store
		{
			get { return _Store.Entity; }
			set
			{
				Store previousValue = _Store.Entity;
				// Follows the same pattern but without DeleteOnNull: clearing the store only sets
				// StoreID to null, and the template row stays.
				if (previousValue != value || !_Store.HasLoadedOrAssignedValue)
				{
					if (previousValue != null)
					{
						_Store.Entity = null;
						previousValue.ReportTemplates.Remove(this);
					}
					_Store.Entity = value;
					if (value != null)
					{
						value.ReportTemplates.Add(this);
						StoreID = value.ID;
					}
					else
					{
						StoreID = default(long?);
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
		private EntitySet<CompanyUserDisabledDepartment> _CompanyUserDisabledDepartments;

		public CompanyUser()
		{
			// Disabled departments get their CompanyUser set or cleared as they are added to or
			// removed from the set.
			_CompanyUserDisabledDepartments = new EntitySet<CompanyUserDisabledDepartment>(d => d.CompanyUser = this, d => d.CompanyUser = null);
		}

		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }

		[Association(Name = "CompanyUser_CompanyUserDisabledDepartment", Storage = "_CompanyUserDisabledDepartments", ThisKey = "ID", OtherKey = "CompanyUserID")]
		public EntitySet<CompanyUserDisabledDepartment> CompanyUserDisabledDepartments
		{
			get { return _CompanyUserDisabledDepartments; }
			set { _CompanyUserDisabledDepartments.Assign(value); }
		}
	}

	/// <summary>
	/// Row of dbo.User: a user account.
	/// </summary>
	[Table(Name = "dbo.User")]
	internal class User
	{
		/// <summary>
		/// Only the key column is mapped.
		/// </summary>
		[Column(AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID { get; set; }
	}
}
#pragma warning restore 1591
