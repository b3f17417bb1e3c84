/*
 * Maps one row of dbo.Pribevio_ProcessingQueueItem to a LINQ to SQL entity whose scalar setters
 * write only on a real change and raise PropertyChanging before and PropertyChanged after the
 * write. StoreID and DocumentExchangeID are foreign keys paired with EntityRef fields, and either
 * raw key throws once its reference has been loaded or assigned. The DocumentExchange setter moves
 * this item between exchanges' ProcessingQueueItems collections and copies the exchange ID, while
 * the Store setter sets only the reference and StoreID.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LANBEREL.Pribevio.DAL.Implementation.Content.DataContext
{
	/// <summary>
	/// Entity for dbo.Pribevio_ProcessingQueueItem, an item in the incoming exchange queue. Each item
	/// belongs to a store through the NOT NULL StoreID and may be linked to a document exchange.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pribevio_ProcessingQueueItem")]
	internal class ProcessingQueueItem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raise; its empty name names no property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private System.Nullable<long> _DocumentExchangeID;
		
		private string _From;
		
		private string _To;
		
		private string _Subject;
		
		private System.Nullable<System.DateTime> _Date;
		
		private byte _Status;
		
		private string _Note;
		
		/// <summary>
		/// Not nullable, so an item with no store reference holds 0 here rather than null.
		/// </summary>
		private long _StoreID;
		
		private bool _IsReaded;
		
		private System.Nullable<long> _RemoteTransferID;
		
		private EntityRef<Store> _Store;
		
		private EntityRef<DocumentExchange> _DocumentExchange;
		
		public ProcessingQueueItem()
		{
			// Default references hold nothing, which keeps StoreID and DocumentExchangeID writable
			// until a reference is loaded or assigned.
			this._Store = default(EntityRef<Store>);
			this._DocumentExchange = default(EntityRef<DocumentExchange>);
		}
		
		/// <summary>
		/// Identity column read back by AutoSync.OnInsert after an insert; a new item has ID 0
		/// until then.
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
				// Equal values raise no events, so no change is reported.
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
		
		/// <summary>
		/// Nullable key: an item may have no document exchange.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentExchangeID", DbType="BigInt")]
		public System.Nullable<long> DocumentExchangeID
		{
			get
			{
				return this._DocumentExchangeID;
			}
			set
			{
				if ((this._DocumentExchangeID != value))
				{
					// After DocumentExchange has been loaded or assigned, change the link through
					// that property; a direct key change throws.
					if (this._DocumentExchange.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentExchangeID = value;
					this.SendPropertyChanged("DocumentExchangeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_From", DbType="NVarChar(50)")]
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
					this.SendPropertyChanging();
					this._From = value;
					this.SendPropertyChanged("From");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_To", DbType="NVarChar(50)")]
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
					this.SendPropertyChanging();
					this._To = value;
					this.SendPropertyChanged("To");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subject", DbType="NVarChar(50)")]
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
					this.SendPropertyChanging();
					this._Subject = value;
					this.SendPropertyChanged("Subject");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime")]
		public System.Nullable<System.DateTime> Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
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
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) puts no length bound on the note, unlike the 50-character From, To and
		/// Subject columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(MAX)")]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		/// <summary>
		/// No UpdateCheck is set here, so the attribute keeps its default of Always and this column
		/// joins the concurrency check on update, unlike the keys in Document and Signature.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreID", DbType="BigInt NOT NULL")]
		public long StoreID
		{
			get
			{
				return this._StoreID;
			}
			set
			{
				if ((this._StoreID != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException once Store has been
					// loaded or assigned; assign Store to move the item.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsReaded", DbType="Bit NOT NULL")]
		public bool IsReaded
		{
			get
			{
				return this._IsReaded;
			}
			set
			{
				if ((this._IsReaded != value))
				{
					this.SendPropertyChanging();
					this._IsReaded = value;
					this.SendPropertyChanged("IsReaded");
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
					this.SendPropertyChanging();
					this._RemoteTransferID = value;
					this.SendPropertyChanged("RemoteTransferID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_ProcessingQueueItem", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get
			{
				return this._Store.Entity;
			}
			set
			{
				// Compared only with the current reference, so assigning the same store does
				// nothing; a store whose ID is 4 gives StoreID 4, and null gives 0.
				if ((this._Store.Entity != value))
				{
					this.SendPropertyChanging();
					this._Store.Entity = value;
					// The key is copied from the store; Store keeps no collection of these rows.
					if ((value != null))
					{
						this._StoreID = value.ID;
					}
					else
					{
						this._StoreID = default(long);
					}
					this.SendPropertyChanged("Store");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentExchange_ProcessingQueueItem", Storage="_DocumentExchange", ThisKey="DocumentExchangeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentExchange DocumentExchange
		{
			get
			{
				return this._DocumentExchange.Entity;
			}
			set
			{
				DocumentExchange previousValue = this._DocumentExchange.Entity;
				// The second condition lets a first assignment run even when it equals what is
				// held, so the reference is marked assigned and DocumentExchangeID is brought in
				// line.
				if (((previousValue != value) 
							|| (this._DocumentExchange.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so any call back into this setter from the old
						// exchange's collection finds no previous value.
						this._DocumentExchange.Entity = null;
						previousValue.ProcessingQueueItems.Remove(this);
					}
					this._DocumentExchange.Entity = value;
					if ((value != null))
					{
						// Example: assigning an exchange whose ID is 9 adds this item to its
						// ProcessingQueueItems and sets DocumentExchangeID to 9; null sets the key
						// to null.
						value.ProcessingQueueItems.Add(this);
						this._DocumentExchangeID = value.ID;
					}
					else
					{
						this._DocumentExchangeID = default(Nullable<long>);
					}
					this.SendPropertyChanged("DocumentExchange");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the write so a tracking listener still sees old values; nothing happens
		/// with no subscribers.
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
