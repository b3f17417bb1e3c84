/*
 * Maps the dbo.Company table to a LINQ to SQL entity that announces its own edits, so the
 * DataContext can track it without keeping a copy of every field. Each column setter compares the
 * new value with the stored one; only on a real change does it raise PropertyChanging, store the
 * value, then raise PropertyChanged with the property name. Three child collections (tax params,
 * disabled reportings, company users) use attach and detach callbacks that set or clear each
 * child's Company back-reference. The nullable Address key and the CompanyAddress reference
 * describe the same link, and the key is locked once the reference is loaded. GetFlags tests bits
 * of the Flags column against a CompanyFlags mask.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Pribevio.DAL.Implementation.Content.DataContext
{	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Company")]
	internal class Company : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// PropertyChanging is always raised with this one shared instance and its empty property
		/// name, so listeners learn that the entity is about to change but not which member.
		/// Sharing it avoids an allocation on every setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
        private long _ID;
		
        private string _CompanyFullName;
		
        private long _Flags;
		
        private string _Inn;
		
        private string _Ogrn;
		
        private string _Identifier;
		
        private string _CeoThumbprint;
		
        private int _TaxpayerType;
		
        private string _FirstName;
		
        private string _MiddleName;
		
        private string _LastName;
		
        private string _CompanyShortName;
		
        private string _PhoneNumber;
		
        /// <summary>
        /// Raw foreign key into the Address table. It is null when the company has no address, and
        /// its setter is guarded by _CompanyAddress.
        /// </summary>
        private System.Nullable<long> _Address;
		
        private string _OKVED;
		
        private string _OKTMO;
		
        private string _OKATO;
		
        private string _OKOPF2;
		
        private string _OKOPF5;
		
        private string _OKFS;
		
        private string _OKOGU;
		
        private string _OKDP;
		
        private bool _CanAutoExchangeMail;

        private int _SyncState;

        private string _SyncIdentifier;

        private System.Nullable<System.DateTime> _LastSyncDate;

        private bool _IsAllowSync;

        private string _RepresentedByIdentifier;

        private string _SubordinationCode;

        private string _CompanyNameComment;

        private string _Email;
		
		/// <summary>
		/// Child rows whose CompanyID equals this ID. They are filled by the context when the set
		/// is first used, not by this class.
		/// </summary>
		private EntitySet<TaxParam> _TaxParams;
		
		private EntitySet<DisabledReporting> _DisabledReportings;
		
		private EntitySet<CompanyUser> _CompanyUsers;

		/// <summary>
		/// Holds the loaded or assigned Address entity for the _Address key, and records whether
		/// such a value exists yet.
		/// </summary>
		private EntityRef<Address> _CompanyAddress;
		
		public Company()
		{
			// Each set gets attach and detach callbacks, so adding an item to the set or removing
			// one from it also fixes that item's Company reference.
			this._TaxParams = new EntitySet<TaxParam>(new Action<TaxParam>(this.attach_TaxParams), new Action<TaxParam>(this.detach_TaxParams));
			this._DisabledReportings = new EntitySet<DisabledReporting>(new Action<DisabledReporting>(this.attach_DisabledReportings), new Action<DisabledReporting>(this.detach_DisabledReportings));
			this._CompanyUsers = new EntitySet<CompanyUser>(new Action<CompanyUser>(this.attach_CompanyUsers), new Action<CompanyUser>(this.detach_CompanyUsers));

			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false,
			// which leaves the Address key setter open until a load or an assignment happens.
			this._CompanyAddress = default(EntityRef<Address>);
		}
		
		/// <summary>
		/// The database assigns this identity value. AutoSync.OnInsert reads it back into _ID after
		/// the insert, so any value set by hand on a new entity is replaced.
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
				// The inequality check means that reassigning the same value raises no events and
				// leaves the entity unchanged. PropertyChanging fires before the field is written
				// so the context can still see the old value.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyFullName", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string CompanyFullName
		{
			get
			{
				return this._CompanyFullName;
			}
			set
			{
				if ((this._CompanyFullName != value))
				{
					this.SendPropertyChanging();
					this._CompanyFullName = value;
					this.SendPropertyChanged("CompanyFullName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flags", DbType="BigInt NOT NULL")]
		public long Flags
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
		
		/// <summary>
		/// UpdateCheck.Never keeps Inn out of the optimistic-concurrency check on update. Columns
		/// with no UpdateCheck use the LINQ to SQL default, which checks them always.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Inn", DbType="NVarChar(12) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Inn
		{
			get
			{
				return this._Inn;
			}
			set
			{
				if ((this._Inn != value))
				{
					this.SendPropertyChanging();
					this._Inn = value;
					this.SendPropertyChanged("Inn");
				}
			}
		}
		
		/// <summary>
		/// Like Inn, this column is not checked for concurrent changes on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ogrn", DbType="NVarChar(15) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Ogrn
		{
			get
			{
				return this._Ogrn;
			}
			set
			{
				if ((this._Ogrn != value))
				{
					this.SendPropertyChanging();
					this._Ogrn = value;
					this.SendPropertyChanged("Ogrn");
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
		/// Nullable column, also left out of the concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CeoThumbprint", DbType="NVarChar(40)", UpdateCheck=UpdateCheck.Never)]
		public string CeoThumbprint
		{
			get
			{
				return this._CeoThumbprint;
			}
			set
			{
				if ((this._CeoThumbprint != value))
				{
					this.SendPropertyChanging();
					this._CeoThumbprint = value;
					this.SendPropertyChanged("CeoThumbprint");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxpayerType", DbType="INT NOT NULL")]
		public int TaxpayerType
		{
			get
			{
				return this._TaxpayerType;
			}
			set
			{
				if ((this._TaxpayerType != value))
				{
					this.SendPropertyChanging();
					this._TaxpayerType = value;
					this.SendPropertyChanged("TaxpayerType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(50)")]
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				if ((this._FirstName != value))
				{
					this.SendPropertyChanging();
					this._FirstName = value;
					this.SendPropertyChanged("FirstName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiddleName", DbType="NVarChar(50)")]
		public string MiddleName
		{
			get
			{
				return this._MiddleName;
			}
			set
			{
				if ((this._MiddleName != value))
				{
					this.SendPropertyChanging();
					this._MiddleName = value;
					this.SendPropertyChanged("MiddleName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="NVarChar(50)")]
		public string LastName
		{
			get
			{
				return this._LastName;
			}
			set
			{
				if ((this._LastName != value))
				{
					this.SendPropertyChanging();
					this._LastName = value;
					this.SendPropertyChanged("LastName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyShortName", DbType="NVarChar(500)")]
		public string CompanyShortName
		{
			get
			{
				return this._CompanyShortName;
			}
			set
			{
				if ((this._CompanyShortName != value))
				{
					this.SendPropertyChanging();
					this._CompanyShortName = value;
					this.SendPropertyChanged("CompanyShortName");
				}
			}
		}
		
		/// <summary>
		/// No DbType is given here, unlike the other columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhoneNumber")]
		public string PhoneNumber
		{
			get
			{
				return this._PhoneNumber;
			}
			set
			{
				if ((this._PhoneNumber != value))
				{
					this.SendPropertyChanging();
					this._PhoneNumber = value;
					this.SendPropertyChanged("PhoneNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="BigInt")]
		public System.Nullable<long> Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					// Once CompanyAddress has been loaded or assigned, the key can only change
					// through that reference. For example, the context's load options fetch
					// CompanyAddress together with every Company, so setting Address = 5 on a
					// queried company throws ForeignKeyReferenceAlreadyHasValueException. A newly
					// constructed company with no assigned address accepts the key freely.
					if (this._CompanyAddress.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKVED", DbType="NVarChar(8)")]
		public string OKVED
		{
			get
			{
				return this._OKVED;
			}
			set
			{
				if ((this._OKVED != value))
				{
					this.SendPropertyChanging();
					this._OKVED = value;
					this.SendPropertyChanged("OKVED");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKTMO", DbType="NVarChar(11)")]
		public string OKTMO
		{
			get
			{
				return this._OKTMO;
			}
			set
			{
				if ((this._OKTMO != value))
				{
					this.SendPropertyChanging();
					this._OKTMO = value;
					this.SendPropertyChanged("OKTMO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKATO", DbType="NVarChar(11)")]
		public string OKATO
		{
			get
			{
				return this._OKATO;
			}
			set
			{
				if ((this._OKATO != value))
				{
					this.SendPropertyChanging();
					this._OKATO = value;
					this.SendPropertyChanged("OKATO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKOPF2", DbType="NVarChar(2)")]
		public string OKOPF2
		{
			get
			{
				return this._OKOPF2;
			}
			set
			{
				if ((this._OKOPF2 != value))
				{
					this.SendPropertyChanging();
					this._OKOPF2 = value;
					this.SendPropertyChanged("OKOPF2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKOPF5", DbType="NVarChar(5)")]
		public string OKOPF5
		{
			get
			{
				return this._OKOPF5;
			}
			set
			{
				if ((this._OKOPF5 != value))
				{
					this.SendPropertyChanging();
					this._OKOPF5 = value;
					this.SendPropertyChanged("OKOPF5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKFS", DbType="NVarChar(2)")]
		public string OKFS
		{
			get
			{
				return this._OKFS;
			}
			set
			{
				if ((this._OKFS != value))
				{
					this.SendPropertyChanging();
					this._OKFS = value;
					this.SendPropertyChanged("OKFS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKOGU", DbType="NVarChar(7)")]
		public string OKOGU
		{
			get
			{
				return this._OKOGU;
			}
			set
			{
				if ((this._OKOGU != value))
				{
					this.SendPropertyChanging();
					this._OKOGU = value;
					this.SendPropertyChanged("OKOGU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKDP", DbType="NVarChar(12)")]
		public string OKDP
		{
			get
			{
				return this._OKDP;
			}
			set
			{
				if ((this._OKDP != value))
				{
					this.SendPropertyChanging();
					this._OKDP = value;
					this.SendPropertyChanged("OKDP");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable bit column. A new entity starts as false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanAutoExchangeMail", DbType="BIT NOT NULL")]
		public bool CanAutoExchangeMail
		{
			get
			{
				return this._CanAutoExchangeMail;
			}
			set
			{
				if ((this._CanAutoExchangeMail != value))
				{
					this.SendPropertyChanging();
					this._CanAutoExchangeMail = value;
					this.SendPropertyChanged("CanAutoExchangeMail");
				}
			}
		}

        /// <summary>
        /// Non-nullable int. New entities start at 0. No enum is applied here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SyncState", DbType = "Int not null")]
        public int SyncState
        {
            get
            {
                return this._SyncState;
            }
            set
            {
                if ((this._SyncState != value))
                {
                    this.SendPropertyChanging();
                    this._SyncState = value;                    
                    this.SendPropertyChanged("SyncState");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SyncIdentifier", DbType = "NVarchar(50)")]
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
                    this.SendPropertyChanging();
                    this._SyncIdentifier = value;
                    this.SendPropertyChanged("SyncIdentifier");
                }
            }
        }

        /// <summary>
        /// Null means the company has no recorded sync date.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastSyncDate", DbType = "datetime")]
        public System.Nullable<System.DateTime> LastSyncDate
        {
            get
            {
                return this._LastSyncDate;
            }
            set
            {
                if ((this._LastSyncDate != value))
                {
                    this.SendPropertyChanging();
                    this._LastSyncDate = value;
                    this.SendPropertyChanged("LastSyncDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsAllowSync", DbType = "bit not null")]
        public bool IsAllowSync
        {
            get
            {
                return this._IsAllowSync;
            }
            set
            {
                if ((this._IsAllowSync != value))
                {
                    this.SendPropertyChanging();
                    this._IsAllowSync = value;
                    this.SendPropertyChanged("IsAllowSync");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RepresentedByIdentifier", DbType = "nvarchar(50)")]
        public string RepresentedByIdentifier
        {
            get
            {
                return this._RepresentedByIdentifier;
            }
            set
            {
                if ((this._RepresentedByIdentifier != value))
                {
                    this.SendPropertyChanging();
                    this._RepresentedByIdentifier = value;
                    this.SendPropertyChanged("RepresentedByIdentifier");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SubordinationCode", DbType = "NVarChar(5)")]
        public string SubordinationCode
        {
            get
            {
                return this._SubordinationCode;
            }
            set
            {
                if ((this._SubordinationCode != value))
                {
                    this.SendPropertyChanging();
                    this._SubordinationCode = value;
                    this.SendPropertyChanged("SubordinationCode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CompanyNameComment", DbType = "NVarChar(100)")]
        public string CompanyNameComment
        {
            get
            {
                return this._CompanyNameComment;
            }
            set
            {
                if ((this._CompanyNameComment != value))
                {
                    this.SendPropertyChanging();
                    this._CompanyNameComment = value;
                    this.SendPropertyChanged("CompanyNameComment");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.WhenChanged puts Email into the concurrency check only on updates where this
        /// member itself was modified.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Email", DbType = "nvarchar(256)", UpdateCheck = UpdateCheck.WhenChanged)]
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

        /// <summary>
        /// One-to-many: rows in the TaxParam table whose CompanyID matches this ID. The same key
        /// pattern holds for the next two associations.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_TaxParam", Storage="_TaxParams", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<TaxParam> TaxParams
		{
			get
			{
				return this._TaxParams;
			}
			set
			{
				// Assign replaces the whole contents of the set. Removed items pass through
				// detach_TaxParams and added items through attach_TaxParams.
				this._TaxParams.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_DisabledReporting", Storage="_DisabledReportings", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<DisabledReporting> DisabledReportings
		{
			get
			{
				return this._DisabledReportings;
			}
			set
			{
				this._DisabledReportings.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_CompanyUser", Storage="_CompanyUsers", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<CompanyUser> CompanyUsers
		{
			get
			{
				return this._CompanyUsers;
			}
			set
			{
				this._CompanyUsers.Assign(value);
			}
		}

		/// <summary>
		/// IsForeignKey marks this side as holding the key: the Address column of this row refers
		/// to Address.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Company", Storage="_CompanyAddress", ThisKey="Address", OtherKey="ID", IsForeignKey=true)]
		public Address CompanyAddress
		{
			get
			{
				return this._CompanyAddress.Entity;
			}
			set
			{
				// Only a different entity raises the events. This setter stores just the
				// reference; it does not write the _Address key field itself.
				if ((this._CompanyAddress.Entity != value))
				{
					this.SendPropertyChanging();
					this._CompanyAddress.Entity = value;
					this.SendPropertyChanged("CompanyAddress");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can change how notifications go out. Nothing is raised when no one
		/// has subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this builds fresh event args carrying the property name
		/// that each setter passes in.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the _TaxParams set when an item is added. The company is announced as changing
		/// first, then the child's back-reference is pointed at this company.
		/// </summary>
		private void attach_TaxParams(TaxParam entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		/// <summary>
		/// Called when an item leaves the set. The child's Company is cleared to null, which
		/// detaches it from this company.
		/// </summary>
		private void detach_TaxParams(TaxParam entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}
		
		/// <summary>
		/// Same attach pattern as for tax params, applied to DisabledReporting children.
		/// </summary>
		private void attach_DisabledReportings(DisabledReporting entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		private void detach_DisabledReportings(DisabledReporting entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}
		
		/// <summary>
		/// Same attach pattern, applied to CompanyUser children.
		/// </summary>
		private void attach_CompanyUsers(CompanyUser entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		private void detach_CompanyUsers(CompanyUser entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}

        /// <summary>
        /// With all = true, every bit of the mask must be set in Flags; with all = false, any one
        /// bit is enough. For example, with Flags = 5 (binary 101) and a mask of 3 (binary 011),
        /// the AND gives 1: the all test compares 1 with 3 and returns false, while the any test
        /// returns true. An empty mask of 0 gives true for all and false for any.
        /// </summary>
        public bool GetFlags(CompanyFlags flags, bool all)
        {
            if (all)
                return (Flags & (long)flags) == (long)flags;
            else
                return (Flags & (long)flags) != 0;
        }
	}
}
