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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pfr_DocumentExchange")]
	internal class DocumentExchange : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _ConnectionID;
		
		private string _Identifier;
		
		private byte _Type;
		
		private int _Category;
		
		private int _Feature;
		
		private string _ResponseTo;
		
		private byte _Status;
		
		private System.Nullable<System.DateTime> _StartDate;
		
		private System.Nullable<System.DateTime> _FinishDate;
		
		private bool _IsArchive;
		
		private System.DateTime _CreateDate;
		
		private byte _PackageVersion;
		
		private string _ExchangeID;
		
		private int _Flags;
		
		private string _Content;
		
		private string _Warning;
		
		private byte _CheckState;
		
		private System.Nullable<int> _Year;
		
		private System.Nullable<int> _CorrectionNumber;
		
		private bool _IsSynchronized;

		private bool _IsExternalMigrated;

		private byte _Direction;

		private string _UserLogin;

        private string _PeriodCode;

        private string _SessionIdentifier;

		private EntitySet<Transaction> _Transactions;
		
		private EntitySet<DocumentExchangeHistoryRecord> _DocumentExchangeHistoryRecords;
		
		private EntityRef<Connection> _Connection;
		
		public DocumentExchange()
		{
			this._Transactions = new EntitySet<Transaction>(new Action<Transaction>(this.attach_Transactions), new Action<Transaction>(this.detach_Transactions));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Category", DbType="Int NOT NULL")]
		public int Category
		{
			get
			{
				return this._Category;
			}
			set
			{
				if ((this._Category != value))
				{
					this.SendPropertyChanging();
					this._Category = value;
					this.SendPropertyChanged("Category");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Feature", DbType="Int NOT NULL")]
		public int Feature
		{
			get
			{
				return this._Feature;
			}
			set
			{
				if ((this._Feature != value))
				{
					this.SendPropertyChanging();
					this._Feature = value;
					this.SendPropertyChanged("Feature");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponseTo", DbType="NVarChar(36)")]
		public string ResponseTo
		{
			get
			{
				return this._ResponseTo;
			}
			set
			{
				if ((this._ResponseTo != value))
				{
					this.SendPropertyChanging();
					this._ResponseTo = value;
					this.SendPropertyChanged("ResponseTo");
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
					this.SendPropertyChanging();
					this._Content = value;
					this.SendPropertyChanged("Content");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectionNumber", DbType="Int")]
		public System.Nullable<int> CorrectionNumber
		{
			get
			{
				return this._CorrectionNumber;
			}
			set
			{
				if ((this._CorrectionNumber != value))
				{
					this.SendPropertyChanging();
					this._CorrectionNumber = value;
					this.SendPropertyChanged("CorrectionNumber");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Direction", DbType="TinyInt NOT NULL")]
		public byte Direction {
			get {
				return this._Direction;
			}
			set {
				if ((this._Direction != value)) {
					this.SendPropertyChanging();
					this._Direction = value;
					this.SendPropertyChanged("Direction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserLogin", DbType="NVarChar(256) NULL")]
		public string UserLogin {
			get {
				return this._UserLogin;
			}
			set {
				if ((this._UserLogin != value)) {
					this.SendPropertyChanging();
					this._UserLogin = value;
					this.SendPropertyChanged("UserLogin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodCode", DbType="nvarchar(2)", UpdateCheck=UpdateCheck.WhenChanged)]
		public string PeriodCode {
			get {
				return this._PeriodCode;
			}
			set {
				if ((this._PeriodCode != value)) {
					this.SendPropertyChanging();
					this._PeriodCode = value;
					this.SendPropertyChanged("PeriodCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SessionIdentifier", DbType="NVarChar(50) NULL")]
		public string SessionIdentifier {
			get {
				return this._SessionIdentifier;
			}
			set {
				if ((this._SessionIdentifier != value)) {
					this.SendPropertyChanging();
					this._SessionIdentifier = value;
					this.SendPropertyChanged("SessionIdentifier");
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
	}
}
#pragma warning restore 1591
