/*
 * Maps one row of the dbo.Company table to a LINQ to SQL entity. Each column property raises
 * PropertyChanging before a real change and PropertyChanged after it, and a DataContext listens
 * for these to learn what to update. The Address key column and the CompanyAddress reference share
 * one value. The reference setter writes the key, and the key setter refuses to run once the
 * reference has been loaded or assigned. Connections and CompanyUsers are one-to-many sets whose
 * attach and detach callbacks set or clear each child's Company reference, and GetFlags reads the
 * Flags column as a bitmask.
 */
namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// The Storage strings in the Column and Association attributes must name the backing fields
    /// exactly. LINQ to SQL reads and writes those fields directly when it fills an entity from a
    /// row, so it skips the setters and their events.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Company")]
    public class Company : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args object with an empty property name is passed with every PropertyChanging
        /// event. Listeners learn that something on this entity is about to change, but not which
        /// property, and no new args object is allocated on each set.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private long _ID;
        
        private string _Identifier;
        
        private string _CompanyFullName;
        
        private string _FirstName;
        
        private string _MiddleName;
        
        private string _LastName;
        
        private string _CompanyShortName;
        
        private long _Flags;
        
        private string _Inn;
        
        private string _Ogrn;
        
        private string _CeoThumbprint;
        
        private int _TaxpayerType;
        
        private string _PhoneNumber;
        
        /// <summary>
        /// Nullable key of the related Address row, null when the company has no address. The
        /// CompanyAddress setter keeps it equal to the ID of the assigned Address.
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
        
        private string _SubordinationCode;
        
        private string _CompanyNameComment;
        
        private string _Email;
        
        private EntitySet<Connection> _Connections;
        
        private EntitySet<CompanyUser> _CompanyUsers;
        
        /// <summary>
        /// Holds the Address entity behind CompanyAddress. Its HasLoadedOrAssignedValue flag
        /// decides whether the raw Address key may still be set directly.
        /// </summary>
        private EntityRef<Address> _Address1;
        
        /// <summary>
        /// Both child collections get callbacks, so adding or removing a child through either set
        /// also updates that child's Company reference.
        /// </summary>
        public Company()
        {
            this._Connections = new EntitySet<Connection>(new Action<Connection>(this.attach_Connections), new Action<Connection>(this.detach_Connections));
            this._CompanyUsers = new EntitySet<CompanyUser>(new Action<CompanyUser>(this.attach_CompanyUsers), new Action<CompanyUser>(this.detach_CompanyUsers));
            // A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false
            // until something is loaded or assigned.
            this._Address1 = default(EntityRef<Address>);
        }
        
        /// <summary>
        /// The database assigns this identity value on insert, and AutoSync.OnInsert makes LINQ to
        /// SQL copy it back into _ID after the insert. Until then it stays 0.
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
                // Assigning a value equal to the current one does nothing and raises no events.
                if ((this._ID != value))
                {
                    // PropertyChanging is raised before the field changes, so a listener such as
                    // the LINQ to SQL change tracker still sees the old value in place.
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }
        
        /// <summary>
        /// CanBeNull=false tells LINQ to SQL that this NVarChar(50) column is NOT NULL. The setter
        /// itself makes no null check.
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
                    this.SendPropertyChanging();
                    this._Identifier = value;
                    this.SendPropertyChanged("Identifier");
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
                    this.SendPropertyChanging();
                    this._CompanyFullName = value;
                    this.SendPropertyChanged("CompanyFullName");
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
        /// Flags is a bitmask read through GetFlags. The setter replaces all bits at once, so to
        /// change a single flag, combine it with the current value before assigning.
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
                    this.SendPropertyChanging();
                    this._Flags = value;
                    this.SendPropertyChanged("Flags");
                }
            }
        }
        
        /// <summary>
        /// Inn, Ogrn and CeoThumbprint are NOT NULL columns limited to 12, 15 and 40 characters.
        /// Their setters check neither nullness nor length.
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
                    this.SendPropertyChanging();
                    this._Inn = value;
                    this.SendPropertyChanged("Inn");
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
                    this.SendPropertyChanging();
                    this._Ogrn = value;
                    this.SendPropertyChanged("Ogrn");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CeoThumbprint", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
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
                    this.SendPropertyChanging();
                    this._TaxpayerType = value;
                    this.SendPropertyChanged("TaxpayerType");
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
                    this.SendPropertyChanging();
                    this._PhoneNumber = value;
                    this.SendPropertyChanged("PhoneNumber");
                }
            }
        }
        
        /// <summary>
        /// The raw key may be set only while CompanyAddress has never been loaded or assigned.
        /// After that the key must change through CompanyAddress, so that the key and the entity
        /// stay in step.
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
                if ((this._Address != value))
                {
                    // Throws ForeignKeyReferenceAlreadyHasValueException rather than let the key
                    // and the held Address disagree. For example, once CompanyAddress has been
                    // assigned, setting Address to 7 throws even if 7 is an existing ID.
                    if (this._Address1.HasLoadedOrAssignedValue)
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
                    this.SendPropertyChanging();
                    this._SyncState = value;
                    this.SendPropertyChanged("SyncState");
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
                    this.SendPropertyChanging();
                    this._SyncIdentifier = value;
                    this.SendPropertyChanged("SyncIdentifier");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSyncDate", DbType="datetime")]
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
                    this.SendPropertyChanging();
                    this._IsAllowSync = value;
                    this.SendPropertyChanged("IsAllowSync");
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
                    this.SendPropertyChanging();
                    this._SubordinationCode = value;
                    this.SendPropertyChanged("SubordinationCode");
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
                    this.SendPropertyChanging();
                    this._CompanyNameComment = value;
                    this.SendPropertyChanged("CompanyNameComment");
                }
            }
        }
        
        /// <summary>
        /// UpdateCheck.WhenChanged puts Email into the optimistic concurrency check of an UPDATE
        /// only when this entity changed Email itself.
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
                    this.SendPropertyChanging();
                    this._Email = value;
                    this.SendPropertyChanged("Email");
                }
            }
        }
        
        /// <summary>
        /// One-to-many link from this company's ID to Connection.CompanyID. The set is created in
        /// the constructor and the field is never replaced.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_Connection", Storage="_Connections", ThisKey="ID", OtherKey="CompanyID")]
        public EntitySet<Connection> Connections
        {
            get
            {
                return this._Connections;
            }
            set
            {
                // Assign copies the given items into the existing set, running the detach callback
                // for removed children and attach for added ones. The field keeps the same set
                // object.
                this._Connections.Assign(value);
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
        /// IsForeignKey marks this side as the one holding the key. The Address column stores the
        /// related row's ID, and that Address lists this company in its Companies set.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Company", Storage="_Address1", ThisKey="Address", OtherKey="ID", IsForeignKey=true)]
        public Address CompanyAddress
        {
            get
            {
                return this._Address1.Entity;
            }
            set
            {
                Address previousValue = this._Address1.Entity;
                // The second test lets the first assignment go through even when the value equals
                // the current entity. For example, assigning null to a new company still runs and
                // marks the reference as assigned, which then blocks direct changes to the Address
                // key.
                if (((previousValue != value) 
                            || (this._Address1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the company is removed from the previous
                        // address's Companies set. During that removal, the company no longer
                        // points at the old address.
                        this._Address1.Entity = null;
                        previousValue.Companies.Remove(this);
                    }
                    // The new entity is stored before the company joins value.Companies. If that
                    // set calls back into this setter, the test above finds the same value already
                    // assigned and does nothing.
                    this._Address1.Entity = value;
                    if ((value != null))
                    {
                        value.Companies.Add(this);
                        // The key is written to the field directly, because the Address setter
                        // would throw now that the reference holds a value. For an Address whose
                        // ID is still 0, the key is 0 at this point.
                        this._Address = value.ID;
                    }
                    else
                    {
                        // Clearing the reference also clears the key, so the company is saved with
                        // a NULL Address column.
                        this._Address = default(Nullable<long>);
                    }
                    // Only "CompanyAddress" is announced here; no PropertyChanged event names the
                    // Address key, although it changed too.
                    this.SendPropertyChanged("CompanyAddress");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Both notifiers first check for handlers, so an entity with no listeners does no extra
        /// work on each set. They are virtual so a subclass can observe every change.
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
        
        /// <summary>
        /// The Connections set calls this when a Connection is added. It raises PropertyChanging on
        /// this company and points the child's Company reference at this company.
        /// </summary>
        private void attach_Connections(Connection entity)
        {
            this.SendPropertyChanging();
            entity.Company = this;
        }
        
        /// <summary>
        /// The Connections set calls this when a Connection is removed. Clearing the child's
        /// Company reference leaves that connection without a company on its side of the link.
        /// </summary>
        private void detach_Connections(Connection entity)
        {
            this.SendPropertyChanging();
            entity.Company = null;
        }
        
        /// <summary>
        /// Same pairing as for Connections, applied to CompanyUser children.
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
        /// With all true, returns true only if every bit of flags is set in Flags; with all false,
        /// returns true if any one of them is. Example: Flags = 5 (binary 101) and flags = 3
        /// (binary 011) give 5 &amp; 3 = 1. So all gives 1 == 3, which is false, and any gives 1 !=
        /// 0, which is true.
        /// </summary>
        public bool GetFlags(LANBEREL.Infrastructure.DAL.Enums.CompanyFlags flags, bool all)
        {
            if (all)
            {
                return ((this.Flags & ((long)flags)) 
                            == ((long)flags));
            }
            else
            {
                // When flags is 0 the masked value is 0, so this branch returns false while the
                // branch above returns true.
                return ((this.Flags & ((long)flags)) 
                            != 0);
            }
        }
    }
}
