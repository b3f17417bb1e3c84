/*
 * Maps tables for LINQ to SQL: ordered registry extracts and financial statements each point
 * through nullable keys to a contracting party and to a row of stored bytes, while DisabledColumns
 * stands alone as a list of column numbers. Keys are database identities read back after insert,
 * and each link is an Association backed by the EntityRef field named in its Storage.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LANBEREL.Services.DAL.Implementation.Content.DataContext
{
    /// <summary>
    /// Заказанная выписка ЕГРЮЛ/ЕГРИП. Its content is in Egrul_Store, or in a file when the file
    /// store is used.
    /// </summary>
    [Table(Name = "dbo.Egrul_OrderedStatement")]
    internal class Egrul_OrderedStatement
    {
        /// <summary>
        /// A default EntityRef holds no entity, so the property returns null until one is set or
        /// loaded.
        /// </summary>
        private EntityRef<Edo_ContractingParty> _Edo_ContractingParty;
        private EntityRef<Egrul_Store> _Egrul_Store;

        /// <summary>
        /// IDENTITY with AutoSync.OnInsert: ID stays 0 on a new object and gets the generated value
        /// after SubmitChanges inserts it.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        /// <summary>
        /// CanBeNull = false and NOT NULL: Identifier must be set before insert and fit in 50
        /// characters.
        /// </summary>
        [Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Identifier { get; set; }

        [Column(DbType = "NVarChar(500)")]
        public string CompanyName { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime CreationDate { get; set; }

        [Column(DbType = "Int NOT NULL")]
        public int FormatType { get; set; }

        /// <summary>
        /// Inn fits 12 characters, the length of an individual's INN; a legal entity's 10 also
        /// fits.
        /// </summary>
        [Column(DbType = "NVarChar(12)")]
        public string Inn { get; set; }

        /// <summary>
        /// Ogrn fits 15 characters, covering the 13-digit OGRN and the 15-digit OGRNIP.
        /// </summary>
        [Column(DbType = "NVarChar(15)")]
        public string Ogrn { get; set; }

        [Column(DbType = "Bit NOT NULL")]
        public bool IsWithSignature { get; set; }

        /// <summary>
        /// A null ContractorID leaves the extract without a party, and Edo_ContractingParty then
        /// returns null; the same holds for StoreID and Egrul_Store.
        /// </summary>
        [Column(DbType = "BigInt")]
        public long? ContractorID { get; set; }

        [Column(DbType = "BigInt")]
        public long? StoreID { get; set; }

        /// <summary>
        /// IsForeignKey marks this side as holding the key: ContractorID here matches
        /// Edo_ContractingParty.ID.
        /// </summary>
        [Association(Name = "Edo_ContractingParty_Egrul_OrderedStatement", Storage = "_Edo_ContractingParty", ThisKey = "ContractorID", OtherKey = "ID", IsForeignKey = true)]
        public Edo_ContractingParty Edo_ContractingParty
        {
            get { return _Edo_ContractingParty.Entity; }
            set { _Edo_ContractingParty.Entity = value; }
        }

        [Association(Name = "Egrul_Store_Egrul_OrderedStatement", Storage = "_Egrul_Store", ThisKey = "StoreID", OtherKey = "ID", IsForeignKey = true)]
        public Egrul_Store Egrul_Store
        {
            get { return _Egrul_Store.Entity; }
            set { _Egrul_Store.Entity = value; }
        }
    }

    /// <summary>
    /// Финансовая отчетность контрагента. Its content is in Egrul_Store, or in a file when the
    /// file store is used.
    /// </summary>
    [Table(Name = "dbo.Contractors_FinancialStatement")]
    internal class Contractors_FinancialStatement
    {
        private EntityRef<Edo_ContractingParty> _Edo_ContractingParty;
        private EntityRef<Egrul_Store> _Egrul_Store;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Identifier { get; set; }

        [Column(DbType = "NVarChar(500)")]
        public string CompanyName { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime CreationDate { get; set; }

        [Column(DbType = "Int NOT NULL")]
        public int FormatType { get; set; }

        [Column(DbType = "NVarChar(12)")]
        public string Inn { get; set; }

        [Column(DbType = "Int NOT NULL")]
        public int Year { get; set; }

        [Column(DbType = "BigInt")]
        public long? ContractorID { get; set; }

        [Column(DbType = "BigInt")]
        public long? StoreID { get; set; }

        [Association(Name = "Edo_ContractingParty_Contractors_FinancialStatement", Storage = "_Edo_ContractingParty", ThisKey = "ContractorID", OtherKey = "ID", IsForeignKey = true)]
        public Edo_ContractingParty Edo_ContractingParty
        {
            get { return _Edo_ContractingParty.Entity; }
            set { _Edo_ContractingParty.Entity = value; }
        }

        [Association(Name = "Egrul_Store_Contractors_FinancialStatement", Storage = "_Egrul_Store", ThisKey = "StoreID", OtherKey = "ID", IsForeignKey = true)]
        public Egrul_Store Egrul_Store
        {
            get { return _Egrul_Store.Entity; }
            set { _Egrul_Store.Entity = value; }
        }
    }

    /// <summary>
    /// Содержимое документа в базе.
    /// </summary>
    [Table(Name = "dbo.Egrul_Store")]
    internal class Egrul_Store
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        /// <summary>
        /// UpdateCheck.Never leaves the blob out of the optimistic concurrency check, so an update
        /// does not compare the whole content against the database.
        /// </summary>
        [Column(DbType = "VarBinary(MAX)", UpdateCheck = UpdateCheck.Never)]
        public Binary BinaryData { get; set; }
    }

    /// <summary>
    /// Контрагент ЭДО, to which an extract or a statement may belong.
    /// </summary>
    [Table(Name = "dbo.Edo_ContractingParty")]
    internal class Edo_ContractingParty
    {
        /// <summary>
        /// Only the key and Identifier are mapped; other columns of the table are neither read nor
        /// written through this context.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
        public long ID { get; set; }

        [Column(DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Identifier { get; set; }
    }

    /// <summary>
    /// Скрытая колонка таблиц сервисов: one row for each hidden column, keyed by its number.
    /// </summary>
    [Table(Name = "dbo.Services_DisabledColumns")]
    internal class DisabledColumns
    {
        /// <summary>
        /// Column is the key and is not generated: the caller gives the number, and inserting the
        /// same number twice breaks the primary key.
        /// </summary>
        [Column(IsPrimaryKey = true, DbType = "Int NOT NULL")]
        public int Column { get; set; }
    }
}
