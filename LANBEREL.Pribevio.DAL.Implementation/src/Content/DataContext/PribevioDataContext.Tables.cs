/*
 * Maps database tables to LINQ to SQL entity classes through Table, Column and Association
 * attributes. Each foreign key is exposed twice: as a scalar key column and as a navigation
 * property backed by an EntityRef or EntitySet field. Setters of the EntityRef side copy the
 * related row's ID into the key column. Warning 1591 is off for the whole file and is restored
 * after the last class.
 */
#pragma warning disable 1591

namespace LANBEREL.Pribevio.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	// Таблицы базы, которые используют мапперы и репозитории ФСС: только столбцы и связи, к которым они обращаются.

	[Table(Name="dbo.Pribevio_Connection")]
	internal class Connection
	{
		/// <summary>
		/// Each Association names its backing field in Storage. The string must match the field
		/// name exactly for LINQ to SQL to load the related row into it.
		/// </summary>
		private EntityRef<Company> _Company;
		private EntityRef<SyncInfo> _SyncInfo;
		/// <summary>
		/// Created at field initialisation, so the getter never returns null.
		/// </summary>
		private EntitySet<DocumentExchange> _DocumentExchanges = new EntitySet<DocumentExchange>();

		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the value comes from the IDENTITY column and
		/// is read back after an insert. Until then it stays 0.
		/// </summary>
		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long CompanyID { get; set; }
		/// <summary>
		/// CanBeNull=false marks the string as required in the mapping, matching NOT NULL.
		/// </summary>
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }
		[Column(DbType="NVarChar(50)")]
		public string RegNumber { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string Email { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool CanExchangeMail { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool IsDisabled { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool ConnectionRegistered { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string AdditionalRegistrationMessage { get; set; }
		[Column(DbType="Bit NOT NULL")]
		public bool CanSedoRequest { get; set; }
		[Column(DbType="BigInt")]
		public long? SyncInfoID { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long LastSyncExchangeNumber { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long LastSyncTransactionNumber { get; set; }

		[Association(Name="Company_Connection", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true)]
		public Company Company
		{
			get { return _Company.Entity; }
			// Copies value.ID at the moment of assignment. For a Company not yet inserted that is
			// 0. Because CompanyID cannot be null, assigning null clears only the reference and
			// leaves the old CompanyID in place.
			set
			{
				_Company.Entity = value;
				if (value != null)
					CompanyID = value.ID;
			}
		}

		[Association(Name="SyncInfo_Connection", Storage="_SyncInfo", ThisKey="SyncInfoID", OtherKey="ID", IsForeignKey=true)]
		public SyncInfo SyncInfo
		{
			get { return _SyncInfo.Entity; }
			set
			{
				_SyncInfo.Entity = value;
				// SyncInfoID is nullable, so unlike the Company setter this one also clears the
				// key when null is assigned.
				SyncInfoID = value != null ? value.ID : default(long?);
			}
		}

		[Association(Name="Connection_DocumentExchange", Storage="_DocumentExchanges", ThisKey="ID", OtherKey="ConnectionID")]
		public EntitySet<DocumentExchange> DocumentExchanges
		{
			get { return _DocumentExchanges; }
			// Assign copies the given items into the existing set instead of replacing the field,
			// so the instance that LINQ to SQL tracks stays the same.
			set { _DocumentExchanges.Assign(value); }
		}
	}

	/// <summary>
	/// Both ends of the one-to-many link share the association name SyncInfo_Connection, which is
	/// how the mapping pairs them. Many Connection rows can point to one SyncInfo through
	/// SyncInfoID.
	/// </summary>
	[Table(Name="dbo.SyncInfo")]
	internal class SyncInfo
	{
		private EntitySet<Connection> _Connections = new EntitySet<Connection>();

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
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

	/// <summary>
	/// Двоичное содержимое документов, подписей, вложений и листков (в БД, когда файловое хранилище выключено).
	/// </summary>
	[Table(Name="dbo.Pribevio_Store")]
	internal class Store
	{
		private EntityRef<Connection> _Connection;
		private EntitySet<Pribevio_Attachment> _Pribevio_Attachments = new EntitySet<Pribevio_Attachment>();

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="BigInt")]
		public long? ConnectionID { get; set; }
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check on update.
		/// The possibly large blob is therefore never compared against its database value.
		/// </summary>
		[Column(DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public Binary BinaryData { get; set; }

		/// <summary>
		/// Navigation goes only from Store to Connection, because Connection declares no matching
		/// set for Connection_Store.
		/// </summary>
		[Association(Name="Connection_Store", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true)]
		public Connection Connection
		{
			get { return _Connection.Entity; }
			set
			{
				_Connection.Entity = value;
				ConnectionID = value != null ? value.ID : default(long?);
			}
		}

		/// <summary>
		/// Attachments point back to this row through their StoreID column.
		/// </summary>
		[Association(Name="Store_Pribevio_Attachment", Storage="_Pribevio_Attachments", ThisKey="ID", OtherKey="StoreID")]
		public EntitySet<Pribevio_Attachment> Pribevio_Attachments
		{
			get { return _Pribevio_Attachments; }
			set { _Pribevio_Attachments.Assign(value); }
		}
	}

	/// <summary>
	/// As with Store, the Store_DisabiltySheet link is reachable only from this side, since Store
	/// has no set of sheets.
	/// </summary>
	[Table(Name="dbo.Pribevio_DisabiltySheet")]
	internal class DisabiltySheet
	{
		private EntityRef<Store> _Store;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }
		[Column(DbType="NVarChar(50)")]
		public string Number { get; set; }
		[Column(DbType="NVarChar(20)")]
		public string SNILS { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string FirstName { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string SecondName { get; set; }
		[Column(DbType="NVarChar(255)")]
		public string Patronymic { get; set; }
		[Column(DbType="DateTime")]
		public System.DateTime? IssueDate { get; set; }
		[Column(DbType="DateTime")]
		public System.DateTime? StartDate { get; set; }
		[Column(DbType="DateTime")]
		public System.DateTime? EndDate { get; set; }
		[Column(DbType="DateTime NOT NULL")]
		public System.DateTime CreateDate { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long State { get; set; }
		[Column(DbType="NVarChar(MAX)")]
		public string ErrorText { get; set; }
		[Column(DbType="NVarChar(10)")]
		public string DocumentVersion { get; set; }
		[Column(DbType="BigInt")]
		public long? StoreID { get; set; }

		[Association(Name="Store_DisabiltySheet", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get { return _Store.Entity; }
			set
			{
				_Store.Entity = value;
				// StoreID is nullable, so a sheet may exist with no stored content, and assigning
				// null detaches it.
				StoreID = value != null ? value.ID : default(long?);
			}
		}
	}

	[Table(Name="dbo.Pribevio_HistoryRecord")]
	internal class DocumentExchangeHistoryRecord
	{
		private EntityRef<DocumentExchange> _DocumentExchange;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		/// <summary>
		/// A required key: every history record belongs to exactly one DocumentExchange row through
		/// ExchangeID.
		/// </summary>
		[Column(DbType="BigInt NOT NULL")]
		public long ExchangeID { get; set; }
		[Column(DbType="DateTime NOT NULL")]
		public System.DateTime Date { get; set; }
		/// <summary>
		/// TinyInt maps to byte, so Action holds values from 0 to 255.
		/// </summary>
		[Column(DbType="TinyInt NOT NULL")]
		public byte Action { get; set; }
		[Column(DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Details { get; set; }
		[Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier { get; set; }

		[Association(Name="DocumentExchange_DocumentExchangeHistoryRecord", Storage="_DocumentExchange", ThisKey="ExchangeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentExchange DocumentExchange
		{
			get { return _DocumentExchange.Entity; }
			set
			{
				_DocumentExchange.Entity = value;
				if (value != null)
					ExchangeID = value.ID;
			}
		}
	}

	[Table(Name="dbo.Pribevio_DisabledReporting")]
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
				_Company.Entity = value;
				if (value != null)
					CompanyID = value.ID;
			}
		}
	}

	/// <summary>
	/// Unlike the other classes here this one is public and has no associations. It maps only an ID
	/// and two integer columns.
	/// </summary>
	[Table(Name="dbo.Pribevio_DisabledColumns")]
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
	/// Only the key and the company link are mapped.
	/// </summary>
	[Table(Name="dbo.TaxParam")]
	internal class TaxParam
	{
		private EntityRef<Company> _Company;

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long CompanyID { get; set; }

		[Association(Name="Company_TaxParam", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true)]
		public Company Company
		{
			get { return _Company.Entity; }
			set
			{
				_Company.Entity = value;
				if (value != null)
					CompanyID = value.ID;
			}
		}
	}

	/// <summary>
	/// Only the identity column is mapped.
	/// </summary>
	[Table(Name="dbo.Address")]
	internal class Address
	{
		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
	}

	/// <summary>
	/// Both CompanyID and UserID are required, so each row ties exactly one company to one user.
	/// Disabled departments point back to the row through CompanyUserID.
	/// </summary>
	[Table(Name="dbo.CompanyUser")]
	internal class CompanyUser
	{
		private EntityRef<Company> _Company;
		private EntityRef<User> _User;
		private EntitySet<CompanyUserDisabledDepartment> _CompanyUserDisabledDepartments = new EntitySet<CompanyUserDisabledDepartment>();

		[Column(AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long CompanyID { get; set; }
		[Column(DbType="BigInt NOT NULL")]
		public long UserID { get; set; }

		[Association(Name="Company_CompanyUser", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true)]
		public Company Company
		{
			get { return _Company.Entity; }
			set
			{
				_Company.Entity = value;
				if (value != null)
					CompanyID = value.ID;
			}
		}

		[Association(Name="User_CompanyUser", Storage="_User", ThisKey="UserID", OtherKey="ID", IsForeignKey=true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				_User.Entity = value;
				// Like the Company setter, assigning null leaves UserID unchanged, because the
				// column cannot be null.
				if (value != null)
					UserID = value.ID;
			}
		}

		[Association(Name="CompanyUser_CompanyUserDisabledDepartment", Storage="_CompanyUserDisabledDepartments", ThisKey="ID", OtherKey="CompanyUserID")]
		public EntitySet<CompanyUserDisabledDepartment> CompanyUserDisabledDepartments
		{
			get { return _CompanyUserDisabledDepartments; }
			set { _CompanyUserDisabledDepartments.Assign(value); }
		}
	}
}
#pragma warning restore 1591
