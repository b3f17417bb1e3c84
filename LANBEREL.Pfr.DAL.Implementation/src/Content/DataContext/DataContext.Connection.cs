/*
 * Maps a row of dbo.Pfr_Connection to a LINQ to SQL entity whose properties each back a column or
 * an association. Every scalar setter skips equal values, then calls the partial Changing hook,
 * raises PropertyChanging, stores the value, raises PropertyChanged and calls the Changed hook.
 * This order lets the DataContext change tracker see the old state before the write. Foreign-key
 * columns and their EntityRef properties guard each other. Once a reference is loaded or assigned,
 * the raw key can no longer be set, and assigning the reference rewrites the key and moves this
 * row between the parents' Connections collections. The three child EntitySets call attach and
 * detach handlers that point each child at this connection or away from it.
 */
#pragma warning disable 1591

namespace LANBEREL.Pfr.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pfr_Connection")]
	internal partial class Connection : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging notification uses this one instance. Its property name is empty,
		/// so listeners learn that some property of this row is about to change but not which one.
		/// One static instance can serve all Connection objects because the arguments carry no
		/// per-call state.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _CompanyID;
		
		private string _RegNumber;
		
		private string _Identifier;
		
		private System.Nullable<long> _PFRDepartmentID;
		
		private string _Email;
		
		private System.Nullable<int> _PackNumber;
		
		private bool _CanExchangeMail;
		
		private System.Nullable<long> _SyncInfoID;
		
		private long _LastSyncExchangeNumber;
		
		private long _LastSyncTransactionNumber;
		
		private string _SyncIdentifier;
		
		private System.Nullable<long> _AdditionalPfrDepartmentID;
		
		private byte _CryptMode;
		
		private bool _ConnectionRegistered;
		
		private string _AdditionalRegistrationMessage;
		
		private EntitySet<DocumentExchange> _DocumentExchanges;
		
		private EntitySet<ProcessingQueueItem> _ProcessingQueueItems;
		
		private EntitySet<SyncTask> _SyncTasks;
		
		private EntityRef<Company> _Company;
		
		/// <summary>
		/// _PFRDepartment and _PFRDepartment1 both refer to a PFRDepartment row. The first goes
		/// through PFRDepartmentID and the second through AdditionalPfrDepartmentID, as the
		/// association attributes below declare.
		/// </summary>
		private EntityRef<PFRDepartment> _PFRDepartment;
		
		private EntityRef<SyncInfo> _SyncInfo;
		
		private EntityRef<PFRDepartment> _PFRDepartment1;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These partial methods have no body here. As the C# language defines, a partial method with
    /// no implementing declaration is dropped together with every call to it, so the setters cost
    /// nothing for unused hooks. Each Changing hook runs before the field changes and receives the
    /// new value. Each Changed hook runs after the PropertyChanged event.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnCompanyIDChanging(long value);
    partial void OnCompanyIDChanged();
    partial void OnRegNumberChanging(string value);
    partial void OnRegNumberChanged();
    partial void OnIdentifierChanging(string value);
    partial void OnIdentifierChanged();
    partial void OnPFRDepartmentIDChanging(System.Nullable<long> value);
    partial void OnPFRDepartmentIDChanged();
    partial void OnEmailChanging(string value);
    partial void OnEmailChanged();
    partial void OnPackNumberChanging(System.Nullable<int> value);
    partial void OnPackNumberChanged();
    partial void OnCanExchangeMailChanging(bool value);
    partial void OnCanExchangeMailChanged();
    partial void OnSyncInfoIDChanging(System.Nullable<long> value);
    partial void OnSyncInfoIDChanged();
    partial void OnLastSyncExchangeNumberChanging(long value);
    partial void OnLastSyncExchangeNumberChanged();
    partial void OnLastSyncTransactionNumberChanging(long value);
    partial void OnLastSyncTransactionNumberChanged();
    partial void OnSyncIdentifierChanging(string value);
    partial void OnSyncIdentifierChanged();
    partial void OnAdditionalPfrDepartmentIDChanging(System.Nullable<long> value);
    partial void OnAdditionalPfrDepartmentIDChanged();
    partial void OnCryptModeChanging(byte value);
    partial void OnCryptModeChanged();
    partial void OnConnectionRegisteredChanging(bool value);
    partial void OnConnectionRegisteredChanged();
    partial void OnAdditionalRegistrationMessageChanging(string value);
    partial void OnAdditionalRegistrationMessageChanged();
    #endregion
		/// <summary>
		/// Builds the child collections with attach and detach callbacks, so adding to or removing
		/// from them updates the child's Connection reference. The four references start neither
		/// loaded nor assigned, which is what lets the foreign-key setters accept a raw ID until a
		/// reference is touched. OnCreated runs last, after every field is ready.
		/// </summary>
		public Connection()
		{
			this._DocumentExchanges = new EntitySet<DocumentExchange>(new Action<DocumentExchange>(this.attach_DocumentExchanges), new Action<DocumentExchange>(this.detach_DocumentExchanges));
			this._ProcessingQueueItems = new EntitySet<ProcessingQueueItem>(new Action<ProcessingQueueItem>(this.attach_ProcessingQueueItems), new Action<ProcessingQueueItem>(this.detach_ProcessingQueueItems));
			this._SyncTasks = new EntitySet<SyncTask>(new Action<SyncTask>(this.attach_SyncTasks), new Action<SyncTask>(this.detach_SyncTasks));
			this._Company = default(EntityRef<Company>);
			this._PFRDepartment = default(EntityRef<PFRDepartment>);
			this._SyncInfo = default(EntityRef<SyncInfo>);
			this._PFRDepartment1 = default(EntityRef<PFRDepartment>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key assigned by the database. AutoSync.OnInsert makes LINQ to SQL read
		/// the new value back into this property after the insert, so a new row still shows 0
		/// before SubmitChanges.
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
				// An equal value returns early, with no hooks and no notifications. For example,
				// setting 5 over 5 leaves the change tracker untouched.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic-concurrency check on update.
		/// A concurrent change to CompanyID alone therefore does not raise a
		/// ChangeConflictException.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyID", DbType="BigInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public long CompanyID
		{
			get
			{
				return this._CompanyID;
			}
			set
			{
				if ((this._CompanyID != value))
				{
					// Once Company has been loaded or assigned, the key must follow the entity.
					// Setting the raw ID then throws ForeignKeyReferenceAlreadyHasValueException,
					// so callers must change the Company property instead.
					if (this._Company.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCompanyIDChanging(value);
					this.SendPropertyChanging();
					this._CompanyID = value;
					this.SendPropertyChanged("CompanyID");
					this.OnCompanyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither length nor null. The NVarChar(14) limit and NOT NULL only
		/// apply when the row reaches the database, and CanBeNull=false tells LINQ to SQL to treat
		/// the column as non-null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegNumber", DbType="NVarChar(14) NOT NULL", CanBeNull=false)]
		public string RegNumber
		{
			get
			{
				return this._RegNumber;
			}
			set
			{
				if ((this._RegNumber != value))
				{
					this.OnRegNumberChanging(value);
					this.SendPropertyChanging();
					this._RegNumber = value;
					this.SendPropertyChanged("RegNumber");
					this.OnRegNumberChanged();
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
					this.OnIdentifierChanging(value);
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
					this.OnIdentifierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PFRDepartmentID", DbType="BigInt NULL")]
		public System.Nullable<long> PFRDepartmentID
		{
			get
			{
				return this._PFRDepartmentID;
			}
			set
			{
				// Nullable comparison: null against null counts as equal and fires nothing, while
				// null against a value counts as a change.
				if ((this._PFRDepartmentID != value))
				{
					if (this._PFRDepartment.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPFRDepartmentIDChanging(value);
					this.SendPropertyChanging();
					this._PFRDepartmentID = value;
					this.SendPropertyChanged("PFRDepartmentID");
					this.OnPFRDepartmentIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.OnEmailChanging(value);
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
					this.OnEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackNumber", DbType="Int NULL")]
		public System.Nullable<int> PackNumber
		{
			get
			{
				return this._PackNumber;
			}
			set
			{
				if ((this._PackNumber != value))
				{
					this.OnPackNumberChanging(value);
					this.SendPropertyChanging();
					this._PackNumber = value;
					this.SendPropertyChanged("PackNumber");
					this.OnPackNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanExchangeMail", DbType="BIT NOT NULL")]
		public bool CanExchangeMail
		{
			get
			{
				return this._CanExchangeMail;
			}
			set
			{
				if ((this._CanExchangeMail != value))
				{
					this.OnCanExchangeMailChanging(value);
					this.SendPropertyChanging();
					this._CanExchangeMail = value;
					this.SendPropertyChanged("CanExchangeMail");
					this.OnCanExchangeMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncInfoID", DbType="bigint")]
		public System.Nullable<long> SyncInfoID
		{
			get
			{
				return this._SyncInfoID;
			}
			set
			{
				if ((this._SyncInfoID != value))
				{
					if (this._SyncInfo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSyncInfoIDChanging(value);
					this.SendPropertyChanging();
					this._SyncInfoID = value;
					this.SendPropertyChanged("SyncInfoID");
					this.OnSyncInfoIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSyncExchangeNumber", DbType="bigint not null")]
		public long LastSyncExchangeNumber
		{
			get
			{
				return this._LastSyncExchangeNumber;
			}
			set
			{
				if ((this._LastSyncExchangeNumber != value))
				{
					this.OnLastSyncExchangeNumberChanging(value);
					this.SendPropertyChanging();
					this._LastSyncExchangeNumber = value;
					this.SendPropertyChanged("LastSyncExchangeNumber");
					this.OnLastSyncExchangeNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSyncTransactionNumber", DbType="bigint not null")]
		public long LastSyncTransactionNumber
		{
			get
			{
				return this._LastSyncTransactionNumber;
			}
			set
			{
				if ((this._LastSyncTransactionNumber != value))
				{
					this.OnLastSyncTransactionNumberChanging(value);
					this.SendPropertyChanging();
					this._LastSyncTransactionNumber = value;
					this.SendPropertyChanged("LastSyncTransactionNumber");
					this.OnLastSyncTransactionNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncIdentifier", DbType="NVarChar(50) NULL")]
		public string SyncIdentifier
		{
			get
			{
				return this._SyncIdentifier;
			}
			set
			{
				if ((this._SyncIdentifier != value))
				{
					this.OnSyncIdentifierChanging(value);
					this.SendPropertyChanging();
					this._SyncIdentifier = value;
					this.SendPropertyChanged("SyncIdentifier");
					this.OnSyncIdentifierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdditionalPfrDepartmentID", DbType="bigint")]
		public System.Nullable<long> AdditionalPfrDepartmentID
		{
			get
			{
				return this._AdditionalPfrDepartmentID;
			}
			set
			{
				if ((this._AdditionalPfrDepartmentID != value))
				{
					if (this._PFRDepartment1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAdditionalPfrDepartmentIDChanging(value);
					this.SendPropertyChanging();
					this._AdditionalPfrDepartmentID = value;
					this.SendPropertyChanged("AdditionalPfrDepartmentID");
					this.OnAdditionalPfrDepartmentIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Like CompanyID, this column is excluded from concurrency checks. The tinyint column
		/// holds 0 to 255, the same range as byte, so any value the property accepts fits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CryptMode", DbType="tinyint", UpdateCheck=UpdateCheck.Never)]
		public byte CryptMode
		{
			get
			{
				return this._CryptMode;
			}
			set
			{
				if ((this._CryptMode != value))
				{
					this.OnCryptModeChanging(value);
					this.SendPropertyChanging();
					this._CryptMode = value;
					this.SendPropertyChanged("CryptMode");
					this.OnCryptModeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionRegistered", DbType="BIT")]
		public bool ConnectionRegistered
		{
			get
			{
				return this._ConnectionRegistered;
			}
			set
			{
				if ((this._ConnectionRegistered != value))
				{
					this.OnConnectionRegisteredChanging(value);
					this.SendPropertyChanging();
					this._ConnectionRegistered = value;
					this.SendPropertyChanged("ConnectionRegistered");
					this.OnConnectionRegisteredChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdditionalRegistrationMessage", DbType="NVarChar(MAX)")]
		public string AdditionalRegistrationMessage
		{
			get
			{
				return this._AdditionalRegistrationMessage;
			}
			set
			{
				if ((this._AdditionalRegistrationMessage != value))
				{
					this.OnAdditionalRegistrationMessageChanging(value);
					this.SendPropertyChanging();
					this._AdditionalRegistrationMessage = value;
					this.SendPropertyChanged("AdditionalRegistrationMessage");
					this.OnAdditionalRegistrationMessageChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many link to the DocumentExchange rows whose ConnectionID equals this ID. The
		/// setter keeps the same EntitySet instance and replaces its contents through Assign, so
		/// the callbacks wired in the constructor stay in place.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_DocumentExchange", Storage="_DocumentExchanges", ThisKey="ID", OtherKey="ConnectionID")]
		public EntitySet<DocumentExchange> DocumentExchanges
		{
			get
			{
				return this._DocumentExchanges;
			}
			set
			{
				this._DocumentExchanges.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_ProcessingQueueItem", Storage="_ProcessingQueueItems", ThisKey="ID", OtherKey="ConnectionID")]
		public EntitySet<ProcessingQueueItem> ProcessingQueueItems
		{
			get
			{
				return this._ProcessingQueueItems;
			}
			set
			{
				this._ProcessingQueueItems.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_SyncTask", Storage="_SyncTasks", ThisKey="ID", OtherKey="ConnectionID")]
		public EntitySet<SyncTask> SyncTasks
		{
			get
			{
				return this._SyncTasks;
			}
			set
			{
				this._SyncTasks.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_Connection", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true)]
		public Company Company
		{
			get
			{
				return this._Company.Entity;
			}
			set
			{
				// Reading Entity may load the related row from the database if deferred loading is
				// enabled and the reference has not been loaded yet.
				Company previousValue = this._Company.Entity;
				// Proceeds when the entity differs. It also proceeds when the same entity is given
				// but the reference has not yet been loaded or assigned, so even that first
				// assignment marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Company.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection drops this
						// row. Any call that comes back into this setter with null then finds
						// nothing left to change.
						this._Company.Entity = null;
						previousValue.Connections.Remove(this);
					}
					this._Company.Entity = value;
					if ((value != null))
					{
						value.Connections.Add(this);
						// Writes the backing field rather than CompanyID, because the CompanyID
						// setter would throw now that the reference is assigned. This path
						// therefore skips the CompanyID hooks and notifications. Example:
						// assigning a Company with ID 42 makes CompanyID 42.
						this._CompanyID = value.ID;
					}
					else
					{
						// The key type is a non-nullable long, so clearing the company sets
						// CompanyID to 0.
						this._CompanyID = default(long);
					}
					this.SendPropertyChanged("Company");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PFRDepartment_Connection", Storage="_PFRDepartment", ThisKey="PFRDepartmentID", OtherKey="ID", IsForeignKey=true)]
		public PFRDepartment PFRDepartment
		{
			get
			{
				return this._PFRDepartment.Entity;
			}
			set
			{
				PFRDepartment previousValue = this._PFRDepartment.Entity;
				if (((previousValue != value) 
							|| (this._PFRDepartment.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PFRDepartment.Entity = null;
						previousValue.Connections.Remove(this);
					}
					this._PFRDepartment.Entity = value;
					if ((value != null))
					{
						value.Connections.Add(this);
						this._PFRDepartmentID = value.ID;
					}
					else
					{
						// Here the key is nullable, so clearing the department makes
						// PFRDepartmentID null rather than 0.
						this._PFRDepartmentID = default(Nullable<long>);
					}
					this.SendPropertyChanged("PFRDepartment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SyncInfo_Connection", Storage="_SyncInfo", ThisKey="SyncInfoID", OtherKey="ID", IsForeignKey=true)]
		public SyncInfo SyncInfo
		{
			get
			{
				return this._SyncInfo.Entity;
			}
			set
			{
				SyncInfo previousValue = this._SyncInfo.Entity;
				if (((previousValue != value) 
							|| (this._SyncInfo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SyncInfo.Entity = null;
						previousValue.Connections.Remove(this);
					}
					this._SyncInfo.Entity = value;
					if ((value != null))
					{
						value.Connections.Add(this);
						this._SyncInfoID = value.ID;
					}
					else
					{
						this._SyncInfoID = default(Nullable<long>);
					}
					this.SendPropertyChanged("SyncInfo");
				}
			}
		}
		
		/// <summary>
		/// Follows the same pattern as PFRDepartment but writes AdditionalPfrDepartmentID. The
		/// parent keeps this link in its Connections1 collection, separate from Connections, so the
		/// two relationships to PFRDepartment stay apart.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PFRDepartment_Connection1", Storage="_PFRDepartment1", ThisKey="AdditionalPfrDepartmentID", OtherKey="ID", IsForeignKey=true)]
		public PFRDepartment PFRDepartment1
		{
			get
			{
				return this._PFRDepartment1.Entity;
			}
			set
			{
				PFRDepartment previousValue = this._PFRDepartment1.Entity;
				if (((previousValue != value) 
							|| (this._PFRDepartment1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PFRDepartment1.Entity = null;
						previousValue.Connections1.Remove(this);
					}
					this._PFRDepartment1.Entity = value;
					if ((value != null))
					{
						value.Connections1.Add(this);
						this._AdditionalPfrDepartmentID = value.ID;
					}
					else
					{
						this._AdditionalPfrDepartmentID = default(Nullable<long>);
					}
					this.SendPropertyChanged("PFRDepartment1");
				}
			}
		}
    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every write, including association changes and the attach and detach
		/// callbacks. With no subscriber it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh arguments on each call because each carries a property name. Association
		/// setters report the association's name, such as "Company", not the key column, even
		/// though the key field changes as well.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// EntitySet calls this when a DocumentExchange is added to DocumentExchanges. It raises
		/// PropertyChanging on this parent, then points the child back here through its Connection
		/// property so both ends of the link agree.
		/// </summary>
		private void attach_DocumentExchanges(DocumentExchange entity)
		{
			this.SendPropertyChanging();
			entity.Connection = this;
		}
		
		/// <summary>
		/// EntitySet calls this when a DocumentExchange is removed. It clears the child's
		/// Connection so the child no longer refers to this row.
		/// </summary>
		private void detach_DocumentExchanges(DocumentExchange entity)
		{
			this.SendPropertyChanging();
			entity.Connection = null;
		}
		
		/// <summary>
		/// Same attach and detach pair as above, for ProcessingQueueItems.
		/// </summary>
		private void attach_ProcessingQueueItems(ProcessingQueueItem entity)
		{
			this.SendPropertyChanging();
			entity.Connection = this;
		}
		
		private void detach_ProcessingQueueItems(ProcessingQueueItem entity)
		{
			this.SendPropertyChanging();
			entity.Connection = null;
		}
		
		/// <summary>
		/// Same attach and detach pair as above, for SyncTasks.
		/// </summary>
		private void attach_SyncTasks(SyncTask entity)
		{
			this.SendPropertyChanging();
			entity.Connection = this;
		}
		
		private void detach_SyncTasks(SyncTask entity)
		{
			this.SendPropertyChanging();
			entity.Connection = null;
		}
	}
}
#pragma warning restore 1591
