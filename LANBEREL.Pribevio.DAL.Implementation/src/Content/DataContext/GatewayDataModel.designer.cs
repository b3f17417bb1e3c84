#pragma warning disable 1591

namespace LANBEREL.Pribevio.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pribevio_Transaction")]
	class Transaction : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private long _ExchangeID;
		
		private System.DateTime _CreateDate;
		
		private System.Nullable<System.DateTime> _SendDate;
		
		private System.Nullable<System.DateTime> _ReceiveDate;
		
		private string _FromEmail;
		
		private string _ToEmail;
		
		private string _FromRegNumber;
		
		private string _ToRegNumber;
		
		private string _Subject;
		
		private byte _Status;
		
		private byte _Direction;
		
		private bool _IsSignaturesOK;
		
		private System.Nullable<long> _RemoteTransferID;
		
		private System.Nullable<long> _MimeID;
		
		private System.Nullable<long> _PacketID;
		
		private byte _Type;
		
		private string _PackageName;

	    private bool _IsSynchronized;
	    
		private EntitySet<Document> _Documents;
		
		private EntityRef<DocumentExchange> _DocumentExchange;
		
		private EntityRef<Store> _MimeStore;
		
		private EntityRef<Store> _PackageStore;

    public Transaction()
		{
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._DocumentExchange = default(EntityRef<DocumentExchange>);
			this._MimeStore = default(EntityRef<Store>);
			this._PackageStore = default(EntityRef<Store>);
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
					if (this._DocumentExchange.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ExchangeID = value;
					this.SendPropertyChanged("ExchangeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime")]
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
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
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
					this.SendPropertyChanging();
					this._SendDate = value;
					this.SendPropertyChanged("SendDate");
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
				if ((this._ReceiveDate != value))
				{
					this.SendPropertyChanging();
					this._ReceiveDate = value;
					this.SendPropertyChanged("ReceiveDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromEmail", DbType="NVarChar(256)")]
		public string FromEmail
		{
			get
			{
				return this._FromEmail;
			}
			set
			{
				if ((this._FromEmail != value))
				{
					this.SendPropertyChanging();
					this._FromEmail = value;
					this.SendPropertyChanged("FromEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToEmail", DbType="NVarChar(256)")]
		public string ToEmail
		{
			get
			{
				return this._ToEmail;
			}
			set
			{
				if ((this._ToEmail != value))
				{
					this.SendPropertyChanging();
					this._ToEmail = value;
					this.SendPropertyChanged("ToEmail");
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
					this.SendPropertyChanging();
					this._FromRegNumber = value;
					this.SendPropertyChanged("FromRegNumber");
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
					this.SendPropertyChanging();
					this._ToRegNumber = value;
					this.SendPropertyChanged("ToRegNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subject", DbType="NVarChar(256)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Direction", DbType="TinyInt NOT NULL")]
		public byte Direction
		{
			get
			{
				return this._Direction;
			}
			set
			{
				if ((this._Direction != value))
				{
					this.SendPropertyChanging();
					this._Direction = value;
					this.SendPropertyChanged("Direction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSignaturesOK", DbType="Bit NOT NULL")]
		public bool IsSignaturesOK
		{
			get
			{
				return this._IsSignaturesOK;
			}
			set
			{
				if ((this._IsSignaturesOK != value))
				{
					this.SendPropertyChanging();
					this._IsSignaturesOK = value;
					this.SendPropertyChanged("IsSignaturesOK");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MimeID", DbType="BigInt")]
		public System.Nullable<long> MimeID
		{
			get
			{
				return this._MimeID;
			}
			set
			{
				if ((this._MimeID != value))
				{
					if (this._MimeStore.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MimeID = value;
					this.SendPropertyChanged("MimeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PacketID", DbType="BigInt")]
		public System.Nullable<long> PacketID
		{
			get
			{
				return this._PacketID;
			}
			set
			{
				if ((this._PacketID != value))
				{
					if (this._PackageStore.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PacketID = value;
					this.SendPropertyChanged("PacketID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageName", DbType="NVarChar(256)")]
		public string PackageName
		{
			get
			{
				return this._PackageName;
			}
			set
			{
				if ((this._PackageName != value))
				{
					this.SendPropertyChanging();
					this._PackageName = value;
					this.SendPropertyChanged("PackageName");
				}
			}
		}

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
          this.SendPropertyChanging();
          this._IsSynchronized = value;
          this.SendPropertyChanged("IsSynchronized");
        }
      }
    }
		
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
				DocumentExchange previousValue = this._DocumentExchange.Entity;
				if (((previousValue != value) 
							|| (this._DocumentExchange.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentExchange.Entity = null;
						previousValue.Transactions.Remove(this);
					}
					this._DocumentExchange.Entity = value;
					if ((value != null))
					{
						value.Transactions.Add(this);
						this._ExchangeID = value.ID;
					}
					else
					{
						this._ExchangeID = default(long);
					}
					this.SendPropertyChanged("DocumentExchange");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Transaction", Storage="_MimeStore", ThisKey="MimeID", OtherKey="ID", IsForeignKey=true)]
		public Store MimeStore
		{
			get
			{
				return this._MimeStore.Entity;
			}
			set
			{
				if ((this._MimeStore.Entity != value))
				{
					this.SendPropertyChanging();
					this._MimeStore.Entity = value;
					this.SendPropertyChanged("MimeStore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Transaction1", Storage="_PackageStore", ThisKey="PacketID", OtherKey="ID", IsForeignKey=true)]
		public Store PackageStore
		{
			get
			{
				return this._PackageStore.Entity;
			}
			set
			{
				if ((this._PackageStore.Entity != value))
				{
					this.SendPropertyChanging();
					this._PackageStore.Entity = value;
					this.SendPropertyChanged("PackageStore");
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
		
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Transaction = this;
		}
		
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Transaction = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pribevio_DocumentExchange")]
	class DocumentExchange : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private long _ConnectionID;
		
		private string _ExchangeID;
		
		private System.DateTime _CreateDate;
		
		private System.Nullable<System.DateTime> _StartDate;
		
		private System.Nullable<System.DateTime> _FinishDate;
		
		private byte _Status;
		
		private bool _IsSignaturesOK;
		
		private string _Comment;
		
		private bool _IsArchive;
		
		private System.Nullable<int> _Year;
		
		private System.Nullable<byte> _Period;
		
		private int _Flags;

	  private bool _IsSynchronized;

    private bool _IsExternalMigrated;
		
		private EntitySet<Transaction> _Transactions;
		
		private EntitySet<ProcessingQueueItem> _ProcessingQueueItems;
		
		private EntitySet<DocumentExchangeHistoryRecord> _DocumentExchangeHistoryRecords;
		
		private EntityRef<Connection> _Connection;

    public DocumentExchange()
		{
			this._Transactions = new EntitySet<Transaction>(new Action<Transaction>(this.attach_Transactions), new Action<Transaction>(this.detach_Transactions));
			this._ProcessingQueueItems = new EntitySet<ProcessingQueueItem>(new Action<ProcessingQueueItem>(this.attach_ProcessingQueueItems), new Action<ProcessingQueueItem>(this.detach_ProcessingQueueItems));
			this._DocumentExchangeHistoryRecords = new EntitySet<DocumentExchangeHistoryRecord>(new Action<DocumentExchangeHistoryRecord>(this.attach_DocumentExchangeHistoryRecords), new Action<DocumentExchangeHistoryRecord>(this.detach_DocumentExchangeHistoryRecords));
			this._Connection = default(EntityRef<Connection>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionID", DbType="BigInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public long ConnectionID
		{
			get
			{
				return this._ConnectionID;
			}
			set
			{
				if ((this._ConnectionID != value))
				{
					if (this._Connection.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ConnectionID = value;
					this.SendPropertyChanged("ConnectionID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExchangeID", DbType="NVarChar(36) NOT NULL", CanBeNull=false)]
		public string ExchangeID
		{
			get
			{
				return this._ExchangeID;
			}
			set
			{
				if ((this._ExchangeID != value))
				{
					this.SendPropertyChanging();
					this._ExchangeID = value;
					this.SendPropertyChanged("ExchangeID");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinishDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FinishDate
		{
			get
			{
				return this._FinishDate;
			}
			set
			{
				if ((this._FinishDate != value))
				{
					this.SendPropertyChanging();
					this._FinishDate = value;
					this.SendPropertyChanged("FinishDate");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSignaturesOK", DbType="Bit NOT NULL")]
		public bool IsSignaturesOK
		{
			get
			{
				return this._IsSignaturesOK;
			}
			set
			{
				if ((this._IsSignaturesOK != value))
				{
					this.SendPropertyChanging();
					this._IsSignaturesOK = value;
					this.SendPropertyChanged("IsSignaturesOK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsArchive", DbType="Bit NOT NULL")]
		public bool IsArchive
		{
			get
			{
				return this._IsArchive;
			}
			set
			{
				if ((this._IsArchive != value))
				{
					this.SendPropertyChanging();
					this._IsArchive = value;
					this.SendPropertyChanged("IsArchive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Year", DbType="Int")]
		public System.Nullable<int> Year
		{
			get
			{
				return this._Year;
			}
			set
			{
				if ((this._Year != value))
				{
					this.SendPropertyChanging();
					this._Year = value;
					this.SendPropertyChanged("Year");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period", DbType="TinyInt")]
		public System.Nullable<byte> Period
		{
			get
			{
				return this._Period;
			}
			set
			{
				if ((this._Period != value))
				{
					this.SendPropertyChanging();
					this._Period = value;
					this.SendPropertyChanged("Period");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flags", DbType="Int NOT NULL")]
		public int Flags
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
					this.SendPropertyChanging();
					this._IsSynchronized = value;
					this.SendPropertyChanged("IsSynchronized");
				}
			}
		}

	  [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsExternalMigrated", DbType="Bit not null")]
    public bool IsExternalMigrated
    {
      get
      {
        return this._IsExternalMigrated;
      }
      set
      {
        if ((this._IsExternalMigrated != value))
        {
          this.SendPropertyChanging();
          this._IsExternalMigrated = value;
          this.SendPropertyChanged("IsExternalMigrated");
        }
      }
    }
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentExchange_Transaction", Storage="_Transactions", ThisKey="ID", OtherKey="ExchangeID")]
		public EntitySet<Transaction> Transactions
		{
			get
			{
				return this._Transactions;
			}
			set
			{
				this._Transactions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentExchange_ProcessingQueueItem", Storage="_ProcessingQueueItems", ThisKey="ID", OtherKey="DocumentExchangeID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentExchange_DocumentExchangeHistoryRecord", Storage="_DocumentExchangeHistoryRecords", ThisKey="ID", OtherKey="ExchangeID")]
		public EntitySet<DocumentExchangeHistoryRecord> DocumentExchangeHistoryRecords
		{
			get
			{
				return this._DocumentExchangeHistoryRecords;
			}
			set
			{
				this._DocumentExchangeHistoryRecords.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_DocumentExchange", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true)]
		public Connection Connection
		{
			get
			{
				return this._Connection.Entity;
			}
			set
			{
				Connection previousValue = this._Connection.Entity;
				if (((previousValue != value) 
							|| (this._Connection.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Connection.Entity = null;
						previousValue.DocumentExchanges.Remove(this);
					}
					this._Connection.Entity = value;
					if ((value != null))
					{
						value.DocumentExchanges.Add(this);
						this._ConnectionID = value.ID;
					}
					else
					{
						this._ConnectionID = default(long);
					}
					this.SendPropertyChanged("Connection");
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
		
		private void attach_Transactions(Transaction entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = this;
		}
		
		private void detach_Transactions(Transaction entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = null;
		}
		
		private void attach_ProcessingQueueItems(ProcessingQueueItem entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = this;
		}
		
		private void detach_ProcessingQueueItems(ProcessingQueueItem entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = null;
		}
		
    private void attach_DocumentExchangeHistoryRecords(DocumentExchangeHistoryRecord entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = this;
		}
		
		private void detach_DocumentExchangeHistoryRecords(DocumentExchangeHistoryRecord entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = null;
		}

		public bool IsDeleted
		{
			get { return (Flags & 1) != 0; }
			set
			{
				if (value)
					Flags |= 1;
				else
					Flags &= ~1;
			}
		}

	}

}
#pragma warning restore 1591
