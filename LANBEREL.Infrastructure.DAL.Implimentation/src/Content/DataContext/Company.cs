/*
 * Maps one row of dbo.Company to an object that LINQ to SQL tracks, together with four child sets
 * (tax parameters, users, certificate history and bank requisites) and three parent references
 * (two addresses and a companies group). Each column setter returns early on an equal value, and
 * otherwise runs the OnXChanging hook, PropertyChanging, the field write, PropertyChanged and the
 * OnXChanged hook. The key columns Address, GroupID and RealAddress throw once their matching
 * reference has been loaded or assigned. The reference setters instead move this company between
 * the parents' collections and copy the parent's ID into the key field. The constructor wires
 * attach and detach callbacks into every child set, so adding or removing a child also sets or
 * clears that child's Company.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Company")]
	public partial class Company : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance with an empty property name is shared by every PropertyChanging call,
		/// so listeners learn only that something on this company is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private string _CompanyFullName;
		
		private string _FirstName;
		
		private string _MiddleName;
		
		private string _LastName;
		
		private string _CompanyShortName;
		
		private string _CompanyNameComment;
		
		/// <summary>
		/// A bit set stored as BigInt; GetFlags and SetFlags in the partial class read and write it
		/// through CompanyFlags masks.
		/// </summary>
		private long _Flags;
		
		private string _Inn;
		
		private string _Ogrn;
		
		private string _CeoThumbprint;
		
		private int _TaxpayerType;
		
		private string _PhoneNumber;
		
		/// <summary>
		/// Holds the ID of the Address row behind Address1, not an Address object; null means no
		/// address.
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
		
		/// <summary>
		/// Holds the ID of the CompaniesGroup row behind CompaniesGroup; null when the company is
		/// in no group.
		/// </summary>
		private System.Nullable<long> _GroupID;
		
		private string _Email;
		
		private string _HeadOrgRegNumber;
		
		private string _PribevioRegionName;
		
		private string _HeadAccountantName;
		
		private string _CeoPosition;
		
		private string _CeoName;
		
		private string _Snils;
		
		/// <summary>
		/// Holds the ID of a second Address row, behind Address2, so a company can point at two
		/// different addresses at once.
		/// </summary>
		private System.Nullable<long> _RealAddress;
		
		private string _PfrRegNumber;
		
		private string _MainKpp;
		
		/// <summary>
		/// Child collections; each is created in the constructor with callbacks that keep the
		/// child's Company reference in step with membership.
		/// </summary>
		private EntitySet<TaxParam> _TaxParams;
		
		private EntitySet<CompanyUser> _CompanyUsers;
		
		private EntitySet<CompanyCertificatesHistory> _CompanyCertificatesHistories;
		
		private EntitySet<BankRequisite> _BankRequisites;
		
		/// <summary>
		/// The three parent references: _Address1 pairs with _Address, _CompaniesGroup with
		/// _GroupID, and _Address2 with _RealAddress.
		/// </summary>
		private EntityRef<Address> _Address1;
		
		private EntityRef<CompaniesGroup> _CompaniesGroup;
		
		private EntityRef<Address> _Address2;
		
		#region Определения методов расширяемости
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnIdentifierChanging(string value);
		partial void OnIdentifierChanged();
		partial void OnCompanyFullNameChanging(string value);
		partial void OnCompanyFullNameChanged();
		partial void OnFirstNameChanging(string value);
		partial void OnFirstNameChanged();
		partial void OnMiddleNameChanging(string value);
		partial void OnMiddleNameChanged();
		partial void OnLastNameChanging(string value);
		partial void OnLastNameChanged();
		partial void OnCompanyShortNameChanging(string value);
		partial void OnCompanyShortNameChanged();
		partial void OnCompanyNameCommentChanging(string value);
		partial void OnCompanyNameCommentChanged();
		partial void OnFlagsChanging(long value);
		partial void OnFlagsChanged();
		partial void OnInnChanging(string value);
		partial void OnInnChanged();
		partial void OnOgrnChanging(string value);
		partial void OnOgrnChanged();
		partial void OnCeoThumbprintChanging(string value);
		partial void OnCeoThumbprintChanged();
		partial void OnTaxpayerTypeChanging(int value);
		partial void OnTaxpayerTypeChanged();
		partial void OnPhoneNumberChanging(string value);
		partial void OnPhoneNumberChanged();
		partial void OnAddressChanging(System.Nullable<long> value);
		partial void OnAddressChanged();
		partial void OnOKVEDChanging(string value);
		partial void OnOKVEDChanged();
		partial void OnOKTMOChanging(string value);
		partial void OnOKTMOChanged();
		partial void OnOKATOChanging(string value);
		partial void OnOKATOChanged();
		partial void OnOKOPF2Changing(string value);
		partial void OnOKOPF2Changed();
		partial void OnOKOPF5Changing(string value);
		partial void OnOKOPF5Changed();
		partial void OnOKFSChanging(string value);
		partial void OnOKFSChanged();
		partial void OnOKOGUChanging(string value);
		partial void OnOKOGUChanged();
		partial void OnOKDPChanging(string value);
		partial void OnOKDPChanged();
		partial void OnCanAutoExchangeMailChanging(bool value);
		partial void OnCanAutoExchangeMailChanged();
		partial void OnSyncStateChanging(int value);
		partial void OnSyncStateChanged();
		partial void OnSyncIdentifierChanging(string value);
		partial void OnSyncIdentifierChanged();
		partial void OnLastSyncDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLastSyncDateChanged();
		partial void OnIsAllowSyncChanging(bool value);
		partial void OnIsAllowSyncChanged();
		partial void OnRepresentedByIdentifierChanging(string value);
		partial void OnRepresentedByIdentifierChanged();
		partial void OnSubordinationCodeChanging(string value);
		partial void OnSubordinationCodeChanged();
		partial void OnGroupIDChanging(System.Nullable<long> value);
		partial void OnGroupIDChanged();
		partial void OnEmailChanging(string value);
		partial void OnEmailChanged();
		partial void OnHeadOrgRegNumberChanging(string value);
		partial void OnHeadOrgRegNumberChanged();
		partial void OnPribevioRegionNameChanging(string value);
		partial void OnPribevioRegionNameChanged();
		partial void OnHeadAccountantNameChanging(string value);
		partial void OnHeadAccountantNameChanged();
		partial void OnCeoPositionChanging(string value);
		partial void OnCeoPositionChanged();
		partial void OnCeoNameChanging(string value);
		partial void OnCeoNameChanged();
		partial void OnSnilsChanging(string value);
		partial void OnSnilsChanged();
		partial void OnRealAddressChanging(System.Nullable<long> value);
		partial void OnRealAddressChanged();
		partial void OnPfrRegNumberChanging(string value);
		partial void OnPfrRegNumberChanged();
		partial void OnMainKppChanging(string value);
		partial void OnMainKppChanged();
		#endregion
		
		#region Конструкторы

		public Company()
		{
			// Each set gets an attach and a detach callback; EntitySet runs them when an item is
			// added or removed, and they set or clear the child's Company.
			this._TaxParams = new EntitySet<TaxParam>(new Action<TaxParam>(this.attach_TaxParams), new Action<TaxParam>(this.detach_TaxParams));
			this._CompanyUsers = new EntitySet<CompanyUser>(new Action<CompanyUser>(this.attach_CompanyUsers), new Action<CompanyUser>(this.detach_CompanyUsers));
			this._CompanyCertificatesHistories = new EntitySet<CompanyCertificatesHistory>(new Action<CompanyCertificatesHistory>(this.attach_CompanyCertificatesHistories), new Action<CompanyCertificatesHistory>(this.detach_CompanyCertificatesHistories));
			this._BankRequisites = new EntitySet<BankRequisite>(new Action<BankRequisite>(this.attach_BankRequisites), new Action<BankRequisite>(this.detach_BankRequisites));
			// Default references have nothing loaded or assigned, so the Address, GroupID and
			// RealAddress setters stay writable until a reference is set or loaded.
			this._Address1 = default(EntityRef<Address>);
			this._CompaniesGroup = default(EntityRef<CompaniesGroup>);
			this._Address2 = default(EntityRef<Address>);
			// OnCreated runs last, so an implementation sees the sets and references already in
			// place; if no part of the class implements it, the call has no effect.
			OnCreated();
		}

		#endregion
		
		#region Свойства
		
		/// <summary>
		/// Filled from the database identity on insert and written back into this object by
		/// AutoSync.OnInsert.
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
				// Equal values return early: no hooks run, no events fire and no edit is recorded.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyFullName", DbType="NVarChar(500)")]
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
					this.OnCompanyFullNameChanging(value);
					this.SendPropertyChanging();
					this._CompanyFullName = value;
					this.SendPropertyChanged("CompanyFullName");
					this.OnCompanyFullNameChanged();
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
					this.OnFirstNameChanging(value);
					this.SendPropertyChanging();
					this._FirstName = value;
					this.SendPropertyChanged("FirstName");
					this.OnFirstNameChanged();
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
					this.OnMiddleNameChanging(value);
					this.SendPropertyChanging();
					this._MiddleName = value;
					this.SendPropertyChanged("MiddleName");
					this.OnMiddleNameChanged();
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
					this.OnLastNameChanging(value);
					this.SendPropertyChanging();
					this._LastName = value;
					this.SendPropertyChanged("LastName");
					this.OnLastNameChanged();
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
					this.OnCompanyShortNameChanging(value);
					this.SendPropertyChanging();
					this._CompanyShortName = value;
					this.SendPropertyChanged("CompanyShortName");
					this.OnCompanyShortNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyNameComment", DbType="NVarChar(100)")]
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
					this.OnCompanyNameCommentChanging(value);
					this.SendPropertyChanging();
					this._CompanyNameComment = value;
					this.SendPropertyChanged("CompanyNameComment");
					this.OnCompanyNameCommentChanged();
				}
			}
		}
		
		/// <summary>
		/// Example: with Flags = 5 (bits 1 and 4), SetFlags with mask 2 and true stores 7. GetFlags
		/// with mask 3 returns false when all bits are required (5 &amp; 3 = 1, not 3), but true
		/// when any bit is enough.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flags", DbType="BigInt NOT NULL")]
		public long Flags
		{
			get
			{
				return this._Flags;
			}
			set
			{
				// SetFlags always writes through this setter, so setting a bit that is already set
				// leaves the value equal and raises no events.
				if ((this._Flags != value))
				{
					this.OnFlagsChanging(value);
					this.SendPropertyChanging();
					this._Flags = value;
					this.SendPropertyChanged("Flags");
					this.OnFlagsChanged();
				}
			}
		}
		
		/// <summary>
		/// Inn, Ogrn and Identifier are the only text columns mapped as NOT NULL with
		/// CanBeNull=false; every other string column accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Inn", DbType="NVarChar(12) NOT NULL", CanBeNull=false)]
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
					this.OnInnChanging(value);
					this.SendPropertyChanging();
					this._Inn = value;
					this.SendPropertyChanged("Inn");
					this.OnInnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ogrn", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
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
					this.OnOgrnChanging(value);
					this.SendPropertyChanging();
					this._Ogrn = value;
					this.SendPropertyChanged("Ogrn");
					this.OnOgrnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CeoThumbprint", DbType="NVarChar(40)")]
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
					this.OnCeoThumbprintChanging(value);
					this.SendPropertyChanging();
					this._CeoThumbprint = value;
					this.SendPropertyChanged("CeoThumbprint");
					this.OnCeoThumbprintChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxpayerType", DbType="Int NOT NULL")]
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
					this.OnTaxpayerTypeChanging(value);
					this.SendPropertyChanging();
					this._TaxpayerType = value;
					this.SendPropertyChanged("TaxpayerType");
					this.OnTaxpayerTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhoneNumber", DbType="NVarChar(50)")]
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
					this.OnPhoneNumberChanging(value);
					this.SendPropertyChanging();
					this._PhoneNumber = value;
					this.SendPropertyChanged("PhoneNumber");
					this.OnPhoneNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// The raw key behind Address1; read it for the ID, and use Address1 for the entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="BigInt")]
		public System.Nullable<long> Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				// Comparison on nullable values: null against null counts as equal and returns
				// early, while null against 5, or 5 against null, counts as a change.
				if ((this._Address != value))
				{
					// Once Address1 has been loaded or assigned, changing this key directly would
					// make it disagree with Address1, so the exception is thrown; assign Address1
					// instead, which writes _Address itself.
					if (this._Address1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAddressChanging(value);
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
					this.OnAddressChanged();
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
					this.OnOKVEDChanging(value);
					this.SendPropertyChanging();
					this._OKVED = value;
					this.SendPropertyChanged("OKVED");
					this.OnOKVEDChanged();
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
					this.OnOKTMOChanging(value);
					this.SendPropertyChanging();
					this._OKTMO = value;
					this.SendPropertyChanged("OKTMO");
					this.OnOKTMOChanged();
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
					this.OnOKATOChanging(value);
					this.SendPropertyChanging();
					this._OKATO = value;
					this.SendPropertyChanged("OKATO");
					this.OnOKATOChanged();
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
					this.OnOKOPF2Changing(value);
					this.SendPropertyChanging();
					this._OKOPF2 = value;
					this.SendPropertyChanged("OKOPF2");
					this.OnOKOPF2Changed();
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
					this.OnOKOPF5Changing(value);
					this.SendPropertyChanging();
					this._OKOPF5 = value;
					this.SendPropertyChanged("OKOPF5");
					this.OnOKOPF5Changed();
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
					this.OnOKFSChanging(value);
					this.SendPropertyChanging();
					this._OKFS = value;
					this.SendPropertyChanged("OKFS");
					this.OnOKFSChanged();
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
					this.OnOKOGUChanging(value);
					this.SendPropertyChanging();
					this._OKOGU = value;
					this.SendPropertyChanged("OKOGU");
					this.OnOKOGUChanged();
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
					this.OnOKDPChanging(value);
					this.SendPropertyChanging();
					this._OKDP = value;
					this.SendPropertyChanged("OKDP");
					this.OnOKDPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanAutoExchangeMail", DbType="Bit NOT NULL")]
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
					this.OnCanAutoExchangeMailChanging(value);
					this.SendPropertyChanging();
					this._CanAutoExchangeMail = value;
					this.SendPropertyChanged("CanAutoExchangeMail");
					this.OnCanAutoExchangeMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncState", DbType="Int NOT NULL")]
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
					this.OnSyncStateChanging(value);
					this.SendPropertyChanging();
					this._SyncState = value;
					this.SendPropertyChanged("SyncState");
					this.OnSyncStateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncIdentifier", DbType="NVarChar(50)")]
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
		
		/// <summary>
		/// The nullable DateTime uses the same nullable comparison, so two nulls or two equal dates
		/// skip the hooks and events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSyncDate", DbType="DateTime")]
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
					this.OnLastSyncDateChanging(value);
					this.SendPropertyChanging();
					this._LastSyncDate = value;
					this.SendPropertyChanged("LastSyncDate");
					this.OnLastSyncDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAllowSync", DbType="Bit NOT NULL")]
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
					this.OnIsAllowSyncChanging(value);
					this.SendPropertyChanging();
					this._IsAllowSync = value;
					this.SendPropertyChanged("IsAllowSync");
					this.OnIsAllowSyncChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RepresentedByIdentifier", DbType="NVarChar(50)")]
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
					this.OnRepresentedByIdentifierChanging(value);
					this.SendPropertyChanging();
					this._RepresentedByIdentifier = value;
					this.SendPropertyChanged("RepresentedByIdentifier");
					this.OnRepresentedByIdentifierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubordinationCode", DbType="NVarChar(5)")]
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
					this.OnSubordinationCodeChanging(value);
					this.SendPropertyChanging();
					this._SubordinationCode = value;
					this.SendPropertyChanged("SubordinationCode");
					this.OnSubordinationCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// The raw key behind CompaniesGroup; null leaves the company outside any group.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupID", DbType="BigInt")]
		public System.Nullable<long> GroupID
		{
			get
			{
				return this._GroupID;
			}
			set
			{
				if ((this._GroupID != value))
				{
					// Same guard as Address: after CompaniesGroup is loaded or assigned, only the
					// CompaniesGroup setter may change this key.
					if (this._CompaniesGroup.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnGroupIDChanging(value);
					this.SendPropertyChanging();
					this._GroupID = value;
					this.SendPropertyChanged("GroupID");
					this.OnGroupIDChanged();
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
					this.OnEmailChanging(value);
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
					this.OnEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeadOrgRegNumber", DbType="NVarChar(10)")]
		public string HeadOrgRegNumber
		{
			get
			{
				return this._HeadOrgRegNumber;
			}
			set
			{
				if ((this._HeadOrgRegNumber != value))
				{
					this.OnHeadOrgRegNumberChanging(value);
					this.SendPropertyChanging();
					this._HeadOrgRegNumber = value;
					this.SendPropertyChanged("HeadOrgRegNumber");
					this.OnHeadOrgRegNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PribevioRegionName", DbType="NVarChar(256)")]
		public string PribevioRegionName
		{
			get
			{
				return this._PribevioRegionName;
			}
			set
			{
				if ((this._PribevioRegionName != value))
				{
					this.OnPribevioRegionNameChanging(value);
					this.SendPropertyChanging();
					this._PribevioRegionName = value;
					this.SendPropertyChanged("PribevioRegionName");
					this.OnPribevioRegionNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeadAccountantName", DbType="NVarChar(100)")]
		public string HeadAccountantName
		{
			get
			{
				return this._HeadAccountantName;
			}
			set
			{
				if ((this._HeadAccountantName != value))
				{
					this.OnHeadAccountantNameChanging(value);
					this.SendPropertyChanging();
					this._HeadAccountantName = value;
					this.SendPropertyChanged("HeadAccountantName");
					this.OnHeadAccountantNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CeoPosition", DbType="NVarChar(50)")]
		public string CeoPosition
		{
			get
			{
				return this._CeoPosition;
			}
			set
			{
				if ((this._CeoPosition != value))
				{
					this.OnCeoPositionChanging(value);
					this.SendPropertyChanging();
					this._CeoPosition = value;
					this.SendPropertyChanged("CeoPosition");
					this.OnCeoPositionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CeoName", DbType="NVarChar(100)")]
		public string CeoName
		{
			get
			{
				return this._CeoName;
			}
			set
			{
				if ((this._CeoName != value))
				{
					this.OnCeoNameChanging(value);
					this.SendPropertyChanging();
					this._CeoName = value;
					this.SendPropertyChanged("CeoName");
					this.OnCeoNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Snils", DbType="NVarChar(14)")]
		public string Snils
		{
			get
			{
				return this._Snils;
			}
			set
			{
				if ((this._Snils != value))
				{
					this.OnSnilsChanging(value);
					this.SendPropertyChanging();
					this._Snils = value;
					this.SendPropertyChanged("Snils");
					this.OnSnilsChanged();
				}
			}
		}
		
		/// <summary>
		/// The key of a second Address row, exposed as the entity Address2 and listed in that
		/// address's Companies1 collection rather than in Companies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RealAddress", DbType="BigInt")]
		public System.Nullable<long> RealAddress
		{
			get
			{
				return this._RealAddress;
			}
			set
			{
				if ((this._RealAddress != value))
				{
					// Guarded by Address2 in the same way that Address is guarded by Address1.
					if (this._Address2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRealAddressChanging(value);
					this.SendPropertyChanging();
					this._RealAddress = value;
					this.SendPropertyChanged("RealAddress");
					this.OnRealAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Fixed-width NCHAR(14): SQL Server pads shorter stored values with trailing spaces, so a
		/// value read back can differ from the one written, and re-assigning the unpadded text
		/// counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PfrRegNumber", DbType="NCHAR (14)")]
		public string PfrRegNumber
		{
			get
			{
				return this._PfrRegNumber;
			}
			set
			{
				if ((this._PfrRegNumber != value))
				{
					this.OnPfrRegNumberChanging(value);
					this.SendPropertyChanging();
					this._PfrRegNumber = value;
					this.SendPropertyChanged("PfrRegNumber");
					this.OnPfrRegNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// Also fixed width at NCHAR(9), with the same trailing-space padding on shorter values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainKpp", DbType="NCHAR (9)")]
		public string MainKpp
		{
			get
			{
				return this._MainKpp;
			}
			set
			{
				if ((this._MainKpp != value))
				{
					this.OnMainKppChanging(value);
					this.SendPropertyChanging();
					this._MainKpp = value;
					this.SendPropertyChanged("MainKpp");
					this.OnMainKppChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many: rows whose CompanyID equals this ID. The setter passes the items to Assign
		/// instead of replacing the field, so the callbacks registered in the constructor stay in
		/// use.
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
				this._TaxParams.Assign(value);
			}
		}
		
		/// <summary>
		/// Same pattern for users: rows whose CompanyID matches this ID, kept in step by
		/// attach_CompanyUsers and detach_CompanyUsers.
		/// </summary>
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
		/// Same pattern for certificate history rows, with their own attach and detach callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_CompanyCertificatesHistory", Storage="_CompanyCertificatesHistories", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<CompanyCertificatesHistory> CompanyCertificatesHistories
		{
			get
			{
				return this._CompanyCertificatesHistories;
			}
			set
			{
				this._CompanyCertificatesHistories.Assign(value);
			}
		}
		
		/// <summary>
		/// The other end of BankRequisite.Company; both ends carry the association name
		/// Company_BankRequisite, which LINQ to SQL uses to pair them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_BankRequisite", Storage="_BankRequisites", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<BankRequisite> BankRequisites
		{
			get
			{
				return this._BankRequisites;
			}
			set
			{
				this._BankRequisites.Assign(value);
			}
		}
		
		/// <summary>
		/// Both address references use the same Address type; they differ in their key column and
		/// in the collection they join: Companies here, Companies1 for Address2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Company", Storage="_Address1", ThisKey="Address", OtherKey="ID", IsForeignKey=true)]
		public Address Address1
		{
			get
			{
				return this._Address1.Entity;
			}
			set
			{
				Address previousValue = this._Address1.Entity;
				// Runs when the address differs, or when nothing has been loaded or assigned yet,
				// so even a first assignment of null marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Address1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so that if removal from the old
						// address's Companies sets Address1 again, the setter sees null already
						// assigned and stops.
						this._Address1.Entity = null;
						previousValue.Companies.Remove(this);
					}
					// This is set before Add, so that if adding to Companies assigns Address1
					// again, the setter sees the same value and stops.
					this._Address1.Entity = value;
					if ((value != null))
					{
						value.Companies.Add(this);
						// Example: assigning an address whose ID is 42 stores 42 in _Address
						// directly. This bypasses the guarded Address setter, and only the
						// Address1 change is announced. An address not yet inserted still has ID
						// 0, which would be copied as 0.
						this._Address = value.ID;
					}
					else
					{
						// Clearing the reference leaves the key null rather than 0, because the
						// column is nullable.
						this._Address = default(Nullable<long>);
					}
					this.SendPropertyChanged("Address1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CompaniesGroup_Company", Storage="_CompaniesGroup", ThisKey="GroupID", OtherKey="ID", IsForeignKey=true)]
		public CompaniesGroup CompaniesGroup
		{
			get
			{
				return this._CompaniesGroup.Entity;
			}
			set
			{
				CompaniesGroup previousValue = this._CompaniesGroup.Entity;
				// Same flow as Address1, keeping CompaniesGroup, the group's Companies collection
				// and _GroupID in step.
				if (((previousValue != value) 
							|| (this._CompaniesGroup.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CompaniesGroup.Entity = null;
						previousValue.Companies.Remove(this);
					}
					// This is assigned before Add, so a re-entrant assignment of the same group
					// finds nothing to change.
					this._CompaniesGroup.Entity = value;
					if ((value != null))
					{
						value.Companies.Add(this);
						// The key is written without going through the guarded GroupID setter, so
						// no GroupID hooks or events run.
						this._GroupID = value.ID;
					}
					else
					{
						this._GroupID = default(Nullable<long>);
					}
					this.SendPropertyChanged("CompaniesGroup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Company1", Storage="_Address2", ThisKey="RealAddress", OtherKey="ID", IsForeignKey=true)]
		public Address Address2
		{
			get
			{
				return this._Address2.Entity;
			}
			set
			{
				Address previousValue = this._Address2.Entity;
				// Same flow again for the second address, writing _RealAddress instead of
				// _Address.
				if (((previousValue != value) 
							|| (this._Address2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Address2.Entity = null;
						// Removes this company from Companies1, the address collection that pairs
						// with RealAddress.
						previousValue.Companies1.Remove(this);
					}
					this._Address2.Entity = value;
					if ((value != null))
					{
						value.Companies1.Add(this);
						// The key is copied directly; the guarded RealAddress setter would throw
						// here, because _Address2 now holds an assigned value.
						this._RealAddress = value.ID;
					}
					else
					{
						// Clearing the reference leaves RealAddress null.
						this._RealAddress = default(Nullable<long>);
					}
					this.SendPropertyChanged("Address2");
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Listeners receive the shared empty-name args, so they must re-read any property they
		/// care about.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before every field write and every child attach or detach; the LINQ to
		/// SQL change tracker listens to it to capture original values before the first edit.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is created for each call and carries the property's name; the
		/// reference setters pass Address1, CompaniesGroup or Address2, not the key column's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a TaxParam is added to TaxParams: it raises PropertyChanging on this company,
		/// then points the child's Company at this company.
		/// </summary>
		private void attach_TaxParams(TaxParam entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		/// <summary>
		/// Runs when a TaxParam is removed and sets the child's Company to null.
		/// </summary>
		private void detach_TaxParams(TaxParam entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}
		
		/// <summary>
		/// The same attach step for users added to CompanyUsers.
		/// </summary>
		private void attach_CompanyUsers(CompanyUser entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		/// <summary>
		/// The same detach step for users removed from CompanyUsers.
		/// </summary>
		private void detach_CompanyUsers(CompanyUser entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}
		
		/// <summary>
		/// The same attach step for certificate history rows.
		/// </summary>
		private void attach_CompanyCertificatesHistories(CompanyCertificatesHistory entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		/// <summary>
		/// The same detach step for certificate history rows.
		/// </summary>
		private void detach_CompanyCertificatesHistories(CompanyCertificatesHistory entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}
		
		/// <summary>
		/// Adding a BankRequisite here sets its Company to this company. That setter stores the
		/// reference before calling Add on this set for the same item, and it copies this ID into
		/// the requisite's CompanyID.
		/// </summary>
		private void attach_BankRequisites(BankRequisite entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		/// <summary>
		/// Removal sets the requisite's Company to null, which zeroes its CompanyID; DeleteOnNull
		/// on that association then marks the requisite for deletion on submit.
		/// </summary>
		private void detach_BankRequisites(BankRequisite entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}
	}
}
