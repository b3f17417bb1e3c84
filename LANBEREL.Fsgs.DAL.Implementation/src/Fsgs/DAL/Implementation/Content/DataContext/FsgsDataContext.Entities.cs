/*
 * LINQ to SQL entity classes for the statistics-reporting tables and the shared tables they point
 * to, with one class per dbo table and every key an identity column read back after insert. A link
 * to a parent is a private EntityRef plus a stored ID column, and the setter keeps the two in
 * step. A parent's children are a readonly EntitySet built in the constructor, whose add and
 * remove callbacks assign the child's back reference. Some child setters only store the parent and
 * copy its ID. Others also move the child out of the old parent's set and into the new one, so
 * changing either side leaves both consistent.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LANBEREL.Fsgs.DAL.Implementation.Content.DataContext
{
    /// <summary>
    /// Подключение компании к органу статистики.
    /// </summary>
    [Table(Name = "dbo.Fsgs_Connection")]
    internal class Connection
    {
        /// <summary>
        /// Holders for the three parent rows. The columns actually stored are CompanyID,
        /// DepartmentID and SyncInfoID below, and each association setter writes them.
        /// </summary>
        private EntityRef<Company> _Company;
        private EntityRef<Department> _Department;
        private EntityRef<SyncInfo> _SyncInfo;

        /// <summary>
        /// Identity key: it is 0 until the row is inserted, and AutoSync.OnInsert then fills it
        /// from the database. Setters that copy a parent's ID at assignment time therefore copy 0
        /// for a parent not yet inserted.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        /// <summary>
        /// The column allows no null, so Identifier must be set before the row is submitted.
        /// </summary>
        [Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Identifier { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long CompanyID { get; set; }

        /// <summary>
        /// Nullable, unlike CompanyID: assigning null to Department stores null here rather than 0.
        /// </summary>
        [Column(DbType = "BigInt")]
        public long? DepartmentID { get; set; }

        [Column(DbType = "BigInt")]
        public long? SyncInfoID { get; set; }

        /// <summary>
        /// The column holds at most 14 characters, and the database rejects longer values on
        /// submit.
        /// </summary>
        [Column(DbType = "NVarChar(14)")]
        public string Okpo { get; set; }

        [Column(DbType = "NVarChar(256)")]
        public string Email { get; set; }

        [Column(DbType = "NVarChar(50)")]
        public string DepartmentDivisionCode { get; set; }

        [Column(DbType = "Bit NOT NULL")]
        public bool CanExchangeMail { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long LastSyncExchangeNumber { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long LastSyncTransactionNumber { get; set; }

        [Column(DbType = "NVarChar(50)")]
        public string SyncConnectionIdentifier { get; set; }

        [Column(DbType = "Bit NOT NULL")]
        public bool IsMain { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string Comment { get; set; }

        /// <summary>
        /// Stored as a raw TinyInt, so any value cast into it must fit 0 to 255.
        /// </summary>
        [Column(DbType = "TinyInt NOT NULL")]
        public byte CryptMode { get; set; }

        [Column(DbType = "Bit NOT NULL")]
        public bool ConnectionRegistered { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string AdditionalRegistrationMessage { get; set; }

        /// <summary>
        /// One-way link: setting Company does not touch any collection on Company. Assigning null
        /// writes 0 to the NOT NULL CompanyID column instead of clearing it.
        /// </summary>
        [Association(Name = "Company_Fsgs_Connection", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
        public Company Company
        {
            get { return _Company.Entity; }
            set
            {
                _Company.Entity = value;
                CompanyID = value == null ? default(long) : value.ID;
            }
        }

        /// <summary>
        /// One-way like Company, but null here gives a null DepartmentID.
        /// </summary>
        [Association(Name = "Fsgs_Department_Fsgs_Connection", Storage = "_Department", ThisKey = "DepartmentID", OtherKey = "ID", IsForeignKey = true)]
        public Department Department
        {
            get { return _Department.Entity; }
            set
            {
                _Department.Entity = value;
                DepartmentID = value == null ? default(long?) : value.ID;
            }
        }

        /// <summary>
        /// Two-way link kept in step with SyncInfo.Connections. Moving a connection from SyncInfo 5
        /// to SyncInfo 9 removes it from 5's Connections, adds it to 9's, and sets SyncInfoID to 9.
        /// </summary>
        [Association(Name = "SyncInfo_Fsgs_Connection", Storage = "_SyncInfo", ThisKey = "SyncInfoID", OtherKey = "ID", IsForeignKey = true)]
        public SyncInfo SyncInfo
        {
            get { return _SyncInfo.Entity; }
            set
            {
                // Reading Entity may load the current parent from the database first, so previous
                // is the stored parent, not just one assigned in memory.
                var previous = _SyncInfo.Entity;
                // Ends the recursion: Connections.Add below runs SyncInfo's add callback, which
                // sets this property to the same value again and returns here.
                // HasLoadedOrAssignedValue lets a first assignment of null on a fresh object still
                // write SyncInfoID.
                if (previous == value && _SyncInfo.HasLoadedOrAssignedValue)
                    return;
                if (previous != null)
                {
                    // Cleared before Remove because Remove runs the remove callback, which assigns
                    // null to this property. With the reference already null, that re-entry sees
                    // null equal to null and returns instead of removing again.
                    _SyncInfo.Entity = null;
                    previous.Connections.Remove(this);
                }
                _SyncInfo.Entity = value;
                if (value != null)
                    value.Connections.Add(this);
                // The key is copied last, from value.ID as it is now, so a SyncInfo not yet
                // inserted gives 0.
                SyncInfoID = value == null ? default(long?) : value.ID;
            }
        }
    }

    /// <summary>
    /// Состояние синхронизации подключения с сервером.
    /// </summary>
    [Table(Name = "dbo.SyncInfo")]
    internal class SyncInfo
    {
        /// <summary>
        /// One set per object for its whole life. The Connections setter copies items into it with
        /// Assign instead of replacing the instance, so the callbacks stay attached.
        /// </summary>
        private readonly EntitySet<Connection> _Connections;

        public SyncInfo()
        {
            // Adding a Connection to this set assigns its SyncInfo, which sets its SyncInfoID.
            // Removing one assigns null. Together with Connection.SyncInfo, either side can be
            // changed.
            _Connections = new EntitySet<Connection>(c => c.SyncInfo = this, c => c.SyncInfo = null);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        /// <summary>
        /// Both sync states are plain ints, and no meaning is given to the values here.
        /// </summary>
        [Column(DbType = "Int NOT NULL")]
        public int ParametersSyncState { get; set; }

        [Column(DbType = "Int NOT NULL")]
        public int ExchangesSyncState { get; set; }

        [Column(DbType = "DateTime")]
        public DateTime? LastParametersSyncDate { get; set; }

        [Column(DbType = "DateTime")]
        public DateTime? LastExchangesSyncDate { get; set; }

        /// <summary>
        /// Children are the Connection rows whose SyncInfoID equals this ID.
        /// </summary>
        [Association(Name = "SyncInfo_Fsgs_Connection", Storage = "_Connections", ThisKey = "ID", OtherKey = "SyncInfoID")]
        public EntitySet<Connection> Connections
        {
            get { return _Connections; }
            set { _Connections.Assign(value); }
        }
    }

    /// <summary>
    /// Орган статистики (направление сдачи отчетности).
    /// </summary>
    [Table(Name = "dbo.Fsgs_Department")]
    internal class Department
    {
        private readonly EntitySet<DepartmentCertificate> _DepartmentCertificates;

        public Department()
        {
            // Same callback pattern as SyncInfo: adding a certificate assigns its Department,
            // removing one sets it to null.
            _DepartmentCertificates = new EntitySet<DepartmentCertificate>(c => c.Department = this, c => c.Department = null);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Identifier { get; set; }

        [Column(DbType = "NVarChar(500)")]
        public string Name { get; set; }

        [Column(DbType = "NVarChar(14)")]
        public string RegNumber { get; set; }

        [Column(DbType = "NVarChar(256)")]
        public string Email { get; set; }

        /// <summary>
        /// Nullable, so a department may have no time zone stored. PackageVersion below is a raw
        /// TinyInt that must fit 0 to 255.
        /// </summary>
        [Column(DbType = "SmallInt")]
        public short? TimeZone { get; set; }

        [Column(DbType = "TinyInt NOT NULL")]
        public byte PackageVersion { get; set; }

        [Column(DbType = "Int")]
        public int? Flags { get; set; }

        /// <summary>
        /// Children are the DepartmentCertificate rows whose DepartmentID equals this ID.
        /// </summary>
        [Association(Name = "Fsgs_Department_Fsgs_DepartmentCertificate", Storage = "_DepartmentCertificates", ThisKey = "ID", OtherKey = "DepartmentID")]
        public EntitySet<DepartmentCertificate> DepartmentCertificates
        {
            get { return _DepartmentCertificates; }
            set { _DepartmentCertificates.Assign(value); }
        }
    }

    /// <summary>
    /// Сертификат органа статистики.
    /// </summary>
    [Table(Name = "dbo.Fsgs_DepartmentCertificate")]
    internal class DepartmentCertificate
    {
        /// <summary>
        /// Parent holder, paired with the DepartmentID column below.
        /// </summary>
        private EntityRef<Department> _Department;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long DepartmentID { get; set; }

        /// <summary>
        /// The column holds at most 50 characters and allows no null.
        /// </summary>
        [Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string CertThumbprint { get; set; }

        /// <summary>
        /// Two-way link with the same guard and ordering as Connection.SyncInfo, kept in step with
        /// Department.DepartmentCertificates.
        /// </summary>
        [Association(Name = "Fsgs_Department_Fsgs_DepartmentCertificate", Storage = "_Department", ThisKey = "DepartmentID", OtherKey = "ID", IsForeignKey = true)]
        public Department Department
        {
            get { return _Department.Entity; }
            set
            {
                var previous = _Department.Entity;
                if (previous == value && _Department.HasLoadedOrAssignedValue)
                    return;
                if (previous != null)
                {
                    _Department.Entity = null;
                    previous.DepartmentCertificates.Remove(this);
                }
                _Department.Entity = value;
                if (value != null)
                    value.DepartmentCertificates.Add(this);
                // Null writes 0 to the NOT NULL DepartmentID column rather than clearing it.
                DepartmentID = value == null ? default(long) : value.ID;
            }
        }
    }

    /// <summary>
    /// Содержимое документа, подписи или сообщения в базе.
    /// </summary>
    [Table(Name = "dbo.Fsgs_Store")]
    internal class Store
    {
        private EntityRef<Connection> _Connection;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "BigInt")]
        public long? ConnectionID { get; set; }

        /// <summary>
        /// UpdateCheck.Never keeps the blob out of the optimistic concurrency check. An update or
        /// delete of a Store row then never compares the stored binary data, only the other mapped
        /// columns.
        /// </summary>
        [Column(DbType = "VarBinary(MAX)", UpdateCheck = UpdateCheck.Never)]
        public Binary BinaryData { get; set; }

        /// <summary>
        /// One-way link, and null gives a null ConnectionID.
        /// </summary>
        [Association(Name = "Fsgs_Connection_Fsgs_Store", Storage = "_Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true)]
        public Connection Connection
        {
            get { return _Connection.Entity; }
            set
            {
                _Connection.Entity = value;
                ConnectionID = value == null ? default(long?) : value.ID;
            }
        }
    }

    /// <summary>
    /// Документооборот.
    /// </summary>
    [Table(Name = "dbo.Fsgs_DocumentExchange")]
    internal class DocumentExchange
    {
        /// <summary>
        /// One parent reference and three child sets. Each set's callbacks assign the child's
        /// DocumentExchange, and the child's setter moves it between sets.
        /// </summary>
        private EntityRef<Connection> _Connection;
        private readonly EntitySet<Transaction> _Transactions;
        private readonly EntitySet<DocumentExchangeAttribute> _DocumentExchangeAttributes;
        private readonly EntitySet<DocumentExchangeHistory> _DocumentExchangeHistories;

        public DocumentExchange()
        {
            // Each callback pair assigns or clears the child's DocumentExchange, so adding to or
            // removing from any set updates the child's foreign key through its own setter.
            _Transactions = new EntitySet<Transaction>(t => t.DocumentExchange = this, t => t.DocumentExchange = null);
            _DocumentExchangeAttributes = new EntitySet<DocumentExchangeAttribute>(a => a.DocumentExchange = this, a => a.DocumentExchange = null);
            _DocumentExchangeHistories = new EntitySet<DocumentExchangeHistory>(h => h.DocumentExchange = this, h => h.DocumentExchange = null);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Identifier { get; set; }

        [Column(DbType = "BigInt")]
        public long? ConnectionID { get; set; }

        /// <summary>
        /// A stored string column of its own. It is separate from the Transactions association,
        /// whose OtherKey names a member of Transaction that holds this row's ID.
        /// </summary>
        [Column(DbType = "NVarChar(50)")]
        public string ExchangeID { get; set; }

        /// <summary>
        /// Type and Status are raw TinyInt values, limited to 0 to 255, and have no mapping here.
        /// </summary>
        [Column(DbType = "TinyInt NOT NULL")]
        public byte Type { get; set; }

        [Column(DbType = "TinyInt NOT NULL")]
        public byte Status { get; set; }

        [Column(DbType = "Int NOT NULL")]
        public int Category { get; set; }

        /// <summary>
        /// NOT NULL DateTime, whose default, DateTime.MinValue, is below the earliest value SQL
        /// Server's datetime type holds. It must be set before insert or the insert fails.
        /// </summary>
        [Column(DbType = "DateTime NOT NULL")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// StartDate and FinishDate stay null until set.
        /// </summary>
        [Column(DbType = "DateTime")]
        public DateTime? StartDate { get; set; }

        [Column(DbType = "DateTime")]
        public DateTime? FinishDate { get; set; }

        [Column(DbType = "Bit NOT NULL")]
        public bool IsArchive { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string Comment { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string Description { get; set; }

        [Column(DbType = "Bit NOT NULL")]
        public bool IsSynchronized { get; set; }

        [Column(DbType = "Bit NOT NULL")]
        public bool IsExternalMigrated { get; set; }

        /// <summary>
        /// One-way link to the connection, and null gives a null ConnectionID.
        /// </summary>
        [Association(Name = "Fsgs_Connection_Fsgs_DocumentExchange", Storage = "_Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true)]
        public Connection Connection
        {
            get { return _Connection.Entity; }
            set
            {
                _Connection.Entity = value;
                ConnectionID = value == null ? default(long?) : value.ID;
            }
        }

        /// <summary>
        /// Children are the Transaction rows whose ExchangeID member equals this ID.
        /// </summary>
        [Association(Name = "DocumentExchange_Transaction", Storage = "_Transactions", ThisKey = "ID", OtherKey = "ExchangeID")]
        public EntitySet<Transaction> Transactions
        {
            get { return _Transactions; }
            set { _Transactions.Assign(value); }
        }

        [Association(Name = "Fsgs_DocumentExchange_Fsgs_DocumentExchangeAttribute", Storage = "_DocumentExchangeAttributes", ThisKey = "ID", OtherKey = "DocumentExchangeID")]
        public EntitySet<DocumentExchangeAttribute> DocumentExchangeAttributes
        {
            get { return _DocumentExchangeAttributes; }
            set { _DocumentExchangeAttributes.Assign(value); }
        }

        [Association(Name = "Fsgs_DocumentExchange_Fsgs_DocumentExchangeHistory", Storage = "_DocumentExchangeHistories", ThisKey = "ID", OtherKey = "DocumentExchangeID")]
        public EntitySet<DocumentExchangeHistory> DocumentExchangeHistories
        {
            get { return _DocumentExchangeHistories; }
            set { _DocumentExchangeHistories.Assign(value); }
        }
    }

    /// <summary>
    /// Атрибут документооборота.
    /// </summary>
    [Table(Name = "dbo.Fsgs_DocumentExchangeAttribute")]
    internal class DocumentExchangeAttribute
    {
        /// <summary>
        /// Parent holder for the NOT NULL DocumentExchangeID column below.
        /// </summary>
        private EntityRef<DocumentExchange> _DocumentExchange;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long DocumentExchangeID { get; set; }

        /// <summary>
        /// Type and Value form one attribute. Several rows may share one exchange, and nothing here
        /// stops two rows with the same Type.
        /// </summary>
        [Column(DbType = "Int NOT NULL")]
        public int Type { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string Value { get; set; }

        /// <summary>
        /// Two-way link with the same guard and ordering as Connection.SyncInfo, kept in step with
        /// DocumentExchange.DocumentExchangeAttributes. Null writes 0 to DocumentExchangeID.
        /// </summary>
        [Association(Name = "Fsgs_DocumentExchange_Fsgs_DocumentExchangeAttribute", Storage = "_DocumentExchange", ThisKey = "DocumentExchangeID", OtherKey = "ID", IsForeignKey = true)]
        public DocumentExchange DocumentExchange
        {
            get { return _DocumentExchange.Entity; }
            set
            {
                var previous = _DocumentExchange.Entity;
                if (previous == value && _DocumentExchange.HasLoadedOrAssignedValue)
                    return;
                if (previous != null)
                {
                    _DocumentExchange.Entity = null;
                    previous.DocumentExchangeAttributes.Remove(this);
                }
                _DocumentExchange.Entity = value;
                if (value != null)
                    value.DocumentExchangeAttributes.Add(this);
                DocumentExchangeID = value == null ? default(long) : value.ID;
            }
        }
    }

    /// <summary>
    /// Запись истории документооборота.
    /// </summary>
    [Table(Name = "dbo.Fsgs_DocumentExchangeHistory")]
    internal class DocumentExchangeHistory
    {
        /// <summary>
        /// Parent holder for the NOT NULL DocumentExchangeID column below.
        /// </summary>
        private EntityRef<DocumentExchange> _DocumentExchange;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Identifier { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long DocumentExchangeID { get; set; }

        [Column(DbType = "TinyInt NOT NULL")]
        public byte Action { get; set; }

        /// <summary>
        /// NOT NULL DateTime, so it must be set before insert, as with CreateDate on
        /// DocumentExchange.
        /// </summary>
        [Column(DbType = "DateTime NOT NULL")]
        public DateTime Date { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string Details { get; set; }

        /// <summary>
        /// Two-way link kept in step with DocumentExchange.DocumentExchangeHistories, using the
        /// same re-entry guard. Null writes 0 to DocumentExchangeID.
        /// </summary>
        [Association(Name = "Fsgs_DocumentExchange_Fsgs_DocumentExchangeHistory", Storage = "_DocumentExchange", ThisKey = "DocumentExchangeID", OtherKey = "ID", IsForeignKey = true)]
        public DocumentExchange DocumentExchange
        {
            get { return _DocumentExchange.Entity; }
            set
            {
                var previous = _DocumentExchange.Entity;
                if (previous == value && _DocumentExchange.HasLoadedOrAssignedValue)
                    return;
                if (previous != null)
                {
                    _DocumentExchange.Entity = null;
                    previous.DocumentExchangeHistories.Remove(this);
                }
                _DocumentExchange.Entity = value;
                if (value != null)
                    value.DocumentExchangeHistories.Add(this);
                DocumentExchangeID = value == null ? default(long) : value.ID;
            }
        }
    }

    /// <summary>
    /// Подпись документа; её содержимое в Store или в файле.
    /// </summary>
    [Table(Name = "dbo.Fsgs_Signature")]
    internal class Signature
    {
        /// <summary>
        /// Holders for the owning document and the optional stored content.
        /// </summary>
        private EntityRef<Document> _Document;
        private EntityRef<Store> _Store;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        /// <summary>
        /// DocumentID and StoreID are both kept out of the concurrency check, so a changed key
        /// alone never makes an update of this row conflict.
        /// </summary>
        [Column(DbType = "BigInt NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public long DocumentID { get; set; }

        [Column(DbType = "BigInt", UpdateCheck = UpdateCheck.Never)]
        public long? StoreID { get; set; }

        [Column(DbType = "NVarChar(50)")]
        public string CertThumbprint { get; set; }

        [Column(DbType = "NVarChar(4000)")]
        public string CertificateNote { get; set; }

        [Column(DbType = "NVarChar(4000)")]
        public string Note { get; set; }

        [Column(DbType = "TinyInt NOT NULL")]
        public byte Type { get; set; }

        [Column(DbType = "Bit NOT NULL")]
        public bool Verified { get; set; }

        /// <summary>
        /// Two-way link with Document.Signatures: the old document loses this signature and the new
        /// one gains it, with the same guard against re-entry as Connection.SyncInfo.
        /// </summary>
        [Association(Name = "Document_Signature", Storage = "_Document", ThisKey = "DocumentID", OtherKey = "ID", IsForeignKey = true)]
        public Document Document
        {
            get { return _Document.Entity; }
            set
            {
                var previous = _Document.Entity;
                if (previous == value && _Document.HasLoadedOrAssignedValue)
                    return;
                if (previous != null)
                {
                    _Document.Entity = null;
                    previous.Signatures.Remove(this);
                }
                _Document.Entity = value;
                if (value != null)
                    value.Signatures.Add(this);
                // Null writes 0 to the NOT NULL DocumentID column.
                DocumentID = value == null ? default(long) : value.ID;
            }
        }

        /// <summary>
        /// One-way link, and null gives a null StoreID.
        /// </summary>
        [Association(Name = "Fsgs_Store_Fsgs_Signature", Storage = "_Store", ThisKey = "StoreID", OtherKey = "ID", IsForeignKey = true)]
        public Store Store
        {
            get { return _Store.Entity; }
            set
            {
                _Store.Entity = value;
                StoreID = value == null ? default(long?) : value.ID;
            }
        }
    }

    /// <summary>
    /// Полученное сообщение в очереди на обработку; его содержимое в Store.
    /// </summary>
    [Table(Name = "dbo.Fsgs_ProcessingQueueItem")]
    internal class ProcessingQueueItem
    {
        /// <summary>
        /// Three one-way parent links, each nullable and each set by a setter that copies the
        /// parent's ID as it is at assignment time.
        /// </summary>
        private EntityRef<Connection> _Connection;
        private EntityRef<DocumentExchange> _DocumentExchange;
        private EntityRef<Store> _Store;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Identifier { get; set; }

        [Column(DbType = "BigInt")]
        public long? ConnectionID { get; set; }

        [Column(DbType = "BigInt")]
        public long? DocumentExchangeID { get; set; }

        [Column(DbType = "BigInt")]
        public long? StoreID { get; set; }

        /// <summary>
        /// NOT NULL DateTime, which must be set before insert.
        /// </summary>
        [Column(DbType = "DateTime NOT NULL")]
        public DateTime Date { get; set; }

        /// <summary>
        /// The columns hold at most 256 characters for From and To and 1024 for Subject, and longer
        /// values are rejected on submit.
        /// </summary>
        [Column(DbType = "NVarChar(256)")]
        public string From { get; set; }

        [Column(DbType = "NVarChar(256)")]
        public string To { get; set; }

        [Column(DbType = "NVarChar(1024)")]
        public string Subject { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string Note { get; set; }

        [Column(DbType = "Bit NOT NULL")]
        public bool IsReaded { get; set; }

        /// <summary>
        /// Nullable, so a queue item may have no remote transfer id. Status below is a raw TinyInt.
        /// </summary>
        [Column(DbType = "BigInt")]
        public long? RemoteTransferID { get; set; }

        [Column(DbType = "TinyInt NOT NULL")]
        public byte Status { get; set; }

        [Association(Name = "Fsgs_Connection_Fsgs_ProcessingQueueItem", Storage = "_Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true)]
        public Connection Connection
        {
            get { return _Connection.Entity; }
            set
            {
                _Connection.Entity = value;
                ConnectionID = value == null ? default(long?) : value.ID;
            }
        }

        [Association(Name = "Fsgs_DocumentExchange_Fsgs_ProcessingQueueItem", Storage = "_DocumentExchange", ThisKey = "DocumentExchangeID", OtherKey = "ID", IsForeignKey = true)]
        public DocumentExchange DocumentExchange
        {
            get { return _DocumentExchange.Entity; }
            set
            {
                _DocumentExchange.Entity = value;
                DocumentExchangeID = value == null ? default(long?) : value.ID;
            }
        }

        [Association(Name = "Fsgs_Store_Fsgs_ProcessingQueueItem", Storage = "_Store", ThisKey = "StoreID", OtherKey = "ID", IsForeignKey = true)]
        public Store Store
        {
            get { return _Store.Entity; }
            set
            {
                _Store.Entity = value;
                StoreID = value == null ? default(long?) : value.ID;
            }
        }
    }

    /// <summary>
    /// Скрытая колонка списка: one row for each hidden column of a navigation node.
    /// </summary>
    [Table(Name = "dbo.Fsgs_DisabledColumns")]
    internal class DisabledColumns
    {
        /// <summary>
        /// No associations: Node and Columns are plain ints with no link to other tables here, and
        /// nothing at this level prevents duplicate pairs.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "Int NOT NULL")]
        public int Node { get; set; }

        [Column(DbType = "Int NOT NULL")]
        public int Columns { get; set; }
    }

    /// <summary>
    /// Адрес компании.
    /// </summary>
    [Table(Name = "dbo.Address")]
    internal class Address
    {
        private readonly EntitySet<Company> _Companies;

        public Address()
        {
            // Adding a Company to this set assigns its CompanyAddress, and removing one sets it to
            // null.
            _Companies = new EntitySet<Company>(c => c.CompanyAddress = this, c => c.CompanyAddress = null);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        /// <summary>
        /// Children are the Company rows whose Address member equals this ID.
        /// </summary>
        [Association(Name = "Address_Company", Storage = "_Companies", ThisKey = "ID", OtherKey = "Address")]
        public EntitySet<Company> Companies
        {
            get { return _Companies; }
            set { _Companies.Assign(value); }
        }
    }

    /// <summary>
    /// Налоговый параметр компании.
    /// </summary>
    [Table(Name = "dbo.TaxParams")]
    internal class TaxParam
    {
        private EntityRef<Company> _Company;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long CompanyID { get; set; }

        /// <summary>
        /// One-way link, and null writes 0 to the NOT NULL CompanyID column.
        /// </summary>
        [Association(Name = "Company_TaxParam", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
        public Company Company
        {
            get { return _Company.Entity; }
            set
            {
                _Company.Entity = value;
                CompanyID = value == null ? default(long) : value.ID;
            }
        }
    }

    /// <summary>
    /// Доступ пользователя к компании.
    /// </summary>
    [Table(Name = "dbo.CompanyUser")]
    internal class CompanyUser
    {
        private EntityRef<Company> _Company;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "BigInt NOT NULL")]
        public long CompanyID { get; set; }

        /// <summary>
        /// One-way link, and null writes 0 to the NOT NULL CompanyID column.
        /// </summary>
        [Association(Name = "Company_CompanyUser", Storage = "_Company", ThisKey = "CompanyID", OtherKey = "ID", IsForeignKey = true)]
        public Company Company
        {
            get { return _Company.Entity; }
            set
            {
                _Company.Entity = value;
                CompanyID = value == null ? default(long) : value.ID;
            }
        }
    }

    /// <summary>
    /// Пользователь программы.
    /// </summary>
    [Table(Name = "dbo.User")]
    internal class User
    {
        /// <summary>
        /// Only the identity key is mapped, so reading or writing through this class touches no
        /// other column.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }
    }

    /// <summary>
    /// Направление, закрытое пользователю по компании.
    /// </summary>
    [Table(Name = "dbo.CompanyUserDisabledDepartments")]
    internal class CompanyUserDisabledDepartment
    {
        /// <summary>
        /// Only the identity key is mapped, and nothing here links the row to a company, user or
        /// department.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }
    }
}
