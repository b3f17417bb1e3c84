/*
 * LINQ to SQL mapping classes: each class maps one table through attributes, with identity keys
 * generated by the database and EntityRef/EntitySet fields behind the links between rows. The
 * child-side setters copy the referenced row's ID into the foreign key column. Some setters also
 * move the row between parent collections so both ends of the link agree in memory. Several tables
 * map nothing but their key. Warning 1591 (missing XML comments on public members) is switched off
 * for the whole file and restored at its end.
 */
#pragma warning disable 1591

namespace LANBEREL.Pfr.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	// Таблицы базы, которые используют мапперы и репозитории ПФР: только столбцы и связи, к которым они обращаются.

	[Table(Name="dbo.Company")]
	internal class Company
	{
		/// <summary>
		/// Created inline so the Connections getter never returns null, even on an instance built
		/// with new rather than loaded by the DataContext.
		/// </summary>
		private EntitySet<Connection> _Connections = new EntitySet<Connection>();
		/// <summary>
		/// EntityRef is a struct, so it starts empty and CompanyAddress reads null until it is
		/// assigned or loaded through the Address key.
		/// </summary>
		private EntityRef<Address> _CompanyAddress;

		/// <summary>
		/// Identity key: the database generates it and it is left out of the INSERT.
		/// AutoSync.OnInsert reads the new value back after the insert; until then it stays 0.
		/// </summary>
		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long Flags { get; set; }
		[Column(DbType="Int NOT NULL")]
		public int TaxpayerType { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool IsAllowSync { get; set; }
		[Column(DbType="NVarChar(50)")]
		public string RepresentedByIdentifier { get; set; }
		/// <summary>
		/// Nullable key to dbo.Address. The member name Address is taken by this column, so the
		/// navigation property below needs a different name.
		/// </summary>
		[Column(DbType="BigInt")]
		public long? Address { get; set; }

		[Association(Name="Address_Company", Storage="_CompanyAddress", ThisKey="Address", OtherKey="ID", IsForeignKey=true)]
		public Address CompanyAddress
		{
			get { return _CompanyAddress.Entity; }
			set
			{
				_CompanyAddress.Entity = value;
				// Keeps the key in step with the reference: an Address with ID 12 writes 12 and
				// null writes null. An Address not yet inserted still has ID 0, so 0 is written.
				Address = value != null ? value.ID : default(long?);
			}
		}

		[Association(Name="Company_Connection", Storage="_Connections", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<Connection> Connections
		{
			get { return _Connections; }
			// Assign replaces the contents of the existing set with the given rows and keeps the
			// EntitySet instance that the mapping holds.
			set { _Connections.Assign(value); }
		}
	}

	/// <summary>
	/// One row per binary payload, optionally tied to a connection. Documents, signatures and queue
	/// items refer to it by StoreID.
	/// </summary>
	[Table(Name="dbo.Pfr_Store")]
	internal class Store
	{
		private EntityRef<Connection> _Connection;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="BigInt")]
		public long? ConnectionID { get; set; }
		/// <summary>
		/// UpdateCheck.Never leaves this large column out of the WHERE clause that LINQ to SQL
		/// builds for optimistic concurrency on update, so a change to it is never reported as a
		/// conflict.
		/// </summary>
		[Column(DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public Binary BinaryData { get; set; }

		[Association(Name="Pfr_Connection_Store", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true)]
		public Connection Connection
		{
			get { return _Connection.Entity; }
			set
			{
				_Connection.Entity = value;
				ConnectionID = value != null ? value.ID : default(long?);
			}
		}
	}

	/// <summary>
	/// A document has an optional transaction, a required store row and any number of signatures.
	/// Only the Transaction link keeps both ends in step.
	/// </summary>
	[Table(Name="dbo.Pfr_Document")]
	internal class Document
	{
		private EntityRef<Transaction> _Transaction;
		private EntityRef<Store> _Store;
		private EntitySet<Signature> _Signatures = new EntitySet<Signature>();

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }
		[Column(DbType="BigInt")]
		public long? TransactionID { get; set; }
		/// <summary>
		/// Not nullable, unlike TransactionID, so every document must reference a Pfr_Store row.
		/// </summary>
		[Column(DbType="BigInt NOT NULL")]
		public long StoreID { get; set; }
		[Column(DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string DocumentType { get; set; }
		[Column(DbType="NVarChar(10)")]
		public string DocumentVersion { get; set; }
		[Column(DbType="NVarChar(256)")]
		public string FileName { get; set; }
		[Column(DbType="TinyInt NOT NULL")]
		public byte ContentType { get; set; }
		[Column(DbType="NVarChar(50)")]
		public string DocFlowID { get; set; }
		[Column(DbType="Int NOT NULL")]
		public int ExchangeDocType { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool Viewed { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string Theme { get; set; }

		[Association(Name="Transaction_Document", Storage="_Transaction", ThisKey="TransactionID", OtherKey="ID", IsForeignKey=true)]
		public Transaction Transaction
		{
			get { return _Transaction.Entity; }
			set
			{
				// When the same object is assigned again, return at once so the row is not removed
				// from and re-added to the same Documents set.
				var previous = _Transaction.Entity;
				if (previous == value)
					return;
				// Order of steps: clear the reference, drop this row from the old transaction's
				// Documents, then attach it to the new one and copy that transaction's key. Both
				// ends agree once the setter returns.
				_Transaction.Entity = null;
				if (previous != null)
					previous.Documents.Remove(this);
				_Transaction.Entity = value;
				if (value != null)
				{
					value.Documents.Add(this);
					TransactionID = value.ID;
				}
				else
				{
					// Detaching writes null to the nullable TransactionID, so the column no longer
					// names the old transaction.
					TransactionID = default(long?);
				}
			}
		}

		[Association(Name="Store_Document", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get { return _Store.Entity; }
			set
			{
				// StoreID is NOT NULL, so only a non-null Store rewrites it. Assigning null clears
				// the reference but leaves the earlier StoreID value in place.
				_Store.Entity = value;
				if (value != null)
					StoreID = value.ID;
			}
		}

		[Association(Name="Document_Signature", Storage="_Signatures", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<Signature> Signatures
		{
			get { return _Signatures; }
			set { _Signatures.Assign(value); }
		}
	}

	[Table(Name="dbo.Pfr_Signature")]
	internal class Signature
	{
		private EntityRef<Document> _Document;
		private EntityRef<Store> _Store;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long DocumentID { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long StoreID { get; set; }
		/// <summary>
		/// NChar is fixed length, so SQL Server pads values shorter than 40 characters with
		/// trailing spaces.
		/// </summary>
		[Column(DbType="NChar(40)")]
		public string CertThumbprint { get; set; }
		[Column(DbType="TinyInt NOT NULL")]
		public byte Type { get; set; }
		[Column(DbType="NVarChar(256)")]
		public string FileName { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool Verified { get; set; }

		[Association(Name="Document_Signature", Storage="_Document", ThisKey="DocumentID", OtherKey="ID", IsForeignKey=true)]
		public Document Document
		{
			get { return _Document.Entity; }
			set
			{
				// Keeps this signature in exactly one document's Signatures set, using the same
				// steps as Document.Transaction. Because DocumentID cannot be null, assigning null
				// clears the reference and both sets but leaves DocumentID unchanged.
				var previous = _Document.Entity;
				if (previous == value)
					return;
				_Document.Entity = null;
				if (previous != null)
					previous.Signatures.Remove(this);
				_Document.Entity = value;
				if (value != null)
				{
					value.Signatures.Add(this);
					DocumentID = value.ID;
				}
			}
		}

		[Association(Name="Store_Signature", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get { return _Store.Entity; }
			set
			{
				_Store.Entity = value;
				// Like Document.Store, a null value leaves the non-nullable StoreID as it was.
				if (value != null)
					StoreID = value.ID;
			}
		}
	}

	/// <summary>
	/// A queue row always belongs to one connection and may point at a Pfr_Store row. It carries
	/// free-text header fields and a byte Status.
	/// </summary>
	[Table(Name="dbo.Pfr_ProcessingQueueItem")]
	internal class ProcessingQueueItem
	{
		private EntityRef<Connection> _Connection;
		private EntityRef<Store> _Store;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }
		/// <summary>
		/// Required, while StoreID below is nullable: a queue item can exist without a Pfr_Store
		/// row.
		/// </summary>
		[Column(DbType="BigInt NOT NULL")]
		public long ConnectionID { get; set; }
		[Column(DbType="BigInt")]
		public long? StoreID { get; set; }
		[Column(DbType="DateTime NOT NULL")]
		public System.DateTime Date { get; set; }
		[Column(DbType="NVarChar(36)")]
		public string ExchangeIdentifier { get; set; }
		[Column(DbType="NVarChar(256)")]
		public string From { get; set; }
		[Column(DbType="NVarChar(256)")]
		public string To { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string Subject { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool IsNew { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string Note { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string TopNote { get; set; }
		[Column(DbType="BigInt")]
		public long? RemoteTransferID { get; set; }
		[Column(DbType="TinyInt NOT NULL")]
		public byte Status { get; set; }

		[Association(Name="Connection_ProcessingQueueItem", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true)]
		public Connection Connection
		{
			get { return _Connection.Entity; }
			set
			{
				// Moves the item between connections' ProcessingQueueItems sets using the same
				// clear, detach and attach steps. A null connection clears the reference but not
				// ConnectionID.
				var previous = _Connection.Entity;
				if (previous == value)
					return;
				_Connection.Entity = null;
				if (previous != null)
					previous.ProcessingQueueItems.Remove(this);
				_Connection.Entity = value;
				if (value != null)
				{
					value.ProcessingQueueItems.Add(this);
					ConnectionID = value.ID;
				}
			}
		}

		[Association(Name="Store_ProcessingQueueItem", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get { return _Store.Entity; }
			set
			{
				_Store.Entity = value;
				// The key is nullable here, so null writes null, unlike the Store setters of
				// Document and Signature.
				StoreID = value != null ? value.ID : default(long?);
			}
		}
	}

	[Table(Name="dbo.Pfr_SyncTask")]
	internal class SyncTask
	{
		private EntityRef<Connection> _Connection;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long ConnectionID { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }
		[Column(DbType="TinyInt NOT NULL")]
		public byte Type { get; set; }

		[Association(Name="Connection_SyncTask", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true)]
		public Connection Connection
		{
			get { return _Connection.Entity; }
			set
			{
				// Same bookkeeping on the connection's SyncTasks set. ConnectionID is rewritten
				// only for a non-null connection.
				var previous = _Connection.Entity;
				if (previous == value)
					return;
				_Connection.Entity = null;
				if (previous != null)
					previous.SyncTasks.Remove(this);
				_Connection.Entity = value;
				if (value != null)
				{
					value.SyncTasks.Add(this);
					ConnectionID = value.ID;
				}
			}
		}
	}

	[Table(Name="dbo.SyncInfo")]
	internal class SyncInfo
	{
		/// <summary>
		/// Filled from Connection rows whose SyncInfoID equals this ID. SyncInfo itself holds no
		/// key to them.
		/// </summary>
		private EntitySet<Connection> _Connections = new EntitySet<Connection>();

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		/// <summary>
		/// Two separate tracks, parameters and exchanges, each with its own integer state and its
		/// own nullable last sync date.
		/// </summary>
		[Column(DbType="Int NOT NULL")]
		public int ParametersSyncState { get; set; }
		[Column(DbType="Int NOT NULL")]
		public int ExchangesSyncState { get; set; }
		[Column(DbType="DateTime")]
		public System.DateTime? LastParametersSyncDate { get; set; }
		[Column(DbType="DateTime")]
		public System.DateTime? LastExchangesSyncDate { get; set; }

		[Association(Name="SyncInfo_Connection", Storage="_Connections", ThisKey="ID", OtherKey="SyncInfoID")]
		public EntitySet<Connection> Connections
		{
			get { return _Connections; }
			set { _Connections.Assign(value); }
		}
	}

	[Table(Name="dbo.Pfr_PFRDepartment")]
	internal class PFRDepartment
	{
		private EntitySet<Connection> _Connections = new EntitySet<Connection>();
		/// <summary>
		/// A second set over Connection, joined on AdditionalPfrDepartmentID rather than
		/// PFRDepartmentID. One department can appear in both roles for different connections.
		/// </summary>
		private EntitySet<Connection> _Connections1 = new EntitySet<Connection>();
		private EntitySet<PFRDepartmentCertificate> _PFRDepartmentCertificates = new EntitySet<PFRDepartmentCertificate>();

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }
		[Column(DbType="NVarChar(256)")]
		public string Name { get; set; }
		[Column(DbType="NVarChar(256)")]
		public string Email { get; set; }
		[Column(DbType="Int")]
		public int? Flags { get; set; }
		[Column(DbType="TinyInt NOT NULL")]
		public byte PackageVersion { get; set; }
		[Column(DbType="SmallInt")]
		public short? TimeZone { get; set; }
		[Column(DbType="NVarChar(14)")]
		public string RegistrationNumber { get; set; }

		[Association(Name="PFRDepartment_Connection", Storage="_Connections", ThisKey="ID", OtherKey="PFRDepartmentID")]
		public EntitySet<Connection> Connections
		{
			get { return _Connections; }
			set { _Connections.Assign(value); }
		}

		[Association(Name="PFRDepartment_Connection1", Storage="_Connections1", ThisKey="ID", OtherKey="AdditionalPfrDepartmentID")]
		public EntitySet<Connection> Connections1
		{
			get { return _Connections1; }
			set { _Connections1.Assign(value); }
		}

		/// <summary>
		/// Certificates keyed to this department. PFRDepartmentCertificate.PFRDepartment keeps this
		/// set and its own reference in step.
		/// </summary>
		[Association(Name="PFRDepartment_PFRDepartmentCertificate", Storage="_PFRDepartmentCertificates", ThisKey="ID", OtherKey="PFRDepartmentID")]
		public EntitySet<PFRDepartmentCertificate> PFRDepartmentCertificates
		{
			get { return _PFRDepartmentCertificates; }
			set { _PFRDepartmentCertificates.Assign(value); }
		}
	}

	[Table(Name="dbo.Pfr_PFRDepartmentCertificate")]
	internal class PFRDepartmentCertificate
	{
		private EntityRef<PFRDepartment> _PFRDepartment;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long PFRDepartmentID { get; set; }
		[Column(DbType="NChar(40) NOT NULL", CanBeNull=false)]
		public string CertThumbprint { get; set; }

		[Association(Name="PFRDepartment_PFRDepartmentCertificate", Storage="_PFRDepartment", ThisKey="PFRDepartmentID", OtherKey="ID", IsForeignKey=true)]
		public PFRDepartment PFRDepartment
		{
			get { return _PFRDepartment.Entity; }
			set
			{
				// Moves the certificate between departments' PFRDepartmentCertificates sets using
				// the same clear, detach and attach steps. A null department leaves
				// PFRDepartmentID unchanged.
				var previous = _PFRDepartment.Entity;
				if (previous == value)
					return;
				_PFRDepartment.Entity = null;
				if (previous != null)
					previous.PFRDepartmentCertificates.Remove(this);
				_PFRDepartment.Entity = value;
				if (value != null)
				{
					value.PFRDepartmentCertificates.Add(this);
					PFRDepartmentID = value.ID;
				}
			}
		}
	}

	[Table(Name="dbo.Pfr_HistoryRecord")]
	internal class DocumentExchangeHistoryRecord
	{
		private EntityRef<DocumentExchange> _DocumentExchange;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		/// <summary>
		/// The key column is named ExchangeID while the navigation property is DocumentExchange.
		/// The setter below copies the referenced row's ID into it.
		/// </summary>
		[Column(DbType="BigInt NOT NULL")]
		public long ExchangeID { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }
		[Column(DbType="DateTime NOT NULL")]
		public System.DateTime Date { get; set; }
		[Column(DbType="TinyInt NOT NULL")]
		public byte Action { get; set; }
		[Column(DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Details { get; set; }

		[Association(Name="DocumentExchange_DocumentExchangeHistoryRecord", Storage="_DocumentExchange", ThisKey="ExchangeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentExchange DocumentExchange
		{
			get { return _DocumentExchange.Entity; }
			set
			{
				// One-sided link: nothing on the exchange side is updated here, and only a
				// non-null value rewrites ExchangeID.
				_DocumentExchange.Entity = value;
				if (value != null)
					ExchangeID = value.ID;
			}
		}
	}

	/// <summary>
	/// Only the key is mapped, which is enough for Company.CompanyAddress to join on ID. No other
	/// column is read through this class.
	/// </summary>
	[Table(Name="dbo.Address")]
	internal class Address
	{
		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
	}

	/// <summary>
	/// Key-only mapping like Address, so queries through it can see nothing but ID.
	/// </summary>
	[Table(Name="dbo.TaxParams")]
	internal class TaxParam
	{
		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
	}

	[Table(Name="dbo.Pfr_DisabledReporting")]
	internal class DisabledReporting
	{
		private EntityRef<Company> _Company;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long CompanyID { get; set; }
		[Column(DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string ReportIdentifier { get; set; }

		[Association(Name="Company_DisabledReporting", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true)]
		public Company Company
		{
			get { return _Company.Entity; }
			set
			{
				// One-sided link: Company has no matching collection in this mapping, and a null
				// company leaves CompanyID unchanged.
				_Company.Entity = value;
				if (value != null)
					CompanyID = value.ID;
			}
		}
	}

	/// <summary>
	/// Each row pairs a Node number with a Column number. Both are plain integers with no
	/// association to other tables.
	/// </summary>
	[Table(Name="dbo.Pfr_DisabledColumns")]
	public class DisabledColumns
	{
		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="Int NOT NULL")]
		public int Node { get; set; }
		[Column(DbType="Int NOT NULL")]
		public int Column { get; set; }
	}

	/// <summary>
	/// CompanyUser, User and CompanyUserDisabledDepartment map only their identity key.
	/// </summary>
	[Table(Name="dbo.CompanyUser")]
	internal class CompanyUser
	{
		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
	}

	/// <summary>
	/// User is a reserved word in T-SQL, so the table name is bracketed.
	/// </summary>
	[Table(Name="dbo.[User]")]
	internal class User
	{
		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
	}

	[Table(Name="dbo.CompanyUserDisabledDepartments")]
	internal class CompanyUserDisabledDepartment
	{
		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
	}
}
#pragma warning restore 1591
