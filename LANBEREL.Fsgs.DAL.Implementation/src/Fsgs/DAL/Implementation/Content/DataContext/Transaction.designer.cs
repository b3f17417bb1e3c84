#pragma warning disable 1591

namespace LANBEREL.Fsgs.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Fsgs_Transaction")]
	internal partial class Transaction : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _ExchangeID;
		
		private byte _Type;
		
		private byte _Status;
		
		private byte _Direction;
		
		private System.Nullable<long> _MimeID;
		
		private System.Nullable<long> _PacketID;
		
		private string _Subject;
		
		private System.DateTime _CreateDate;
		
		private System.Nullable<System.DateTime> _SendDate;
		
		private System.Nullable<System.DateTime> _ReceiveDate;
		
		private bool _IsSignaturesOk;
		
		private string _FromEmail;
		
		private string _ToEmail;
		
		private string _FromRegNumber;
		
		private string _ToRegNumber;
		
		private System.Nullable<long> _RemoteTransferID;
		
		private string _Warning;
		
		private byte _PackageVersion;
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="DocumentExchangeID", Storage="_ExchangeID", DbType="BigInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._ExchangeID = value;
					this.SendPropertyChanged("ExchangeID");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSignaturesOk", DbType="Bit NOT NULL")]
		public bool IsSignaturesOk
		{
			get
			{
				return this._IsSignaturesOk;
			}
			set
			{
				if ((this._IsSignaturesOk != value))
				{
					this.SendPropertyChanging();
					this._IsSignaturesOk = value;
					this.SendPropertyChanged("IsSignaturesOk");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromEmail", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromRegNumber", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToRegNumber", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Warning = value;
					this.SendPropertyChanged("Warning");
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
					this.SendPropertyChanging();
					this._PackageVersion = value;
					this.SendPropertyChanged("PackageVersion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageName", DbType="NVarChar(256)", CanBeNull=false, UpdateCheck=UpdateCheck.WhenChanged)]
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
}
#pragma warning restore 1591
