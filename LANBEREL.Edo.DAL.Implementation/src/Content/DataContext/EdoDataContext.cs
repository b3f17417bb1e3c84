/*
 * Maps the EDO tables and stored procedures onto a LINQ to SQL DataContext and defines two of the
 * mapped entity classes, Store and Signature. The static constructor builds one attribute mapping
 * source and one set of eager-load rules, which every instance shares. Only the constructor that
 * takes a path builder and settings service applies those load rules and the command timeout. The
 * IDataContext commit reads the pending deletes, works out their file-store paths, submits to the
 * database, and then removes those files when the file store is enabled. The entity classes raise
 * change events and keep both ends of each association in step, so that change tracking sees every
 * edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO;
using System.Reflection;
using LANBEREL.Edo.DAL.Implementation.Utility;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext {
	[Database( Name = "TORDALOR.Client4.DB" )]
	internal class EdoDataContext : System.Data.Linq.DataContext, IDataContext {
		#region Constructors

        /// <summary>
        /// Runs once per AppDomain. The same DataLoadOptions instance is assigned to every context.
        /// LINQ to SQL freezes it on first assignment, so all LoadWith calls must stay here, before
        /// any instance exists.
        /// </summary>
        static EdoDataContext() {
            mappingSource = new AttributeMappingSource();

            _dataLoadOptions = new DataLoadOptions();

            // Each LoadWith makes a query for the parent entity also fetch the named association
            // eagerly, rather than loading it lazily when first touched.
            _dataLoadOptions.LoadWith<DocumentExchange>( c => c.Transactions );
            _dataLoadOptions.LoadWith<DocumentExchange>( c => c.HistoryRecords );
            _dataLoadOptions.LoadWith<DocumentExchange>( c => c.Connection );

            _dataLoadOptions.LoadWith<Transaction>( c => c.Documents );

            _dataLoadOptions.LoadWith<Document>( c => c.Connection );
            _dataLoadOptions.LoadWith<Document>( c => c.Message );

            _dataLoadOptions.LoadWith<Message>( c => c.Connection );

            _dataLoadOptions.LoadWith<Edo_ContractingParty>( c => c.Edo_Address );
            _dataLoadOptions.LoadWith<Edo_ContractingParty>( c => c.Edo_Address1 );
            _dataLoadOptions.LoadWith<Edo_ContractingParty>( c => c.Edo_LegalInfo );
            _dataLoadOptions.LoadWith<Edo_ContractingParty>( c => c.Edo_Contractors_PhoneNumbers );
            _dataLoadOptions.LoadWith<Edo_ContractingParty>( c => c.Edo_Contractors_Group );
            _dataLoadOptions.LoadWith<Edo_ContractingParty>( c => c.Edo_Contractors_Representatives );
        }

        /// <summary>
        /// The connection string comes from the application settings, and the shared attribute
        /// mapping source is reused so the mapping model is not rebuilt for each instance.
        /// </summary>
        public EdoDataContext( IFilePathBuilder pathBuilder, IApplicationSettingsService settings )
            : base( Properties.Settings.Default.LANBEREL_DBConnectionString, mappingSource )
		{
            _pathBuilder = pathBuilder;
            _settings = settings;

            // LoadOptions must be set before this context runs any query, because DataContext
            // refuses a change after that, so the assignment stays in the constructor.
            LoadOptions = _dataLoadOptions;
            CommandTimeout = Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
		}

        /// <summary>
        /// This constructor and the three after it only pass the connection and mapping source
        /// through. They leave _pathBuilder and _settings unset and apply neither the eager-load
        /// rules nor the command timeout.
        /// </summary>
        public EdoDataContext( string connection )
            : base( connection, mappingSource )
        {
        }

        public EdoDataContext( System.Data.IDbConnection connection )
            : base( connection, mappingSource )
        {
        }

        /// <summary>
        /// The mappingSource parameter hides the static field of the same name, so the caller's
        /// mapping is used here instead of the shared one.
        /// </summary>
        public EdoDataContext( string connection, MappingSource mappingSource )
            : base( connection, mappingSource )
        {
        }

        public EdoDataContext( System.Data.IDbConnection connection, MappingSource mappingSource )
            : base( connection, mappingSource )
        {
        }

        #endregion

        /// <summary>
        /// The file paths are built before the commit because the change set is emptied once
        /// SubmitChanges succeeds. After that, Deletes would return nothing.
        /// </summary>
        void IDataContext.SubmitChanges() {
            // Building each path walks the association chain, for example Document to Connection
            // to Company. Any null link throws here, before anything is sent to the database.
            // ToList forces the paths to be computed now.
            var deleteDocuments = GetChangeSet().Deletes.OfType<Document>().Select( d => _pathBuilder.GetPathForDocument( d.Connection.Company.Identifier, d.Identifier, d.CreationDate ) ).ToList();
            var deleteSignatures = GetChangeSet().Deletes.OfType<Signature>().Select( s => _pathBuilder.GetPathForSignature( s.Document.Connection.Company.Identifier, s.Name, s.Document.CreationDate ) ).ToList();

            // Left as a deferred query, but both projections below are materialised with ToList
            // before the commit.
            var messages = GetChangeSet().Deletes.OfType<Message>();
            var deleteMimeMessages = messages.Select( s => _pathBuilder.GetPathForMime( s.Connection.Company.Identifier, s.Identifier, ( MessageDirection ) s.Direction, s.CreateDate ) ).ToList();
            var deleteMimeZipMessages = messages.Select( s => _pathBuilder.GetPathForZip( s.Connection.Company.Identifier, s.Identifier, ( MessageDirection ) s.Direction, s.CreateDate ) ).ToList();
            // Inside this explicit interface method, the unqualified call resolves to the public
            // DataContext.SubmitChanges and does not recurse. If it throws, control never reaches
            // the file deletion, so no file is removed for a failed commit.
            SubmitChanges(); // Base DataContext's SubmitChanges must be invoked.
            // Deleting files is skipped entirely unless the inf:UseFileStore setting is true.
            // File.Delete does nothing for a path whose file is already gone.
            if ( _settings.GetSetting<bool>( "inf:UseFileStore" ) ) {
                foreach ( var item in deleteDocuments ) {
                    File.Delete( item );
                }
                foreach ( var item in deleteSignatures ) {
                    File.Delete( item );
                }
                // Each deleted message has two files, a MIME file and a zip file, whose paths are
                // built from the same identifier, direction and creation date.
                foreach ( var item in deleteMimeMessages ) {
                    File.Delete( item );
                }
                foreach ( var item in deleteMimeZipMessages ) {
                    File.Delete( item );
                }
            }
        }

		#region Tables

        /// <summary>
        /// Each table property asks the base context for the Table of that entity type on every
        /// access, so no table is cached in this class.
        /// </summary>
        public Table<Store> Stores {
            get {
                return GetTable<Store>();
            }
        }

        public Table<Signature> Signatures {
            get {
                return GetTable<Signature>();
            }
        }

        public Table<Message> Messages {
            get {
                return GetTable<Message>();
            }
        }

        public Table<Document> Documents {
            get {
                return GetTable<Document>();
            }
        }

        public Table<DocumentExchange> DocumentExchanges {
            get {
                return GetTable<DocumentExchange>();
            }
        }

        public Table<Transaction> Transactions {
            get {
                return GetTable<Transaction>();
            }
        }

        public Table<HistoryRecord> HistoryRecords {
            get {
                return GetTable<HistoryRecord>();
            }
        }

        public Table<Company> Companies {
            get {
                return GetTable<Company>();
            }
        }

        public Table<Connection> Connections {
            get {
                return GetTable<Connection>();
            }
        }

        public Table<Address> Addresses {
            get {
                return GetTable<Address>();
            }
        }

        public Table<SyncInfo> SyncInfos {
            get {
                return GetTable<SyncInfo>();
            }
        }

        public Table<ContractingPartyRoute> ContractingPartyRoutes {
            get {
                return GetTable<ContractingPartyRoute>();
            }
        }

        public Table<Edo_Contractors_Group> Edo_Contractors_Groups {
            get {
                return GetTable<Edo_Contractors_Group>();
            }
        }

        public Table<Edo_Contractors_License> Edo_Contractors_Licenses {
            get {
                return GetTable<Edo_Contractors_License>();
            }
        }

        public Table<Edo_Contractors_PhoneNumber> Edo_Contractors_PhoneNumbers {
            get {
                return GetTable<Edo_Contractors_PhoneNumber>();
            }
        }

        public Table<Edo_Contractors_Representative> Edo_Contractors_Representatives {
            get {
                return GetTable<Edo_Contractors_Representative>();
            }
        }

        public Table<Edo_LegalInfo> Edo_LegalInfos {
            get {
                return GetTable<Edo_LegalInfo>();
            }
        }

        public Table<Edo_ContractingParty> Edo_ContractingParties {
            get {
                return GetTable<Edo_ContractingParty>();
            }
        }

        public Table<Edo_Address> Edo_Addresses {
            get {
                return GetTable<Edo_Address>();
            }
        }

        /// <summary>
        /// CompanyUsers and Users are internal, so they are reachable only from inside this
        /// assembly.
        /// </summary>
        internal Table<CompanyUser> CompanyUsers {
            get {
                return GetTable<CompanyUser>();
            }
        }

        internal Table<User> Users {
            get {
                return GetTable<User>();
            }
        }
		#endregion

		#region Stored Procedures

        /// <summary>
        /// Shared by every instance and filled only by the static constructor.
        /// </summary>
        private static DataLoadOptions _dataLoadOptions;

        private static MappingSource mappingSource;

        private IFilePathBuilder _pathBuilder;
        private IApplicationSettingsService _settings;

        /// <summary>
        /// ExecuteMethodCall reads the Function and Parameter attributes from the MethodInfo of the
        /// calling method. The arguments passed must therefore match its parameter list in count
        /// and order.
        /// </summary>
        [Function( Name = "dbo.Edo_Store_Create" )]
        public Int32 Edo_Store_Create()
        {
            IExecuteResult result = ExecuteMethodCall( this, ( ( MethodInfo ) ( MethodInfo.GetCurrentMethod() ) ) );
            // The stored procedure's integer return value is what the method returns.
            return ( ( Int32 ) ( result.ReturnValue ) );
        }

        /// <summary>
        /// Moves one chunk of binary data. The id, offset and length are sent together with the
        /// data bytes as VarBinary(MAX).
        /// </summary>
        [Function(Name="dbo.Edo_Store_Write")]
        public Int32 Edo_Store_Write([Parameter(DbType="BigInt")] System.Nullable<long> id, [Parameter(DbType="BigInt")] System.Nullable<long> offset, [Parameter(DbType="Int")] System.Nullable<int> length, [Parameter(DbType="VarBinary(MAX)")] System.Data.Linq.Binary data)
        {
            IExecuteResult result = ExecuteMethodCall( this, ( ( MethodInfo ) ( MethodInfo.GetCurrentMethod() ) ), id, offset, length, data );
            return ( ( Int32 ) ( result.ReturnValue ) );
        }

        /// <summary>
        /// The ref parameter is mapped as an output parameter. Its value goes in with the call and
        /// is replaced by what the procedure writes back.
        /// </summary>
        [Function(Name="dbo.Edo_Store_GetLength")]
        public Int32 Edo_Store_GetLength([Parameter(DbType="BigInt")] System.Nullable<long> id, [Parameter(DbType="BigInt")] ref System.Nullable<long> length)
        {
            IExecuteResult result = ExecuteMethodCall( this, ( ( MethodInfo ) ( MethodInfo.GetCurrentMethod() ) ), id, length );
            // GetParameterValue uses the zero-based position in the method's parameter list, so
            // index 1 is length.
            length = ( ( System.Nullable<long> ) ( result.GetParameterValue( 1 ) ) );
            return ( ( Int32 ) ( result.ReturnValue ) );
        }

        [Function(Name="dbo.Edo_Store_Read")]
        public Int32 Edo_Store_Read([Parameter(DbType="BigInt")] System.Nullable<long> id, [Parameter(DbType="BigInt")] System.Nullable<long> offset, [Parameter(DbType="BigInt")] System.Nullable<long> length, [Parameter(DbType="VarBinary(MAX)")] ref System.Data.Linq.Binary data)
        {
            // Here data is at position 3, after id, offset and length, which is why
            // GetParameterValue(3) reads it back.
            IExecuteResult result = ExecuteMethodCall( this, ( ( MethodInfo ) ( MethodInfo.GetCurrentMethod() ) ), id, offset, length, data );
            data = ( ( System.Data.Linq.Binary ) ( result.GetParameterValue( 3 ) ) );
            return ( ( Int32 ) ( result.ReturnValue ) );
        }
        #endregion
    }

    /// <summary>
    /// Maps a row of dbo.Edo_Store, which holds a binary payload. Signatures and documents refer to
    /// a row through their StoreID.
    /// </summary>
    [Table(Name="dbo.Edo_Store")]
    public class Store : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name. PropertyChanging is raised with it, so
		/// listeners learn only that some property is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Data.Linq.Binary _BinaryData;
		
		private EntitySet<Signature> _Signatures;
		
		private EntitySet<Document> _Documents;

		public Store()
		{
			// The attach and detach callbacks run when a child is added to or removed from the
			// set. They point the child's Store reference at this object or clear it.
			this._Signatures = new EntitySet<Signature>(new Action<Signature>(this.attach_Signatures), new Action<Signature>(this.detach_Signatures));
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
		}

		/// <summary>
		/// The identity value is generated by the database. AutoSync.OnInsert copies it back into
		/// ID after the row is inserted.
		/// </summary>
		[Column(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning an equal value raises no events, so the entity is not marked as
				// changed.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never leaves this large binary column out of the optimistic concurrency
		/// check on update and delete.
		/// </summary>
		[Column(Storage="_BinaryData", DbType="VarBinary(MAX)", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary BinaryData
		{
			get
			{
				return this._BinaryData;
			}
			set
			{
				if ((this._BinaryData != value))
				{
					this.SendPropertyChanging();
					this._BinaryData = value;
					this.SendPropertyChanged("BinaryData");
				}
			}
		}

		[Association(Name="Store_Signature", Storage="_Signatures", ThisKey="ID", OtherKey="StoreID")]
		public EntitySet<Signature> Signatures
		{
			get
			{
				return this._Signatures;
			}
			set
			{
				// Assign replaces the whole contents, running detach for each removed child and
				// attach for each added one.
				this._Signatures.Assign(value);
			}
		}

		[Association(Name="Store_Document", Storage="_Documents", ThisKey="ID", OtherKey="StoreID")]
		public EntitySet<Document> Documents
		{
			get
			{
				return this._Documents;
			}
			set
			{
				this._Documents.Assign(value);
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
		/// Setting entity.Store runs the Signature.Store setter. The Store already holds the new
		/// signature, so that setter's Add call finds it present and the cycle stops.
		/// </summary>
		private void attach_Signatures(Signature entity)
		{
			this.SendPropertyChanging();
			entity.Store = this;
		}

		private void detach_Signatures(Signature entity)
		{
			this.SendPropertyChanging();
			entity.Store = null;
		}

		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Store = this;
		}

		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Store = null;
		}
    }

    /// <summary>
    /// Хранит информацию об ЭП
    /// </summary>
    [Table(Name="dbo.Edo_Signature")]
    public class Signature : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Same shared empty-name event args as in Store, used by SendPropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _StoreID;
		
		private long _DocumentID;
		
		private string _Thumbprint;
		
		private byte _Type;
		
		private System.Nullable<bool> _Verified;
		
		private string _ReasonIncorrect;
		
		private System.Nullable<System.DateTime> _CheckDate;
		
		private string _Name;
		
		private EntityRef<Store> _Store;
		
		private EntityRef<Document> _Document;

		public Signature()
		{
			this._Store = default(EntityRef<Store>);
			this._Document = default(EntityRef<Document>);
		}

		[Column(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

		[Column(Storage="_StoreID", DbType="BigInt")]
		public System.Nullable<long> StoreID
		{
			get
			{
				return this._StoreID;
			}
			// When the Store reference is already loaded or assigned, changing the raw key throws
			// ForeignKeyReferenceAlreadyHasValueException. The key must then be changed through
			// the Store property so the two cannot disagree.
			set
			{
				if ((this._StoreID != value))
				{
					if (this._Store.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StoreID = value;
					this.SendPropertyChanged("StoreID");
				}
			}
		}

		[Column(Storage="_DocumentID", DbType="BigInt NOT NULL")]
		public long DocumentID
		{
			get
			{
				return this._DocumentID;
			}
			// Same rule as StoreID, guarding the Document reference.
			set
			{
				if ((this._DocumentID != value))
				{
					if (this._Document.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentID = value;
					this.SendPropertyChanged("DocumentID");
				}
			}
		}

		/// <summary>
		/// NChar(40) is fixed-length, so the database pads shorter values with spaces and returns
		/// them padded.
		/// </summary>
		[Column(Storage="_Thumbprint", DbType="NChar(40) NOT NULL", CanBeNull=false)]
		public string Thumbprint
		{
			get
			{
				return this._Thumbprint;
			}
			set
			{
				if ((this._Thumbprint != value))
				{
					this.SendPropertyChanging();
					this._Thumbprint = value;
					this.SendPropertyChanged("Thumbprint");
				}
			}
		}

		[Column(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}

		[Column(Storage="_Verified", DbType="Bit NULL")]
		public System.Nullable<bool> Verified
		{
			get
			{
				return this._Verified;
			}
			set
			{
				if ((this._Verified != value))
				{
					this.SendPropertyChanging();
					this._Verified = value;
					this.SendPropertyChanged("Verified");
				}
			}
		}

		/// <summary>
		/// Also fixed-length NChar(256), so stored text comes back right-padded to 256 characters.
		/// </summary>
		[Column(Storage="_ReasonIncorrect", DbType="NChar(256) NULL")]
		public string ReasonIncorrect
		{
			get
			{
				return this._ReasonIncorrect;
			}
			set
			{
				if ((this._ReasonIncorrect != value))
				{
					this.SendPropertyChanging();
					this._ReasonIncorrect = value;
					this.SendPropertyChanged("ReasonIncorrect");
				}
			}
		}

		[Column(Storage="_CheckDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CheckDate
		{
			get
			{
				return this._CheckDate;
			}
			set
			{
				if ((this._CheckDate != value))
				{
					this.SendPropertyChanging();
					this._CheckDate = value;
					this.SendPropertyChanged("CheckDate");
				}
			}
		}

		[Column(Storage="_Name", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}

		[Association(Name="Store_Signature", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get
			{
				return this._Store.Entity;
			}
			// The setter also runs when the value is equal but the reference has never been loaded
			// or assigned, so assigning null marks the reference as assigned.
			set
			{
				Store previousValue = this._Store.Entity;
				if (((previousValue != value) 
							|| (this._Store.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before the old store's collection is updated.
						// Remove triggers detach_Signatures, which sets Store to null again. That
						// nested call sees previous and new both null on an assigned reference and
						// returns without doing anything, which ends the recursion.
						this._Store.Entity = null;
						previousValue.Signatures.Remove(this);
					}
					this._Store.Entity = value;
					if ((value != null))
					{
						// Adding to the new store's collection updates the inverse side. The
						// nested attach sets Store to this same value and exits at the equality
						// check.
						value.Signatures.Add(this);
						// The foreign key is copied from the store's current ID. For a store not
						// yet inserted that ID is still the default 0.
						this._StoreID = value.ID;
					}
					else
					{
						this._StoreID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Store");
				}
			}
		}

		[Association(Name="Document_Signature", Storage="_Document", ThisKey="DocumentID", OtherKey="ID", IsForeignKey=true)]
		public Document Document
		{
			get
			{
				return this._Document.Entity;
			}
			// Works like the Store setter, but for the Document reference.
			set
			{
				Document previousValue = this._Document.Entity;
				if (((previousValue != value) 
							|| (this._Document.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Document.Entity = null;
						previousValue.Signatures.Remove(this);
					}
					this._Document.Entity = value;
					if ((value != null))
					{
						value.Signatures.Add(this);
						this._DocumentID = value.ID;
					}
					else
					{
						// DocumentID is not nullable, so clearing the reference resets the key to
						// 0 rather than to null.
						this._DocumentID = default(long);
					}
					this.SendPropertyChanged("Document");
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
    }
}
