namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Edo_Connection")]
	public class Connection : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private string _AbonentIdentifire;
		
		private long _CompanyID;

		private bool _ConnectionWorkMode;

		private string _Email;

		private bool _CanExchangeMail;
		
		private System.Nullable<long> _SyncInfoID;

        private long _SyncElementNumber;

        private long _LastSyncTransactionNumber;

        private string _MainKpp;

        private string _MainTaxCode;

        private bool _ConnectionRegistered;

        private string _AdditionalRegistrationMessage;

        private string _ResponsibleFirstName;

        private string _ResponsibleLastName;

        private string _ResponsiblePatronymic;

	    private EntitySet<Message> _Messages;
		
		private EntitySet<Document> _Documents;
		
		private EntitySet<DocumentExchange> _DocumentExchanges;
		
		private EntitySet<ContractingPartyRoute> _Edo_ContractingPartyRoutes;
		
		private EntityRef<Company> _Company;
		
		private EntityRef<SyncInfo> _ConnectionSyncInfo;
		
		public Connection()
		{
			this._Messages = new EntitySet<Message>(new Action<Message>(this.attach_Messages), new Action<Message>(this.detach_Messages));
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._DocumentExchanges = new EntitySet<DocumentExchange>(new Action<DocumentExchange>(this.attach_DocumentExchanges), new Action<DocumentExchange>(this.detach_DocumentExchanges));
			this._Edo_ContractingPartyRoutes = new EntitySet<ContractingPartyRoute>(new Action<ContractingPartyRoute>(this.attach_Edo_ContractingPartyRoutes), new Action<ContractingPartyRoute>(this.detach_Edo_ContractingPartyRoutes));
			this._Company = default(EntityRef<Company>);
			this._ConnectionSyncInfo = default(EntityRef<SyncInfo>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbonentIdentifire", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string AbonentIdentifire
		{
			get
			{
				return this._AbonentIdentifire;
			}
			set
			{
				if ((this._AbonentIdentifire != value))
				{
					this.SendPropertyChanging();
					this._AbonentIdentifire = value;
					this.SendPropertyChanged("AbonentIdentifire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyID", DbType="BigInt NOT NULL")]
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
					if (this._Company.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CompanyID = value;
					this.SendPropertyChanged("CompanyID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionWorkMode", DbType="Bit NOT NULL")]
		public bool ConnectionWorkMode
		{
			get
			{
				return this._ConnectionWorkMode;
			}
			set
			{
				if ((this._ConnectionWorkMode != value))
				{
					this.SendPropertyChanging();
					this._ConnectionWorkMode = value;
					this.SendPropertyChanged("ConnectionWorkMode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(256)")]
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
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanExchangeMail", DbType="Bit NOT NULL")]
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
					this.SendPropertyChanging();
					this._CanExchangeMail = value;
					this.SendPropertyChanged("CanExchangeMail");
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
					if (this._ConnectionSyncInfo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SyncInfoID = value;
					this.SendPropertyChanged("SyncInfoID");
				}
			}
		}
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncElementNumber", DbType="bigint not null")]
        public long LastSyncExchangeNumber
        {
            get
            {
                return this._SyncElementNumber;
            }
            set
            {
                if ((this._SyncElementNumber != value))
                {
                    this.SendPropertyChanging();
                    this._SyncElementNumber = value;
                    this.SendPropertyChanged("LastSyncExchangeNumber");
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
					this.SendPropertyChanging();
					this._LastSyncTransactionNumber = value;
					this.SendPropertyChanged("LastSyncTransactionNumber");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainKpp", DbType="nchar(9)")]
        public string MainKpp
        {
            get
            {
                return _MainKpp;
            }
            set
            {
                if (_MainKpp != value)
                {
                    SendPropertyChanging();
                    _MainKpp = value;
                    SendPropertyChanged("MainKpp");
                }
            }
        }

	    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTaxCode", DbType="nchar(4)")]
	    public string MainTaxCode
	    {
	        get
	        {
	            return _MainTaxCode;
	        }
	        set
	        {
	            if (_MainTaxCode != value)
	            {
	                SendPropertyChanging();
	                _MainTaxCode = value;
	                SendPropertyChanged("MainTaxCode");
	            }
	        }
	    }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionRegistered", DbType="BIT")]
        public bool ConnectionRegistered
        {
            get
            {
                return _ConnectionRegistered;
            }
            set
            {
                if (_ConnectionRegistered != value)
                {
                    SendPropertyChanging();
                    _ConnectionRegistered = value;
                    SendPropertyChanged("ConnectionRegistered");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdditionalRegistrationMessage", DbType="nvarchar(max) null")]
        public string AdditionalRegistrationMessage
        {
            get
            {
                return _AdditionalRegistrationMessage;
            }
            set
            {
                if (_AdditionalRegistrationMessage != value)
                {
                    SendPropertyChanging();
                    _AdditionalRegistrationMessage = value;
                    SendPropertyChanged("AdditionalRegistrationMessage");
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponsibleFirstName", DbType="NVARCHAR(100)", UpdateCheck=UpdateCheck.WhenChanged)]
		public string ResponsibleFirstName
		{
			get
			{
				return this._ResponsibleFirstName;
			}
			set
			{
				if ((this._ResponsibleFirstName != value))
				{
					this.SendPropertyChanging();
					this._ResponsibleFirstName = value;
					this.SendPropertyChanged("ResponsibleFirstName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponsibleLastName", DbType="NVARCHAR(100)", UpdateCheck=UpdateCheck.WhenChanged)]
		public string ResponsibleLastName
		{
			get
			{
				return this._ResponsibleLastName;
			}
			set
			{
				if ((this._ResponsibleLastName != value))
				{
					this.SendPropertyChanging();
					this._ResponsibleLastName = value;
					this.SendPropertyChanged("ResponsibleLastName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponsiblePatronymic", DbType="NVARCHAR(100)", UpdateCheck=UpdateCheck.WhenChanged)]
		public string ResponsiblePatronymic
		{
			get
			{
				return this._ResponsiblePatronymic;
			}
			set
			{
				if ((this._ResponsiblePatronymic != value))
				{
					this.SendPropertyChanging();
					this._ResponsiblePatronymic = value;
					this.SendPropertyChanged("ResponsiblePatronymic");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_Message", Storage="_Messages", ThisKey="ID", OtherKey="ConnectionID")]
		public EntitySet<Message> Messages
		{
			get
			{
				return this._Messages;
			}
			set
			{
				this._Messages.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_Document", Storage="_Documents", ThisKey="ID", OtherKey="ConnectionID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_ContractingPartyRoute", Storage="_Edo_ContractingPartyRoutes", ThisKey="ID", OtherKey="ConnectionID")]
		public EntitySet<ContractingPartyRoute> ContractingPartyRoutes
		{
			get
			{
				return this._Edo_ContractingPartyRoutes;
			}
			set
			{
				this._Edo_ContractingPartyRoutes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_Connection", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Company Company
		{
			get
			{
				return this._Company.Entity;
			}
			set
			{
				Company previousValue = this._Company.Entity;
				if (((previousValue != value) 
							|| (this._Company.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Company.Entity = null;
						previousValue.Connections.Remove(this);
					}
					this._Company.Entity = value;
					if ((value != null))
					{
						value.Connections.Add(this);
						this._CompanyID = value.ID;
					}
					else
					{
						this._CompanyID = default(long);
					}
					this.SendPropertyChanged("Company");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SyncInfo_Connection", Storage="_ConnectionSyncInfo", ThisKey="SyncInfoID", OtherKey="ID", IsForeignKey=true)]
		public SyncInfo SyncInfo
		{
			get
			{
				return this._ConnectionSyncInfo.Entity;
			}
			set
			{
				SyncInfo previousValue = this._ConnectionSyncInfo.Entity;
				if (((previousValue != value) 
							|| (this._ConnectionSyncInfo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ConnectionSyncInfo.Entity = null;
						previousValue.Connections.Remove(this);
					}
					this._ConnectionSyncInfo.Entity = value;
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
		
		private void attach_Messages(Message entity)
		{
			this.SendPropertyChanging();
			entity.Connection = this;
		}
		
		private void detach_Messages(Message entity)
		{
			this.SendPropertyChanging();
			entity.Connection = null;
		}
		
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Connection = this;
		}
		
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Connection = null;
		}
		
		private void attach_DocumentExchanges(DocumentExchange entity)
		{
			this.SendPropertyChanging();
			entity.Connection = this;
		}
		
		private void detach_DocumentExchanges(DocumentExchange entity)
		{
			this.SendPropertyChanging();
			entity.Connection = null;
		}
		
		private void attach_Edo_ContractingPartyRoutes(ContractingPartyRoute entity)
		{
			this.SendPropertyChanging();
			entity.Connection = this;
		}
		
		private void detach_Edo_ContractingPartyRoutes(ContractingPartyRoute entity)
		{
			this.SendPropertyChanging();
			entity.Connection = null;
		}
    }
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Address")]
	public class Address : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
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
		
		private EntitySet<Company> _Companies;
		
		public Address()
		{
			this._Companies = new EntitySet<Company>(new Action<Company>(this.attach_Companies), new Action<Company>(this.detach_Companies));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Company", Storage="_Companies", ThisKey="ID", OtherKey="Address")]
		public EntitySet<Company> Companies
		{
			get
			{
				return this._Companies;
			}
			set
			{
				this._Companies.Assign(value);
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
		
		private void attach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			entity.CompanyAddress = this;
		}
		
		private void detach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			entity.CompanyAddress = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SyncInfo")]
	public class SyncInfo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private int _ParametersSyncState;
		
		private int _ExchangesSyncState;
		
		private System.Nullable<System.DateTime> _LastParametersSyncDate;
		
		private System.Nullable<System.DateTime> _LastExchangesSyncDate;
		
		private EntitySet<Connection> _Connections;
		
		public SyncInfo()
		{
			this._Connections = new EntitySet<Connection>(new Action<Connection>(this.attach_Connections), new Action<Connection>(this.detach_Connections));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParametersSyncState", DbType="Int not null")]
		public int ParametersSyncState
		{
			get
			{
				return this._ParametersSyncState;
			}
			set
			{
				if ((this._ParametersSyncState != value))
				{
					this.SendPropertyChanging();
					this._ParametersSyncState = value;
					this.SendPropertyChanged("ParametersSyncState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExchangesSyncState", DbType="int not null")]
		public int ExchangesSyncState
		{
			get
			{
				return this._ExchangesSyncState;
			}
			set
			{
				if ((this._ExchangesSyncState != value))
				{
					this.SendPropertyChanging();
					this._ExchangesSyncState = value;
					this.SendPropertyChanged("ExchangesSyncState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastParametersSyncDate", DbType="datetime")]
		public System.Nullable<System.DateTime> LastParametersSyncDate
		{
			get
			{
				return this._LastParametersSyncDate;
			}
			set
			{
				if ((this._LastParametersSyncDate != value))
				{
					this.SendPropertyChanging();
					this._LastParametersSyncDate = value;
					this.SendPropertyChanged("LastParametersSyncDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastExchangesSyncDate", DbType="datetime")]
		public System.Nullable<System.DateTime> LastExchangesSyncDate
		{
			get
			{
				return this._LastExchangesSyncDate;
			}
			set
			{
				if ((this._LastExchangesSyncDate != value))
				{
					this.SendPropertyChanging();
					this._LastExchangesSyncDate = value;
					this.SendPropertyChanged("LastExchangesSyncDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SyncInfo_Connection", Storage="_Connections", ThisKey="ID", OtherKey="SyncInfoID")]
		public EntitySet<Connection> Connections
		{
			get
			{
				return this._Connections;
			}
			set
			{
				this._Connections.Assign(value);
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
		
		private void attach_Connections(Connection entity)
		{
			this.SendPropertyChanging();
			entity.SyncInfo = this;
		}
		
		private void detach_Connections(Connection entity)
		{
			this.SendPropertyChanging();
			entity.SyncInfo = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Edo_ContractingPartyRoute")]
	public class ContractingPartyRoute : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		private long _ContractorID;

		private long _ConnectionID;

		private int _State;

		private EntityRef<Connection> _Connection;
		
		private EntityRef<Edo_ContractingParty> _Edo_ContractingParty;
		
		public ContractingPartyRoute()
		{
			this._Connection = default(EntityRef<Connection>);
			this._Edo_ContractingParty = default(EntityRef<Edo_ContractingParty>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorID", DbType="BigInt NOT NULL")]
		public long ContractorID
		{
			get
			{
				return this._ContractorID;
			}
			set
			{
				if ((this._ContractorID != value))
				{
					if (this._Edo_ContractingParty.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContractorID = value;
					this.SendPropertyChanged("ContractorID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionID", DbType="BigInt NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_State", DbType="Int NOT NULL")]
		public int State
		{
			get
			{
				return this._State;
			}
			set
			{
				if ((this._State != value))
				{
					this.SendPropertyChanging();
					this._State = value;
					this.SendPropertyChanged("State");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_ContractingPartyRoute", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.ContractingPartyRoutes.Remove(this);
					}
					this._Connection.Entity = value;
					if ((value != null))
					{
						value.ContractingPartyRoutes.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_ContractingParty_ContractingPartyRoute", Storage="_Edo_ContractingParty", ThisKey="ContractorID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Edo_ContractingParty Edo_ContractingParty
		{
			get
			{
				return this._Edo_ContractingParty.Entity;
			}
			set
			{
				Edo_ContractingParty previousValue = this._Edo_ContractingParty.Entity;
				if (((previousValue != value) 
							|| (this._Edo_ContractingParty.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Edo_ContractingParty.Entity = null;
						previousValue.ContractingPartyRoutes.Remove(this);
					}
					this._Edo_ContractingParty.Entity = value;
					if ((value != null))
					{
						value.ContractingPartyRoutes.Add(this);
						this._ContractorID = value.ID;
					}
					else
					{
						this._ContractorID = default(long);
					}
					this.SendPropertyChanged("Edo_ContractingParty");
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
