/*
 * LINQ to SQL context for the LANBEREL.DB database. It exposes one Table<T> property per mapped
 * entity, four stored-procedure wrappers for the Lock and MailExchangeLock tables, two composable
 * table-valued functions, and helpers that create and look up Setting rows. A static constructor
 * builds one mapping source and one set of eager-load rules, and every instance shares them. Only
 * the bool constructor applies those rules. Inserts queued by CreateSetting, or through the
 * tables, reach the database only when SubmitChanges runs, either directly or through
 * IDataContext.
 */
#pragma warning disable 1591

namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using LANBEREL.Repository.Enums;
    using LANBEREL.UnitOfWork.Linq2Sql;


	/// <summary>
	/// Mapped to the LANBEREL.DB database. It implements IDataContext so callers can submit changes
	/// through that interface without depending on the LINQ to SQL type.
	/// </summary>
	[Database(Name="LANBEREL.DB")]
	internal class InfrastructureDataContext : System.Data.Linq.DataContext, IDataContext
	{
		
		/// <summary>
		/// A single instance is shared by every context that asks for eager loading. LINQ to SQL
		/// accepts LoadOptions only before a context runs its first query.
		/// </summary>
		private static System.Data.Linq.DataLoadOptions _dataLoadOptions;

        /// <summary>
        /// One AttributeMappingSource is reused so the mapping model built from the entity
        /// attributes is created once, not per context.
        /// </summary>
        private static System.Data.Linq.Mapping.MappingSource mappingSource;

        /// <summary>
        /// Runs once, before the first instance is created.
        /// </summary>
        static InfrastructureDataContext()
        {
            mappingSource = new AttributeMappingSource();
            _dataLoadOptions = new System.Data.Linq.DataLoadOptions();

            // A TaxParam query also fetches its Company. Loading a Company, including one reached
            // this way, also fetches both address references.
            _dataLoadOptions.LoadWith<TaxParam>(c => c.Company);
            _dataLoadOptions.LoadWith<Company>(c => c.Address1);
            _dataLoadOptions.LoadWith<Company>(c => c.Address2);
        }

        /// <summary>
        /// Only this constructor sets CommandTimeout; the others keep the provider default. It uses
        /// the default connection string through this(). The timeout comes from the
        /// LANBEREL.Infrastructure.DAL settings, not the Implimentation settings that hold the
        /// connection string.
        /// </summary>
        public InfrastructureDataContext(bool isLoadIncludes) : this()
        {
            // When false, LoadOptions stays unset and related entities load lazily on first
            // access.
            if (isLoadIncludes)
                this.LoadOptions = _dataLoadOptions;

            CommandTimeout = LANBEREL.Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
        }

    #region Extensibility Method Definitions
    /// <summary>
    /// Empty hook that every constructor calls after the base constructor has run.
    /// </summary>
    private void OnCreated()
    {
    }
    #endregion
	
		/// <summary>
		/// Uses the connection string from the Implimentation project settings.
		/// </summary>
		public InfrastructureDataContext() : 
				base(global::LANBEREL.Infrastructure.DAL.Implimentation.Properties.Settings.Default.SPS_Client3_DBConnectionString, mappingSource)
		{
			OnCreated();
		}

        public InfrastructureDataContext(string connection)
            : base(connection, mappingSource)
		{
			OnCreated();
		}

        /// <summary>
        /// Works over a connection supplied by the caller instead of opening one from a string.
        /// </summary>
        public InfrastructureDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

        /// <summary>
        /// The mappingSource parameter hides the static field here, so the caller's mapping is
        /// used.
        /// </summary>
        public InfrastructureDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
        public InfrastructureDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Each table property returns a query source. Nothing runs against the database until the
		/// query is enumerated.
		/// </summary>
		public System.Data.Linq.Table<Setting> Settings
		{
			get
			{
				return this.GetTable<Setting>();
			}
		}
		
		public System.Data.Linq.Table<MailExchangeLock> MailExchangeLocks
		{
			get
			{
				return this.GetTable<MailExchangeLock>();
			}
		}
		
		public System.Data.Linq.Table<Lock> Locks
		{
			get
			{
				return this.GetTable<Lock>();
			}
		}
		
		public System.Data.Linq.Table<Address> Addresses
		{
			get
			{
				return this.GetTable<Address>();
			}
		}
		
		public System.Data.Linq.Table<TaxParam> TaxParams
		{
			get
			{
				return this.GetTable<TaxParam>();
			}
		}
		
		public System.Data.Linq.Table<Session> Sessions
		{
			get
			{
				return this.GetTable<Session>();
			}
		}
		
		public System.Data.Linq.Table<PendingAction> PendingActions
		{
			get
			{
				return this.GetTable<PendingAction>();
			}
		}
		
		public System.Data.Linq.Table<CompanyUser> CompanyUsers
		{
			get
			{
				return this.GetTable<CompanyUser>();
			}
		}
		
		public System.Data.Linq.Table<User> Users
		{
			get
			{
				return this.GetTable<User>();
			}
		}
		
		public System.Data.Linq.Table<SyncLock> SyncLocks
		{
			get
			{
				return this.GetTable<SyncLock>();
			}
		}
		
		public System.Data.Linq.Table<BackupLock> BackupLocks
		{
			get
			{
				return this.GetTable<BackupLock>();
			}
		}
		
		public System.Data.Linq.Table<UpdateLock> UpdateLocks
		{
			get
			{
				return this.GetTable<UpdateLock>();
			}
		}
		
		public System.Data.Linq.Table<CompanyCertificatesHistory> CompanyCertificatesHistories
		{
			get
			{
				return this.GetTable<CompanyCertificatesHistory>();
			}
		}
		
		public System.Data.Linq.Table<ReceivedInn> ReceivedInns
		{
			get
			{
				return this.GetTable<ReceivedInn>();
			}
		}
		
		public System.Data.Linq.Table<ReportingDisabledColumns> ReportingDisabledColumns
		{
			get
			{
				return this.GetTable<ReportingDisabledColumns>();
			}
		}
		
		public System.Data.Linq.Table<CompaniesGroup> CompaniesGroups
		{
			get
			{
				return this.GetTable<CompaniesGroup>();
			}
		}
		
		public System.Data.Linq.Table<Company> Companies
		{
			get
			{
				return this.GetTable<Company>();
			}
		}
		
		public System.Data.Linq.Table<BankRequisite> BankRequisites
		{
			get
			{
				return this.GetTable<BankRequisite>();
			}
		}
		
		public System.Data.Linq.Table<UserActionsHistory> UserActionsHistories
		{
			get
			{
				return this.GetTable<UserActionsHistory>();
			}
		}

        #region Функции

        /// <summary>
        /// ExecuteMethodCall reads this method's Function and Parameter attributes and calls
        /// dbo.Lock_GraspLock with the arguments in declaration order. The two ref parameters are
        /// in/out, and the integer result is the procedure's return value.
        /// </summary>
        [Function(Name="dbo.Lock_GraspLock")]
		public int Lock_GraspLock([Parameter(Name="ModuleGuid", DbType="TinyInt")] System.Nullable<byte> moduleGuid, [Parameter(Name="ConnectionID", DbType="BigInt")] System.Nullable<long> connectionID, [Parameter(Name="SecondsToExpire", DbType="Int")] System.Nullable<int> secondsToExpire, [Parameter(Name="UserName", DbType="NVarChar(256)")] ref string userName, [Parameter(DbType="BigInt")] ref System.Nullable<long> id)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), moduleGuid, connectionID, secondsToExpire, userName, id);
			// Output values are read by parameter position: moduleGuid 0, connectionID 1,
			// secondsToExpire 2, userName 3 and id 4.
			userName = ((string)(result.GetParameterValue(3)));
			id = ((System.Nullable<long>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		[Function(Name="dbo.Lock_ReleaseLock")]
		public int Lock_ReleaseLock([Parameter(Name="ModuleGuid", DbType="TinyInt")] System.Nullable<byte> moduleGuid, [Parameter(Name="ConnectionID", DbType="BigInt")] System.Nullable<long> connectionID, [Parameter(Name="UserName", DbType="NVarChar(256)")] string userName)
		{
			// Has no output parameters, so only the return value is read.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), moduleGuid, connectionID, userName);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Unlike Lock_GraspLock, the connection id is NVarChar(50) text and no user name is
		/// passed.
		/// </summary>
		[Function(Name="dbo.MailExchangeLock_GraspLock")]
		public int MailExchangeLock_GraspLock([Parameter(Name="ModuleGuid", DbType="TinyInt")] System.Nullable<byte> moduleGuid, [Parameter(Name="ConnectionID", DbType="NVarChar(50) NOT NULL")] string connectionID, [Parameter(Name="SecondsToExpire", DbType="Int")] System.Nullable<int> secondsToExpire, [Parameter(DbType="BigInt")] ref System.Nullable<long> id)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), moduleGuid, connectionID, secondsToExpire, id);
			// id is the fourth parameter, so its output value sits at index 3.
			id = ((System.Nullable<long>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		
		[Function(Name="dbo.MailExchangeLock_ReleaseLock")]
		public int MailExchangeLock_ReleaseLock([Parameter(Name="ModuleGuid", DbType="TinyInt")] System.Nullable<byte> moduleGuid, [Parameter(Name="ConnectionID", DbType="NVarChar(50) NOT NULL")] string connectionID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), moduleGuid, connectionID);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// IsComposable marks a table-valued function. CreateMethodCallQuery returns an unexecuted
		/// query, so any LINQ operators added later become part of the same SQL statement.
		/// </summary>
		[Function(Name="dbo.GetAvailableCompany", IsComposable=true)]
		public IQueryable<GetAvailableCompanyResult> GetAvailableCompany([Parameter(DbType="NVarChar(MAX)")] string sid)
		{
			return this.CreateMethodCallQuery<GetAvailableCompanyResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), sid);
		}
		
		[Function(Name="dbo.GetReportingInformation", IsComposable=true)]
		public IQueryable<GetReportingInformationResult> GetReportingInformation([Parameter(DbType="NVarChar(MAX)")] string sid)
		{
			return this.CreateMethodCallQuery<GetReportingInformationResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), sid);
		}
        #endregion

        /// <summary>
        /// Fills a new Setting and queues it for insert. The row is written only at the next
        /// SubmitChanges. The scope enum is stored as its byte value. Type.Name stores the short
        /// type name without its namespace, for example "Int32" for typeof(int).
        /// </summary>
        public Setting CreateSetting(SettingsScope scope, long? accoutId, string name, Type type, string value)
        {
            var setting = new Setting
            {
                Scope = (byte)scope,
                Name = name,
                Type = type.Name,
                Value = value
            };

            this.Settings.InsertOnSubmit(setting);

            return setting;
        }

        /// <summary>
        /// Translated to SQL. Matches on name and scope only and returns null when no row matches.
        /// With duplicate rows, the first row the database returns wins, since no ordering is
        /// applied.
        /// </summary>
        public Setting FindSetting(SettingsScope scope, long? accoutId, string name)
        {
            return this.Settings.FirstOrDefault(prop => prop.Name == name && prop.Scope == (byte)scope);
        }

        /// <summary>
        /// Explicit interface implementation. Inside the class the simple call resolves to the
        /// public DataContext.SubmitChanges, not back to this method, and it writes every pending
        /// insert, update and delete.
        /// </summary>
        void IDataContext.SubmitChanges()
        {
            this.SubmitChanges();
        }
    }
}


namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
    using LANBEREL.Repository.Enums;

	/// <summary>
	/// Entity for dbo.MailExchangeLock rows. Each row pairs a module byte with a text connection id
	/// and an expiry time. Setters notify the tracker only when a value changes.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MailExchangeLock")]
	public class MailExchangeLock : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private long _ID;
		private byte _ModuleGuid;
		private string _ConnectionID;
		private System.DateTime _ExpireDate;

		public MailExchangeLock()
		{
		}
		/// <summary>
		/// Identity key, filled from the database after insert.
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
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleGuid", DbType="TinyInt NOT NULL")]
		public byte ModuleGuid
		{
			get
			{
				return this._ModuleGuid;
			}
			set
			{
				if ((this._ModuleGuid != value))
				{
					this.SendPropertyChanging();
					this._ModuleGuid = value;
					this.SendPropertyChanged("ModuleGuid");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks null as invalid for this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionID", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ConnectionID
		{
			get
			{
				return this._ConnectionID;
			}
			set
			{
				if ((this._ConnectionID != value))
				{
					this.SendPropertyChanging();
					this._ConnectionID = value;
					this.SendPropertyChanged("ConnectionID");
				}
			}
		}
		
		/// <summary>
		/// Required column, so the value is always sent as set, including DateTime's default when
		/// never assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpireDate", DbType="DateTime NOT NULL")]
		public System.DateTime ExpireDate
		{
			get
			{
				return this._ExpireDate;
			}
			set
			{
				if ((this._ExpireDate != value))
				{
					this.SendPropertyChanging();
					this._ExpireDate = value;
					this.SendPropertyChanged("ExpireDate");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared empty-name args, so handlers cannot tell which property is about to
		/// change.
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
}

#pragma warning restore 1591
