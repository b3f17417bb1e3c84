/*
 * Entity Framework model classes for the demo org structure database: an ObjectContext that hands
 * out entity sets, and EntityObject types whose setters report every change to the context's
 * tracker. The assembly-level EdmRelationship attributes declare each association by name, roles
 * and multiplicity. A Company has many posts, divisions and workers. An address, post or division
 * has many workers, with three separate address links. A worker has at most one birthplace,
 * contract and identity document. Navigation properties such as OS_Division.Company look these
 * names up at run time, so their strings must match the attributes. Changes reach the database
 * only through the context's SaveChanges.
 */
using System;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.UnitOfWork.EntityFramework.Entity;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_Post_0_0", "Company", RelationshipMultiplicity.One, typeof(Company), "OS_Post", RelationshipMultiplicity.Many, typeof(OS_Post))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_Division_0_0", "Company", RelationshipMultiplicity.One, typeof(Company), "OS_Division", RelationshipMultiplicity.Many, typeof(OS_Division))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_5_0", "Company", RelationshipMultiplicity.One, typeof(Company), "OS_Worker", RelationshipMultiplicity.Many, typeof(OS_Worker))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_0_0", "OS_Address", RelationshipMultiplicity.ZeroOrOne, typeof(OS_Address), "OS_Worker", RelationshipMultiplicity.Many, typeof(OS_Worker))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_1_0", "OS_Address", RelationshipMultiplicity.ZeroOrOne, typeof(OS_Address), "OS_Worker", RelationshipMultiplicity.Many, typeof(OS_Worker))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_3_0", "OS_Address", RelationshipMultiplicity.ZeroOrOne, typeof(OS_Address), "OS_Worker", RelationshipMultiplicity.Many, typeof(OS_Worker))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_2_0", "OS_Post", RelationshipMultiplicity.ZeroOrOne, typeof(OS_Post), "OS_Worker", RelationshipMultiplicity.Many, typeof(OS_Worker))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_4_0", "OS_Division", RelationshipMultiplicity.ZeroOrOne, typeof(OS_Division), "OS_Worker", RelationshipMultiplicity.Many, typeof(OS_Worker))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_Birthplace_0_0", "OS_Worker", RelationshipMultiplicity.One, typeof(OS_Worker), "OS_Birthplace", RelationshipMultiplicity.ZeroOrOne, typeof(OS_Birthplace))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_EmploymentContract_0_0", "OS_Worker", RelationshipMultiplicity.One, typeof(OS_Worker), "OS_EmploymentContract", RelationshipMultiplicity.ZeroOrOne, typeof(OS_EmploymentContract))]
[assembly: EdmRelationshipAttribute("OrgStructureDemoDBModel", "FK_OS_IdentityDocument_0_0", "OS_Worker", RelationshipMultiplicity.One, typeof(OS_Worker), "OS_IdentityDocument", RelationshipMultiplicity.ZeroOrOne, typeof(OS_IdentityDocument))]

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel
{
	/// <summary>
	/// Context of the demo database of the org structure; its model and store come from the
	/// connection string named OrgStructureDBEntities.
	/// </summary>
	public partial class OrgStructureDBEntities : ObjectContext
	{
		/// <summary>
		/// Each field stays null until its property is first read. The property then creates the
		/// ObjectSet once and keeps it, so later reads return the same instance.
		/// </summary>
		private ObjectSet<OS_Worker> _OS_Worker;
		private ObjectSet<OS_Post> _OS_Post;
		private ObjectSet<OS_Division> _OS_Division;
		/// <summary>
		/// One set holds every address, whichever of the three worker links points at it.
		/// </summary>
		private ObjectSet<OS_Address> _OS_Address;
		private ObjectSet<OS_IdentityDocument> _OS_IdentityDocument;
		private ObjectSet<Company> _Company;

		/// <summary>
		/// The first argument makes Entity Framework look up the connection string named
		/// OrgStructureDBEntities in the application configuration; that entry also names the model
		/// metadata. The second argument is the default container name under which set names such
		/// as "OS_Worker" are resolved. A missing configuration entry makes this constructor throw.
		/// </summary>
		public OrgStructureDBEntities() : base("name=OrgStructureDBEntities", "OrgStructureDBEntities")
		{
		}

		public ObjectSet<OS_Worker> OS_Worker
		{
			// CreateObjectSet resolves "OS_Worker" in the default container and throws if no such
			// set exists; the ?? assignment makes that happen only on the first read.
			get { return _OS_Worker ?? (_OS_Worker = CreateObjectSet<OS_Worker>("OS_Worker")); }
		}

		public ObjectSet<OS_Post> OS_Post
		{
			// Posts. The OS_Post type is a Company's child by FK_OS_Post_0_0 and a worker's
			// optional post by FK_OS_Worker_2_0.
			get { return _OS_Post ?? (_OS_Post = CreateObjectSet<OS_Post>("OS_Post")); }
		}

		public ObjectSet<OS_Division> OS_Division
		{
			// Division rows; each division's Company is reached through OS_Division.Company.
			get { return _OS_Division ?? (_OS_Division = CreateObjectSet<OS_Division>("OS_Division")); }
		}

		public ObjectSet<OS_Address> OS_Address
		{
			// Holds the addresses behind all three address associations of OS_Worker
			// (FK_OS_Worker_0_0, _1_0 and _3_0). Which role a row plays depends on the worker's
			// link, not on the address.
			get { return _OS_Address ?? (_OS_Address = CreateObjectSet<OS_Address>("OS_Address")); }
		}

		public ObjectSet<OS_IdentityDocument> OS_IdentityDocument
		{
			// Identity documents are read through this set; each row belongs to one worker by
			// FK_OS_IdentityDocument_0_0.
			get { return _OS_IdentityDocument ?? (_OS_IdentityDocument = CreateObjectSet<OS_IdentityDocument>("OS_IdentityDocument")); }
		}

		public ObjectSet<Company> Company
		{
			// Company is both the type and the set name, so queries start from context.Company.
			get { return _Company ?? (_Company = CreateObjectSet<Company>("Company")); }
		}
	}

	/// <summary>
	/// Организация, которой принадлежат подразделения, должности и сотрудники.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName = "OrgStructureDemoDBModel", Name = "Company")]
	[Serializable()]
	[DataContractAttribute(IsReference = true)]
	public class Company : EntityObject, IStoreEntity
	{
		private long _ID;
		private string _Identifier;
		private string _Inn;

		/// <summary>
		/// Part of the entity key. Once the object is tracked and not newly added,
		/// ReportPropertyChanging refuses a change to ID before the field is touched.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
		[DataMemberAttribute()]
		public long ID
		{
			get { return _ID; }
			// ReportPropertyChanging must come before the assignment, because the tracker takes
			// the original value then. ReportPropertyChanged comes after it, so the state manager
			// marks the entity Modified.
			set { ReportPropertyChanging("ID"); _ID = value; ReportPropertyChanged("ID"); }
		}

		[EdmScalarPropertyAttribute(IsNullable = false)]
		[DataMemberAttribute()]
		public string Identifier
		{
			get { return _Identifier; }
			// SetValidValue with false throws ConstraintException on null. The throw comes after
			// ReportPropertyChanging and leaves the old value in place.
			set { ReportPropertyChanging("Identifier"); _Identifier = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("Identifier"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Inn
		{
			get { return _Inn; }
			// No null check here, unlike Identifier: Inn may be null.
			set { ReportPropertyChanging("Inn"); _Inn = value; ReportPropertyChanged("Inn"); }
		}
	}

	/// <summary>
	/// Подразделение.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName = "OrgStructureDemoDBModel", Name = "OS_Division")]
	[Serializable()]
	[DataContractAttribute(IsReference = true)]
	public class OS_Division : EntityObject, IStoreEntity
	{
		/// <summary>
		/// Only these scalar fields live on the object; the Company link is kept by the
		/// relationship manager.
		/// </summary>
		private long _ID;
		private string _Identifier;
		private string _DivisionTitle;
		private string _Manager;
		private string _PhoneNumber;
		private string _Email;

		/// <summary>
		/// Same key rule and change-reporting order as Company.ID.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
		[DataMemberAttribute()]
		public long ID
		{
			get { return _ID; }
			set { ReportPropertyChanging("ID"); _ID = value; ReportPropertyChanged("ID"); }
		}

		[EdmScalarPropertyAttribute(IsNullable = false)]
		[DataMemberAttribute()]
		public string Identifier
		{
			get { return _Identifier; }
			set { ReportPropertyChanging("Identifier"); _Identifier = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("Identifier"); }
		}

		[EdmScalarPropertyAttribute(IsNullable = false)]
		[DataMemberAttribute()]
		public string DivisionTitle
		{
			get { return _DivisionTitle; }
			// DivisionTitle is required like Identifier: null throws before the field changes.
			set { ReportPropertyChanging("DivisionTitle"); _DivisionTitle = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("DivisionTitle"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Manager
		{
			get { return _Manager; }
			// Manager, PhoneNumber and Email accept any string, null included, with no check in
			// the setter.
			set { ReportPropertyChanging("Manager"); _Manager = value; ReportPropertyChanged("Manager"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string PhoneNumber
		{
			get { return _PhoneNumber; }
			set { ReportPropertyChanging("PhoneNumber"); _PhoneNumber = value; ReportPropertyChanged("PhoneNumber"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Email
		{
			get { return _Email; }
			set { ReportPropertyChanging("Email"); _Email = value; ReportPropertyChanged("Email"); }
		}

		/// <summary>
		/// Reads the related Company through the relationship FK_OS_Division_0_0. OS_Division has
		/// no CompanyID property, so this link is the only place the division's company is held.
		/// </summary>
		[EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Division_0_0", "Company")]
		public Company Company
		{
			// Value returns only what is already loaded or attached. Unless lazy loading is
			// enabled on the context, call CompanyReference.Load() or query with
			// Include("Company") first, or the getter yields null.
			get { return CompanyReference.Value; }
			// Setting Value links the two entities in the relationship manager; SaveChanges then
			// writes the Company key into the division's foreign key column.
			set { CompanyReference.Value = value; }
		}

		public EntityReference<Company> CompanyReference
		{
			// GetRelatedReference needs the full relationship name and the target role exactly as
			// the assembly attribute declares them; a mismatch throws at first access.
			get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("OrgStructureDemoDBModel.FK_OS_Division_0_0", "Company"); }
		}
	}

	/// <summary>
	/// Адрес сотрудника.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName = "OrgStructureDemoDBModel", Name = "OS_Address")]
	[Serializable()]
	[DataContractAttribute(IsReference = true)]
	public class OS_Address : EntityObject, IStoreEntity
	{
		/// <summary>
		/// ID, Identifier and the address parts below are the whole state of an address; how it
		/// relates to a worker is kept outside it.
		/// </summary>
		private long _ID;
		private string _Identifier;
		/// <summary>
		/// AddressType is long? here, so any 64-bit value or null can be set.
		/// </summary>
		private long? _AddressType;
		private string _Country;
		private string _Region;
		private string _District;
		private string _PlanningStructure;
		private string _City;
		private string _InhabitedLocality;
		private string _Street;
		private string _Postcode;
		private string _House;
		private string _Housing;
		private string _Apartment;
		private string _ForeignAddress;
		private string _KladrCode;
		private Guid? _FiasIdentifier;

		[EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
		[DataMemberAttribute()]
		public long ID
		{
			get { return _ID; }
			set { ReportPropertyChanging("ID"); _ID = value; ReportPropertyChanged("ID"); }
		}

		[EdmScalarPropertyAttribute(IsNullable = false)]
		[DataMemberAttribute()]
		public string Identifier
		{
			get { return _Identifier; }
			// The only required property of an address: null throws ConstraintException, while
			// every other field accepts null.
			set { ReportPropertyChanging("Identifier"); _Identifier = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("Identifier"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public long? AddressType
		{
			get { return _AddressType; }
			set { ReportPropertyChanging("AddressType"); _AddressType = value; ReportPropertyChanged("AddressType"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Country
		{
			get { return _Country; }
			set { ReportPropertyChanging("Country"); _Country = value; ReportPropertyChanged("Country"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Region
		{
			get { return _Region; }
			set { ReportPropertyChanging("Region"); _Region = value; ReportPropertyChanged("Region"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string District
		{
			get { return _District; }
			set { ReportPropertyChanging("District"); _District = value; ReportPropertyChanged("District"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string PlanningStructure
		{
			get { return _PlanningStructure; }
			set { ReportPropertyChanging("PlanningStructure"); _PlanningStructure = value; ReportPropertyChanged("PlanningStructure"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string City
		{
			get { return _City; }
			set { ReportPropertyChanging("City"); _City = value; ReportPropertyChanged("City"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string InhabitedLocality
		{
			get { return _InhabitedLocality; }
			set { ReportPropertyChanging("InhabitedLocality"); _InhabitedLocality = value; ReportPropertyChanged("InhabitedLocality"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Street
		{
			get { return _Street; }
			set { ReportPropertyChanging("Street"); _Street = value; ReportPropertyChanged("Street"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Postcode
		{
			get { return _Postcode; }
			set { ReportPropertyChanging("Postcode"); _Postcode = value; ReportPropertyChanged("Postcode"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string House
		{
			get { return _House; }
			set { ReportPropertyChanging("House"); _House = value; ReportPropertyChanged("House"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Housing
		{
			get { return _Housing; }
			set { ReportPropertyChanging("Housing"); _Housing = value; ReportPropertyChanged("Housing"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Apartment
		{
			get { return _Apartment; }
			set { ReportPropertyChanging("Apartment"); _Apartment = value; ReportPropertyChanged("Apartment"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string ForeignAddress
		{
			get { return _ForeignAddress; }
			// ForeignAddress is a separate free-text field; nothing here ties it to Country or to
			// the structured parts.
			set { ReportPropertyChanging("ForeignAddress"); _ForeignAddress = value; ReportPropertyChanged("ForeignAddress"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string KladrCode
		{
			get { return _KladrCode; }
			set { ReportPropertyChanging("KladrCode"); _KladrCode = value; ReportPropertyChanged("KladrCode"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public Guid? FiasIdentifier
		{
			get { return _FiasIdentifier; }
			set { ReportPropertyChanging("FiasIdentifier"); _FiasIdentifier = value; ReportPropertyChanged("FiasIdentifier"); }
		}
	}

	/// <summary>
	/// Место рождения сотрудника.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName = "OrgStructureDemoDBModel", Name = "OS_Birthplace")]
	[Serializable()]
	[DataContractAttribute(IsReference = true)]
	public class OS_Birthplace : EntityObject, IStoreEntity
	{
		private long _ID;
		private string _Identifier;
		private string _City;
		private string _District;
		private string _Region;
		private string _Country;

		/// <summary>
		/// Key of the birthplace row. The model links each birthplace to exactly one worker through
		/// FK_OS_Birthplace_0_0, though no navigation property is declared here.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
		[DataMemberAttribute()]
		public long ID
		{
			get { return _ID; }
			set { ReportPropertyChanging("ID"); _ID = value; ReportPropertyChanged("ID"); }
		}

		[EdmScalarPropertyAttribute(IsNullable = false)]
		[DataMemberAttribute()]
		public string Identifier
		{
			get { return _Identifier; }
			// Required, like every Identifier in this model.
			set { ReportPropertyChanging("Identifier"); _Identifier = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("Identifier"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string City
		{
			get { return _City; }
			// City, District, Region and Country are free text that may be null.
			set { ReportPropertyChanging("City"); _City = value; ReportPropertyChanged("City"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string District
		{
			get { return _District; }
			set { ReportPropertyChanging("District"); _District = value; ReportPropertyChanged("District"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Region
		{
			get { return _Region; }
			set { ReportPropertyChanging("Region"); _Region = value; ReportPropertyChanged("Region"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string Country
		{
			get { return _Country; }
			set { ReportPropertyChanging("Country"); _Country = value; ReportPropertyChanged("Country"); }
		}
	}

	/// <summary>
	/// Трудовой контракт сотрудника.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName = "OrgStructureDemoDBModel", Name = "OS_EmploymentContract")]
	[Serializable()]
	[DataContractAttribute(IsReference = true)]
	public class OS_EmploymentContract : EntityObject, IStoreEntity
	{
		private long _ID;
		private string _Identifier;
		private string _ContractNumber;
		private DateTime? _ContractDate;
		/// <summary>
		/// ContractType and ProbationPeriod are long? and take null; neither setter checks the
		/// range.
		/// </summary>
		private long? _ContractType;
		private long? _ProbationPeriod;

		/// <summary>
		/// Contract key. By FK_OS_EmploymentContract_0_0 a worker has at most one contract, and a
		/// contract always has a worker.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
		[DataMemberAttribute()]
		public long ID
		{
			get { return _ID; }
			set { ReportPropertyChanging("ID"); _ID = value; ReportPropertyChanged("ID"); }
		}

		[EdmScalarPropertyAttribute(IsNullable = false)]
		[DataMemberAttribute()]
		public string Identifier
		{
			get { return _Identifier; }
			set { ReportPropertyChanging("Identifier"); _Identifier = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("Identifier"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string ContractNumber
		{
			get { return _ContractNumber; }
			set { ReportPropertyChanging("ContractNumber"); _ContractNumber = value; ReportPropertyChanged("ContractNumber"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public DateTime? ContractDate
		{
			get { return _ContractDate; }
			set { ReportPropertyChanging("ContractDate"); _ContractDate = value; ReportPropertyChanged("ContractDate"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public long? ContractType
		{
			get { return _ContractType; }
			set { ReportPropertyChanging("ContractType"); _ContractType = value; ReportPropertyChanged("ContractType"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public long? ProbationPeriod
		{
			get { return _ProbationPeriod; }
			set { ReportPropertyChanging("ProbationPeriod"); _ProbationPeriod = value; ReportPropertyChanged("ProbationPeriod"); }
		}
	}

	/// <summary>
	/// Документ, удостоверяющий личность сотрудника.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName = "OrgStructureDemoDBModel", Name = "OS_IdentityDocument")]
	[Serializable()]
	[DataContractAttribute(IsReference = true)]
	public class OS_IdentityDocument : EntityObject, IStoreEntity
	{
		private long _ID;
		private string _Identifier;
		private string _DocumentType;
		private string _SeriesPart1;
		private string _SeriesPart2;
		private string _SerialNumber;
		private DateTime? _ReceiptDate;
		private string _GivenOutCode;
		private string _GivenOutDepartmentName;

		/// <summary>
		/// Key. FK_OS_IdentityDocument_0_0 gives each worker zero or one identity document.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
		[DataMemberAttribute()]
		public long ID
		{
			get { return _ID; }
			set { ReportPropertyChanging("ID"); _ID = value; ReportPropertyChanged("ID"); }
		}

		[EdmScalarPropertyAttribute(IsNullable = false)]
		[DataMemberAttribute()]
		public string Identifier
		{
			get { return _Identifier; }
			set { ReportPropertyChanging("Identifier"); _Identifier = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("Identifier"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string DocumentType
		{
			get { return _DocumentType; }
			// DocumentType has no null check, so a document without a type is accepted in memory.
			set { ReportPropertyChanging("DocumentType"); _DocumentType = value; ReportPropertyChanged("DocumentType"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string SeriesPart1
		{
			get { return _SeriesPart1; }
			set { ReportPropertyChanging("SeriesPart1"); _SeriesPart1 = value; ReportPropertyChanged("SeriesPart1"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string SeriesPart2
		{
			get { return _SeriesPart2; }
			set { ReportPropertyChanging("SeriesPart2"); _SeriesPart2 = value; ReportPropertyChanged("SeriesPart2"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string SerialNumber
		{
			get { return _SerialNumber; }
			set { ReportPropertyChanging("SerialNumber"); _SerialNumber = value; ReportPropertyChanged("SerialNumber"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public DateTime? ReceiptDate
		{
			get { return _ReceiptDate; }
			set { ReportPropertyChanging("ReceiptDate"); _ReceiptDate = value; ReportPropertyChanged("ReceiptDate"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string GivenOutCode
		{
			get { return _GivenOutCode; }
			// Free text with no length or format check in the setter.
			set { ReportPropertyChanging("GivenOutCode"); _GivenOutCode = value; ReportPropertyChanged("GivenOutCode"); }
		}

		[EdmScalarPropertyAttribute()]
		[DataMemberAttribute()]
		public string GivenOutDepartmentName
		{
			get { return _GivenOutDepartmentName; }
			// Like the other optional fields, this is set without validation. The setter still
			// reports the change, so SaveChanges updates the column.
			set { ReportPropertyChanging("GivenOutDepartmentName"); _GivenOutDepartmentName = value; ReportPropertyChanged("GivenOutDepartmentName"); }
		}
	}
}
