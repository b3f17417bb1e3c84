/*
 * Maps a SQL Server database through LINQ to SQL: AdminDataContext exposes the Address, Company,
 * User, CompanyUser and CompanyUserDisabledDepartment tables and one table-valued function. The
 * entity classes below carry the column and association attributes that a shared
 * AttributeMappingSource reads. Every scalar setter raises PropertyChanging before a real change
 * and PropertyChanged after it, so the context's change tracker can snapshot the row and write
 * only what changed on SubmitChanges. Company and User each own a set of CompanyUser rows whose
 * attach and detach callbacks keep back-references in step. Company also packs option bits into
 * one long Flags column. Only the parameterless constructor reads its connection string from
 * configuration and turns on eager loading.
 */
using LANBEREL.UnitOfWork.Linq2Sql;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Helpers;

namespace LANBEREL.Admin.DAL.Implementation.Content.DataContext
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="SPS.Client4.DB")]
	public class AdminDataContext : System.Data.Linq.DataContext, IDataContext
	{
		
                /// <summary>
                /// One load-options object shared by every instance. Only the parameterless
                /// constructor assigns it, so contexts built with any other constructor keep LINQ
                /// to SQL's default deferred loading of associations.
                /// </summary>
                private static DataLoadOptions _dataLoadOptions = new DataLoadOptions();

                /// <summary>
                /// Built once and shared by all contexts, so the attribute mapping is read once per
                /// type rather than once per context. The last two constructors take their own
                /// mapping source instead.
                /// </summary>
                private static System.Data.Linq.Mapping.MappingSource mappingSource;

                /// <summary>
                /// The options must be filled in here, before any instance exists, because LINQ to
                /// SQL freezes a DataLoadOptions once it is assigned to a context. A LoadWith call
                /// after that point throws.
                /// </summary>
                static AdminDataContext()
                {
                    mappingSource = new AttributeMappingSource();
                    // Each CompanyUser that is loaded brings its CompanyUserDisabledDepartments
                    // with it in the same round trip. This avoids one extra query per CompanyUser
                    // when the collection is read.
                    _dataLoadOptions.LoadWith<CompanyUser>(c => c.CompanyUserDisabledDepartments);
                }

                /// <summary>
                /// Reads a named connection string from the config file of the shell executable in
                /// the application's base directory, so it depends on that file being deployed
                /// beside the running assembly.
                /// </summary>
                public AdminDataContext() :
                        base(ConfigHelper.GetConnectionString(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("{0}.config", "LANBEREL.Infrastructure.Shell.exe")), "LANBEREL.Infrastructure.DAL.Implimentation.Properties.Settings.SPS_Client3_DBConnectionString"),
                        mappingSource)
                {
                    // Has to be set before the context runs its first query, and the constructor
                    // body is the earliest point where that can happen.
                    LoadOptions = _dataLoadOptions;
                }

                /// <summary>
                /// Unlike the parameterless constructor, this one and the ones below leave
                /// LoadOptions unset. Lazy loading of disabled departments then applies.
                /// </summary>
                public AdminDataContext(string connection) :
                        base(connection, mappingSource)
                {
                }

                public AdminDataContext(System.Data.IDbConnection connection) :
                        base(connection, mappingSource)
                {
                }

                /// <summary>
                /// This parameter hides the static mappingSource field, so the caller's mapping is
                /// used instead of the shared attribute mapping.
                /// </summary>
                public AdminDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
                        base(connection, mappingSource)
                {
                }

                public AdminDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
                        base(connection, mappingSource)
                {
                }

                /// <summary>
                /// Each get returns the context's Table for the entity type. Queries built on it
                /// are translated to SQL, and rows added to or removed from it are written on
                /// SubmitChanges.
                /// </summary>
                public System.Data.Linq.Table<Address> Addresses
                {
                        get
                        {
                                return this.GetTable<Address>();
                        }
                }

                public System.Data.Linq.Table<Company> Companies
                {
                        get
                        {
                                return this.GetTable<Company>();
                        }
                }

                public System.Data.Linq.Table<User> Users
                {
                        get
                        {
                                return this.GetTable<User>();
                        }
                }

                public System.Data.Linq.Table<CompanyUser> CompanyUsers
                {
                        get
                        {
                                return this.GetTable<CompanyUser>();
                        }
                }

                public System.Data.Linq.Table<CompanyUserDisabledDepartment> CompanyUserDisabledDepartments
                {
                        get
                        {
                                return this.GetTable<CompanyUserDisabledDepartment>();
                        }
                }

                /// <summary>
                /// IsComposable lets callers add Where, Select and other operators to the result,
                /// and the whole query is then sent to SQL as one statement. The database function
                /// name comes from this attribute.
                /// </summary>
                [System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GetAllConnections", IsComposable=true)]
                public IQueryable<GetAllConnectionsResult> GetAllConnections()
                {
                        // GetCurrentMethod hands LINQ to SQL this method's MethodInfo, and from it
                        // the FunctionAttribute above, to resolve the mapping. The method
                        // therefore has to keep its attribute and keep taking no parameters.
                        return this.CreateMethodCallQuery<GetAllConnectionsResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
                }

                /// <summary>
                /// This explicit implementation serves callers holding only IDataContext. Inside
                /// it, this.SubmitChanges binds to DataContext's public method rather than back to
                /// this one, so there is no recursion.
                /// </summary>
                void IDataContext.SubmitChanges()
                {
                        this.SubmitChanges();
                }
        }
}

namespace LANBEREL.Admin.DAL.Implementation.Content.DataContext
{
    using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// The Address entity mapped to dbo.Address, referenced by Company through its nullable Address
	/// key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Address")]
	public class Address : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event. LINQ to SQL only needs to know that the object is about to change, not which
		/// member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Postcode;
		
		private string _RegionCode;
		
		private string _Region;
		
		private string _City;
		
		private string _Locality;
		
		private string _Street;
		
		private string _House;
		
		private string _Housing;
		
		private string _Office;

		public Address()
		{
		}
		
		/// <summary>
		/// The database assigns the identity value, and AutoSync.OnInsert copies it back into _ID
		/// after an insert. New objects hold 0 until SubmitChanges completes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Events fire only on a real change, and PropertyChanging is raised before the
				// field is written so the tracker can keep the original values. Setting the same
				// value again does nothing.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// The setter does not check length. The NVarChar size only matters when the database
		/// receives the value on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Postcode", DbType="NVarChar(6)")]
		public string Postcode
		{
			get
			{
				return this._Postcode;
			}
			set
			{
				if ((this._Postcode != value))
				{
					this.SendPropertyChanging();
					this._Postcode = value;
					this.SendPropertyChanged("Postcode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegionCode", DbType="NVarChar(2)")]
		public string RegionCode
		{
			get
			{
				return this._RegionCode;
			}
			set
			{
				if ((this._RegionCode != value))
				{
					this.SendPropertyChanging();
					this._RegionCode = value;
					this.SendPropertyChanged("RegionCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Region", DbType="NVarChar(50)")]
		public string Region
		{
			get
			{
				return this._Region;
			}
			set
			{
				if ((this._Region != value))
				{
					this.SendPropertyChanging();
					this._Region = value;
					this.SendPropertyChanged("Region");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_City", DbType="NVarChar(50)")]
		public string City
		{
			get
			{
				return this._City;
			}
			set
			{
				if ((this._City != value))
				{
					this.SendPropertyChanging();
					this._City = value;
					this.SendPropertyChanged("City");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Locality", DbType="NVarChar(50)")]
		public string Locality
		{
			get
			{
				return this._Locality;
			}
			set
			{
				if ((this._Locality != value))
				{
					this.SendPropertyChanging();
					this._Locality = value;
					this.SendPropertyChanged("Locality");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Street", DbType="NVarChar(50)")]
		public string Street
		{
			get
			{
				return this._Street;
			}
			set
			{
				if ((this._Street != value))
				{
					this.SendPropertyChanging();
					this._Street = value;
					this.SendPropertyChanged("Street");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_House", DbType="NVarChar(8)")]
		public string House
		{
			get
			{
				return this._House;
			}
			set
			{
				if ((this._House != value))
				{
					this.SendPropertyChanging();
					this._House = value;
					this.SendPropertyChanged("House");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Housing", DbType="NVarChar(8)")]
		public string Housing
		{
			get
			{
				return this._Housing;
			}
			set
			{
				if ((this._Housing != value))
				{
					this.SendPropertyChanging();
					this._Housing = value;
					this.SendPropertyChanged("Housing");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Office", DbType="NVarChar(8)")]
		public string Office
		{
			get
			{
				return this._Office;
			}
			set
			{
				if ((this._Office != value))
				{
					this.SendPropertyChanging();
					this._Office = value;
					this.SendPropertyChanged("Office");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can add behaviour. Subscribers added while no one was listening
		/// would not have seen earlier changes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// The Company entity mapped to dbo.Company. It owns its CompanyUser rows and optionally
	/// references one Address.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Company")]
	public class Company : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private string _CompanyFullName;
		
		private string _FirstName;
		
		private string _MiddleName;
		
		private string _LastName;
		
		private string _CompanyShortName;
		
		/// <summary>
		/// A bit set read and written through GetFlags and SetFlags using CompanyFlags values cast
		/// to long.
		/// </summary>
		private long _Flags;
		
		private string _Inn;
		
		private string _Ogrn;
		
		private string _CeoThumbprint;
		
		private int _TaxpayerType;
		
		private string _PhoneNumber;
		
		/// <summary>
		/// Raw foreign-key value for the Address association. _Address1 below holds the matching
		/// entity reference, and the two back each other.
		/// </summary>
		private System.Nullable<long> _Address;
		
		private string _OKVED;
		
		private string _OKTMO;
		
		private string _OKATO;
		
		private string _OKOPF2;
		
		private string _OKOPF5;
		
		private string _OKFS;
		
		private string _OKOGU;
		
		private string _OKDP;

		private bool _CanAutoExchangeMail;

		private string _CompanyNameComment;

		/// <summary>
		/// The CompanyUser rows linked by CompanyID, created in the constructor with attach and
		/// detach callbacks.
		/// </summary>
		private EntitySet<CompanyUser> _CompanyUsers;
		
		private EntityRef<Address> _Address1;

		public Company()
		{
			// The callbacks run whenever a CompanyUser is added to or removed from this set,
			// including through Assign. They keep each row's Company reference pointing at the
			// owning company.
			this._CompanyUsers = new EntitySet<CompanyUser>(new Action<CompanyUser>(this.attach_CompanyUsers), new Action<CompanyUser>(this.detach_CompanyUsers));
			// Starts with nothing loaded or assigned, so HasLoadedOrAssignedValue is false and the
			// Address key can still be set directly.
			this._Address1 = default(EntityRef<Address>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column rejects null. The setter itself still
		/// accepts null, and the database refuses it on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identifier", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier
		{
			get
			{
				return this._Identifier;
			}
			set
			{
				if ((this._Identifier != value))
				{
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyFullName", DbType="NVarChar(500)")]
		public string CompanyFullName
		{
			get
			{
				return this._CompanyFullName;
			}
			set
			{
				if ((this._CompanyFullName != value))
				{
					this.SendPropertyChanging();
					this._CompanyFullName = value;
					this.SendPropertyChanged("CompanyFullName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(50)")]
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				if ((this._FirstName != value))
				{
					this.SendPropertyChanging();
					this._FirstName = value;
					this.SendPropertyChanged("FirstName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiddleName", DbType="NVarChar(50)")]
		public string MiddleName
		{
			get
			{
				return this._MiddleName;
			}
			set
			{
				if ((this._MiddleName != value))
				{
					this.SendPropertyChanging();
					this._MiddleName = value;
					this.SendPropertyChanged("MiddleName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="NVarChar(50)")]
		public string LastName
		{
			get
			{
				return this._LastName;
			}
			set
			{
				if ((this._LastName != value))
				{
					this.SendPropertyChanging();
					this._LastName = value;
					this.SendPropertyChanged("LastName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyShortName", DbType="NVarChar(500)")]
		public string CompanyShortName
		{
			get
			{
				return this._CompanyShortName;
			}
			set
			{
				if ((this._CompanyShortName != value))
				{
					this.SendPropertyChanging();
					this._CompanyShortName = value;
					this.SendPropertyChanged("CompanyShortName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flags", DbType="BigInt NOT NULL")]
		public long Flags
		{
			get
			{
				return this._Flags;
			}
			set
			{
				if ((this._Flags != value))
				{
					this.SendPropertyChanging();
					this._Flags = value;
					this.SendPropertyChanged("Flags");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Inn", DbType="NVarChar(12) NOT NULL", CanBeNull=false)]
		public string Inn
		{
			get
			{
				return this._Inn;
			}
			set
			{
				if ((this._Inn != value))
				{
					this.SendPropertyChanging();
					this._Inn = value;
					this.SendPropertyChanged("Inn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ogrn", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string Ogrn
		{
			get
			{
				return this._Ogrn;
			}
			set
			{
				if ((this._Ogrn != value))
				{
					this.SendPropertyChanging();
					this._Ogrn = value;
					this.SendPropertyChanged("Ogrn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CeoThumbprint", DbType="NVarChar(40)")]
		public string CeoThumbprint
		{
			get
			{
				return this._CeoThumbprint;
			}
			set
			{
				if ((this._CeoThumbprint != value))
				{
					this.SendPropertyChanging();
					this._CeoThumbprint = value;
					this.SendPropertyChanged("CeoThumbprint");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxpayerType", DbType="Int NOT NULL")]
		public int TaxpayerType
		{
			get
			{
				return this._TaxpayerType;
			}
			set
			{
				if ((this._TaxpayerType != value))
				{
					this.SendPropertyChanging();
					this._TaxpayerType = value;
					this.SendPropertyChanged("TaxpayerType");
				}
			}
		}
		
		/// <summary>
		/// No DbType is given, so the column type is inferred from the CLR string type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhoneNumber")]
		public string PhoneNumber
		{
			get
			{
				return this._PhoneNumber;
			}
			set
			{
				if ((this._PhoneNumber != value))
				{
					this.SendPropertyChanging();
					this._PhoneNumber = value;
					this.SendPropertyChanged("PhoneNumber");
				}
			}
		}
		
		/// <summary>
		/// Once CompanyAddress has been loaded or assigned, changing the raw key here throws
		/// ForeignKeyReferenceAlreadyHasValueException. After that point, the association has to be
		/// changed through CompanyAddress instead. Writing the same value is still allowed because
		/// the inequality test comes first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="BigInt")]
		public System.Nullable<long> Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					if (this._Address1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKVED", DbType="NVarChar(8)")]
		public string OKVED
		{
			get
			{
				return this._OKVED;
			}
			set
			{
				if ((this._OKVED != value))
				{
					this.SendPropertyChanging();
					this._OKVED = value;
					this.SendPropertyChanged("OKVED");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKTMO", DbType="NVarChar(11)")]
		public string OKTMO
		{
			get
			{
				return this._OKTMO;
			}
			set
			{
				if ((this._OKTMO != value))
				{
					this.SendPropertyChanging();
					this._OKTMO = value;
					this.SendPropertyChanged("OKTMO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKATO", DbType="NVarChar(11)")]
		public string OKATO
		{
			get
			{
				return this._OKATO;
			}
			set
			{
				if ((this._OKATO != value))
				{
					this.SendPropertyChanging();
					this._OKATO = value;
					this.SendPropertyChanged("OKATO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKOPF2", DbType="NVarChar(2)")]
		public string OKOPF2
		{
			get
			{
				return this._OKOPF2;
			}
			set
			{
				if ((this._OKOPF2 != value))
				{
					this.SendPropertyChanging();
					this._OKOPF2 = value;
					this.SendPropertyChanged("OKOPF2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKOPF5", DbType="NVarChar(5)")]
		public string OKOPF5
		{
			get
			{
				return this._OKOPF5;
			}
			set
			{
				if ((this._OKOPF5 != value))
				{
					this.SendPropertyChanging();
					this._OKOPF5 = value;
					this.SendPropertyChanged("OKOPF5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKFS", DbType="NVarChar(2)")]
		public string OKFS
		{
			get
			{
				return this._OKFS;
			}
			set
			{
				if ((this._OKFS != value))
				{
					this.SendPropertyChanging();
					this._OKFS = value;
					this.SendPropertyChanged("OKFS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKOGU", DbType="NVarChar(7)")]
		public string OKOGU
		{
			get
			{
				return this._OKOGU;
			}
			set
			{
				if ((this._OKOGU != value))
				{
					this.SendPropertyChanging();
					this._OKOGU = value;
					this.SendPropertyChanged("OKOGU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKDP", DbType="NVarChar(12)")]
		public string OKDP
		{
			get
			{
				return this._OKDP;
			}
			set
			{
				if ((this._OKDP != value))
				{
					this.SendPropertyChanging();
					this._OKDP = value;
					this.SendPropertyChanged("OKDP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanAutoExchangeMail", DbType="BIT NOT NULL")]
		public bool CanAutoExchangeMail
		{
			get
			{
				return this._CanAutoExchangeMail;
			}
			set
			{
				if ((this._CanAutoExchangeMail != value))
				{
					this.SendPropertyChanging();
					this._CanAutoExchangeMail = value;
					this.SendPropertyChanged("CanAutoExchangeMail");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyNameComment", DbType="NVarChar(100)")]
		public string CompanyNameComment
		{
			get
			{
				return this._CompanyNameComment;
			}
			set
			{
				if ((this._CompanyNameComment != value))
				{
					this.SendPropertyChanging();
					this._CompanyNameComment = value;
					this.SendPropertyChanged("CompanyNameComment");
				}
			}
		}
		
		/// <summary>
		/// Rows in CompanyUser whose CompanyID equals this ID. Assign replaces the set's contents,
		/// so the detach and attach callbacks run for the rows removed and added.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_CompanyUser", Storage="_CompanyUsers", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<CompanyUser> CompanyUsers
		{
			get
			{
				return this._CompanyUsers;
			}
			set
			{
				this._CompanyUsers.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks Company as the side holding the key. The Address property's value is
		/// matched against Address.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Company", Storage="_Address1", ThisKey="Address", OtherKey="ID", IsForeignKey=true)]
		public Address CompanyAddress
		{
			get
			{
				return this._Address1.Entity;
			}
			set
			{
				// The comparison is by reference. This setter changes only the referenced entity
				// in _Address1 and does not write the Address key field itself.
				if ((this._Address1.Entity != value))
				{
					this.SendPropertyChanging();
					this._Address1.Entity = value;
					this.SendPropertyChanged("CompanyAddress");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on the company first so the change is tracked, then points the
		/// added row back at this company.
		/// </summary>
		private void attach_CompanyUsers(CompanyUser entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		/// <summary>
		/// Clears the removed row's Company reference after notifying that this company is
		/// changing.
		/// </summary>
		private void detach_CompanyUsers(CompanyUser entity )
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}

		/// <summary>
		/// With all set, every requested bit must be on; otherwise any one is enough. For example,
		/// Flags 5 (binary 101) against flags 3 (binary 011) gives 5 &amp; 3 = 1, so all returns
		/// false and any returns true. With flags 0, all always returns true and any always returns
		/// false.
		/// </summary>
		public bool GetFlags(CompanyFlags flags, bool all)
		{
			if (all)
				return (this.Flags & (long)flags) == (long)flags;
			else
				return (this.Flags & (long)flags) != 0;
		}

		/// <summary>
		/// Defaults to requiring every requested bit.
		/// </summary>
		public bool GetFlags(CompanyFlags flags)
		{
			return GetFlags(flags, true);
		}

		/// <summary>
		/// A true value ORs the bits in, and a false value ANDs them out with the complement. For
		/// example, Flags 5 with flags 3 becomes 7 when set and 4 when cleared. Assigning through
		/// Flags means events fire only if the number actually changes.
		/// </summary>
		public void SetFlags(CompanyFlags flags, bool value)
		{
			this.Flags = value ? this.Flags | (long)flags : this.Flags & ~(long)flags;
		}
	}
	
	/// <summary>
	/// The table name is bracketed because USER is a reserved word in T-SQL.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[User]")]
	public class User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private string _SecurityIdentifier;
		
		private bool _IsAdmin;

        private string _DisplayName;

        private string _Login;
        
		private EntitySet<CompanyUser> _CompanyUsers;

		public User()
		{
			// As in Company, the callbacks keep each CompanyUser's User reference in step with
			// membership in this set.
			this._CompanyUsers = new EntitySet<CompanyUser>(new Action<CompanyUser>(this.attach_CompanyUsers), new Action<CompanyUser>(this.detach_CompanyUsers));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identifier", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier
		{
			get
			{
				return this._Identifier;
			}
			set
			{
				if ((this._Identifier != value))
				{
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecurityIdentifier", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string SecurityIdentifier
		{
			get
			{
				return this._SecurityIdentifier;
			}
			set
			{
				if ((this._SecurityIdentifier != value))
				{
					this.SendPropertyChanging();
					this._SecurityIdentifier = value;
					this.SendPropertyChanged("SecurityIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAdmin", DbType="bit")]
		public bool IsAdmin
		{
			get
			{
				return this._IsAdmin;
			}
			set
			{
				if ((this._IsAdmin != value))
				{
					this.SendPropertyChanging();
					this._IsAdmin = value;
					this.SendPropertyChanged("IsAdmin");
				}
			}
		}

        /// <summary>
        /// UpdateCheck.WhenChanged makes this column part of the optimistic-concurrency WHERE
        /// clause only when its value was modified. Columns with the default take part on every
        /// update.
        /// </summary>
        [Column(Storage = "_DisplayName", DbType = "NVARCHAR(1024)", UpdateCheck = UpdateCheck.WhenChanged)]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                if ((this._DisplayName != value))
                {
                    this.SendPropertyChanging();
                    this._DisplayName = value;
                    this.SendPropertyChanged("DisplayName");
                }
            }
        }

        [Column(Storage = "_Login", DbType = "NVARCHAR(1024)", UpdateCheck = UpdateCheck.WhenChanged)]
        public string Login
        {
            get
            {
                return this._Login;
            }
            set
            {
                if ((this._Login != value))
                {
                    this.SendPropertyChanging();
                    this._Login = value;
                    this.SendPropertyChanged("Login");
                }
            }
        }

        /// <summary>
        /// Rows in CompanyUser whose UserID equals this user's ID. The set's callbacks keep each
        /// row's User reference in step.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_CompanyUser", Storage="_CompanyUsers", ThisKey="ID", OtherKey="UserID")]
		public EntitySet<CompanyUser> CompanyUsers
		{
			get
			{
				return this._CompanyUsers;
			}
			set
			{
				this._CompanyUsers.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Notifies that this user is changing, then points the added row's User at this instance.
		/// </summary>
		private void attach_CompanyUsers(CompanyUser entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		/// <summary>
		/// Notifies first, then clears the removed row's User reference.
		/// </summary>
		private void detach_CompanyUsers(CompanyUser entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
	}
}
