/*
 * Maps a row of dbo.Pfr_Transaction to a LINQ to SQL entity with change notification. Every scalar
 * setter skips equal values, then calls the partial Changing hook, raises PropertyChanging, stores
 * the value, raises PropertyChanged and calls the Changed hook. ExchangeID, BodyID and ZipID are
 * foreign keys that become read-only once their reference (DocumentExchange, MimeStore or
 * ZipStore) is loaded or assigned. DocumentExchange keeps the exchange's Transactions collection
 * and ExchangeID in step, whereas MimeStore and ZipStore only replace the referenced Store. The
 * Documents collection's callbacks point each added or removed Document at this transaction or
 * away from it.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pfr_Transaction")]
	internal partial class Transaction : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging notification uses this one instance. Its empty property name
		/// tells listeners only that something in this row is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _ExchangeID;
		
		private string _Identifier;
		
		private byte _TransactionType;
		
		private byte _Status;
		
		private string _Subject;
		
		private System.Nullable<System.DateTime> _ReceiveDate;
		
		private System.Nullable<System.DateTime> _SendDate;
		
		private string _From;
		
		private string _To;
		
		private System.Nullable<long> _RemoteTransferID;
		
		private System.Nullable<long> _BodyID;
		
		private System.Nullable<long> _ZipID;
		
		private System.DateTime _CreateDate;
		
		private string _FromRegNumber;
		
		private string _ToRegNumber;
		
		private byte _PackageVersion;
		
		private string _ZipContentName;
		
		private string _Warning;
		
		private string _RecipientThumbprint;
		
		private string _Content;
		
		private bool _IsSynchronized;
		
		private EntitySet<Document> _Documents;
		
		private EntityRef<DocumentExchange> _DocumentExchange;
		
		/// <summary>
		/// Two references to the Store table. _MimeStore goes through BodyID and _ZipStore through
		/// ZipID.
		/// </summary>
		private EntityRef<Store> _MimeStore;
		
		private EntityRef<Store> _ZipStore;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Hooks without a body here are dropped with all their calls, as the language defines for
    /// partial methods. Each Changing hook receives the new value before it is stored, and each
    /// Changed hook runs after the PropertyChanged event.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnExchangeIDChanging(long value);
    partial void OnExchangeIDChanged();
    partial void OnIdentifierChanging(string value);
    partial void OnIdentifierChanged();
    partial void OnTransactionTypeChanging(byte value);
    partial void OnTransactionTypeChanged();
    partial void OnStatusChanging(byte value);
    partial void OnStatusChanged();
    partial void OnSubjectChanging(string value);
    partial void OnSubjectChanged();
    partial void OnReceiveDateChanging(System.Nullable<System.DateTime> value);
    partial void OnReceiveDateChanged();
    partial void OnSendDateChanging(System.Nullable<System.DateTime> value);
    partial void OnSendDateChanged();
    partial void OnFromChanging(string value);
    partial void OnFromChanged();
    partial void OnToChanging(string value);
    partial void OnToChanged();
    partial void OnRemoteTransferIDChanging(System.Nullable<long> value);
    partial void OnRemoteTransferIDChanged();
    partial void OnBodyIDChanging(System.Nullable<long> value);
    partial void OnBodyIDChanged();
    partial void OnZipIDChanging(System.Nullable<long> value);
    partial void OnZipIDChanged();
    partial void OnCreateDateChanging(System.DateTime value);
    partial void OnCreateDateChanged();
    partial void OnFromRegNumberChanging(string value);
    partial void OnFromRegNumberChanged();
    partial void OnToRegNumberChanging(string value);
    partial void OnToRegNumberChanged();
    partial void OnPackageVersionChanging(byte value);
    partial void OnPackageVersionChanged();
    partial void OnZipContentNameChanging(string value);
    partial void OnZipContentNameChanged();
    partial void OnWarningChanging(string value);
    partial void OnWarningChanged();
    partial void OnRecipientThumbprintChanging(string value);
    partial void OnRecipientThumbprintChanged();
    partial void OnContentChanging(string value);
    partial void OnContentChanged();
    partial void OnIsSynchronizedChanging(bool value);
    partial void OnIsSynchronizedChanged();
    #endregion
		/// <summary>
		/// Wires Documents to the attach and detach callbacks and leaves the three references
		/// neither loaded nor assigned. The key setters therefore accept raw IDs until a reference
		/// is touched. OnCreated runs after all fields are ready.
		/// </summary>
		public Transaction()
		{
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._DocumentExchange = default(EntityRef<DocumentExchange>);
			this._MimeStore = default(EntityRef<Store>);
			this._ZipStore = default(EntityRef<Store>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key. The database assigns it on insert, and AutoSync.OnInsert copies it
		/// back, so a new transaction reads 0 until SubmitChanges completes.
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
				// Equal values return early, with no hooks and no change notification.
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
		/// UpdateCheck.Never keeps this column out of the concurrency check on update, so a
		/// concurrent change to it alone raises no ChangeConflictException.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExchangeID", DbType="BigInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public long ExchangeID
		{
			get
			{
				return this._ExchangeID;
			}
			set
			{
				if ((this._ExchangeID != value))
				{
					// Once DocumentExchange is loaded or assigned, the key follows the entity. A
					// direct write then throws ForeignKeyReferenceAlreadyHasValueException.
					if (this._DocumentExchange.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnExchangeIDChanging(value);
					this.SendPropertyChanging();
					this._ExchangeID = value;
					this.SendPropertyChanged("ExchangeID");
					this.OnExchangeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Neither length nor null is checked here. NVarChar(50) NOT NULL is enforced only by the
		/// database, and CanBeNull=false marks the column as non-null for LINQ to SQL.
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
					this.OnIdentifierChanging(value);
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
					this.OnIdentifierChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as tinyint, so the whole byte range 0 to 255 fits the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="TinyInt NOT NULL")]
		public byte TransactionType
		{
			get
			{
				return this._TransactionType;
			}
			set
			{
				if ((this._TransactionType != value))
				{
					this.OnTransactionTypeChanging(value);
					this.SendPropertyChanging();
					this._TransactionType = value;
					this.SendPropertyChanged("TransactionType");
					this.OnTransactionTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt NOT NULL")]
		public byte Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subject", DbType="NVarChar(MAX)")]
		public string Subject
		{
			get
			{
				return this._Subject;
			}
			set
			{
				if ((this._Subject != value))
				{
					this.OnSubjectChanging(value);
					this.SendPropertyChanging();
					this._Subject = value;
					this.SendPropertyChanged("Subject");
					this.OnSubjectChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiveDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ReceiveDate
		{
			get
			{
				return this._ReceiveDate;
			}
			set
			{
				// Nullable comparison: null over null is no change, while null over a date, or a
				// date over null, is a change.
				if ((this._ReceiveDate != value))
				{
					this.OnReceiveDateChanging(value);
					this.SendPropertyChanging();
					this._ReceiveDate = value;
					this.SendPropertyChanged("ReceiveDate");
					this.OnReceiveDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SendDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> SendDate
		{
			get
			{
				return this._SendDate;
			}
			set
			{
				if ((this._SendDate != value))
				{
					this.OnSendDateChanging(value);
					this.SendPropertyChanging();
					this._SendDate = value;
					this.SendPropertyChanged("SendDate");
					this.OnSendDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_From", DbType="NVarChar(256)")]
		public string From
		{
			get
			{
				return this._From;
			}
			set
			{
				if ((this._From != value))
				{
					this.OnFromChanging(value);
					this.SendPropertyChanging();
					this._From = value;
					this.SendPropertyChanged("From");
					this.OnFromChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_To", DbType="NVarChar(256)")]
		public string To
		{
			get
			{
				return this._To;
			}
			set
			{
				if ((this._To != value))
				{
					this.OnToChanging(value);
					this.SendPropertyChanging();
					this._To = value;
					this.SendPropertyChanged("To");
					this.OnToChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemoteTransferID", DbType="BigInt")]
		public System.Nullable<long> RemoteTransferID
		{
			get
			{
				return this._RemoteTransferID;
			}
			set
			{
				if ((this._RemoteTransferID != value))
				{
					this.OnRemoteTransferIDChanging(value);
					this.SendPropertyChanging();
					this._RemoteTransferID = value;
					this.SendPropertyChanged("RemoteTransferID");
					this.OnRemoteTransferIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BodyID", DbType="BigInt")]
		public System.Nullable<long> BodyID
		{
			get
			{
				return this._BodyID;
			}
			set
			{
				if ((this._BodyID != value))
				{
					// Once MimeStore has been loaded or assigned, BodyID can no longer be written
					// directly, and this throws instead.
					if (this._MimeStore.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBodyIDChanging(value);
					this.SendPropertyChanging();
					this._BodyID = value;
					this.SendPropertyChanged("BodyID");
					this.OnBodyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipID", DbType="BigInt")]
		public System.Nullable<long> ZipID
		{
			get
			{
				return this._ZipID;
			}
			set
			{
				if ((this._ZipID != value))
				{
					// Same lock as BodyID, tied to ZipStore.
					if (this._ZipStore.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnZipIDChanging(value);
					this.SendPropertyChanging();
					this._ZipID = value;
					this.SendPropertyChanged("ZipID");
					this.OnZipIDChanged();
				}
			}
		}
		
		/// <summary>
		/// A new Transaction starts with DateTime.MinValue here. That value lies below the smallest
		/// value SQL Server's datetime type accepts, so CreateDate has to be set before the row is
		/// inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.OnCreateDateChanging(value);
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
					this.OnCreateDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromRegNumber", DbType="NVarChar(256)")]
		public string FromRegNumber
		{
			get
			{
				return this._FromRegNumber;
			}
			set
			{
				if ((this._FromRegNumber != value))
				{
					this.OnFromRegNumberChanging(value);
					this.SendPropertyChanging();
					this._FromRegNumber = value;
					this.SendPropertyChanged("FromRegNumber");
					this.OnFromRegNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToRegNumber", DbType="NVarChar(256)")]
		public string ToRegNumber
		{
			get
			{
				return this._ToRegNumber;
			}
			set
			{
				if ((this._ToRegNumber != value))
				{
					this.OnToRegNumberChanging(value);
					this.SendPropertyChanging();
					this._ToRegNumber = value;
					this.SendPropertyChanged("ToRegNumber");
					this.OnToRegNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageVersion", DbType="TinyInt NOT NULL")]
		public byte PackageVersion
		{
			get
			{
				return this._PackageVersion;
			}
			set
			{
				if ((this._PackageVersion != value))
				{
					this.OnPackageVersionChanging(value);
					this.SendPropertyChanging();
					this._PackageVersion = value;
					this.SendPropertyChanged("PackageVersion");
					this.OnPackageVersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipContentName", DbType="NVarChar(256)")]
		public string ZipContentName
		{
			get
			{
				return this._ZipContentName;
			}
			set
			{
				if ((this._ZipContentName != value))
				{
					this.OnZipContentNameChanging(value);
					this.SendPropertyChanging();
					this._ZipContentName = value;
					this.SendPropertyChanged("ZipContentName");
					this.OnZipContentNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Warning", DbType="NVarChar(MAX)")]
		public string Warning
		{
			get
			{
				return this._Warning;
			}
			set
			{
				if ((this._Warning != value))
				{
					this.OnWarningChanging(value);
					this.SendPropertyChanging();
					this._Warning = value;
					this.SendPropertyChanged("Warning");
					this.OnWarningChanged();
				}
			}
		}
		
		/// <summary>
		/// NChar(40) is a fixed-length column. A shorter value comes back from the database padded
		/// with spaces, and the setter does not check length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecipientThumbprint", DbType="NChar(40)")]
		public string RecipientThumbprint
		{
			get
			{
				return this._RecipientThumbprint;
			}
			set
			{
				if ((this._RecipientThumbprint != value))
				{
					this.OnRecipientThumbprintChanging(value);
					this.SendPropertyChanging();
					this._RecipientThumbprint = value;
					this.SendPropertyChanged("RecipientThumbprint");
					this.OnRecipientThumbprintChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Content", DbType="NVarChar(MAX)")]
		public string Content
		{
			get
			{
				return this._Content;
			}
			set
			{
				if ((this._Content != value))
				{
					this.OnContentChanging(value);
					this.SendPropertyChanging();
					this._Content = value;
					this.SendPropertyChanged("Content");
					this.OnContentChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable bit column. A new instance starts as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSynchronized", DbType="bit not null")]
		public bool IsSynchronized
		{
			get
			{
				return this._IsSynchronized;
			}
			set
			{
				if ((this._IsSynchronized != value))
				{
					this.OnIsSynchronizedChanging(value);
					this.SendPropertyChanging();
					this._IsSynchronized = value;
					this.SendPropertyChanged("IsSynchronized");
					this.OnIsSynchronizedChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many link to the Document rows whose TransactionID equals this ID. Assign
		/// replaces the contents of the same EntitySet instance, so the constructor's callbacks
		/// stay in place.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Transaction_Document", Storage="_Documents", ThisKey="ID", OtherKey="TransactionID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentExchange_Transaction", Storage="_DocumentExchange", ThisKey="ExchangeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentExchange DocumentExchange
		{
			get
			{
				return this._DocumentExchange.Entity;
			}
			set
			{
				// Reading Entity may load the exchange from the database if deferred loading is
				// enabled and the reference is not loaded yet.
				DocumentExchange previousValue = this._DocumentExchange.Entity;
				// Proceeds when the entity differs, or when the same entity is given but the
				// reference has not been loaded or assigned. Even that first assignment therefore
				// marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._DocumentExchange.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old exchange's Transactions drops
						// this row. Any call that comes back into this setter with null then finds
						// nothing to change.
						this._DocumentExchange.Entity = null;
						previousValue.Transactions.Remove(this);
					}
					this._DocumentExchange.Entity = value;
					if ((value != null))
					{
						value.Transactions.Add(this);
						// Writes the backing field rather than ExchangeID, whose setter would
						// throw now that the reference is assigned. The ExchangeID hooks and
						// notifications are skipped. Example: an exchange with ID 7 makes
						// ExchangeID 7.
						this._ExchangeID = value.ID;
					}
					else
					{
						// ExchangeID is a non-nullable long, so clearing the exchange sets it to
						// 0.
						this._ExchangeID = default(long);
					}
					this.SendPropertyChanged("DocumentExchange");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Transaction", Storage="_MimeStore", ThisKey="BodyID", OtherKey="ID", IsForeignKey=true)]
		public Store MimeStore
		{
			get
			{
				return this._MimeStore.Entity;
			}
			set
			{
				// Unlike DocumentExchange, this setter proceeds only when the entity differs. It
				// writes neither BodyID nor any collection on Store and only swaps the reference
				// and raises notifications. The reference now counts as assigned, so a later
				// direct BodyID write throws.
				if ((this._MimeStore.Entity != value))
				{
					this.SendPropertyChanging();
					this._MimeStore.Entity = value;
					this.SendPropertyChanged("MimeStore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Transaction1", Storage="_ZipStore", ThisKey="ZipID", OtherKey="ID", IsForeignKey=true)]
		public Store ZipStore
		{
			get
			{
				return this._ZipStore.Entity;
			}
			set
			{
				// Same behaviour as MimeStore: only the reference changes. ZipID is not written
				// here, and it becomes locked once the reference is assigned.
				if ((this._ZipStore.Entity != value))
				{
					this.SendPropertyChanging();
					this._ZipStore.Entity = value;
					this.SendPropertyChanged("ZipStore");
				}
			}
		}
    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every write, including the Documents attach and detach callbacks. With no
		/// subscriber it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is created on each call because it carries the property name.
		/// Association setters pass the association's name, not the key column's.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// EntitySet calls this when a Document is added to Documents. It raises PropertyChanging
		/// on this transaction, then sets the child's Transaction to this so both ends agree.
		/// </summary>
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Transaction = this;
		}
		
		/// <summary>
		/// EntitySet calls this when a Document is removed. It clears the child's Transaction so
		/// the child no longer refers to this row.
		/// </summary>
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Transaction = null;
		}
	}
}
#pragma warning restore 1591
