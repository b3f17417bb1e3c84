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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Fsgs_Document")]
	internal partial class Document : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private System.Nullable<long> _StoreID;
		
		private System.Nullable<long> _TransactionID;
		
		private System.DateTime _CreationDate;
		
		private byte _Type;
		
		private byte _ContentType;
		
		private string _DocFlowID;
		
		private bool _IsSignaturesOk;
		
		private int _Flags;
		
		private string _FileName;
		
		private string _Description;
		
		private int _Year;
		
		private string _Period;
		
		private byte _CheckState;
		
		private bool _Viewed;
		
		private string _TopDocumentIdentifier;
		
		private bool _IsExternalMigrated;
		
		private string _Theme;
		
		private string _Version;
		
		private string _UserLogin;
		
		private string _SessionIdentifier;
		
		private EntitySet<Signature> _Signatures;
		
		private EntityRef<Transaction> _Transaction;
		
		private EntityRef<Store> _Store;

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public Document()
		{
			this._Signatures = new EntitySet<Signature>(new Action<Signature>(this.attach_Signatures), new Action<Signature>(this.detach_Signatures));
			this._Transaction = default(EntityRef<Transaction>);
			this._Store = default(EntityRef<Store>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreID", DbType="BigInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<long> StoreID
		{
			get
			{
				return this._StoreID;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionID", DbType="BigInt NULL", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<long> TransactionID
		{
			get
			{
				return this._TransactionID;
			}
			set
			{
				if ((this._TransactionID != value))
				{
					if (this._Transaction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TransactionID = value;
					this.SendPropertyChanged("TransactionID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContentType", DbType="TinyInt NOT NULL")]
		public byte ContentType
		{
			get
			{
				return this._ContentType;
			}
			set
			{
				if ((this._ContentType != value))
				{
					this.SendPropertyChanging();
					this._ContentType = value;
					this.SendPropertyChanged("ContentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocFlowID", DbType="NVarChar(36)")]
		public string DocFlowID
		{
			get
			{
				return this._DocFlowID;
			}
			set
			{
				if ((this._DocFlowID != value))
				{
					this.SendPropertyChanging();
					this._DocFlowID = value;
					this.SendPropertyChanged("DocFlowID");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flags", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileName", DbType="NVarChar(256)")]
		public string FileName
		{
			get
			{
				return this._FileName;
			}
			set
			{
				if ((this._FileName != value))
				{
					this.SendPropertyChanging();
					this._FileName = value;
					this.SendPropertyChanged("FileName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Year", DbType="Int")]
		public int Year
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period", DbType="NVARCHAR(4)")]
		public string Period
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckState", DbType="TINYINT")]
		public byte CheckState
		{
			get
			{
				return this._CheckState;
			}
			set
			{
				if ((this._CheckState != value))
				{
					this.SendPropertyChanging();
					this._CheckState = value;
					this.SendPropertyChanged("CheckState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Viewed", DbType="Bit NOT NULL")]
		public bool Viewed
		{
			get
			{
				return this._Viewed;
			}
			set
			{
				if ((this._Viewed != value))
				{
					this.SendPropertyChanging();
					this._Viewed = value;
					this.SendPropertyChanged("Viewed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TopDocumentIdentifier", DbType="NVarChar(50) NULL")]
		public string TopDocumentIdentifier
		{
			get
			{
				return this._TopDocumentIdentifier;
			}
			set
			{
				if ((this._TopDocumentIdentifier != value))
				{
					this.SendPropertyChanging();
					this._TopDocumentIdentifier = value;
					this.SendPropertyChanged("TopDocumentIdentifier");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Theme", DbType="NVarChar(1024) NULL")]
		public string Theme
		{
			get
			{
				return this._Theme;
			}
			set
			{
				if ((this._Theme != value))
				{
					this.SendPropertyChanging();
					this._Theme = value;
					this.SendPropertyChanged("Theme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", DbType="nvarchar(50)")]
		public string Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserLogin", DbType="NVarChar(256) NULL")]
		public string UserLogin
		{
			get
			{
				return this._UserLogin;
			}
			set
			{
				if ((this._UserLogin != value))
				{
					this.SendPropertyChanging();
					this._UserLogin = value;
					this.SendPropertyChanged("UserLogin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SessionIdentifier", DbType="NVarChar(50) NULL")]
		public string SessionIdentifier
		{
			get
			{
				return this._SessionIdentifier;
			}
			set
			{
				if ((this._SessionIdentifier != value))
				{
					this.SendPropertyChanging();
					this._SessionIdentifier = value;
					this.SendPropertyChanged("SessionIdentifier");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_Signature", Storage="_Signatures", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<Signature> Signatures
		{
			get
			{
				return this._Signatures;
			}
			set
			{
				this._Signatures.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Transaction_Document", Storage="_Transaction", ThisKey="TransactionID", OtherKey="ID", IsForeignKey=true)]
		public Transaction Transaction
		{
			get
			{
				return this._Transaction.Entity;
			}
			set
			{
				Transaction previousValue = this._Transaction.Entity;
				if (((previousValue != value) 
							|| (this._Transaction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Transaction.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Transaction.Entity = value;
					if ((value != null))
					{
						value.Documents.Add(this);
						this._TransactionID = value.ID;
					}
					else
					{
						this._TransactionID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Transaction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Document", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get
			{
				return this._Store.Entity;
			}
			set
			{
				if ((this._Store.Entity != value))
				{
					this.SendPropertyChanging();
					this._Store.Entity = value;
					this.SendPropertyChanged("Store");
				}
			}
		}
		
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
		
		private void attach_Signatures(Signature entity)
		{
			this.SendPropertyChanging();
			entity.Document = this;
		}
		
		private void detach_Signatures(Signature entity)
		{
			this.SendPropertyChanging();
			entity.Document = null;
		}
	}
}
#pragma warning restore 1591
