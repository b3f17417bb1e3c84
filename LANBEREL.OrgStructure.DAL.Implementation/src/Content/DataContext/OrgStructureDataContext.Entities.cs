/*
 * LINQ to SQL mapping of the org structure tables: each class is one table, each mapped property
 * one column, and the DbType strings give SQL types and nullability. Associations join rows by key
 * pairs. Company, Division and Post each hold the workers whose CompanyID, DivisionID or PostID
 * points at them, and Address holds three worker sets, one per address column. IdentityDocument,
 * EmploymentContract and Birthplace match their own ID to the worker's ID, so each has at most one
 * row per worker and the caller sets its key. The other tables take their key from an identity
 * column.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext
{
	/// <summary>
	/// Row of dbo.Company as the org structure sees it: the key, the identifier and the INN that
	/// the worker queries filter on, and the company's workers.
	/// </summary>
	[Table(Name = "dbo.Company")]
	public class Company
	{
		/// <summary>
		/// Created once and never replaced: the Workers setter calls Assign, which swaps the
		/// contents rather than the object, so the set LINQ to SQL tracks stays the same instance.
		/// </summary>
		private readonly EntitySet<Worker> _Workers = new EntitySet<Worker>();

		/// <summary>
		/// Filled by the identity column on insert. AutoSync.OnInsert makes LINQ to SQL read the
		/// new value back after SubmitChanges, so until then a new Company keeps 0 unless set.
		/// </summary>
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
		public long ID { get; set; }

		/// <summary>
		/// NOT NULL at the database, so submitting a new row with a null Identifier fails.
		/// </summary>
		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		/// <summary>
		/// The column holds at most 12 characters, so a longer Inn does not fit.
		/// </summary>
		[Column(DbType = "NVarChar(12) NOT NULL", CanBeNull = false)]
		public string Inn { get; set; }

		/// <summary>
		/// Rows of Worker whose CompanyID equals this ID. When the object is attached to a
		/// DataContext with deferred loading, the set is queried on first enumeration.
		/// </summary>
		[Association(Name = "Company_Worker", Storage = "_Workers", ThisKey = "ID", OtherKey = "CompanyID")]
		public EntitySet<Worker> Workers
		{
			get { return _Workers; }
			set { _Workers.Assign(value); }
		}
	}

	/// <summary>
	/// Row of dbo.Address, the addresses of the companies; only its key is read here.
	/// </summary>
	[Table(Name = "dbo.Address")]
	public class CompanyAddress
	{
		/// <summary>
		/// Only the key is mapped. This dbo.Address table is separate from dbo.[OS.Address], which
		/// the Address class below maps.
		/// </summary>
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
		public long ID { get; set; }
	}

	/// <summary>
	/// Подразделение компании.
	/// </summary>
	[Table(Name = "dbo.[OS.Division]")]
	public class Division
	{
		/// <summary>
		/// EntityRef is a struct holding the related Company or a deferred source. The Company
		/// getter goes through Entity, which loads the row whose ID equals CompanyID on first read
		/// when deferred loading is on.
		/// </summary>
		private EntityRef<Company> _Company;
		private readonly EntitySet<Worker> _Workers = new EntitySet<Worker>();

		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
		public long ID { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string DivisionTitle { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string Manager { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string PhoneNumber { get; set; }

		[Column(DbType = "NVarChar(256)")]
		public string Email { get; set; }

		/// <summary>
		/// Column behind the Company association; the Company row is found by matching this value
		/// to Company.ID.
		/// </summary>
		[Column(DbType = "BigInt NOT NULL")]
		public long CompanyID { get; set; }

		/// <summary>
		/// IsForeignKey marks this side, through CompanyID, as the one that holds the key.
		/// </summary>
		[Association(Name = "Company_Division", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
		public Company Company
		{
			get { return _Company.Entity; }
			set { _Company.Entity = value; }
		}

		/// <summary>
		/// Workers whose DivisionID column equals this ID; the setter replaces the contents through
		/// Assign, as in Company.Workers.
		/// </summary>
		[Association(Name = "Division_Worker", Storage = "_Workers", ThisKey = "ID", OtherKey = "DivisionID")]
		public EntitySet<Worker> Workers
		{
			get { return _Workers; }
			set { _Workers.Assign(value); }
		}
	}

	/// <summary>
	/// Должность в компании.
	/// </summary>
	[Table(Name = "dbo.[OS.Post]")]
	public class Post
	{
		/// <summary>
		/// Same pattern as in Division: a lazily resolved Company plus the set of workers in this
		/// post.
		/// </summary>
		private EntityRef<Company> _Company;
		private readonly EntitySet<Worker> _Workers = new EntitySet<Worker>();

		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
		public long ID { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
		public string PostTitle { get; set; }

		[Column(DbType = "BigInt NOT NULL")]
		public long CompanyID { get; set; }

		[Association(Name = "Company_Post", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
		public Company Company
		{
			get { return _Company.Entity; }
			set { _Company.Entity = value; }
		}

		/// <summary>
		/// Workers whose PostID equals this ID.
		/// </summary>
		[Association(Name = "Post_Worker", Storage = "_Workers", ThisKey = "ID", OtherKey = "PostID")]
		public EntitySet<Worker> Workers
		{
			get { return _Workers; }
			set { _Workers.Assign(value); }
		}
	}

	/// <summary>
	/// Адрес сотрудника. Workers, Workers1 and Workers2 are the workers whose foreign, real and
	/// registration address it is.
	/// </summary>
	[Table(Name = "dbo.[OS.Address]")]
	public class Address
	{
		/// <summary>
		/// Three sets over the same Worker table, each filtered on its own column:
		/// ForeignAddressID, RealAddressID and RegistrationAddressID. One address row can therefore
		/// serve different workers in different roles.
		/// </summary>
		private readonly EntitySet<Worker> _Workers = new EntitySet<Worker>();
		private readonly EntitySet<Worker> _Workers1 = new EntitySet<Worker>();
		private readonly EntitySet<Worker> _Workers2 = new EntitySet<Worker>();

		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
		public long ID { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		/// <summary>
		/// TinyInt maps to byte?, so values run from 0 to 255 and null stays allowed.
		/// </summary>
		[Column(DbType = "TinyInt")]
		public byte? AddressType { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string Country { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string Region { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string District { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string PlanningStructure { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string City { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string InhabitedLocality { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string Street { get; set; }

		/// <summary>
		/// NVarChar(6): a postcode longer than six characters does not fit.
		/// </summary>
		[Column(DbType = "NVarChar(6)")]
		public string Postcode { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string House { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string Housing { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string Apartment { get; set; }

		[Column(DbType = "NVarChar(250)")]
		public string ForeignAddress { get; set; }

		[Column(DbType = "NVarChar(23)")]
		public string KladrCode { get; set; }

		[Column(DbType = "UniqueIdentifier")]
		public Guid? FiasIdentifier { get; set; }

		[Association(Name = "Address_Worker", Storage = "_Workers", ThisKey = "ID", OtherKey = "ForeignAddressID")]
		public EntitySet<Worker> Workers
		{
			get { return _Workers; }
			set { _Workers.Assign(value); }
		}

		[Association(Name = "Address_Worker1", Storage = "_Workers1", ThisKey = "ID", OtherKey = "RealAddressID")]
		public EntitySet<Worker> Workers1
		{
			get { return _Workers1; }
			set { _Workers1.Assign(value); }
		}

		[Association(Name = "Address_Worker2", Storage = "_Workers2", ThisKey = "ID", OtherKey = "RegistrationAddressID")]
		public EntitySet<Worker> Workers2
		{
			get { return _Workers2; }
			set { _Workers2.Assign(value); }
		}
	}

	/// <summary>
	/// Документ, удостоверяющий личность; its key is the key of its worker.
	/// </summary>
	[Table(Name = "dbo.[OS.IdentityDocument]")]
	public class IdentityDocument
	{
		private EntityRef<Worker> _Worker;

		/// <summary>
		/// Not generated by the database: the caller sets ID to the owning worker's key, because
		/// the Worker association matches this ID with Worker.ID.
		/// </summary>
		[Column(IsPrimaryKey = true, DbType = "BigInt NOT NULL")]
		public long ID { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "NVarChar(512) NOT NULL", CanBeNull = false)]
		public string DocumentType { get; set; }

		[Column(DbType = "NVarChar(15)")]
		public string SeriesPart1 { get; set; }

		[Column(DbType = "NVarChar(15)")]
		public string SeriesPart2 { get; set; }

		[Column(DbType = "NVarChar(30)")]
		public string SerialNumber { get; set; }

		[Column(DbType = "DateTime")]
		public DateTime? ReceiptDate { get; set; }

		[Column(DbType = "NVarChar(7)")]
		public string GivenOutCode { get; set; }

		[Column(DbType = "NVarChar(100)")]
		public string GivenOutDepartmentName { get; set; }

		/// <summary>
		/// ThisKey and OtherKey are both ID, so the document and its worker share one key, and a
		/// worker has at most one document row.
		/// </summary>
		[Association(Name = "Worker_IdentityDocument", Storage = "_Worker", ThisKey = "ID", OtherKey = "ID", IsForeignKey = true)]
		public Worker Worker
		{
			get { return _Worker.Entity; }
			set { _Worker.Entity = value; }
		}
	}

	/// <summary>
	/// Трудовой контракт; its key is the key of its worker.
	/// </summary>
	[Table(Name = "dbo.[OS.EmploymentContract]")]
	public class EmploymentContract
	{
		private EntityRef<Worker> _Worker;

		/// <summary>
		/// Set by the caller to the worker's key, as for IdentityDocument; this table has no
		/// identity column.
		/// </summary>
		[Column(IsPrimaryKey = true, DbType = "BigInt NOT NULL")]
		public long ID { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "NVarChar(30)")]
		public string ContractNumber { get; set; }

		[Column(DbType = "DateTime")]
		public DateTime? ContractDate { get; set; }

		/// <summary>
		/// TinyInt columns read as byte?, so only 0 to 255 or null fit.
		/// </summary>
		[Column(DbType = "TinyInt")]
		public byte? ContractType { get; set; }

		[Column(DbType = "TinyInt")]
		public byte? ProbationPeriod { get; set; }

		[Association(Name = "Worker_EmploymentContract", Storage = "_Worker", ThisKey = "ID", OtherKey = "ID", IsForeignKey = true)]
		public Worker Worker
		{
			get { return _Worker.Entity; }
			set { _Worker.Entity = value; }
		}
	}

	/// <summary>
	/// Место рождения; its key is the key of its worker.
	/// </summary>
	[Table(Name = "dbo.[OS.Birthplace]")]
	public class Birthplace
	{
		private EntityRef<Worker> _Worker;

		/// <summary>
		/// Birthplace shares its worker's key. Set ID to Worker.ID before insert, since the
		/// database does not generate it.
		/// </summary>
		[Column(IsPrimaryKey = true, DbType = "BigInt NOT NULL")]
		public long ID { get; set; }

		[Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
		public string Identifier { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string City { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string District { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string Region { get; set; }

		[Column(DbType = "NVarChar(50)")]
		public string Country { get; set; }

		[Association(Name = "Worker_Birthplace", Storage = "_Worker", ThisKey = "ID", OtherKey = "ID", IsForeignKey = true)]
		public Worker Worker
		{
			get { return _Worker.Entity; }
			set { _Worker.Entity = value; }
		}
	}
}
