/*
 * Maps one row of the dbo.Company table to an object that LINQ to SQL can query, track and save.
 * Each column property's setter ignores a value equal to the current one. Otherwise it calls an
 * optional partial Changing hook, raises PropertyChanging with a shared empty-name argument,
 * writes the field, raises PropertyChanged with the property name and calls an optional partial
 * Changed hook, so the change tracker sees every edit. The child collections TaxParams and
 * CompanyUsers and the parent reference CompanyAddress are kept consistent from both sides by
 * attach/detach callbacks and by the CompanyAddress setter, which also copies the address key into
 * the Address column. GetFlags tests bits of the Flags column against CompanyFlags values.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Implementation.Content.DataContext
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Company")]
    internal partial class Company : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every PropertyChanging raise reuses this one instance with an empty property name, so no
        /// argument object is allocated per change and handlers cannot tell which property is about
        /// to change. LINQ to SQL's change tracker only needs the signal itself, so that it can
        /// keep a copy of the entity's original values before the first edit.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #region [data members]
        private long _ID;
        private string _CompanyFullName;
        /// <summary>
        /// Holds several bits in one BigInt column. Setters replace the whole long, and GetFlags
        /// reads bit combinations from it by masking with CompanyFlags values cast to long.
        /// </summary>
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
        /// Raw foreign key of the linked address row, with null meaning no address. It is written
        /// either by the Address setter or by the CompanyAddress setter, which copies the
        /// referenced entity's ID into it directly.
        /// </summary>
        private Nullable<long> _Address;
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
        private Nullable<DateTime> _LastSyncDate;
        private bool _IsAllowSync;
        private string _RepresentedByIdentifier;
        private string _SubordinationCode;
        private string _CompanyNameComment;
        private string _Email;
        /// <summary>
        /// Tracked one-to-many collections. They are created in the constructor with callbacks that
        /// keep each child's Company reference pointing at this instance.
        /// </summary>
        private EntitySet<TaxParam> _TaxParams;
        private EntitySet<CompanyUser> _CompanyUsers;
        
        /// <summary>
        /// Deferred parent reference. Once it has been loaded from the database or assigned,
        /// HasLoadedOrAssignedValue is true, and from then on the Address setter refuses to change
        /// the raw key.
        /// </summary>
        private EntityRef<Address> _CompanyAddress;

        #endregion [data members]

        /// <summary>
        /// Wires the attach/detach callbacks into both child sets, so adding an item to a set also
        /// sets that item's Company and removing it clears that reference. The address reference
        /// starts neither loaded nor assigned, which leaves the Address key writable until
        /// CompanyAddress is read or set.
        /// </summary>
        public Company()
        {
            this._TaxParams = new EntitySet<TaxParam>(new Action<TaxParam>(this.attach_TaxParams), new Action<TaxParam>(this.detach_TaxParams));
            this._CompanyUsers = new EntitySet<CompanyUser>(new Action<CompanyUser>(this.attach_CompanyUsers), new Action<CompanyUser>(this.detach_CompanyUsers));
            this._CompanyAddress = default(EntityRef<Address>);
        }

        /// <summary>
        /// The key is an IDENTITY column generated by the database. IsDbGenerated keeps it out of
        /// the INSERT, and AutoSync.OnInsert makes LINQ to SQL read the generated value back into
        /// _ID after SubmitChanges inserts the row.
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
                // A value equal to the current one returns here, raising no events and calling no
                // hooks. Every scalar setter in this class follows the same pattern.
                if ((this._ID != value))
                {
                    // The order is required. The Changing hook and PropertyChanging run while the
                    // field still holds the old value, so the tracker can snapshot it.
                    // PropertyChanged and the Changed hook run only after the write.
                    this.OnIDChanging(value);
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                    this.OnIDChanged();
                }
            }
        }
        
        /// <summary>
        /// Declared NOT NULL with CanBeNull=false, so a null full name cannot be saved. The
        /// NVarChar(500) type caps the stored length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyFullName", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
        public string CompanyFullName
        {
            get
            {
                return this._CompanyFullName;
            }
            set
            {
                // String inequality compares contents, so assigning an equal but distinct string
                // instance counts as no change.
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

        /// <summary>
        /// The column stores the whole bit set. To change one flag, compute the new long from the
        /// current value and assign it; GetFlags covers reading.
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
        /// UpdateCheck.Never leaves this column out of the WHERE clause that LINQ to SQL builds for
        /// optimistic concurrency on updates and deletes. A concurrent change to this column alone
        /// therefore causes no change conflict. Ogrn and CeoThumbprint use the same setting, while
        /// most other columns keep the default check.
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
                    this.OnInnChanging(value);
                    this.SendPropertyChanging();
                    this._Inn = value;
                    this.SendPropertyChanged("Inn");
                    this.OnInnChanged();
                }
            }
        }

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
                    this.OnOgrnChanging(value);
                    this.SendPropertyChanging();
                    this._Ogrn = value;
                    this.SendPropertyChanged("Ogrn");
                    this.OnOgrnChanged();
                }
            }
        }

        /// <summary>
        /// FsgsDataContext passes this value to its file path builder when documents, signatures or
        /// transactions under the company are deleted. It is therefore one input of the file paths
        /// that get removed.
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
                    this.OnCeoThumbprintChanging(value);
                    this.SendPropertyChanging();
                    this._CeoThumbprint = value;
                    this.SendPropertyChanged("CeoThumbprint");
                    this.OnCeoThumbprintChanged();
                }
            }
        }
        
        /// <summary>
        /// Stored as a plain int with no enum conversion in the mapping. Any int value is accepted
        /// here.
        /// </summary>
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
                    this.OnTaxpayerTypeChanging(value);
                    this.SendPropertyChanging();
                    this._TaxpayerType = value;
                    this.SendPropertyChanged("TaxpayerType");
                    this.OnTaxpayerTypeChanged();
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
        
        /// <summary>
        /// No DbType is given, so unlike the other string columns the mapping states no type or
        /// length for this column.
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
                    this.OnPhoneNumberChanging(value);
                    this.SendPropertyChanging();
                    this._PhoneNumber = value;
                    this.SendPropertyChanged("PhoneNumber");
                    this.OnPhoneNumberChanged();
                }
            }
        }
        
        /// <summary>
        /// Lifted inequality on Nullable&lt;long&gt; treats two nulls as equal, so setting null on
        /// a company that has no key does nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="BigInt")]
        public Nullable<long> Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                if ((this._Address != value))
                {
                    // After the reference is loaded or assigned, the key may change only through
                    // CompanyAddress, so it cannot disagree with the referenced entity. For
                    // example, after CompanyAddress is set to an address, assigning a different
                    // number here throws ForeignKeyReferenceAlreadyHasValueException. Assigning
                    // the value the field already holds passes the equality check above and does
                    // nothing.
                    if (this._CompanyAddress.HasLoadedOrAssignedValue)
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
        
        /// <summary>
        /// This and the following short code columns are plain nullable strings. Their NVarChar
        /// lengths cap what the database accepts, and the setters do no trimming or validation.
        /// </summary>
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
                    this.OnCanAutoExchangeMailChanging(value);
                    this.SendPropertyChanging();
                    this._CanAutoExchangeMail = value;
                    this.SendPropertyChanged("CanAutoExchangeMail");
                    this.OnCanAutoExchangeMailChanged();
                }
            }
        }

        /// <summary>
        /// Stored as a plain int in a NOT NULL column, so a new Company is saved with 0 unless it
        /// is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncState", DbType="Int Not NULL")]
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
        /// Null to null is no change under the lifted comparison. The SQL Server datetime type has
        /// a narrower range than DateTime, and values before the year 1753 are rejected on save.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSyncDate", DbType="datetime")]
        public Nullable<DateTime> LastSyncDate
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
        
        /// <summary>
        /// NOT NULL bit column, so a new Company is saved as false unless it is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAllowSync", DbType="bit not null")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RepresentedByIdentifier", DbType="nvarchar(50)")]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubordinationCode", DbType="nvarchar(5)")]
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
        /// UpdateCheck.WhenChanged puts Email into the concurrency check only when this instance
        /// has modified it. Inn uses Never, and most other columns keep the default of always being
        /// checked.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="nvarchar(256)", UpdateCheck=UpdateCheck.WhenChanged)]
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

        /// <summary>
        /// Holds the TaxParam rows whose CompanyID equals this ID. The getter returns the tracked
        /// set. The setter does not swap the collection object: Assign replaces the contents of the
        /// existing set, which keeps the callbacks wired in the constructor in place.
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
        /// Same arrangement for the CompanyUser rows whose CompanyID equals this ID.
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
        /// Parent side of the Address_Company association. The Address key here matches the
        /// referenced Address.ID, and IsForeignKey marks this class as the one that holds the key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Company", Storage="_CompanyAddress", ThisKey="Address", OtherKey="ID", IsForeignKey=true)]
        public Address CompanyAddress
        {
            get
            {
                // If the reference was not filled when the row was fetched, reading Entity
                // triggers the deferred load on first access.
                return this._CompanyAddress.Entity;
            }
            set
            {
                Address previousValue = this._CompanyAddress.Entity;
                // The body also runs on the first assignment of the entity it already holds,
                // including null. That first set marks the reference as assigned and so locks the
                // Address setter.
                if (((previousValue != value) 
                            || (this._CompanyAddress.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the old parent's collection is touched.
                        // If that removal sets CompanyAddress in turn, the nested call sees null
                        // as both old and new value with the reference already assigned, and it
                        // returns without recursing.
                        this._CompanyAddress.Entity = null;
                        previousValue.Companies.Remove(this);
                    }
                    this._CompanyAddress.Entity = value;
                    if ((value != null))
                    {
                        // The reference already points to value here. If Add sets CompanyAddress
                        // back to this same value, the nested call finds the value equal and the
                        // reference assigned, and does nothing.
                        value.Companies.Add(this);
                        // The key is written straight to the field because the Address setter
                        // would throw now that the reference is assigned. No Address
                        // PropertyChanged is raised, only CompanyAddress. For example, assigning
                        // an address whose ID is 42 sets _Address to 42, and assigning null sets
                        // it to null.
                        this._Address = value.ID;
                    }
                    else
                    {
                        this._Address = default(Nullable<long>);
                    }
                    this.SendPropertyChanged("CompanyAddress");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Does nothing when no handler is subscribed. It is virtual, so a derived class can
        /// intercept every pending change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Unlike the changing notification, a new argument carrying the property name is created
        /// for each raise.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Called by the TaxParams set when an item is added. The company is first reported as
        /// changing, then the item's Company is pointed here, so both sides of the link agree.
        /// </summary>
        private void attach_TaxParams(TaxParam entity)
        {
            this.SendPropertyChanging();
            entity.Company = this;
        }
        
        /// <summary>
        /// Called when an item leaves the TaxParams set. It clears the item's Company so the item
        /// no longer points at this company.
        /// </summary>
        private void detach_TaxParams(TaxParam entity)
        {
            this.SendPropertyChanging();
            entity.Company = null;
        }
        
        /// <summary>
        /// Same pairing for CompanyUsers: an added user points to this company, and a removed user
        /// is unlinked.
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
        /// With all true, every bit of flags must be set in Flags; with all false, any one of them
        /// is enough. For example, with Flags 5 (binary 101) and flags 3 (binary 011), the mask
        /// gives 1, so all returns false and any returns true. A flags value of 0 gives true for
        /// all and false for any.
        /// </summary>
        public Boolean GetFlags( CompanyFlags flags, Boolean all )
        {
            if ( all )
                return ( Flags & (long)flags ) == (long)flags;
            else
                return ( Flags & (long)flags ) != 0;
        }

        #region [ Extensibility Method Declarations ]
        /// <summary>
        /// Optional hooks: another part of this partial class may implement any of them. The
        /// compiler removes each unimplemented hook together with its calls. Each Changing hook
        /// receives the new value before the field is written, and each Changed hook runs after the
        /// write and both events.
        /// </summary>
        partial void OnValidate( ChangeAction action );
        partial void OnCreated();
        partial void OnIDChanging( long value );
        partial void OnIDChanged();
        partial void OnCompanyFullNameChanging( string value );
        partial void OnCompanyFullNameChanged();
        partial void OnFlagsChanging( long value );
        partial void OnFlagsChanged();
        partial void OnInnChanging( string value );
        partial void OnInnChanged();
        partial void OnOgrnChanging( string value );
        partial void OnOgrnChanged();
        partial void OnIdentifierChanging( string value );
        partial void OnIdentifierChanged();
        partial void OnCeoThumbprintChanging( string value );
        partial void OnCeoThumbprintChanged();
        partial void OnTaxpayerTypeChanging( int value );
        partial void OnTaxpayerTypeChanged();
        partial void OnFirstNameChanging( string value );
        partial void OnFirstNameChanged();
        partial void OnMiddleNameChanging( string value );
        partial void OnMiddleNameChanged();
        partial void OnLastNameChanging( string value );
        partial void OnLastNameChanged();
        partial void OnCompanyShortNameChanging( string value );
        partial void OnCompanyShortNameChanged();
        partial void OnPhoneNumberChanging( string value );
        partial void OnPhoneNumberChanged();
        partial void OnAddressChanging( System.Nullable<long> value );
        partial void OnAddressChanged();
        partial void OnOKVEDChanging( string value );
        partial void OnOKVEDChanged();
        partial void OnOKTMOChanging( string value );
        partial void OnOKTMOChanged();
        partial void OnOKATOChanging( string value );
        partial void OnOKATOChanged();
        partial void OnOKOPF2Changing( string value );
        partial void OnOKOPF2Changed();
        partial void OnOKOPF5Changing( string value );
        partial void OnOKOPF5Changed();
        partial void OnOKFSChanging( string value );
        partial void OnOKFSChanged();
        partial void OnOKOGUChanging( string value );
        partial void OnOKOGUChanged();
        partial void OnOKDPChanging( string value );
        partial void OnOKDPChanged();
        partial void OnCanAutoExchangeMailChanging( bool value );
        partial void OnCanAutoExchangeMailChanged();
        partial void OnSyncStateChanging( int value );
        partial void OnSyncStateChanged();
        partial void OnSyncIdentifierChanging( string value );
        partial void OnSyncIdentifierChanged();
        partial void OnLastSyncDateChanging( System.Nullable<System.DateTime> value );
        partial void OnLastSyncDateChanged();
        partial void OnIsAllowSyncChanging( bool value );
        partial void OnIsAllowSyncChanged();

        partial void OnRepresentedByIdentifierChanging(string value);
        partial void OnRepresentedByIdentifierChanged();
        partial void OnSubordinationCodeChanging(string value);
        partial void OnSubordinationCodeChanged();
        partial void OnCompanyNameCommentChanging(string value);
        partial void OnCompanyNameCommentChanged();
        partial void OnEmailChanging(string value);
        partial void OnEmailChanged();
        #endregion
    }
}
